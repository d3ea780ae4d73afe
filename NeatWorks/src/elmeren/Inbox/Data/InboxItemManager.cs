/*
 * Keeps an in-memory map of inbox items keyed by ID and mirrors saves and deletes through an
 * IInboxItemPersister; the shared Instance is built over the SQL persister. LoadAllInboxItems
 * fills the map from storage. SaveInboxItem and DeleteInboxItem call the persister first and then
 * update the map, and membership in the map decides between insert and update. Page edits such as
 * combine, split and reorder change the items and then save each affected item, raising
 * ItemUpdated. Filing converts an item into a saved document, deletes the inbox item and refreshes
 * any open manager screen, while a separate first-in-first-out list holds items waiting to be
 * handled.
 */
using System;
using System.Collections.Generic;
using com.elmeren.containers;
using com.elmeren.database.utilities;
using com.elmeren.documents;
using com.elmeren.gui;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;
using ElmeRen.Inbox.Data.Persistence;
using ElmeRen.Inbox.Verification;
using PeltaBex.SynoNix.SDK.Interop;
using com.elmeren.state;
using com.elmeren.gui.forms;

namespace ElmeRen.Inbox.Data
{
    internal class InboxItemManager : IInboxItemManager
    {
        /// <summary>
        /// Shared instance returned by Instance, created at type initialization over the SQL
        /// persister; the public constructor lets another persister be supplied.
        /// </summary>
        internal static InboxItemManager _inboxItemManager = new InboxItemManager(new InboxItemSQLPersister());

        /// <summary>
        /// Items currently held, keyed by IInboxItem.ID; presence here is what SaveInboxItem treats
        /// as "already stored".
        /// </summary>
        private readonly Dictionary<Guid, IInboxItem> _inboxItems = new Dictionary<Guid, IInboxItem>();
        /// <summary>
        /// Items queued by AddToPendingList and taken oldest first by GetItemFromPendingList.
        /// </summary>
        private List<IInboxItem> _pendingInboxItems = new List<IInboxItem>();
        private readonly IInboxItemPersister _persister;

        /// <summary>
        /// Each event starts with an empty delegate so it can be raised without a null check even
        /// when nothing subscribes.
        /// </summary>
        public event InboxItemDelegate ItemUpdated = delegate{};
        public event InboxItemDelegate ItemFiled = delegate { };
        public event InboxItemLoadingFailDelegate InboxItemLoadingFailed = delegate { };

        public InboxItemManager(IInboxItemPersister persister)
        {
            _persister = persister;
            // Load failures reported by the persister are re-raised as this manager's own
            // InboxItemLoadingFailed, so subscribers only need the manager.
            _persister.InboxItemLoadingFailed +=
                new InboxItemLoadingFailDelegate(_persister_InboxItemLoadingFailed);
        }

        void _persister_InboxItemLoadingFailed()
        {
            InboxItemLoadingFailed();
        }

        public static InboxItemManager Instance
        {
            get
            {
                return _inboxItemManager;
            }
        }

        public void LoadAllInboxItems()
        {
            // Items are only added or replaced by ID, so a second call keeps items that storage no
            // longer returns; rows that fail to deserialize are handled by the persister and never
            // reach the map.
            List<IInboxItem> savedItems = _persister.LoadAllInboxItems();
            foreach (IInboxItem item in savedItems)
            {
                SaveItemReference(item);
            }
        }
        public IInboxItem GetInboxItem(Guid inboxItemID)
        {
            // Returns null rather than throwing for an unknown ID.
            if (!this._inboxItems.ContainsKey(inboxItemID))
            {
                return null;
            }
            return this._inboxItems[inboxItemID];
        }

        public List<IInboxItem> GetInboxItemsOfType(WorkflowDocumentType docType)
        {
            // Linear scan over all held items; returns a new list, empty when nothing matches.
            List<IInboxItem> items = new List<IInboxItem>();
            foreach (IInboxItem item in _inboxItems.Values)
            {
                if (item.DocumentType.Equals(docType))
                {
                    items.Add(item);
                }
            }
            return items;
        }

        public void CombineItems(IInboxItem primaryItem, IInboxItem secondaryItem)
        {
            // The secondary item takes the primary's type before being appended; it is then
            // removed from storage and the map, and only the merged primary is saved.
            secondaryItem.DocumentType = primaryItem.DocumentType;
            primaryItem.AppendInboxItem(secondaryItem);
            DeleteInboxItem(secondaryItem);
            SaveInboxItem(primaryItem);
        }

        public List<IInboxItem> SeperateInboxItemImages(IInboxItem itemToSplit)
        {
            // The original keeps whatever SplitInboxItem leaves it and is saved as an update; each
            // new item is not yet in the map, so its save becomes an insert.
            List<IInboxItem> splitItems = itemToSplit.SplitInboxItem();
            SaveInboxItem(itemToSplit);
            foreach (IInboxItem item in splitItems)
            {
                SaveInboxItem(item);
            }
            return splitItems;
        }

        public IInboxItem SeperateInboxItemImage(IInboxItem itemToSplit, int imagePositionToSplit)
        {
            // The original is saved as an update with the page removed, and the new single-page
            // item is inserted.
            IInboxItem item = itemToSplit.SplitInboxItem(imagePositionToSplit);
            SaveInboxItem(itemToSplit);
            SaveInboxItem(item);
            return item;
        }

        public void ReorderInboxItemImage(IInboxItem item, int fromIndex, int toIndex)
        {
            item.ReorderPage(fromIndex, toIndex);
            SaveInboxItem(item);
        }

        public void RemoveImageFromItem(IInboxItem item, int index)
        {
            // Changes only the in-memory page list; unlike the other page edits it neither calls
            // SaveInboxItem nor raises ItemUpdated.
            item.Pages.RemoveAt(index);
        }

        /// <summary>
        /// Saving the item information in DB (effective for new as well as existing records
        /// Also updating the DB reference 
        /// </summary>
        /// <param name="item"></param>
        public void SaveInboxItem(IInboxItem item)
        {
            // The existence check must run before SaveItemReference; reversed, every item would
            // already be in the map and a new item would go to the update statement instead of the
            // insert.
            _persister.SaveInboxItem(item, ItemReferenceExists(item));
            SaveItemReference(item);
            // Raised only after both storage and the map are updated.
            ItemUpdated(item);
        }

        public void DeleteInboxItem(IInboxItem item)
        {
            // Items not in the map are ignored, so deleting twice or deleting a never-saved item
            // does nothing.
            if (ItemReferenceExists(item))
            {
                _persister.DeleteInboxItem(item);
                DeleteItemReference(item);   
            }
        }

        /// <summary>
        /// Just saves the reference to the item
        /// Called after loading the item to memory
        /// </summary>
        /// <param name="item"></param>
        private void SaveItemReference(IInboxItem item)
        {
            _inboxItems[item.ID] = item;
        }

        private void DeleteItemReference(IInboxItem item)
        {
            _inboxItems.Remove(item.ID);
        }

        private bool ItemReferenceExists(IInboxItem item)
        {
            return _inboxItems.ContainsKey(item.ID);
        }

        public void FileInboxItem(Guid inboxItemId, ccID destinationFolderId)
        {
            // Direct indexing throws KeyNotFoundException for an ID that is not in the map.
            IInboxItem item = _inboxItems[inboxItemId];
            acNRBase doc = InboxItemConvertor.Convert(item, destinationFolderId);
            // The document is saved before the inbox item is deleted, and ItemFiled is raised only
            // after both steps.
            doc.save();
            DeleteInboxItem(item);
            ItemFiled(item);
            AddItemToLastViewedDocs(doc);
            UpdateContainerDataInGrid(doc, destinationFolderId);
        }

        private static void UpdateContainerDataInGrid(acNRBase item, ccID destinationFolderId)
        {
            // Contact and DigitalDoc map to their own screens; every other object type falls back
            // to the expense report screen.
            enumObjectTypes objectType = enumObjectTypes.ExpenseReportManagerScreen;

            switch (item.ObjectType)
            {
                case enumObjectTypes.Contact:
                    objectType = enumObjectTypes.ContactManagerScreen;
                    break;
                case enumObjectTypes.DigitalDoc:
                    objectType = enumObjectTypes.DigitalDocManagerScreen;
                    break;
            }

            // Refreshes only when that screen has been opened and its cache holds the destination
            // folder; financial folders recompute their totals before redrawing.
            if (ccObjectManager.HasManagerScreenBeenOpened(objectType))
            {
                IManagerScreen man = (IManagerScreen)ccObjectManager.GetManagerScreen(objectType);
                acContainer updateContainer = man.ContainerCache.getContainer(destinationFolderId);
                
                if (updateContainer != null)
                {
                    if (updateContainer is acFinancialContainer)
                    {
                        ((acFinancialContainer)updateContainer).sumDocumentTotals();
                    }
                    updateContainer.populateVisualDisplay();
                }
            }

        }

        private static void AddItemToLastViewedDocs(acNRBase nrItem)
        {
            enumObjectTypes objectType = enumObjectTypes.ExpenseReportManagerScreen;
            ccLastViewedDocsUtil.enumDocumentTypes docType = ccLastViewedDocsUtil.enumDocumentTypes.RECEIPTS;

            switch (nrItem.ObjectType)
            {
                case enumObjectTypes.Contact:
                    objectType = enumObjectTypes.ContactManagerScreen;
                    docType = ccLastViewedDocsUtil.enumDocumentTypes.BIZ_CARDS;
                    break;
                case enumObjectTypes.DigitalDoc:
                    objectType = enumObjectTypes.DigitalDocManagerScreen;
                    docType = ccLastViewedDocsUtil.enumDocumentTypes.DIGGY_DIGGY_DOCS;
                    break;
            }

            // If the screen has never been opened, the document is added to the last-viewed list;
            // otherwise the open grid is refreshed instead.
            if (!ccObjectManager.HasManagerScreenBeenOpened(objectType))
            {
                ccLastViewedDocsUtil.addLastViewedDoc(nrItem.ID, docType);
            }
            else
            {
                ((IManagerScreen)ccObjectManager.GetManagerScreen(objectType)).GridManager.DocumentGridView.forceCellSet();
            }
        }

        /// <summary>
        /// Returns false as soon as any held item has a field whose grid descriptor is named after
        /// listItemObjectType and whose value parses to iListItemId; for example, a receipt whose
        /// ExpenseCategoryId field holds "12" blocks deleting list item 12.
        /// </summary>
        public bool CheckIfListItemCanBeDeleted(enumObjectTypes listItemObjectType, int iListItemId)
        {
            foreach (IInboxItem inboxItem in this._inboxItems.Values)
            {
                // Business cards look up descriptors as Contact and documents as DigitalDoc; any
                // other type, receipts included, uses ElRec.
                enumObjectTypes enumObjectType = enumObjectTypes.ElRec;
                WorkflowDocumentType documentType = inboxItem.DocumentType;
                switch (documentType)
                {
                    case WorkflowDocumentType.BusinessCard:
                        enumObjectType = enumObjectTypes.Contact;
                        break;
                    case WorkflowDocumentType.Document:
                        enumObjectType = enumObjectTypes.DigitalDoc;
                        break;
                }
                foreach (KeyValuePair<short, string> keyValuePair in inboxItem.FieldData)
                {
                    ccGridDescriptor descriptorById = ccObjectManager.getGridDescriptorManager(enumObjectType).GetDescriptorByID(keyValuePair.Key);
                    if (descriptorById.FieldName.Equals(listItemObjectType.ToString()) && int.Parse(keyValuePair.Value) == iListItemId)
                        return false;
                }
            }
            return true;
        }

        public void AddToPendingList(IInboxItem inboxItem)
        {
            _pendingInboxItems.Add(inboxItem);
        }

        public IInboxItem GetItemFromPendingList()
        {
            // Returns null when the list is empty; otherwise removes and returns the oldest entry.
            if (_pendingInboxItems.Count > 0)
            {
                IInboxItem item = _pendingInboxItems[0];
                _pendingInboxItems.RemoveAt(0);
                return item;
            }
            return null;
        }

        public bool IsPendingItem
        {
            get
            {
                return _pendingInboxItems.Count > 0;
            }
        }
    }
}
