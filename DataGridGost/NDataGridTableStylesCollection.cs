/*
 * A table-styles editor that creates new table styles as NDataGridTableStyle, which links
 * NDataGrid to the custom column editor.
 */
using System;
using System.ComponentModel.Design;

namespace Tormevo.DataGridGost
{
	public class NDataGridTableStylesCollection:System.ComponentModel.Design.CollectionEditor
	{
		public NDataGridTableStylesCollection(Type type):base(type)
		{
		}
		protected override Type[] CreateNewItemTypes()
		{
			Type[] types = new Type[1];
			types[0] = typeof(NDataGridTableStyle);
			return types;
		}
	}
}
