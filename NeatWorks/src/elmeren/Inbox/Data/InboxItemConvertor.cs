/*
 * Files an inbox item as a real document: the item creates its new document, its field values and
 * comments are copied onto the document's line item, and then, inside one database transaction,
 * its page images are linked to the document and the data rows are filled. A failure rolls the
 * transaction back and rethrows; on success the document's image manager is disposed. Only pages
 * held in database storage are supported.
 */
using System;
using System.Collections.Generic;
using System.Data;
using com.elmeren.documents;
using com.elmeren.documents.image;
using com.elmeren.documents.lineitem;
using com.elmeren.documents.lineitem.comment;
using com.elmeren.utilities;
using MiraTro.Components.Database;
using MiraTro.Components.Scanning;
using com.elmeren.gui.forms;

namespace ElmeRen.Inbox.Data
{
    internal class InboxItemConvertor
    {
        public static acNRBase Convert(IInboxItem item, ccID destinationFolderId)
        {
            // The item chooses the document class and container; destinationFolderId is passed
            // through as the container ID.
            acDocument lineItem = item.GetNewDocument(destinationFolderId);

            return Convert(item, lineItem);
        }

        private static acDocument Convert(IInboxItem inboxItem, acDocument item)
        {
            acLineItem lineItem = item.getLineItem();

            // We should really avoid passing out the entire line item here and just perform
            // higher level operations
            DescriptorToObjectMapper.MapValues(lineItem, inboxItem.FieldData);
            MapComments(lineItem, inboxItem.CommentData);

            try
            {
                // If one of our database calls fails the db transaction might not commit, so an automatic
                // rollback is not possible.  Instead, throw the mdiParent.HandleRollBack event so it can revert
                // all of the NI state.  This is not a problem with receipts because the container also commits
                // a transaction itself.
                DBConnection.StartTransaction(new TransactionRollbackDelegate(MDIParent.HandleRollbackWithClearGrids));
                
                var doc = item as IDocumentWithImage;

                // Only documents that carry images get the pages attached; others go straight to
                // row population.
                if (doc != null)
                    AddImagesToDocument(doc, inboxItem.Pages);

                lineItem.TableDataRow.populateDataRow(item);
                lineItem.TableDataRow.populateDataRow(lineItem);

                DBConnection.CommitCurrentTransaction();
                
            }
            catch (Exception)
            {
                // After rollback the exception is rethrown with its original stack, so the caller
                // still sees the failure.
                DBConnection.RollBackCurrentTransaction();

                throw;
            }

            // If we have succeeded we clean up the data structures that NI created
            var imageDoc = item as IDocumentWithImage;
            if (imageDoc != null)
                imageDoc.DocumentImageManager.Dispose();

            return item;
        }

        private static void MapComments(acLineItem item, Dictionary<short, acComment> data)
        {
            foreach (var entry in data)
            {
                var comment = entry.Value;
                // Each comment is pointed at the line item's ID before being added, so it is
                // stored against this line item.
                comment.LineItemID = item.ID;
                item.CommentList.Add(comment);
                item.AddEventHandlerandDrawRedTriangleForComment(comment);
            }
        }

        private static void AddImagesToDocument(IDocumentWithImage doc, IEnumerable<IQuickScanPage> pages)
        {
            // Image positions start at 1 and follow page order; UpdateDocIdOnImageInDatabase
            // rejects 0.
            int imageId = 1;
            ccDocumentImageManager imageManager = doc.DocumentImageManager;

            foreach (IQuickScanPage page in pages)
            {
                if (page.ImageStorageType == typeof (PageDatabaseStorage))
                {
                    // The page's stored image record, found by its location, is linked to this
                    // document at the current position together with its OCR text.
                    UpdateDocIdOnImageInDatabase(doc.ID.ToString(), page.ImageStorageLocation, page.OcrText, imageId);

                    using (var imageData = new ccImageData(new ccID(page.ImageStorageLocation), enumObjectTypes.ExpenseReport))
                    {
                        // Clearing the dirty bit keeps the image manager from treating this
                        // freshly loaded image as changed.
                        imageData.DirtyEvents.ClearDirtyBit();
                        imageManager.getImageList().Add(imageData);
                    }
                    // Detaching comes only after the image has been linked and added to the
                    // document's image list.
                    page.DetachImageData();
                }
                else
                {
                    throw new NotImplementedException("Non database storage not yet implemented.");
                }
                imageId++;
            }
        }

        private static void UpdateDocIdOnImageInDatabase(string docId, string imageId, string ocrText, int imagePosition)
        {
            // Missing IDs or position 0 are rejected before any database call.
            if (String.IsNullOrEmpty(docId) || String.IsNullOrEmpty(imageId) || imagePosition == 0)
                throw new ArgumentNullException();

            var command = new NeatCommand("DBPSP_UpdateImageLocation", DBConnection.GetConnection());
            command.Parameters.Add("@DocId", SqlDbType.UniqueIdentifier).Value = docId;
            command.Parameters.Add("@ImageId", SqlDbType.UniqueIdentifier).Value = imageId;
            command.Parameters.Add("@ImagePosition", SqlDbType.Int).Value = imagePosition;
            command.Parameters.Add("@OcrText", SqlDbType.NText).Value = ocrText;
            command.ExecuteNonQuery();
        }
    }
}
