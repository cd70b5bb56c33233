/*
 * Wraps an ArrayList and mirrors most of its members, so callers get ordinary list behaviour plus
 * notifications. Each mutating call changes the inner list first and only then raises events, so
 * handlers already see the new contents. Adds and inserts raise Event_ADD, and removals and clears
 * raise Event_Remove, each followed by Event_Change. Reversing, sorting, SetRange and indexer
 * writes raise only Event_Change. Capacity changes and TrimToSize raise nothing.
 */
using System;
using System.Collections;

namespace PelmeLia
{
	public class VeldaNiaListe
	{
		public delegate void Change(object sender);
		public delegate void ADD_REMOVE(object sender, object item);

		public event Change Event_Change;
		public event ADD_REMOVE Event_ADD;
		public event ADD_REMOVE Event_Remove;

		/// <summary>
		/// Sole storage; every member delegates to it, and it is assigned only in the constructor.
		/// </summary>
		ArrayList list;

		public VeldaNiaListe()
		{
			list = new ArrayList();
		}

		public virtual void Add(object value)
		{
			list.Add(value);
			InvokeAdd(value);
		}

		/// <summary>
		/// The whole collection goes to Event_ADD as a single item, so handlers receive the
		/// ICollection rather than each element; InsertRange behaves the same way.
		/// </summary>
		public virtual void AddRange(ICollection c)
		{
			list.AddRange(c);
			InvokeAdd(c);
		}

		/// <summary>
		/// The list must already be sorted. A missing value gives the bitwise complement of its
		/// insertion point: searching 4 in [1, 3, 5] returns ~2, which is -3.
		/// </summary>
		public virtual int BinarySearch(object value)
		{
			return list.BinarySearch(value);
		}

		public virtual int BinarySearch(object value, IComparer comparer)
		{
			return list.BinarySearch(value, comparer);
		}

		public virtual int BinarySearch(int index, int count, object value, IComparer comparer)
		{
			return list.BinarySearch(index, count, value, comparer);
		}

		public int Capacity
		{
			get
			{
				return list.Capacity;
			}
			set
			{
				list.Capacity = value;
			}
		}

		/// <summary>
		/// Event_Remove receives null because no single item is removed; RemoveRange does the same.
		/// </summary>
		public virtual void Clear()
		{
			list.Clear();
			InvokeRemove(null);
		}

		public virtual bool Contains(object item)
		{
			return list.Contains(item);
		}

		public virtual void CopyTo(int index, Array array, int arrayIndex, int count)
		{
			list.CopyTo(index, array, arrayIndex, count);
		}

		public virtual void CopyTo(Array array, int arrayIndex)
		{
			list.CopyTo(array, arrayIndex);
		}

		public virtual void CopyTo(Array array)
		{
			list.CopyTo(array);
		}

		public int Count
		{
			get
			{
				return list.Count;
			}
		}

		public virtual IEnumerator GetEnumerator(int index, int count)
		{
			return list.GetEnumerator(index, count);
		}

		public virtual IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}

		public virtual ArrayList GetRange(int index, int count)
		{
			return list.GetRange(index, count);
		}

		public virtual int IndexOf(object value, int startIndex, int count)
		{
			return list.IndexOf(value, startIndex, count);
		}

		public virtual int IndexOf(object value, int startIndex)
		{
			return list.IndexOf(value, startIndex);
		}

		public virtual int IndexOf(object value)
		{
			return list.IndexOf(value);
		}

		public virtual void Insert(int index, object value)
		{
			list.Insert(index, value);
			InvokeAdd(value);
		}

		public virtual void InsertRange(int index, ICollection c)
		{
			list.InsertRange(index, c);
			InvokeAdd(c);
		}

		public bool IsFixedSize
		{
			get
			{
				return list.IsFixedSize;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return list.IsReadOnly;
			}
		}

		public bool IsSynchronized
		{
			get
			{
				return list.IsSynchronized;
			}
		}

		public virtual int LastIndexOf(object value, int startIndex, int count)
		{
			return list.LastIndexOf(value, startIndex, count);
		}

		public virtual int LastIndexOf(object value, int startIndex)
		{
			return list.LastIndexOf(value, startIndex);
		}

		public virtual int LastIndexOf(object value)
		{
			return list.LastIndexOf(value);
		}

		public virtual void Remove(object obj)
		{
			list.Remove(obj);
			InvokeRemove(obj);
		}

		public virtual void RemoveAt(int index)
		{
			// The item is read before removal so the handler can receive it. An out-of-range index
			// throws here, before the list changes or any event fires.
			object o = list[index];
			list.RemoveAt(index);
			InvokeRemove(o);
		}

		public virtual void RemoveRange(int index, int count)
		{
			list.RemoveRange(index, count);
			InvokeRemove(null);
		}

		public virtual void Reverse(int index, int count)
		{
			list.Reverse(index, count);
			InvokeChange();
		}

		public virtual void Reverse()
		{
			list.Reverse();
			InvokeChange();
		}

		public virtual void SetRange(int index, ICollection c)
		{
			list.SetRange(index, c);
			InvokeChange();
		}

		public virtual void Sort(int index, int count, IComparer comparer)
		{
			list.Sort(index, count, comparer);
			InvokeChange();
		}

		public virtual void Sort(IComparer comparer)
		{
			list.Sort(comparer);
			InvokeChange();
		}

		public virtual void Sort()
		{
			list.Sort();
			InvokeChange();
		}

		public object SyncRoot
		{
			get
			{
				return list.SyncRoot;
			}
		}

		public virtual Array ToArray(Type type)
		{
			return list.ToArray(type);
		}

		public virtual object[] ToArray()
		{
			return list.ToArray();
		}

		/// <summary>
		/// Returns ArrayList's own text, which is its type name, not the contents.
		/// </summary>
		public override string ToString()
		{
			return list.ToString();
		}

		public virtual void TrimToSize()
		{
			list.TrimToSize();
		}

		public virtual object this[int index]
		{
			get
			{
				return list[index];
			}

			// Replacing an element counts only as a change; no add or remove event fires for the
			// old or new value.
			set
			{
				list[index] = value;
				InvokeChange();
			}

		}

		/// <summary>
		/// Skips the call when no handler is subscribed; otherwise subscribers run synchronously on
		/// the caller's thread.
		/// </summary>
		private void InvokeChange()
		{
			if (Event_Change != null)
					Event_Change(this);
		}

		/// <summary>
		/// Event_Change is raised after the specific event, so Event_ADD handlers run first;
		/// InvokeRemove uses the same order.
		/// </summary>
		private void InvokeAdd(object obj)
		{
			if (Event_ADD != null)
					Event_ADD(this, obj);

			InvokeChange();
		}

		private void InvokeRemove(object obj)
		{
			if (Event_Remove != null)
					Event_Remove(this, obj);

			InvokeChange();
		}
	}
}
