/*
 * Builds a form with a grid bound to a three-row table and a strip of editors, then checks through
 * the grid view how rows are shown, focused, edited, sorted, selected and validated. MakeTable
 * supplies the data and MakeForm wires the grid, view, columns and editors. MakeForm shows the
 * form before returning, so each test works on created, laid-out controls that its using block
 * disposes.
 */
using System.Data;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace UI.Tests {
    /// <summary>A form with a grid bound to a table and a few editors, as the suite's screens build them.</summary>
    public class GridFormTests {
        /// <summary>
        /// Amounts are 12.50, 99.95 and 3.20 in that order, and the tests rely on this order for
        /// row handles and for the descending sort.
        /// </summary>
        private static DataTable MakeTable() {
            DataTable table = new DataTable();
            table.Columns.Add("Vendor", typeof(string));
            table.Columns.Add("Amount", typeof(decimal));
            table.Rows.Add("Staples", 12.50m);
            table.Rows.Add("Acme", 99.95m);
            table.Rows.Add("Bistro", 3.20m);
            return table;
        }

        /// <summary>
        /// The view becomes MainView and gets its columns before DataSource is set, so binding
        /// fills columns that already exist. The grid and view are returned through out parameters
        /// because the tests drive the view directly.
        /// </summary>
        private static Form MakeForm(DataTable table, out GridControl grid, out GridView view) {
            Form form = new Form { Width = 500, Height = 300, Text = "Receipts" };
            grid = new GridControl { Dock = DockStyle.Fill };
            view = new GridView();
            grid.MainView = view;
            view.Columns.AddRange(new[] {
                new GridColumn { FieldName = "Vendor", Caption = "Vendor", VisibleIndex = 0 },
                new GridColumn { FieldName = "Amount", Caption = "Amount", VisibleIndex = 1 }
            });
            // Numeric type with F2 shows every amount with two decimals, for example 3.2 as 3.20.
            view.Columns["Amount"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            view.Columns["Amount"].DisplayFormat.FormatString = "F2";
            grid.DataSource = table;
            FlowLayoutPanel editors = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 30 };
            editors.Controls.Add(new TextEdit { Name = "vendor" });
            ComboBoxEdit category = new ComboBoxEdit { Name = "category" };
            category.Properties.Items.AddRange(new object[] { "Meals", "Travel", "Office" });
            editors.Controls.Add(category);
            editors.Controls.Add(new CheckEdit { Name = "billable", Text = "Billable" });
            form.Controls.Add(grid);
            form.Controls.Add(editors);
            // Showing the form and pumping pending messages gives the controls their handles and
            // layout before any assertion reads rows or editors.
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void GridShowsRowsAndGivesBackPickedRowAndEditedValue() {
            DataTable table = MakeTable();
            using (Form form = MakeForm(table, out GridControl grid, out GridView view)) {
                DataGridView shown = (DataGridView)grid.Controls[0];
                Assert.Equal(3, view.RowCount);
                Assert.Equal(3, shown.RowCount);
                Assert.Equal("99.95", shown.Rows[1].Cells[1].FormattedValue);

                // the user picks the second row
                int focusedEvents = 0;
                view.FocusedRowChanged += (s, e) => focusedEvents++;
                // Making row 1, column 1 the current cell is expected to focus row handle 1 and
                // the Amount column, and to raise FocusedRowChanged exactly once.
                shown.CurrentCell = shown.Rows[1].Cells[1];
                Assert.Equal(1, view.FocusedRowHandle);
                Assert.Equal(1, focusedEvents);
                Assert.Same(table.Rows[1], view.GetDataRow(view.FocusedRowHandle));
                Assert.Same(view.Columns["Amount"], view.FocusedColumn);

                // and edits its amount in the cell's editor
                CellValueChangedEventArgs changed = null;
                view.CellValueChanged += (s, e) => changed = e;
                view.ShowEditor();
                Assert.IsType<TextEdit>(view.ActiveEditor);
                // The editor is given a string, yet the table and the view must both hold the
                // decimal 42.10m after the editor closes.
                view.ActiveEditor.EditValue = "42.10";
                Assert.True(view.CloseEditor());
                Assert.Equal(42.10m, table.Rows[1]["Amount"]);
                Assert.Equal(42.10m, view.GetRowCellValue(1, "Amount"));
                Assert.Equal(1, changed.RowHandle);

                // the editors hold and raise their values
                ComboBoxEdit category = (ComboBoxEdit)form.Controls[1].Controls["category"];
                int indexEvents = 0;
                category.SelectedIndexChanged += (s, e) => indexEvents++;
                // Index 1 is the second of the three items added in MakeForm, so EditValue becomes
                // Travel and one SelectedIndexChanged is counted.
                category.SelectedIndex = 1;
                Assert.Equal("Travel", category.EditValue);
                Assert.Equal(1, indexEvents);
                // The grid was added to the form first and the editor panel second, so
                // form.Controls[1] is the panel, searched by the Names set in MakeForm; a new
                // check box starts unchecked.
                CheckEdit billable = (CheckEdit)form.Controls[1].Controls["billable"];
                Assert.False(billable.Checked);
                billable.Checked = true;
                Assert.Equal(true, billable.EditValue);
            }
        }

        [Fact]
        public void SortingAndSelectionFollowTheDataController() {
            using (Form form = MakeForm(MakeTable(), out GridControl grid, out GridView view)) {
                view.OptionsSelection.MultiSelect = true;
                // Descending by amount gives 99.95, 12.50, 3.20, so visible row 0 is the table's
                // second row and row 2 is its third.
                view.Columns["Amount"].SortOrder = ColumnSortOrder.Descending;
                Assert.Equal("Acme", view.GetRowCellValue(0, "Vendor"));
                Assert.Equal("Bistro", view.GetRowCellValue(2, "Vendor"));

                int selectionEvents = 0;
                view.SelectionChanged += (s, e) => selectionEvents++;
                // Rows are selected as 2 and then 0, yet GetSelectedRows lists them in ascending
                // order, and each call raises one SelectionChanged.
                view.SelectRow(2);
                view.SelectRow(0);
                Assert.Equal(new[] { 0, 2 }, view.GetSelectedRows());
                Assert.Equal(2, selectionEvents);
                view.UnselectRow(0);
                Assert.Equal(new[] { 2 }, view.GetSelectedRows());
                view.ClearSelection();
                // With nothing selected, the view returns null rather than an empty array.
                Assert.Null(view.GetSelectedRows());
            }
        }

        [Fact]
        public void RefusedEditorValueLeavesTheCellAsItWas() {
            DataTable table = MakeTable();
            using (Form form = MakeForm(table, out GridControl grid, out GridView view)) {
                view.FocusedRowHandle = 0;
                view.FocusedColumn = view.Columns["Amount"];
                // The handler refuses only a negative decimal; any other value, a string included,
                // passes.
                view.ValidatingEditor += (s, e) => e.Valid = !(e.Value is decimal) || (decimal)e.Value >= 0;
                // Ignore mode drops a refused value without raising an error, so CloseEditor still
                // returns true and the cell keeps 12.50.
                view.InvalidValueException += (s, e) => e.ExceptionMode = ExceptionMode.Ignore;
                view.ShowEditor();
                view.ActiveEditor.EditValue = -5m;
                Assert.True(view.CloseEditor());
                Assert.Equal(12.50m, table.Rows[0]["Amount"]);

                view.ShowEditor();
                // A string is not a decimal, so the handler lets it through, yet the stored amount
                // is still expected to stay 12.50.
                view.ActiveEditor.EditValue = "not a number";
                Assert.True(view.CloseEditor());
                Assert.Equal(12.50m, table.Rows[0]["Amount"]);
            }
        }
    }
}
