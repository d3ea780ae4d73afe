using System;
using System.Collections;
using System.Collections.Generic;

using com.elmeren.documents;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;

using MiraTro.Components.Database;

//the ccDescriptorNameManager object manages all of the managed objects created via the gui.forms.datagrid.descriptors.ccDescriptorName object.
//It provides all the functions necessary for accessing and managing the state of ccDescriptorName objects.
//It provides all the functions you need to retrieve, save and delete these.
namespace com.elmeren.gui.forms
{
	#region ccDescriptorNameManager
	/// <summary>
	/// Keeps one ccDescriptorName per ID. During a transaction, reads go to a cloned dictionary so
	/// edits can be dropped on rollback.
	/// </summary>
	internal class ccDescriptorNameManager : acNRBase, ITransactionable
	{
        #region tdata 

        private bool _bInTransaction;
        //An id-based version of the list.
        private readonly Dictionary<ccID, ccDescriptorName> _dicDescriptorNamesWithIdAsKey = new Dictionary<ccID, ccDescriptorName>();
        private Dictionary<ccID, ccDescriptorName> _dicDescriptorNamesWithIdAsKeyCopy;

        #endregion


        #region construction

        public ccDescriptorNameManager()
            : base(new ccID(enumObjectTypes.DescriptorNameManager),enumObjectTypes.DescriptorNameManager)
        {
            // Each entry returned by load is taken as a ccID and wrapped in a new
            // ccDescriptorName. A repeated ID makes Add throw and the constructor fail.
            ArrayList oList=load(enumObjectTypes.SYSTEM);
            foreach (ccID id in oList)
            {
                var oName = new ccDescriptorName(id);
                _dicDescriptorNamesWithIdAsKey.Add(id,oName);
            }
        }
        #endregion 


        #region utilities

        public bool InTransactionMode
        {
            get
            {
                if (_bInTransaction)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
        }
        /// <summary>
        /// Returns the working copy while a transaction is open and the live dictionary otherwise.
        /// Getters and the list method see uncommitted edits only while _bInTransaction is set.
        /// </summary>
        Dictionary<ccID, ccDescriptorName> DescriptorNames
        {
            get
            {
                if (_bInTransaction)
                {
                    return _dicDescriptorNamesWithIdAsKeyCopy;
                }
                else
                {
                    return _dicDescriptorNamesWithIdAsKey;
                }
            }
        }
        #endregion


        #region ITransactionable Members

        /// <summary>
        /// upon creating a transaction, a copy of dictionary must be created
        /// Changes to a 'copy' of the dictionary will be made until the transaction
        /// is committed or rolled back.  
        /// Upon committing the transaction, then changes will be moved from a copy to the actual dictionary
        /// Upon rolling back, the copy would be removed leaving the original one inact.
        /// </summary>
        public void StartTransactionManagement()
        {
            _bInTransaction = true;
            // A fresh copy replaces any earlier one, so a second start without an end drops the
            // first copy's edits.
            _dicDescriptorNamesWithIdAsKeyCopy = new Dictionary<ccID, ccDescriptorName>();
            foreach (ccID key in _dicDescriptorNamesWithIdAsKey.Keys)
            {
                ccDescriptorName currentDescriptorName = _dicDescriptorNamesWithIdAsKey[key];
                // Null entries are not copied. EndTransactionManagement walks only the copy's
                // keys, so a null name is never saved.
                if (currentDescriptorName != null)
                {
                    _dicDescriptorNamesWithIdAsKeyCopy.Add(key, (ccDescriptorName)currentDescriptorName.Clone());
                }
            }
        }

        //releaseing the descriptorname locks will be handled in the data store
        public void EndTransactionManagement(bool bSave)
        {
            if (bSave)
            {
                try
                {
                    DBConnection.StartTransaction(MDIParent.HandleRollbackWithClearGrids);

                    foreach (ccID key in _dicDescriptorNamesWithIdAsKeyCopy.Keys)
                    {
                        // Every key in the copy came from the live dictionary, so this lookup does
                        // not miss unless the live dictionary changed after the copy was made.
                        ccDescriptorName currentDescriptorName = _dicDescriptorNamesWithIdAsKey[key];
                        ccDescriptorName changedDescriptorName = _dicDescriptorNamesWithIdAsKeyCopy[key];

                        // Only editable names whose clone is dirty are written back. Only
                        // CustomName and UseDefault move across; other edits on the clone are
                        // dropped.
                        if ((currentDescriptorName != null) &&
                            (currentDescriptorName.IsEditable) &&
                            (changedDescriptorName != null) &&
                            (changedDescriptorName.DirtyEvents.getDirtyBitStatus()))
                        {
                            currentDescriptorName.CustomName = changedDescriptorName.CustomName;
                            currentDescriptorName.UseDefault = changedDescriptorName.UseDefault;
                            currentDescriptorName.save();

                            // Remove then Add re-keys the entry under the object's own ID, which
                            // may differ from the dictionary key.
                            _dicDescriptorNamesWithIdAsKey.Remove(key);
                            _dicDescriptorNamesWithIdAsKey.Add(currentDescriptorName.ID, currentDescriptorName);

                            // Find columns that are invisible and (possibly) need to be visible
                            foreach (ccGridDescriptorManager managerLoop in ccObjectManager.GetGridDescriptorManagerList())
                            {
                                if (managerLoop != null)
                                {
                                    // A custom name makes user columns that share this name ID
                                    // visible again. System descriptors and columns that are
                                    // already visible are left alone.
                                    foreach (ccGridDescriptor descriptorLoop in managerLoop.GridDescriptors.Values)
                                    {
                                        if ((descriptorLoop != null) &&
                                            (descriptorLoop.DescriptorNameID != null) &&
                                            (!descriptorLoop.IsSystem) &&
                                            (descriptorLoop.DescriptorNameID.ToInt() == currentDescriptorName.ID.ToInt()) &&
                                            (!descriptorLoop.IsVisible))
                                        {
                                            // Make the column visible (fixes bug to always appear as last column)
                                            descriptorLoop.IsVisible = true;
                                            // VisibleCount is read before this column is counted,
                                            // so the column goes last. With 3 visible columns it
                                            // gets order 3 (zero-based).
                                            descriptorLoop.ColumnOrder = (short)managerLoop.VisibleCount;
                                            descriptorLoop.save();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    DBConnection.CommitCurrentTransaction();
                }
                catch (Exception)
                {
                    // Any failure rolls back the database transaction and rethrows. The copy and
                    // the transaction flag are then left as they were, so the caller must end or
                    // retry.
                    DBConnection.RollBackCurrentTransaction();
                    throw;
                }
            }
            //in either case all we do is delete the copy of the dictionary
            _dicDescriptorNamesWithIdAsKeyCopy = null;
            _bInTransaction = false;

        }
        #endregion


        #region public management functions

        //Saves all of the ccDescriptorName objects to the database. You can call this anytime you wish to save your data.
        public override void save()
        {
            try
            {
                // If the manager is not currently in transaction mode, start one
                if (InTransactionMode)
                {
                    // The system is currently in transaction mode
                    // End the current transaction
                    // This is needed to handle to save names immediately (rather than waiting for an entire app transaction)
                    EndTransactionManagement(true);
                    // Reopens transaction mode right away with a new copy, so the caller's outer
                    // transaction state carries on after the names are flushed.
                    StartTransactionManagement();
                }
                else
                {
                    // There is no current app transaction
                    // Start a grid descriptor manager transaction to save the names immediately
                    DBConnection.StartTransaction(MDIParent.HandleRollbackWithClearGrids);

                    // Outside a transaction, every name is saved, not just the dirty ones.
                    foreach (ccDescriptorName currentDescriptorName in _dicDescriptorNamesWithIdAsKey.Values)
                    {
                        currentDescriptorName.save();
                    }

                    DBConnection.CommitCurrentTransaction();
                }
            }
            catch (Exception)
            {
                // A failure inside EndTransactionManagement has already rolled back there, so on
                // that path the rollback runs a second time.
                DBConnection.RollBackCurrentTransaction();
                throw;
            }
        }


        #endregion


        #region loading/ deleting and retrieving a ccDescriptorName given a ccDescriptorNameID
        //Retrieves a ccDescriptorName wit a given ccDYescriptorNameID
        public ccDescriptorName getDescriptorName(ccID oID)
        {
            // The indexer throws KeyNotFoundException for an unknown ID; there is no null return.
            return DescriptorNames[oID];
        }
        #endregion


        #region deal with all the iteration and sorting of the ccDescriptorNameLists
        //Pass in one of the sorters defined within the ccDescriptorName object.
        //Use this function to retrieve a sorted ccDescriptorName ArrayList.

		public ArrayList getDescriptorNameList(ccDescriptorName.ccDescriptorNameSorter oSorter, bool bIncludeUnEditable)
		{
			var tempList = new ArrayList();
            foreach(ccDescriptorName descriptorName in DescriptorNames.Values)
            {
                // With bIncludeUnEditable false, only editable names are listed. The result is a
                // new list, so sorting it leaves the dictionary as it is.
                if (bIncludeUnEditable || descriptorName.IsEditable)
                {
                    tempList.Add(descriptorName);
                }
            }
			tempList.Sort(oSorter);
			return tempList;
		}
		#endregion

	}
	#endregion
}
