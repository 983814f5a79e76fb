/*
 * Drives DataListControl inside a shown Form the way user input would. Bind builds a fresh
 * three-row Items table and lets each test set options before Initialize. Tests then set the
 * current cell and call the mouse handler, click context menu items, or invoke protected methods
 * through Call. Results are read back through the grid indexer, the selection methods, event
 * arguments or pixels painted into a bitmap. A timer closes the modal boxes the control shows.
 */
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Tormevo.DataGridGost;
using Tormevo.DataListGost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tormevo.Tests
{
	/// <summary>
	/// DataListControl in a shown Form, bound to a small Items table
	/// </summary>
	public class DataListControlTests : IDisposable
	{
		/// <summary>
		/// xUnit makes a new instance for each test and calls Dispose after it, so each test gets
		/// its own Form and controls.
		/// </summary>
		private Form _Form = new Form();
		private DataTable _Items;

		public void Dispose()
		{
			_Form.Dispose();
		}

		/// <summary>
		/// The rows are Id 7 with Qty 2 over Limit 1, Id 8 with 0 under 1, and Id 9 with 1 over 0,
		/// so "Qty &gt; Limit" holds for rows 0 and 2. Setup runs after _Items is replaced and
		/// before Initialize. Show and DoEvents create the handles and run layout before any cell
		/// bounds are read.
		/// </summary>
		private DataListControl Bind(Action<DataListControl> setup)
		{
			_Items = new DataTable("Items");
			_Items.Columns.Add("Id", typeof(int));
			_Items.Columns.Add("Name");
			_Items.Columns.Add("Qty", typeof(int));
			_Items.Columns.Add("Limit", typeof(int));
			_Items.Columns.Add("Code");
			_Items.Columns.Add("Paid", typeof(bool));
			_Items.Rows.Add(7, "Seven", 2, 1, "A", true);
			_Items.Rows.Add(8, "Eight", 0, 1, "B", false);
			_Items.Rows.Add(9, "Nine", 1, 0, "A", true);
			DataSet dataSet = new DataSet();
			dataSet.Tables.Add(_Items);
			DataListControl list = new DataListControl();
			list.TableStyle = new DataGridTableStyle();
			foreach (DataColumn column in _Items.Columns)
			{
				DataGridColorTextColumn columnStyle = new DataGridColorTextColumn();
				columnStyle.MappingName = column.ColumnName;
				list.TableStyle.GridColumnStyles.Add(columnStyle);
			}
			list.CurrentDataSet = dataSet;
			setup(list);
			list.Initialize();
			list.Dock = DockStyle.Fill;
			_Form.Controls.Add(list);
			_Form.Show();
			Application.DoEvents();
			return list;
		}

		/// <summary>
		/// Calls a non-public instance method, as the framework does on an event
		/// </summary>
		internal static object Call(object target, string name, params object[] args)
		{
			// Walks from the runtime type up through the base types, so the most derived
			// declaration wins. Only the name and parameter count are matched, so among overloads
			// with the same count reflection order decides.
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (method.Name == name && method.GetParameters().Length == args.Length)
					{
						return method.Invoke(target, args);
					}
				}
			}
			throw new MissingMethodException(name);
		}

		/// <summary>
		/// A click on the last column of a row: the grid makes the cell current, then MouseUp runs
		/// </summary>
		private static void Click(DataListControl list, int row, MouseButtons button)
		{
			DataGrid grid = list.CurrentDataGrid;
			int column = grid.TableStyles[0].GridColumnStyles.Count - 1;
			grid.CurrentCell = new DataGridCell(row, column);
			// The point lies 2 pixels inside the cell's bounds, so the handler resolves that row.
			Rectangle cell = grid.GetCellBounds(row, column);
			list._CurrentDataGrid_MouseUp(grid, new MouseEventArgs(button, 1, cell.X + 2, cell.Y + 2, 0));
		}

		/// <summary>
		/// Clicks a context menu item
		/// </summary>
		private static void Choose(DataListControl list, int menuIndex)
		{
			list.CurrentDataGrid.ContextMenu.MenuItems[menuIndex].PerformClick();
		}

		/// <summary>
		/// Runs the action, closes the message box that it shows and returns the box's caption
		/// </summary>
		private static string CloseMessageBox(MethodInvoker action)
		{
			string caption = null;
			using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
			{
				// A Forms timer ticks on this thread only while messages are pumped, as they are
				// inside the modal loop the action enters. The tick takes the first modal form's
				// caption and closes it. caption stays null when nothing modal opened.
				timer.Interval = 50;
				timer.Tick += delegate
				{
					foreach (Form form in Application.OpenForms)
					{
						if (form.Modal)
						{
							caption = form.Text;
							form.Close();
							break;
						}
					}
				};
				timer.Start();
				action();
			}
			return caption;
		}

		private static void PressToolBar(DataListControl list, int buttonIndex)
		{
			ToolBar toolBar = (ToolBar)list.Controls["toolBar1"];
			// In the paging test, button 7 goes forward a page, 8 goes to the last page, 6 goes
			// back a page, and 5 returns from page 2 to page 1.
			Call(toolBar, "OnButtonClick", new ToolBarButtonClickEventArgs(toolBar.Buttons[buttonIndex]));
		}

		private static string[] Column(DataListControl list, int column)
		{
			// The row count comes from the bound DataView, so a row filter shrinks it. The indexer
			// reads through the column style, giving the shown text. With ShowSerNum on, column 0
			// is the serial number.
			DataView view = (DataView)list.CurrentDataGrid.DataSource;
			string[] values = new string[view.Count];
			for (int i = 0; i < values.Length; i++)
			{
				values[i] = list.CurrentDataGrid[i, column].ToString();
			}
			return values;
		}

		/// <summary>
		/// Paints one cell into a bitmap and reads the background beside the text
		/// </summary>
		private static int PaintedColor(DataListControl list, DataGridColumnStyle column, int row)
		{
			Bitmap bitmap = new Bitmap(60, 16);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				CurrencyManager source = (CurrencyManager)list.CurrentDataGrid.BindingContext[list.CurrentDataGrid.DataSource];
				// Paint is protected, so Call reaches it. The back brush is white, so a white
				// pixel means no row color was applied. Pixel (57, 13) lies in the cell's
				// lower-right corner.
				Call(column, "Paint", g, new Rectangle(0, 0, 60, 16), source, row, Brushes.White, Brushes.Black, false);
			}
			return bitmap.GetPixel(57, 13).ToArgb();
		}

		[Fact]
		public void InitializeBindsTheFirstTableThroughTheTableStyle()
		{
			DataListControl list = Bind(delegate(DataListControl l) { });
			Assert.Same(_Items.DefaultView, list.CurrentDataGrid.DataSource);
			Assert.Same(list.TableStyle, list.CurrentDataGrid.TableStyles[0]);
			Assert.Equal("Items", list.TableStyle.MappingName);
			Assert.Equal(new string[] { "Seven", "Eight", "Nine" }, Column(list, 1));
			ImageList images = ((ToolBar)list.Controls["toolBar1"]).ImageList;
			Assert.Equal(7, images.Images.Count);
			Assert.Equal(new Size(16, 16), images.ImageSize);
			Assert.Throws<ArgumentNullException>(() => new DataListControl().Initialize());
		}

		[Fact]
		public void LeftClickTogglesTheCheckBoxAndTheSelectionReadsIt()
		{
			// The right click leaves row 2 unchecked, so only key 8 is selected. Index 4 is the
			// data column Code, which gives "B".
			DataListControl list = Bind(delegate(DataListControl l) { l.ShowCheckBox = true; l.PrimaryKeyName = "Id"; });
			Click(list, 1, MouseButtons.Left);
			Click(list, 2, MouseButtons.Right);
			Assert.Equal(new string[] { "8" }, list.GetSelectedKeyIDs());
			Assert.Same(_Items.Rows[1], Assert.Single(list.GetSelectedRows()));
			Assert.Equal(new string[] { "Eight" }, list.GetSelectedCellsValue("Name"));
			Assert.Equal(new string[] { "B" }, list.GetSelectedCellsValue(4));
			// Once the only checked row is unchecked, each selection method returns null rather
			// than an empty array.
			Click(list, 1, MouseButtons.Left);
			Assert.Null(list.GetSelectedKeyIDs());
			Assert.Null(list.GetSelectedRows());
			Assert.Null(list.GetSelectedCellsValue("Name"));
		}

		[Fact]
		public void SelectionNeedsShowCheckBox()
		{
			DataListControl list = Bind(delegate(DataListControl l) { });
			// Assert.Throws wants the exact type: SystemException for keys and rows, and Exception
			// for cell values.
			Assert.Throws<SystemException>(() => list.GetSelectedKeyIDs());
			Assert.Throws<SystemException>(() => list.GetSelectedRows());
			Assert.Throws<Exception>(() => list.GetSelectedCellsValue("Name"));
			Assert.Throws<Exception>(() => list.GetSelectedCellsValue(1));
		}

		[Fact]
		public void SelectAllInvertAndNoneLeaveTheBoxesAsAsked()
		{
			DataListControl list = Bind(delegate(DataListControl l) { l.ShowCheckBox = true; });
			Click(list, 0, MouseButtons.Left);
			int changedOn = 0;
			_Items.ColumnChanged += delegate { changedOn = Thread.CurrentThread.ManagedThreadId; };
			// Menu items 0, 1 and 2 select all, invert and clear. Inverting after row 0 was
			// checked leaves keys 8 and 9, changed on the test's own thread, with the grid enabled
			// again.
			Choose(list, 1);
			Assert.True(list.CurrentDataGrid.Enabled);
			Assert.Equal(Thread.CurrentThread.ManagedThreadId, changedOn);
			Assert.Equal(new string[] { "8", "9" }, list.GetSelectedKeyIDs());
			Choose(list, 0);
			Assert.Equal(new string[] { "7", "8", "9" }, list.GetSelectedKeyIDs());
			Choose(list, 2);
			Assert.Null(list.GetSelectedKeyIDs());
			// This control gets its data set only after Initialize, so select all shows a box
			// captioned "提示" and the grid stays enabled.
			DataListControl unbound = new DataListControl();
			unbound.TableStyle = new DataGridTableStyle();
			unbound.Initialize();
			_Form.Controls.Add(unbound);
			unbound.CurrentDataSet = _Items.DataSet;
			Assert.Equal("提示", CloseMessageBox(delegate { Choose(unbound, 0); }));
			Assert.True(unbound.CurrentDataGrid.Enabled);
		}

		[Fact]
		public void CheckBoxWhereKeepsAClickFromCheckingAFailingRow()
		{
			DataListControl list = Bind(delegate(DataListControl l) { l.ShowCheckBox = true; l.CheckBoxWhere = "Qty > Limit"; });
			// Row 1 has Qty 0, not above Limit 1, so the click shows a box with an empty caption
			// and leaves the row unchecked. Row 2 has 1 over 0 and is checked.
			Assert.Equal(string.Empty, CloseMessageBox(delegate { Click(list, 1, MouseButtons.Left); }));
			Click(list, 2, MouseButtons.Left);
			Assert.Equal(new string[] { "9" }, list.GetSelectedKeyIDs());
		}

		[Fact]
		public void SerNumNumbersTheRowsFromThePageStart()
		{
			DataListControl list = Bind(delegate(DataListControl l) { l.ShowSerNum = true; l.Pagination = true; l.PageSize = 3; l.SumCount = 7; });
			// The handler loads nothing, so after menu item 6 turns to page 2 the same three rows
			// are numbered from (2 - 1) * 3 + 1 = 4.
			list.PaginationEvent += delegate(object sender, EventPaginationArgs e) { };
			Assert.Equal(new string[] { "1", "2", "3" }, Column(list, 0));
			Choose(list, 6);
			Assert.Equal(new string[] { "4", "5", "6" }, Column(list, 0));
		}

		[Fact]
		public void PaginationRaisesTheNewPageAndSetsLabelAndButtons()
		{
			DataListControl list = Bind(delegate(DataListControl l) { l.Pagination = true; l.ShowToolBar = true; l.PageSize = 2; l.SumCount = 5; });
			EventPaginationArgs page = null;
			list.PaginationEvent += delegate(object sender, EventPaginationArgs e) { page = e; };
			ToolBar toolBar = (ToolBar)list.Controls["toolBar1"];
			// Five records at two per page make SumPage 3. On page 1, button 6 is disabled.
			Assert.False(toolBar.Buttons[6].Enabled);
			PressToolBar(list, 7);
			Assert.Equal(new object[] { 2, 2, 5, 3, false, false }, new object[] { page.CurrentPageIndex, page.PageSize, page.SumCount, page.SumPage, page.IsFirst, page.IsLast });
			Assert.Equal("当前页：2     总页数：3  总记录数：5 ", list.Controls["labPage"].Text);
			Assert.True(toolBar.Buttons[6].Enabled && toolBar.Buttons[7].Enabled);
			PressToolBar(list, 8);
			Assert.Equal(3, page.CurrentPageIndex);
			Assert.True(page.IsLast);
			Assert.False(toolBar.Buttons[7].Enabled);
			PressToolBar(list, 6);
			Assert.Equal(2, page.CurrentPageIndex);
			PressToolBar(list, 5);
			Assert.Equal(1, page.CurrentPageIndex);
			Assert.True(page.IsFirst);
			Assert.False(toolBar.Buttons[6].Enabled);
			Assert.True(toolBar.Buttons[7].Enabled);
			// Bind has already made the new _Items when setup runs, so this clears that table
			// before Initialize. With no rows, the page label and menu item 4 are hidden.
			DataListControl empty = Bind(delegate(DataListControl l) { l.Pagination = true; _Items.Rows.Clear(); });
			Assert.False(empty.Controls["labPage"].Visible);
			Assert.False(empty.CurrentDataGrid.ContextMenu.MenuItems[4].Visible);
		}

		[Theory]
		[InlineData("Name", "Eight")]
		[InlineData("", "8")]
		public void RowClickAndDoubleClickCarryTheTableAndTheKey(string primaryKeyName, string key)
		{
			DataListControl list = Bind(delegate(DataListControl l) { l.ShowCheckBox = true; l.ShowSerNum = true; l.PrimaryKeyName = primaryKeyName; });
			EventTableStyleRowArgs clicked = null;
			EventTableStyleRowArgs doubleClicked = null;
			list.RowClick += delegate(object sender, EventTableStyleRowArgs e) { clicked = e; };
			list.RowDoubleClick += delegate(object sender, EventTableStyleRowArgs e) { doubleClicked = e; };
			list.CurrentDataGrid.CurrentCell = new DataGridCell(1, 3);
			// One OnDoubleClick raises both RowClick and RowDoubleClick. With an empty
			// PrimaryKeyName the key is the Id "8", even with the checkbox and serial number
			// columns shown.
			Call(list.CurrentDataGrid, "OnDoubleClick", EventArgs.Empty);
			Assert.Equal("Items", clicked.TableName);
			Assert.Equal(key, clicked.KeyID);
			Assert.Equal("Items", doubleClicked.TableName);
			Assert.Equal(key, doubleClicked.KeyID);
		}

		[Fact]
		public void SetCurrentRowMovesToTheRowAskedFor()
		{
			DataListControl list = Bind(delegate(DataListControl l) { l.ShowCheckBox = true; });
			// The overloads take a row index, a key, a column name with a value, or a column index
			// with a value. IsExist matches key values only, so "Eight" is not found.
			list.SetCurrentRow(1);
			Assert.Equal(1, list.CurrentRowIndex);
			list.SetCurrentRow("9");
			Assert.Equal(2, list.CurrentRowIndex);
			list.SetCurrentRow("Name", "Seven");
			Assert.Equal(0, list.CurrentRowIndex);
			list.SetCurrentRow(1, "Eight");
			Assert.Equal(1, list.CurrentRowIndex);
			Assert.Equal("8", list.SelectedKeyID);
			Assert.Equal("Eight", list.GetCurrentRowCellValue("Name"));
			Assert.Equal("B", list.GetCurrentRowCellValue(4));
			Assert.True(list.IsExist("8"));
			Assert.False(list.IsExist("Eight"));
			Assert.Throws<ArgumentOutOfRangeException>(() => list.SetCurrentRow(-1));
		}

		[Fact]
		public void RowFilterNarrowsTheRowsAndTheSerNumsFollow()
		{
			DataListControl list = Bind(delegate(DataListControl l) { l.ShowSerNum = true; });
			list.RowFilter("Qty > 0");
			// Ids 7 and 9 remain and are renumbered 1 and 2. Column 1 is Id, behind the serial
			// number.
			Assert.Equal(new string[] { "7", "9" }, Column(list, 1));
			Assert.Equal(new string[] { "1", "2" }, Column(list, 0));
			list.RowFilterWhere = "Code = 'A' AND Id > 7";
			// RowFilterWhere applies even when the filter string is empty. Only Id 9 has Code A
			// and an Id above 7.
			list.RowFilter("");
			Assert.Equal(new string[] { "9" }, Column(list, 1));
			Assert.Equal(new string[] { "1" }, Column(list, 0));
		}

		[Fact]
		public void ColorWherePaintsOnlyTheMatchingRows()
		{
			DataListControl list = Bind(delegate(DataListControl l) { l.ColorWhere = "Qty > Limit"; l.RowColor = Color.Red; });
			DataGridColumnStyle name = list.TableStyle.GridColumnStyles["Name"];
			// Rows 0 and 2 have Qty above Limit, so they paint red.
			Assert.Equal(new int[] { Color.Red.ToArgb(), Color.White.ToArgb(), Color.Red.ToArgb() }, new int[] { PaintedColor(list, name, 0), PaintedColor(list, name, 1), PaintedColor(list, name, 2) });
		}

		[Fact]
		public void SetColumnHidenHidesTheColumns()
		{
			DataListControl list = Bind(delegate(DataListControl l) { });
			list.SetColumnHiden("Name");
			list.SetColumnHiden(2);
			list.SetColumnHiden(new string[] { "Code", "Paid" });
			Application.DoEvents();
			GridColumnStylesCollection columns = list.TableStyle.GridColumnStyles;
			// Index 2 is Qty. Id was never named, so it keeps its width.
			Assert.Equal(new int[] { 0, 0, 0, 0 }, new int[] { columns["Name"].Width, columns["Qty"].Width, columns["Code"].Width, columns["Paid"].Width });
			Assert.NotEqual(0, columns["Id"].Width);
		}

		[Fact]
		public void ColumnStylesShowTheirTexts()
		{
			DataGridColorTextColumn joined = new DataGridColorTextColumn();
			joined.MappingName = "Id";
			joined.MuitMappingName = new string[] { "Id", "Name" };
			joined.SplitStr = "-";
			DataGridIntTextColumn level = new DataGridIntTextColumn();
			level.MappingName = "Qty";
			level.IntTextList = new string[] { "none", "one", "two" };
			DataGridTraMeanTextColumn code = new DataGridTraMeanTextColumn();
			code.MappingName = "Code";
			code.TraMeanTextList.AddRange(new KeyValuePair[] { new KeyValuePair("A", "Alpha"), new KeyValuePair("B", "Beta") });
			DataGridColorBoolColumn paid = new DataGridColorBoolColumn();
			paid.MappingName = "Paid";
			paid.TrueValue = "Yes";
			paid.FalseValue = "No";
			// Qty 2 indexes IntTextList to "two". Limit values 1, 1, 0 against this one-entry list
			// give "" beyond its end and "none" for 0.
			DataGridIntTextColumn beyond = new DataGridIntTextColumn();
			beyond.MappingName = "Limit";
			beyond.IntTextList = new string[] { "none" };
			joined.CheckCellColor += delegate(object sender, ref DataGridCellColorEventArgs e) { if (e.Row == 1) { e.BackColor = Color.Blue; } };
			DataListControl list = Bind(delegate(DataListControl l)
			{
				// Replaces the style Bind built, so only these five columns show, numbered 0 to 4.
				l.TableStyle = new DataGridTableStyle();
				l.TableStyle.GridColumnStyles.AddRange(new DataGridColumnStyle[] { joined, level, code, paid, beyond });
			});
			Assert.Equal(new string[] { "7-Seven", "8-Eight", "9-Nine" }, Column(list, 0));
			Assert.Equal(new string[] { "two", "none", "one" }, Column(list, 1));
			Assert.Equal(new string[] { "Alpha", "Beta", "Alpha" }, Column(list, 2));
			Assert.Equal(new string[] { "Yes", "No", "Yes" }, Column(list, 3));
			Assert.Equal(new string[] { "", "", "none" }, Column(list, 4));
			Assert.Equal(Color.White.ToArgb(), PaintedColor(list, joined, 0));
			// Only row 1 gets the handler's blue, and row 0 keeps the white brush.
			Assert.Equal(Color.Blue.ToArgb(), PaintedColor(list, joined, 1));
		}
	}
}
