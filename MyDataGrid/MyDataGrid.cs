/*
 * Shows the setup order DataListControl expects. It builds an in-memory Customers table of text
 * columns, puts it in a DataSet, and sets the style, data, key column and display options. It then
 * subscribes to double clicks, calls Initialize, and docks the control in a form run by the
 * message loop.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Tormevo.DataListGost;

namespace Test
{
	/// <summary>
	/// 示例：在DataListControl中用CustomersTableStyle显示Customers表
	/// </summary>
	public class MyDataGrid
	{
		/// <summary>
		/// Windows Forms needs a single-threaded apartment on its UI thread.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			DataTable customers = new DataTable("Customers");
			foreach (string name in new string[] { "CustomerID", "CompanyName", "ContactName", "ContactTitle", "Address", "City", "Region", "PostalCode", "Country", "Phone", "Fax" })
			{
				customers.Columns.Add(name);
			}
			// Values follow the column order above, and blank fields are given as empty strings.
			customers.Rows.Add("ALPHA", "Alpha Trading", "Anna Berg", "Owner", "1 Mill Lane", "Oslo", "", "0150", "Norway", "22 11 00 01", "22 11 00 02");
			customers.Rows.Add("BRAVO", "Bravo Foods", "Ben Cole", "Sales Manager", "12 High Street", "Leeds", "West Yorkshire", "LS1 4AB", "UK", "0113 496 0001", "");
			customers.Rows.Add("CEDAR", "Cedar Books", "Clara Diaz", "Buyer", "5 Calle Mayor", "Madrid", "", "28013", "Spain", "91 555 0101", "91 555 0102");
			customers.Rows.Add("DELTA", "Delta Tools", "Dan Evans", "Accountant", "77 Oak Avenue", "Portland", "OR", "97201", "USA", "503-555-0147", "503-555-0148");
			customers.Rows.Add("EMBER", "Ember Tea", "Eva Fischer", "Marketing Assistant", "3 Bergstrasse", "Berlin", "", "10115", "Germany", "030 5550 1234", "");
			DataSet dataSet = new DataSet();
			dataSet.Tables.Add(customers);

			DataListControl dataList = new DataListControl();
			dataList.TableStyle = new CustomersTableStyle();
			dataList.CurrentDataSet = dataSet;
			dataList.PrimaryKeyName = "CustomerID";
			dataList.ShowCheckBox = true;
			dataList.ShowSerNum = true;
			dataList.ShowToolBar = true;
			dataList.RowDoubleClick += new RowDoubleClickEventHandler(dataList_RowDoubleClick);
			// Initialize comes after the style and data set are assigned. The tests show it throws
			// ArgumentNullException on a control with nothing set.
			dataList.Initialize();
			dataList.Dock = DockStyle.Fill;

			Form form = new Form();
			form.Text = "MyDataGrid";
			form.Size = new System.Drawing.Size(900, 300);
			form.Controls.Add(dataList);
			Application.Run(form);
		}

		private static void dataList_RowDoubleClick(object sender, EventTableStyleRowArgs e)
		{
			// KeyID is the row's CustomerID, because PrimaryKeyName names that column.
			MessageBox.Show(e.KeyID);
		}
	}
}
