using System.Collections;
using com.elmeren.documents;
using com.elmeren.utilities;

namespace com.elmeren.containers
{
    /// <summary>
    /// The containers of one kind that are open in memory (the top container of a manager screen,
    /// its folders or contacts), keyed by ID, and which container holds each document. A container
    /// is registered with addContainer; from then on it reports added and deleted documents back
    /// through its CallBackDelegate, so the document index follows it.
    /// </summary>
    internal class ccContainerCache
    {
        /// <summary>
        /// A container tells the cache that a document was added to it or deleted from it, or that
        /// it was deleted itself (then both IDs are its own).
        /// </summary>
        public delegate void CallBackDelegate(enumContainerAction eAction, ccID oContainerID, ccID oDocumentID);

        private readonly Hashtable htContainers = new Hashtable();
        private readonly Hashtable htDocumentContainers = new Hashtable();

        #region public void addContainer(acContainer oContainer)
        /// <summary>
        /// Registers a container and the documents it already holds. A container registered again
        /// replaces the earlier one with the same ID.
        /// </summary>
        public void addContainer(acContainer oContainer)
        {
            htContainers[oContainer.ID] = oContainer;
            foreach (ccID oDocumentID in oContainer.getAllDocumentIds())
            {
                htDocumentContainers[oDocumentID] = oContainer.ID;
            }
            oContainer.setCallBackDelegate(ContainerChanged);
        }
        #endregion

        private void ContainerChanged(enumContainerAction eAction, ccID oContainerID, ccID oDocumentID)
        {
            switch (eAction)
            {
                case enumContainerAction.DocumentAdded:
                    htDocumentContainers[oDocumentID] = oContainerID;
                    break;
                case enumContainerAction.DocumentDeleted:
                    htDocumentContainers.Remove(oDocumentID);
                    break;
                case enumContainerAction.ContainerDeleted:
                    htContainers.Remove(oContainerID);
                    htDocumentContainers.Remove(oContainerID);
                    break;
            }
        }

        public acContainer getContainer(ccID oContainerID)
        {
            if (oContainerID == null)
            {
                return null;
            }
            return htContainers[oContainerID] as acContainer;
        }

        /// <summary>
        /// The container holding the document; null when no open container holds it.
        /// </summary>
        public acContainer getContainerByDocID(ccID oDocumentID)
        {
            if (oDocumentID == null)
            {
                return null;
            }
            acContainer oContainer = getContainer(htDocumentContainers[oDocumentID] as ccID);
            if (oContainer != null && oContainer.getDocument(oDocumentID) != null)
            {
                return oContainer;
            }
            // A document added before its container was registered is found by a search.
            foreach (acContainer oCandidate in htContainers.Values)
            {
                if (oCandidate.getDocument(oDocumentID) != null)
                {
                    htDocumentContainers[oDocumentID] = oCandidate.ID;
                    return oCandidate;
                }
            }
            return null;
        }

        public acDocument getDocumentByDocID(ccID oDocumentID)
        {
            acContainer oContainer = getContainerByDocID(oDocumentID);
            return oContainer == null ? null : oContainer.getDocument(oDocumentID);
        }

        public acDocument getDocument(ccID oDocumentID)
        {
            return getDocumentByDocID(oDocumentID);
        }

        public bool isContainerExists(ccID oContainerID)
        {
            return getContainer(oContainerID) != null;
        }

        public bool isDocumentIDExists(ccID oDocumentID)
        {
            return getContainerByDocID(oDocumentID) != null;
        }

        public ArrayList getAllContainers()
        {
            return new ArrayList(htContainers.Values);
        }

        public void clearCache()
        {
            htContainers.Clear();
            htDocumentContainers.Clear();
        }
    }
}
