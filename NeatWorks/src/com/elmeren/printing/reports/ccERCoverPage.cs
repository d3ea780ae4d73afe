/*
 * Builds a printed cover sheet with the ActiveReports engine. The constructor loads the layout,
 * sets the paper and margins, and gathers the layout's controls into parallel label and text-box
 * lists for three areas: the user profile, the cabinet information block and a per-category
 * summary. It then fills all three from the descriptor managers, the container and the record
 * list. Two layout events finish the page at render time: the page header is filled when it is
 * formatted, and a box is drawn around the profile area before the detail section prints. Every
 * setup method must run after InitializeReport and before PopulateData, because they use the
 * fields it binds and the lists it reads.
 */
using com.elmeren.gui.forms;
using com.elmeren.utilities;
using com.elmeren.state;
using com.elmeren.containers;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using System;

using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using com.elmeren.gui.controls.printing;

namespace com.elmeren.printing.reports
{
	/// <summary>
	/// All data is written into the controls while the report is being constructed; only the page
	/// header text and the profile box are handled later, by layout events.
	/// </summary>
	internal class ccERCoverPage : ActiveReport
	{
        /// <summary>
        /// Equals the number of label/text-box pairs in olstERLabels and olstERTextBoxes;
        /// PopulateData shrinks oERShape only when fewer than this many are used.
        /// </summary>
        private const int iNO_OF_ERFIELDS = 15;
        /// <summary>
        /// One less than the 25 summary slots set up in setupSummaryInfo: rows 0 to 23 each show
        /// one group, and the 25th slot (lblNew10 and its two boxes) is kept for the combined
        /// remainder.
        /// </summary>
        private const int iNO_OF_SUMMARYFIELDS = 24;
        /// <summary>
        /// setupSummaryInfo compares the container's cabinet id with this value; any other id hides
        /// the extra box controls through hideBox.
        /// </summary>
        private const int iEXPENSE_REPORT_ID = -2391;

        /// <summary>
        /// Source for the user profile section, the page header, and the first and last name used
        /// for the submitter field.
        /// </summary>
        private ccGridDescriptorManager oFormDescriptorManager;
        /// <summary>
        /// Supplies the visible descriptors that are scanned for the information block, and the
        /// descriptor that names the cabinet field.
        /// </summary>
        private ccGridDescriptorManager oERDescriptorManager;
        /// <summary>
        /// Holds the record values, read by field name; setupSummaryInfo casts the cabinet value to
        /// int, and PopulateData calls ToString on the other values.
        /// </summary>
        private acContainer oContainer;
        /// <summary>
        /// The records summarised per category; its Count is printed as the overall receipt total.
        /// </summary>
        private ArrayList olstElRecs;

        /// <summary>
        /// The paired lists below are matched by index: entry i of a label list goes with entry i
        /// of its text-box lists, so both must be filled in the same order.
        /// </summary>
        private ArrayList olstUserProfileLabels = new ArrayList();
        private ArrayList olstUserProfileTextBoxes = new ArrayList();

        private ArrayList olstERLabels = new ArrayList();
        private ArrayList olstERTextBoxes = new ArrayList();

        /// <summary>
        /// Boxed Int16 descriptor ids; only descriptors whose id appears here get a row in the
        /// information block.
        /// </summary>
        private ArrayList oGridDescriptorIDList = new ArrayList();

        private ArrayList olstSumLabels = new ArrayList();
        private ArrayList olstSumAmtTboxes = new ArrayList();
        private ArrayList olstSumRcptTboxes = new ArrayList();

        #region CIRS

        /// <summary>
        /// Handles to the layout's sections and controls; InitializeReport assigns each one by its
        /// position in its section's Controls collection.
        /// </summary>
        private DataDynamics.ActiveReports.PageHeader PageHeader;
        private DataDynamics.ActiveReports.TextBox oPageHeaderTbx;
        private DataDynamics.ActiveReports.TextBox TextBox;
        private DataDynamics.ActiveReports.Detail Detail;
        private DataDynamics.ActiveReports.Label oERLabel;
        private DataDynamics.ActiveReports.Label oUserProfLabel1;
        private DataDynamics.ActiveReports.TextBox oUserProfTbx1;
        private DataDynamics.ActiveReports.Label oUserProfLabel2;
        private DataDynamics.ActiveReports.TextBox oUserProfTbx2;
        private DataDynamics.ActiveReports.Label oUserProfLabel3;
        private DataDynamics.ActiveReports.TextBox oUserProfTbx3;
        private DataDynamics.ActiveReports.Label oUserProfLabel4;
        private DataDynamics.ActiveReports.TextBox oUserProfTbx4;
        private DataDynamics.ActiveReports.Label oUserProfLabel5;
        private DataDynamics.ActiveReports.Label oUserProfLabel6;
        private DataDynamics.ActiveReports.TextBox oUserProfTbx5;
        private DataDynamics.ActiveReports.TextBox oUserProfTbx6;
        private DataDynamics.ActiveReports.Label oUserProfLabel7;
        private DataDynamics.ActiveReports.TextBox oUserProfTbx7;
        private DataDynamics.ActiveReports.Label oUserProfLabel8;
        private DataDynamics.ActiveReports.TextBox oUserProfTbx8;
        private DataDynamics.ActiveReports.Shape oERShape;
        private DataDynamics.ActiveReports.Label olblExpReportInfo;
        private DataDynamics.ActiveReports.Label oERLbl1;
        private DataDynamics.ActiveReports.Label oERLbl2;
        private DataDynamics.ActiveReports.Label oERLbl3;
        private DataDynamics.ActiveReports.Label oERLbl4;
        private DataDynamics.ActiveReports.Label oERLbl5;
        private DataDynamics.ActiveReports.Label oERLbl6;
        private DataDynamics.ActiveReports.Label oERLbl7;
        private DataDynamics.ActiveReports.Label oERLbl8;
        private DataDynamics.ActiveReports.Label oERLbl9;
        private DataDynamics.ActiveReports.TextBox oERTbx1;
        private DataDynamics.ActiveReports.TextBox oERTbx2;
        private DataDynamics.ActiveReports.TextBox oERTbx3;
        private DataDynamics.ActiveReports.TextBox oERTbx4;
        private DataDynamics.ActiveReports.TextBox oERTbx5;
        private DataDynamics.ActiveReports.TextBox oERTbx6;
        private DataDynamics.ActiveReports.TextBox oERTbx7;
        private DataDynamics.ActiveReports.TextBox oERTbx8;
        private DataDynamics.ActiveReports.TextBox oERTbx9;
        private DataDynamics.ActiveReports.Shape oSummaryShape;
        private DataDynamics.ActiveReports.Label lblSummaryInfo;
        private DataDynamics.ActiveReports.Label lblCategory;
        private DataDynamics.ActiveReports.Label Label12;
        private DataDynamics.ActiveReports.Label Label13;
        private DataDynamics.ActiveReports.Label oSumLbl1;
        private DataDynamics.ActiveReports.Label oSumLbl2;
        private DataDynamics.ActiveReports.Label oSumLbl3;
        private DataDynamics.ActiveReports.Label oSumLbl4;
        private DataDynamics.ActiveReports.Label oSumLbl5;
        private DataDynamics.ActiveReports.Label oSumLbl6;
        private DataDynamics.ActiveReports.Label olblTotal;
        private DataDynamics.ActiveReports.TextBox oSumTbx1;
        private DataDynamics.ActiveReports.TextBox oSumTbx2;
        private DataDynamics.ActiveReports.TextBox oSumTbx3;
        private DataDynamics.ActiveReports.TextBox oSumTbx4;
        private DataDynamics.ActiveReports.TextBox oSumTbx5;
        private DataDynamics.ActiveReports.TextBox oSumTbx6;
        private DataDynamics.ActiveReports.TextBox oSumTbx16;
        private DataDynamics.ActiveReports.TextBox oSumTbx17;
        private DataDynamics.ActiveReports.TextBox oSumTbx18;
        private DataDynamics.ActiveReports.TextBox oSumTbx19;
        private DataDynamics.ActiveReports.TextBox oSumTbx20;
        private DataDynamics.ActiveReports.TextBox oSumTbx21;
        private DataDynamics.ActiveReports.Line oSummaryLine;
        private DataDynamics.ActiveReports.TextBox oTotalAmtTbx;
        private DataDynamics.ActiveReports.TextBox oTotalReceiptsTbx;
        private DataDynamics.ActiveReports.Label oSumLbl7;
        private DataDynamics.ActiveReports.TextBox oSumTbx7;
        private DataDynamics.ActiveReports.TextBox oSumTbx22;
        /// <summary>
        /// Shape4, Shape6, Shape7, Line1 and Label23 to Label28 make up the box that hideBox hides
        /// for cabinets other than iEXPENSE_REPORT_ID.
        /// </summary>
        private DataDynamics.ActiveReports.Shape Shape4;
        private DataDynamics.ActiveReports.Shape Shape6;
        private DataDynamics.ActiveReports.Shape Shape7;
        private DataDynamics.ActiveReports.Label Label23;
        private DataDynamics.ActiveReports.Label Label24;
        private DataDynamics.ActiveReports.Label Label25;
        private DataDynamics.ActiveReports.Label Label26;
        private DataDynamics.ActiveReports.Label Label27;
        private DataDynamics.ActiveReports.Label Label28;
        private DataDynamics.ActiveReports.Label oSumLbl8;
        private DataDynamics.ActiveReports.TextBox oSumTbx8;
        private DataDynamics.ActiveReports.TextBox oSumTbx23;
        private DataDynamics.ActiveReports.Label oSumLbl9;
        private DataDynamics.ActiveReports.TextBox oSumTbx9;
        private DataDynamics.ActiveReports.TextBox oSumTbx24;
        private DataDynamics.ActiveReports.Label oERLbl10;
        private DataDynamics.ActiveReports.TextBox oERTbx10;
        private DataDynamics.ActiveReports.Label oERLbl11;
        private DataDynamics.ActiveReports.TextBox oERTbx11;
        private DataDynamics.ActiveReports.Label oERLbl12;
        private DataDynamics.ActiveReports.TextBox oERTbx12;
        private DataDynamics.ActiveReports.Label oSumLbl10;
        private DataDynamics.ActiveReports.TextBox oSumTbx10;
        private DataDynamics.ActiveReports.TextBox oSumTbx25;
        private DataDynamics.ActiveReports.Label oERLbl13;
        private DataDynamics.ActiveReports.TextBox oERTbx13;
        private DataDynamics.ActiveReports.Label oUserProfLabel10;
        private DataDynamics.ActiveReports.Label oUserProfLabel11;
        private DataDynamics.ActiveReports.Label oUserProfLabel9;
        private DataDynamics.ActiveReports.TextBox oUserProfTbx9;
        private DataDynamics.ActiveReports.TextBox oUserProfTbx10;
        private DataDynamics.ActiveReports.TextBox oUserProfTbx11;
        private DataDynamics.ActiveReports.Label oUserProfLabel12;
        private DataDynamics.ActiveReports.TextBox oUserProfTbx12;
        private DataDynamics.ActiveReports.Label oSumLbl11;
        private DataDynamics.ActiveReports.Label oSumLbl12;
        private DataDynamics.ActiveReports.Label oSumLbl13;
        private DataDynamics.ActiveReports.Label oSumLbl14;
        private DataDynamics.ActiveReports.TextBox oSumTbx11;
        private DataDynamics.ActiveReports.TextBox oSumTbx12;
        private DataDynamics.ActiveReports.TextBox oSumTbx13;
        private DataDynamics.ActiveReports.TextBox oSumTbx14;
        private DataDynamics.ActiveReports.TextBox oSumTbx26;
        private DataDynamics.ActiveReports.TextBox oSumTbx27;
        private DataDynamics.ActiveReports.TextBox oSumTbx28;
        private DataDynamics.ActiveReports.TextBox oSumTbx29;
        private DataDynamics.ActiveReports.Label oSumLbl15;
        private DataDynamics.ActiveReports.TextBox oSumTbx15;
        private DataDynamics.ActiveReports.TextBox oSumTbx30;
        private DataDynamics.ActiveReports.Label oERLbl14;
        private DataDynamics.ActiveReports.TextBox oERTbx14;
        private DataDynamics.ActiveReports.Label oERLbl15;
        private DataDynamics.ActiveReports.TextBox oERTbx15;
        private DataDynamics.ActiveReports.Label oUserProfLabel13;
        private DataDynamics.ActiveReports.TextBox oUserProfTbx13;
        /// <summary>
        /// lblNew1 to lblNew10, with the matching tbNewAmount and tbNewCount boxes, extend the
        /// summary from 15 to 25 rows; the tenth set also carries the Remaining row.
        /// </summary>
        private DataDynamics.ActiveReports.Label lblNew1;
        private DataDynamics.ActiveReports.Label lblNew2;
        private DataDynamics.ActiveReports.Label lblNew3;
        private DataDynamics.ActiveReports.Label lblNew4;
        private DataDynamics.ActiveReports.Label lblNew5;
        private DataDynamics.ActiveReports.Label lblNew6;
        private DataDynamics.ActiveReports.Label lblNew7;
        private DataDynamics.ActiveReports.Label lblNew8;
        private DataDynamics.ActiveReports.Label lblNew9;
        private DataDynamics.ActiveReports.Label lblNew10;
        private DataDynamics.ActiveReports.TextBox tbNewAmount1;
        private DataDynamics.ActiveReports.TextBox tbNewAmount2;
        private DataDynamics.ActiveReports.TextBox tbNewAmount3;
        private DataDynamics.ActiveReports.TextBox tbNewAmount4;
        private DataDynamics.ActiveReports.TextBox tbNewAmount5;
        private DataDynamics.ActiveReports.TextBox tbNewAmount6;
        private DataDynamics.ActiveReports.TextBox tbNewAmount7;
        private DataDynamics.ActiveReports.TextBox tbNewAmount8;
        private DataDynamics.ActiveReports.TextBox tbNewAmount9;
        private DataDynamics.ActiveReports.TextBox tbNewAmount10;
        private DataDynamics.ActiveReports.TextBox tbNewCount1;
        private DataDynamics.ActiveReports.TextBox tbNewCount2;
        private DataDynamics.ActiveReports.TextBox tbNewCount3;
        private DataDynamics.ActiveReports.TextBox tbNewCount4;
        private DataDynamics.ActiveReports.TextBox tbNewCount5;
        private DataDynamics.ActiveReports.TextBox tbNewCount6;
        private DataDynamics.ActiveReports.TextBox tbNewCount7;
        private DataDynamics.ActiveReports.TextBox tbNewCount8;
        private DataDynamics.ActiveReports.TextBox tbNewCount9;
        private DataDynamics.ActiveReports.TextBox tbNewCount10;
        private DataDynamics.ActiveReports.Shape Shape1;
        private DataDynamics.ActiveReports.Line Line1;
        private DataDynamics.ActiveReports.PageFooter PageFooter;
        /// <summary>
        /// Turned on only when the user asked for page numbers; otherwise it keeps the visibility
        /// the layout gives it.
        /// </summary>
        private DataDynamics.ActiveReports.TextBox otbPageNumber;

        #endregion CIRS

		/// <summary>
		/// Sets up the report in a fixed order. InitializeReport must come first, because every
		/// later step reads the control fields it assigns. The three setup methods must run before
		/// PopulateData, because PopulateData indexes the lists they build. oUserChoices is read
		/// only here and is not kept.
		/// </summary>
		public ccERCoverPage(ccGridDescriptorManager oFormDescriptorManager, ccGridDescriptorManager oERDescriptorManager, 
            acContainer oContainer, ArrayList olstElRecs,
            ccPrinterUserSelectionData oUserChoices)
		{
            
            // References are stored as given; PopulateData reads them during construction, and the
            // header event reads oFormDescriptorManager again at render time.
            this.oFormDescriptorManager = oFormDescriptorManager;
            this.oERDescriptorManager = oERDescriptorManager;
            this.oContainer = oContainer;
            this.olstElRecs = olstElRecs;

            InitializeReport();
            // Legal stays Legal; any other paper kind the user chose is printed as Letter.
            if (oUserChoices.ePaperKind == System.Drawing.Printing.PaperKind.Legal)
            {
                this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Legal;
            }
            else
            {
                this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            }
            // Portrait is forced whatever the user chose; ActiveReports measures margins in
            // inches, so each edge gets a quarter inch.
            this.PageSettings.Orientation = DataDynamics.ActiveReports.Document.PageOrientation.Portrait;

            this.PageSettings.Margins.Bottom = .25F;
            this.PageSettings.Margins.Top = .25F;
            this.PageSettings.Margins.Left = .25F;
            this.PageSettings.Margins.Right = .25F;
            
            setupUserProfileListInfo();
            setupExpenseReportInfo();
            setupSummaryInfo();
            PopulateData();
            // The page number box is only ever switched on here, never off.
            if(oUserChoices.bIncludePageNumbers)
            {
                otbPageNumber.Visible = true;
            }
		}
        /// <summary>
        /// Runs at render time, after the constructor has already filled the profile boxes; it
        /// passes Shape1, a start point and a width to CoverpageGenerator to draw the box around
        /// olstUserProfileTextBoxes.
        /// </summary>
        private void Detail_BeforePrint(object sender, System.EventArgs eArgs)
        {
            CoverpageGenerator.DrawBoxAroundUserPopulateInfo(new PointF(.063F,.063F), 7.75F, olstUserProfileTextBoxes, Shape1);
        }

        #region CIRS Report Designer generated code
		/// <summary>
		/// Loads the layout from the embedded .rpx resource, then binds every field by section name
		/// and control index. The indexes must match the control order stored in the layout.
		/// Inserting, deleting or reordering a control there shifts the positions. That either
		/// throws InvalidCastException when the types differ or binds a field to the wrong control
		/// without any error.
		/// </summary>
		public void InitializeReport()
		{
			// The resource name must match the embedded layout file's full manifest name for
			// LoadLayout to find it.
			this.LoadLayout(this.GetType(), "com.elmeren.printing.reports.ccERCoverPage.rpx");
			this.PageHeader = ((DataDynamics.ActiveReports.PageHeader)(this.Sections["PageHeader"]));
			this.Detail = ((DataDynamics.ActiveReports.Detail)(this.Sections["Detail"]));
			this.PageFooter = ((DataDynamics.ActiveReports.PageFooter)(this.Sections["PageFooter"]));
			this.oPageHeaderTbx = ((DataDynamics.ActiveReports.TextBox)(this.PageHeader.Controls[0]));
			this.TextBox = ((DataDynamics.ActiveReports.TextBox)(this.PageHeader.Controls[1]));
			this.oERLabel = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[0]));
			this.oUserProfLabel1 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[1]));
			this.oUserProfTbx1 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[2]));
			this.oUserProfLabel2 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[3]));
			this.oUserProfTbx2 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[4]));
			this.oUserProfLabel3 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[5]));
			this.oUserProfTbx3 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[6]));
			this.oUserProfLabel4 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[7]));
			this.oUserProfTbx4 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[8]));
			this.oUserProfLabel5 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[9]));
			this.oUserProfLabel6 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[10]));
			this.oUserProfTbx5 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[11]));
			this.oUserProfTbx6 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[12]));
			this.oUserProfLabel7 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[13]));
			this.oUserProfTbx7 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[14]));
			this.oUserProfLabel8 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[15]));
			this.oUserProfTbx8 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[16]));
			this.oERShape = ((DataDynamics.ActiveReports.Shape)(this.Detail.Controls[17]));
			this.olblExpReportInfo = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[18]));
			this.oERLbl1 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[19]));
			this.oERLbl2 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[20]));
			this.oERLbl3 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[21]));
			this.oERLbl4 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[22]));
			this.oERLbl5 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[23]));
			this.oERLbl6 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[24]));
			this.oERLbl7 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[25]));
			this.oERLbl8 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[26]));
			this.oERLbl9 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[27]));
			this.oERTbx1 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[28]));
			this.oERTbx2 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[29]));
			this.oERTbx3 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[30]));
			this.oERTbx4 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[31]));
			this.oERTbx5 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[32]));
			this.oERTbx6 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[33]));
			this.oERTbx7 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[34]));
			this.oERTbx8 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[35]));
			this.oERTbx9 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[36]));
			this.oSummaryShape = ((DataDynamics.ActiveReports.Shape)(this.Detail.Controls[37]));
			this.lblSummaryInfo = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[38]));
			this.lblCategory = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[39]));
			this.Label12 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[40]));
			this.Label13 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[41]));
			this.oSumLbl1 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[42]));
			this.oSumLbl2 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[43]));
			this.oSumLbl3 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[44]));
			this.oSumLbl4 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[45]));
			this.oSumLbl5 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[46]));
			this.oSumLbl6 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[47]));
			this.olblTotal = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[48]));
			this.oSumTbx1 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[49]));
			this.oSumTbx2 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[50]));
			this.oSumTbx3 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[51]));
			this.oSumTbx4 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[52]));
			this.oSumTbx5 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[53]));
			this.oSumTbx6 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[54]));
			this.oSumTbx16 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[55]));
			this.oSumTbx17 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[56]));
			this.oSumTbx18 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[57]));
			this.oSumTbx19 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[58]));
			this.oSumTbx20 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[59]));
			this.oSumTbx21 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[60]));
			this.oSummaryLine = ((DataDynamics.ActiveReports.Line)(this.Detail.Controls[61]));
			this.oTotalAmtTbx = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[62]));
			this.oTotalReceiptsTbx = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[63]));
			this.oSumLbl7 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[64]));
			this.oSumTbx7 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[65]));
			this.oSumTbx22 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[66]));
			this.Shape4 = ((DataDynamics.ActiveReports.Shape)(this.Detail.Controls[67]));
			this.Shape6 = ((DataDynamics.ActiveReports.Shape)(this.Detail.Controls[68]));
			this.Shape7 = ((DataDynamics.ActiveReports.Shape)(this.Detail.Controls[69]));
			this.Label23 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[70]));
			this.Label24 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[71]));
			this.Label25 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[72]));
			this.Label26 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[73]));
			this.Label27 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[74]));
			this.Label28 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[75]));
			this.oSumLbl8 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[76]));
			this.oSumTbx8 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[77]));
			this.oSumTbx23 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[78]));
			this.oSumLbl9 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[79]));
			this.oSumTbx9 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[80]));
			this.oSumTbx24 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[81]));
			this.oERLbl10 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[82]));
			this.oERTbx10 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[83]));
			this.oERLbl11 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[84]));
			this.oERTbx11 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[85]));
			this.oERLbl12 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[86]));
			this.oERTbx12 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[87]));
			this.oSumLbl10 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[88]));
			this.oSumTbx10 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[89]));
			this.oSumTbx25 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[90]));
			this.oERLbl13 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[91]));
			this.oERTbx13 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[92]));
			this.oUserProfLabel10 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[93]));
			this.oUserProfLabel11 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[94]));
			this.oUserProfLabel9 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[95]));
			this.oUserProfTbx9 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[96]));
			this.oUserProfTbx10 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[97]));
			this.oUserProfTbx11 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[98]));
			this.oUserProfLabel12 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[99]));
			this.oUserProfTbx12 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[100]));
			this.oSumLbl11 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[101]));
			this.oSumLbl12 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[102]));
			this.oSumLbl13 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[103]));
			this.oSumLbl14 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[104]));
			this.oSumTbx11 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[105]));
			this.oSumTbx12 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[106]));
			this.oSumTbx13 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[107]));
			this.oSumTbx14 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[108]));
			this.oSumTbx26 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[109]));
			this.oSumTbx27 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[110]));
			this.oSumTbx28 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[111]));
			this.oSumTbx29 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[112]));
			this.oSumLbl15 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[113]));
			this.oSumTbx15 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[114]));
			this.oSumTbx30 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[115]));
			this.oERLbl14 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[116]));
			this.oERTbx14 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[117]));
			this.oERLbl15 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[118]));
			this.oERTbx15 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[119]));
			this.oUserProfLabel13 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[120]));
			this.oUserProfTbx13 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[121]));
			this.lblNew1 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[122]));
			this.lblNew2 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[123]));
			this.lblNew3 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[124]));
			this.lblNew4 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[125]));
			this.lblNew5 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[126]));
			this.lblNew6 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[127]));
			this.lblNew7 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[128]));
			this.lblNew8 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[129]));
			this.lblNew9 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[130]));
			this.lblNew10 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[131]));
			this.tbNewAmount1 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[132]));
			this.tbNewAmount2 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[133]));
			this.tbNewAmount3 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[134]));
			this.tbNewAmount4 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[135]));
			this.tbNewAmount5 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[136]));
			this.tbNewAmount6 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[137]));
			this.tbNewAmount7 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[138]));
			this.tbNewAmount8 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[139]));
			this.tbNewAmount9 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[140]));
			this.tbNewAmount10 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[141]));
			this.tbNewCount1 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[142]));
			this.tbNewCount2 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[143]));
			this.tbNewCount3 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[144]));
			this.tbNewCount4 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[145]));
			this.tbNewCount5 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[146]));
			this.tbNewCount6 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[147]));
			this.tbNewCount7 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[148]));
			this.tbNewCount8 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[149]));
			this.tbNewCount9 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[150]));
			this.tbNewCount10 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[151]));
			this.Shape1 = ((DataDynamics.ActiveReports.Shape)(this.Detail.Controls[152]));
			this.Line1 = ((DataDynamics.ActiveReports.Line)(this.Detail.Controls[153]));
			this.otbPageNumber = ((DataDynamics.ActiveReports.TextBox)(this.PageFooter.Controls[0]));
			// Handlers are attached after all fields are bound, because they use oPageHeaderTbx,
			// Shape1 and the profile text-box list.
			this.PageHeader.Format += new System.EventHandler(this.PageHeader_Format);
			this.Detail.BeforePrint += new System.EventHandler(this.Detail_BeforePrint);
		}
        #endregion

        //Create the list of label/textboxes whose data will be used to fill the 
        //user profile section
        private void setupUserProfileListInfo()
        {
            // Thirteen label/text-box pairs, added in the same order so that entry i of each list
            // refers to the same profile row.
            olstUserProfileLabels.Add(oUserProfLabel1);
            olstUserProfileLabels.Add(oUserProfLabel2);
            olstUserProfileLabels.Add(oUserProfLabel3);
            olstUserProfileLabels.Add(oUserProfLabel4);
            olstUserProfileLabels.Add(oUserProfLabel5);
            olstUserProfileLabels.Add(oUserProfLabel6);
            olstUserProfileLabels.Add(oUserProfLabel7);
            olstUserProfileLabels.Add(oUserProfLabel8);
            olstUserProfileLabels.Add(oUserProfLabel9);
            olstUserProfileLabels.Add(oUserProfLabel10);
            olstUserProfileLabels.Add(oUserProfLabel11);
            olstUserProfileLabels.Add(oUserProfLabel12);
            olstUserProfileLabels.Add(oUserProfLabel13);

            olstUserProfileTextBoxes.Add(oUserProfTbx1);
            olstUserProfileTextBoxes.Add(oUserProfTbx2);
            olstUserProfileTextBoxes.Add(oUserProfTbx3);
            olstUserProfileTextBoxes.Add(oUserProfTbx4);
            olstUserProfileTextBoxes.Add(oUserProfTbx5);
            olstUserProfileTextBoxes.Add(oUserProfTbx6);
            olstUserProfileTextBoxes.Add(oUserProfTbx7);
            olstUserProfileTextBoxes.Add(oUserProfTbx8);
            olstUserProfileTextBoxes.Add(oUserProfTbx9);
            olstUserProfileTextBoxes.Add(oUserProfTbx10);
            olstUserProfileTextBoxes.Add(oUserProfTbx11);
            olstUserProfileTextBoxes.Add(oUserProfTbx12);
            olstUserProfileTextBoxes.Add(oUserProfTbx13);
        }

        //Create the list of label/textboxes whose data will be used to fill the exp report
        //info section and list out which special value descriptors you want to compare against
        private void setupExpenseReportInfo()
        {
            // Fifteen pairs in slot order; PopulateData fills them from slot 0 upward, one per
            // matching descriptor.
            olstERLabels.Add(oERLbl1);
            olstERLabels.Add(oERLbl2);
            olstERLabels.Add(oERLbl3);
            olstERLabels.Add(oERLbl4);
            olstERLabels.Add(oERLbl5);
            olstERLabels.Add(oERLbl6);
            olstERLabels.Add(oERLbl7);
            olstERLabels.Add(oERLbl8);
            olstERLabels.Add(oERLbl9);
            olstERLabels.Add(oERLbl10);
            olstERLabels.Add(oERLbl11);
            olstERLabels.Add(oERLbl12);
            olstERLabels.Add(oERLbl13);
            olstERLabels.Add(oERLbl14);
            olstERLabels.Add(oERLbl15);

            olstERTextBoxes.Add(oERTbx1);
            olstERTextBoxes.Add(oERTbx2);
            olstERTextBoxes.Add(oERTbx3);
            olstERTextBoxes.Add(oERTbx4);
            olstERTextBoxes.Add(oERTbx5);
            olstERTextBoxes.Add(oERTbx6);
            olstERTextBoxes.Add(oERTbx7);
            olstERTextBoxes.Add(oERTbx8);
            olstERTextBoxes.Add(oERTbx9);
            olstERTextBoxes.Add(oERTbx10);
            olstERTextBoxes.Add(oERTbx11);
            olstERTextBoxes.Add(oERTbx12);
            olstERTextBoxes.Add(oERTbx13);
            olstERTextBoxes.Add(oERTbx14);
            olstERTextBoxes.Add(oERTbx15);

            //descriptors to compare against
            oGridDescriptorIDList.Add((Int16)17);//cabinetName
            // Each id is cast to Int16 before boxing. Their order here has no effect on the
            // output, because information rows follow the order of the visible descriptors in
            // PopulateData.
            oGridDescriptorIDList.Add((Int16)20);//edate and time
            oGridDescriptorIDList.Add((Int16)14);//vendor
            oGridDescriptorIDList.Add((Int16)15);//ponumber
            oGridDescriptorIDList.Add((Int16)24);//amt
            oGridDescriptorIDList.Add((Int16)13);//trxdate
            oGridDescriptorIDList.Add((Int16)70);//cabinetid
            oGridDescriptorIDList.Add((Int16)23);//totalamt
            oGridDescriptorIDList.Add((Int16)19);//datecreated
            oGridDescriptorIDList.Add((Int16)18);//taxamt
            oGridDescriptorIDList.Add((Int16)12);//casetypename
            oGridDescriptorIDList.Add((Int16)16);//submittor
            // These two ids are matched like the rest; a row's label comes from the descriptor's
            // DisplayName, not from this list.
            oGridDescriptorIDList.Add((Int16)174);
            oGridDescriptorIDList.Add((Int16)175);
        }

        /// <summary>
        /// Hides only the extra box (three shapes, a line and six labels); the summary rows, the
        /// total row and the information block are left as they are.
        /// </summary>
        private void hideBox()
        {
            Shape4.Visible = false;
            Shape6.Visible = false;
            Shape7.Visible = false;
            Line1.Visible = false;
            Label26.Visible = false;
            Label27.Visible = false;
            Label28.Visible = false;
            Label25.Visible = false;
            Label24.Visible = false;
            Label23.Visible = false;
        }

        //Create the list of label/textboxes whose data will be used to fill the 
        //expense report summary section

        //also, check the cabinet to determine if the expense report box should be shown
        private void setupSummaryInfo()
        {
            //Hide the expense report box for any other cabinet
            ccGridDescriptor oField = oERDescriptorManager.GetDescriptor("CabinetNameId");
            // If getValue returns a boxed value, this cast succeeds only when it is a boxed int.
            // The id is then used both as the lookup key for the cabinet's display name and as the
            // test against iEXPENSE_REPORT_ID.
            int iCabinetId = (int)oContainer.getValue(oField.FieldName);
            // The list manager is keyed by the same field name; a null result means no list
            // exists, and the fallback name stays.
            ccList olstCurrentList = ccObjectManager.getListManager().getList(oField.FieldName);
            // Fallback title, used when no list exists or the id lookup throws.
            string sCabinetName = "Business Expense";
            if (olstCurrentList != null)
            {
                try
                {
                    // The id goes through ToString into a ccID; any exception from the lookup is
                    // swallowed, and the fallback name is kept.
                    sCabinetName = olstCurrentList.getValueById(new ccID(iCabinetId.ToString())).ItemValue;
                }
                catch (Exception) { } //child item's value doesn't exist in the weblist yet
            }

            // Only this one cabinet id keeps the extra box; the information block and the summary
            // are built for every cabinet.
            if (iCabinetId != iEXPENSE_REPORT_ID)
            {
                hideBox();
            }

            // For example, a cabinet named Travel gives the heading "Travel Information".
            olblExpReportInfo.Text = sCabinetName + " Information";

            // Twenty-five summary slots: oSumLbl1 to 15 followed by lblNew1 to 10, kept in step
            // with the two text-box lists below so that index i is one row.
            olstSumLabels.Add(oSumLbl1);
            olstSumLabels.Add(oSumLbl2);
            olstSumLabels.Add(oSumLbl3);
            olstSumLabels.Add(oSumLbl4);
            olstSumLabels.Add(oSumLbl5);
            olstSumLabels.Add(oSumLbl6);
            olstSumLabels.Add(oSumLbl7);
            olstSumLabels.Add(oSumLbl8);
            olstSumLabels.Add(oSumLbl9);
            olstSumLabels.Add(oSumLbl10);
            olstSumLabels.Add(oSumLbl11);
            olstSumLabels.Add(oSumLbl12);
            olstSumLabels.Add(oSumLbl13);
            olstSumLabels.Add(oSumLbl14);
            olstSumLabels.Add(oSumLbl15);
            olstSumLabels.Add(lblNew1);
            olstSumLabels.Add(lblNew2);
            olstSumLabels.Add(lblNew3);
            olstSumLabels.Add(lblNew4);
            olstSumLabels.Add(lblNew5);
            olstSumLabels.Add(lblNew6);
            olstSumLabels.Add(lblNew7);
            olstSumLabels.Add(lblNew8);
            olstSumLabels.Add(lblNew9);
            olstSumLabels.Add(lblNew10);

            olstSumAmtTboxes.Add(oSumTbx1);
            olstSumAmtTboxes.Add(oSumTbx2);
            olstSumAmtTboxes.Add(oSumTbx3);
            olstSumAmtTboxes.Add(oSumTbx4);
            olstSumAmtTboxes.Add(oSumTbx5);
            olstSumAmtTboxes.Add(oSumTbx6);
            olstSumAmtTboxes.Add(oSumTbx7);
            olstSumAmtTboxes.Add(oSumTbx8);
            olstSumAmtTboxes.Add(oSumTbx9);
            olstSumAmtTboxes.Add(oSumTbx10);
            olstSumAmtTboxes.Add(oSumTbx11);
            olstSumAmtTboxes.Add(oSumTbx12);
            olstSumAmtTboxes.Add(oSumTbx13);
            olstSumAmtTboxes.Add(oSumTbx14);
            olstSumAmtTboxes.Add(oSumTbx15);
            olstSumAmtTboxes.Add(tbNewAmount1);
            olstSumAmtTboxes.Add(tbNewAmount2);
            olstSumAmtTboxes.Add(tbNewAmount3);
            olstSumAmtTboxes.Add(tbNewAmount4);
            olstSumAmtTboxes.Add(tbNewAmount5);
            olstSumAmtTboxes.Add(tbNewAmount6);
            olstSumAmtTboxes.Add(tbNewAmount7);
            olstSumAmtTboxes.Add(tbNewAmount8);
            olstSumAmtTboxes.Add(tbNewAmount9);
            olstSumAmtTboxes.Add(tbNewAmount10);

            // Receipt-count column, indexed the same way as the amount column; oSumTbx16 to 30
            // pair with oSumTbx1 to 15.
            olstSumRcptTboxes.Add(oSumTbx16);
            olstSumRcptTboxes.Add(oSumTbx17);
            olstSumRcptTboxes.Add(oSumTbx18);
            olstSumRcptTboxes.Add(oSumTbx19);
            olstSumRcptTboxes.Add(oSumTbx20);
            olstSumRcptTboxes.Add(oSumTbx21);
            olstSumRcptTboxes.Add(oSumTbx22);
            olstSumRcptTboxes.Add(oSumTbx23);
            olstSumRcptTboxes.Add(oSumTbx24);
            olstSumRcptTboxes.Add(oSumTbx25);
            olstSumRcptTboxes.Add(oSumTbx26);
            olstSumRcptTboxes.Add(oSumTbx27);
            olstSumRcptTboxes.Add(oSumTbx28);
            olstSumRcptTboxes.Add(oSumTbx29);
            olstSumRcptTboxes.Add(oSumTbx30);
            olstSumRcptTboxes.Add(tbNewCount1);
            olstSumRcptTboxes.Add(tbNewCount2);
            olstSumRcptTboxes.Add(tbNewCount3);
            olstSumRcptTboxes.Add(tbNewCount4);
            olstSumRcptTboxes.Add(tbNewCount5);
            olstSumRcptTboxes.Add(tbNewCount6);
            olstSumRcptTboxes.Add(tbNewCount7);
            olstSumRcptTboxes.Add(tbNewCount8);
            olstSumRcptTboxes.Add(tbNewCount9);
            olstSumRcptTboxes.Add(tbNewCount10);
        }

        /// <summary>
        /// Fills every data control once, in three passes: the user profile through
        /// CoverpageGenerator, the cabinet information block from the visible descriptors, and the
        /// category summary from a grouping of olstElRecs. It also resizes oERShape and, when there
        /// are fewer than 24 groups, shrinks the summary box. Controls are made visible here only
        /// for slots that receive data, so unused slots keep their layout visibility.
        /// </summary>
        private void PopulateData()
        {
            // The profile labels and boxes are passed together with the form descriptor manager;
            // CoverpageGenerator decides what goes into each row.
            CoverpageGenerator.PopulateUserInformation(olstUserProfileLabels, olstUserProfileTextBoxes, oFormDescriptorManager);

            //Populate Expense Report Summary info
            //Fill the visible descriptors that are special values
            ccGridDescriptor oFieldDescriptor;
            TextBox oTbx = null;
            Label oLbl = null;
            // iTextBoxCount counts filled slots and is kept apart from the loop index, because
            // only descriptors that pass isSpecialValue take a slot. For example, if visible
            // descriptors 0, 3 and 5 match, they fill slots 0, 1 and 2, in that visible order.
            int iVisibleDescCount = oERDescriptorManager.VisibleCount;
            int iTextBoxCount = 0;
            for (int in_i = 0; in_i < iVisibleDescCount; in_i++)
            {
                oFieldDescriptor = oERDescriptorManager.GetVisibleDescriptor(in_i);
                if (isSpecialValue(oFieldDescriptor))
                {
                    oLbl = (Label)olstERLabels[iTextBoxCount];
                    oTbx = (TextBox)olstERTextBoxes[iTextBoxCount];
                    // Each matched descriptor turns on its label/text-box pair and labels it with
                    // the descriptor's DisplayName followed by a colon.
                    oLbl.Visible = true;
                    oTbx.Visible = true;
                    oLbl.Text = oFieldDescriptor.DisplayName + ":";

                    String sValue;
                    ccList olstCurrentList;
                    // The submitter row is built from the form's FirstName and LastName value
                    // associations, joined by one space, instead of from the container. Setting
                    // olstCurrentList to null sends it through the same date-parse attempt as
                    // other values that have no list.
                    if (oFieldDescriptor.DescriptorId.ToString() == "16")//submittor
                    {
                        ccGridDescriptor oFirstNameGridDescriptor = oFormDescriptorManager.GetDescriptor("FirstName");
                        ccGridDescriptor oLastNameGridDescriptor = oFormDescriptorManager.GetDescriptor("LastName");
                        sValue = oFirstNameGridDescriptor.getValueAssociation().ToString() + " " + oLastNameGridDescriptor.getValueAssociation().ToString();
                        olstCurrentList = null;
                    }
                    else
                    {
                        // Other fields read their raw value from the container by field name, then
                        // look for a list keyed by that same name.
                        sValue = oContainer.getValue(oFieldDescriptor.FieldName).ToString();
                        olstCurrentList = ccObjectManager.getListManager().getList(oFieldDescriptor.FieldName);
                    }
                    // With a list, the raw value is treated as an item id and replaced by the
                    // item's display value; a failed lookup leaves the raw id in place.
                    if (olstCurrentList != null)
                    {
                        try
                        {
                            sValue = olstCurrentList.getValueById(new ccID(sValue)).ItemValue;
                        }
                        catch (Exception) { } //child item's value doesn't exist in the weblist yet
                    }
                    else
                    {
                        try
                        {
                            // Without a list, values that DateTime.Parse accepts are reformatted
                            // in the current culture: DateCreated and DateModified keep both date
                            // and time, and every other field is cut to the short date. Values
                            // that fail to parse are left as read.
                            if (oFieldDescriptor.FieldName.Equals("DateCreated") || oFieldDescriptor.FieldName.Equals("DateModified"))
                            {
                                DateTime d = DateTime.Parse(sValue);
                                sValue = d.ToString();
                            }
                            else
                            {
                                sValue = DateTime.Parse(sValue).ToShortDateString();
                            }
                        }
                        catch (Exception) { }
                    }
                    oTbx.Text = sValue;
                    // Advances only after a slot is filled, so the next match takes the next pair.
                    iTextBoxCount++;

                }                
            }

            

            // Shrinks the information box to fit the used rows, treating the layout height as 17
            // equal units and keeping the used rows plus two. For example, a height of 3.4 with 5
            // rows gives 0.2 × 7 = 1.4. With all 15 rows the formula would give back the full
            // height, so the box is left unchanged.
            if (iTextBoxCount < iNO_OF_ERFIELDS)
            {
                oERShape.Height = (float)((oERShape.Height / 17) * (iTextBoxCount + 2));
            }

            // Groups the records with one grouping key, 2, and one sum named TotalAmount mapped to
            // 3; ccDataGrouping interprets both numbers. The (Int16) cast is widened to int when
            // it is added to the List<int>.
            ArrayList olstSubgroupedData;
            List<int> oGroupList = new List<int>();
            oGroupList.Add((Int16)2);
            

            Dictionary<string, int> oGetSomeSums = new Dictionary<string, int>();
            oGetSomeSums.Add("TotalAmount", 3);

            ccDataGrouping oDataGrouping = new ccDataGrouping(olstElRecs, oGroupList, oGetSomeSums);
            olstSubgroupedData = oDataGrouping.Groups;

            // Grand total in the current culture's currency format; the receipt total is the count
            // of all records, not a sum taken from the groups.
            oTotalAmtTbx.Text = oDataGrouping.GetTotal("TotalAmount").ToString("c");
            oTotalReceiptsTbx.Text = olstElRecs.Count.ToString();
            //category summary info


            Label oLabel = null;
            TextBox oAmountTbx = null;
            TextBox oReceiptsTbx = null;
            ccDataGrouping oCurrentData = null;

            // Rows shown = min(groups, 24). For example, 30 groups show 24 rows plus a Remaining
            // row for the other 6, while 10 groups show 10 rows and shrink the box.
            int iDisplayRows = iNO_OF_SUMMARYFIELDS;
            if (olstSubgroupedData.Count < iNO_OF_SUMMARYFIELDS)
            {
                iDisplayRows = olstSubgroupedData.Count;
            }

            //Show all categories up to the NO of summary fields
            for (int in_i = 0; in_i < iDisplayRows; in_i++)
            {
                oLabel = (Label)olstSumLabels[in_i];
                oAmountTbx = (TextBox)olstSumAmtTboxes[in_i];
                oCurrentData = (ccDataGrouping)olstSubgroupedData[in_i];
                // A group with an empty title is labelled N/A.
                if (oCurrentData.GroupTitle != "")
                {
                    oLabel.Text = oCurrentData.GroupTitle;
                }
                else
                {
                    oLabel.Text = "N/A";
                }
                // Each row shows that group's TotalAmount sum in currency format and the number of
                // records in the group.
                oAmountTbx.Text = oCurrentData.GetTotal("TotalAmount").ToString("c");
                
                oReceiptsTbx = (TextBox)olstSumRcptTboxes[in_i];
                oReceiptsTbx.Text = oCurrentData.Records.Count.ToString();
                oLabel.Visible = true;
                oAmountTbx.Visible = true;
                oReceiptsTbx.Visible = true;
            }

            //For remaining categories, instead of adding a new expense, we'll just 
            //add the total and count to the last recrod
            decimal dcRemainingAmt = 0;
            int iRemainingCount = 0;
            // With 24 or more groups, the groups from index 24 onward are folded into the 25th
            // slot. Because the test is >=, exactly 24 groups run the loop zero times, and the
            // Remaining row shows a zero amount and a count of 0.
            if (olstSubgroupedData.Count >= iNO_OF_SUMMARYFIELDS)
            {
                for (int in_i = iNO_OF_SUMMARYFIELDS; in_i < olstSubgroupedData.Count; in_i++)
                {
                    oCurrentData = (ccDataGrouping)olstSubgroupedData[in_i];
                    iRemainingCount = iRemainingCount + oCurrentData.Records.Count;

                    dcRemainingAmt = dcRemainingAmt + oCurrentData.GetTotal("TotalAmount");

                    
                }
                // lblNew10 is summary slot index 24, which the display loop never reaches because
                // it stops before 24.
                lblNew10.Visible = true; tbNewAmount10.Visible = true; tbNewCount10.Visible = true;
                lblNew10.Text = "Remaining";
                tbNewAmount10.Text = dcRemainingAmt.ToString("c");
                tbNewCount10.Text = iRemainingCount.ToString();
            }

            


            //for correctness of output, make sure the summary shape height is changed according to the number of rows used
            if (iDisplayRows < iNO_OF_SUMMARYFIELDS)
            {
                // Reached only with fewer than 24 groups, so the Remaining row is never shown when
                // the box is shrunk.
                formatSummaryInfo(iDisplayRows);
            }
        }

        /// <summary>
        /// Reports whether the descriptor's id is in oGridDescriptorIDList. Contains compares the
        /// boxed values with Equals, so a match needs DescriptorId to box as an Int16 of the same
        /// value. Any exception, such as the NullReferenceException from a null descriptor, counts
        /// as not special.
        /// </summary>
        private bool isSpecialValue(ccGridDescriptor oFieldDescriptor)
        {
            
            try
            {
                return oGridDescriptorIDList.Contains(oFieldDescriptor.DescriptorId);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Fills the header text box from the form descriptors each time the page header is
        /// formatted.
        /// </summary>
        private void PageHeader_Format(object sender, System.EventArgs eArgs)
        {
            CoverpageGenerator.PopulateHeaderInfo(oFormDescriptorManager, oPageHeaderTbx);
        }

        /// <summary>
        /// Shrinks the summary box and moves the total row up by 0.2 for each unused row. For
        /// example, with 10 rows the adjustment is 0.2 × (24 − 10) = 2.8. All four total-row
        /// controls are placed at oTotalAmtTbx's old Y minus the adjustment, so they end up on one
        /// line even if their layout Y values differed; X positions are kept.
        /// </summary>
        private void formatSummaryInfo(int iTbxCount)
        {
            //shrink the summary box and move the total row up by the unused rows
            float yAdjust = .2f * (iNO_OF_SUMMARYFIELDS - iTbxCount);
            float yHeight = oSummaryShape.Height;
            oSummaryShape.Height = yHeight - yAdjust;

            float yPosition;
            // Read once before anything moves, so every control is placed relative to the same
            // original Y.
            yPosition = oTotalAmtTbx.Location.Y;
            oTotalAmtTbx.Location = new PointF(oTotalAmtTbx.Location.X, yPosition - yAdjust);
            oTotalReceiptsTbx.Location = new PointF(oTotalReceiptsTbx.Location.X, yPosition - yAdjust);
            olblTotal.Location = new PointF(olblTotal.Location.X, yPosition - yAdjust);
            oSummaryLine.Location = new PointF(oSummaryLine.Location.X, yPosition - yAdjust);
        }


	}
}
