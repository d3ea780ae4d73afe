using System;
using System.Windows.Forms;
using com.elmeren.gui.forms;
using com.elmeren.state;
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
        private static App App { get { return App.Instance; } }

        public EditingTests()
        {
            App.Errors.Clear();
        }

        private static ccExpenseReportManagerScreen NewFolderAndReceipt()
        {
            var screen = App.Screen<ccExpenseReportManagerScreen>(enumObjectTypes.ExpenseReportManagerScreen);
            App.Run(() =>
            {
                screen.ClearAllNow();
                screen.InsertExpenseReportLine();
                screen.GridManager.DocumentGridView.selectRowByID(screen.createNewExpenseReportAndDocument(true).ID, true);
            });
            return screen;
        }

        /// <summary>A key typed on the grid, as its window hands it on.</summary>
        private static void Press(Control grid, char key)
        {
            typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(grid, new object[] { new KeyPressEventArgs(key) });
        }

        [Fact]
        public void AmountTypedOnACellThatIsNotBeingEditedIsKeptWhole()
        {
            var screen = NewFolderAndReceipt();
            App.Run(() =>
            {
                var receipts = screen.GridManager.DocumentGridView;
                receipts.GridControl.Focus();
                receipts.FocusedColumn = receipts.Columns["TotalAmount"];
                Press(receipts.GridControl.Controls[0], '1');
                ((DevExpress.XtraEditors.TextEdit)receipts.ActiveEditor).SelectedText = "2.50";
                receipts.CloseEditor();

                Assert.Equal(12.50m, receipts.GetRowCellValue(receipts.FocusedRowHandle, "TotalAmount"));
            });
            Assert.True(App.Errors.Count == 0, string.Join("\n", App.Errors.ToArray()));
        }
    }
}
