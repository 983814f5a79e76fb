/*
 * Turns a cell's value into display text by looking up its string form in TraMeanTextList. That
 * list is edited at design time through KeyValuePairCollectionEditor and serialized as content.
 */
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Tormevo.DataGridGost
{
	public class DataGridTraMeanTextColumn : DataGridColorBaseColumn
	{
		private KeyValuePairCollection _TraMeanTextList;
		private System.ComponentModel.Container components = null;
		public DataGridTraMeanTextColumn()
		{
			InitializeComponent();
			_TraMeanTextList = new KeyValuePairCollection();
		}
		[
		Editor(typeof(KeyValuePairCollectionEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Description("转意列"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public KeyValuePairCollection TraMeanTextList
		{
			get
			{
				return _TraMeanTextList;
			}
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		protected override object GetColumnValueAtRow(CurrencyManager source, int rowNum)
		{

			object obj = base.GetColumnValueAtRow (source, rowNum);
			string ret = string.Empty;
			if(obj!=null&&obj as string!=string.Empty)
			{
				// GetValue trims both keys and takes the first match. With no match it returns
				// null, so the cell gets null rather than the empty default.
				ret = _TraMeanTextList.GetValue(obj.ToString());
			}
			return ret;
		}
	}
}
