/*
 * A DataGrid whose TableStyles property is redeclared to attach NDataGridTableStylesCollection as
 * its design-time editor. It still returns the base collection.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;

namespace Tormevo.DataGridGost
{
	public class NDataGrid : System.Windows.Forms.DataGrid
	{
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}
		[Editor(typeof(NDataGridTableStylesCollection), typeof(System.Drawing.Design.UITypeEditor))]
		public new GridTableStylesCollection TableStyles
		{
			get
			{
				return base.TableStyles;
			}
		}
	}
}
