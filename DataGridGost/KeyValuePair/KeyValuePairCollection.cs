/*
 * A typed list of KeyValuePair items over CollectionBase. It adds an index lookup by item and a
 * GetValue search that matches keys after trimming spaces.
 */
using System;
using System.Collections;

namespace Tormevo.DataGridGost
{
	/// <summary>
	/// KeyValuePairCollection 是 KeyValuePair 的集合
	/// </summary>
	public class KeyValuePairCollection : CollectionBase
	{
		public KeyValuePairCollection()
		{
		}
		public KeyValuePair this[int index]
		{
			get
			{
				return List[index] as KeyValuePair;
			}
			set
			{
				List[index] = value;
			}
		}
		/// <summary>
		/// Returns the item's position, or -1 when the item is not in the list.
		/// </summary>
		public int this[KeyValuePair item]
		{
			get
			{
				return List.IndexOf(item);
			}
		}

		public int Add(KeyValuePair item)
		{
			return List.Add(item);
		}

		public void AddRange(KeyValuePair[] items)
		{
			lock (List.SyncRoot)
			{
				for (int i = 0; i < items.Length; i++)
				{
					List.Add(items[i]);
				}
			}		
		}

		public void Remove(KeyValuePair item)
		{
			List.Remove(item);
		}
		public new void Clear()
		{
			List.Clear();
		}
		public int IndexOf(KeyValuePair item)
		{
			return List.IndexOf(item);
		}
		/// <summary>
		/// 返回一个键所对应的值
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public string GetValue(string key)
		{
			// A linear search in list order, so with duplicate trimmed keys the first pair wins,
			// and pairs with a null Key are skipped. Example: the key " 1 " matches a stored "1".
			// Returns null when none match.
			for(int i=0;i<List.Count;i++)
			{
				KeyValuePair kvp = List[i] as KeyValuePair;
				if(kvp.Key!=null&&kvp.Key.Trim().Equals(key.Trim()))
				{
					return kvp.Value;
				}
			}
			return null;
		}
	}
}
