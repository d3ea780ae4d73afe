using System;

namespace ElmeRen.Plaxo.API
{
	/// <summary>
	/// Represents an object that specifies the details of a sync with Plaxo.
	/// </summary>
	public class PlaxoSync
	{
		// the number of items that bad data was sent
		private int _badDataCount;
		// our own state so that syncs and maps are performed in order
		internal PlaxoSyncObjectState _state;
    
		/// <summary>
		/// The number of items in the collection that had bad data sent to the server, such as invalid email addresses.
		/// </summary>
		public int BadDataCount
		{
			// Set by PerformSync from the interpreter's bad-data table, before the return code is
			// checked, so it is set even when the sync fails.
			get{return _badDataCount;}
			set{_badDataCount = value;}
		}
		/// <summary>
		/// A collection of items to send to the server.
		/// </summary>
		/// <remarks>
		/// This should never be null.
		/// </remarks>
		public PlaxoContactCollection ContactsToSend
		{
			// There is no setter. The list can be swapped only through the constructor, and
			// passing null there makes PerformSync throw.
			get{return _collectionToSend;}
		}
    
		/// <summary>
		/// Gets a collection of PlaxoContacts that should be sent additions (or they "Add") for your synchronization.
		/// </summary>
		/// <remarks>
		/// If you fail to specify a "MapNewAdditions" call after doing a sync, all future syncs will fail.
		/// Please map new additions to ensure a successful synchronization.
		/// </remarks>
		public PlaxoContactCollection ReturnContactsToAdd
		{
			// Cleared and refilled by each successful sync. When it is not empty, the object waits
			// for MapNewAdditions.
			get{return _receivedAdd;}
		}
    
	
		/// <summary>
		/// Gets a PlaxoContactCollection of contacts that should be sent updates regarding this sync.
		/// </summary>
		/// <remarks>
		/// If you fail to specify a "MapNewAdditions" call after doing a sync, all future syncs will fail.
		/// Please map new additions to ensure a successful synchronization.
		/// </remarks>
		public PlaxoContactCollection ReturnContactsToUpdate
		{
			get{return _receivedReplace;}
		}

		/// <summary>
		/// Gets a collection of contacts that should be deleted based upon this synchronization.
		/// </summary>
		/// <remarks>
		/// If you fail to specify a "MapNewAdditions" call after doing a sync, all future syncs will fail.
		/// Please map new additions to ensure a successful synchronization.
		/// </remarks>
		public PlaxoContactCollection ReturnContactsToDelete
		{
			get{return _receivedDelete;}
		}
    	
		/// <summary>
		/// This is the DateTime reference of when this was last synced with Plaxo.  This represents the state
		/// of your database as of the last sync.
		/// </summary>
		public DateTime LastSyncTimestamp
		{
			// DateTime.MinValue, the default, means no earlier sync. Slow sync requires that value
			// and fast sync rejects it.
			get{return _dtOldAnchor;}
			set{_dtOldAnchor = value;}
		}

		/// <summary>
		/// This is the DateTime reference of when this was first synced.  This represents the state of your database
		/// as of right now.
		/// </summary>
		public DateTime NewSyncTimestamp
		{
			get
			{
				// Fixed at construction from local DateTime.Now, so reusing the object sends the
				// same NextAnchor every time.
				return _dtNewAnchor;
			}
		}

		/// <summary>
		/// The collection of contacts that are included in the sync to Plaxo.
		/// </summary>
		// holds the data about the contacts to send for a sync, should never be null
		private PlaxoContactCollection _collectionToSend = new PlaxoContactCollection();

		// Internal properties to store objects.
		private PlaxoContactCollection _receivedAdd = new PlaxoContactCollection();
		private PlaxoContactCollection _receivedDelete = new PlaxoContactCollection();
		private PlaxoContactCollection _receivedReplace = new PlaxoContactCollection();

		internal DateTime _dtOldAnchor;
		internal DateTime _dtNewAnchor;

		/// <summary>
		/// Constructs a new sync object.
		/// </summary>
		public PlaxoSync()
		{
			// Start allows both a sync and a map.
			_state = PlaxoSyncObjectState.Start;
			// the contacts to send collection starts out empty.  It's up to you
			// to send data to the server.
			_dtNewAnchor = DateTime.Now;
		}

		/// <summary>
		/// Constructs a new sync object that is populated with contacts to send.
		/// </summary>
		/// <param name="contactsToSync">A collection of contacts that you wish to sync.</param>
		public PlaxoSync(PlaxoContactCollection contactsToSync) : this()
		{
			// when you know the list of contacts to sync at the beginning, this helps build a sync object
			_collectionToSend = contactsToSync;
		}
	}
}
