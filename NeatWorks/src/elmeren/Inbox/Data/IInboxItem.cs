/*
 * Describes one inbox item: a Guid, document type, scanned pages, short-keyed field text and
 * comments, and a database name. It serializes to a string, builds a document for a container ID,
 * merges another item, moves or removes stored images, reorders pages, and splits either into a
 * list or at one position.
 */
using System;
using System.Collections.Generic;
using com.elmeren.utilities;
using PeltaBex.SynoNix.SDK.Interop;
using MiraTro.Components.Scanning;
using com.elmeren.documents;
using com.elmeren.documents.lineitem.comment;

namespace ElmeRen.Inbox.Data
{
    internal interface IInboxItem
    {
        Guid ID { get; set; }        
        WorkflowDocumentType DocumentType { get; set; }
        List<IQuickScanPage> Pages { get; set; }
        Dictionary<short, string> FieldData { get; }
        Dictionary<short, acComment> CommentData { get; }
        string DatabaseName { get; }
        String Serialize();
        
        acDocument GetNewDocument(ccID oContainerID);
        void AppendInboxItem(IInboxItem inboxItemToAppend);
        void RemoveImagesFromPersistentStorage();
        void MoveImagesToDatabase();
        void AppendCommentData(ref IInboxItem p, object v);
        void ReorderPage(Int32 fromIndex, Int32 toIndex);
        List<IInboxItem> SplitInboxItem();
        IInboxItem SplitInboxItem(Int32 positionToSplit);
    }
}
