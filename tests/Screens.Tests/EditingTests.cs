/*
 * Drives the receipts screen through its grids and key handling to check that typed values are
 * kept and posted. Each test builds a fresh folder with one focused receipt through
 * NewFolderAndReceipt. It then sends keys into the grid and its editors in the way the message
 * loop would, through Press and Key. Settle lets the grid's focus timer run between steps so the
 * order of focus changes matches real clicks. Results are read back from the grid rows, from the
 * folder grid's Total column, or from the database through FolderJobTests.Scalar. Each test ends
 * by asserting that App recorded no errors.
 */
using System;
using System.Windows.Forms;
using com.elmeren.gui.forms;
using com.elmeren.utilities;
using Xunit;

namespace Screens.Tests
{
    /// <summary>
    /// What is typed on the receipts screen is kept: into a grid cell, into a panel's number box,
    /// and in the folder's totals. Each starts from cleared grids with a new folder and receipt.
    /// </summary>
    public class EditingTests
    {
        /// <summary>
        /// Shorthand for the one shared App instance that all these tests drive.
        /// </summary>
        private static App App { get { return App.Instance; } }

        public EditingTests()
        {
            // xUnit builds a new instance for each test, so clearing here makes each test's final
            // error check see only its own errors.
            App.Errors.Clear();
        }

        private static ccExpenseReportManagerScreen NewFolderAndReceipt()
        {
            // The same screen object is returned for each test, so its grids are cleared first in
            // the next call.
            var screen = App.Screen<ccExpenseReportManagerScreen>(enumObjectTypes.ExpenseReportManagerScreen);
            App.Run(() =>
            {
                screen.ClearAllNow();
                // A new folder is inserted first so that the receipt created next belongs to it.
                screen.InsertExpenseReportLine();
                // The receipt is created and its row selected at once, leaving it focused for the
                // typing that follows.
                screen.GridManager.DocumentGridView.selectRowByID(screen.createNewExpenseReportAndDocument(true).ID, true);
            });
            // the folder grid's focus timer, started while the new folder had the focus, runs now
            // and not after the test's own clicks
            Settle();
            // The screen is returned after the grid's timer has run, so the caller's first focus
            // change is not undone by it.
            return screen;
        }

        /// <summary>A key typed on the grid, as its window hands it on.</summary>
        private static void Press(Control grid, char key)
        {
            // OnKeyPress is protected on Control, so it is called through reflection; this raises
            // the control's KeyPress handlers with the character as if it had been typed.
            typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(grid, new object[] { new KeyPressEventArgs(key) });
        }

        /// <summary>A key message handed to the control as the message loop hands it on.</summary>
        private static void Key(Control control, int msg, Keys key)
        {
            // The key code goes in wParam and lParam is zero, as the message-loop routing below
            // expects for these key messages.
            var m = Message.Create(control.Handle, msg, (IntPtr)key, IntPtr.Zero);
            // Pre-processing gets the first chance at the key, as for a real keystroke; only when
            // it does not mark the message processed is it passed to the window procedure.
            if (control.PreProcessControlMessage(ref m) != PreProcessControlState.MessageProcessed)
                control.WindowTarget.OnMessage(ref m);
        }

        /// <summary>Lets the grid's focus timer run, as it does between a user's clicks.</summary>
        private static void Settle()
        {
            // Ten rounds of 50 ms sleep and a message pump give the timer about half a second to
            // fire and its messages to be handled.
            for (int i = 0; i < 10; i++)
            {
                System.Threading.Thread.Sleep(50);
                App.Pump();
            }
        }

        [Fact]
        public void AmountTypedOnACellThatIsNotBeingEditedIsKeptWholeAndReturnPostsItAndTheFolderTotal()
        {
            var screen = NewFolderAndReceipt();
            App.Run(() =>
            {
                var receipts = screen.GridManager.DocumentGridView;
                receipts.GridControl.Focus();
                receipts.FocusedColumn = receipts.Columns["TotalAmount"];
                // The first key on a cell not yet being edited opens the editor with "4" in it;
                // inserting "8.35" at the caret then gives 48.35, which holds only if that first
                // key is kept and not replaced.
                Press(receipts.GridControl.Controls[0], '4');
                ((DevExpress.XtraEditors.TextEdit)receipts.ActiveEditor).SelectedText = "8.35";
                // Enter is sent to the editor's inner text control, where a real key would arrive.
                Key(receipts.ActiveEditor.Controls[0], 0x100, Keys.Enter);   // WM_KEYDOWN

                // The editor is closed, which is what posts its text to the row.
                Assert.Null(receipts.ActiveEditor);
                Assert.Equal(48.35m, receipts.GetRowCellValue(receipts.FocusedRowHandle, "TotalAmount"));
                var folders = screen.GridManager.ContainerGridView;
                // The folder total follows the one receipt at once: 48.35.
                Assert.Equal(48.35m, Convert.ToDecimal(folders.GetRowCellValue(folders.FocusedRowHandle, "Total")));
            });
            // Checked outside App.Run so errors recorded during that work are counted.
            Assert.True(App.Errors.Count == 0, string.Join("\n", App.Errors.ToArray()));
        }

        [Fact]
        public void NightsTypedInTheLodgingPanelAreSaved()
        {
            var screen = NewFolderAndReceipt();
            var receipts = screen.GridManager.DocumentGridView;
            App.Run(() =>
            {
                // The category is set first and focus moved to the folder grid, so that coming
                // back to the receipt is a fresh focus change.
                receipts.SetRowCellValue(receipts.FocusedRowHandle, "ExpenseCategoryId", "Lodging");
                screen.GridManager.ContainerGridView.GridControl.Focus();
            });
            Settle();
            App.Run(() =>
            {
                receipts.GridControl.Focus();
                // Focusing the category column of a lodging receipt is the step before the test
                // looks up the nightly rate and nights controls on the screen.
                receipts.FocusedColumn = receipts.Columns["ExpenseCategoryId"];
            });
            Settle();
            App.Run(() =>
            {
                // The inner edit control of the nightly rate box takes the focus, as a click would
                // give it.
                Control rate = App.Find(screen, "ceNightlyRate").Controls[0];
                rate.Focus();
                // Tab moves the focus on from the rate to the nights box.
                Key(rate, 0x100, Keys.Tab);          // WM_KEYDOWN
                // For WM_CHAR the wParam is the character itself, here the character code of '2'.
                Key(App.Find(screen, "seNumberNights").Controls[0], 0x102, (Keys)'2');   // WM_CHAR
                // Moving focus back to another grid column leaves the panel, which is the step
                // that must save the nights.
                receipts.FocusedColumn = receipts.Columns["TotalAmount"];
                receipts.GridControl.Focus();
            });
            Settle();

            // The nights are read from the database through the receipt's line item; the query
            // runs inside App.Run, which returns its value.
            Assert.Equal(2L, App.Run(() => Convert.ToInt64(FolderJobTests.Scalar(
                "SELECT C.NUMBERNIGHTS FROM LODGINGCOMMENT C JOIN FINANCIALDOCLINEITEM L ON L.LINEITEMID = C.LINEITEMID WHERE L.FINANCIALDOCID = @Id", "@Id", receipts.FocusedRowId.ToString()))));
            Assert.True(App.Errors.Count == 0, string.Join("\n", App.Errors.ToArray()));
        }

        [Fact]
        public void FolderTotalIsTheSumOfTheAmountsTyped()
        {
            var screen = NewFolderAndReceipt();
            App.Run(() =>
            {
                var receipts = screen.GridManager.DocumentGridView;
                // The first receipt gets 2.50 before a second receipt is made in the same folder.
                receipts.SetRowCellValue(receipts.FocusedRowHandle, "TotalAmount", 2.50m);
                // The new receipt's row is selected, so the next value goes to it and not to the
                // first.
                receipts.selectRowByID(screen.createNewExpenseReportAndDocument(true).ID, true);
                receipts.SetRowCellValue(receipts.FocusedRowHandle, "TotalAmount", 40m);

                var folders = screen.GridManager.ContainerGridView;
                // The folder total is 2.50 + 40 = 42.50.
                Assert.Equal(42.50m, Convert.ToDecimal(folders.GetRowCellValue(folders.FocusedRowHandle, "Total")));
            });
            Assert.True(App.Errors.Count == 0, string.Join("\n", App.Errors.ToArray()));
        }
    }
}
