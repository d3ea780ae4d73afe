/*
 * Manages inbox items: loads all, fetches by Guid or document type, combines two, splits one into
 * many or at one image position, and reorders images. It also saves, deletes and files an item by
 * Guid into a folder ccID.
 */
using System;
using System.Collections.Generic;
using com.elmeren.utilities;
using PeltaBex.SynoNix.SDK.Interop;


namespace ElmeRen.Inbox.Data
{
    internal interface IInboxItemManager
    {
        void LoadAllInboxItems();
        IInboxItem GetInboxItem(Guid inboxItemID);
        List<IInboxItem> GetInboxItemsOfType(WorkflowDocumentType docType);
        void CombineItems(IInboxItem primaryItem, IInboxItem secondaryItem);
        List<IInboxItem> SeperateInboxItemImages(IInboxItem itemToSplit);
        IInboxItem SeperateInboxItemImage(IInboxItem itemToSplit, Int32 imagePositionToSplit);
        void ReorderInboxItemImage(IInboxItem item, Int32 fromIndex, Int32 toIndex);
        void SaveInboxItem(IInboxItem item);
        void DeleteInboxItem(IInboxItem item);
        void FileInboxItem(Guid inboxItemId, ccID destinationFolderId);
    }
}
