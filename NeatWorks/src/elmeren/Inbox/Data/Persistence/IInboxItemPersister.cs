/*
 * Loads, saves and deletes inbox items; save takes an already-exists flag, and a loading failure
 * raises an event with no arguments.
 */
using System.Collections.Generic;

namespace ElmeRen.Inbox.Data.Persistence
{
    public delegate void InboxItemLoadingFailDelegate();

    internal interface IInboxItemPersister
    {
        List<IInboxItem> LoadAllInboxItems();
        void SaveInboxItem(IInboxItem item, bool itemAlreadyExists);
        void DeleteInboxItem(IInboxItem item);
        event InboxItemLoadingFailDelegate InboxItemLoadingFailed;
    }
}
