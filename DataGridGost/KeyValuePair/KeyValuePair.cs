/*
 * A design-time component holding one string key and value. Setting Key raises KeyChanged so a
 * listener can check the new key. If the listener throws, the old key is put back before the
 * exception moves on.
 */
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Tormevo.DataGridGost
{
	public delegate void KeyValuePairKeyChanged(string keystr);

	[
	ToolboxItem(false),
	DesignTimeVisible(false),
	TypeConverter(typeof(KeyValuePairConverter))
	]
	public class KeyValuePair : System.ComponentModel.Component
	{
		private string _Key;
		public event KeyValuePairKeyChanged KeyChanged;
		public void OnKeyChanged()
		{
			if(KeyChanged!=null)
			{
				KeyChanged(_Key);
			}
		}

		
		public string Key
		{
			get
			{
				return _Key;
			}
			set
			{
				// The old key is saved first because _Key must already hold the new value when
				// handlers run and compare keys.
				string oldKey = _Key;
				_Key = value;
				try
				{
					OnKeyChanged();
				}
				catch
				{
					_Key = oldKey;
					throw;
				}
			}
		}

		private string _Value;
		public string Value
		{
			get
			{
				return _Value;
			}
			set
			{
				_Value = value;
			}
		}
		/// <summary>
		/// Sets the fields directly, so no KeyChanged is raised here.
		/// </summary>
		public KeyValuePair(string key,string val)
		{
			_Key = key;
			_Value = val;
		}
		public KeyValuePair()
		{
			// 该调用是 Windows.Forms 组件设计器所必需的。
			InitializeComponent();
		}
		public KeyValuePair(System.ComponentModel.IContainer container)
		{
			///
			/// 必须将此项添加到容器中才能使用。
			///
			container.Add(this);

			// 该调用是 Windows.Forms 组件设计器所必需的。
			InitializeComponent();
		}

		#region 组件设计器生成的代码
		private System.ComponentModel.Container components = null;

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

	}
}
