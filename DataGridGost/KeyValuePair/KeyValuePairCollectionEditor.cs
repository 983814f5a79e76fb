/*
 * A design-time collection editor that blocks duplicate keys. SetItems records the edited pairs
 * and subscribes to each pair's KeyChanged. Every key change rescans those pairs and throws, and
 * the pair then restores its previous key.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;

namespace Tormevo.DataGridGost
{
	public class KeyValuePairCollectionEditor : CollectionEditor
	{
		public KeyValuePairCollectionEditor(Type type):base(type)
		{
		}
		protected override object CreateInstance(Type itemType)
		{
			if(itemType==typeof(KeyValuePair))
			{
				return (KeyValuePair)base.CreateInstance (itemType);
			}
			return base.CreateInstance(itemType);
		}
		
		private KeyValuePair[] currentKvps = null;//限制的目标

		protected override object SetItems(object editValue, object[] value)
		{
			try
			{
				currentKvps = null;
				currentKvps = new KeyValuePair[value.Length];
				for(int i=0;i<value.Length;i++)
				{
					currentKvps[i] = value[i] as KeyValuePair;
					// Removing the handler before adding it keeps one subscription per pair when
					// SetItems runs again over the same items.
					currentKvps[i].KeyChanged-=new KeyValuePairKeyChanged(KeyValuePairCollectionEditor_KeyChanged);
					currentKvps[i].KeyChanged+=new KeyValuePairKeyChanged(KeyValuePairCollectionEditor_KeyChanged);
				}
				return base.SetItems(editValue, value);
			}
			catch(Exception)
			{
				throw;
			}
		}
		private void KeyValuePairCollectionEditor_KeyChanged(string keystr)
		{
			// Compares every pair with each later one on trimmed keys, ignoring null keys. For
			// example, "a" and "a " clash and raise an ArgumentException naming the key.
			for(int i=0;i<currentKvps.Length;i++)
			{
				for(int j=i+1;j<currentKvps.Length;j++)
				{
					if(currentKvps[i].Key!=null&&currentKvps[j].Key!=null&&currentKvps[i].Key.Trim()==currentKvps[j].Key.Trim())
					{
						throw(new ArgumentException(currentKvps[i].Key+"已存在"));
					}
				}
			}
		}
	}
}
