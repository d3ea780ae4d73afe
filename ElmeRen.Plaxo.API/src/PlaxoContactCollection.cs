/*
 * Keeps PlaxoContact objects in insertion order in an ArrayList and offers list operations plus
 * typed and untyped enumeration; PlaxoInterpreter appends each parsed contact here.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ElmeRen.Plaxo.API
{
	public class PlaxoContactCollection : IEnumerable<PlaxoContact>, System.Collections.IEnumerable
	{
		private readonly ArrayList _alPlaxoContacts;

		public int Count
		{
			get
			{
				return this._alPlaxoContacts.Count;
			}
		}

		public PlaxoContactCollection()
		{
			this._alPlaxoContacts = new ArrayList();
		}

		#region IEnumerable Members

		/// <summary>
		/// Each element is cast to PlaxoContact, so an item of another type added through AddRange
		/// makes this enumeration throw InvalidCastException when it is reached.
		/// </summary>
		IEnumerator<PlaxoContact> IEnumerable<PlaxoContact>.GetEnumerator()
		{
			foreach(PlaxoContact pc in this._alPlaxoContacts)
				yield return pc;
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			foreach(object o in this._alPlaxoContacts)
				yield return o;
		}

		#endregion

		public void Add(PlaxoContact pc)
		{
			this._alPlaxoContacts.Add(pc);
		}

		public void AddRange(ICollection c)
		{
			this._alPlaxoContacts.AddRange(c);
		}

		public void Insert(int index, PlaxoContact pc)
		{
			this._alPlaxoContacts.Insert(index,pc);
		}

		/// <summary>
		/// PlaxoContact does not override Equals, so Contains, IndexOf and Remove match by
		/// reference, not by field values.
		/// </summary>
		public bool Contains(PlaxoContact pc)
		{
			return this._alPlaxoContacts.Contains(pc);
		}

		public int IndexOf(PlaxoContact pc)
		{
			return this._alPlaxoContacts.IndexOf(pc);
		}

		public void Remove(PlaxoContact pc)
		{
			this._alPlaxoContacts.Remove(pc);
		}
	
		public void RemoveAt(int i)
		{
			this._alPlaxoContacts.RemoveAt(i);
		}

		public void Clear()
		{
			this._alPlaxoContacts.Clear();
		}
	}
}
