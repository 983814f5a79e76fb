/*
 * Paints text cells with a background chosen per row by CheckCellColor subscribers. Each paint
 * builds arguments preset to White, and any other colour replaces the background brush for that
 * cell.
 */
using System.Windows.Forms;

namespace Tormevo.DataGridGost
{
	public class DataGridColorBaseColumn:DataGridTextBoxColumn
	{
		public event CellColorEventHandler CheckCellColor;
		protected DataGridCellColorEventArgs e;
		public DataGridColorBaseColumn():base()
		{
		}
		protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, System.Windows.Forms.CurrencyManager source, int rowNum, System.Drawing.Brush backBrush, System.Drawing.Brush foreBrush, bool alignToRight)
		{
			
			System.Drawing.Brush colorBrush = null;
			if(CheckCellColor!=null)
			{
				e = new DataGridCellColorEventArgs(rowNum,System.Drawing.Color.White);
				CheckCellColor(this,ref e);
				// White means no change: if a handler leaves White or sets it, the grid's own
				// backBrush is kept and no brush is created.
				if(e.BackColor!=System.Drawing.Color.White)
				{
					backBrush = colorBrush = new System.Drawing.SolidBrush(e.BackColor);
				}
			}

			base.Paint (g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
			// Only the brush made here is disposed; the backBrush passed in is left to its owner.
			if(colorBrush!=null)
			{
				colorBrush.Dispose();
			}
			
		}

	}
}
