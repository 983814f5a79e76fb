/*
 * Paints a grid cell for a Boolean value as one of two configurable captions. The background is
 * filled first; DBNull then leaves the cell blank, and any non-Boolean value draws an empty
 * string.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Tormevo.DataGridGost;

namespace Tormevo.DataGridColumnGost
{
    public class DataGridBoolTextColumn:DataGridColorTextColumn
	{
        public DataGridBoolTextColumn()
        {
        }

        private string _TrueText;

        public string TrueText
        {
            get { return _TrueText; }
            set { _TrueText = value; }
        }

        private string _FalseText;

        public string FalseText
        {
            get { return _FalseText; }
            set { _FalseText = value; }
        }

        protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, System.Windows.Forms.CurrencyManager source, int rowNum, System.Drawing.Brush backBrush, System.Drawing.Brush foreBrush, bool alignToRight)
        {
            Rectangle recCell = bounds;

            g.FillRectangle(backBrush, recCell);

            // Moves the text down two pixels and shrinks the height by the same amount, so the
            // bottom edge stays put. For example, bounds at y=10 with height 20 become y=12 with
            // height 18.
            recCell.Offset(0, 2);
            recCell.Height -= 2;

            object ovValue = this.GetColumnValueAtRow(source, rowNum);

            if (!(ovValue is DBNull))
            {
                // Compares the exact runtime type, so only boxed bools show a caption; an integer
                // 1 falls through to the empty string.
                if (ovValue.GetType() == typeof(System.Boolean))
                {
                    if ((bool)ovValue)
                        g.DrawString(TrueText, this.DataGridTableStyle.DataGrid.Font, foreBrush, recCell);
                    else
                        g.DrawString(FalseText, this.DataGridTableStyle.DataGrid.Font, foreBrush, recCell);
                }
                else
                    g.DrawString("", this.DataGridTableStyle.DataGrid.Font, foreBrush, recCell);
            }
        }

    }
}
