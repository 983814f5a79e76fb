/*
 * Shows an integer cell as text by using the value as an index into IntTextList. Colours come from
 * the shared base column.
 */
using System.Windows.Forms;

namespace Tormevo.DataGridGost
{
	public class DataGridIntTextColumn:DataGridColorBaseColumn
	{
		public DataGridIntTextColumn():base()
		{
		}


		private string[] _IntTextList;
		public string[] IntTextList
		{
			get
			{
				return _IntTextList;
			}
			set
			{
				_IntTextList = value;
			}
		}

		protected override object GetColumnValueAtRow(CurrencyManager source, int rowNum)
		{
			object obj = base.GetColumnValueAtRow (source, rowNum);
			string ret = string.Empty;
			if(obj.GetType()==typeof(int))
			{
				int index = (int)obj;
				// Example: with the list {"Off","On"}, the value 1 shows "On". The values 2 and
				// -1, or a non-int value, show an empty string.
				if(IntTextList!=null&&index>=0&&index<IntTextList.Length)
				{
					ret = IntTextList[index];
				}
			}
			return ret;
		}
	}
}
