/*
 * Inbox item for a scanned business card; every constructor marks it as a business-card document,
 * and it becomes a contact when filed. GetNewDocument creates the contact, through the open
 * contact manager screen when there is one, and points its line item at this item's database.
 * Splitting moves pages into new single-page business-card items, and comment data is read and
 * written as one XML element per descriptor ID.
 */
using System;
using System.Collections.Generic;
using com.elmeren.containers;
using com.elmeren.documents;
using com.elmeren.documents.lineitem;
using com.elmeren.utilities;
using PeltaBex.SynoNix.SDK.Interop;
using MiraTro.Components.IO;
using MiraTro.Components.Scanning;
using com.elmeren.documents.lineitem.comment;
using com.elmeren.state;
using com.elmeren.utilities.interfaces;

namespace ElmeRen.Inbox.Data
{
    [Serializable]
	internal class BusinessCardInboxItem : BaseInboxItem
	{
	    public const string CLASS_NAME = "BusinessCardInboxItem";

        public BusinessCardInboxItem()
		{
		    DocumentType = WorkflowDocumentType.WFDocTypeBusinessCard;
		}

		public BusinessCardInboxItem(string databaseName) : base(databaseName)
		{
		    DocumentType = WorkflowDocumentType.WFDocTypeBusinessCard;
		}

		public BusinessCardInboxItem(IQuickScanItem quickScanItem)
			: base(quickScanItem)
		{
		    DocumentType = WorkflowDocumentType.WFDocTypeBusinessCard;
		}

	    public BusinessCardInboxItem(IInboxItem oldItem) : base(oldItem, WorkflowDocumentType.WFDocTypeBusinessCard)
	    {
	    }

        public BusinessCardInboxItem(IQuickScanPage quickScanPage, string databaseName)
			: base(quickScanPage, WorkflowDocumentType.WFDocTypeBusinessCard, databaseName)
		{
		}

		public override acDocument GetNewDocument(ccID oContainerID)
		{
			ccContact oContact;

			if (ccObjectManager.HasManagerScreenBeenOpened(enumObjectTypes.ContactManagerScreen))
			{
				oContact = (ccContact)((IManagerScreen)ccObjectManager.GetManagerScreen(enumObjectTypes.ContactManagerScreen)).CreateDocument();
			}
			else
			{
				oContact = new ccContact();
			}
            ((ccContactLineItem)oContact.getLineItem()).DatabaseName = DatabaseName;

            return oContact;
		}

		public override List<IInboxItem> SplitInboxItem()
		{
			List<IInboxItem> newItems = new List<IInboxItem>();

			// Remove all pages after the first
			for (int nCurrentPage = 1; nCurrentPage < Pages.Count; nCurrentPage++)
			{
                newItems.Add(new BusinessCardInboxItem(Pages[nCurrentPage], DatabaseName));
                // Removing the page shifts the next one down to index 1, and the decrement cancels
                // the loop's increment, so each pass takes index 1 until one page is left; with
                // three pages, pages 2 and 3 become two new items.
                Pages.RemoveAt(nCurrentPage--);
			}

			return newItems;
		}

        public override IInboxItem SplitInboxItem(int positionToSplit)
        {
            IInboxItem item = new BusinessCardInboxItem(Pages[positionToSplit], DatabaseName);
            Pages.RemoveAt(positionToSplit);
            // Refreshes field data from parsed data because the page list has just changed.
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
            // Keyed by descriptor ID, so a second comment for the same field replaces the first.
            CommentData[entry.DescriptorId] = entry.Comment;
	    }
        
	    private ccCommentFactory.CommentDataEntry DeserializeCommentDataEntry(string xml)
	    {
            ccCommentFactory.CommentDataEntry commentDataEntry = new ccCommentFactory.CommentDataEntry();
            using (CustomXmlReader<ccCommentFactory.CommentDataEntry> reader = new CustomXmlReader<ccCommentFactory.CommentDataEntry>(commentDataEntry, xml))
            {
                ccContactComment data = new ccContactComment(enumObjectTypes.ContactComment);
                commentDataEntry.Comment = data;
                data.ReadCommentDataFromXml(reader);
				reader.DoReads();
                // DescriptorId is copied only after DoReads has run, so it reflects the values
                // read from the XML.
                commentDataEntry.DescriptorId = data.DescriptorID;
            }
            return commentDataEntry;
	    }

	    protected override void SerializeCommentData(CustomXmlWriter parentWriter)
	    {
            // With no comments no nested writer is created, so nothing is written.
            if(CommentData.Count > 0)
            using (CustomXmlWriter writer = new CustomXmlWriter(parentWriter))
            {
	            foreach(KeyValuePair<short, acComment> entry in CommentData)
	            {
	                acComment comment = entry.Value;
                    writer.WriteStartElement(COMMENTDATA);
                    comment.WriteCommentDataToXml(writer);
	                writer.End();
                }
            }
	    }
	}
}
