using System.Drawing;
using System.IO;
using MiraTro.Components;
using MiraTro.Components.Scanning;
using System.Collections.Generic;
using System;
using System.Threading;

namespace MiraTro.QuickScan
{
	/// <summary>
	/// Thread-safe queue for queue items
	/// </summary>
	class ThreadSafeQuickScanQueue
	{
		readonly List<QuickScanQueueItem> _items;

		readonly object _lock = new object();

		public ThreadSafeQuickScanQueue()
		{
			_items = new List<QuickScanQueueItem>();
		}

		public void Enqueue( QuickScanQueueItem item )
		{
			lock( _lock )
			{
				// On an empty queue a high-priority item is simply appended.
				if( item.HighPriority && _items.Count > 0 )
				{
					InsertAfterOtherHighPriorityItems( item );
				}
				else
				{
					_items.Add( item );
				}
			}
		}
		/// <summary>
		/// Same ordering rule as Enqueue(item), but the item is built inside the lock.
		/// </summary>
		public void Enqueue( string fileName, byte[] thumbnail, bool highPriority )
		{
			lock( _lock )
			{
				var item = new QuickScanQueueItem( fileName, thumbnail, highPriority );

				if( item.HighPriority && _items.Count > 0 )
				{
					InsertAfterOtherHighPriorityItems( item );
				}
				else
				{
					_items.Add( item );
				}
			}
		}

		// Inserts item in the queue the first position in the queue which is not a high priority item
		private void InsertAfterOtherHighPriorityItems( QuickScanQueueItem item )
		{
			// Re-entering the same lock on the same thread is allowed by Monitor, so calling from
			// Enqueue does not deadlock.
			lock( _lock )
			{
				//Safety first, but should never happen
				if( _items.Count == 0 )
				{
				    _items.Add(item);
				    return;
				}
				
				// If last item also high priority, add this one to the end
				if( _items[_items.Count - 1].HighPriority )
				{
					_items.Add( item );
					return;
				}

				// Otherwise put it the first non high priority item
				for( int i = 1; i < _items.Count; i++ )
				{
					var existentItem = _items[i];
					if( existentItem.HighPriority == false )
					{
						_items.Insert( i, item );
						return;
					}
				}

				_items.Add( item );
			}
		}

		/// <summary>
		/// Removes the head without returning it; on an empty queue it does nothing.
		/// </summary>
		public void Dequeue()
		{
			lock( _lock )
			{
				if( _items.Count > 0 )
				{
					_items.RemoveAt( 0 );
				}
			}
		}

		public QuickScanQueueItem Peek()
		{
			lock( _lock )
			{
				// Throws ArgumentOutOfRangeException when the queue is empty; callers check Count
				// first.
				return _items[0];
			}
		}

		public QuickScanQueueItem Peek( int position )
		{
			lock( _lock )
			{
				return _items[position];
			}
		}

		public int Count { get { lock( _lock ) { return _items.Count; } } }

		public void RemoveAllButFirst()
		{
			lock( _lock )
			{
				// Leaves the head because Remove refuses position 0, the item being processed.
				for( int i = _items.Count - 1; i >= 1; i-- )
				{
					Remove( i );
				}
			}
		}

		public void Remove( int itemPosition )
		{
			lock( _lock )
			{
				if( itemPosition < 0 || itemPosition > _items.Count )
				{
					return;
				}

				// don't delete the first scan item if thread is processing it
				if( itemPosition == 0 )
				{
					return;
				}

				try
				{
					var item = _items[itemPosition];
					// The backing file is cleaned up before the entry leaves the list; any
					// exception is swallowed and the entry stays.
					QuickScanItem.Cleanup( item.FileName, string.Empty );
					_items.RemoveAt( itemPosition );
				}
				catch
				{

				}
			}
		}

		public Image[] GetThumbnails()
		{
			lock( _lock )
			{
				// The result has one image per queue item, in queue order, including the item
				// being processed.
				var imgs = new Image[_items.Count];
				var idx = 0;
				for( int i=0; i < _items.Count; ++i )
				{
					var item = _items[i];

					Image image;
					if( (item.ThumbNail != null) )
					{
						try
						{
							// The stream stays open for the lifetime of the image, as Image.FromStream requires.
							image = Image.FromStream( new MemoryStream( item.ThumbNail ) );
						}
						catch( Exception )
						{
							// Undecodable thumbnail bytes fall back to a stock preview image
							// instead of failing the whole array.
							image = MiraTro.Components.Properties.Resources.Preview_not_available;
						}
					}
					else
					{
						// Items without a thumbnail get a blank placeholder, which keeps array
						// positions aligned with queue positions.
						image = new Bitmap(10, 10);
					}

					imgs[idx] = image;
					idx++;
				}
				return imgs;
			}
		}
	}
}
