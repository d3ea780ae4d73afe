/*
 * Checks rules of the model layer directly, with no window: dirty marking and saving, reading a
 * folder back, an Inbox item's XML round trip, soft and hard delete with restore, and seed data
 * the code asks for. The constructor gives each test a fresh database and a new user through
 * TestSession, and the assembly attribute below turns off parallel runs, because the session, the
 * object manager and the caches are static and shared. NewFolderWithReceipt and GridRows are
 * internal and are also used by InboxJobTests.
 */
using System;
using System.Linq;
using com.elmeren.containers;
using com.elmeren.database.utilities;
using com.elmeren.documents;
using com.elmeren.documents.lineitem;
using com.elmeren.documents.lineitem.comment;
using com.elmeren.state;
using com.elmeren.utilities;
using MiraTro.Components.Database;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Inbox.Tests
{
    /// <summary>
    /// Rules of the model: a change marks an object dirty and a save cleans it; an Inbox item
    /// comes back from its XML as it was; a deleted receipt goes to the recycle bin (its row
    /// stays, flagged) and comes back on restore; the seed rows the code names (expense categories
    /// with comment panels of their own, form tips) are there.
    /// </summary>
    public class ModelRuleTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own database files and
        /// starts with empty caches.
        /// </summary>
        public ModelRuleTests()
        {
            TestSession.FreshDatabaseWithNewUser();
        }

        /// <summary>
        /// Creates the receipt through the folder and sets its total before the single save, so one
        /// folder save stores both the folder and the receipt.
        /// </summary>
        internal static ccExpenseReport NewFolderWithReceipt(string name, decimal amount, out ccElRec receipt)
        {
            ccExpenseReport folder = new ccExpenseReport(enumObjectTypes.ExpenseReport);
            folder.ERName = name;
            receipt = (ccElRec)folder.createDocument();
            ((ccElRecLineItem)receipt.getLineItem()).TotalAmount = amount;
            folder.save();
            return folder;
        }

        private static object Scalar(string sql)
        {
            return DatabaseCalls.ExecuteScalar(sql, null, null);
        }

        [Fact]
        public void AChangeMakesAFolderDirtyAndSavingCleansIt()
        {
            ccExpenseReport folder = new ccExpenseReport(enumObjectTypes.ExpenseReport);
            folder.save();
            // The dirty bit is cleared by hand after the first save, so the checks below start
            // from a known clean state.
            folder.DirtyEvents.ClearDirtyBit();
            Assert.False(folder.DirtyEvents.getDirtyBitStatus());

            folder.ERName = "Trip to Boston";
            Assert.True(folder.DirtyEvents.getDirtyBitStatus());

            folder.save();
            Assert.False(folder.DirtyEvents.getDirtyBitStatus());

            // Setting the same value again is no change.
            folder.ERName = "Trip to Boston";
            // Assigning the value it already has must not set the bit again; only a real change
            // counts.
            Assert.False(folder.DirtyEvents.getDirtyBitStatus());
        }

        [Fact]
        public void AReceiptChangeMakesItsFolderDirty()
        {
            ccElRec receipt;
            ccExpenseReport folder = NewFolderWithReceipt("Office", 12.50m, out receipt);
            Assert.False(folder.DirtyEvents.getDirtyBitStatus());

            ((ccElRecLineItem)receipt.getLineItem()).TotalAmount = 13.75m;

            Assert.True(folder.DirtyEvents.getDirtyBitStatus());
            folder.save();
            // The amount is read from the table, so the test checks that the folder save actually
            // wrote the receipt's new total.
            Assert.Equal(13.75m, Convert.ToDecimal(Scalar("SELECT TotalAmount FROM FinancialDocLineItem WHERE FinancialDocId = '" + receipt.ID + "'")));
        }

        [Fact]
        public void ASavedFolderIsReadBackWithItsReceipts()
        {
            ccElRec receipt;
            ccExpenseReport folder = NewFolderWithReceipt("Conference", 18.89m, out receipt);
            // Clearing the cache makes the constructor read the folder from the database instead
            // of returning the object still held in memory.
            ccObjectManager.getDataCache(enumObjectTypes.ExpenseReport).clearCache();

            ccExpenseReport reread = new ccExpenseReport(folder.ID, enumObjectTypes.ExpenseReport);

            Assert.Equal("Conference", reread.ERName);
            ccElRec rereadReceipt = (ccElRec)reread.getDocument(receipt.ID);
            Assert.NotNull(rereadReceipt);
            Assert.Equal(18.89m, ((ccElRecLineItem)rereadReceipt.getLineItem()).TotalAmount);
        }

        internal static int GridRows(enumObjectTypes type, ccID id)
        {
            // Counts the rows of the grid's data table whose row-id column holds this ID as text;
            // 0 if none have been loaded yet.
            return com.elmeren.gui.utilities.ccGridManager.getDataTable(type).Rows.Cast<System.Data.DataRow>()
                .Count(r => id.ToString().Equals(r[SystemColumnNames.NR_ROW_ID_STRING]));
        }

        [Fact]
        public void ADocumentFiledIntoAStoredFolderLeavesTheFoldersDocumentsOutOfTheGridWhileTheScreenIsUnopened()
        {
            ccDigitalDocContainer folder = new ccDigitalDocContainer();
            acDocument document = folder.createDocument();
            folder.save();
            int rowsBefore = GridRows(enumObjectTypes.DigitalDoc, document.ID);

            // As in the receipt case, a new document for a stored folder must not load the
            // folder's existing documents into the grid of a screen not yet opened.
            new ElmeRen.Inbox.Data.DocumentInboxItem().GetNewDocument(folder.ID);

            Assert.Equal(rowsBefore, GridRows(enumObjectTypes.DigitalDoc, document.ID));
        }

        [Fact]
        public void AnInboxItemComesBackFromItsXmlAsItWas()
        {
            // The bytes of a file shipped with the tests serve as page data; any bytes work, since
            // they are compared byte for byte after the round trip.
            byte[] image = System.IO.File.ReadAllBytes(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema", "imagedb.sql"));
            var item = new ElmeRen.Inbox.Data.ReceiptInboxItem();
            var page = new MiraTro.Components.Scanning.QuickScanPage(new MiraTro.Components.Scanning.PageDatabaseStorage(item.DatabaseName));
            page.ImageData = image;
            page.OcrText = "TOTAL 18.89";
            item.Pages.Add(page);
            item.FieldData[34] = "18.89";
            item.FieldData[35] = "3/14/2024";
            var vendorNote = new com.elmeren.documents.lineitem.comment.ccVendorComment(null, false);
            vendorNote.Street = "123 Main St";
            vendorNote.StateId = -820;
            // A comment object is included so the round trip must also restore a typed value with
            // its own fields, not just strings.
            item.CommentData[32] = vendorNote;

            var reread = ElmeRen.Inbox.Data.BaseInboxItem.Deserialize(item.Serialize());

            Assert.Equal(item.ID, reread.ID);
            Assert.Equal(PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType.Receipt, reread.DocumentType);
            // FieldData is compared as a whole, so a key that is missing or added after reading
            // back fails too.
            Assert.Equal(item.FieldData, reread.FieldData);
            var rereadNote = (com.elmeren.documents.lineitem.comment.ccVendorComment)reread.CommentData[32];
            Assert.Equal("123 Main St", rereadNote.Street);
            Assert.Equal(-820, rereadNote.StateId);
            Assert.Equal("TOTAL 18.89", reread.Pages.Single().OcrText);
            Assert.Equal(image, reread.Pages.Single().ImageData);
        }

        [Fact]
        public void ADeletedReceiptIsKeptFlaggedAndComesBackOnRestore()
        {
            ccElRec receipt;
            ccExpenseReport folder = NewFolderWithReceipt("Lunches", 9.99m, out receipt);
            string deletedFlag = "SELECT Deleted FROM FinancialDoc WHERE FinancialDocId = '" + receipt.ID + "'";

            // false asks for a soft delete: the row stays and is flagged, and the document moves
            // to the folder's deleted list.
            folder.deleteDocument(receipt.ID, false);
            folder.save();

            Assert.True(Convert.ToBoolean(Scalar(deletedFlag)));
            Assert.Contains(receipt.ID, folder.getAllDeletedDocuments().Cast<acDocument>().Select(d => d.ID));
            Assert.DoesNotContain(receipt.ID, folder.VisibleDocumentIDs);

            // The flag is read again straight after restore, without saving the folder, so restore
            // must write the change itself.
            receipt.restore();
            Assert.False(Convert.ToBoolean(Scalar(deletedFlag)));
        }

        [Fact]
        public void AHardDeleteRemovesTheRow()
        {
            ccElRec receipt;
            ccExpenseReport folder = NewFolderWithReceipt("Taxi", 31m, out receipt);

            // true asks for a hard delete, so after saving, the row must be gone and not just
            // flagged.
            folder.deleteDocument(receipt.ID, true);
            folder.save();

            Assert.Equal(0, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM FinancialDoc WHERE FinancialDocId = '" + receipt.ID + "'")));
        }

        [Fact]
        public void AnExpenseCategoryWithAPanelOfItsOwnGetsItsComment()
        {
            // For this category the factory must return the specialised lodging comment rather
            // than a general one.
            Assert.IsType<ccLodgingComment>(ccCommentFactory.getComment(enumObjectTypes.ElRec, 33, "Lodging", null));
        }

        [Fact]
        public void EveryFormTipTheCodeAsksForIsThere()
        {
            string[] names =
            {
                "RECEIPT_INSPECTOR", "DOCUMENT_INSPECTOR", "BUSINESSCARD_INSPECTOR", "RECLASSIFICATION", "SAVE_VENDOR_NAME_INFO",
                "PAYMENT_TYPE_CC_DIGITS", "TAX_CATEGORY_INFO", "SENT_TO_RECEIVED_FROM", "MULTIPLE_ITEM_DELETION", "ARCHIVING",
                "PDF_EXPORT", "VIEW_TAX_REPORT_RECEIPTS", "EDITING_CRITERIA", "ER_PROFILE_LISTS", "IMPORT_VCARD", "EXPORT_VCARD"
            };

            // Collects the names with no tip, so a failure reports exactly which tips are missing.
            Assert.Empty(names.Where(n => ccObjectManager.getFormTipManager().getFormTipByFormName(n) == null));
        }
    }
}
