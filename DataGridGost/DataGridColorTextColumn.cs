/*
 * A text column that joins several fields of the same row into one displayed string when it is
 * bound through a DataView.
 */
using System.Data;
using System.Windows.Forms;

namespace Tormevo.DataGridGost
{
	public class DataGridColorTextColumn : DataGridColorBaseColumn
	{
		public DataGridColorTextColumn():base()
		{
		}
		

		private string[] _MuitMappingName;
		public string[] MuitMappingName
		{
			get
			{
				return _MuitMappingName;
			}
			set
			{
				_MuitMappingName = value;
			}
		}

		private string _SplitStr;
		public string SplitStr
		{
			get
			{
				return _SplitStr;
			}
			set
			{
				_SplitStr = value;
			}
		}

		protected override object GetColumnValueAtRow(CurrencyManager source, int rowNum)
		{
			DataView dataview= source.List as DataView;
			// Without a DataView source or a name list, the base value is used. Example: names
			// {"A","B"}, SplitStr "-", values "x","y". val starts null, so "x" gets no separator,
			// then becomes "x-" and "x-y". An empty list returns null.
			if(_MuitMappingName!=null&&dataview!=null)
			{
				object val = null;
				foreach(string str in _MuitMappingName)
				{
					if(val!=null)
					{
						val = val+_SplitStr;
					}
					val = val + dataview[rowNum][str].ToString();
				}
				return val;
			}
			else
			{
				return base.GetColumnValueAtRow (source,rowNum);
			}
		}
	}
}
