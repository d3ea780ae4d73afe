/*
 * A modal dialog that lets the user sort a ccGridView by up to three of its visible columns, each
 * ascending or descending. The constructor stores the grid, builds the controls and fills the
 * three combo boxes with column captions, keeping a caption-to-field-name map in oColumnHash. If
 * DPI scaling is required, it then re-lays out the controls. On OK, the previous sort icons are
 * cleared. The grid's sorted-column table is rebuilt from the chosen boxes, skipping blanks and
 * repeats, header icons are set, and the grid's DataView sorts while the focused row is kept
 * highlighted. The dialog closes whether or not the sort succeeds.
 */
#region

using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Forms;
using MiraTro.Components.Help;
using MiraTro.Components.Logging;
using com.elmeren.datamodel;
using com.elmeren.gui.utilities;
using com.elmeren.state;
using com.elmeren.utilities;

#endregion

namespace com.elmeren.gui.forms {
    /// <summary>
    ///     Summary description for ccSortGrid.
    /// </summary>
    [DesignerCategory("Form")] // prevent designer from changing baseclass
    internal class ccSortGrid : BaseNeatForm {
        #region constants

        /// <summary>
        /// Class name passed to ccErrorLogger so logged errors show where they came from.
        /// </summary>
        private const string sCLASSNAME = "ccSortGrid";

        #endregion

        #region Class Fields

        private GroupBox groupBox1;
        private ComboBox cmbSort1;
        private RadioButton radioDescending1;
        private GroupBox groupBox2;
        private RadioButton radioDescending2;
        private ComboBox cmbSort2;
        private RadioButton radioAscending2;
        private GroupBox groupBox3;
        private RadioButton radioDescending3;
        private ComboBox cmbSort3;
        private RadioButton radioAscending3;
        private StandardButton btnCancel;
        private StandardButton btnOK;

        /// <summary>
        /// Maps each trimmed column caption shown in the combo boxes to that column's FieldName. It
        /// is filled once by addColumnsToComboBox and read by addColumnToSort.
        /// </summary>
        private Hashtable oColumnHash = new Hashtable();
        private ToolTip tTip;
        /// <summary>
        /// The grid whose columns fill the combo boxes and whose sort this dialog replaces. It is
        /// set before anything else in the constructor.
        /// </summary>
        private ccGridView oActiveGrid;
        private RadioButton radioAscending1;
        private Panel oInfoIconPanel;
        /// <summary>
        /// Owns the tooltip component and is disposed in Dispose.
        /// </summary>
        private Container components = null;

        #endregion

        /// <summary>
        /// Designer layout: three identical sort groups, with Ascending checked by default in each.
        /// Only the second and third combo boxes get SelectedIndexChanged handlers, which turn the
        /// "(none)" entry into an empty selection.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.cmbSort1 = new System.Windows.Forms.ComboBox();
            this.radioAscending1 = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioDescending1 = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioDescending2 = new System.Windows.Forms.RadioButton();
            this.cmbSort2 = new System.Windows.Forms.ComboBox();
            this.radioAscending2 = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radioDescending3 = new System.Windows.Forms.RadioButton();
            this.cmbSort3 = new System.Windows.Forms.ComboBox();
            this.radioAscending3 = new System.Windows.Forms.RadioButton();
            this.btnCancel = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.btnOK = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.oInfoIconPanel = new System.Windows.Forms.Panel();
            this.tTip = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbSort1
            // 
            this.cmbSort1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSort1.Location = new System.Drawing.Point(15, 24);
            this.cmbSort1.Name = "cmbSort1";
            this.cmbSort1.Size = new System.Drawing.Size(159, 21);
            this.cmbSort1.TabIndex = 1;
            // 
            // radioAscending1
            // 
            this.radioAscending1.AutoSize = true;
            this.radioAscending1.Checked = true;
            this.radioAscending1.Location = new System.Drawing.Point(186, 24);
            this.radioAscending1.Name = "radioAscending1";
            this.radioAscending1.Size = new System.Drawing.Size(75, 17);
            this.radioAscending1.TabIndex = 2;
            this.radioAscending1.TabStop = true;
            this.radioAscending1.Text = "&Ascending";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioDescending1);
            this.groupBox1.Controls.Add(this.cmbSort1);
            this.groupBox1.Controls.Add(this.radioAscending1);
            this.groupBox1.Location = new System.Drawing.Point(16, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(282, 75);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Sort by";
            // 
            // radioDescending1
            // 
            this.radioDescending1.AutoSize = true;
            this.radioDescending1.Location = new System.Drawing.Point(186, 48);
            this.radioDescending1.Name = "radioDescending1";
            this.radioDescending1.Size = new System.Drawing.Size(82, 17);
            this.radioDescending1.TabIndex = 3;
            this.radioDescending1.Text = "&Descending";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioDescending2);
            this.groupBox2.Controls.Add(this.cmbSort2);
            this.groupBox2.Controls.Add(this.radioAscending2);
            this.groupBox2.Location = new System.Drawing.Point(16, 99);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(282, 75);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Then by";
            // 
            // radioDescending2
            // 
            this.radioDescending2.AutoSize = true;
            this.radioDescending2.Location = new System.Drawing.Point(186, 48);
            this.radioDescending2.Name = "radioDescending2";
            this.radioDescending2.Size = new System.Drawing.Size(82, 17);
            this.radioDescending2.TabIndex = 3;
            this.radioDescending2.Text = "Desce&nding";
            // 
            // cmbSort2
            // 
            this.cmbSort2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSort2.Location = new System.Drawing.Point(15, 24);
            this.cmbSort2.Name = "cmbSort2";
            this.cmbSort2.Size = new System.Drawing.Size(159, 21);
            this.cmbSort2.TabIndex = 1;
            this.cmbSort2.SelectedIndexChanged += new System.EventHandler(this.cmbSort2_SelectedIndexChanged);
            // 
            // radioAscending2
            // 
            this.radioAscending2.AutoSize = true;
            this.radioAscending2.Checked = true;
            this.radioAscending2.Location = new System.Drawing.Point(186, 24);
            this.radioAscending2.Name = "radioAscending2";
            this.radioAscending2.Size = new System.Drawing.Size(75, 17);
            this.radioAscending2.TabIndex = 2;
            this.radioAscending2.TabStop = true;
            this.radioAscending2.Text = "As&cending";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radioDescending3);
            this.groupBox3.Controls.Add(this.cmbSort3);
            this.groupBox3.Controls.Add(this.radioAscending3);
            this.groupBox3.Location = new System.Drawing.Point(16, 184);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(282, 75);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Then by";
            // 
            // radioDescending3
            // 
            this.radioDescending3.AutoSize = true;
            this.radioDescending3.Location = new System.Drawing.Point(186, 48);
            this.radioDescending3.Name = "radioDescending3";
            this.radioDescending3.Size = new System.Drawing.Size(82, 17);
            this.radioDescending3.TabIndex = 3;
            this.radioDescending3.Text = "Descendin&g";
            // 
            // cmbSort3
            // 
            this.cmbSort3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSort3.Location = new System.Drawing.Point(15, 24);
            this.cmbSort3.Name = "cmbSort3";
            this.cmbSort3.Size = new System.Drawing.Size(159, 21);
            this.cmbSort3.TabIndex = 1;
            this.cmbSort3.SelectedIndexChanged += new System.EventHandler(this.cmbSort3_SelectedIndexChanged);
            // 
            // radioAscending3
            // 
            this.radioAscending3.AutoSize = true;
            this.radioAscending3.Checked = true;
            this.radioAscending3.Location = new System.Drawing.Point(186, 24);
            this.radioAscending3.Name = "radioAscending3";
            this.radioAscending3.Size = new System.Drawing.Size(75, 17);
            this.radioAscending3.TabIndex = 2;
            this.radioAscending3.TabStop = true;
            this.radioAscending3.Text = "Ascend&ing";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(208, 272);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(91, 27);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(104, 272);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(91, 27);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // oInfoIconPanel
            // 
            this.oInfoIconPanel.BackColor = System.Drawing.Color.Transparent;
            this.oInfoIconPanel.BackgroundImage = global::Properties.Resources.HelpIcon;
            this.oInfoIconPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.oInfoIconPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.oInfoIconPanel.ForeColor = System.Drawing.Color.Transparent;
            this.oInfoIconPanel.Location = new System.Drawing.Point(20, 274);
            this.oInfoIconPanel.Name = "oInfoIconPanel";
            this.oInfoIconPanel.Size = new System.Drawing.Size(24, 24);
            this.oInfoIconPanel.TabIndex = 12;
            this.tTip.SetToolTip(this.oInfoIconPanel, "Click for help");
            this.oInfoIconPanel.Click += new System.EventHandler(this.oInfoIconPanel_Click);
            // 
            // ccSortGrid
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(314, 311);
            this.Controls.Add(this.oInfoIconPanel);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ccSortGrid";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sort";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        #region Constructors

        public ccSortGrid(ccGridView myActiveGrid) {
            oActiveGrid = myActiveGrid;

            // InitializeComponent must run before addColumnsToComboBox, which adds items to the
            // combo boxes it creates and reads oActiveGrid assigned just above.
            InitializeComponent();

            addColumnsToComboBox();

            // Scaling runs after the boxes are filled and only when ccDPIUtil reports it is
            // needed. Otherwise the designer layout stays as is.
            if (ccDPIUtil.ScalingRequired()) {
                ccDPIUtil.SetScaling(this);
                // set new width based on content
                this.Width = ccDPIUtil.getRelativeFontintValue(this.Width);
                // set by/descending group boxes
                ccDPIUtil.adjustHeight(groupBox1);
                ccDPIUtil.adjustHeight(groupBox2);
                ccDPIUtil.adjustHeight(groupBox3);
                // Group boxes keep equal side margins. For example, a form width of 314 with a
                // left of 16 gives 314 - 32 - 4 = 278.
                groupBox1.Width = this.Width - 2 * groupBox1.Left - 4;
                groupBox2.Width = groupBox1.Width;
                groupBox3.Width = groupBox1.Width;
                // set wids of comboboxes
                ccDPIUtil.adjustWidth(cmbSort1);
                ccDPIUtil.adjustWidth(cmbSort2);
                ccDPIUtil.adjustWidth(cmbSort3);
                // Set horz pos of group activit buttons
                ccDPIUtil.adjustLeft(radioAscending1, cmbSort1, ccDPIUtil.getRelativeFontintValue(15));
                // Every radio button takes the first one's left so the three groups stay in one
                // column.
                radioAscending2.Left = radioAscending1.Left;
                radioAscending3.Left = radioAscending1.Left;
                radioDescending1.Left = radioAscending1.Left;
                radioDescending2.Left = radioAscending1.Left;
                radioDescending3.Left = radioAscending1.Left;
                // Adjust first radio button; keep radio buttons aligned
                ccDPIUtil.adjustWidthHeight(radioAscending1);
                ccDPIUtil.adjustWidthHeight(radioAscending2);
                ccDPIUtil.adjustWidthHeight(radioAscending3);
                ccDPIUtil.adjustWidthHeight(radioDescending1);
                ccDPIUtil.adjustWidthHeight(radioDescending2);
                ccDPIUtil.adjustWidthHeight(radioDescending3);
                // Each Descending button is placed below its Ascending partner, with a gap scaled
                // from 8.
                ccDPIUtil.adjustTop(radioDescending1, radioAscending1, ccDPIUtil.getRelativeFontintValue(8));
                ccDPIUtil.adjustTop(radioDescending2, radioAscending2, ccDPIUtil.getRelativeFontintValue(8));
                ccDPIUtil.adjustTop(radioDescending3, radioAscending3, ccDPIUtil.getRelativeFontintValue(8));
                // The group boxes are stacked from the top down, each placed from the one above,
                // so their order matters.
                ccDPIUtil.adjustTop(groupBox2, groupBox1, ccDPIUtil.getRelativeFontintValue(10));
                ccDPIUtil.adjustTop(groupBox3, groupBox2, ccDPIUtil.getRelativeFontintValue(10));
                ccDPIUtil.adjustWidthHeight(btnOK);
                ccDPIUtil.adjustWidthHeight(btnCancel);
                // The button row is placed below the last group. Cancel and the help icon share
                // OK's top, and OK is then positioned from Cancel.
                ccDPIUtil.adjustTop(btnOK, groupBox3, ccDPIUtil.getRelativeFontintValue(15));
                btnCancel.Top = btnOK.Top;
                oInfoIconPanel.Top = btnOK.Top;
                ccDPIUtil.adjustLeft(btnCancel, groupBox3, btnCancel.Width * -1);
                ccDPIUtil.adjustToLeft(btnOK, btnCancel, ccDPIUtil.getRelativeFontintValue(10));
                // The form height is taken last, from the button row placed above.
                ccDPIUtil.adjustFormHeight(this, btnOK);
            }
        }

        #endregion


        #region Public Methods

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Managed components are released only on an explicit dispose, not from a finaliser.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Event Handlers

        private void btnCancel_Click(object sender, EventArgs e) {
            // Close is called here in addition to the button's DialogResult of Cancel.
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e) {
            string
                sMETHODNAME = "btnOK_Click()";
            try {
                ccCursor.WaitCursor();
                // The focused row handle is passed to sortGrid, whose result is the handle
                // highlighted afterwards.
                var iRow = oActiveGrid.FocusedRowHandle;
                var iResult = 0;
                ccSortedHashTable oSortedColumns;

                // Reset the sort icons of the previously sorted columns

                oSortedColumns = oActiveGrid.getSortedColumns();

                // Clears the header icons of the current sort. The AttachedText column's icon
                // lives on the "Image" column and is reset to 2, nr_cb_select goes back to 9, and
                // any other column goes to -1, which shows no icon.
                var iCount = oSortedColumns.Count;
                for (var i = 0; i < iCount; i++) {
                    var oSortedColumn = (ccSortedGridColumn) oSortedColumns.Get(i);
                    if (oActiveGrid.Columns[oSortedColumn.getSortColumnName()].FieldName.Equals("AttachedText")) {
                        oActiveGrid.Columns["Image"].ImageIndex = 2;
                    } else if (oActiveGrid.Columns[oSortedColumn.getSortColumnName()].FieldName.Equals("nr_cb_select")) {
                        oActiveGrid.Columns[oSortedColumn.getSortColumnName()].ImageIndex = 9;
                    } else {
                        oActiveGrid.Columns[oSortedColumn.getSortColumnName()].ImageIndex = -1;
                    }
                }

                // Remove Persist from previously sorted columns

                oSortedColumns.Clear();

                // Create new persist columns

                addColumnToSort(cmbSort1, radioAscending1, oActiveGrid, oSortedColumns);

                // sort colum2 was changed

                if (cmbSort2.Text.Length > 0 && !cmbSort2.Text.Equals(cmbSort1.Text)) {
                    // Skipped when this box is empty or names the same caption as the first box.
                    // For example, choosing "Date" in both adds "Date" only once.
                    addColumnToSort(cmbSort2, radioAscending2, oActiveGrid, oSortedColumns);
                }

                // The third column is added only if it is non-empty and differs from both earlier
                // boxes. It is checked against box 2 even when box 2 was skipped.
                if (cmbSort3.Text.Length > 0 && !cmbSort3.Text.Equals(cmbSort2.Text) && !cmbSort3.Text.Equals(cmbSort1.Text)) {
                    addColumnToSort(cmbSort3, radioAscending3, oActiveGrid, oSortedColumns);
                }

                // Apply sort directions

                iCount = oSortedColumns.Count;
                // Each newly sorted column gets its icon at the far end of the header: 0 for
                // ascending, 1 for descending and -1 for none.
                for (var i = 0; i < iCount; i++) {
                    var oSortedColumn = (ccSortedGridColumn) oSortedColumns.Get(i);
                    oActiveGrid.Columns[oSortedColumn.getSortColumnName()].ImageAlignment = System.Drawing.StringAlignment.Far;
                    switch (oSortedColumn.getSortColumnDirection()) {
                        case ColumnSortOrder.Ascending:
                            oActiveGrid.Columns[oSortedColumn.getSortColumnName()].ImageIndex = 0;
                            break;

                        case ColumnSortOrder.Descending:
                            oActiveGrid.Columns[oSortedColumn.getSortColumnName()].ImageIndex = 1;
                            break;

                        case ColumnSortOrder.None:
                            oActiveGrid.Columns[oSortedColumn.getSortColumnName()].ImageIndex = -1;
                            break;
                        default:
                            break;
                    }
                }

                // Sort the grid
                iResult = oActiveGrid.DataView.sortGrid(oActiveGrid.getSortedColumns(), iRow);

                // Unhighlight any other records.
                if (oActiveGrid.RowCount > 0) {
                    // Only runs when the grid has rows, so UnselectRow(0) and highlightRow get a
                    // row to act on.
                    oActiveGrid.UnselectRow(0);
                    // Highlight and focus this record.
                    oActiveGrid.highlightRow(iResult);
                }
            } catch (Exception oException) {
                // Errors are logged and not rethrown, so the caller sees no failure.
                ccErrorLogger.logError(sCLASSNAME, sMETHODNAME, oException);
            } finally {
                ccCursor.Default();
                // Runs on success and failure alike, so the cursor is restored and the dialog
                // closes even if sorting threw.
                Close();
            }
        }

        private void addColumnToSort(ComboBox cmbSort, RadioButton radioAscending, ccGridView oActiveGrid, ccSortedHashTable oSortedColumns) {
            // get field name from combo box
            var sColumnName = oColumnHash[cmbSort.Text].ToString();
            ColumnSortOrder iSortOrder = ColumnSortOrder.Ascending;

            // Required because Attached Text Column FieldName is Image
            if (sColumnName.CompareTo("Image") == 0) {
                // The reset loop in btnOK_Click maps AttachedText back to the "Image" column for
                // its icon.
                sColumnName = "AttachedText";
            }
            // The column's data type is stored with the sort entry next to its name and direction.
            var iDataType = oActiveGrid.getGridColumnDataType(sColumnName);

            if (radioAscending.Checked) {
                iSortOrder = ColumnSortOrder.Ascending;
            } else {
                iSortOrder = ColumnSortOrder.Descending;
            }

            // Add column to sorted columns
            var oSortedColumn = new ccSortedGridColumn(sColumnName, iDataType, iSortOrder);
            // Entries are keyed by field name in the order the boxes are added, so box 1 comes
            // first.
            oSortedColumns.Add(sColumnName, oSortedColumn);
        }

        private void addColumnsToComboBox() {
            var oCollection = oActiveGrid.Columns;
            var iColumns = oCollection.Count;
            // "(none)" sits at index 0 of boxes 2 and 3 only, so their caption indexes are one
            // higher than in cmbSort1.
            cmbSort2.Items.Add("(none)");
            cmbSort3.Items.Add("(none)");

            var oViewColumns = new ccSortedHashTable();

            // Load columns by visible index

            for (var i = 0; i < iColumns; i++) {
                // Hidden columns (VisibleIndex -1) are left out, so only columns on screen can be
                // chosen.
                if (oActiveGrid.Columns[i].VisibleIndex != -1) {
                    oViewColumns.Add(oActiveGrid.Columns[i].VisibleIndex, oActiveGrid.Columns[i]);
                }
            }

            // Sort by visible index

            oViewColumns.SortKeys();

            // Load combo boxes from hash

            var iCount = oViewColumns.Count;
            for (var i = 0; i < iCount; i++) {
                // Entries are read by position after SortKeys, so the caption order follows the
                // order SortKeys gives the visible indexes.
                var oColumn = oViewColumns[i] as GridColumn;
                cmbSort1.Items.Add(oColumn.Caption.Trim());
                cmbSort2.Items.Add(oColumn.Caption.Trim());
                cmbSort3.Items.Add(oColumn.Caption.Trim());
                // Hashtable.Add throws on a repeated key, so two visible columns with the same
                // trimmed caption make this throw.
                oColumnHash.Add(oColumn.Caption.Trim(), oColumn.FieldName);
            }

            // Only the first box gets a selection. Boxes 2 and 3 start with empty Text, which
            // btnOK_Click treats as not chosen.
            cmbSort1.SelectedIndex = 0;
        }

        private void cmbSort2_SelectedIndexChanged(object sender, EventArgs e) {
            // Choosing "(none)" clears the selection to -1. The resulting second event sees index
            // -1 and leaves it alone.
            if (cmbSort2.SelectedIndex == 0) {
                cmbSort2.SelectedIndex = -1;
            }
        }

        private void cmbSort3_SelectedIndexChanged(object sender, EventArgs e) {
            // Same as for cmbSort2: "(none)" becomes an empty selection.
            if (cmbSort3.SelectedIndex == 0) {
                cmbSort3.SelectedIndex = -1;
            }
        }

        private void oInfoIconPanel_Click(object sender, EventArgs e) {
            // The first matching case wins: the contact manager form, then the expense report
            // folder grid, the receipt grid and the digital document grids. If none match, no help
            // is shown.
            if (ccObjectManager.getActiveForm() is ccContactManagerScreen) {
                HelpPresenter.ShowHelpTopic(this, HelpTopic.BCO_Sorting);
            } else if (oActiveGrid.Equals(ccGridManager.getManageDualGrids(enumObjectTypes.ExpenseReport).ContainerGridView)) {
                HelpPresenter.ShowHelpTopic(this, HelpTopic.RO_SortingFolders);
            } else if (oActiveGrid.Equals(ccGridManager.getManageDualGrids(enumObjectTypes.ExpenseReport).DocumentGridView)) {
                HelpPresenter.ShowHelpTopic(this, HelpTopic.RO_SortingReceipts);
            } else if (oActiveGrid.Equals(ccGridManager.getManageDualGrids(enumObjectTypes.DigitalDocContainer).ContainerGridView) || oActiveGrid.Equals(ccGridManager.getManageDualGrids(enumObjectTypes.DigitalDocContainer).DocumentGridView)) {
                HelpPresenter.ShowHelpTopic(this, HelpTopic.DO_Sorting);
            }
        }

        #endregion
    }
}
