/*
 * A Windows Forms panel that gathers three search conditions and hands them to either the tax
 * report generator or the TXF exporter. The conditions are a date range, a set of report types and
 * a set of folder types. The constructor builds only the layout. Initialize must then be called
 * once to attach the grid descriptors, fill the report type list, wire the selection handler and
 * set the buttons. Both buttons follow the same path: build the conditions, validate them, treat
 * an empty folder selection as all folder types, then call the generator. Any exception from that
 * path is logged and not shown to the user.
 */
using System;
using System.Windows.Forms;
using com.elmeren.database.sql;
using com.elmeren.gui.controls.findcontrol;
using com.elmeren.gui.forms;
using com.elmeren.reporting;
using com.elmeren.state;
using com.elmeren.utilities;
using MiraTro.Components.Logging;
using com.elmeren.utilities.export;
using System.Collections;
using System.Collections.Generic;
using com.elmeren.database.utilities;

namespace com.elmeren.gui.controls.reports
{
    /// <summary>
    /// Settings panel for tax reports. The steps are choosing a tax period, the report types and
    /// the folder types, then producing reports or a TXF export.
    /// </summary>
    internal class ccTaxReportSetup : UserControl
    {
        /// <summary>
        /// Passed as the class label to every ccErrorLogger.logError call in this control.
        /// </summary>
        private const string sCLASS_NAME = "ccTaxReportSetup";
        private readonly System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label lblStep1Note;
        /// <summary>
        /// Supplies the date condition and the TaxYear that is passed to report generation.
        /// </summary>
        private ccDateCriteriaGenerator oDateCriteriaGenerator;
        /// <summary>
        /// The report type checklist. Its current selection decides both button states and becomes
        /// the report condition.
        /// </summary>
        private ccListItemCriteriaGenerator listItemCriteriaGenerator;
        private System.Windows.Forms.Label lblStep1;
        private System.Windows.Forms.Label lblStep1Text;
        /// <summary>
        /// The folder type checklist. When nothing is checked, all of its items are checked just
        /// before generating.
        /// </summary>
        private ccListItemCriteriaGenerator oFolderTypeCriteriaGenerator;
        private System.Windows.Forms.Label lblStep2;
        private System.Windows.Forms.Label lblStep2Text;
        private System.Windows.Forms.Label lblStep3;
        private System.Windows.Forms.Label lblStep3Text;
        private MiraTro.Components.Controls.SmartScrollingTableLayoutPanel smartScrollingTableLayoutPanel1;
        private System.Windows.Forms.Label lblStep3Line;
        private System.Windows.Forms.Label lblStep2Line;
        private System.Windows.Forms.Label lblStep1Line;
        private MiraTro.Components.Controls.StripedHeader stripedHeader;
        private System.Windows.Forms.Label lblStep4;
        private System.Windows.Forms.Label lblStep4Text;
        private System.Windows.Forms.Panel panel1;
        private MiraTro.Components.Controls.Buttons.StandardButton sbtnTXF;
        private MiraTro.Components.Controls.Buttons.StandardButton sbtnGenerateReports;
        private System.Windows.Forms.Label lblStep4Line;
        /// <summary>
        /// Set only at the end of Initialize. Until then OnVisibleChanged does nothing, because the
        /// generators have no descriptors yet.
        /// </summary>
        private bool _bInitialized;
        /// <summary>
        /// Records whether the lists have been filled while visible. Initialize sets it from
        /// Visible, so a setup initialized while already shown is never refilled on a later show.
        /// One initialized while hidden is refilled exactly once, on its first show.
        /// </summary>
        private bool _bListsShown;

        /// <summary>
        /// Designer errors are logged and swallowed, so a failed build still returns a partly built
        /// control.
        /// </summary>
        public ccTaxReportSetup()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(sCLASS_NAME, "ccTaxReportSetup()", ex);
            }
        }


        /// <summary>
        /// The report type and folder type lists are filled only while they are visible (see
        /// ccListItemCriteriaGenerator), so a setup initialized before its screen is shown fills
        /// them when it first becomes visible.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (_bInitialized && !_bListsShown && Visible)
            {
                // The flag is set before refreshing, so later hide and show cycles never rebuild
                // the lists again. The button update follows because RefreshLists does not touch
                // the buttons itself.
                _bListsShown = true;
                RefreshLists();
                EnableOrDisableButtons();
            }
        }

        /// <summary>
        /// Attached once in Initialize. It recomputes both buttons on every change to the report
        /// type selection.
        /// </summary>
        private void oListItemCriteriaGenerator_ValuesChanged(object sender, EventArgs e)
        {
            EnableOrDisableButtons();
        }

        /// <summary>
        /// While one of the criteria controls has focus, the panel itself does not scroll on the
        /// wheel.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (this.ActiveControl == listItemCriteriaGenerator || this.ActiveControl == oDateCriteriaGenerator
                || this.ActiveControl == oFolderTypeCriteriaGenerator)
            {
                // Returning before base.OnMouseWheel also keeps the MouseWheel event of this
                // control from being raised for that wheel turn.
                return;
            }

            base.OnMouseWheel(e);
        }

        /// <summary>
        /// Call once per instance. A second call adds the ValuesChanged handler again, and the
        /// label texts no longer contain the words being replaced.
        /// </summary>
        public void Initialize()
        {
            Initialize_oListItemCriteriaGenerator();
            // RefreshLists rebuilds the list through the same method but does not attach this
            // handler again, so only Initialize subscribes.
            listItemCriteriaGenerator.ValuesChanged += new EventHandler(oListItemCriteriaGenerator_ValuesChanged);

            oFolderTypeCriteriaGenerator.GridDescriptor = new ccGridDescriptor(enumObjectTypes.ReceiptDescriptor, null, 173,
                                                                                "CabinetNameId", "FinancialDocTaxView", "", true, 10, 0, 0, false, 0, null, null, 50, 1, true, true, true,
                                                                                new ccID(102.ToString()));
            oFolderTypeCriteriaGenerator.Initialize();
            // Uses the descriptor's display name, in lower case, with an "s" added unless it
            // already ends in one. For example, "Cabinet" gives "cabinets".
            lblStep2Text.Text = lblStep2Text.Text.Replace("folder types", oFolderTypeCriteriaGenerator.GridDescriptor.DisplayName.ToLower() + (oFolderTypeCriteriaGenerator.GridDescriptor.DisplayName.ToLower().EndsWith("s") ? "" : "s"));

            // Points at the DocDate column of the same FinancialDocTaxView used for folder types.
            // Only the folder generator gets an explicit Initialize call here.
            oDateCriteriaGenerator.GridDescriptor =
                new ccGridDescriptor(enumObjectTypes.ReceiptDescriptor, null, 35, "DocDate", "FinancialDocTaxView", "", true,
                                     10, 0, 0, true, 0, null, null, 50, 1, true, true, false, new ccID(12.ToString()));

            lblStep1Note.Text = lblStep1Note.Text.Replace("date", oDateCriteriaGenerator.GridDescriptor.DisplayName);
            // Sets the buttons explicitly, because any change raised while the list was being
            // built came before the handler was attached.
            EnableOrDisableButtons();
            _bInitialized = true;
            _bListsShown = Visible;
        }

        /// <summary>
        /// Rebuilds both lists from current data. The summary entries are re-evaluated against the
        /// present column visibility, so an entry can appear or vanish between calls.
        /// </summary>
        public void RefreshLists()
        {
            oFolderTypeCriteriaGenerator.Reinitialize();
            Initialize_oListItemCriteriaGenerator();
        }

        /// <summary>
        /// Returns false when either criterion is null, and then nothing is produced and no message
        /// is shown. An end date later than now is replaced by the current time in the criterion
        /// itself, so the caller's object is changed.
        /// </summary>
        private static bool ValidateCriteria(ccSearchConditionCriteria oReportCondition,
                                             ccSearchConditionCriteria oDateCondition)
        {
            if (oReportCondition != null && oDateCondition != null)
            {
                // Index 1 of the value list is read as the end of the range. A value there that is
                // not a DateTime is left unchanged. For example, an end of next month becomes the
                // current time, while an end of last week is kept.
                if (oDateCondition.ValueList[1] is DateTime)
                {
                    var dtDateTo = (DateTime)oDateCondition.ValueList[1];
                    if (dtDateTo > DateTime.Now)
                    {
                        oDateCondition.ValueList[1] = DateTime.Now;
                    }
                }
                return true;
            }
            return false;
        }

        private void GenerateReports()
        {
            try
            {
                // The finally block restores the cursor even when generation throws.
                ccCursor.WaitCursor();
                ccSearchConditionCriteria oReportCondition = listItemCriteriaGenerator.GenerateCriteria();
                ccSearchConditionCriteria oDateCondition = oDateCriteriaGenerator.GenerateCriteria();

                // When validation fails, the method simply falls through to finally, so the cursor
                // is still restored.
                if (ValidateCriteria(oReportCondition, oDateCondition))
                {
                    // An empty folder type selection means all folder types. Every box is checked
                    // in the control, so the user sees the full selection afterwards.
                    if (oFolderTypeCriteriaGenerator.SelectedItemIDs.Count == 0)
                    {
                        oFolderTypeCriteriaGenerator.SetCheckedStateForAll(true);
                    }
                    // Generated after the all-checked step, so the condition lists every folder
                    // type instead of none.
                    var oFolderCondition = oFolderTypeCriteriaGenerator.GenerateCriteria();
                    ccTaxReportGenerator.GenerateTaxReports(oReportCondition, oDateCondition, oFolderCondition,
                                                            oDateCriteriaGenerator.TaxYear, false);
                }
            }
            finally
            {
                ccCursor.Default();
            }
        }

        /// <summary>
        /// Mirrors GenerateReports step for step, including the date clamp and the default to all
        /// folder types. Only the final call differs.
        /// </summary>
        private void GenerateTXFExport()
        {
            try
            {
                ccCursor.WaitCursor();
                ccSearchConditionCriteria oReportCondition = listItemCriteriaGenerator.GenerateCriteria();
                ccSearchConditionCriteria oDateCondition = oDateCriteriaGenerator.GenerateCriteria();

                if (ValidateCriteria(oReportCondition, oDateCondition))
                {
                    if (oFolderTypeCriteriaGenerator.SelectedItemIDs.Count == 0)
                    {
                        oFolderTypeCriteriaGenerator.SetCheckedStateForAll(true);
                    }
                    // Built after any automatic check-all, as in the report path.
                    var oFolderCondition = oFolderTypeCriteriaGenerator.GenerateCriteria();
                    // Unlike the report path, the export is given no tax year.
                    ccExportManager.GenerateTXFExport(oReportCondition, oDateCondition, oFolderCondition);
                }
            }
            finally
            {
                ccCursor.Default();
            }
        }

        /// <summary>
        /// Report generation needs at least one selected report type. The TXF export needs at least
        /// one selection that is not a sales tax summary, not the 999999 summary item, and whose
        /// tax form id is not 15.
        /// </summary>
        private void EnableOrDisableButtons()
        {
            // The loop below casts each value to ccID, so this condition is expected to hold one
            // ccID per checked report type.
            var reportCondition = listItemCriteriaGenerator.GenerateCriteria(false);
            if (reportCondition == null || reportCondition.ValueList.Count == 0)
            {
                sbtnTXF.Enabled = false;
                sbtnGenerateReports.Enabled = false;
            }
            else
            {
                bool foundForm = false;
                foreach (ccID itemId in reportCondition.ValueList)
                {
                    // The loop stops at the first qualifying item. For example, checking only the
                    // US Tax Form Summary (999999) enables Reports but leaves TXF off. Adding one
                    // ordinary schedule whose form id is neither 15 nor a sales tax summary turns
                    // TXF on.
                    if (!ccTaxUtil.TaxReportIsForSalesTaxSummary(itemId.ToInt()) && (itemId.ToInt() != 999999)
                        && ccObjectManager.TaxUtil.GetTaxForm(itemId.ToInt()).iFormId != 15)
                    {
                        foundForm = true;
                        break;
                    }
                }

                sbtnTXF.Enabled = foundForm;
                sbtnGenerateReports.Enabled = true;
            }
        }

        /// <summary>
        /// Called by Initialize and RefreshLists. Each call sets the descriptor and the list again,
        /// then re-initializes the control, so the summary entries always reflect the conditions at
        /// call time.
        /// </summary>
        private void Initialize_oListItemCriteriaGenerator()
        {
            listItemCriteriaGenerator.GridDescriptor = acTaxReportDefinitions.oTaxReportScheduleIdDescriptor;

            //Initialize displayed items
            var itemList = ccObjectManager.getListManager().getList(enumObjectTypes.TaxScheduleId.ToString()).SortedItems;
            // The summary items are inserted after sorting so that they stay at the top.
            itemList.Sort(new ccListItem.ccTaxCategoryListItemComparer(null));

            // PST/QST summary report
            if (PstColumnIsAvailable())
            {
                // Each Insert(0) pushes the earlier ones down. The final order from the top is US
                // Tax Form, US Sales Tax, GST/HST, PST/QST, then the sorted schedules.
                itemList.Insert(0, new ccListItem(new ccID(999997.ToString()), enumObjectTypes.TaxSchedule,
                                                  "*** CAN PST/QST Summary ***"));
            }

            // GST/HST summary report
            if (GstColumnIsAvailable())
            {
                // Inserted at index 0 after the PST/QST entry, so it sits above it.
                itemList.Insert(0, new ccListItem(new ccID(999996.ToString()), enumObjectTypes.TaxSchedule,
                                                  "*** CAN GST/HST Summary ***"));
            }

            // Sales Tax combination report
            if (SalesTaxColumnIsAvailable())
            {
                itemList.Insert(0, new ccListItem(new ccID(999998.ToString()), enumObjectTypes.TaxSchedule,
                                                  "*** US Sales Tax Summary ***"));
            }

            // US tax combination report
            if (AnyUsTaxCategoriesAreChosen(itemList))
            {
                // Runs after the other summary entries are inserted, so the list it checks already
                // contains them.
                itemList.Insert(0, new ccListItem(new ccID(999999.ToString()), enumObjectTypes.TaxSchedule,
                                    "*** US Tax Form Summary ***"));
            }

            // Both overrides are set before Initialize so that the control builds from this list
            // and not from the descriptor's own list.
            listItemCriteriaGenerator.ListOverride = itemList;
            listItemCriteriaGenerator.ListNameOverride = "report type";
            listItemCriteriaGenerator.Initialize();
        }

        /// <summary>
        /// True when any item that is not deleted and not disabled maps to a tax form whose id is
        /// neither 0 nor 15. This looks at the whole list, not at the user's selection.
        /// </summary>
        private bool AnyUsTaxCategoriesAreChosen(ArrayList itemList)
        {
            // Fetched once per call. Any item whose id is in this list, or that is marked deleted,
            // is skipped.
            List<int> disabledItemIds = ccListManager.GetDisabledListItemIDs();

            foreach (ccListItem item in itemList)
            {
                if ((!item.Deleted) && (!disabledItemIds.Contains(item.ID.ToInt())))
                {
                    // Example: items whose forms are 0, 15 and then 7 return true at the third
                    // item. A list whose forms are only 0 or 15 falls through to false.
                    switch (ccObjectManager.TaxUtil.GetTaxForm(item.ID.ToInt()).iFormId)
                    {
                        case 0:
                        case 15:
                            continue;
                        default:
                            return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// A summary entry is offered only while its line item column is visible.
        /// </summary>
        private bool GstColumnIsAvailable()
        {
            // Each of these three checks reads the descriptor's visibility at call time, so no
            // result is cached between list rebuilds.
            return ccObjectManager.getGridDescriptorManager(enumObjectTypes.ElRecLineItem).GetDescriptor("GST").IsVisible;
        }

        private bool PstColumnIsAvailable()
        {
            return ccObjectManager.getGridDescriptorManager(enumObjectTypes.ElRecLineItem).GetDescriptor("PST").IsVisible;
        }

        private bool SalesTaxColumnIsAvailable()
        {
            return ccObjectManager.getGridDescriptorManager(enumObjectTypes.ElRecLineItem).GetDescriptor("SalesTax").IsVisible;
        }

        /// <summary>
        /// Exceptions are logged only, and the user gets no message.
        /// </summary>
        private void sbtnGenerateReports_Click(object sender, EventArgs e)
        {
            try
            {
                GenerateReports();
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(sCLASS_NAME, "sbtnGenerateReports_Click(object, EventArgs)", ex);
            }
        }

        /// <summary>
        /// Exceptions from the export are logged only, in the same way as for report generation.
        /// </summary>
        private void sbtnTXF_Click(object sender, EventArgs e)
        {
            try
            {
                GenerateTXFExport();
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(sCLASS_NAME, "sbtnTXF_Click(object, EventArgs)", ex);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ccTaxReportSetup));
            this.smartScrollingTableLayoutPanel1 = new MiraTro.Components.Controls.SmartScrollingTableLayoutPanel();
            this.lblStep1Line = new System.Windows.Forms.Label();
            this.lblStep1 = new System.Windows.Forms.Label();
            this.lblStep1Text = new System.Windows.Forms.Label();
            this.lblStep2Line = new System.Windows.Forms.Label();
            this.listItemCriteriaGenerator = new com.elmeren.gui.controls.findcontrol.ccListItemCriteriaGenerator();
            this.oDateCriteriaGenerator = new com.elmeren.gui.controls.findcontrol.ccDateCriteriaGenerator();
            this.lblStep1Note = new System.Windows.Forms.Label();
            this.oFolderTypeCriteriaGenerator = new com.elmeren.gui.controls.findcontrol.ccListItemCriteriaGenerator();
            this.lblStep3Line = new System.Windows.Forms.Label();
            this.lblStep2 = new System.Windows.Forms.Label();
            this.lblStep2Text = new System.Windows.Forms.Label();
            this.lblStep3Text = new System.Windows.Forms.Label();
            this.lblStep3 = new System.Windows.Forms.Label();
            this.lblStep4 = new System.Windows.Forms.Label();
            this.lblStep4Text = new System.Windows.Forms.Label();
            this.lblStep4Line = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.sbtnTXF = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.sbtnGenerateReports = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.stripedHeader = new MiraTro.Components.Controls.StripedHeader();
            this.smartScrollingTableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // smartScrollingTableLayoutPanel1
            // 
            this.smartScrollingTableLayoutPanel1.AutoSize = true;
            this.smartScrollingTableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.smartScrollingTableLayoutPanel1.ColumnCount = 1;
            this.smartScrollingTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.smartScrollingTableLayoutPanel1.Controls.Add(this.lblStep1Line, 0, 3);
            this.smartScrollingTableLayoutPanel1.Controls.Add(this.lblStep1, 0, 1);
            this.smartScrollingTableLayoutPanel1.Controls.Add(this.lblStep1Text, 0, 2);
            this.smartScrollingTableLayoutPanel1.Controls.Add(this.lblStep2Line, 0, 8);
            this.smartScrollingTableLayoutPanel1.Controls.Add(this.listItemCriteriaGenerator, 0, 9);
            this.smartScrollingTableLayoutPanel1.Controls.Add(this.oDateCriteriaGenerator, 0, 4);
            this.smartScrollingTableLayoutPanel1.Controls.Add(this.lblStep1Note, 0, 5);
            this.smartScrollingTableLayoutPanel1.Controls.Add(this.oFolderTypeCriteriaGenerator, 0, 13);
            this.smartScrollingTableLayoutPanel1.Controls.Add(this.lblStep3Line, 0, 12);
            this.smartScrollingTableLayoutPanel1.Controls.Add(this.lblStep2, 0, 6);
            this.smartScrollingTableLayoutPanel1.Controls.Add(this.lblStep2Text, 0, 7);
            this.smartScrollingTableLayoutPanel1.Controls.Add(this.lblStep3Text, 0, 11);
            this.smartScrollingTableLayoutPanel1.Controls.Add(this.lblStep3, 0, 10);
            this.smartScrollingTableLayoutPanel1.Controls.Add(this.lblStep4, 0, 14);
            this.smartScrollingTableLayoutPanel1.Controls.Add(this.lblStep4Text, 0, 15);
            this.smartScrollingTableLayoutPanel1.Controls.Add(this.lblStep4Line, 0, 17);
            this.smartScrollingTableLayoutPanel1.Controls.Add(this.panel1, 0, 18);
            this.smartScrollingTableLayoutPanel1.Location = new System.Drawing.Point(3, 36);
            this.smartScrollingTableLayoutPanel1.Name = "smartScrollingTableLayoutPanel1";
            this.smartScrollingTableLayoutPanel1.RowCount = 19;
            this.smartScrollingTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.smartScrollingTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.smartScrollingTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.smartScrollingTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.smartScrollingTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.smartScrollingTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.smartScrollingTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.smartScrollingTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.smartScrollingTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.smartScrollingTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.smartScrollingTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.smartScrollingTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.smartScrollingTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.smartScrollingTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.smartScrollingTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.smartScrollingTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.smartScrollingTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.smartScrollingTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.smartScrollingTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.smartScrollingTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.smartScrollingTableLayoutPanel1.Size = new System.Drawing.Size(383, 511);
            this.smartScrollingTableLayoutPanel1.TabIndex = 293;
            // 
            // lblStep1Line
            // 
            this.lblStep1Line.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStep1Line.AutoSize = true;
            this.lblStep1Line.BackColor = System.Drawing.Color.Gainsboro;
            this.lblStep1Line.Location = new System.Drawing.Point(17, 37);
            this.lblStep1Line.Margin = new System.Windows.Forms.Padding(17, 0, 17, 3);
            this.lblStep1Line.MaximumSize = new System.Drawing.Size(0, 2);
            this.lblStep1Line.MinimumSize = new System.Drawing.Size(282, 0);
            this.lblStep1Line.Name = "lblStep1Line";
            this.lblStep1Line.Size = new System.Drawing.Size(349, 2);
            this.lblStep1Line.TabIndex = 293;
            // 
            // lblStep1
            // 
            this.lblStep1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStep1.Location = new System.Drawing.Point(17, 0);
            this.lblStep1.Margin = new System.Windows.Forms.Padding(17, 0, 2, 3);
            this.lblStep1.MinimumSize = new System.Drawing.Size(320, 0);
            this.lblStep1.Name = "lblStep1";
            this.lblStep1.Size = new System.Drawing.Size(320, 15);
            this.lblStep1.TabIndex = 276;
            this.lblStep1.Text = "Step 1:";
            // 
            // lblStep1Text
            // 
            this.lblStep1Text.AutoSize = true;
            this.lblStep1Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStep1Text.Location = new System.Drawing.Point(17, 21);
            this.lblStep1Text.Margin = new System.Windows.Forms.Padding(17, 3, 2, 3);
            this.lblStep1Text.Name = "lblStep1Text";
            this.lblStep1Text.Size = new System.Drawing.Size(140, 13);
            this.lblStep1Text.TabIndex = 274;
            this.lblStep1Text.Text = "Select your date range.";
            // 
            // lblStep2Line
            // 
            this.lblStep2Line.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStep2Line.BackColor = System.Drawing.Color.Gainsboro;
            this.lblStep2Line.Location = new System.Drawing.Point(17, 201);
            this.lblStep2Line.Margin = new System.Windows.Forms.Padding(17, 0, 17, 3);
            this.lblStep2Line.MaximumSize = new System.Drawing.Size(0, 2);
            this.lblStep2Line.MinimumSize = new System.Drawing.Size(282, 0);
            this.lblStep2Line.Name = "lblStep2Line";
            this.lblStep2Line.Size = new System.Drawing.Size(349, 2);
            this.lblStep2Line.TabIndex = 292;
            // 
            // listItemCriteriaGenerator
            // 
            this.listItemCriteriaGenerator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listItemCriteriaGenerator.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.listItemCriteriaGenerator.BackColor = System.Drawing.Color.WhiteSmoke;
            this.listItemCriteriaGenerator.GridDescriptor = null;
            this.listItemCriteriaGenerator.Location = new System.Drawing.Point(2, 208);
            this.listItemCriteriaGenerator.Margin = new System.Windows.Forms.Padding(2);
            this.listItemCriteriaGenerator.MinimumSize = new System.Drawing.Size(0, 96);
            this.listItemCriteriaGenerator.Mode = com.elmeren.gui.controls.findcontrol.enum_ccGenericCriteriaGenerator_Modes.SingleAdd;
            this.listItemCriteriaGenerator.Name = "listItemCriteriaGenerator";
            this.listItemCriteriaGenerator.OldCriteria = null;
            this.listItemCriteriaGenerator.SelectedItemIDs = ((System.Collections.ArrayList)(resources.GetObject("listItemCriteriaGenerator.SelectedItemIDs")));
            this.listItemCriteriaGenerator.Size = new System.Drawing.Size(379, 96);
            this.listItemCriteriaGenerator.Style = com.elmeren.gui.controls.findcontrol.enum_ccListItemCriteriaGenerator_Styles.SimpleCheckedListBox;
            this.listItemCriteriaGenerator.TabIndex = 273;
            // 
            // oDateCriteriaGenerator
            // 
            this.oDateCriteriaGenerator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.oDateCriteriaGenerator.AutoSize = true;
            this.oDateCriteriaGenerator.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.oDateCriteriaGenerator.BackColor = System.Drawing.Color.WhiteSmoke;
            this.oDateCriteriaGenerator.BaseYear = 2005;
            this.oDateCriteriaGenerator.GridDescriptor = null;
            this.oDateCriteriaGenerator.Location = new System.Drawing.Point(2, 44);
            this.oDateCriteriaGenerator.Margin = new System.Windows.Forms.Padding(2);
            this.oDateCriteriaGenerator.Mode = com.elmeren.gui.controls.findcontrol.enum_ccGenericCriteriaGenerator_Modes.SingleAdd;
            this.oDateCriteriaGenerator.Name = "oDateCriteriaGenerator";
            this.oDateCriteriaGenerator.OldCriteria = null;
            this.oDateCriteriaGenerator.Size = new System.Drawing.Size(379, 70);
            this.oDateCriteriaGenerator.Style = com.elmeren.gui.controls.findcontrol.ccDateCriteriaGenerator.enumStyles.TaxPeriodsOnly;
            this.oDateCriteriaGenerator.TabIndex = 9;
            // 
            // lblStep1Note
            // 
            this.lblStep1Note.ForeColor = System.Drawing.Color.Crimson;
            this.lblStep1Note.Location = new System.Drawing.Point(17, 118);
            this.lblStep1Note.Margin = new System.Windows.Forms.Padding(17, 3, 2, 3);
            this.lblStep1Note.Name = "lblStep1Note";
            this.lblStep1Note.Size = new System.Drawing.Size(327, 40);
            this.lblStep1Note.TabIndex = 8;
            this.lblStep1Note.Text = "Note: Receipts and Documents must have a Date to be included.";
            // 
            // oFolderTypeCriteriaGenerator
            // 
            this.oFolderTypeCriteriaGenerator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.oFolderTypeCriteriaGenerator.BackColor = System.Drawing.Color.WhiteSmoke;
            this.oFolderTypeCriteriaGenerator.GridDescriptor = null;
            this.oFolderTypeCriteriaGenerator.Location = new System.Drawing.Point(2, 356);
            this.oFolderTypeCriteriaGenerator.Margin = new System.Windows.Forms.Padding(2);
            this.oFolderTypeCriteriaGenerator.Mode = com.elmeren.gui.controls.findcontrol.enum_ccGenericCriteriaGenerator_Modes.SingleAdd;
            this.oFolderTypeCriteriaGenerator.Name = "oFolderTypeCriteriaGenerator";
            this.oFolderTypeCriteriaGenerator.OldCriteria = null;
            this.oFolderTypeCriteriaGenerator.SelectedItemIDs = ((System.Collections.ArrayList)(resources.GetObject("oFolderTypeCriteriaGenerator.SelectedItemIDs")));
            this.oFolderTypeCriteriaGenerator.Size = new System.Drawing.Size(379, 56);
            this.oFolderTypeCriteriaGenerator.Style = com.elmeren.gui.controls.findcontrol.enum_ccListItemCriteriaGenerator_Styles.SimpleCheckedComboBox;
            this.oFolderTypeCriteriaGenerator.TabIndex = 277;
            // 
            // lblStep3Line
            // 
            this.lblStep3Line.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStep3Line.BackColor = System.Drawing.Color.Gainsboro;
            this.lblStep3Line.Location = new System.Drawing.Point(17, 349);
            this.lblStep3Line.Margin = new System.Windows.Forms.Padding(17, 3, 17, 3);
            this.lblStep3Line.MaximumSize = new System.Drawing.Size(0, 2);
            this.lblStep3Line.Name = "lblStep3Line";
            this.lblStep3Line.Size = new System.Drawing.Size(349, 2);
            this.lblStep3Line.TabIndex = 291;
            // 
            // lblStep2
            // 
            this.lblStep2.AutoSize = true;
            this.lblStep2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblStep2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStep2.Location = new System.Drawing.Point(17, 164);
            this.lblStep2.Margin = new System.Windows.Forms.Padding(17, 3, 2, 3);
            this.lblStep2.Name = "lblStep2";
            this.lblStep2.Size = new System.Drawing.Size(52, 15);
            this.lblStep2.TabIndex = 280;
            this.lblStep2.Text = "Step 2:";
            // 
            // lblStep2Text
            // 
            this.lblStep2Text.AutoSize = true;
            this.lblStep2Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStep2Text.Location = new System.Drawing.Point(17, 185);
            this.lblStep2Text.Margin = new System.Windows.Forms.Padding(17, 3, 2, 3);
            this.lblStep2Text.Name = "lblStep2Text";
            this.lblStep2Text.Size = new System.Drawing.Size(190, 13);
            this.lblStep2Text.TabIndex = 278;
            this.lblStep2Text.Text = "Select what reports to generate.";
            // 
            // lblStep3Text
            // 
            this.lblStep3Text.AutoSize = true;
            this.lblStep3Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStep3Text.Location = new System.Drawing.Point(17, 330);
            this.lblStep3Text.Margin = new System.Windows.Forms.Padding(17, 3, 2, 3);
            this.lblStep3Text.Name = "lblStep3Text";
            this.lblStep3Text.Size = new System.Drawing.Size(208, 13);
            this.lblStep3Text.TabIndex = 281;
            this.lblStep3Text.Text = "Select what folder types to include.";
            // 
            // lblStep3
            // 
            this.lblStep3.AutoSize = true;
            this.lblStep3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStep3.Location = new System.Drawing.Point(17, 309);
            this.lblStep3.Margin = new System.Windows.Forms.Padding(17, 3, 2, 3);
            this.lblStep3.Name = "lblStep3";
            this.lblStep3.Size = new System.Drawing.Size(52, 15);
            this.lblStep3.TabIndex = 283;
            this.lblStep3.Text = "Step 3:";
            // 
            // lblStep4
            // 
            this.lblStep4.AutoSize = true;
            this.lblStep4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStep4.Location = new System.Drawing.Point(17, 417);
            this.lblStep4.Margin = new System.Windows.Forms.Padding(17, 3, 2, 3);
            this.lblStep4.Name = "lblStep4";
            this.lblStep4.Size = new System.Drawing.Size(48, 13);
            this.lblStep4.TabIndex = 295;
            this.lblStep4.Text = "Step 4:";
            // 
            // lblStep4Text
            // 
            this.lblStep4Text.AutoSize = true;
            this.lblStep4Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStep4Text.Location = new System.Drawing.Point(17, 436);
            this.lblStep4Text.Margin = new System.Windows.Forms.Padding(17, 3, 2, 3);
            this.lblStep4Text.Name = "lblStep4Text";
            this.lblStep4Text.Size = new System.Drawing.Size(195, 13);
            this.lblStep4Text.TabIndex = 296;
            this.lblStep4Text.Text = "Generate Report or Turbotax file.";
            // 
            // lblStep4Line
            // 
            this.lblStep4Line.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStep4Line.BackColor = System.Drawing.Color.Gainsboro;
            this.lblStep4Line.Location = new System.Drawing.Point(17, 455);
            this.lblStep4Line.Margin = new System.Windows.Forms.Padding(17, 3, 17, 3);
            this.lblStep4Line.MaximumSize = new System.Drawing.Size(0, 2);
            this.lblStep4Line.Name = "lblStep4Line";
            this.lblStep4Line.Size = new System.Drawing.Size(349, 2);
            this.lblStep4Line.TabIndex = 298;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.sbtnTXF);
            this.panel1.Controls.Add(this.sbtnGenerateReports);
            this.panel1.Location = new System.Drawing.Point(3, 463);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(377, 45);
            this.panel1.TabIndex = 299;
            // 
            // sbtnTXF
            // 
            this.sbtnTXF.BackColor = System.Drawing.Color.Transparent;
            this.sbtnTXF.Location = new System.Drawing.Point(166, 8);
            this.sbtnTXF.Margin = new System.Windows.Forms.Padding(15, 2, 2, 2);
            this.sbtnTXF.Name = "sbtnTXF";
            this.sbtnTXF.Size = new System.Drawing.Size(124, 35);
            this.sbtnTXF.TabIndex = 290;
            this.sbtnTXF.Text = "TurboTax File";
            this.sbtnTXF.Click += new System.EventHandler(this.sbtnTXF_Click);
            // 
            // sbtnGenerateReports
            // 
            this.sbtnGenerateReports.BackColor = System.Drawing.Color.Transparent;
            this.sbtnGenerateReports.Image = ((System.Drawing.Image)(resources.GetObject("sbtnGenerateReports.Image")));
            this.sbtnGenerateReports.Location = new System.Drawing.Point(30, 8);
            this.sbtnGenerateReports.Margin = new System.Windows.Forms.Padding(2, 2, 15, 2);
            this.sbtnGenerateReports.Name = "sbtnGenerateReports";
            this.sbtnGenerateReports.Size = new System.Drawing.Size(124, 35);
            this.sbtnGenerateReports.TabIndex = 4;
            this.sbtnGenerateReports.Text = "Report(s)";
            this.sbtnGenerateReports.Click += new System.EventHandler(this.sbtnGenerateReports_Click);
            // 
            // stripedHeader
            // 
            this.stripedHeader.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.stripedHeader.BackColor = System.Drawing.Color.Transparent;
            this.stripedHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.stripedHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.stripedHeader.Image = null;
            this.stripedHeader.Location = new System.Drawing.Point(0, 0);
            this.stripedHeader.Margin = new System.Windows.Forms.Padding(0);
            this.stripedHeader.Name = "stripedHeader";
            this.stripedHeader.ShowFolderImage = true;
            this.stripedHeader.Size = new System.Drawing.Size(389, 25);
            this.stripedHeader.StripeColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(32)))));
            this.stripedHeader.TabIndex = 294;
            this.stripedHeader.Text = "Tax Report Generator";
            // 
            // ccTaxReportSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.Controls.Add(this.smartScrollingTableLayoutPanel1);
            this.Controls.Add(this.stripedHeader);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ccTaxReportSetup";
            this.Size = new System.Drawing.Size(389, 727);
            this.smartScrollingTableLayoutPanel1.ResumeLayout(false);
            this.smartScrollingTableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
