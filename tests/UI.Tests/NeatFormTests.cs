/*
 * Builds a modal dialog with a grid over a two-row table, a text editor and OK and Cancel buttons.
 * It shows the dialog with ShowDialog and checks that clicking OK closes it with OK, while the
 * grid and editor keep their state.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Forms;
using Xunit;

namespace UI.Tests
{
    /// <summary>A dialog built as the suite builds its own: a BaseNeatForm with a grid, editors and StandardButtons.</summary>
    public class NeatFormTests
    {
        [Fact]
        public void BaseNeatFormWithGridEditorsAndStandardButtonsOpensAndClosesWithTheButtonsResult()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Vendor", typeof(string));
            table.Columns.Add("Amount", typeof(decimal));
            table.Rows.Add("Staples", 12.50m);
            table.Rows.Add("Acme", 99.95m);

            using (BaseNeatForm form = new BaseNeatForm { ClientSize = new Size(420, 260), Text = "Receipts" })
            {
                GridControl grid = new GridControl { Dock = DockStyle.Fill };
                GridView view = new GridView();
                grid.MainView = view;
                view.Columns.AddRange(new[] { new GridColumn { FieldName = "Vendor", VisibleIndex = 0 }, new GridColumn { FieldName = "Amount", VisibleIndex = 1 } });
                grid.DataSource = table;
                TextEdit notes = new TextEdit { Text = "lunch" };
                StandardButton ok = new StandardButton { Text = "OK", DialogResult = DialogResult.OK, Size = new Size(75, 25) };
                StandardButton cancel = new StandardButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Size = new Size(75, 25) };
                // Right-to-left flow puts the first added control on the right, so Cancel sits
                // rightmost, OK next to it, and the notes box leftmost.
                FlowLayoutPanel bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
                bottom.Controls.AddRange(new Control[] { cancel, ok, notes });
                form.Controls.Add(grid);
                form.Controls.Add(bottom);
                form.AcceptButton = ok;
                form.CancelButton = cancel;

                int rowsShown = 0;
                // ShowDialog blocks until the dialog closes, so the test acts from Shown instead.
                // It records the row count, focuses row 1 and clicks OK, whose DialogResult ends
                // the modal loop.
                form.Shown += delegate
                {
                    rowsShown = ((DataGridView)grid.Controls[0]).RowCount;
                    view.FocusedRowHandle = 1;
                    ok.PerformClick();
                };

                Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.Equal(2, rowsShown);
                // The focused row outlives the close, so handle 1 still reads the table's second
                // vendor.
                Assert.Equal("Acme", view.GetRowCellValue(view.FocusedRowHandle, "Vendor"));
                Assert.Equal("lunch", notes.Text);
            }
        }
    }
}
