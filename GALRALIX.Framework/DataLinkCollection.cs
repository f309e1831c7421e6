/*
 * Stores DataLink entries twice: in a list that keeps insertion order, used for Count and the int
 * indexer, and in a table keyed by upper-cased Name, used for lookup. Each method updates both
 * together.
 */
using System;
using System.Collections;
namespace GALRALIX.Framework
{
	/// <summary>
	/// 数据链接集合
	/// </summary>
	public class DataLinkCollection
	{
		private System.Collections.ArrayList _ArrList = new ArrayList();
		private System.Collections.Hashtable _HashList = new Hashtable();

		public void Add(DataLink dataLink)
		{
			// Names match regardless of letter case. Adding an existing name drops the old entry,
			// so the replacement moves to the end of the order.
			if(_HashList.ContainsKey(dataLink.Name.ToUpper()))
			{
				_ArrList.Remove(_HashList[dataLink.Name.ToUpper()]);
				_HashList.Remove(dataLink.Name.ToUpper());
			}
			_HashList.Add(dataLink.Name.ToUpper(),dataLink);
			_ArrList.Add(dataLink);
		}

		public void Remove(string Name)
		{
			Name = Name.ToUpper();
			// An unknown name yields null here, and removing null or a missing key leaves both
			// stores unchanged.
			DataLink aDataLink = (DataLink)_HashList[Name];
			_ArrList.Remove( aDataLink );
			_HashList.Remove( Name );
		}

		public void Clear()
		{
			_ArrList.Clear();
			_HashList.Clear();
		}

		public int Count
		{
			get
			{
				return _ArrList.Count;
			}
		}
		
		public DataLink this[int Index] 
		{ 
			get 
			{ 
				// An out-of-range index returns null, whereas the name indexer throws.
				if(Index >= 0 && Index < _ArrList.Count)
				{
					return (DataLink)_ArrList[Index];
				}
				else
				{
					return null;
				}
			} 
		}
		
		public DataLink this[string Name] 
		{ 
			get 
			{ 
				Name = Name.ToUpper();
				if(_HashList[Name] == null)
                    throw new Exception("Can not find link-name: '" + Name + "'");
				return (DataLink)_HashList[Name];
			} 
		}
	}
}
