using System;
using System.Collections.Generic;
using com.elmeren.documents;
using com.elmeren.utilities;
using PeltaBex.SynoNix.SDK.Interop;

namespace com.elmeren.search
{
    /// <summary>
    /// Manages all search index operations. Supports Search, Add and Remove
    /// and will also asynchronously optimize and trim the index when necessary
    /// </summary>
    interface IIndexManager
    {
        /// <summary>
        /// While queue mode is on, index changes are queued and processed in the background.
        /// </summary>
        bool QueueMode { get; set; }
        int IndexCount { get; }

        event EventHandler OnDocumentAdded;

        bool CreateIndex();

        bool DeleteIndex();

        void PauseQueueProcessing();

        void ResumeQueueProcessing();

        void Close();

        void RemoveDocument(Guid nrDocId);

        void SaveDocument(acNRBase doc);

        void Optimize();

        /// <summary>
        /// Returns the ids of matching documents of the given type.
        /// </summary>
        List<ccID> Search(string query, WorkflowDocumentType docType);

        /// <summary>
        /// Stops queue processing right away, without waiting for the queue to finish.
        /// </summary>
        void ShutdownQueueNow();
    }
}
