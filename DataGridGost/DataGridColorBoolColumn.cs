/*
 * A bool column with the same per-row background hook as the text columns. When TrueValue or
 * FalseValue is set, it shows that value in place of the raw bool.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Tormevo.DataGridGost
{
	public class DataGridColorBoolColumn:System.Windows.Forms.DataGridBoolColumn
	{
		public DataGridColorBoolColumn():base()
		{
		}
		public event CellColorEventHandler CheckCellColor;
		
		protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, System.Windows.Forms.CurrencyManager source, int rowNum, System.Drawing.Brush backBrush, System.Drawing.Brush foreBrush, bool alignToRight)
		{
			Brush colorBrush = null;
			if(CheckCellColor!=null)
			{
				DataGridCellColorEventArgs e = new DataGridCellColorEventArgs(rowNum,Color.White);
				CheckCellColor(this,ref e);
				// Example: a handler that sets Red gets a red SolidBrush passed as backBrush,
				// which is disposed after base.Paint. White keeps the default brush.
				if(e.BackColor!=Color.White)
				{
					backBrush = colorBrush = new SolidBrush(e.BackColor);
				}

			}
			base.Paint(g,bounds,source,rowNum,backBrush,foreBrush,alignToRight);
			if(colorBrush!=null)
			{
				colorBrush.Dispose();
			}
		}

		protected override object GetColumnValueAtRow(CurrencyManager source, int rowNum)
		{

			object obj = base.GetColumnValueAtRow (source, rowNum);
			object retobj = obj;
			
			// Only a boxed bool is swapped: true maps to TrueValue and false to FalseValue. A null
			// replacement keeps the original bool.
			if(obj.GetType()==typeof(bool))
			{
				if(bool.Parse(obj.ToString())&&TrueValue!=null)
				{
					retobj = TrueValue;
				}
				else if(!bool.Parse(obj.ToString())&&FalseValue!=null)
				{
					retobj = FalseValue;
				}
			}

			return retobj;
		}
	}
}
