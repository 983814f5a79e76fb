/*
 * A column-styles editor that offers the designer three new column types: the colour bool column,
 * the multi-field text column and the translating text column.
 */
using System;
using System.ComponentModel.Design;

namespace Tormevo.DataGridGost
{
	public class NDataGridColumnStylesCollection:System.ComponentModel.Design.CollectionEditor
	{
		public NDataGridColumnStylesCollection(Type type):base(type)
		{
		}
		protected override Type[] CreateNewItemTypes()
		{
			Type[] types = new Type[3];
			types[0] = typeof(DataGridColorBoolColumn);
			types[1] = typeof(DataGridColorTextColumn);
			types[2] = typeof(DataGridTraMeanTextColumn);
			return types;
		}
	}
}
