/*
 * Carries a row number and a background colour between a painting column and its CheckCellColor
 * handlers. The handler delegate takes the arguments by ref, so a handler may change or replace
 * them.
 */
using System;
using System.Drawing;

namespace Tormevo.DataGridGost
{
	public class DataGridCellColorEventArgs : System.EventArgs 
	{
		private int _row;
		private System.Drawing.Color _backcolor;

		public DataGridCellColorEventArgs(int row,Color val)
		{
			_row = row;
			_backcolor = val;
		}
		public int Row
		{
			get
			{
				return _row;
			}
			set
			{
				_row = value;
			}
		}
		public Color BackColor
		{
			get
			{
				return _backcolor;
			}
			set
			{
				_backcolor = value;
			}
		}

	}

	public delegate void CellColorEventHandler(object sender, ref DataGridCellColorEventArgs e);
}
