/*
 * Runs the Inbox jobs end to end against the running main window that the shared InboxFixture
 * provides: import, inspect and correct, combine and separate, make a folder, file into it, and
 * delete. Each test imports its own item, drives the bin through its buttons, dialogs or private
 * handlers, and then checks three places: the item in memory, the row the persister or a SQL query
 * reads back, and the error log. Modal dialogs are answered by handlers set up with Dialogs.Answer
 * before the action that opens them. Because the fixture is shared through the "Inbox" collection,
 * tests find each other's items and folders in the database, so they look items up by ID.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using com.elmeren.containers;
using com.elmeren.documents;
using com.elmeren.gui.forms;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;
using ElmeRen.Inbox.Controls;
using ElmeRen.Inbox.Data;
using ElmeRen.Inbox.Data.Persistence;
using ElmeRen.Inbox.Verification;
using MiraTro.Components.Database;
using PeltaBex.SynoNix.SDK.Interop;
using UI.Tests;
using Xunit;

namespace Inbox.Tests
{
    /// <summary>
    /// The jobs of the Inbox, done as the user does them in the main window: import, check and
    /// correct, combine and separate, make a folder, file, delete.
    /// </summary>
    [Collection("Inbox")]
    public class InboxJobTests
    {
        private readonly InboxFixture _app;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with the Inbox tab
        /// opened on the shared fixture.
        /// </summary>
        public InboxJobTests(InboxFixture app)
        {
            _app = app;
            _app.OpenModule("tabInbox");
        }

        /// <summary>
        /// Runs the query on the connection the program already holds, so the tests see what the
        /// program itself wrote.
        /// </summary>
        private static object Scalar(string sql)
        {
            return DatabaseCalls.ExecuteScalar(sql, null, null);
        }

        /// <summary>
        /// Reads every item back through the persister and picks this one by ID, which shows what
        /// was stored rather than the object kept in memory; Single throws if the item was not
        /// stored.
        /// </summary>
        private static IInboxItem Reloaded(IInboxItem item)
        {
            return new InboxItemSQLPersister().LoadAllInboxItems().Single(i => i.ID == item.ID);
        }

        [Fact]
        public void ImportedReceiptShowsInTheReceiptBinWithItsFieldsRead()
        {
            // Import returns once the item is in the bin with its fields read, so the asserts
            // below can read FieldData directly.
            IInboxItem receipt = _app.Import(_app.ReceiptImage(), WorkflowDocumentType.Receipt);
            InboxFixture.Screenshot("1-receipt-imported", _app.Main);

            Assert.Equal(18.89m, decimal.Parse(receipt.FieldData[34]));
            Assert.Equal(new DateTime(2024, 3, 14), DateTime.Parse(receipt.FieldData[35]).Date);
            // Field 36 holds a list item ID as text, not the text itself; it is looked up in the
            // payment type list to compare the shown value.
            Assert.Equal("Visa", ccObjectManager.getListManager().getList(enumObjectTypes.PaymentTypeId).GetItemById(int.Parse(receipt.FieldData[36])).ItemValue);
            Assert.Contains("TOTAL", receipt.Pages[0].OcrText);
            Assert.NotNull(receipt.Pages[0].ImageData);
        }

        [Fact]
        public void ImportedBusinessCardShowsInTheCardBinWithItsFieldsRead()
        {
            IInboxItem card = _app.Import(_app.CardImage(), WorkflowDocumentType.BusinessCard);
            InboxFixture.Screenshot("2-card-imported", _app.Main);

            Assert.Equal("Jane", card.FieldData[94]);
            Assert.Equal("Smith", card.FieldData[96]);
            Assert.Equal("Acme Widgets Inc.", card.FieldData[100]);
            Assert.Equal("jane.smith@acmewidgets.com", card.FieldData[107]);
        }

        [Fact]
        public void ImportedTwoPagePdfShowsInTheDocumentBinAsOneItem()
        {
            IInboxItem letter = _app.Import(_app.LetterPdf(), WorkflowDocumentType.Document);
            InboxFixture.Screenshot("3-document-imported", _app.Main);

            Assert.Equal(2, letter.Pages.Count);
            Assert.Contains("Dear", letter.Pages[0].OcrText);
            Assert.Equal(2, Reloaded(letter).Pages.Count);
        }

        [Fact]
        public void TheInspectorOpensOnAReceiptAtItsFirstFieldAndClosesWithoutError()
        {
            IInboxItem receipt = _app.Import(_app.ReceiptImage(), WorkflowDocumentType.Receipt);
            IInboxItemBin bin = _app.Bin(WorkflowDocumentType.Receipt);
            // The log text taken before the action serves as a baseline: if the string is
            // unchanged afterwards, the action logged no error.
            string errorsBefore = TestSession.NewErrors();
            short focused = -1;

            // The handler answers the inspector that the invoked click opens, reads which
            // descriptor got the focus, and closes the form so the modal call can return.
            using (Dialogs.Answer(f => f is DocumentInspectorForm, f =>
            {
                // the field the inspector gives the focus to gets it (the window system's part)
                var viewer = (GridDescriptorViewer)Dialogs.Field(f, "gridDescriptorViewer");
                // In the test the window system does not move the focus, so the viewer's private
                // GotFocus handler is invoked with the control it chose as first available, just
                // as a real focus change would call it.
                viewer.GetType().GetMethod("control_GotFocus", BindingFlags.Instance | BindingFlags.NonPublic)
                      .Invoke(viewer, new[] { Dialogs.Field(viewer, "_firstAvailableControlToFocus"), EventArgs.Empty });
                focused = (short)Dialogs.Field(f, "_currentGridDescriptorViewerDescriptorId");
                f.Close();
            }))
            {
                // Invokes the bin's private handler with the item's ID, which is what clicking the
                // inspector button on a thumbnail does.
                bin.GetType().GetMethod("itemContainer_InboxItemInspectorClick", BindingFlags.Instance | BindingFlags.NonPublic)
                   .Invoke(bin, new object[] { receipt.ID });
            }

            // A focus of -1 would mean the handler never ran; 35 is the descriptor that the
            // inspector must choose first for a receipt.
            Assert.Equal(35, focused);
            Assert.Equal(errorsBefore, TestSession.NewErrors());
        }

        [Fact]
        public void TheInspectorShowsTheReceiptsImageEachTimeItOpens()
        {
            IInboxItem receipt = _app.Import(_app.ReceiptImage(), WorkflowDocumentType.Receipt);
            IInboxItemBin bin = _app.Bin(WorkflowDocumentType.Receipt);
            var paperShown = new System.Collections.Generic.List<double>();

            // The inspector is opened twice so that a second opening of the same item must show
            // the image too, not only the first.
            for (int opening = 0; opening < 2; opening++)
                using (Dialogs.Answer(f => f is DocumentInspectorForm, f =>
                {
                    // Waits until no form tip is open, since a tip drawn over the picture box
                    // would spoil the screen capture; Pump then lets the image finish painting.
                    InboxFixture.WaitFor(() => !Application.OpenForms.OfType<com.elmeren.gui.forms.tips.ccFormTipForm>().Any(), 10);
                    InboxFixture.Pump();
                    // what the screen shows where the picture box is: the receipt's white paper
                    var picture = (Control)Dialogs.Field(Dialogs.Field(Dialogs.Field(f, "neatImageViewer"), "neatPictureBox"), "imagePictureBox");
                    // Copies the screen pixels under the picture box, so the test measures what is
                    // actually drawn rather than the Image property.
                    using (var shot = new Bitmap(picture.Width, picture.Height))
                    {
                        using (Graphics g = Graphics.FromImage(shot))
                            g.CopyFromScreen(picture.PointToScreen(Point.Empty), Point.Empty, picture.Size);
                        int white = 0;
                        for (int x = 0; x < shot.Width; x++)
                            for (int y = 0; y < shot.Height; y++)
                                if (shot.GetPixel(x, y).GetBrightness() > 0.95f) white++;
                        // Keeps the share of near-white pixels; for a 400×300 box, 40,000 bright
                        // pixels give 0.33, which passes the 0.25 bar below.
                        paperShown.Add((double)white / (shot.Width * shot.Height));
                    }
                    InboxFixture.Screenshot("4-inspector-opening-" + (opening + 1));
                    f.Close();
                }))
                {
                    bin.GetType().GetMethod("itemContainer_InboxItemInspectorClick", BindingFlags.Instance | BindingFlags.NonPublic)
                       .Invoke(bin, new object[] { receipt.ID });
                }

            Assert.All(paperShown, part => Assert.True(part > 0.25, "the receipt's paper shows on " + part.ToString("P0") + " of the picture box"));
        }

        [Fact]
        public void AFieldCorrectedInTheInspectorIsKept()
        {
            IInboxItem receipt = _app.Import(_app.ReceiptImage(), WorkflowDocumentType.Receipt);
            IInboxItemBin bin = _app.Bin(WorkflowDocumentType.Receipt);

            using (Dialogs.Answer(f => f is DocumentInspectorForm, f =>
            {
                var viewer = (GridDescriptorViewer)Dialogs.Field(f, "gridDescriptorViewer");
                // Typing into the descriptor control is enough to change the item: no save button
                // is pressed before the form is closed.
                viewer.GetDescriptorControl(enumObjectTypes.ElRec, 34).Text = "21.50";
                InboxFixture.Screenshot("4-inspector-corrected");
                f.Close();
            }))
            {
                bin.GetType().GetMethod("itemContainer_InboxItemInspectorClick", BindingFlags.Instance | BindingFlags.NonPublic)
                   .Invoke(bin, new object[] { receipt.ID });
            }

            // The first assert checks the object in memory, the second the stored row, so a
            // correction kept only on screen or only in memory fails.
            Assert.Equal(21.50m, decimal.Parse(receipt.FieldData[34]));
            Assert.Equal(21.50m, decimal.Parse(Reloaded(receipt).FieldData[34]));
        }

        [Fact]
        public void TwoItemsCombinedAndSeparatedAgain()
        {
            IInboxItem first = _app.Import(_app.ReceiptImage(), WorkflowDocumentType.Receipt);
            IInboxItem second = _app.Import(_app.ReceiptImage(), WorkflowDocumentType.Receipt);
            IInboxItemBin bin = _app.Bin(WorkflowDocumentType.Receipt);

            // CombineItems works on the selection, so both items must be selected first; the pages
            // of the second move into the first.
            _app.Select(bin, first, second);
            bin.CombineItems();
            InboxFixture.Pump();
            InboxFixture.Screenshot("5-combined", _app.Main);

            Assert.Equal(2, first.Pages.Count);
            Assert.Null(InboxItemManager.Instance.GetInboxItem(second.ID));
            Assert.Null(bin.GetThumbnailContainerForItem(second.ID));

            // The IDs before separating are kept, so the item that SeparateItems makes can be
            // found as the one ID not in this list; Single throws if there is none or more than
            // one.
            var before = bin.Items.Select(c => c.InboxItemID).ToList();
            _app.Select(bin, first);
            bin.SeparateItems();
            InboxFixture.Pump();

            Assert.Single(first.Pages);
            Guid separatedID = bin.Items.Select(c => c.InboxItemID).Single(id => !before.Contains(id));
            Assert.Single(InboxItemManager.Instance.GetInboxItem(separatedID).Pages);
            Assert.Single(new InboxItemSQLPersister().LoadAllInboxItems().Single(i => i.ID == separatedID).Pages);
        }

        /// <summary>
        /// The bin's "new folder" dialog, answered with the name (none given: the user presses
        /// Save with the name empty first); returns the refusal shown for the empty name.
        /// </summary>
        private string MakeFolder(IInboxItemBin bin, enumObjectTypes folderType, short nameDescriptorId, string name)
        {
            // The folder picker is a private field of the bin; its SelectedFolderInfo afterwards
            // shows which folder filing will use.
            var folders = (FolderSelectionControl)Dialogs.Field(bin, "folderSelectionControl");
            string refusal = null;
            // The message box handler records the refusal text and closes the box, so the
            // empty-name save can return to the form.
            using (Dialogs.Answer(Dialogs.IsMessageBox, f => { refusal = Dialogs.MessageText(f); f.Close(); }))
            using (Dialogs.Answer(f => f is global::Inbox.Forms.FolderCreationForm, f =>
            {
                var viewer = (GridDescriptorViewer)Dialogs.Field(f, "gridDescriptorViewer");
                var save = (Button)Dialogs.Field(f, "saveButton");
                // The name is cleared and saved first, to draw the refusal, then the real name is
                // typed and saved again; the same form stays open between the two clicks.
                viewer.GetDescriptorControl(folderType, nameDescriptorId).Text = "";
                save.PerformClick();
                // If no refusal appears in time, the name is still typed and null is returned,
                // which fails the asserts of a caller that expects a refusal.
                InboxFixture.WaitFor(() => refusal != null, 10);
                viewer.GetDescriptorControl(folderType, nameDescriptorId).Text = name;
                InboxFixture.Screenshot("6-new-folder-" + folderType);
                save.PerformClick();
            }))
            {
                folders.PromptUserForNewFolder();
            }
            // A folder must be selected after saving, or the filing that follows would have
            // nowhere to go.
            Assert.NotNull(folders.SelectedFolderInfo);
            return refusal;
        }

        private void FileSelected(IInboxItemBin bin, IInboxItem item)
        {
            // The log baseline is taken before filing, so only errors that the filing writes
            // change the comparison at the end.
            string logged = TestSession.NewErrors();
            _app.Select(bin, item);
            ((Button)Dialogs.Field(bin, "fileSelectedButton")).PerformClick();
            // Filing finishes asynchronously, so the test polls until the manager no longer knows
            // the item; the failure message carries the log written so far.
            Assert.True(InboxFixture.WaitFor(() => InboxItemManager.Instance.GetInboxItem(item.ID) == null, 60), "not filed; logged: " + TestSession.NewErrors());
            Assert.Null(bin.GetThumbnailContainerForItem(item.ID));
            // filing (which keeps the keyword index) logs no error
            Assert.Equal(logged, TestSession.NewErrors());
        }

        private static System.Data.DataRow[] Rows(com.elmeren.datamodel.ccDataView view)
        {
            // Turns a data view into a row array so that Assert.Contains can test its rows with a
            // predicate.
            return Enumerable.Range(0, view.Count).Select(i => view[i].Row).ToArray();
        }

        [Fact]
        public void AFolderMadeFromTheInboxNeedsAName()
        {
            string refusal = MakeFolder(_app.Bin(WorkflowDocumentType.Receipt), enumObjectTypes.ExpenseReport, 175, "Trip to Boston");

            Assert.Contains("Folder Name", refusal);
            // Exactly one row proves that the empty name made no row of its own and the second
            // save made one.
            Assert.Equal(1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM FinancialContainer WHERE ERName = 'Trip to Boston'")));
        }

        [Fact]
        public void AReceiptFiledIntoAFolderShowsOnTheReceiptsScreen()
        {
            IInboxItem receipt = _app.Import(_app.ReceiptImage(), WorkflowDocumentType.Receipt);
            IInboxItemBin bin = _app.Bin(WorkflowDocumentType.Receipt);
            MakeFolder(bin, enumObjectTypes.ExpenseReport, 175, "Hardware");

            FileSelected(bin, receipt);
            _app.OpenModule("tabReceipts");
            InboxFixture.Screenshot("7-receipt-filed", _app.Main);

            var screen = (IManagerScreen)ccObjectManager.GetManagerScreen(enumObjectTypes.ExpenseReportManagerScreen);
            // The screen's container view must list the new folder and its document view the
            // receipt's total, so the receipt is shown and not only stored.
            Assert.Contains(Rows(screen.GridManager.ContainerDataView), r => "Hardware".Equals(r["ERName"]));
            Assert.Contains(Rows(screen.GridManager.DocumentDataView), r => 18.89m.Equals(r["TotalAmount"]));
            // The joins go from the line item through its document to the folder, so the stored
            // total is found under the folder named in the bin.
            Assert.Equal(18.89m, Convert.ToDecimal(Scalar("SELECT TotalAmount FROM FinancialDocLineItem INNER JOIN FinancialDoc ON FinancialDoc.FinancialDocId = FinancialDocLineItem.FinancialDocId INNER JOIN FinancialContainer ON FinancialContainer.FinancialContainerId = FinancialDoc.FinancialContainerId WHERE ERName = 'Hardware'")));
        }

        [Fact]
        public void ACardFiledIntoContactsShowsOnTheContactsScreen()
        {
            IInboxItem card = _app.Import(_app.CardImage(), WorkflowDocumentType.BusinessCard);
            // as for a new user, the keyword index is built at its first use: this filing
            typeof(MiraTro.Components.Branding.ccNameFactory).GetField("LUCENE_INDEX_FOLDER").SetValue(null, TestSession.DataFolder + "idx-card" + System.IO.Path.DirectorySeparatorChar);

            FileSelected(_app.Bin(WorkflowDocumentType.BusinessCard), card);
            _app.OpenModule("tabContacts");
            InboxFixture.Screenshot("8-card-filed", _app.Main);

            var screen = (IManagerScreen)ccObjectManager.GetManagerScreen(enumObjectTypes.ContactManagerScreen);
            Assert.Contains(Rows(screen.GridManager.ContainerDataView), r => "Smith".Equals(r["LastName"]) && "Acme Widgets Inc.".Equals(r["Company"]));
            Assert.Equal("Jane", Scalar("SELECT FirstName FROM Contact WHERE LastName = 'Smith'"));
        }

        [Fact]
        public void ADocumentFiledIntoAFolderShowsOnTheDocumentsScreen()
        {
            IInboxItem letter = _app.Import(_app.LetterPdf(), WorkflowDocumentType.Document);
            IInboxItemBin bin = _app.Bin(WorkflowDocumentType.Document);
            MakeFolder(bin, enumObjectTypes.DigitalDocContainer, 180, "Letters");

            FileSelected(bin, letter);
            _app.OpenModule("tabDocuments");
            InboxFixture.Screenshot("9-document-filed", _app.Main);

            var screen = (IManagerScreen)ccObjectManager.GetManagerScreen(enumObjectTypes.DigitalDocManagerScreen);
            Assert.Contains(Rows(screen.GridManager.ContainerDataView), r => "Letters".Equals(r["ContainerName"]));
            // Counts the image links of the documents in the folder "Letters"; the two-page PDF
            // must give one per page.
            Assert.Equal(2, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM DocImageLink INNER JOIN DigitalDoc ON DigitalDoc.DigitalDocId = DocImageLink.DocId INNER JOIN DigitalDocContainer ON DigitalDocContainer.DigitalDocContainerId = DigitalDoc.DigitalDocContainerId WHERE ContainerName = 'Letters'")));
        }

        [Fact]
        public void AReceiptFiledIntoAStoredFolderLeavesTheFoldersReceiptsOutOfTheGridWhileTheScreenIsUnopened()
        {
            ccElRec receipt;
            // The folder is made and saved through the model, not through the Inbox, so it is
            // already stored when GetNewDocument is called.
            ccExpenseReport folder = ModelRuleTests.NewFolderWithReceipt("Supplies", 5m, out receipt);
            int rowsBefore = ModelRuleTests.GridRows(enumObjectTypes.ElRec, receipt.ID);

            // Making a new document for a stored folder must not add the folder's existing
            // receipts to the grid table of a screen not yet opened, so the row count for the
            // receipt stays unchanged.
            new ReceiptInboxItem().GetNewDocument(folder.ID);

            Assert.Equal(rowsBefore, ModelRuleTests.GridRows(enumObjectTypes.ElRec, receipt.ID));
        }

        [Fact]
        public void ADeletedItemLeavesTheInbox()
        {
            IInboxItem receipt = _app.Import(_app.ReceiptImage(), WorkflowDocumentType.Receipt);
            IInboxItemBin bin = _app.Bin(WorkflowDocumentType.Receipt);
            _app.Select(bin, receipt);

            // Delete asks for confirmation; the handler answers Yes by setting the box's
            // DialogResult.
            using (Dialogs.Answer(Dialogs.IsMessageBox, f => f.DialogResult = DialogResult.Yes))
                bin.DeleteItems();

            Assert.Null(bin.GetThumbnailContainerForItem(receipt.ID));
            Assert.Null(InboxItemManager.Instance.GetInboxItem(receipt.ID));
            // The ID is put into the query as text; a count of 0 shows that the row is removed,
            // not just hidden.
            Assert.Equal(0, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM InboxItem WHERE InboxItemId = '" + receipt.ID + "'")));
        }
    }
}
