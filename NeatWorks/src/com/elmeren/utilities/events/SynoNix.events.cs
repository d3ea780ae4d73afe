/*
 * Declares dirty-state notification: event kinds numbered from 400, and a handler delegate plus an
 * interface that exposes IsDirty and signals changes.
 */
namespace com.elmeren.utilities.events
{
    public enum DirtyEventTypes
    {
        NEW_DOC = 400,
        DOC_CHANGED = 401,
        DOC_DELETED = 402,
        DOC_RENAMED = 403,
        DOC_FOLDER_RENAMED = 404,
        DOC_RENAMED_FOLDER_RENAMED = 405
    }

    internal delegate void DirtyStateChangedHandler(object sender, DirtyStateChangedEventArgs e);

    internal interface INotifyDirtyStateChanged
    {
        bool IsDirty { get; set; }

        event DirtyStateChangedHandler DirtyStateChanged;
    }
}
