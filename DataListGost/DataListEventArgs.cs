/*
 * Declares the delegates and argument classes that DataListControl uses to report row clicks, row
 * double clicks and page changes. Each argument class only stores the values given to its
 * constructor and exposes them as settable properties, so a handler can read or overwrite them
 * without any checks.
 */
using System;

namespace Tormevo.DataListGost
{
	/// <summary>
	/// 数据行单击事件的委托
	/// </summary>
	public delegate void RowClickEventHandler(object sender, EventTableStyleRowArgs e);

	/// <summary>
	/// 数据行双击事件的委托
	/// </summary>
	public delegate void RowDoubleClickEventHandler(object sender, EventTableStyleRowArgs e);

	/// <summary>
	/// 分页处理事件的委托
	/// </summary>
	public delegate void PaginationEventHandler(object sender, EventPaginationArgs e);

	/// <summary>
	/// 数据行事件的参数：表名与行的主键值
	/// </summary>
	public class EventTableStyleRowArgs : EventArgs
	{
		/// <summary>
		/// Both values are kept as text. In the tests the key is the named primary key column's
		/// value, and it is the Id value "8" when PrimaryKeyName is empty.
		/// </summary>
		private string _TableName;
		private string _KeyID;

		public EventTableStyleRowArgs(string tableName, string keyID)
		{
			_TableName = tableName;
			_KeyID = keyID;
		}

		/// <summary>
		/// 表名
		/// </summary>
		public string TableName
		{
			get
			{
				return _TableName;
			}
			set
			{
				_TableName = value;
			}
		}

		/// <summary>
		/// 行的主键值
		/// </summary>
		public string KeyID
		{
			get
			{
				return _KeyID;
			}
			set
			{
				_KeyID = value;
			}
		}
	}

	/// <summary>
	/// 分页处理事件的参数
	/// </summary>
	public class EventPaginationArgs : EventArgs
	{
		/// <summary>
		/// The control fills these when it raises PaginationEvent. In the tests pages count from 1,
		/// and five records at two per page give SumPage 3. IsFirst is true only on page 1 and
		/// IsLast only on page 3.
		/// </summary>
		private int _PageSize;
		private int _CurrentPageIndex;
		private int _SumCount;
		private int _SumPage;
		private bool _IsFirst;
		private bool _IsLast;

		public EventPaginationArgs(int pageSize, int currentPageIndex, int sumCount, int sumPage, bool isFirst, bool isLast)
		{
			_PageSize = pageSize;
			_CurrentPageIndex = currentPageIndex;
			_SumCount = sumCount;
			_SumPage = sumPage;
			_IsFirst = isFirst;
			_IsLast = isLast;
		}

		/// <summary>
		/// 分页大小
		/// </summary>
		public int PageSize
		{
			get
			{
				return _PageSize;
			}
			set
			{
				_PageSize = value;
			}
		}

		/// <summary>
		/// 当前页码
		/// </summary>
		public int CurrentPageIndex
		{
			get
			{
				return _CurrentPageIndex;
			}
			set
			{
				_CurrentPageIndex = value;
			}
		}

		/// <summary>
		/// 记录总数
		/// </summary>
		public int SumCount
		{
			get
			{
				return _SumCount;
			}
			set
			{
				_SumCount = value;
			}
		}

		/// <summary>
		/// 总页数
		/// </summary>
		public int SumPage
		{
			get
			{
				return _SumPage;
			}
			set
			{
				_SumPage = value;
			}
		}

		/// <summary>
		/// 是否为首页
		/// </summary>
		public bool IsFirst
		{
			get
			{
				return _IsFirst;
			}
			set
			{
				_IsFirst = value;
			}
		}

		/// <summary>
		/// 是否为尾页
		/// </summary>
		public bool IsLast
		{
			get
			{
				return _IsLast;
			}
			set
			{
				_IsLast = value;
			}
		}
	}
}
