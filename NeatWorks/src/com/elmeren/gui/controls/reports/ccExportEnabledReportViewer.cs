/*
 * Hosts an ActiveReports viewer inside a user control that shows an INeatReport's document, prints
 * it, exports it to a chosen format, and adds toolbar buttons that open matching receipts or
 * documents in other manager screens. Assigning Report pushes the report's document into the
 * viewer, and every print and export call then works on oViewer.Document. On Load the stock
 * toolbar is pruned by position, two custom buttons are inserted and oViewer_ToolClick is
 * subscribed, so the custom buttons only react after the control has loaded. The click handler
 * dispatches on the tool Id and, for the two view buttons, builds a SQL select statement from the
 * report's records or filter criteria and loads it into the matching manager screen.
 */
using System;
using System.Collections;


using System.Windows.Forms;
using Microsoft.Win32;
using System.Drawing;

using DevExpress.Data;

using MiraTro.Components.Branding;


using com.elmeren.gui.forms;
using com.elmeren.gui.forms.tips;
using com.elmeren.state;
using com.elmeren.utilities.interfaces;
using com.elmeren.utilities;
using com.elmeren.reporting;
using com.elmeren.database.factories;
using com.elmeren.database.sql;
using com.elmeren.datamodel;
using com.elmeren.gui.popupmessages;

namespace com.elmeren.gui.controls.reports {
    /// <summary>
    /// this is a control version of the export enabled report viewer,
    /// intended to make it reusable in other parts of application
    /// </summary>
    
    internal partial class ccExportEnabledReportViewer : UserControl {

        /// <summary>
        /// Tool Ids compared against e.Tool.Id in oViewer_ToolClick; a toolbar tool must carry one
        /// of these Ids for the handler to act on it.
        /// </summary>
        private const int iPRINT_BUTTON_ID = 335;
        private const int iVIEW_RECEIPTS_BUTTON_ID = 336;
        private const int iVIEW_DOCUMENTS_BUTTON_ID = 337;
        private const string sCLASS_NAME = "ccExportEnabledReportViewer";


        /// <summary>
        /// Created in the constructor rather than in Load so that ShowViewDocumentsButton can
        /// change it at any time after construction, before or after the toolbar is built.
        /// </summary>
        private DataDynamics.ActiveReports.Toolbar.Button _btnViewDocuments;

        /// <summary>
        /// Holds the report whose Records and BasicReportGenerator.FilterCriteria drive the two
        /// view buttons.
        /// </summary>
        private INeatReport _oReport;

        // true by default
        private bool _bShowViewDocumentsButton = true;

        public ccExportEnabledReportViewer() {

            InitializeComponent();

            // The button is configured here but only added to the toolbar in
            // ccExportEnabledReportViewier_Load, at position 0 before the receipts button is
            // inserted ahead of it.
            _btnViewDocuments = new DataDynamics.ActiveReports.Toolbar.Button();


            // The ToolTip text here matches the enabled text in ShowViewDocumentsButton, so a
            // button that is never toggled looks the same as one set to true.
            _btnViewDocuments.Caption = "View documents from report";
            _btnViewDocuments.Enabled = true;
            _btnViewDocuments.ImageIndex = 2;
            _btnViewDocuments.ButtonStyle = DataDynamics.ActiveReports.Toolbar.ButtonStyle.NoDropDown;
            _btnViewDocuments.Id = iVIEW_DOCUMENTS_BUTTON_ID;
            _btnViewDocuments.ToolTip = "View documents matching the same criteria set that was used to generate this report";

        }

        /// <summary>
        /// Write-only; disabling keeps the button on the toolbar but greys it out and swaps the
        /// tooltip to explain that no documents match.
        /// </summary>
        public bool ShowViewDocumentsButton {

            set {

                _bShowViewDocumentsButton = value;
                _btnViewDocuments.Enabled = _bShowViewDocumentsButton;

                _btnViewDocuments.ToolTip = _bShowViewDocumentsButton
                    ? "View documents matching the same criteria set that was used to generate this report"
                    : "There are no documents matching the same criteria set that was used to generate this report";

            }

        }


        /// <summary>
        /// Set a report.
        /// The viewer will then set the report document to the viewer.
        /// </summary>
        public INeatReport Report {
            get { return _oReport; }
            set {
                _oReport = value;
                // Dereferences the value right away, so assigning null throws instead of clearing
                // the viewer.
                oViewer.Document = _oReport.Document;
            }
        }

        /// <summary>
        /// Document stuff
        /// </summary>
        public DataDynamics.ActiveReports.Document.Document Document {

            // Reads through to the viewer, so it reflects whatever document Report last assigned.
            get { return oViewer.Document; }

        }


        /// <summary>
        /// Exposes the inner viewer so callers can work with its toolbar and events directly.
        /// </summary>
        public DataDynamics.ActiveReports.Viewer.Viewer Viewer {

            get { return oViewer; }

        }


        #region enum ReportType

        /// <summary>
        /// Each value with a case in ExportReport gets one file filter, one extension and one
        /// exporter; NOTHING has no case in any of its switches.
        /// </summary>
        public enum enumExportTypes : int {

            PDF = 0,
            XLS = 1,
            RTF = 2,
            TIFF = 3,
            HTML = 4,
            TXT = 5,
            NOTHING = 6
        }

        #endregion


        #region public function PrintReport(bool bShowPrintDialog, bool bShowPrintProgress, bool bUsePrintThread)

        /// <summary>
        /// Prints current report document
        /// </summary>
        /// <param name="bShowPrintDialog"></param>
        /// <param name="bShowPrintProgress"></param>
        /// <param name="bUsePrintThread"></param>
        public void PrintReport(bool bShowPrintDialog, bool bShowPrintProgress, bool bUsePrintThread) {

            // The three flags go straight to the document's Print call, which the print tool Id in
            // oViewer_ToolClick calls with all three set to true.
            oViewer.Document.Print(bShowPrintDialog, bShowPrintProgress, bUsePrintThread);

        }

        #endregion


        #region public function ExportReport(enumReportTypes eReportType)

        /// <summary>
        /// Picks a target path in one of two ways, writes the viewer's document there with the
        /// exporter for eExportType, and returns the path, or an empty string when the user cancels
        /// either dialog. When bTempFile is false a standard Save As dialog is used. Otherwise the
        /// branded dialog asks only for a file name, and the file goes into a fresh folder under
        /// the program's temp folder. The path is returned whether or not the export itself
        /// succeeded.
        /// </summary>
        public string ExportReport(enumExportTypes eExportType, bool bTempFile) {

            string sSaveFile = "";


            // The regular Save As path: the filter offers the format's own extension first, then
            // all files.
            if (!bTempFile) {

                SaveFileDialog oDialog = new SaveFileDialog();
                string sFilter = "";

                // For NOTHING no case matches and the filter stays empty.
                switch (eExportType) {

                    case enumExportTypes.PDF:
                        sFilter = "Adobe PDF files (*.pdf)|*.pdf|All files (*.*)|*.*";
                        break;
                    case enumExportTypes.XLS:
                        sFilter = "Microsoft Excel files (*.xls)|*.xls|All files (*.*)|*.*";
                        break;
                    case enumExportTypes.RTF:
                        sFilter = "Rich Text files (*.rtf)|*.rtf|All files (*.*)|*.*";
                        break;
                    case enumExportTypes.TXT:
                        sFilter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
                        break;
                    case enumExportTypes.TIFF:
                        sFilter = "TIFF Image files (*.tiff)|*.tiff|All files (*.*)|*.*";
                        break;
                    case enumExportTypes.HTML:
                        sFilter = "Web Document files (*.html)|*.html|All files (*.*)|*.*";
                        break;

                }

                oDialog.Filter = sFilter;
                // FilterIndex is one-based, so 1 selects the format-specific entry rather than
                // "All files".
                oDialog.FilterIndex = 1;


                // Owned by the MDI parent from ccObjectManager, so the dialog is modal to the main
                // window rather than to this control.
                DialogResult eResult = oDialog.ShowDialog(ccObjectManager.getMDI());
                if (eResult == DialogResult.OK) {
                    sSaveFile = oDialog.FileName;
                }

            }
            else {

                // show a branded-download dialog if this is not a normal export -> save as
                ccNRExportDialog oNRExportDialog = new ccNRExportDialog(ExportDialogDisplayMode.FilenameSelectionOnly);

                // Only the extension is passed to the dialog as the default name; for NOTHING it
                // stays empty.
                string sFileExtension = "";

                switch (eExportType) {

                    case enumExportTypes.PDF:
                        sFileExtension = ".pdf";
                        break;
                    case enumExportTypes.XLS:
                        sFileExtension = ".xls";
                        break;
                    case enumExportTypes.RTF:
                        sFileExtension = ".rtf";
                        break;
                    case enumExportTypes.TXT:
                        sFileExtension = ".txt";
                        break;
                    case enumExportTypes.TIFF:
                        sFileExtension = ".tiff";
                        break;
                    case enumExportTypes.HTML:
                        sFileExtension = ".html";
                        break;

                }


                oNRExportDialog.DefaultFileNameWithExtension = sFileExtension;

                // Cancelling leaves sSaveFile empty, so the export block below is skipped and an
                // empty string is returned.
                if (oNRExportDialog.ShowDialog(ccObjectManager.getMDI()) == DialogResult.OK) {

                    /*
                     * generate a temp path named after the current time ticks
                     */
                    string sTempExportDirectory = System.IO.Path.Combine(ccNameFactory.PROGRAM_TEMP_FOLDER, DateTime.Now.Ticks.ToString());
                    // Each export gets its own subfolder named by DateTime.Now.Ticks, so the name
                    // the user types can be reused without clashing with an earlier temp export;
                    // e.g. entering "report.pdf" yields PROGRAM_TEMP_FOLDER\<ticks>\report.pdf.
                    System.IO.Directory.CreateDirectory(sTempExportDirectory);

                    sSaveFile = System.IO.Path.Combine(sTempExportDirectory, oNRExportDialog.EnteredFileNameWithExtension);


                }

            }

            // An empty path means the user cancelled; no exporter runs in that case.
            if (!sSaveFile.Equals(""))
            {

                try {

                    // Each exporter is a designer-created component configured in
                    // InitializeComponent and reused across calls, so settings changed here stay
                    // in place for later exports.
                    switch (eExportType)
                    {

                        case enumExportTypes.PDF:
                            pdfExport1.Export(oViewer.Document, sSaveFile);
                            break;
                        case enumExportTypes.XLS:

                            // Set right before every XLS export, so it holds even if other code
                            // has changed the shared exporter.
                            xlsExport1.UseCellMerging = true;
                            xlsExport1.Export(oViewer.Document, sSaveFile);
                            break;
                        case enumExportTypes.RTF:
                            rtfExport1.Export(oViewer.Document, sSaveFile);

                            break;
                        case enumExportTypes.TXT:
                            textExport1.Export(oViewer.Document, sSaveFile);
                            break;
                        case enumExportTypes.TIFF:
                            tiffExport1.Export(oViewer.Document, sSaveFile);
                            break;
                        case enumExportTypes.HTML:
                            // The HTML title is rebuilt from the running application's product
                            // name on each export.
                            htmlExport1.Title = Application.ProductName + " Tax Report";
                            htmlExport1.Export(oViewer.Document, sSaveFile);
                            break;

                    }

                }
                catch (Exception e) {

                    // Only IOException, such as a locked target file, is reported to the user; any
                    // other exception is caught and dropped without a message, and the path is
                    // still returned.
                    if (e is System.IO.IOException) {

                        MessageBox.Show(this, "There was an error saving the file.  If you are overwriting an existing file, please make sure the file is not open.", "Error Saving File");

                    }

                }



            }

            return sSaveFile;


        }

        #endregion


        /// <summary>
        /// Runs once when the control loads: strips unwanted stock tools, inserts the two custom
        /// buttons and subscribes to ToolClick.
        /// </summary>
        private void ccExportEnabledReportViewier_Load(object sender, EventArgs e) {

            // replace the open / bookmark / etc
            // button with a button for receipts
            oViewer.Toolbar.Tools.RemoveAt(21);
            // Removals run from the highest index down, so each RemoveAt leaves the positions of
            // the tools still to be removed unchanged; the two trailing RemoveAt(0) calls then
            // take the first two tools that remain.
            oViewer.Toolbar.Tools.RemoveAt(20);
            oViewer.Toolbar.Tools.RemoveAt(19);


            // remove that print button too
            oViewer.Toolbar.Tools.RemoveAt(4);

            // remove the settings button. they don't need that.
            oViewer.Toolbar.Tools.RemoveAt(2);

            // remove the row of empty space at the left
            oViewer.Toolbar.Tools.RemoveAt(1);

            // remove the full screen button
            oViewer.Toolbar.Tools.RemoveAt(0);

            // remove the text view button
            oViewer.Toolbar.Tools.RemoveAt(0);

            // insert the "view documents" button

            oViewer.Toolbar.Tools.Insert(0, _btnViewDocuments);


            // Built here rather than kept in a field because nothing else changes it after load;
            // ImageIndex is shared with the view-documents button.
            DataDynamics.ActiveReports.Toolbar.Button oViewReceiptsButton = new DataDynamics.ActiveReports.Toolbar.Button();
            oViewReceiptsButton.Caption = "View receipts from report";
            oViewReceiptsButton.ToolTip = "View the receipts referenced in this report";
            oViewReceiptsButton.ImageIndex = 2;
            oViewReceiptsButton.ButtonStyle = DataDynamics.ActiveReports.Toolbar.ButtonStyle.NoDropDown;
            oViewReceiptsButton.Id = iVIEW_RECEIPTS_BUTTON_ID;


            // Inserted at 0 after the documents button, so the toolbar ends up with receipts first
            // and view documents second.
            oViewer.Toolbar.Tools.Insert(0, oViewReceiptsButton);

            // Subscribed only once Load has run; tool clicks before that are not handled here.
            oViewer.ToolClick += oViewer_ToolClick;

        }

        /// <summary>
        /// Dispatches on the clicked tool's Id; tools with other Ids fall through and are left to
        /// the viewer.
        /// </summary>
        void oViewer_ToolClick(object sender, DataDynamics.ActiveReports.Toolbar.ToolClickEventArgs e) {


            // the fake print button
            if (e.Tool.Id == iPRINT_BUTTON_ID) {

                // Shows the print dialog and progress and prints on a separate thread, via
                // PrintReport.
                PrintReport(true, true, true);

            }

            else if (e.Tool.Id == iVIEW_RECEIPTS_BUTTON_ID) {

                // Requires Report to be set; with zero records the click does nothing at all, not
                // even the wait cursor.
                int iCount = Report.Records.Count;

                if (iCount > 0) {

                    ccCursor.WaitCursor();

                    // Read before GetManagerScreen, which can create the screen, so the flag tells
                    // whether it existed before this click.
                    bool bAlreadyOpened = ccObjectManager.HasManagerScreenBeenOpened(enumObjectTypes.ExpenseReportManagerScreen);

                    // try to cast the manager screen to an expense report ...
                    ccExpenseReportManagerScreen oERScreen = ccObjectManager.GetManagerScreen(enumObjectTypes.ExpenseReportManagerScreen) as ccExpenseReportManagerScreen;

                    // If the screen is not a ccExpenseReportManagerScreen nothing further is done
                    // in this branch.
                    if (oERScreen != null) {

                        if (bAlreadyOpened) {
                            /* if the screen has already been opened, set it to active in the object manager */
                            ccObjectManager.setActiveImageViewer(oERScreen.getImageViewer());
                        }
                        else {
                            // otherwise make it visible
                            oERScreen.MakeScreenVisible();
                        }


                        // Selects all FinancialDoc fields; the criteria built below restrict the
                        // rows to the report's records.
                        ArrayList oFields = ccSQLFactory.getListOfFieldsToSelect(ccSQLFactory.enumTables.FinancialDoc, true);


                        ccGridDescriptor oDescriptor = new ccGridDescriptor(
                            enumObjectTypes.ReceiptDescriptor,
                            null,
                            (short)1,
                            "FinancialDocId",
                            "FinancialDoc",
                            "",
                            true,
                            (short)10,
                            (byte)0,
                            (byte)0,
                            true,
                            (byte)0,
                            null,
                            null,
                            50,
                            (short)1,
                            true, true,
                            false,
                            null);

                        // A single criterion on the FinancialDocId descriptor: the comparator
                        // expands to an IN list filled from ValueList.
                        ccMultiValueHashTable oCriteria = new ccMultiValueHashTable();
                        ccSearchConditionCriteria oSearchCriteria = new ccSearchConditionCriteria();
                        oSearchCriteria.VisibleSearchCriteria = "Tax report receipts.";
                        oSearchCriteria.Descriptor = oDescriptor;
                        oSearchCriteria.DBOperations = enumDBOperations.DBPStandardFindQuery;
                        oSearchCriteria.Comparator = " (@col IN (@value)) ";

                        ArrayList oIds = new ArrayList();
                        // Takes the first data value of each ccBasicReportData record as a
                        // document id; records of any other type are skipped. For example three
                        // records with first values 12, 15 and 40 yield FinancialDocId IN (12, 15,
                        // 40).
                        for (int i = 0; i < iCount; i++) {

                            ccBasicReportData oBasicReportData = Report.Records[i] as ccBasicReportData;
                            if (oBasicReportData != null) {
                                oIds.Add(new ccID(oBasicReportData.Data[0].ToString()));
                            }

                        }
                        oSearchCriteria.ValueList = oIds;



                        // The descriptor is the key and the search criterion the value, the same
                        // shape the documents branch builds from the report's filter.
                        oCriteria.Add(oDescriptor, oSearchCriteria);

                        string sSelectExpressionStr = ccSQLFactory.getSQLSelectStatement(oFields, oCriteria.Clone() as ccMultiValueHashTable, new ArrayList(), true, true);

                        // The factory runs the built select statement; LoadFoundRecordsIntoGrids
                        // then fills the expense report screen's grids from it.
                        QueriedExpenseReportFactory oEFactory = new QueriedExpenseReportFactory(sSelectExpressionStr, enumObjectTypes.ElRec);

                        oERScreen.LoadFoundRecordsIntoGrids(oEFactory, enumObjectTypes.ElRec);

                        // Called after loading, so the records just found are the ones pinned.
                        oERScreen.PinItems();


                        // change sort order to categories ....

                        ccSortedHashTable oSortedGridColumns = new ccSortedHashTable();

                        // Four columns are added to the sort table in this order: tax schedule,
                        // expense category, date and vendor, each ascending, and each using the
                        // data type reported by the screen's document grid.
                        ccSortedGridColumn oCategorySortedColumn =
                            new ccSortedGridColumn("TaxScheduleId", oERScreen.ERManagerGridManager.DocumentGridView.getGridColumnDataType("TaxScheduleId"), ColumnSortOrder.Ascending);
                        oSortedGridColumns.Add("TaxScheduleId", oCategorySortedColumn);


                        ccSortedGridColumn oExpCatSortedColumn =
                            new ccSortedGridColumn("ExpenseCategoryId", oERScreen.ERManagerGridManager.DocumentGridView.getGridColumnDataType("ExpenseCategoryId"), ColumnSortOrder.Ascending);
                        oSortedGridColumns.Add("ExpenseCategoryId", oExpCatSortedColumn);

                        ccSortedGridColumn oDateSortedColumn =
                            new ccSortedGridColumn("DocDate", oERScreen.ERManagerGridManager.DocumentGridView.getGridColumnDataType("DocDate"), ColumnSortOrder.Ascending);
                        oSortedGridColumns.Add("DocDate", oDateSortedColumn);

                        ccSortedGridColumn oVendorSortedColumn =
                            new ccSortedGridColumn("VendorNameId", oERScreen.ERManagerGridManager.DocumentGridView.getGridColumnDataType("VendorNameId"), ColumnSortOrder.Ascending);
                        oSortedGridColumns.Add("VendorNameId", oVendorSortedColumn);


                        // Sorting happens after loading and pinning, so it applies to the rows
                        // that were just loaded.
                        oERScreen.ERManagerGridManager.DocumentGridView.SortGrid(oSortedGridColumns);



                        // make sure the schedule id column is hidden (stays set after a sort) ...
                        oDescriptor = oERScreen.getGridDescriptorManager().GetDescriptor(enumObjectTypes.TaxScheduleId.ToString());
                        // Done after SortGrid, which the existing comment ties to the column
                        // setting staying in place.
                        oERScreen.GridManager.DocumentGridView.SetGridColumnVisibility(oDescriptor, true);

                        // Called again here whichever branch ran above, so the screen is shown
                        // once its grids are filled.
                        oERScreen.MakeScreenVisible();


                        // The key string selects which tip to show; showTheDialogIfNeeded decides
                        // whether it is shown against the screen.
                        ccFormTipForm oTips = new ccFormTipForm("VIEW_TAX_REPORT_RECEIPTS");
                        oTips.showTheDialogIfNeeded(oERScreen);


                        // Resets the wait cursor set at the start of this branch, and also hides
                        // any in-progress dialog left open by the load.
                        ccCursor.ForceDefault();
                        // just in case
                        ccInProgressDialog.ForceHide();

                    }

                }

            }
                // aka view documents from report
            else if (e.Tool.Id == iVIEW_DOCUMENTS_BUTTON_ID) {

                // Unlike the receipts branch, this branch has no record-count check and resets the
                // cursor even when the screen cast fails.
                ccCursor.WaitCursor();


                // Read before GetManagerScreen for the same reason as in the receipts branch: it
                // tells whether the screen existed before this click.
                bool bAlreadyOpened = ccObjectManager.HasManagerScreenBeenOpened(enumObjectTypes.DigitalDocManagerScreen);

                ccDigitalDocManagerScreen oDigitalDocScreen = ccObjectManager.GetManagerScreen(enumObjectTypes.DigitalDocManagerScreen) as ccDigitalDocManagerScreen;

                if (oDigitalDocScreen != null) {

                    if (bAlreadyOpened) {
                        /* if the screen has already been opened, set it to active in the object manager */
                        ccObjectManager.setActiveImageViewer(oDigitalDocScreen.getImageViewer());
                    }
                    else {
                        // otherwise make it visible
                        oDigitalDocScreen.MakeScreenVisible();
                    }


                    // Selects all DigitalDoc fields; the rows are restricted by the report's own
                    // filter criteria, remapped below.
                    ArrayList oFields = ccSQLFactory.getListOfFieldsToSelect(ccSQLFactory.enumTables.DigitalDoc, true);


                    // change the container grid view descriptor and document grid view descriptor
                    // to the current report descriptor

                    ccMultiValueHashTable oCriteria = new ccMultiValueHashTable();


                    // The report generator's criteria are keyed by grid descriptors belonging to
                    // the report; each key is matched by FieldName against the document screen's
                    // descriptors.
                    ccMultiValueHashTable oReportConditions = Report.BasicReportGenerator.FilterCriteria;

                    // The keys are copied into a list so they can be walked by index.
                    ArrayList alList = new ArrayList(oReportConditions.Keys);
                    int icount = alList.Count;
                    for (int i = 0; i < icount; i++) {

                        ccGridDescriptor oOldDesc = alList[i] as ccGridDescriptor;
                        if (oOldDesc != null) {

                            // The document grid is checked first and the container grid second; a
                            // field found in neither is dropped, together with all of its
                            // conditions.
                            ccGridDescriptor oNewDesc =
                                oDigitalDocScreen.GridManager.DocumentGridView.GridDescriptorManager.GetDescriptor(oOldDesc.FieldName);

                            if (oNewDesc == null) {

                                oNewDesc = oDigitalDocScreen.GridManager.ContainerGridView.GridDescriptorManager.GetDescriptor(oOldDesc.FieldName);
                                if (oNewDesc == null) {
                                    continue;
                                }

                            }


                            // Each key maps to a list of conditions; entries that are not
                            // ccSearchConditionCriteria are skipped.
                            ArrayList alSearchConditions = oReportConditions[oOldDesc] as ArrayList;
                            if (alSearchConditions != null) {

                                int iscICount = alSearchConditions.Count;

                                for (int j = 0; j < iscICount; j++) {

                                    ccSearchConditionCriteria oOldCrit = alSearchConditions[j] as ccSearchConditionCriteria;
                                    if (oOldCrit != null) {

                                        // Reassigns the descriptor on the report's own criterion
                                        // object rather than on a copy, so after this loop the
                                        // report's FilterCriteria entries point at the document
                                        // screen's descriptors.
                                        oOldCrit.Descriptor = oNewDesc;
                                        oCriteria.Add(oNewDesc, oOldCrit);

                                    }

                                }

                            }


                        }

                    }

                    // The select statement is built in the same way as in the receipts branch, but
                    // from the remapped filter over DigitalDoc fields.
                    string sSelectExpressionStr = ccSQLFactory.getSQLSelectStatement(oFields, oCriteria.Clone() as ccMultiValueHashTable, new ArrayList(), true, true);

                    // The query runs through the screen's find-control search path, then
                    // cmdPin_Click is called directly with a null sender to pin the results.
                    QueriedDocumentFolderFactory oDocFactory = new QueriedDocumentFolderFactory(sSelectExpressionStr, enumObjectTypes.DigitalDoc);

                    oDigitalDocScreen.processFindControlSearch(oDocFactory, enumObjectTypes.DigitalDoc);

                    // pin all items
                    oDigitalDocScreen.cmdPin_Click(null, new EventArgs());



                    // make sure the schedule id column is hidden (stays set after pin) ...
                    ccGridDescriptor oDescriptor = oDigitalDocScreen.getGridDescriptorManager().GetDescriptor(enumObjectTypes.TaxScheduleId.ToString());
                    // Done after pinning, which the existing comment ties to the column setting
                    // staying in place.
                    oDigitalDocScreen.GridManager.DocumentGridView.SetGridColumnVisibility(oDescriptor, true);

                    // Called here whether or not the screen was already open, so it is shown with
                    // the new results.
                    oDigitalDocScreen.MakeScreenVisible();

                }

                // Restores the cursor set at the start of this branch, including when the screen
                // cast above failed.
                ccCursor.ForceDefault();

            }

        }


    }

}
