/*
 * Tests of the documents and receipts screens of the main window, all run against the one App that
 * App.Instance builds, so they share a UI thread, a database folder and the main window. Each test
 * opens its screen with App.Screen, empties its grids, and runs its body inside App.Run on the UI
 * thread, where an exception is rethrown with App.Errors appended. A modal dialog the code opens
 * is answered by App's timer: message boxes and the error dialog by App itself, any other by the
 * OnDialog handler a test sets before App.Run and resets in finally. Results are read back through
 * Scalar queries and the grids' visible row ids.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using com.elmeren.documents;
using com.elmeren.documents.image;
using com.elmeren.gui.forms;
using com.elmeren.state;
using com.elmeren.utilities;
using MiraTro.Components.Database;
using Xunit;

namespace Screens.Tests
{
    /// <summary>
    /// One test per job of the documents and receipts screens, through the screens' own menu and
    /// grid handlers in the main window; results are read back from the grids and the database.
    /// Each starts from cleared grids.
    /// </summary>
    public class FolderJobTests
    {
        /// <summary>
        /// Each use goes to App.Instance, which makes the App on first use only; every test after
        /// that reuses the same UI thread, data folder and main window.
        /// </summary>
        private static App App { get { return App.Instance; } }

        /// <summary>
        /// xUnit makes a new instance for each test, so this runs before every test.
        /// </summary>
        public FolderJobTests()
        {
            // App is shared, so Errors would otherwise still hold what earlier tests reported and
            // fail this one; Messages is not cleared and keeps every message box text answered
            // since App was made.
            App.Errors.Clear();
        }

        /// <summary>
        /// Runs a query with one named parameter on the connection from DBConnection.GetConnection
        /// and returns the first column of its first row; the tests pass a ccID as its ToString
        /// text and call this inside App.Run.
        /// </summary>
        internal static object Scalar(string sql, string name, object value)
        {
            var command = new NeatCommand(sql, DBConnection.GetConnection());
            command.Parameters.Add(Parameter.New(name, value));
            return command.ExecuteScalar();
        }

        /// <summary>Types a value into the focused row's cell, as the grid's editor posts it.</summary>
        private static void Type(com.elmeren.datamodel.ccGridView grid, string field, object value)
        {
            // The value goes to whichever row has focus, so the row must first be focused by
            // ClickNewRow or selectRowByID; typing before that writes into the row focused
            // earlier.
            grid.SetRowCellValue(grid.FocusedRowHandle, field, value);
        }

        /// <summary>
        /// Runs a "new row" command and clicks the row it added (with other rows shown, the grid
        /// keeps its focus on the row it had).
        /// </summary>
        private static ccID ClickNewRow(com.elmeren.datamodel.ccGridView grid, Action create)
        {
            // The ids shown before the command are compared with those shown after it; the first
            // id not seen before is taken as the new row.
            var before = grid.VisibleRowIDs;
            create();
            foreach (ccID id in grid.VisibleRowIDs)
            {
                if (!before.Contains(id))
                {
                    // The tests pass true here to pick one row, and pass false only after it to
                    // add a second row to the selection (as before combining and before the
                    // multi-edit dialog).
                    grid.selectRowByID(id, true);
                    return id;
                }
            }
            // Reached when the command added no visible row, so the test stops here instead of
            // typing into some other row.
            throw new Exception("no new row");
        }

        [Fact]
        public void DocumentFolderAndDocumentAreCreatedSavedAndDeleted()
        {
            // Called outside App.Run because Screen runs its own work on the UI thread; the first
            // screen opened also makes the main window, answering the first-login dialog.
            var screen = App.Screen<ccDigitalDocManagerScreen>(enumObjectTypes.DigitalDocManagerScreen);
            App.Run(() =>
            {
                // Empties both grids, so the row comparisons in ClickNewRow and the row counts see
                // only this test's rows.
                screen.ClearAllNow();
                var folders = screen.GridManager.ContainerGridView;
                var documents = screen.GridManager.DocumentGridView;
                // The folder row is clicked first, so it is the focused folder when the document
                // row is added.
                ccID folderId = ClickNewRow(folders, () => screen.DDCInsertLineHandler(null, EventArgs.Empty));
                Type(folders, "ContainerName", "Leases");
                ccID documentId = ClickNewRow(documents, () => screen.DDInsertLineHandler(null, EventArgs.Empty));
                Type(documents, "DocTitle", "Lease agreement");
                // One save writes the folder and the document together; the queries below read
                // what it wrote.
                screen.DDCSaveLineHandler(null, EventArgs.Empty);

                Assert.Equal("Leases", Scalar("SELECT CONTAINERNAME FROM DIGITALDOCCONTAINER WHERE DIGITALDOCCONTAINERID = @Id", "@Id", folderId.ToString()));
                Assert.Equal("Lease agreement", Scalar("SELECT DOCTITLE FROM DIGITALDOC WHERE DIGITALDOCID = @Id", "@Id", documentId.ToString()));

                documents.selectRowByID(documentId, true);
                // The document is only marked deleted: its row leaves the grid, but its record
                // stays with DELETED set.
                screen.deleteDocumentsLineHandler(null, EventArgs.Empty);
                Assert.DoesNotContain(documentId, documents.VisibleRowIDs);
                // Passes only if the provider returns DELETED as a boolean; a boxed integer 1
                // would not equal true.
                Assert.Equal(true, Scalar("SELECT DELETED FROM DIGITALDOC WHERE DIGITALDOCID = @Id", "@Id", documentId.ToString()));

                folders.selectRowByID(folderId, true);
                // The folder is deleted after its document, and is likewise kept with DELETED set.
                screen.DDCDeleteLineHandler(null, EventArgs.Empty);
                Assert.DoesNotContain(folderId, folders.VisibleRowIDs);
                Assert.Equal(true, Scalar("SELECT DELETED FROM DIGITALDOCCONTAINER WHERE DIGITALDOCCONTAINERID = @Id", "@Id", folderId.ToString()));
            });
            // Checked after App.Run as well, because the error dialog and a failing OnDialog
            // handler are closed by App without throwing into the test body.
            Assert.True(App.Errors.Count == 0, string.Join("\n", App.Errors.ToArray()));
        }

        [Fact]
        public void ExpenseReportIsCreatedAndItsReceiptsAddedEditedAndDeleted()
        {
            var screen = App.Screen<ccExpenseReportManagerScreen>(enumObjectTypes.ExpenseReportManagerScreen);
            App.Run(() =>
            {
                screen.ClearAllNow();
                var reports = screen.GridManager.ContainerGridView;
                var receipts = screen.GridManager.DocumentGridView;
                // The method group is passed as the command, the same way the grid's own new-row
                // action calls it.
                ccID reportId = ClickNewRow(reports, screen.InsertExpenseReportLine);
                Type(reports, "ERName", "Boston trip");
                // Each call adds one receipt row; with the amounts typed below the report's line
                // items add up to 18.89 + 40 = 58.89.
                ccID first = ClickNewRow(receipts, () => screen.createNewExpenseReportAndDocument(true));
                Type(receipts, "TotalAmount", 18.89m);
                ccID second = ClickNewRow(receipts, () => screen.createNewExpenseReportAndDocument(true));
                Type(receipts, "TotalAmount", 40m);
                screen.saveExpenseReports(false);

                Assert.Equal("Boston trip", Scalar("SELECT ERNAME FROM FINANCIALCONTAINER WHERE FINANCIALCONTAINERID = @Id", "@Id", reportId.ToString()));
                // Line items are reached through their receipt's FINANCIALCONTAINERID;
                // Convert.ToDecimal is used because the SUM comes back as whatever numeric type
                // the provider gives.
                Assert.Equal(58.89m, Convert.ToDecimal(Scalar("SELECT SUM(L.TOTALAMOUNT) FROM FINANCIALDOCLINEITEM L JOIN FINANCIALDOC D ON D.FINANCIALDOCID = L.FINANCIALDOCID WHERE D.FINANCIALCONTAINERID = @Id", "@Id", reportId.ToString())));

                receipts.selectRowByID(first, true);
                // Refocusing the first receipt before typing makes 20 replace its 18.89, which the
                // next query checks on that receipt alone.
                Type(receipts, "TotalAmount", 20m);
                screen.saveExpenseReports(false);
                Assert.Equal(20m, Convert.ToDecimal(Scalar("SELECT TOTALAMOUNT FROM FINANCIALDOCLINEITEM WHERE FINANCIALDOCID = @Id", "@Id", first.ToString())));

                receipts.selectRowByID(second, true);
                // DeleteReceiptLine acts on the selected receipt; the first must stay shown and
                // the second must be kept in the database marked deleted.
                screen.DeleteReceiptLine();
                Assert.DoesNotContain(second, receipts.VisibleRowIDs);
                Assert.Contains(first, receipts.VisibleRowIDs);
                Assert.Equal(true, Scalar("SELECT DELETED FROM FINANCIALDOC WHERE FINANCIALDOCID = @Id", "@Id", second.ToString()));
            });
            Assert.True(App.Errors.Count == 0, string.Join("\n", App.Errors.ToArray()));
        }

        [Fact]
        public void ListCellsShowTheNamesOfTheirItemsAndATypedVendorJoinsItsList()
        {
            var screen = App.Screen<ccExpenseReportManagerScreen>(enumObjectTypes.ExpenseReportManagerScreen);
            App.Run(() =>
            {
                screen.ClearAllNow();
                var reports = screen.GridManager.ContainerGridView;
                var receipts = screen.GridManager.DocumentGridView;
                ccID reportId = ClickNewRow(reports, screen.InsertExpenseReportLine);
                ccID receiptId = ClickNewRow(receipts, () => screen.createNewExpenseReportAndDocument(true));
                // A vendor name is typed into an id cell, as a user types a name not yet in the
                // list; the save must add it to the vendor list and store its id.
                Type(receipts, "VendorNameId", "Harbor Hotel");
                screen.saveExpenseReports(false);
                // saving the lists fills every row again from its record
                ccObjectManager.getListManager().save();

                // The stored id is looked up in the vendor list, and the cell must show the name
                // again, not the id.
                int vendorId = Convert.ToInt32(Scalar("SELECT VENDORNAMEID FROM FINANCIALDOCLINEITEM WHERE FINANCIALDOCID = @Id", "@Id", receiptId.ToString()));
                Assert.Equal("Harbor Hotel", ccObjectManager.getListManager().getList(enumObjectTypes.VendorNameId).GetItemById(vendorId).ItemValue);
                Assert.Equal("Harbor Hotel", receipts.GetRowCellValue(receipts.FocusedRowHandle, "VendorNameId"));
                // No type was typed for the report, so whatever id it was given must show in its
                // cell as the same text the list holds for that id.
                int typeId = Convert.ToInt32(Scalar("SELECT CABINETNAMEID FROM FINANCIALCONTAINER WHERE FINANCIALCONTAINERID = @Id", "@Id", reportId.ToString()));
                Assert.Equal(ccObjectManager.getListManager().getList(enumObjectTypes.CabinetNameId).GetItemById(typeId).ItemValue, reports.GetRowCellValue(reports.FocusedRowHandle, "CabinetNameId"));
            });
            Assert.True(App.Errors.Count == 0, string.Join("\n", App.Errors.ToArray()));
        }

        [Fact]
        public void ReceiptIsSplitIntoTheAmountsOfTheSplitDialog()
        {
            var screen = App.Screen<ccExpenseReportManagerScreen>(enumObjectTypes.ExpenseReportManagerScreen);
            // Set before App.Run, because SplitTransaction opens the split dialog modally and
            // App's timer hands it to this handler while the dialog's own loop runs.
            App.OnDialog = form =>
            {
                if (form.Name != "ccSplitTransactionForm") return;
                ((NumericUpDown)App.Find(form, "nudParts")).Value = 3;
                var rows = ((DataGridView)App.Find(form, "dgvSplits")).Rows;
                rows[0].Cells[1].Value = "50.00";
                rows[1].Cells[1].Value = "30.00";
                rows[2].Cells[1].Value = "20.00";
                App.Click(form, "btnOK");
            };
            // The finally resets the handler even when an assert fails, so later tests' dialogs do
            // not reach it.
            try
            {
                App.Run(() =>
                {
                    screen.ClearAllNow();
                        var receipts = screen.GridManager.DocumentGridView;
                    ccID reportId = ClickNewRow(screen.GridManager.ContainerGridView, screen.InsertExpenseReportLine);
                    // The new receipt's ID comes from the returned object and is selected
                    // directly, so it has focus for the two values typed next.
                    receipts.selectRowByID(screen.createNewExpenseReportAndDocument(true).ID, true);
                    Type(receipts, "TotalAmount", 100m);
                    Type(receipts, "SalesTax", 8m);
                    screen.SplitTransaction();
                    screen.saveExpenseReports(false);

                    // The one receipt has become three rows, one per part.
                    Assert.Equal(3, receipts.RowCount);
                    // PRINTF and GROUP_CONCAT are SQLite functions; amounts are formatted to two
                    // decimals and ordered inside the subquery, giving "20.00,30.00,50.00" for the
                    // parts 50, 30 and 20.
                    Assert.Equal("20.00,30.00,50.00", Scalar("SELECT GROUP_CONCAT(A, ',') FROM (SELECT PRINTF('%.2f', L.TOTALAMOUNT) AS A FROM FINANCIALDOCLINEITEM L JOIN FINANCIALDOC D ON D.FINANCIALDOCID = L.FINANCIALDOCID WHERE D.FINANCIALCONTAINERID = @Id ORDER BY L.TOTALAMOUNT)", "@Id", reportId.ToString()));
                    // The 8 of sales tax is spread over the parts, and their taxes must still add
                    // up to 8.
                    Assert.Equal(8m, Convert.ToDecimal(Scalar("SELECT SUM(L.SALESTAX) FROM FINANCIALDOCLINEITEM L JOIN FINANCIALDOC D ON D.FINANCIALDOCID = L.FINANCIALDOCID WHERE D.FINANCIALCONTAINERID = @Id", "@Id", reportId.ToString())));
                    // Each of the three line items is joined through its SPLITID to a split record
                    // holding the original 100 and the count 3.
                    Assert.Equal(3L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM FINANCIALDOCLINEITEM L JOIN FINANCIALDOC D ON D.FINANCIALDOCID = L.FINANCIALDOCID JOIN SPLITCOMMENT S ON S.SPLITID = L.SPLITID WHERE D.FINANCIALCONTAINERID = @Id AND S.ORIGINALAMOUNT = 100 AND S.NUMBEROFSPLITS = 3", "@Id", reportId.ToString())));
                });
            }
            finally
            {
                App.OnDialog = null;
            }
            Assert.True(App.Errors.Count == 0, string.Join("\n", App.Errors.ToArray()));
        }

        /// <summary>A scanned page: an image with its text, and that text as its OCR text.</summary>
        private static void AddPage(ccID documentId, string text)
        {
            // The document is taken from the container cache, so it must already have been created
            // on the screen, as ClickNewRow does.
            var document = (ccDigitalDoc)ccObjectManager.getContainerCache(enumObjectTypes.DigitalDocContainer).getDocumentByDocID(documentId);
            // A 300 by 120 white image with the text drawn on it, saved as PNG bytes for the new
            // page.
            using (Bitmap image = new Bitmap(300, 120))
            using (Graphics graphics = Graphics.FromImage(image))
            using (MemoryStream png = new MemoryStream())
            {
                graphics.Clear(Color.White);
                graphics.DrawString(text, SystemFonts.DefaultFont, Brushes.Black, 10, 10);
                image.Save(png, ImageFormat.Png);
                IImageData page = document.DocumentImageManager.getNewImageData();
                page.setImageBuffer(png.ToArray(), false);
                // The same text is set as the page's OCR text, so the checks below compare page
                // texts without running OCR; the tests save the folder after adding pages.
                page.OCRText = text;
            }
        }

        /// <summary>
        /// Joins the OCR texts of a document's pages in page order with commas, e.g. "page A,page
        /// B", so an assert sees both the pages and their order.
        /// </summary>
        private static string Pages(ccID documentId)
        {
            var document = (ccDigitalDoc)ccObjectManager.getContainerCache(enumObjectTypes.DigitalDocContainer).getDocumentByDocID(documentId);
            var texts = new System.Collections.Generic.List<string>();
            for (int i = 0; i < document.DocumentImageManager.ImageCount; i++)
                texts.Add(document.DocumentImageManager.getExistingImageData(i).OCRText);
            return string.Join(",", texts.ToArray());
        }

        /// <summary>
        /// Counts the DOCIMAGELINK rows of a document; with one page stored per image the count
        /// equals its page count.
        /// </summary>
        private static long Links(ccID documentId)
        {
            return Convert.ToInt64(Scalar("SELECT COUNT(*) FROM DOCIMAGELINK WHERE DOCID = @Id", "@Id", documentId.ToString()));
        }

        [Fact]
        public void DocumentsAreCombinedIntoOneAndSeparatedIntoOnePerPage()
        {
            var screen = App.Screen<ccDigitalDocManagerScreen>(enumObjectTypes.DigitalDocManagerScreen);
            App.OnDialog = form =>
            {
                // The combine dialog is answered with its combine button; any other dialog is left
                // to App.
                if (form.Name == "ccCombineLineItemsDialog") App.Click(form, "combineButton");
            };
            try
            {
                App.Run(() =>
                {
                    screen.ClearAllNow();
                    var folders = screen.GridManager.ContainerGridView;
                    var documents = screen.GridManager.DocumentGridView;
                    ccID folderId = ClickNewRow(folders, () => screen.DDCInsertLineHandler(null, EventArgs.Empty));
                    ccID a = ClickNewRow(documents, () => screen.DDInsertLineHandler(null, EventArgs.Empty));
                    AddPage(a, "page A");
                    ccID b = ClickNewRow(documents, () => screen.DDInsertLineHandler(null, EventArgs.Empty));
                    AddPage(b, "page B");
                    screen.DDCSaveLineHandler(null, EventArgs.Empty);

                    // B is selected first and A added to the selection; the asserts show that A
                    // keeps both pages, A's first, and B is gone.
                    documents.selectRowByID(b, true);
                    documents.selectRowByID(a, false);
                    screen.DDCombineLineHandler(null, EventArgs.Empty);
                    Assert.DoesNotContain(b, documents.VisibleRowIDs);
                    Assert.Equal("page A,page B", Pages(a));
                    Assert.Equal(2L, Links(a));
                    // Unlike a deleted document, the combined-away B has no record left at all.
                    Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM DIGITALDOC WHERE DIGITALDOCID = @Id", "@Id", b.ToString())));

                    documents.selectRowByID(a, true);
                    var before = documents.VisibleRowIDs;
                    // Separating gives each of A's pages a document of its own: A keeps "page A"
                    // and a new row, found against the earlier snapshot, gets "page B".
                    screen.DDSeparateAllLineHandler(null, EventArgs.Empty);
                    // Saved before the queries, so the separated document and its page link are in
                    // the database.
                    screen.DDCSaveLineHandler(null, EventArgs.Empty);
                    Assert.Equal("page A", Pages(a));
                    Assert.Equal(1L, Links(a));
                    ccID separated = documents.VisibleRowIDs.Find(id => !before.Contains(id));
                    Assert.Equal("page B", Pages(separated));
                    Assert.Equal(1L, Links(separated));
                    // Two documents of the folder remain that are not marked deleted: A and the
                    // separated one.
                    Assert.Equal(2L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM DIGITALDOC WHERE DIGITALDOCCONTAINERID = @Id AND DELETED = 0", "@Id", folderId.ToString())));
                });
            }
            finally
            {
                App.OnDialog = null;
            }
            Assert.True(App.Errors.Count == 0, string.Join("\n", App.Errors.ToArray()));
        }

        [Fact]
        public void PageIsMovedToThePositionOfTheMoveDialog()
        {
            var screen = App.Screen<ccDigitalDocManagerScreen>(enumObjectTypes.DigitalDocManagerScreen);
            App.OnDialog = form =>
            {
                if (form.Name != "MoveImageToDialog") return;
                ((ComboBox)App.Find(form, "cmbImagePosition")).SelectedItem = "3";
                App.Click(form, "sbtnOK");
            };
            try
            {
                App.Run(() =>
                {
                    screen.ClearAllNow();
                    var documents = screen.GridManager.DocumentGridView;
                    ClickNewRow(screen.GridManager.ContainerGridView, () => screen.DDCInsertLineHandler(null, EventArgs.Empty));
                    ccID a = ClickNewRow(documents, () => screen.DDInsertLineHandler(null, EventArgs.Empty));
                    AddPage(a, "one");
                    AddPage(a, "two");
                    AddPage(a, "three");
                    screen.DDCSaveLineHandler(null, EventArgs.Empty);

                    // The viewer is loaded with A's three saved pages before the move dialog is
                    // opened from it.
                    screen.setImageViewerImage(a);
                    var viewer = screen.getImageViewer();
                    Assert.Equal(3, viewer.TotalPages);
                    viewer.MoveImageTo();
                    Assert.Equal("two,three,one", Pages(a));
                    // The viewer follows the moved page to its new position.
                    Assert.Equal(3, viewer.CurrentPage);
                });
            }
            finally
            {
                App.OnDialog = null;
            }
            Assert.True(App.Errors.Count == 0, string.Join("\n", App.Errors.ToArray()));
        }

        [Fact]
        public void SelectedDocumentsAllTakeTheTaxCategoryOfTheAssignDialog()
        {
            var screen = App.Screen<ccDigitalDocManagerScreen>(enumObjectTypes.DigitalDocManagerScreen);
            App.OnDialog = form =>
            {
                if (form.Name != "ccEditMultipleDocDataForm") return;
                var values = (ComboBox)App.Find(form, "cmbValues");
                // The loop does not stop at a match, so the last item whose text ends with
                // "Non-deductible" is the one chosen.
                foreach (object item in values.Items)
                    if (item.ToString().EndsWith("Non-deductible")) values.SelectedItem = item;
                App.Click(form, "btnOK");
            };
            try
            {
                App.Run(() =>
                {
                    screen.ClearAllNow();
                    var documents = screen.GridManager.DocumentGridView;
                    ccID folderId = ClickNewRow(screen.GridManager.ContainerGridView, () => screen.DDCInsertLineHandler(null, EventArgs.Empty));
                    ccID a = ClickNewRow(documents, () => screen.DDInsertLineHandler(null, EventArgs.Empty));
                    // The second document is added and clicked; A is then added to the selection,
                    // so both are selected when the dialog opens.
                    ClickNewRow(documents, () => screen.DDInsertLineHandler(null, EventArgs.Empty));
                    documents.selectRowByID(a, false);
                    screen.DocEditLineHandler(null, EventArgs.Empty);
                    screen.DDCSaveLineHandler(null, EventArgs.Empty);

                    // Counts the folder's documents stored with that schedule id; 2 means both
                    // selected documents took the chosen item.
                    Assert.Equal(2L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM DIGITALDOC WHERE DIGITALDOCCONTAINERID = @Id AND TAXSCHEDULEID = -2375", "@Id", folderId.ToString())));
                });
            }
            finally
            {
                App.OnDialog = null;
            }
            Assert.True(App.Errors.Count == 0, string.Join("\n", App.Errors.ToArray()));
        }

        /// <summary>Search results given as they are: the folders of the list, a deleted one first.</summary>
        private sealed class FoundFolders : com.elmeren.database.factories.IDocumentFolderFactory, com.elmeren.database.factories.IExpenseReportFactory
        {
            /// <summary>
            /// The ids of the folder to return marked deleted and of the folder to return as it is.
            /// </summary>
            private readonly ccID _deleted, _kept;
            public FoundFolders(ccID deleted, ccID kept) { _deleted = deleted; _kept = kept; }

            /// <summary>
            /// Loads every folder through the real factory and returns just the two ids, the
            /// deleted one first; if either id is missing, Find gives null and the deleted one
            /// throws here.
            /// </summary>
            private System.Collections.Generic.List<T> Pick<T>(System.Collections.Generic.List<T> all) where T : com.elmeren.containers.acContainer
            {
                T deleted = all.Find(c => c.ID.Equals(_deleted));
                // Marked deleted only on the loaded object, not in the database, so the screen
                // must filter it out by this flag alone.
                deleted.Deleted = true;
                return new System.Collections.Generic.List<T> { deleted, all.Find(c => c.ID.Equals(_kept)) };
            }

            public System.Collections.Generic.List<com.elmeren.containers.ccDigitalDocContainer> LoadDocumentFolders()
            {
                return Pick(new com.elmeren.database.factories.AllDigitalDocFolderFactory().LoadDocumentFolders());
            }

            public System.Collections.Generic.List<com.elmeren.containers.ccExpenseReport> LoadExpenseReports()
            {
                return Pick(new com.elmeren.database.factories.AllReceiptsFactory().LoadExpenseReports());
            }
        }

        [Fact]
        public void SearchResultWithADeletedFolderShowsOnlyTheOtherFolders()
        {
            var documentsScreen = App.Screen<ccDigitalDocManagerScreen>(enumObjectTypes.DigitalDocManagerScreen);
            var receiptsScreen = App.Screen<ccExpenseReportManagerScreen>(enumObjectTypes.ExpenseReportManagerScreen);
            App.Run(() =>
            {
                documentsScreen.ClearAllNow();
                var folders = documentsScreen.GridManager.ContainerGridView;
                ccID deleted = ClickNewRow(folders, () => documentsScreen.DDCInsertLineHandler(null, EventArgs.Empty));
                ccID kept = ClickNewRow(folders, () => documentsScreen.DDCInsertLineHandler(null, EventArgs.Empty));
                documentsScreen.DDCSaveLineHandler(null, EventArgs.Empty);
                // The documents screen takes the fake factory as the search result; its grid must
                // then show only the kept folder.
                documentsScreen.processFindControlSearch(new FoundFolders(deleted, kept), enumObjectTypes.DigitalDocContainer);
                Assert.Equal(new[] { kept }, folders.VisibleRowIDs.ToArray());
                documentsScreen.ClearAllNow();

                receiptsScreen.ClearAllNow();
                var reports = receiptsScreen.GridManager.ContainerGridView;
                // The same variables are reused for two new expense reports on the receipts
                // screen.
                deleted = ClickNewRow(reports, receiptsScreen.InsertExpenseReportLine);
                kept = ClickNewRow(reports, receiptsScreen.InsertExpenseReportLine);
                receiptsScreen.saveExpenseReports(false);
                // The receipts screen loads search results through LoadFoundRecordsIntoGrids, with
                // the same fake factory.
                receiptsScreen.LoadFoundRecordsIntoGrids(new FoundFolders(deleted, kept), enumObjectTypes.ExpenseReport);
                Assert.Equal(new[] { kept }, reports.VisibleRowIDs.ToArray());
                receiptsScreen.ClearAllNow();
            });
            Assert.True(App.Errors.Count == 0, string.Join("\n", App.Errors.ToArray()));
        }

        [Fact]
        public void CopyOrMoveOfNoSelectedDocumentsLeavesTheGridsEditable()
        {
            var documentsScreen = App.Screen<ccDigitalDocManagerScreen>(enumObjectTypes.DigitalDocManagerScreen);
            var receiptsScreen = App.Screen<ccExpenseReportManagerScreen>(enumObjectTypes.ExpenseReportManagerScreen);
            // The copy and move handlers are private, so they are called through reflection.
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            App.OnDialog = form =>
            {
                // Answered with OK in case the folder chooser opens.
                if (form.Name == "FolderChooserForm") App.Click(form, "okButton");
            };
            try
            {
                App.Run(() =>
                {
                    documentsScreen.ClearAllNow();
                    ClickNewRow(documentsScreen.GridManager.ContainerGridView, () => documentsScreen.DDCInsertLineHandler(null, EventArgs.Empty));
                    documentsScreen.DDCSaveLineHandler(null, EventArgs.Empty);
                    // The new folder holds no documents, so there is nothing to copy; the grids
                    // must still be editable afterwards.
                    typeof(ccDigitalDocManagerScreen).GetMethod("copyDocumentsLink_Click", flags).Invoke(documentsScreen, new object[] { null, EventArgs.Empty });
                    Assert.True(documentsScreen.GridManager.ContainerGridView.OptionsBehavior.Editable);
                    Assert.True(documentsScreen.GridManager.DocumentGridView.OptionsBehavior.Editable);

                    receiptsScreen.ClearAllNow();
                    ClickNewRow(receiptsScreen.GridManager.ContainerGridView, receiptsScreen.InsertExpenseReportLine);
                    receiptsScreen.saveExpenseReports(false);
                    typeof(ccExpenseReportManagerScreen).GetMethod("moveReceiptsLink_Click", flags).Invoke(receiptsScreen, new object[] { null, EventArgs.Empty });
                    Assert.True(receiptsScreen.GridManager.ContainerGridView.OptionsBehavior.Editable);
                    Assert.True(receiptsScreen.GridManager.DocumentGridView.OptionsBehavior.Editable);
                });
            }
            finally
            {
                App.OnDialog = null;
            }
            // App records each message box text as it answers it; an OK box is answered OK, and
            // these texts say nothing was there.
            Assert.Contains(App.Messages, m => m.StartsWith("There are no documents to copy."));
            Assert.Contains(App.Messages, m => m.StartsWith("There are no receipts to move."));
            Assert.True(App.Errors.Count == 0, string.Join("\n", App.Errors.ToArray()));
        }

        [Fact]
        public void EmptyingTheBinRemovesADeletedReceiptWhoseReportIsNotLoaded()
        {
            var screen = App.Screen<ccExpenseReportManagerScreen>(enumObjectTypes.ExpenseReportManagerScreen);
            App.Run(() =>
            {
                screen.ClearAllNow();
                var receipts = screen.GridManager.DocumentGridView;
                ClickNewRow(screen.GridManager.ContainerGridView, screen.InsertExpenseReportLine);
                ccID receiptId = ClickNewRow(receipts, () => screen.createNewExpenseReportAndDocument(true));
                Type(receipts, "TotalAmount", 12m);
                screen.saveExpenseReports(false);
                // Deleting and saving again leaves the receipt in the database marked deleted.
                screen.DeleteReceiptLine();
                screen.saveExpenseReports(false);
                // Clearing the grids unloads its report, so emptying the bin must find the receipt
                // without it.
                screen.ClearAllNow();

                // Empties the whole recycle bin, not just this receipt.
                com.elmeren.database.utilities.ccRecycleBinUtil.EmptyElRecRecycleBin();

                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM FINANCIALDOC WHERE FINANCIALDOCID = @Id", "@Id", receiptId.ToString())));
            });
            Assert.True(App.Errors.Count == 0, string.Join("\n", App.Errors.ToArray()));
        }

        [Fact]
        public void DeletingFromTheBinRemovesADeletedReceiptWhoseReportIsNotLoaded()
        {
            var screen = App.Screen<ccExpenseReportManagerScreen>(enumObjectTypes.ExpenseReportManagerScreen);
            App.Run(() =>
            {
                screen.ClearAllNow();
                var receipts = screen.GridManager.DocumentGridView;
                ClickNewRow(screen.GridManager.ContainerGridView, screen.InsertExpenseReportLine);
                ccID receiptId = ClickNewRow(receipts, () => screen.createNewExpenseReportAndDocument(true));
                screen.saveExpenseReports(false);
                screen.DeleteReceiptLine();
                screen.saveExpenseReports(false);

                // Shown without being modal, so App's timer does not handle the bin window itself;
                // any Yes/No box opened from it is answered with App.Answer, Yes unless a test
                // changed it.
                using (var bin = new ccRecycleBinzForm(enumObjectTypes.RecycleBinElRec))
                {
                    bin.Show();
                    // the receipts screen lets go of its folders (as after a rolled-back save)
                    screen.ClearAllNow();
                    // The bin's grid view is fetched by its object type, the same way the bin
                    // window reaches it.
                    var binView = com.elmeren.gui.utilities.ccGridManager.getGridView(enumObjectTypes.RecycleBinElRec);
                    binView.selectRowByID(receiptId, true);
                    // Deletes the selected receipt from the bin; its row must leave the bin grid
                    // and its record the database.
                    bin.DeleteLineHandler(null, EventArgs.Empty);
                    Assert.DoesNotContain(receiptId, binView.VisibleRowIDs);
                    bin.Close();
                }

                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM FINANCIALDOC WHERE FINANCIALDOCID = @Id", "@Id", receiptId.ToString())));
            });
            Assert.True(App.Errors.Count == 0, string.Join("\n", App.Errors.ToArray()));
        }

        [Fact]
        public void AStoredPageGivenANewImageKeepsItsOcrText()
        {
            var screen = App.Screen<ccDigitalDocManagerScreen>(enumObjectTypes.DigitalDocManagerScreen);
            App.Run(() =>
            {
                screen.ClearAllNow();
                var documents = screen.GridManager.DocumentGridView;
                ClickNewRow(screen.GridManager.ContainerGridView, () => screen.DDCInsertLineHandler(null, EventArgs.Empty));
                ccID a = ClickNewRow(documents, () => screen.DDInsertLineHandler(null, EventArgs.Empty));
                AddPage(a, "Harbor Hotel");
                screen.DDCSaveLineHandler(null, EventArgs.Empty);

                // the stored page gets new bytes (as a re-processed page does) before anything read its text
                var page = (ccImageData)new ccDocumentImageManager(a, "", enumObjectTypes.DigitalDocContainer).getExistingImageData(0);
                using (Bitmap image = new Bitmap(300, 120))
                using (MemoryStream png = new MemoryStream())
                {
                    // A blank image of the same size, so the stored page gets different bytes than
                    // AddPage gave it.
                    image.Save(png, ImageFormat.Png);
                    page.ImageBuffer = png.ToArray();
                }
                // Saves the page with its new bytes, its OCR text never having been read.
                page.save();

                // A fresh image manager reads the page back from storage, where the OCR text set
                // by AddPage must have been kept.
                Assert.Equal("Harbor Hotel", new ccDocumentImageManager(a, "", enumObjectTypes.DigitalDocContainer).getExistingImageData(0).OCRText);
            });
            Assert.True(App.Errors.Count == 0, string.Join("\n", App.Errors.ToArray()));
        }
    }
}
