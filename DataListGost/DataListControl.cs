/*
 * Shows the first table of a DataSet in a read-only DataGrid and adds optional row checkboxes, a
 * serial-number column, condition-based row colouring, and page navigation driven from a toolbar
 * and context menu. A host sets the properties (TableStyle is required, plus CurrentDataSet,
 * ShowCheckBox, Pagination, SumCount and so on) and then calls Initialize once. Initialize
 * prepends extra column styles, adds extra DataTable columns, binds the table's DefaultView and
 * sets up the toolbar, paging and colouring. Paging never slices data itself: it computes page
 * state and raises PaginationEvent so the host can reload the table, and then the serial numbers
 * are rewritten. Selection and colour rules are text expressions evaluated per row through
 * StrToBoolExpression.
 */
using System;
using System.Resources;
using System.Drawing;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.VisualStyles;
using Tormevo.DataGridGost;
using System.Drawing.Text ;
namespace Tormevo.DataListGost
{
	/// <summary>
	/// 数据列表控件
	/// </summary>
	public class DataListControl : UserControl
	{
        /// <summary>
        /// toolBar1_ButtonClick routes a button click by the button's ToolTipText, so the tooltip
        /// texts set in InitializeComponent also act as the command keys.
        /// </summary>
        private ToolBarButton tbbSelectAll;
        private ToolBarButton tbbNext;
		/// <summary>
		/// These items live in contextMenu1, the grid's menu at construction; SetContextMenu swaps
		/// in DataGridContextMenu when one is set, and these items then no longer appear on the
		/// grid.
		/// </summary>
		private MenuItem mitSelectAll;
		private ContextMenu contextMenu1;
		private MenuItem mitReSelect;
		private MenuItem mitNotSelect;
		private MenuItem mit1;
		private MenuItem mitFirst;
		private MenuItem mitPrev;
		private MenuItem mitNext;
		private MenuItem mitLast;
		/// <summary>
		/// Starts as a standalone DataView from the designer; BindGrid and Refresh replace it with
		/// the first table's DefaultView, and every lookup by grid row index goes through it, so
		/// filtering changes which row an index means.
		/// </summary>
		private DataView mCurrentDataView;
		private Label labPage;
		private DataGrid _CurrentDataGrid;
		private ToolBarButton tbbReSelect;
		private ToolBarButton tbbNotSelect;
		private ToolBarButton tbb2;
		private ToolBarButton tbbFirst;
		private ImageList imageList1;
		private ToolBarButton tbbLast;
		private ToolBarButton tbb1;
		private ToolBarButton tbbPrev;
		private ToolBar toolBar1;
		private Label labInfo;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
        private System.ComponentModel.IContainer components;
		#region 字段
		/// <summary>
		/// 当前行的索引值
		/// </summary>
		private int _CurrentRowIndex = 0;
		/// <summary>
		/// 总页数
		/// </summary>
		private int mSumPage;
		/// <summary>
		/// 是否分页
		/// </summary>
		private bool _Pagination = false;
		/// <summary>
		/// Rows per page, used by GetSumPage and by serial numbering so numbers continue across
		/// pages.
		/// </summary>
		private int _PageSize = 50;
		/// <summary>
		/// One-based page number; CheckIsFirst treats 1 as the first page.
		/// </summary>
		private int _CurrentPageIndex = 1;
		private bool _ShowToolBar = false;
		private bool _ShowCheckBox = false;
		private string _CheckBoxTitle = "选择";
		private int _ChekcBoxWidth = 30;
		/// <summary>
		/// Set by CheckIsFirst and CheckIsLast and passed to PaginationEvent handlers.
		/// </summary>
		private bool mIsFirst;
		private bool mIsLast;
		/// <summary>
		/// Grid column that holds the key when PrimaryKeyName is not set; SetPrimaryColumnIndex
		/// moves it past the serial-number and checkbox columns that Initialize prepends.
		/// </summary>
		private int mPrimaryColumnIndex;
		private DataSet _CurrentDataSet = null; 
		/// <summary>
		/// Rebuilt on each GetSelectedKeyIDs call.
		/// </summary>
		private ArrayList mSelectKeyIds;
		private string _SelectedKeyID;
		/// <summary>
		/// Total record count across all pages, supplied by the host; it is not the row count of
		/// the loaded table.
		/// </summary>
		private int _SumCount;
		private DataGridTableStyle _TableStyle;
		private ContextMenu _DataGridContextMenu;
		/// <summary>
		/// Expression a row must satisfy before its checkbox can be changed; when it is null or
		/// empty, every row qualifies.
		/// </summary>
		private string _CheckBoxWhere;
		private string _RowFilterWhere;
		/// <summary>
		/// When this is empty or null, key lookups fall back to DataTable column 0 or to grid
		/// column mPrimaryColumnIndex.
		/// </summary>
		private string _PrimaryKeyName = string.Empty;
		private bool _ShowSerNum;
		private int _SerNumWidth = 30;
		/// <summary>
		/// Rows that satisfy this expression are painted with _RowColor by
		/// DataGridColorTextColumnCellPaint.
		/// </summary>
		private string _ColorWhere;
		private Color _RowColor;
		/// <summary>
		/// Used by _CurrentDataGrid_MouseUp to decide whether to warn that a clicked row fails
		/// CheckBoxWhere.
		/// </summary>
		private bool ShowMsg;
		#endregion
		#region 构造函数
		public DataListControl()
		{
			// 该调用是 Windows 窗体设计器所必需的。
			InitializeComponent();
		}
		#endregion

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region 组件设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DataListControl));
			this.tbbSelectAll = new System.Windows.Forms.ToolBarButton();
			this.tbbNext = new System.Windows.Forms.ToolBarButton();
			this.mitSelectAll = new System.Windows.Forms.MenuItem();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.mitReSelect = new System.Windows.Forms.MenuItem();
			this.mitNotSelect = new System.Windows.Forms.MenuItem();
			this.mit1 = new System.Windows.Forms.MenuItem();
			this.mitFirst = new System.Windows.Forms.MenuItem();
			this.mitPrev = new System.Windows.Forms.MenuItem();
			this.mitNext = new System.Windows.Forms.MenuItem();
			this.mitLast = new System.Windows.Forms.MenuItem();
			this.mCurrentDataView = new System.Data.DataView();
			this.labPage = new System.Windows.Forms.Label();
			this._CurrentDataGrid = new System.Windows.Forms.DataGrid();
			this.tbbReSelect = new System.Windows.Forms.ToolBarButton();
			this.tbbNotSelect = new System.Windows.Forms.ToolBarButton();
			this.tbb2 = new System.Windows.Forms.ToolBarButton();
			this.tbbFirst = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.tbbLast = new System.Windows.Forms.ToolBarButton();
			this.tbb1 = new System.Windows.Forms.ToolBarButton();
			this.tbbPrev = new System.Windows.Forms.ToolBarButton();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.labInfo = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.mCurrentDataView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._CurrentDataGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// tbbSelectAll
			// 
			this.tbbSelectAll.ImageIndex = 0;
			this.tbbSelectAll.ToolTipText = "全选";
			// 
			// tbbNext
			// 
			this.tbbNext.ImageIndex = 5;
			this.tbbNext.ToolTipText = "下一页";
			// 
			// mitSelectAll
			// 
			this.mitSelectAll.Index = 0;
			this.mitSelectAll.Text = "全选";
			this.mitSelectAll.Click += new System.EventHandler(this.mitSelectAll_Click);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mitSelectAll,
				this.mitReSelect,
				this.mitNotSelect,
				this.mit1,
				this.mitFirst,
				this.mitPrev,
				this.mitNext,
				this.mitLast});
			// 
			// mitReSelect
			// 
			this.mitReSelect.Index = 1;
			this.mitReSelect.Text = "反选";
			this.mitReSelect.Click += new System.EventHandler(this.mitReSelect_Click);
			// 
			// mitNotSelect
			// 
			this.mitNotSelect.Index = 2;
			this.mitNotSelect.Text = "全否";
			this.mitNotSelect.Click += new System.EventHandler(this.mitNotSelect_Click);
			// 
			// mit1
			// 
			this.mit1.Index = 3;
			this.mit1.Text = "-";
			// 
			// mitFirst
			// 
			this.mitFirst.Index = 4;
			this.mitFirst.Text = "首页";
			this.mitFirst.Click += new System.EventHandler(this.mitFirst_Click);
			// 
			// mitPrev
			// 
			this.mitPrev.Index = 5;
			this.mitPrev.Text = "上一页";
			this.mitPrev.Click += new System.EventHandler(this.mitPrev_Click);
			// 
			// mitNext
			// 
			this.mitNext.Index = 6;
			this.mitNext.Text = "下一页";
			this.mitNext.Click += new System.EventHandler(this.mitNext_Click);
			// 
			// mitLast
			// 
			this.mitLast.Index = 7;
			this.mitLast.Text = "尾页";
			this.mitLast.Click += new System.EventHandler(this.mitLast_Click);
			// 
			// labPage
			// 
			this.labPage.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.labPage.Location = new System.Drawing.Point(344, 8);
			this.labPage.Name = "labPage";
			this.labPage.Size = new System.Drawing.Size(256, 16);
			this.labPage.TabIndex = 6;
			// 
			// _CurrentDataGrid
			// 
			this._CurrentDataGrid.AllowNavigation = false;
			this._CurrentDataGrid.CaptionVisible = false;
			this._CurrentDataGrid.ContextMenu = this.contextMenu1;
			this._CurrentDataGrid.DataMember = "";
			this._CurrentDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this._CurrentDataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this._CurrentDataGrid.Location = new System.Drawing.Point(0, 28);
			this._CurrentDataGrid.Name = "_CurrentDataGrid";
			this._CurrentDataGrid.ReadOnly = true;
			this._CurrentDataGrid.RowHeadersVisible = false;
			this._CurrentDataGrid.RowHeaderWidth = 30;
			this._CurrentDataGrid.Size = new System.Drawing.Size(344, 148);
			this._CurrentDataGrid.TabIndex = 5;
			this._CurrentDataGrid.DoubleClick += new System.EventHandler(this._CurrentDataGrid_DoubleClick);
			this._CurrentDataGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this._CurrentDataGrid_MouseUp);
			this._CurrentDataGrid.CurrentCellChanged += new System.EventHandler(this._CurrentDataGrid_CurrentCellChanged);
			// 
			// tbbReSelect
			// 
			this.tbbReSelect.ImageIndex = 1;
			this.tbbReSelect.ToolTipText = "反选";
			// 
			// tbbNotSelect
			// 
			this.tbbNotSelect.ImageIndex = 2;
			this.tbbNotSelect.ToolTipText = "全否";
			// 
			// tbb2
			// 
			this.tbb2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbFirst
			// 
			this.tbbFirst.ImageIndex = 3;
			this.tbbFirst.ToolTipText = "首页";
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// tbbLast
			// 
			this.tbbLast.ImageIndex = 6;
			this.tbbLast.ToolTipText = "末页";
			// 
			// tbb1
			// 
			this.tbb1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbPrev
			// 
			this.tbbPrev.ImageIndex = 4;
			this.tbbPrev.ToolTipText = "上一页";
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
				this.tbb1,
				this.tbbSelectAll,
				this.tbbReSelect,
				this.tbbNotSelect,
				this.tbb2,
				this.tbbFirst,
				this.tbbPrev,
				this.tbbNext,
				this.tbbLast});
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(344, 28);
			this.toolBar1.TabIndex = 4;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// labInfo
			// 
			this.labInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labInfo.Location = new System.Drawing.Point(240, 8);
			this.labInfo.Name = "labInfo";
			this.labInfo.Size = new System.Drawing.Size(100, 16);
			this.labInfo.TabIndex = 7;
			// 
			// DataListControl
			// 
			this.Controls.Add(this.labInfo);
			this.Controls.Add(this._CurrentDataGrid);
			this.Controls.Add(this.labPage);
			this.Controls.Add(this.toolBar1);
			this.Name = "DataListControl";
			this.Size = new System.Drawing.Size(344, 176);
			((System.ComponentModel.ISupportInitialize)(this.mCurrentDataView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._CurrentDataGrid)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region 组件状态、数据
		/// <summary>
		/// dataGrid，显示视图
		/// </summary>
		[Category("DataGridGost状态和数据"),Description("当前DataGrid")]
		public DataGrid CurrentDataGrid
		{
			get
			{
				return _CurrentDataGrid;
			}
		}
		
		/// <summary>
		/// 返回当前行的主键
		/// </summary>
		[Browsable(true)]
		[Category("DataGridGost状态和数据"),Description("当前行的主键ID的值")]
		public string SelectedKeyID
		{
			get
			{
				// Computed from the grid's current row on every read, not from the cached
				// _SelectedKeyID.
				return GetCurrentRowKeyID();
			}
		}
		
		/// <summary>
		/// DataGrid中的当前行索引
		/// </summary>
		[DefaultValue("0"), Category("DataGridGost状态和数据"), Description("当前行索引")]
		public int CurrentRowIndex
		{
			get
			{
				// Reads the grid's own current row, which can differ from the _CurrentRowIndex
				// field that mouse clicks maintain.
				return _CurrentDataGrid.CurrentRowIndex;
			}
		}
		
		/// <summary>
		/// 当前行的数据视图
		/// </summary>
		[Category("DataGridGost状态和数据"), Description("当前行视图")]
		public DataRow CurrentDataRow
		{
			get
			{
				// Indexes the view with _CurrentRowIndex, which only _CurrentDataGrid_MouseUp
				// updates, so the result follows the last clicked row rather than keyboard
				// movement.
				return mCurrentDataView[_CurrentRowIndex].Row;
			}
		}

		#endregion

		#region 分页参数
		/// <summary>
		/// 是否分页
		/// </summary>
		[Browsable(true), Category("DataGridGost分页"), Description("是否进行分页")]
		public bool Pagination
		{
			get
			{
				return _Pagination;
			}
			set
			{
				// Takes effect when Initialize runs SetToolBar and InitializePagination.
				_Pagination = value;
			}
		}

		/// <summary>
		/// 分页大小
		/// </summary>
		[Browsable(true), Category("DataGridGost分页"), Description("分页大小")]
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
		[Browsable(true), Category("DataGridGost分页"), Description("当前页")]
		public int CurrentPageIndex
		{
			get
			{
				return _CurrentPageIndex;
			}
			set
			{
				// Setting this does not refresh the labels or button states; a paging click or
				// Initialize does that.
				_CurrentPageIndex = value;
			}
		}
		/// <summary>
		/// 当前记录总数
		/// </summary>
		[Browsable(true), Category("DataGridGost分页"), Description("记录总数")]
		public int SumCount
		{
			get
			{
				return _SumCount;
			}
			set
			{
				// Must be set before Initialize, because GetSumPage derives the page count from
				// it.
				_SumCount = value;
			}
		}
		#endregion

		#region DataGrid表格配置
		/// <summary>
		/// 指定TableStyle类型
		/// </summary>
		[Browsable(true), Category("DataGridGost配置"), Description("指定TableStyle类型")]
		public DataGridTableStyle TableStyle
		{
			get
			{
				return _TableStyle;
			}
			set
			{
				// Required: LoadDataGridTableStyle throws when this is null, and BindGrid
				// overwrites its MappingName with the table name.
				_TableStyle = value;
			}
		}

		/// <summary>
		/// 指定列表中的上下文操作菜单
		/// </summary>
		[Browsable(true), Category("DataGridGost配置"), Description("指定列表中的上下文操作菜单")]
		public ContextMenu DataGridContextMenu
		{
			get
			{
				return _DataGridContextMenu;
			}
			set
			{
				_DataGridContextMenu = value;
				// Applied immediately; assigning null leaves the grid's current menu in place.
				SetContextMenu();
			}
		}

		/// <summary>
		/// 指定是否显示工具栏
		/// </summary>
		[Browsable(true), Category("DataGridGost配置"), Description("是否显示工具栏")]
		public bool ShowToolBar
		{
			get
			{
				return _ShowToolBar;
			}
			set
			{
				// Only honoured when there are rows and either checkboxes or pagination are on;
				// SetToolBar hides the toolbar otherwise.
				_ShowToolBar = value;
			}
		}
		
		/// <summary>
		/// 指定列表中是否可勾选
		/// </summary>
		[Browsable(true), Category("DataGridGost配置"), Description("指定列表中是否可勾选")]
		public bool ShowCheckBox
		{
			get
			{
				return _ShowCheckBox;
			}
			set
			{
				// Read by Initialize to decide whether to add the checkbox column; changing it
				// later does not add or remove that column, but it does change whether the
				// selection methods work or throw.
				_ShowCheckBox = value;
			}
		}

		/// <summary>
		/// 勾选列标题
		/// </summary>
		[Browsable(true), Category("DataGridGost配置"), DefaultValue("选择"), Description("勾选列标题")]
		public string CheckBoxTitle
		{
			get
			{
				return _CheckBoxTitle;
			}
			set
			{
				_CheckBoxTitle = value;
			}
		}

		/// <summary>
		/// 勾选列宽
		/// </summary>
		[Category("DataGridGost配置"), Description("勾选列宽")]
		public int ChekcBoxWidth
		{
			get
			{
				return _ChekcBoxWidth;
			}
			set
			{
				_ChekcBoxWidth = value;
			}
		}

		/// <summary>
		/// 勾选条件
		/// </summary>
		[Category("DataGridGost配置"), Description("勾选条件")]
		public string CheckBoxWhere
		{
			get
			{
				return _CheckBoxWhere;
			}
			set
			{
				_CheckBoxWhere = value;
			}
		}


		/// <summary>
		/// 当前DataSet
		/// </summary>
		[Category("DataGridGost配置"), Description("当前的DataSet")]
		public DataSet CurrentDataSet
		{
			get
			{
				return _CurrentDataSet;
			}
			set
			{
				// Only Tables[0] is ever used.
				_CurrentDataSet = value;
			}
		}

		/// <summary>
		/// 过滤
		/// </summary>
		[Browsable(true), Category("DataGridGost配置"), Description("筛选条件")]
		public string RowFilterWhere
		{
			get
			{
				return _RowFilterWhere;
			}
			set
			{
				_RowFilterWhere = value;
				// Applied to the bound view right away, and the serial numbers are then rewritten
				// so they follow the filtered order.
				mCurrentDataView.RowFilter = _RowFilterWhere;
				RefreshSerNum();
			}
		}	
	
		/// <summary>
		/// 表的主键
		/// </summary>
		[Category("DataGridGost配置"), Browsable(true), Description("表的主键")]
		public string PrimaryKeyName
		{
			set
			{
				// Write-only; the control reads it internally for key lookups.
				_PrimaryKeyName = value;
			}
		}

		/// <summary>
		/// 指定是否显示序号列
		/// </summary>
		[Category("DataGridGost配置"), Description("是否显示序号列")]
		public bool ShowSerNum
		{
			get
			{
				return _ShowSerNum;
			}
			set
			{
				_ShowSerNum = value;
			}
		}

		/// <summary>
		/// 指定序号列宽
		/// </summary>
		[Category("DataGridGost配置"), Description("序号列宽")]
		public int SerNumWidth
		{
			get
			{
				return _SerNumWidth;
			}
			set
			{
				_SerNumWidth = value;
			}
		}

		/// <summary>
		/// 改变行颜色的条件
		/// </summary>
		[Category("DataGridGost配置"), Description("显示自定义颜色的条件")]
		public string ColorWhere
		{
			get
			{
				return _ColorWhere;
			}
			set
			{
				_ColorWhere = value;
			}
		}

		/// <summary>
		/// 改变行的颜色
		/// </summary>
		[Category("DataGridGost配置"), Description("自定义颜色")]
		public Color RowColor
		{
			get
			{
				return _RowColor;
			}
			set
			{
				_RowColor = value;
			}
		}

		#endregion

		#region 事件
		/// <summary>
		/// 数据行单击事件
		/// </summary>
		[Browsable(true), Category("DataGridGost事件"), Description("行单击事件")]
		public event RowClickEventHandler RowClick;		
		public void OnRowClick(string keyid)
		{
			if (RowClick != null)
			{
				// Reads CurrentDataSet.Tables[0], so a data set must already be assigned whenever
				// a handler is attached.
				EventTableStyleRowArgs ex = new EventTableStyleRowArgs(CurrentDataSet.Tables[0].TableName, keyid);
				RowClick(this, ex);
			}
		}
		/// <summary>
		/// 数据行双击事件
		/// </summary>
		[Category("DataGridGost事件"), Description("行双击事件"), Browsable(true)]
		public event RowDoubleClickEventHandler RowDoubleClick;
		public void OnRowDoubleClick(string keyid)
		{
			if (RowDoubleClick != null)
			{
				EventTableStyleRowArgs ex = new EventTableStyleRowArgs(CurrentDataSet.Tables[0].TableName, keyid);
				RowDoubleClick(this, ex);
			}
		}
		/// <summary>
		/// 分页处理事件
		/// </summary>
		[Browsable(true), Category("DataGridGost事件"), Description("分页处理事件")]
		public event PaginationEventHandler PaginationEvent;
		public void OnPaginationEvent(int pagesize, int currentpageindex, int sumcount, int sumpage, bool isfirst, bool islast)
		{
			if (PaginationEvent != null)
			{
				// The handler is expected to reload the table for the requested page;
				// RefreshSerNum then renumbers the rows, and it is skipped when no handler is
				// attached.
				EventPaginationArgs ex = new EventPaginationArgs(pagesize, currentpageindex, sumcount, sumpage, isfirst, islast);
				PaginationEvent(this, ex);
				RefreshSerNum();
			}
		}
		#endregion

		#region 控件初始化
		/// <summary>
		/// 初始化控件
		/// </summary>
		public void Initialize()
		{
			// Must run first: the Add...ToTableStyle calls below insert into TableStyles[0], which
			// only exists after this.
			LoadDataGridTableStyle();
			if (_ShowCheckBox == true)
			{
				// The checkbox style is prepended first and the serial style after it, so with
				// both on the grid columns are serial, checkbox, then data, which is the order
				// SetPrimaryColumnIndex assumes.
				AddBoolColumnToTableStyle();
				// Adds the DataTable column with a fixed name, so a second Initialize on the same
				// DataSet fails because the column already exists.
				AddCheckBoxColumn();
			}
			if (_ShowSerNum == true)
			{
				AddSerNumColumnToTableStyle();
				AddSerNumColumn();
			}
			// Binding must come before RefreshSerNum, which does nothing until the grid has a
			// DataSource.
			BindGrid();
			RefreshSerNum();
			SetPrimaryColumnIndex();
			SetToolBar();
			InitializePagination();
			RegisterColorEvent();
			SetContextMenu();
		}
		#region 设置主键的列
		/// <summary>
		/// 设置主键的列
		/// </summary>
		private void SetPrimaryColumnIndex()
		{
			// Counts the prepended columns: both on gives key column 2, exactly one gives 1, and
			// neither gives 0.
			if (_ShowSerNum == true && _ShowCheckBox == true)
			{
				mPrimaryColumnIndex = 2;
			}
			else if (_ShowSerNum == false && _ShowCheckBox == false)
			{
				mPrimaryColumnIndex = 0;
			}
			else
			{
				mPrimaryColumnIndex = 1;
			}
		}
		#endregion		
		#region 设置工具栏
		/// <summary>
		/// 设置工具栏
		/// </summary>
		private void SetToolBar()
		{
			// With no data set, the toolbar and all paging controls are hidden.
			if (_CurrentDataSet == null)
			{
				toolBar1.Visible = false;
				SetPaginationVisible(false);
			}
			else
			{
				// An empty first table also hides the toolbar and the paging controls.
				if (_CurrentDataSet.Tables[0].Rows.Count > 0)
				{
					if (_ShowCheckBox == false && _Pagination == false)
					{
						toolBar1.Visible = false;
					}
					else
					{
						if (_ShowToolBar == false)
						{
							toolBar1.Visible = false;
						}
						else
						{
							toolBar1.Visible = true;
						}
					}
				}
				else
				{
					toolBar1.Visible = false;
					SetPaginationVisible(false);
				}
				// Re-evaluates paging visibility for both branches above: visible only when
				// Pagination is on and the table has rows.
				SetPaginationVisible(_Pagination && _CurrentDataSet.Tables[0].Rows.Count > 0);
			}
			// Selection buttons and menu items follow ShowCheckBox even while the toolbar is
			// hidden, so the context menu entries still show.
			SetSelectVisible(_ShowCheckBox);

		}
		#region 设置分页工具的可见性
		/// <summary>
		/// Covers both the toolbar buttons and the context menu items, plus the page label, so both
		/// entry points stay consistent.
		/// </summary>
		private void SetPaginationVisible(bool bol)
		{
			tbbFirst.Visible = bol;
			tbbPrev.Visible = bol;
			tbbNext.Visible = bol;
			tbbLast.Visible = bol;
			mitFirst.Visible = bol;
			mitPrev.Visible = bol;
			mitNext.Visible = bol;
			mitLast.Visible = bol;
			labPage.Visible = bol;
		}
		#endregion
		#region 设置选择工具的可见性
		private void SetSelectVisible(bool bol)
		{
			tbb1.Visible = bol;
			tbbSelectAll.Visible = bol;
			tbbReSelect.Visible = bol;
			tbbNotSelect.Visible = bol;
			mit1.Visible = bol;
			mitSelectAll.Visible = bol;
			mitReSelect.Visible = bol;
			mitNotSelect.Visible = bol;
		}
		#endregion
		#endregion

		private void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			// Matches the tooltip texts assigned in InitializeComponent; a button whose tooltip
			// matches no case, such as a separator, does nothing.
			switch (e.Button.ToolTipText)
			{
				case ("全选"):
					mitSelectAll_Click(this, e);
					break;
				case ("反选"):
					mitReSelect_Click(this, e);
					break;
				case ("全否"):
					mitNotSelect_Click(this, e);
					break;
				case ("首页"):
					mitFirst_Click(this, e);
					break;
				case ("上一页"):
					mitPrev_Click(this, e);
					break;
				case ("下一页"):
					mitNext_Click(this, e);
					break;
				case ("末页"):
					mitLast_Click(this, e);
					break;
			}
		}

		/// <summary>
		/// 将TableStyle与dataGrid对象绑定
		/// </summary>
		private void LoadDataGridTableStyle()
		{
			// Clearing first keeps exactly one style in the collection, since other code always
			// addresses TableStyles[0].
			_CurrentDataGrid.TableStyles.Clear();
			if (_TableStyle != null)
			{
				_CurrentDataGrid.TableStyles.AddRange(new DataGridTableStyle[] { _TableStyle });
			}
			else
			{
				throw new ArgumentNullException("DataGridTableStyle为空!");
			}
		}
		#endregion

        #region 根据类型选择
        private void ChooseByType(string Type)
		{
			// The grid is disabled while rows are changed; the finally block re-enables it and
			// clears the label even if the selection throws.
			labInfo.Text = "正在选择请梢后.........";
			_CurrentDataGrid.Enabled = false;
			// When a data set exists but the grid is not bound yet, this reports that there is
			// nothing to select and returns without changing rows.
			if (_CurrentDataGrid.DataSource == null && _CurrentDataSet != null)
			{
				MessageBox.Show("没有任何可选取的数据！", "提示", MessageBoxButtons.OK,MessageBoxIcon.Error);  
				UpdateUI();
				return;
			}      
            try
            {
            // The keys come from the three menu handlers: "All" selects, "Other" inverts and "Not"
            // clears.
            switch (Type)
            {
                case ("All"):
                    this.CheckBoxSelectAll();
                    break;
                case ("Other"):
                    this.CheckBoxSelectInvert();
                    break;
                case ("Not"):
                    this.CheckBoxSelectNone();
                    break;
            }
            }
            finally
            {
                UpdateUI();
            }
        }

		/// <summary>
		/// 更新界面
		/// </summary>
		private void UpdateUI()
		{
			labInfo.Text =string.Empty  ;
			_CurrentDataGrid.Enabled = true;
		}
		#region 全否
		/// <summary>
		///  全否
		/// </summary>
		private void CheckBoxSelectNone()
		{			
			// Clears every row in the filtered view without checking CheckBoxWhere; rows hidden by
			// the filter keep their state.
			for (int i = 0; i < mCurrentDataView.Count; i++)
			{
					mCurrentDataView[i].Row["TormevoChoose_2006"] = false;
			}		
		}
		#endregion
		#region 反选
		/// <summary>
		/// 反选
		/// </summary>
		private void CheckBoxSelectInvert()
		{
			ShowMsg = true;  
            int j = 0;
			for (int i = 0; i < mCurrentDataView.Count; i++)
			{
                // Rows that fail CheckBoxWhere keep their value and are counted in j for the
                // message below.
                if (CheckCheckBoxWhere(mCurrentDataView[i].Row))
                {
                    // Toggles by parsing the stored value's text, which relies on the column
                    // holding a real Boolean such as its default false.
                    mCurrentDataView[i].Row["TormevoChoose_2006"] = !bool.Parse(mCurrentDataView[i]["TormevoChoose_2006"].ToString());
                }
                else
                {
                    j++;
                }
			}
            if (j > 0)
            {
                MessageBox.Show(string.Format("一共有{0}条没有不符合选择条件!",j));
            }
			
		}
		#endregion
		#region 全选
		/// <summary>
		/// 全选
		/// </summary>
		private void CheckBoxSelectAll()
		{
			ShowMsg = true;  
            int j = 0;
			for (int i = 0; i < mCurrentDataView.Count; i++)
			{
                // Only rows that pass CheckBoxWhere are set; for example, with 10 rows of which 3
                // fail, 7 become true and the message reports 3.
                if (CheckCheckBoxWhere(mCurrentDataView[i].Row))
                {
                    mCurrentDataView[i].Row["TormevoChoose_2006"] = true;
                }
                else
                {
                    j++;
                }
			}
            if (j > 0)
            {
                MessageBox.Show(string.Format("一共有{0}条没有不符合选择条件!",j));
            }
		}
		#endregion				
		#endregion

        #region  生成选择列
        /// <summary>
        /// 生成选择列
        /// </summary>
        private void AddCheckBoxColumn()
		{
			if (_CurrentDataSet != null && _ShowCheckBox == true)
			{
				// The Boolean column is appended to the DataTable; its DefaultValue of false gives
				// rows the value the bool.Parse calls elsewhere expect.
				DataColumn dc = new DataColumn("TormevoChoose_2006", Type.GetType("System.Boolean"));
				dc.DefaultValue = false;
				_CurrentDataSet.Tables[0].Columns.Add(dc);
			}

		}
		/// <summary>
		/// 生成TableStyle选择列
		/// </summary>
		private void AddBoolColumnToTableStyle()
		{
			// Built as a DataGridColorBoolColumn, so RegisterColorEvent can hook its
			// CheckCellColor event.
			DataGridColorBoolColumn boolColumn = new DataGridColorBoolColumn();
			boolColumn.HeaderText = _CheckBoxTitle;
			boolColumn.MappingName = "TormevoChoose_2006";
			boolColumn.FalseValue = false;
			boolColumn.NullValue = "";
			boolColumn.TrueValue = true;
			boolColumn.Width = _ChekcBoxWidth;
			// Prepends by copying: a style with 3 columns yields an array of 4 with the checkbox
			// at 0 and the old columns at 1 to 3, and the collection is then cleared and refilled
			// in that order.
			int columnCount = _CurrentDataGrid.TableStyles[0].GridColumnStyles.Count + 1;
			DataGridColumnStyle[] columnStyles = new DataGridColumnStyle[columnCount];
			columnStyles[0] = boolColumn;
			for (int i = 0; i < columnCount - 1; i++)
			{
				columnStyles[i + 1] = _CurrentDataGrid.TableStyles[0].GridColumnStyles[i];
			}
			_CurrentDataGrid.TableStyles[0].GridColumnStyles.Clear();
			_CurrentDataGrid.TableStyles[0].GridColumnStyles.AddRange(columnStyles);
		}
		private bool CheckCheckBoxSelect(DataRow dr)
		{
			// bool.Parse on the text of the value, so a DBNull (empty text) throws FormatException
			// instead of counting as unchecked.
			return bool.Parse(dr["TormevoChoose_2006"].ToString());
		}
		private bool CheckCheckBoxSelect(DataRowView drv)
		{
			return bool.Parse(drv["TormevoChoose_2006"].ToString());
		}
		private bool CheckCheckBoxSelect(string str)
		{
			return bool.Parse(str);
		}
		#endregion

		#region 取得选择的主键的值
		/// <summary>
		/// 取得选择的主键的值
		/// </summary>
		/// <returns></returns>
		public string[] GetSelectedKeyIDs()
		{
			// Scans only the rows visible through the current filter, in view order.
			mSelectKeyIds = new ArrayList();
			if (_ShowCheckBox == true)
			{
				if (_PrimaryKeyName != string.Empty && _PrimaryKeyName != null)
				{
					for (int i = 0; i < mCurrentDataView.Count; i++)
					{
						if (CheckCheckBoxSelect(mCurrentDataView[i]["TormevoChoose_2006"].ToString()) == true)
						{
							mSelectKeyIds.Add(mCurrentDataView[i][_PrimaryKeyName].ToString());
						}  
					}
				}
				else
				{
				for (int i = 0; i < mCurrentDataView.Count; i++)
				{
					if (CheckCheckBoxSelect(mCurrentDataView[i]["TormevoChoose_2006"].ToString()) == true)
					{
						// Without PrimaryKeyName, the key is DataTable column 0; the checkbox and
						// serial columns are appended at the end of the table, so index 0 is still
						// the first original column.
						mSelectKeyIds.Add(mCurrentDataView[i][0].ToString());
					}
				}
				}
				// Returns null rather than an empty array when nothing is checked.
				if (mSelectKeyIds.Count > 0)
				{
					return (string[])mSelectKeyIds.ToArray(Type.GetType("System.String"));
				}
				return null;
			}
			else
			{
				// Calling this without checkboxes enabled is an error rather than an empty result.
				throw new SystemException("没有可选择的多列！");
			}
		}
		#endregion

		#region 返回选择的单元格的值
		/// <summary>
		/// 返回指定的列名的选择的单元格的值
		/// </summary>
		/// <param name="columnName"></param>
		/// <returns></returns>
		public string[] GetSelectedCellsValue(string columnName)
		{
			if (_ShowCheckBox == true)
			{
				ArrayList al = new ArrayList();
				// Only rows in the filtered view are considered; callers must handle a null result
				// when nothing is checked.
				foreach (DataRowView drv in mCurrentDataView)
				{
					if (CheckCheckBoxSelect(drv) == true)
					{
						al.Add(drv[columnName].ToString());
					}
				}
				if (al.Count > 0)
				{
					return (string[])al.ToArray(Type.GetType("System.String"));
				}
				return null;
			}
			else
			{
				// Throws when checkboxes are off, as the other selection getters do.
				throw new Exception();
			}
		}
		/// <summary>
		/// 返回指定的列索引的选择的单元格的值
		/// </summary>
		/// <param name="columnIndex"></param>
		/// <returns></returns>
		public string[] GetSelectedCellsValue(int columnIndex)
		{
			if (_ShowCheckBox == true)
			{
				ArrayList al = new ArrayList();
				foreach (DataRowView drv in mCurrentDataView)
				{
					if ((CheckCheckBoxSelect(drv) == true))
					{
						al.Add(drv[columnIndex].ToString());
					}
				}
				if (al.Count > 0)
				{
					return (string[])al.ToArray(Type.GetType("System.String"));
				}
				return null;
			}
			else
			{
				throw new Exception();
			}
		}
		/// <summary>
		/// 取得当前行的播定的列名的单元格的值
		/// </summary>
		/// <param name="columnName"></param>
		/// <returns></returns>
		public string GetCurrentRowCellValue(string columnName)
		{
			// The grid's current row index is used directly as a view index, which holds because
			// the grid is bound to mCurrentDataView.
			int rowIndex = _CurrentDataGrid.CurrentRowIndex;
			if (rowIndex > -1)
			{
				return mCurrentDataView[_CurrentDataGrid.CurrentRowIndex][columnName].ToString();
			}
			else
			{
				// A grid with no current row (-1) is reported by throwing, not by returning empty.
				throw new ArgumentNullException();
			}
		}
		/// <summary>
		/// 返回指定的列索引的选择的单元格的值
		/// </summary>
		/// <param name="columnIndex"></param>
		/// <returns></returns>
		public string GetCurrentRowCellValue(int columnIndex)
		{
			int rowIndex = _CurrentDataGrid.CurrentRowIndex;
			if (rowIndex > -1)
			{
				return mCurrentDataView[_CurrentDataGrid.CurrentRowIndex][columnIndex].ToString();
			}
			else
			{
				throw new ArgumentNullException();
			}
		}
		#endregion

		#region 取得选择的行
		/// <summary>
		/// 取得选择的行集合
		/// </summary>
		/// <returns></returns>
		public DataRow[] GetSelectedRows()
		{
			ArrayList rowsAl = new ArrayList();
			// Collects the underlying DataRow of each checked row in the filtered view and returns
			// null when none are checked.
			if (_ShowCheckBox == true)
			{
				if (_PrimaryKeyName != string.Empty && _PrimaryKeyName != null)
				{
                    for (int i = 0; i < mCurrentDataView.Count; i++)
                    {
                        if (CheckCheckBoxSelect(mCurrentDataView[i]["TormevoChoose_2006"].ToString()))
                        {
                            rowsAl.Add(mCurrentDataView[i].Row);
                        }
                    }
				}
				else
				{
				for (int i = 0; i < mCurrentDataView.Count; i++)
				{
                    if (CheckCheckBoxSelect(mCurrentDataView[i]["TormevoChoose_2006"].ToString()))
                    {
                        rowsAl.Add(mCurrentDataView[i].Row);
                    }
				}
				}
				if (rowsAl.Count > 0)
				{
					return (DataRow[])rowsAl.ToArray(typeof(DataRow));
				}
				return null;
			}
            else
            {
                throw new SystemException("没有可选择的多列！");
            }
		}
		#endregion

		#region 菜单项

		#region 全选
		private void mitSelectAll_Click(object sender, System.EventArgs e)
		{
			ChooseByType("All");
		}
		#endregion
		#region 反选
		private void mitReSelect_Click(object sender, System.EventArgs e)
		{
			ChooseByType("Other");
		}
		#endregion
		#region 全否
		private void mitNotSelect_Click(object sender, System.EventArgs e)
		{
			ChooseByType("Not");
		}
		#endregion
		#endregion

		#region 隐藏列
		/// <summary>
		/// 隐藏指定的列
		/// </summary>
		/// <param name="columnName"></param>
		public void SetColumnHiden(string columnName)
		{
			// Hides a column by giving it width 0; the name is looked up by the column style's
			// MappingName, and Refresh rebinds the grid.
			_CurrentDataGrid.TableStyles[0].GridColumnStyles[columnName].Width = 0;
			Refresh();
		}
		/// <summary>
		/// 隐藏指定的列
		/// </summary>
		/// <param name="columnIndex"></param>
		public void SetColumnHiden(int columnIndex)
		{
			_CurrentDataGrid.TableStyles[0].GridColumnStyles[columnIndex].Width = 0;
			Refresh();
		}
		/// <summary>
		/// 隐藏指定的列集合
		/// </summary>
		/// <param name="columnNames"></param>
		public void SetColumnHiden(string[] columnNames)
		{
			// Every name must match a column style; the repaint happens once after all widths are
			// set.
			for (int i = 0; i < columnNames.Length; i++)
			{
				_CurrentDataGrid.TableStyles[0].GridColumnStyles[columnNames[i]].Width = 0;
			}
			this.Refresh();
		}
		#endregion

		#region 分页处理
		private void InitializePagination()
		{
			if (_Pagination == true)
			{
				// The page count is fixed from SumCount and PageSize here and reused by every
				// paging click until Initialize runs again.
				mSumPage = GetSumPage();
				SetPaginationState();
				SetLabPage();
			}
		}

		#region 首页
		private void mitFirst_Click(object sender, System.EventArgs e)
		{
			// Each paging click checks the current state first, moves the index, recomputes the
			// flags and button states, and then raises the event, so handlers receive flags for
			// the new page.
			if (CheckPaginationNum() == true)
			{
				_CurrentPageIndex=1;
				SetPaginationState();
				OnPaginationEvent(_PageSize, _CurrentPageIndex, _SumCount, mSumPage, mIsFirst, mIsLast);
			}
		}
		#endregion
		#region 上一页
		private void mitPrev_Click(object sender, System.EventArgs e)
		{
			if (CheckPaginationNum() == true)
			{
				// Going below page 1 is kept from the user by SetPaginationControlEnabled
				// disabling Previous on the first page.
				_CurrentPageIndex--;
				SetPaginationState();
				OnPaginationEvent(_PageSize, _CurrentPageIndex, _SumCount, mSumPage, mIsFirst, mIsLast);
			}
		}
		#endregion
		#region 下一页
		private void mitNext_Click(object sender, System.EventArgs e)
		{
			if (CheckPaginationNum() == true)
			{
				_CurrentPageIndex++;
				SetPaginationState();
				OnPaginationEvent(_PageSize, _CurrentPageIndex, _SumCount, mSumPage, mIsFirst, mIsLast);
			}
		}
		#endregion
		#region 尾页
		private void mitLast_Click(object sender, System.EventArgs e)
		{
			if (CheckPaginationNum() == true)
			{
				// Jumps straight to the count computed by GetSumPage.
				_CurrentPageIndex = mSumPage;
				SetPaginationState();
				OnPaginationEvent(_PageSize, _CurrentPageIndex, _SumCount, mSumPage, mIsFirst, mIsLast);
			}
		}
		#endregion

		#region 检查分页参数
		/// <summary>
		/// 检查分页参数
		/// </summary>
		/// <returns></returns>
		private bool CheckPaginationNum()
		{
			// Any unset count blocks paging: for example, SumCount 0 makes mSumPage 0 and the
			// check fails.
			if (_CurrentPageIndex > mSumPage || _PageSize < 1 || _SumCount < 1 || mSumPage < 1)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
		#endregion

		#region 分页状态初始化
		/// <summary>
		/// 分页状态初始化
		/// </summary>
		private void SetPaginationState()
		{
			// The order matters: the flags must be updated before SetPaginationControlEnabled
			// reads them.
			CheckIsFirst();
			CheckIsLast();
			SetPaginationControlEnabled();
			SetLabPage();
		}
		/// <summary>
		/// 判断是否为首页
		/// </summary>
		private void CheckIsFirst()
		{
			if (_CurrentPageIndex == 1)
			{
				mIsFirst = true;
			}
			else
			{
				mIsFirst = false;
			}
		}
		/// <summary>
		/// 判断是否为尾页
		/// </summary>
		private void CheckIsLast()
		{
			if (_CurrentPageIndex == mSumPage)
			{
				mIsLast = true;
			}
			else
			{
				mIsLast = false;
			}
		}
		/// <summary>
		/// 将按钮设置为可用
		/// </summary>
		private void SetPaginationControlEnabled()
		{
			// A single page disables Previous, Next and Last and leaves First unchanged; the other
			// branches never change Last.
			if (mIsFirst && mSumPage == 1)
			{
				tbbPrev.Enabled = false;
				tbbNext.Enabled = false;
				tbbLast.Enabled = false;
				mitPrev.Enabled = false;
				mitNext.Enabled = false;
				mitLast.Enabled = false;
			}
			else if (mIsFirst)
			{
				tbbFirst.Enabled = true;
				tbbPrev.Enabled = false;
				tbbNext.Enabled = true;
				mitFirst.Enabled = true;
				mitPrev.Enabled = false;
				mitNext.Enabled = true;
			}
			else if (mIsLast)
			{
				tbbFirst.Enabled = true;
				tbbPrev.Enabled = true;
				tbbNext.Enabled = false;
				mitFirst.Enabled = true;
				mitPrev.Enabled = true;
				mitNext.Enabled = false;
			}
			else
			{
				tbbFirst.Enabled = true;
				tbbPrev.Enabled = true;
				tbbNext.Enabled = true;
				mitFirst.Enabled = true;
				mitPrev.Enabled = true;
				mitNext.Enabled = true;
			}
		}
		#endregion

		#region 总页数
		/// <summary>
		/// 总页数，
		/// </summary>
		/// <returns></returns>
		private int GetSumPage()
		{
			if (_SumCount > 0 && _PageSize > 0)
			{
				// Ceiling division: 101 records at 50 per page gives (101 + 49) / 50 = 3 pages,
				// and 100 records gives 149 / 50 = 2.
				return (_SumCount + _PageSize - 1) / _PageSize;
			}
			else
			{
				// A non-positive count or page size gives 0 pages, which CheckPaginationNum then
				// rejects.
				return 0;
			}
		}
		#endregion

		#region 设置当前页的信息
		/// <summary>
		/// 设置当前页的信息
		/// </summary>
		private void SetLabPage()
		{
			labPage.Text = string.Format("当前页：{0}     总页数：{1}  总记录数：{2} ", _CurrentPageIndex, mSumPage, _SumCount);
		}
		#endregion
		#endregion

		#region 数据绑定
		#region 过滤
		/// <summary>
		/// 数据行过滤
		/// </summary>
		/// <param name="rowFilterWhere"></param>
		public void RowFilter(string rowFilterWhere)
		{
			// Null or empty input is ignored, so this cannot clear a filter; setting
			// RowFilterWhere to an empty string can.
			if (rowFilterWhere != null && rowFilterWhere != "")
			{
				mCurrentDataView.RowFilter = rowFilterWhere;
				RefreshSerNum();
			}
		}
		#endregion
		#region 实施数据绑定
		private void BindGrid()
		{
			if (_CurrentDataSet != null)
			{
				// Binds the table's shared DefaultView, so filter or sort changes made elsewhere
				// through DefaultView also show here.
				mCurrentDataView = _CurrentDataSet.Tables[0].DefaultView;
				// Edits stay allowed so the checkbox and serial values can be written through the
				// view, while adding and deleting rows through the grid is blocked.
				mCurrentDataView.AllowEdit = true;
				mCurrentDataView.AllowDelete = false;
				mCurrentDataView.AllowNew = false;
				mCurrentDataView.RowFilter = _RowFilterWhere;
				_CurrentDataGrid.DataSource = mCurrentDataView;
				// The table style only applies when its MappingName equals the bound table's name.
				_CurrentDataGrid.TableStyles[0].MappingName = _CurrentDataSet.Tables[0].TableName;
			}
                base.Refresh();
		}
		public override void Refresh()
		{
			if (_CurrentDataSet != null)
			{
				// Rebinds immediately, then queues a full BindGrid through BeginInvoke, which
				// needs the control's window handle to exist.
				mCurrentDataView = _CurrentDataSet.Tables[0].DefaultView;
				_CurrentDataGrid.DataSource = mCurrentDataView;
			}
			this.BeginInvoke(new MethodInvoker(BindGrid));
		}
		#endregion
		#endregion

		#region 设置上下文操作菜单
		private void SetContextMenu()
		{
			if (_DataGridContextMenu != null)
			{
				// A null menu leaves contextMenu1 or the previously assigned menu on the grid.
				_CurrentDataGrid.ContextMenu = _DataGridContextMenu;		
			}			
		}
		#endregion


		#region 行鼠标单击
		/// <summary>
		/// 行鼠标单击
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        public virtual void _CurrentDataGrid_MouseUp(object sender, MouseEventArgs e)
        {
            Point mouseLocator = new Point(e.X, e.Y);
            // Only clicks that land on a cell are handled; header and background clicks are
            // ignored.
            DataGrid.HitTestInfo CellClick = _CurrentDataGrid.HitTest(mouseLocator);
            if (CellClick.Type == DataGrid.HitTestType.Cell)
            {
                // CheckCheckBoxWhere also selects the clicked row as a side effect.
                if (_ShowCheckBox == true && CheckCheckBoxWhere(CellClick) == true)
                {
                    try
                    {
                        if (e.Button == MouseButtons.Right)
                        {
                            // A right click clears the highlight from the previously recorded row
                            // and keeps _CurrentRowIndex, so a context menu acts on the grid's
                            // current row.
                            _CurrentDataGrid.UnSelect(_CurrentRowIndex);
                        }
                        if (!(_ShowCheckBox == true && e.Button == MouseButtons.Right))
                        {
                            _CurrentRowIndex = CellClick.Row;
                            _CurrentDataGrid.Select(CellClick.Row);
                        }
                        if (e.Button == MouseButtons.Left)
                        {
                            // Only a left click toggles the checkbox, and it does so after
                            // _CurrentRowIndex has been moved to the clicked row.
                            SetCheckBox(CellClick);
                        }
                    }
                    catch
                    { }
                }
                else
                {
                    // This branch runs when checkboxes are off or the row fails CheckBoxWhere;
                    // ShowMsg ends up false only for a left click with checkboxes on, which is the
                    // failed-condition case.
                    ShowMsg = _ShowCheckBox == false || e.Button != MouseButtons.Left;
                    try
                    {
                        if (e.Button == MouseButtons.Right)
                        {
                            _CurrentDataGrid.UnSelect(_CurrentRowIndex);
                        }
                        if (!(_ShowCheckBox == true && e.Button == MouseButtons.Right))
                        {
                            _CurrentRowIndex = CellClick.Row;
                            _CurrentDataGrid.Select(CellClick.Row);
                        }
                    }
                    catch
                    { }
                    if (ShowMsg == false)
                    {
                        // Warns that the row cannot be checked; the row is still selected but its
                        // checkbox is not toggled.
                        MessageBox.Show("不符合选择的条件！");
                        return;
                    }
                    ShowMsg = false;
                }
            }
        }
		/// <summary>
		/// 设置CheckBox为当前值
		/// </summary>
		/// <param name="CellClick"></param>
		private void SetCheckBox(DataGrid.HitTestInfo CellClick)
		{
			if (_ShowCheckBox == true)
			{
				// Uses _CurrentRowIndex, set by the caller just before this call, rather than the
				// hit-test argument.
				mCurrentDataView[_CurrentRowIndex].Row["TormevoChoose_2006"] = !bool.Parse(mCurrentDataView[_CurrentRowIndex].Row["TormevoChoose_2006"].ToString());
			}
		}
		#endregion

		#region 当前单元格改变
		/// <summary>
		/// 当前行改变
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public virtual void _CurrentDataGrid_CurrentCellChanged(object sender, System.EventArgs e)
		{
			// Fires on any current-cell change, including keyboard movement, so RowClick is not
			// limited to mouse clicks.
			_SelectedKeyID = GetCurrentRowKeyID();
			OnRowClick(_SelectedKeyID);
		}
		#endregion

		#region 返回当前行的主键的值
		/// <summary>
		/// 返回当前行的主键的值
		/// </summary>
		/// <returns></returns>
		private string GetCurrentRowKeyID()
		{
			int rowindex = _CurrentDataGrid.CurrentRowIndex;
			if (rowindex > -1)
			{
				if (_PrimaryKeyName != string.Empty && _PrimaryKeyName != null)
				{
					// With a named key, the value comes from the view row, so the grid's column
					// layout does not matter.
					return GetCurrentRowCellValue(_PrimaryKeyName);
				}
				else
				{
				// Without a named key, this reads the grid cell at mPrimaryColumnIndex, which
				// skips the prepended serial and checkbox columns.
				return _CurrentDataGrid[rowindex, mPrimaryColumnIndex].ToString();	
				}
				
			}
			else
			{
				// No current row gives an empty string rather than an exception.
				return string.Empty;
			}
		}
		#endregion

		#region 设置当前显示几行的索引
		/// <summary>
		/// 设置当前显示几行的索引
		/// </summary>
		/// <param name="rowIndex"></param>
		public void SetCurrentRow(int rowIndex)
		{
			if (rowIndex > -1)
			{
				_CurrentDataGrid.CurrentRowIndex = rowIndex;
			}
			else
			{
				// Negative indexes are rejected here, and indexes past the end are left to the
				// grid.
				throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// 指定设置当前显示几行的索引
		/// </summary>
		/// <param name="KeyIdValue"></param>
		public void SetCurrentRow(string KeyIdValue)
		{
			int i = 0;
			// i counts view rows, so the match position is a grid row index; the first match wins,
			// and with no match the current row is left unchanged.
			foreach (DataRowView dr in mCurrentDataView)
			{
				if (_PrimaryKeyName != string.Empty && _PrimaryKeyName != null)
				{
					if (dr[_PrimaryKeyName].ToString() == KeyIdValue)
					{
						_CurrentDataGrid.CurrentRowIndex = i;
						break;
					}
				}
				else
				{
				if (dr[0].ToString() == KeyIdValue)
				{
					_CurrentDataGrid.CurrentRowIndex = i;
					break;
				}
				}
				i++;
			}
		}
		/// <summary>
		/// 指定设置当前显示几行的索引
		/// </summary>
		/// <param name="CellName"></param>
		/// <param name="CellValue"></param>
		public void SetCurrentRow(string CellName, string CellValue)
		{
			int i = 0;
			foreach (DataRowView dr in mCurrentDataView)
			{
				// Compares the text form of the named column's value, so the caller must pass the
				// same text the value converts to.
				if (dr[CellName].ToString() == CellValue)
				{
					_CurrentDataGrid.CurrentRowIndex = i;
					break;
				}
				i++;
			}
		}
		/// <summary>
		/// 指定设置当前显示几行的索引
		/// </summary>
		/// <param name="CellIndex"></param>
		/// <param name="CellValue"></param>
		public void SetCurrentRow(int CellIndex, string CellValue)
		{
			int i = 0;
			foreach (DataRowView dr in mCurrentDataView)
			{
				if (dr[CellIndex].ToString() == CellValue)
				{
					_CurrentDataGrid.CurrentRowIndex = i;
					break;
				}
				i++;
			}
		}
		#endregion

		#region 检查是否选择的记录
		private bool CheckRowSelected()
		{
			// A grid with no current row reports -1; this prompts the user and returns false.
			if (_CurrentDataGrid.CurrentRowIndex < 0)
			{
				MessageBox.Show("请先选择一条记录！");
				return false;
			}
			return true;
		}

		#endregion

		#region 添加序号列
		/// <summary>
		/// 添加序号列
		/// </summary>
		private void AddSerNumColumn()
		{
			if (_CurrentDataSet != null)
			{
				// The serial column is appended to the DataTable; RefreshSerNum, which runs after
				// BindGrid in Initialize, rewrites its values from the bound view.
				DataColumn dc = new DataColumn("TormevoSerNumUID", Type.GetType("System.Int32"));
				_CurrentDataSet.Tables[0].Columns.Add(dc);
				for (int i = 0; i < mCurrentDataView.Count; i++)
				{
					if (_Pagination == true)
					{
						// Numbering continues across pages: page 3 with 50 rows per page starts at
						// 50 * 2 + 1 = 101.
						mCurrentDataView[i].Row["TormevoSerNumUID"] = ((PageSize * (_CurrentPageIndex - 1)) + i + 1).ToString();
					}
					else
					{
						mCurrentDataView[i].Row["TormevoSerNumUID"] = (i + 1).ToString();
					}
				}
			}
		}
		/// <summary>
		/// 生成TableStyle序号列
		/// </summary>
		private void AddSerNumColumnToTableStyle()
		{
			// Built as a DataGridColorTextColumn, so the row colour hook in RegisterColorEvent
			// also applies to the serial column.
			DataGridColorTextColumn serNumColumn = new DataGridColorTextColumn();
			serNumColumn.HeaderText = "序号";
			serNumColumn.MappingName = "TormevoSerNumUID";
			serNumColumn.Alignment = HorizontalAlignment.Center;
			serNumColumn.Width = _SerNumWidth;
			// Prepends with the same copy-and-refill method as the checkbox style, which pushes
			// that style from index 0 to 1.
			int columnCount = _CurrentDataGrid.TableStyles[0].GridColumnStyles.Count + 1;
			DataGridColumnStyle[] columnStyles = new DataGridColumnStyle[columnCount];
			columnStyles[0] = serNumColumn;
			for (int i = 0; i < columnCount - 1; i++)
			{
				columnStyles[i + 1] = _CurrentDataGrid.TableStyles[0].GridColumnStyles[i];
			}
			_CurrentDataGrid.TableStyles[0].GridColumnStyles.Clear();
			_CurrentDataGrid.TableStyles[0].GridColumnStyles.AddRange(columnStyles);
		}
		#endregion

		#region 主键值是否存在
		/// <summary>
		/// 主键值是否存在
		/// </summary>
		/// <param name="keyValue"></param>
		/// <returns></returns>
		public bool IsExist(string keyValue)
		{
			// Searches every row of the table, including rows the current filter hides.
			if (_PrimaryKeyName != string.Empty && _PrimaryKeyName != null)
			{
				foreach (DataRow dr in _CurrentDataSet.Tables[0].Rows)
				{
					if (dr[_PrimaryKeyName].ToString() == keyValue)
					{
						return true;
					}
				}
			}
			else
			{
			// Without PrimaryKeyName, column 0 of the table is compared in both branches.
			foreach (DataRow dr in _CurrentDataSet.Tables[0].Rows)
			{
				if (_ShowCheckBox == true)
				{
					if (dr[0].ToString() == keyValue)
					{
						return true;
					}
				}
				else
				{
					if (dr[0].ToString() == keyValue)
					{
						return true;
					}
				}
			}
			}
			return false;
		}
		#endregion

		/// <summary>
		/// 移除活动行
		/// </summary>
		/// <param name="rowIndex"></param>
		/// <returns></returns>
		private bool RemoveRow(int rowIndex)
		{
			// The index is a view index, mapped to its DataRow and removed from the table
			// outright.
			_CurrentDataSet.Tables[0].Rows.Remove(mCurrentDataView[rowIndex].Row);
			return true;
		}
		/// <summary>
		/// 移除活动行
		/// </summary>
		/// <param name="dataRow"></param>
		/// <returns></returns>
		private bool RemoveRow(DataRow dataRow)
		{
			_CurrentDataSet.Tables[0].Rows.Remove(dataRow);
			return true;
		}
		#region 刷新序号列
		/// <summary>
		/// 刷新序号列
		/// </summary>
		private void RefreshSerNum()
		{
			// Does nothing until the grid is bound and the serial column exists, which is why
			// Initialize calls it after BindGrid.
			if (_CurrentDataGrid.DataSource != null && _ShowSerNum == true)
			{
				for (int i = 0; i < mCurrentDataView.Count; i++)
				{
					string serNum;
					if (_Pagination == true)
					{
						// Page 2 with 50 rows per page numbers the first visible row 51; rows the
						// filter hides are skipped, so numbering follows the filtered order.
						serNum = string.Format(" {0}", (PageSize * (_CurrentPageIndex - 1)) + i + 1);
					}
					else
					{
						serNum = string.Format(" {0}", i + 1);
					}
					mCurrentDataView[i].Row["TormevoSerNumUID"] = serNum;
				}
			}
		}
		#endregion
		#region 检查自定义行颜色的条件
		private void RegisterColorEvent()
		{
			if (_CurrentDataGrid != null)
			{
				// Hooks are only registered when ColorWhere is set at Initialize time; setting it
				// later only matters if a hook was already registered.
				if (_ColorWhere != null && _ColorWhere != "")
				{
					for (int i = 0; i < _CurrentDataGrid.TableStyles[0].GridColumnStyles.Count; i++)
					{
						if (_CurrentDataGrid.TableStyles[0].GridColumnStyles[i].GetType() == typeof(DataGridColorBoolColumn))
						{
							DataGridColorBoolColumn doOrNotColumnStyle = (DataGridColorBoolColumn)_CurrentDataGrid.TableStyles[0].GridColumnStyles[i];
							doOrNotColumnStyle.CheckCellColor += new CellColorEventHandler(DataGridColorTextColumnCellPaint);
						}
						else
						{
							// Every column style that is not a DataGridColorBoolColumn is cast to
							// DataGridColorBaseColumn, so a style of another type in TableStyle
							// makes this cast throw.
							DataGridColorBaseColumn rowColorColumnStyle = (DataGridColorBaseColumn)_CurrentDataGrid.TableStyles[0].GridColumnStyles[i];
							rowColorColumnStyle.CheckCellColor += new CellColorEventHandler(DataGridColorTextColumnCellPaint);
						}
					}
				}
			}
		}
		/// <summary>
		/// 自定义行颜色
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DataGridColorTextColumnCellPaint(object sender, ref DataGridCellColorEventArgs e)
		{
			if (_ColorWhere != null && _ColorWhere != "")
			{
				// e.Row is used as a view index; e is passed by reference, so setting BackColor
				// changes how the cell is painted, and rows that do not match keep the default
				// colour.
				if (GetBoolByWhere(_ColorWhere, mCurrentDataView[e.Row].Row))
				{
					e.BackColor = _RowColor;
				}
			}
		}
		#endregion

		#region 检查自定义选择条件
        /// <summary>
        /// 检查复合条件
        /// </summary>
        /// <param name="CellClick"></param>
        /// <returns></returns>
        private bool CheckCheckBoxWhere(DataGrid.HitTestInfo CellClick)
        {
            if (_ShowCheckBox == true && _CheckBoxWhere != null && _CheckBoxWhere != "")
            {
                // Selects the clicked row and then reads the grid's current row to find the
                // DataRow to test; it is always true when checkboxes are off or no condition is
                // set.
                _CurrentDataGrid.Select(CellClick.Row);
                int rowIndex = _CurrentDataGrid.CurrentRowIndex;
                DataRow dr = mCurrentDataView[rowIndex].Row;
                return CheckCheckBoxWhere(dr);
            }
            return true;
        }
        /// <summary>
        /// 检查复合条件
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private bool CheckCheckBoxWhere(DataRow dr)
        {
            if (_ShowCheckBox == true)
            {
                if (_CheckBoxWhere != null && _CheckBoxWhere != "")
                {
                    // A null row fails the condition, while a missing condition lets any row pass.
                    if (dr != null)
                    {
                        if (GetBoolByWhere(_CheckBoxWhere, dr) == true)
                        {
                            return true;
                        }
                        return false;
                    }
                    return false;
                }
                return true;
            }
            return true;
        }
        /// <summary>
        /// 判断dr是否符合str里的条件，如果符合则返回True
        /// </summary>
        private bool GetBoolByWhere(string str, DataRow dr)
        {
            // Converts the expression to postfix tokens, then swaps in row values before
            // evaluating.
            ArrayList postfix = StrToBoolExpression.ConvertExpression(str);
            for (int i = 0; i < postfix.Count; i++)
            {
                // A token is replaced by the row's value of the column it names when it is not the
                // last token, is not an operator according to IsOperator, and the next token is
                // not "!", "&&" or "||".
                if ((i < postfix.Count - 1) && !IsOperator(postfix[i].ToString()) && ((postfix[i + 1].ToString() != "!") && (postfix[i + 1].ToString() != "&&") && (postfix[i + 1].ToString() != "||")))
                {
                    // This lookup runs outside the try block, so a token that names no column
                    // throws instead of yielding false.
                    postfix[i] = dr[postfix[i].ToString()].ToString();
                }
            }
            try
            {
                // Any evaluation failure, or a result that does not parse as a Boolean, is treated
                // as false.
                return bool.Parse(StrToBoolExpression.ComputePostfix(postfix).ToString());
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 查找是否是操作符
        /// </summary>
        /// <param name="ax"></param>
        /// <returns></returns>
        private bool IsOperator(string ax)
        {
            // Linear scan of the operator table from StrToBoolExpression, comparing texts exactly.
            StrToBoolExpression.OperatorMap.Map[] m = StrToBoolExpression.OperatorMap.map();
            for (int i = 0; i < m.Length; i++)
            {
                if (ax == m[i].Operator)
                {
                    return true;
                }
            }
            return false;
        }
		#endregion

		#region 双击事件
		private void _CurrentDataGrid_DoubleClick(object sender, System.EventArgs e)
		{
			// Refreshes the cached key from the grid's current row before raising RowDoubleClick.
			_SelectedKeyID = GetCurrentRowKeyID();	
			OnRowDoubleClick(_SelectedKeyID);
		}
		#endregion
	}
}
