/*
 * Inbox item for a scanned general document that becomes a digital document inside a container
 * when filed. GetNewDocument picks or creates the container, either through the open
 * digital-document manager screen and its container cache or by loading or creating it directly,
 * then creates the document in it and sets its database name. Splitting works page by page as for
 * other inbox items, and only the comment stored under key 0 is serialized.
 */
using System;
using System.Collections.Generic;
using com.elmeren.containers;
using com.elmeren.documents;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;
using PeltaBex.SynoNix.SDK.Interop;
using MiraTro.Components.IO;
using MiraTro.Components.Scanning;
using com.elmeren.documents.lineitem.comment;
using com.elmeren.state;

namespace ElmeRen.Inbox.Data
{
    [Serializable]
    internal class DocumentInboxItem : BaseInboxItem
    {
        public const string CLASS_NAME = "DocumentInboxItem";

        public DocumentInboxItem()
        {
        }

        public DocumentInboxItem(string databaseName)
            : base(databaseName)
        {
        }

        public DocumentInboxItem(IQuickScanItem quickScanItem)
            : base(quickScanItem)
        {
            DocumentType = WorkflowDocumentType.WFDocTypeDigitalDoc;
        }

        public DocumentInboxItem(IInboxItem oldItem)
            : base(oldItem, WorkflowDocumentType.WFDocTypeDigitalDoc)
        {
        }

        public DocumentInboxItem(IQuickScanPage quickScanPage, string databaseName)
            : base(quickScanPage, WorkflowDocumentType.WFDocTypeDigitalDoc, databaseName)
        {
        }

        public override acDocument GetNewDocument(ccID oContainerID)
        {
            ccDigitalDocContainer oContainer;
            ccDigitalDoc oDoc;

            // With the manager screen open, the container is looked up in its cache first and
            // created through the screen only when the cache has none.
            if (ccObjectManager.HasManagerScreenBeenOpened(enumObjectTypes.DigitalDocManagerScreen))
            {
                var oDocManager = (IManagerScreen)ccObjectManager.GetManagerScreen(enumObjectTypes.DigitalDocManagerScreen);

                if (!oContainerID.ToGuid().Equals(Guid.Empty))
                {
                    oContainer = (ccDigitalDocContainer)oDocManager.ContainerCache.getContainer(oContainerID);
                    if (oContainer == null)
                    {
                        oContainer = (ccDigitalDocContainer)oDocManager.CreateContainer(oContainerID);
                    }
                }
                else
                {
                    // In either branch an empty container ID means a new container, which is saved
                    // before a document is created in it.
                    ccID newContainerID = oDocManager.CreateNewContainer();
                    oContainer = (ccDigitalDocContainer)oDocManager.ContainerCache.getContainer(newContainerID);
                    oContainer.save();
                }

                oDoc = (ccDigitalDoc)oDocManager.CreateDocument(oContainer.ID, true);
            }
            else
            {
                if (!oContainerID.ToGuid().Equals(Guid.Empty))
                {
                    try
                    {
                        // bLOAD_INTO_GRID is a static flag turned off only while the container
                        // loads; the finally block sets it back to true even if loading throws.
                        acDocument.bLOAD_INTO_GRID = false;
                        oContainer = new ccDigitalDocContainer(oContainerID, enumObjectTypes.DigitalDocContainer);
                    }
                    finally
                    {
                        acDocument.bLOAD_INTO_GRID = true;
                    }
                }
                else
                {
                    oContainer = new ccDigitalDocContainer();
                    oContainer.save();
                }

                oDoc = (ccDigitalDoc)oContainer.createDocument();
            }
            oDoc.DatabaseName = DatabaseName;
            return oDoc;
        }

        public override List<IInboxItem> SplitInboxItem()
        {
            List<IInboxItem> newItems = new List<IInboxItem>();

            // Remove all pages after the first
            for (int nCurrentPage = 1; nCurrentPage < Pages.Count; nCurrentPage++)
            {
                newItems.Add(new DocumentInboxItem(Pages[nCurrentPage], DatabaseName));
                // Each pass removes index 1 and the decrement offsets the increment, so all pages
                // after the first move into new items, one page each.
                Pages.RemoveAt(nCurrentPage--);
            }

            return newItems;
        }

        public override IInboxItem SplitInboxItem(int positionToSplit)
        {
            IInboxItem item = new DocumentInboxItem(Pages[positionToSplit], DatabaseName);
            Pages.RemoveAt(positionToSplit);
            // Refreshes field data from parsed data after the page list changed.
            PopulateFieldDataWithParsedData();
            return item;
        }

        public override string Serialize()
        {
            return Serialize(CLASS_NAME);
        }

        public override void AppendCommentData(ref IInboxItem p, object v)
        {
            var entry = DeserializeCommentDataEntry((string)v);
            // The entry is stored under whatever DescriptorId it was built with, since
            // DeserializeCommentDataEntry does not set it; a later comment with the same key
            // replaces the earlier one.
            CommentData[entry.DescriptorId] = entry.Comment;
        }
        
	    private ccCommentFactory.CommentDataEntry DeserializeCommentDataEntry(string xml)
	    {
            ccCommentFactory.CommentDataEntry commentDataEntry = new ccCommentFactory.CommentDataEntry();
            using (CustomXmlReader<ccCommentFactory.CommentDataEntry> reader = new CustomXmlReader<ccCommentFactory.CommentDataEntry>(commentDataEntry, xml))
            {
                ccDigitalDocComment data = new ccDigitalDocComment(enumObjectTypes.DigitalDocComment, false);
                commentDataEntry.Comment = data;
                data.ReadCommentDataFromXml(reader);
                reader.DoReads();
            }
            return commentDataEntry;
	    }

        protected override void SerializeCommentData(CustomXmlWriter parentWriter)
        {
            using (CustomXmlWriter writer = new CustomXmlWriter(parentWriter))
            {
                acComment comment;
                // Only the comment under key 0 is written; without one the method returns before
                // any element is started.
                if(!CommentData.TryGetValue(0, out comment))
                    return;

                writer.WriteStartElement(COMMENTDATA);
                comment.WriteCommentDataToXml(writer);
                writer.End();
            }
        }
    }
}
