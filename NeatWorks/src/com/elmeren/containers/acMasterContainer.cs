using System;
using System.Runtime.Serialization;
using com.elmeren.documents;
using com.elmeren.gui.events;
using com.elmeren.utilities;

namespace com.elmeren.containers
{
    /// <summary>
    /// The top container of a manager screen: its documents are the folders (or contacts) the
    /// screen shows. It has no grid row and no database row of its own; saving it saves every
    /// folder it holds. It and each folder it opens or creates are registered in the screen's
    /// container cache, so the grids find a folder by its ID and a document by its folder.
    /// </summary>
    [Serializable]
    internal abstract class acMasterContainer : acContainer
    {
        protected acMasterContainer(enumObjectTypes eObjectType)
            : base((ccID)null, eObjectType)
        {
            ContainerCache.addContainer(this);
        }

        protected acMasterContainer(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// The cache the screen of this container uses.
        /// </summary>
        protected abstract ccContainerCache ContainerCache { get; }

        /// <summary>
        /// A new folder (oID null) or the stored folder with that ID.
        /// </summary>
        protected abstract acContainer newFolder(ccID oID);

        protected bool IsRecycleBin
        {
            get
            {
                return ObjectType == enumObjectTypes.RecycleBinERContainer ||
                       ObjectType == enumObjectTypes.RecycleBinDDContainer ||
                       ObjectType == enumObjectTypes.RecycleBinContactContainer;
            }
        }

        public override acDocument createDocument()
        {
            return createDocument(null);
        }

        /// <summary>
        /// A folder already held is returned as it is; otherwise it is opened (or made, for a null
        /// ID) and added.
        /// </summary>
        public override acDocument createDocument(ccID oID)
        {
            if (oID != null && oDocumentTable.ContainsKey(oID))
            {
                // A screen that cleared its cache finds the folder again through it.
                acContainer oHeld = (acContainer)getDocument(oID);
                if (!ContainerCache.isContainerExists(oID))
                {
                    ContainerCache.addContainer(oHeld);
                }
                return oHeld;
            }
            acContainer oFolder = newFolder(oID);
            addDocument(oFolder);
            return oFolder;
        }

        /// <summary>
        /// A folder added here is registered in the cache before the container reports it.
        /// </summary>
        public override void addDocument(acDocument oDocument)
        {
            acContainer oFolder = oDocument as acContainer;
            if (oFolder != null)
            {
                ContainerCache.addContainer(oFolder);
            }
            base.addDocument(oDocument);
        }

        public override void documentCellChangeHandler(ccHasFocus oHasFocus)
        {
        }

        public override void populateVisualDisplay()
        {
        }

        public override void SetLineNumber(int iLineNumber)
        {
        }

        public override object Clone()
        {
            throw new NotSupportedException(ObjectType + " can not be copied.");
        }

        public override string GetBasicInfo()
        {
            return ObjectType.ToString();
        }

        public override string getSourceInfo()
        {
            return ObjectType.ToString();
        }

        public override string getFileExtention()
        {
            return "";
        }

        public override string getFileNameMinusExtension()
        {
            return ObjectType.ToString();
        }

        public override string getFileFilter()
        {
            return "All Files (*.*)|*.*";
        }
    }
}
