/*
 * A table style whose GridColumnStyles is redeclared to use NDataGridColumnStylesCollection as its
 * editor, so columns added in the designer come from that editor's types. CreateGridColumn defers
 * to the base.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Tormevo.DataGridGost
{
	public class NDataGridTableStyle:System.Windows.Forms.DataGridTableStyle
	{
		protected override DataGridColumnStyle CreateGridColumn(PropertyDescriptor prop, bool isDefault)
		{
			return base.CreateGridColumn (prop, isDefault);
		}
		[Editor(typeof(NDataGridColumnStylesCollection), typeof(System.Drawing.Design.UITypeEditor))]
		public new GridColumnStylesCollection GridColumnStyles
		{
			get
			{
				return base.GridColumnStyles;
			}
		}
	}
}
