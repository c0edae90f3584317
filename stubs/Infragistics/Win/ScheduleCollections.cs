// Stand-in for the collection bases of the missing Infragistics.Shared core, written from what UltraWinSchedule's
// collections call: a list of sub-objects that can be enumerated, indexed, sorted and (keyed) looked up by key,
// and a dictionary of sub-objects by key.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Shared
{
	public interface IKeyedSubObject
	{
		string Key { get; set; }
	}

	// A list of sub-objects that can be enumerated, counted, searched and copied.
	// A sub-object a keyed collection can find by its key.
	public partial class KeyedSubObjectBase : SubObjectBase, IKeyedSubObject
	{
		private string key;

		public KeyedSubObjectBase()
		{
		}

		public KeyedSubObjectBase(string key)
		{
			this.key = key;
		}

		public virtual string Key { get { return this.key; } set { this.key = value; } }

		public bool ShouldSerializeKey()
		{
			return !string.IsNullOrEmpty(this.key);
		}

		public void ResetKey()
		{
			this.Key = null;
		}

		protected virtual void OnRemovedFromCollection(KeyedSubObjectsCollectionBase primaryCollection)
		{
		}
	}

	public abstract class DisposableObjectCollectionBase : SubObjectBase, ICollection
	{
		private ArrayList list;

		protected ArrayList List
		{
			get
			{
				if (this.list == null)
					this.list = new ArrayList(this.InitialCapacity);
				return this.list;
			}
		}

		protected virtual int InitialCapacity { get { return 10; } }

		public virtual int Count { get { return this.list == null ? 0 : this.list.Count; } }

		public virtual object GetItem(int index)
		{
			return this.List[index];
		}

		public virtual int IndexOf(object obj)
		{
			return this.List.IndexOf(obj);
		}

		public bool Contains(object obj)
		{
			return this.List.Contains(obj);
		}

		public virtual void CopyTo(Array array, int index)
		{
			this.List.CopyTo(array, index);
		}

		// Through the collection's own Count and GetItem, so it reads as its indexer does.
		public IEnumerator GetEnumerator()
		{
			for (int i = 0; i < this.Count; i++)
				yield return this.GetItem(i);
		}

		bool ICollection.IsSynchronized { get { return false; } }

		object ICollection.SyncRoot { get { return this; } }
	}

	public abstract class SubObjectsCollectionBase : DisposableObjectCollectionBase
	{
		protected SubObjectsCollectionBase()
		{
		}

		// A derived collection reads its own entries back.
		protected SubObjectsCollectionBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
		}

		public virtual bool IsReadOnly { get { return false; } }

		// The items in an array of the collection's own item type (CreateArray).
		public virtual object[] All
		{
			get
			{
				object[] items = this.CreateArray();
				this.List.CopyTo(items, 0);
				return items;
			}
			set
			{
				this.InternalClear();
				if (value != null)
					foreach (object item in value)
						this.InternalAdd(item);
			}
		}

		protected virtual object[] CreateArray()
		{
			return new object[this.Count];
		}

		protected int InternalAdd(object item)
		{
			return this.List.Add(item);
		}

		protected void InternalInsert(int index, object item)
		{
			this.List.Insert(index, item);
		}

		protected void InternalRemove(object item)
		{
			this.List.Remove(item);
		}

		protected void InternalRemove(int index)
		{
			this.List.RemoveAt(index);
		}

		protected virtual void InternalClear()
		{
			this.List.Clear();
		}

		// Sorts with the collection's own comparer where it is one, else the items' own order.
		protected void Sort()
		{
			this.List.Sort(this as IComparer);
		}

		protected void Sort(SortOrder order)
		{
			this.Sort();
			if (order == SortOrder.Descending)
				this.List.Reverse();
		}

	}

	public abstract class KeyedSubObjectsCollectionBase : SubObjectsCollectionBase
	{
		public virtual bool AllowEmptyKeys { get { return true; } }

		protected virtual IKeyedSubObject GetItem(string key)
		{
			foreach (object item in this.List)
			{
				IKeyedSubObject keyed = item as IKeyedSubObject;
				if (keyed != null && keyed.Key != null && string.Equals(keyed.Key, key, StringComparison.OrdinalIgnoreCase))
					return keyed;
			}
			return null;
		}

		public bool Exists(string key)
		{
			return this.GetItem(key) != null;
		}

		// The index of the item with the key, or -1.
		public int IndexOf(string key)
		{
			IKeyedSubObject keyed = this.GetItem(key);
			return keyed == null ? -1 : this.List.IndexOf(keyed);
		}

		protected void ValidateKeyDoesNotExist(string key)
		{
			this.ValidateKeyDoesNotExist(key, null);
		}

		// Throws when another item of the collection has the key.
		protected virtual void ValidateKeyDoesNotExist(string key, IKeyedSubObject ignoreObject)
		{
			IKeyedSubObject existing = key == null || key.Length == 0 ? null : this.GetItem(key);
			if (existing != null && existing != ignoreObject)
				throw new ArgumentException("key");
		}

		protected void ValidateKey(string key)
		{
			this.ValidateKey(key, null);
		}

		// Throws for an empty key the collection does not allow, or a key another item has.
		protected void ValidateKey(string key, IKeyedSubObject ignoreObject)
		{
			if ((key == null || key.Length == 0) && !this.AllowEmptyKeys)
				throw new ArgumentException("key");
			this.ValidateKeyDoesNotExist(key, ignoreObject);
		}
	}

	public abstract partial class SubObjectsDictionaryBase<TKey, TValue> : SubObjectBase, IEnumerable where TValue : SubObjectBase
	{
		private Dictionary<TKey, TValue> dictionary;

		protected virtual Dictionary<TKey, TValue> Dictionary
		{
			get
			{
				if (this.dictionary == null)
					this.dictionary = new Dictionary<TKey, TValue>(this.InitialCapacity);
				return this.dictionary;
			}
		}

		protected virtual int InitialCapacity { get { return 10; } }

		public virtual bool IsFixedSize { get { return false; } }

		public virtual bool IsReadOnly { get { return false; } }

		public int Count { get { return this.Dictionary.Count; } }

		public ICollection<TKey> Keys { get { return this.Dictionary.Keys; } }

		public bool ContainsKey(TKey key)
		{
			return this.Dictionary.ContainsKey(key);
		}

		public virtual TValue GetValue(TKey key)
		{
			TValue value;
			this.Dictionary.TryGetValue(key, out value);
			return value;
		}

		public virtual TValue this[TKey key]
		{
			get { return this.GetValue(key); }
			set { this.Dictionary[key] = value; }
		}

		// Puts every value back to its default.
		public virtual void Reset()
		{
			foreach (TValue value in this.Dictionary.Values)
				this.ResetValue(value);
		}

		protected abstract void ResetValue(TValue value);

		public virtual bool ShouldSerialize()
		{
			return this.Dictionary.Count > 0;
		}


		protected void DisposeValues()
		{
			foreach (TValue value in this.Dictionary.Values)
				value.Dispose();
			this.Dictionary.Clear();
		}

		public IEnumerator GetEnumerator()
		{
			return this.Dictionary.Values.GetEnumerator();
		}
	}
}
