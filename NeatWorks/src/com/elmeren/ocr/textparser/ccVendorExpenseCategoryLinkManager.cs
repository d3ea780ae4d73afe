/*
 * Keeps two tables of vendor-to-expense-category links keyed by the vendor ID string: system links
 * loaded for the system user, and user links loaded for the current user. Lookups check user links
 * first and fall back to system links, so a user choice overrides the system one. Edits go to the
 * user table. Between StartTransactionManagement and EndTransactionManagement they go to a cloned
 * copy, which the UserVendorExpenseCategoryLinks property returns instead. Ending with save writes
 * every copied link inside a database transaction and swaps the copy in; ending without save drops
 * it. A subclass built with the protected constructor loads nothing and keeps both tables empty.
 */
using System;
using System.Collections;

using com.elmeren.utilities;
using com.elmeren.utilities.events;
using com.elmeren.utilities.interfaces;
using com.elmeren.ocr;
using com.elmeren.state;
using com.elmeren.io.datasource;
using com.elmeren.gui.forms;
using MiraTro.Components.Database;

namespace com.elmeren.ocr.textparser
{
	/// <summary>
	/// Summary description for ccVendorExpenseCategoryLinkManager.
	/// </summary>
	internal class ccVendorExpenseCategoryLinkManager : ITransactionable
	{
		#region Constructors

	    public ccVendorExpenseCategoryLinkManager()
		{
            // clear resets both tables and the transaction state before anything is loaded.
            clear();

            inDataStore dataStore = acDataStoreFactory.getDataStore(enumObjectTypes.VendorExpenseCategoryLinkManager);
            ArrayList testData = new ArrayList();
            // Passes a one-item list with the system user ID to setData before loading; the same
            // pattern with the current user ID follows for the second table.
            testData.Add(ccObjectManager.getSystemUserID());
			dataStore.setData(testData);

            dataStore.setID(new ccID(enumObjectTypes.VendorExpenseCategoryLinkManager));
            ArrayList data = dataStore.load(dataStore.getID(), enumObjectTypes.ExpenseReport);

			int size = data.Count;
			for (int row = 0; row < size; row++)
			{
				// Each row is an object array of vendor, category and user, the order that
				// ccVendorExpenseCategoryLink.save writes.
				object[] record = data[row] as object[];

				ccVendorExpenseCategoryLink link = 
					new ccVendorExpenseCategoryLink(new ccID(record[0].ToString(), enumObjectTypes.VendorName), 
					new ccID(record[1].ToString(), enumObjectTypes.ExpenseCategory),
					new ccID(record[2].ToString(), enumObjectTypes.User));

                // Hashtable.Add throws on a duplicate key, so two rows for the same vendor make
                // the constructor throw.
                htSystemVendorExpenseCategoryLinks.Add(link.VendorNameID.ToString(), link);
			}

			
			
			testData = new ArrayList();
			testData.Add(ccObjectManager.getCurrentUserID());

			dataStore.setData(testData);

            dataStore.setID(new ccID(enumObjectTypes.VendorExpenseCategoryLinkManager));
            data = dataStore.load(dataStore.getID(), enumObjectTypes.ExpenseReport);
			// Only this second result is checked for null before its rows are read.
			if (null != data)
			{
				size = data.Count;
				for (int row = 0; row < size; row++)
				{
					object[] record = data[row] as object[];

					ccVendorExpenseCategoryLink link =
                        new ccVendorExpenseCategoryLink(new ccID(record[0].ToString(), enumObjectTypes.VendorName),
                        new ccID(record[1].ToString(), enumObjectTypes.ExpenseCategory),
                        new ccID(record[2].ToString(), enumObjectTypes.User));

                    htUserVendorExpenseCategoryLinks.Add(link.VendorNameID.ToString(), link);
				}
			}
		}
		/// <summary>
		/// Constructor
		/// </summary>
		protected ccVendorExpenseCategoryLinkManager(bool iAmADummyConstructorDoNotUseMe)
		{

		}

		#endregion // Constructors

		#region Hashtable Accessors

		public Hashtable UserVendorExpenseCategoryLinks
		{
			// Every method below reaches user links through this property, so inside a transaction
			// all reads and edits touch the cloned copy, not the committed table.
			get { return bInTransaction ? htUserVendorExpenseCategoryLinksCopy : htUserVendorExpenseCategoryLinks; }
		}

        public Hashtable SystemVendorExpenseCategoryTable
		{
			// The system table has no transaction copy; it is the same table in and out of a
			// transaction.
			get { return htSystemVendorExpenseCategoryLinks; }
		}
		#endregion
		#region ITransactionable Members

		public void StartTransactionManagement()
		{
			bInTransaction = true;

            // Each link is cloned, so setter changes made through the copy leave the committed
            // link objects untouched until EndTransactionManagement saves.
            htUserVendorExpenseCategoryLinksCopy = new Hashtable();

            IDictionaryEnumerator it = htUserVendorExpenseCategoryLinks.GetEnumerator();
			while ( it.MoveNext() )	// Copy the hashtable with cloned links
			{
				htUserVendorExpenseCategoryLinksCopy.Add(it.Key, ((ccVendorExpenseCategoryLink)it.Value).Clone());
			}
            
		}

		/// <summary>
		///     Ends transaction management.  Call after <see cref="StartTransactionManagement"/>
		///     is called.  Will either save all transaction-managed objects or "undo" work that
		///     occured since <see cref="StartTransactionManagement"/>was called.
		///     
		///     Reminder:  Don't call this yourself unless you get a transaction object back
		///     from the <see cref="ccObjectManager"/> via a call to getNewTransactionHandler.
		/// </summary>
		/// <param name="bSave">True to save changes, false to "undo"</param>
		public void EndTransactionManagement(bool bSave)
		{
			if (bSave)
			{
                try
                {

                    // Keys are copied to a list first because the loop removes and re-adds
                    // entries, which a live Hashtable enumeration would not allow.
                    ArrayList keys = new ArrayList(this.htUserVendorExpenseCategoryLinksCopy.Keys);
                    DBConnection.StartTransaction(MDIParent.HandleRollbackWithClearGrids);
                    for (int i = 0; i < keys.Count; i++)
                    {
                        string key = (string)keys[i];

                        ccVendorExpenseCategoryLink link = this.htUserVendorExpenseCategoryLinksCopy[key] as ccVendorExpenseCategoryLink;
                        if (null != link)
                        {
                            link.save();
                            this.htUserVendorExpenseCategoryLinksCopy.Remove(key);
                            // Re-adding under the link's current VendorNameID re-keys an entry
                            // whose vendor ID changed after it was added, as syncWithListManager
                            // does when a temporary ID is replaced.
                            this.htUserVendorExpenseCategoryLinksCopy.Add(link.VendorNameID.ToString(), link);
                        }
                    }

                    DBConnection.CommitCurrentTransaction();
                    // The saved copy becomes the committed table only after the commit succeeds.
                    this.htUserVendorExpenseCategoryLinks = this.htUserVendorExpenseCategoryLinksCopy;
                }
                catch (Exception)
                {
                    // On failure the database transaction is rolled back and the exception
                    // rethrown. The rethrow skips the reset below, so the copy and the transaction
                    // flag remain as they were.
                    DBConnection.RollBackCurrentTransaction();
                    throw;
                }
			}
            // Reached after a commit or when bSave is false; with false the copy is dropped and
            // the committed table is unchanged, which undoes the transaction's edits.
            this.htUserVendorExpenseCategoryLinksCopy = null;
			bInTransaction = false;
		}
		/// <summary>
		///     Gets a flag specifying if this class is currently in a transaction that doesn't have its save() and delete()
		///     methods called on the items.
		/// </summary>
		public bool InTransactionMode
		{
			get
			{
				if (bInTransaction) return true;
				return false;
			}
		}
		#endregion  // ITransactionable Members

        public ccID getVendorsExpenseCategoryID(ccID oVendorNameID)
        {
            // Example: with a user link from vendor 7 to category 3 and a system link from vendor
            // 7 to category 5, the result is 3; with only the system link it is 5; with neither,
            // null.
            ccVendorExpenseCategoryLink link = UserVendorExpenseCategoryLinks[oVendorNameID.ToString()] as ccVendorExpenseCategoryLink;
            if (link != null)
                return link.ExpenseCategoryID;

            link = SystemVendorExpenseCategoryTable[oVendorNameID.ToString()] as ccVendorExpenseCategoryLink;
            if (link != null)
            {
                return link.ExpenseCategoryID;
            }
            return null;
        }

        public string getVendorsExpenseCategoryName(ccID oVendorNameID)
        {
            ccID oExpenseCategoryID = getVendorsExpenseCategoryID(oVendorNameID);

            // No link for the vendor gives an empty string, as does a category ID the expense
            // category list cannot resolve.
            if (null == oExpenseCategoryID )
                return string.Empty;
                
            ccListItem oExpenseCategory = ccObjectManager.getListManager().getList(enumObjectTypes.ExpenseCategoryId).getValueById(oExpenseCategoryID);
            return oExpenseCategory != null ? oExpenseCategory.ItemValue : string.Empty;
        }

        public string getVendorsExpenseCategoryName(string sVendorName)
        {
            // Resolves the vendor name to its ID through the vendor list first; an unknown name
            // gives an empty string.
            ccID oVendorNameID = ccObjectManager.getListManager().getList(enumObjectTypes.VendorNameId).GetIDByValue(sVendorName);
            if (null == oVendorNameID)
                return string.Empty;
            else
                return getVendorsExpenseCategoryName(oVendorNameID);
        }

        /// <summary>
        /// Same user-then-system order as getVendorsExpenseCategoryID, but returns the link object
        /// itself, which may be a system link.
        /// </summary>
        public ccVendorExpenseCategoryLink getVendorsExpenseCategoryLink(ccID oVendorNameID)
        {
            ccVendorExpenseCategoryLink link = UserVendorExpenseCategoryLinks[oVendorNameID.ToString()] as ccVendorExpenseCategoryLink;
            if (link != null)
                return link;

            link = SystemVendorExpenseCategoryTable[oVendorNameID.ToString()] as ccVendorExpenseCategoryLink;
            if (link != null)
            {
                return link;
            }
            return null;
        }

        public void setNewVendorAssociation(ccID oVendorNameID, ccID oExpenseCategoryID)
        {
            ccID currentLink = getVendorsExpenseCategoryID(oVendorNameID);
            if (null != currentLink)
            {
                // Compares by string form; the same category returns with no change and no dirty
                // event.
                if (currentLink.ToString().Equals(oExpenseCategoryID.ToString()) )
                    return;

                // Only a user link is removed; a system link stays in its table and is shadowed by
                // the user link added below. Removing first keeps Hashtable.Add from throwing on
                // the same key.
                deleteVendorExpenseCategoryLink(oVendorNameID);
            }

            ccVendorExpenseCategoryLink newLink =
                new ccVendorExpenseCategoryLink(oVendorNameID, oExpenseCategoryID, ccObjectManager.getCurrentUserID());
            // The constructor raises no dirty event, so the new link is marked here; without this
            // its save would write nothing.
            newLink.DirtyEvents.produceDirtyBitSetEvent(this);
            UserVendorExpenseCategoryLinks.Add(oVendorNameID.ToString(), newLink);

        }

        public void deleteVendorExpenseCategoryLink(ccID oVendorNameID)
        {
            ccVendorExpenseCategoryLink linkToDelete = 
                UserVendorExpenseCategoryLinks[oVendorNameID.ToString()] as ccVendorExpenseCategoryLink;
            if (linkToDelete != null)
            {
                UserVendorExpenseCategoryLinks.Remove(oVendorNameID.ToString());
                // The removed link gets a dirty notification after leaving the table; it is
                // neither saved nor deleted from the store here.
                linkToDelete.DirtyEvents.SendDirtyEventIfClean(this);            
            }
        }

        /// <summary>
        /// A link whose ID is not an integer (a new item's temporary GUID) is resolved by name. The
        /// name comes from htNewVendors or htNewCategories, looked up by the old ccID.
        /// </summary>
        public void syncWithListManager(Hashtable htNewVendors, Hashtable htNewCategories)
        {
            // Collects the temporary vendor IDs that get replaced, so their table entries can be
            // re-keyed after the enumeration ends.
            ArrayList oRecordsToRemoveVendorIdFrom = new ArrayList();

            //sync loaded items
            //--------------------------------
            IDictionaryEnumerator it = UserVendorExpenseCategoryLinks.GetEnumerator();
            while (it.MoveNext())
            {
                ccVendorExpenseCategoryLink link = it.Value as ccVendorExpenseCategoryLink;
                // A vendor added in the dialog still has its temporary GUID; the list's save gave
                // it its number.
                if (!link.VendorNameID.IsInt())
                {
                    oRecordsToRemoveVendorIdFrom.Add(link.VendorNameID);
                    ccList oVendorList = ccObjectManager.getListManager().getList(enumObjectTypes.VendorNameId);
                    // The setter changes the ID on the link object only; the table key stays the
                    // old ID string until the loop below.
                    link.VendorNameID = oVendorList.GetIDByValue(htNewVendors[link.VendorNameID] as string);
                }

                if (!link.ExpenseCategoryID.IsInt())
                {
                    ccList oExpenseCategoryList = ccObjectManager.getListManager().getList(enumObjectTypes.ExpenseCategoryId);
                    // The category ID is replaced in place; category IDs are not table keys, so no
                    // re-keying is needed.
                    link.ExpenseCategoryID = oExpenseCategoryList.GetIDByValue(htNewCategories[link.ExpenseCategoryID] as string);
                }
            }

            //remove broken vendors
            //--------------------------------

            for (int i = 0; i < oRecordsToRemoveVendorIdFrom.Count; i++)
            {
                ccID id = oRecordsToRemoveVendorIdFrom[i] as ccID;

                // id is the old temporary vendor ID, still the table key, so this finds the link
                // whose VendorNameID now holds the new number.
                ccVendorExpenseCategoryLink link = getVendorsExpenseCategoryLink(id);
                if (UserVendorExpenseCategoryLinks.ContainsKey(id.ToString()))
                {
                    // Removes the entry under the old key so the link can be added back under its
                    // new vendor ID string.
                    deleteVendorExpenseCategoryLink(id);
                }

                ccObjectManager.getListManager().getList(enumObjectTypes.VendorNameId).getValueById(link.VendorNameID);
                // Re-adds the same link object keyed by its new vendor ID; Hashtable.Add throws if
                // that key is already present.
                this.UserVendorExpenseCategoryLinks.Add(link.VendorNameID.ToString(), link);    
            }
        }


        public void save()
        {
            if(this.InTransactionMode)
            {
                // Inside a transaction, saving means committing the copy and immediately opening a
                // new transaction with fresh clones, so callers stay in transaction mode.
                this.EndTransactionManagement(true);
                this.StartTransactionManagement();
                return;
            }

            try
            {
                // Outside a transaction every user link saves inside one database transaction.
                // Unchanged links write nothing, and any failure rolls back all writes and
                // rethrows.
                DBConnection.StartTransaction(MDIParent.HandleRollbackWithClearGrids);
                IDictionaryEnumerator enumerator = this.UserVendorExpenseCategoryLinks.GetEnumerator();
                while(enumerator.MoveNext())
                {
                    ccVendorExpenseCategoryLink link = (ccVendorExpenseCategoryLink)enumerator.Value;
                    link.save();
                }

                DBConnection.CommitCurrentTransaction();
            }
            catch (Exception)
            {
                DBConnection.RollBackCurrentTransaction();
                throw;
            }
        }

        public void verifyVendorsExpenseCategoryLink(ccID oVendorNameID, ccID oExpenseCategoryID)
        {
            // Uses a cast rather than as, so a missing key gives null. The three cases below
            // depend on whether a system link exists and whether it matches.
            ccVendorExpenseCategoryLink systemExpenseCategoryLink=
                (ccVendorExpenseCategoryLink)SystemVendorExpenseCategoryTable[oVendorNameID.ToString()];
            if(null != systemExpenseCategoryLink)
            {
                // The system link points elsewhere, so a user link is needed unless one already
                // holds this category. A differing user link is hard-deleted and replaced by a new
                // one that is saved at once.
                if(!systemExpenseCategoryLink.ExpenseCategoryID.Equals(oExpenseCategoryID))
                {
                    ccVendorExpenseCategoryLink userExpenseCategoryLink = 
                        (ccVendorExpenseCategoryLink)this.UserVendorExpenseCategoryLinks[oVendorNameID.ToString()];
                    if(null == userExpenseCategoryLink || !userExpenseCategoryLink.ExpenseCategoryID.Equals(oExpenseCategoryID))
                    {
                        //Its a new item override the system and user item
                        if(null != userExpenseCategoryLink)
                        {
                            userExpenseCategoryLink.delete(true);
                            this.UserVendorExpenseCategoryLinks.Remove(userExpenseCategoryLink.VendorNameID.ToString());
                        }

                        ccVendorExpenseCategoryLink newUserExpenseCategoryLink = new ccVendorExpenseCategoryLink(oVendorNameID, oExpenseCategoryID, ccObjectManager.getCurrentUserID());
                        newUserExpenseCategoryLink.DirtyEvents.produceDirtyBitSetEvent(this);
                        // Unlike setNewVendorAssociation, the new link is saved immediately here
                        // rather than left for a later save.
                        newUserExpenseCategoryLink.save();
                        this.UserVendorExpenseCategoryLinks.Add(newUserExpenseCategoryLink.VendorNameID.ToString(), newUserExpenseCategoryLink);
                    }
                }
                else
                {
                    //Check to see if the user overrode the system expense Category link
                    //If so remove that link
                    ccVendorExpenseCategoryLink userExpenseCategoryLink = this.UserVendorExpenseCategoryLinks[oVendorNameID.ToString()] as ccVendorExpenseCategoryLink;
                    // The system link already matches, so any user override is hard-deleted and
                    // lookups fall back to the system link.
                    if(null != userExpenseCategoryLink)
                    {
                        userExpenseCategoryLink.delete(true);
                        this.UserVendorExpenseCategoryLinks.Remove(userExpenseCategoryLink.VendorNameID.ToString());
                    }
                }
            }
            else
            {
                //Check to see if their is a link at all between the two items
                //If not create one
                ccVendorExpenseCategoryLink userExpenseCategoryLink =
                    this.UserVendorExpenseCategoryLinks[oVendorNameID.ToString()] as ccVendorExpenseCategoryLink;
                if(null == userExpenseCategoryLink || !userExpenseCategoryLink.ExpenseCategoryID.Equals(oExpenseCategoryID))
                {
                    if(null != userExpenseCategoryLink)
                    {
                        userExpenseCategoryLink.delete(true);
                        this.UserVendorExpenseCategoryLinks.Remove(userExpenseCategoryLink.VendorNameID.ToString());
                    }

                    // With no system link, a new user link is created only when the vendor ID
                    // converts to a nonzero integer; an ID of 0 just loses any old user link.
                    if (oVendorNameID.ToInt() != 0)
                    {
                        ccVendorExpenseCategoryLink newUserExpenseCategoryLink =
                            new ccVendorExpenseCategoryLink(oVendorNameID, oExpenseCategoryID, ccObjectManager.getCurrentUserID());
                        newUserExpenseCategoryLink.DirtyEvents.produceDirtyBitSetEvent(this);
                        newUserExpenseCategoryLink.save();
                        this.UserVendorExpenseCategoryLinks.Add(newUserExpenseCategoryLink.VendorNameID.ToString(), newUserExpenseCategoryLink);
                    }
                }
            }
        }

        public void clear()
        {
            // Clears the committed tables and drops any transaction copy, leaving the manager out
            // of transaction mode.
            this.htSystemVendorExpenseCategoryLinks.Clear();
            this.htUserVendorExpenseCategoryLinks.Clear();

            this.htUserVendorExpenseCategoryLinksCopy = null;
            this.bInTransaction = false;
        }
		#region Private Data

		private bool bInTransaction = false;
        private Hashtable htSystemVendorExpenseCategoryLinks = new Hashtable();
        private Hashtable htUserVendorExpenseCategoryLinks = new Hashtable();
        private Hashtable htUserVendorExpenseCategoryLinksCopy = null;

		#endregion // Private Data
	}

	/// <summary>
	/// When the ccObjectManager gets an error while initializing VendorExpenseCategoryLinkManager, it will return this one and
	/// the VendorExpenseTypeCategory will be disabled.
	/// </summary>
	internal class DummyVendorExpenseCategoryLinkManager : ccVendorExpenseCategoryLinkManager
	{
		#region Constructors

		/// <summary>
		/// Only constructor, should remain empty
		/// </summary>
		public DummyVendorExpenseCategoryLinkManager() : base (true)
		{
		}

		#endregion // Constructors
	}
}
