/*
 * Receipt kind of inbox item, whose constructors all fix DocumentType to Receipt. GetNewDocument
 * turns it into a receipt document inside an expense report folder. When the expense report
 * manager screen has been shown it goes through that screen; otherwise it builds the folder
 * directly. The split methods move pages into new receipt items. Comment data is written as one
 * element per descriptor and read back in two passes, because the comment object can only be
 * created once its descriptor ID and field value are known.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using com.elmeren.containers;
using com.elmeren.database.utilities;
using com.elmeren.documents;
using com.elmeren.documents.lineitem.comment;
using com.elmeren.gui.forms;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;
using ElmeRen.Inbox.Data;
using MiraTro.Components;
using MiraTro.Components.IO;
using MiraTro.Components.Logging;
using MiraTro.Components.Scanning;


namespace ElmeRen.Inbox.Data
{
    internal class ReceiptInboxItem : BaseInboxItem
    {
        /// <summary>
        /// Name handed to the base Serialize overload.
        /// </summary>
        public const string CLASS_NAME = "ReceiptInboxItem";
        private const string DESCRIPTORID = "DescriptorId";

        #region Constructors

        public ReceiptInboxItem()
        {
            this.DocumentType = PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType.Receipt;
        }

        public ReceiptInboxItem(string databaseName) : base(databaseName)
        {
            this.DocumentType = PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType.Receipt;
        }

        public ReceiptInboxItem(IQuickScanItem quickScanItem)
            : base(quickScanItem)
        {
            this.DocumentType = PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType.Receipt;
        }

        public ReceiptInboxItem(IInboxItem oldItem)
            :base(oldItem, PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType.Receipt)
        {
        }

        public ReceiptInboxItem(IQuickScanPage quickScanPage, string databaseName)
            : base(quickScanPage, PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType.Receipt, databaseName)
        {
        }

        #endregion

        #region Public instance methods

        public override acDocument GetNewDocument(ccID oContainerID)
        {
            ccExpenseReport container;
            ccElRec doc;
            IManagerScreen managerScreen = (IManagerScreen)ccObjectManager.GetManagerScreen(enumObjectTypes.ExpenseReportManagerScreen);
            
            // Screen-shown path: the folder comes from the screen's cache or is created through
            // the screen; an empty GUID means a new folder is created and saved first.
            if (managerScreen.HasBeenShown)
            {
                ccID destinationFolderID;

                // if the users has selected an existing folder
                Guid containerGuid = oContainerID.ToGuid();
                
                if (!containerGuid.Equals(Guid.Empty))
                {
                    container = (ccExpenseReport)managerScreen.ContainerCache.getContainer(oContainerID);
                    if (container == null)
                    {
                        // A folder missing from the cache is created through the screen with the
                        // given ID.
                        container = (ccExpenseReport)managerScreen.CreateContainer(oContainerID);
                    }
                    
                }
                else
                {
                    destinationFolderID = managerScreen.CreateNewContainer();
                    container = (ccExpenseReport)managerScreen.ContainerCache.getContainer(destinationFolderID);
                    container.save();
                }
                // The document is created through the screen and stamped with this item's
                // DatabaseName.
                doc = (ccElRec)managerScreen.CreateDocument(container.ID, true);
                doc.DatabaseName = DatabaseName;
            }
            else
            {
                // Screen-not-shown path: the folder object is constructed directly, or created and
                // saved when the GUID is empty, without using the screen's cache.
                if (!oContainerID.ToGuid().Equals(Guid.Empty))
                {
                    try
                    {
                        // The folder is built with grid loading off, and finally always sets the
                        // flag back to true.
                        acDocument.bLOAD_INTO_GRID = false;
                        container = new ccExpenseReport(oContainerID, enumObjectTypes.ExpenseReport);
                    }
                    finally
                    {
                        // Restored in finally so a failing constructor cannot leave the static
                        // flag off for all later documents.
                        acDocument.bLOAD_INTO_GRID = true;
                    }
                }
                else
                {
                    container = new ccExpenseReport();
                    container.save();
                }
                doc = (ccElRec)container.createDocument();
                doc.DatabaseName = DatabaseName;
            }
            return doc;
        }

        public override List<IInboxItem> SplitInboxItem()
        {
            List<IInboxItem> splitItems = new List<IInboxItem>();
            // Always removes index 1 and steps i back, so each pass takes the next page after the
            // first. For example, 3 pages yield items for pages 1 and 2, and this item keeps only
            // page 0; with 0 or 1 page the list is empty.
            for (int i = 1; i < Pages.Count; i++)
            {
                splitItems.Add(new ReceiptInboxItem(Pages[i], DatabaseName));
                Pages.RemoveAt(i);
                i--;
            }
            return splitItems;
        }

        public override IInboxItem SplitInboxItem(int positionToSplit)
        {
            // A position outside Pages throws; after the page is removed, the field data is
            // refreshed through PopulateFieldDataWithParsedData.
            IInboxItem splitItem = new ReceiptInboxItem(Pages[positionToSplit], DatabaseName);
            Pages.RemoveAt(positionToSplit);
            PopulateFieldDataWithParsedData();
            return splitItem;
        }

        public override string Serialize()
        {
            return Serialize(CLASS_NAME);
        }

        public override void AppendCommentData(ref IInboxItem p, object v)
        {
            // p is not used; the entry is stored by its descriptor ID, so a later entry with the
            // same ID replaces an earlier one.
            ccCommentFactory.CommentDataEntry tmpCommentDataEntry = DeserializeCommentDataEntry((string)v);
            CommentData[tmpCommentDataEntry.DescriptorId] = tmpCommentDataEntry.Comment;
        }
        
        ccCommentFactory.CommentDataEntry DeserializeCommentDataEntry(string xml)
        {
            ccCommentFactory.CommentDataEntry tempComment = new ccCommentFactory.CommentDataEntry();
            short descriptorId = 0;
            // The first pass reads only the descriptor ID, which is needed before the right
            // comment object can be created.
            using (CustomXmlReader<ccCommentFactory.CommentDataEntry> reader = new CustomXmlReader<ccCommentFactory.CommentDataEntry>(tempComment, xml))
            {
                reader.SetupRead<short>(DESCRIPTORID, delegate(ref ccCommentFactory.CommentDataEntry p, object v) { descriptorId = (short)v; });
                reader.DoReads();

                tempComment.DescriptorId = descriptorId;
            }

            string sFieldValue = GetFieldValue(descriptorId);
            // The comment is built for the receipt object type with the item's current field value
            // for that descriptor.
            tempComment.Comment = ccCommentFactory.getComment(enumObjectTypes.ElRec, descriptorId, sFieldValue, null);


            // A second pass over the same XML lets the new comment register its own reads before
            // DoReads runs; the descriptor read is registered again alongside them.
            using (CustomXmlReader<ccCommentFactory.CommentDataEntry> reader = new CustomXmlReader<ccCommentFactory.CommentDataEntry>(tempComment, xml))
            {
                reader.SetupRead<short>(DESCRIPTORID, delegate(ref ccCommentFactory.CommentDataEntry p, object v) { descriptorId = (short)v; });
                tempComment.Comment.ReadCommentDataFromXml(reader);
                reader.DoReads();
            }

            return tempComment;
        }

        string GetFieldValue(short descriptorId)
        {
            string sFieldValue = "";
            if (FieldData.ContainsKey(descriptorId))
            {
                // Expense category and tax schedule fields store a list item ID as text, which is
                // parsed and replaced with that list item's value; other fields are returned as
                // stored.
                if (descriptorId == ccObjectManager.getGridDescriptorManager(enumObjectTypes.ElRec).GetDescriptor(enumObjectTypes.ExpenseCategoryId.ToString()).DescriptorId)
                {
                    sFieldValue = ccObjectManager.getListManager().getList(enumObjectTypes.ExpenseCategoryId).GetItemById(int.Parse(FieldData[descriptorId])).ItemValue;
                }
                else if (descriptorId == ccObjectManager.getGridDescriptorManager(enumObjectTypes.ElRec).GetDescriptor(enumObjectTypes.TaxScheduleId.ToString()).DescriptorId)
                {
                    sFieldValue = ccObjectManager.getListManager().getList(enumObjectTypes.TaxScheduleId).GetItemById(int.Parse(FieldData[descriptorId])).ItemValue;
                }
                else
                {
                    sFieldValue = FieldData[descriptorId];
                }
            }
            return sFieldValue;
        }

        protected override void SerializeCommentData(CustomXmlWriter parentWriter)
        {
            using (CustomXmlWriter commentDataEntryWriter = new CustomXmlWriter(parentWriter))
            {
                // Each entry becomes a COMMENTDATA element holding the descriptor ID followed by
                // the comment's own data, the layout that DeserializeCommentDataEntry reads back.
                foreach (KeyValuePair<short, acComment> commentData in CommentData)
                {
                    acComment comment = commentData.Value;
                    commentDataEntryWriter.WriteStartElement(COMMENTDATA);
                    commentDataEntryWriter.WriteElement<short>(DESCRIPTORID, comment.DescriptorID);
                    comment.WriteCommentDataToXml(commentDataEntryWriter);
                    commentDataEntryWriter.End();
                }
            }
        }
        
        #endregion
    }
}
