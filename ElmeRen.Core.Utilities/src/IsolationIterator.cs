/*
 * Wraps a sequence so that each enumeration walks a copy of the items taken when GetEnumerator is
 * called. Changes to the source during the loop therefore do not affect or break iteration.
 */
using System;
using System.Collections;

namespace ElmeRen.Core.Utilities
{
	public class IsolationIterator:IEnumerable
	{
		private IEnumerable enumerable;
		public IsolationIterator(IEnumerable enumerable)
		{
			this.enumerable = enumerable;
		}

		public IEnumerator GetEnumerator()
		{
			return new IsolationIteratorEnumerator(enumerable.GetEnumerator());
		}

		internal class IsolationIteratorEnumerator : IEnumerator
		{

			private int currentItem = -1;

			private ArrayList items = new ArrayList();

			/// <summary>
			/// Drains the source enumerator into the list up front and disposes of it, so the
			/// source is read once per GetEnumerator call.
			/// </summary>
			internal IsolationIteratorEnumerator(IEnumerator enumerator)
			{				
				while(enumerator.MoveNext())
				{
					items.Add(enumerator.Current);
				}
				IDisposable disposable = enumerator as IDisposable;
				
				if(disposable != null)
				{
					disposable.Dispose();
				}
			
				currentItem = -1;
			}
		
			public void Reset()
			{
				currentItem = -1;
			}

			public bool MoveNext()
			{
				currentItem++;
				// Reaching the count signals the end; with an empty source the first call moves
				// from -1 to 0 and returns false.
				if(currentItem == items.Count)
				{
					return false;
				}
				return true;
			}

			public object Current
			{
				get
				{
					return items[currentItem];					
				}
			}
		}
	}
}
