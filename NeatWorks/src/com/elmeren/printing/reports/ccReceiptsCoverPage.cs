/*
 * Builds a one-page receipts cover report from a designer layout, with a user-profile block, a
 * per-group summary table and overall totals. The constructor fixes the order of work. It loads
 * the layout and binds the controls, sets up the page, gathers the numbered controls into parallel
 * lists, and then fills those lists from the records. The records are grouped by column 2, each
 * group's column 3 values are summed, and groups are written to the summary slots in order. Groups
 * past the last slot are folded into a single "Remaining" row. Two print-time handlers fill the
 * page header and draw the profile border, using the descriptor manager and the lists the
 * constructor prepared.
 */
using System;
using System.Web;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections;
using System.Collections.Generic;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using com.elmeren.printing;
using com.elmeren.utilities;
using com.elmeren.containers;
namespace com.elmeren.printing.reports
{
	/// <summary>
	/// The ActiveReport subclass whose controls come from an embedded layout and are filled once by
	/// the constructor, before the report is run.
	/// </summary>
	internal class ccReceiptsCoverPage:ActiveReport
	{
		#region Private Instance Variables

		/// <summary>
		/// Number of summary rows given to individual groups. Each summary list holds 25 entries,
		/// so the 25th row (lblNew10, tbNewAmount10, tbNewCount10) is kept for the "Remaining"
		/// total when there are too many groups.
		/// </summary>
		private const Int32 iNO_OF_SUMMARYFIELDS= 24;
	
		/// <summary>
		/// Source of the header text and of the user profile values, passed to the
		/// CoverpageGenerator helpers.
		/// </summary>
		private gui.forms.ccGridDescriptorManager	oFormDescriptorManager;

		/// <summary>
		/// The 13 profile labels and 13 profile text boxes, filled in matching numeric order so
		/// that entry i of one list lines up with entry i of the other.
		/// </summary>
		private ArrayList	olstUserProfileLabels=new ArrayList();
		private	ArrayList	olstUserProfileTextBoxes=new ArrayList();

		/// <summary>
		/// The receipt records supplied by the caller. They are handed to ccDataGrouping for
		/// grouping, and their Count is shown as the overall receipt total.
		/// </summary>
		private	ArrayList	olstElRecs;
		/// <summary>
		/// Three parallel lists of summary controls (title, amount, receipt count), each 25 long,
		/// indexed by summary row.
		/// </summary>
		private	ArrayList	olstSumLabels=new ArrayList();
		private	ArrayList	olstSumAmtTboxes=new	ArrayList();
		private	ArrayList	olstSumRcptTboxes=new	ArrayList();

		private DataDynamics.ActiveReports.PageHeader PageHeader;
		private DataDynamics.ActiveReports.TextBox oPageHeaderTbx;
		private DataDynamics.ActiveReports.Detail Detail;
		private DataDynamics.ActiveReports.Label oERLabel;
		private DataDynamics.ActiveReports.TextBox oUserProfTbx1;
		private DataDynamics.ActiveReports.Label oUserProfLabel2;
		private DataDynamics.ActiveReports.Label oUserProfLabel3;
		private DataDynamics.ActiveReports.TextBox oUserProfTbx3;
		private DataDynamics.ActiveReports.Label oUserProfLabel4;
		private DataDynamics.ActiveReports.TextBox oUserProfTbx4;
		private DataDynamics.ActiveReports.TextBox oUserProfTbx7;
		private DataDynamics.ActiveReports.Label oUserProfLabel5;
		private DataDynamics.ActiveReports.TextBox oUserProfTbx5;
		private DataDynamics.ActiveReports.TextBox oUserProfTbx6;
		private DataDynamics.ActiveReports.Label oUserProfLabel7;
		private DataDynamics.ActiveReports.Label oUserProfLabel6;
		private DataDynamics.ActiveReports.Label oUserProfLabel9;
		private DataDynamics.ActiveReports.TextBox oUserProfTbx9;
		private DataDynamics.ActiveReports.Label oUserProfLabel10;
		private DataDynamics.ActiveReports.TextBox oUserProfTbx10;
		private DataDynamics.ActiveReports.TextBox oUserProfTbx8;
		private DataDynamics.ActiveReports.Label oUserProfLabel8;
		private DataDynamics.ActiveReports.TextBox oUserProfTbx11;
		private DataDynamics.ActiveReports.Label oUserProfLabel11;
		private DataDynamics.ActiveReports.TextBox oUserProfTbx12;
		private DataDynamics.ActiveReports.Label oUserProfLabel12;
		private DataDynamics.ActiveReports.Shape oSummaryShape;
		private DataDynamics.ActiveReports.Label lblSummaryInfo;
		private DataDynamics.ActiveReports.Label lblCategory;
		private DataDynamics.ActiveReports.Label Label12;
		private DataDynamics.ActiveReports.Label Label13;
		private DataDynamics.ActiveReports.TextBox oSumTbx16;
		private DataDynamics.ActiveReports.TextBox oSumTbx1;
		private DataDynamics.ActiveReports.Label oSumLbl1;
		private DataDynamics.ActiveReports.Label oSumLbl2;
		private DataDynamics.ActiveReports.Label oSumLbl3;
		private DataDynamics.ActiveReports.TextBox oSumTbx2;
		private DataDynamics.ActiveReports.TextBox oSumTbx17;
		private DataDynamics.ActiveReports.TextBox oSumTbx18;
		private DataDynamics.ActiveReports.TextBox oSumTbx3;
		private DataDynamics.ActiveReports.TextBox oSumTbx4;
		private DataDynamics.ActiveReports.TextBox oSumTbx19;
		private DataDynamics.ActiveReports.Label oSumLbl4;
		private DataDynamics.ActiveReports.Label oSumLbl5;
		private DataDynamics.ActiveReports.TextBox oSumTbx5;
		private DataDynamics.ActiveReports.TextBox oSumTbx20;
		private DataDynamics.ActiveReports.TextBox oSumTbx21;
		private DataDynamics.ActiveReports.TextBox oSumTbx22;
		private DataDynamics.ActiveReports.Label oSumLbl6;
		private DataDynamics.ActiveReports.Label oSumLbl7;
		private DataDynamics.ActiveReports.TextBox oSumTbx6;
		private DataDynamics.ActiveReports.TextBox oSumTbx7;
		private DataDynamics.ActiveReports.TextBox oTotalReceiptsTbx;
		private DataDynamics.ActiveReports.TextBox oTotalAmtTbx;
		private DataDynamics.ActiveReports.Label olblTotal;
		private DataDynamics.ActiveReports.Label oSumLbl8;
		private DataDynamics.ActiveReports.TextBox oSumTbx8;
		private DataDynamics.ActiveReports.TextBox oSumTbx23;
		private DataDynamics.ActiveReports.Label oSumLbl9;
		private DataDynamics.ActiveReports.TextBox oSumTbx9;
		private DataDynamics.ActiveReports.TextBox oSumTbx24;
		private DataDynamics.ActiveReports.Label oSumLbl10;
		private DataDynamics.ActiveReports.TextBox oSumTbx10;
		private DataDynamics.ActiveReports.TextBox oSumTbx25;
		private DataDynamics.ActiveReports.Label oSumLbl11;
		private DataDynamics.ActiveReports.TextBox oSumTbx11;
		private DataDynamics.ActiveReports.TextBox oSumTbx26;
		private DataDynamics.ActiveReports.TextBox oSumTbx27;
		private DataDynamics.ActiveReports.TextBox oSumTbx12;
		private DataDynamics.ActiveReports.Label oSumLbl12;
		private DataDynamics.ActiveReports.Label oSumLbl13;
		private DataDynamics.ActiveReports.TextBox oSumTbx13;
		private DataDynamics.ActiveReports.TextBox oSumTbx28;
		private DataDynamics.ActiveReports.Label oSumLbl14;
		private DataDynamics.ActiveReports.TextBox oSumTbx14;
		private DataDynamics.ActiveReports.TextBox oSumTbx29;
		private DataDynamics.ActiveReports.Label oSumLbl15;
		private DataDynamics.ActiveReports.TextBox oSumTbx15;
		private DataDynamics.ActiveReports.TextBox oSumTbx30;
		private DataDynamics.ActiveReports.Label oUserProfLabel13;
		private DataDynamics.ActiveReports.TextBox oUserProfTbx13;
		private DataDynamics.ActiveReports.Label lblNew1;
		private DataDynamics.ActiveReports.TextBox tbNewAmount1;
		private DataDynamics.ActiveReports.TextBox tbNewCount1;
		private DataDynamics.ActiveReports.Label lblNew2;
		private DataDynamics.ActiveReports.TextBox tbNewAmount2;
		private DataDynamics.ActiveReports.TextBox tbNewCount2;
		private DataDynamics.ActiveReports.Label lblNew3;
		private DataDynamics.ActiveReports.TextBox tbNewAmount3;
		private DataDynamics.ActiveReports.TextBox tbNewCount3;
		private DataDynamics.ActiveReports.Label lblNew4;
		private DataDynamics.ActiveReports.TextBox tbNewAmount4;
		private DataDynamics.ActiveReports.TextBox tbNewCount4;
		private DataDynamics.ActiveReports.Label lblNew7;
		private DataDynamics.ActiveReports.TextBox tbNewAmount5;
		private DataDynamics.ActiveReports.TextBox tbNewCount5;
		private DataDynamics.ActiveReports.Label lblNew5;
		private DataDynamics.ActiveReports.TextBox tbNewAmount6;
		private DataDynamics.ActiveReports.TextBox tbNewCount6;
		private DataDynamics.ActiveReports.Label lblNew6;
		private DataDynamics.ActiveReports.TextBox tbNewAmount7;
		private DataDynamics.ActiveReports.TextBox tbNewCount7;
		private DataDynamics.ActiveReports.Label lblNew8;
		private DataDynamics.ActiveReports.TextBox tbNewAmount8;
		private DataDynamics.ActiveReports.TextBox tbNewCount8;
		private DataDynamics.ActiveReports.Label lblNew9;
		private DataDynamics.ActiveReports.TextBox tbNewAmount9;
		private DataDynamics.ActiveReports.TextBox tbNewCount9;
		private DataDynamics.ActiveReports.Label lblNew10;
		private DataDynamics.ActiveReports.TextBox tbNewAmount10;
		private DataDynamics.ActiveReports.TextBox tbNewCount10;
		private DataDynamics.ActiveReports.Line oSummaryLine;
		private DataDynamics.ActiveReports.TextBox oUserProfTbx2;
		private DataDynamics.ActiveReports.Label oUserProfLabel1;
		/// <summary>
		/// Border shape passed to the profile border helper when the detail section prints.
		/// </summary>
		private DataDynamics.ActiveReports.Shape Shape;
		private DataDynamics.ActiveReports.PageFooter PageFooter;
		/// <summary>
		/// Page number box, switched on only when the user asked for page numbers.
		/// </summary>
		private DataDynamics.ActiveReports.TextBox otbPageNumber;

        #endregion

		/// <summary>
		/// The body must run in the order shown. The controls are null until InitializeReport binds
		/// them, and PopulateData indexes into lists that the two setup calls build.
		/// </summary>
		public ccReceiptsCoverPage(gui.forms.ccGridDescriptorManager oFormDescriptorManager, containers.acContainer oContainer, ArrayList olstElRecs, gui.controls.printing.ccPrinterUserSelectionData oUserChoices)
		{	
			this.oFormDescriptorManager=oFormDescriptorManager;
			this.olstElRecs=olstElRecs;			

			// Loads the layout and wires the section events, so every control field is usable
			// after this call.
			InitializeReport();

			//setup page orientation/format
			if(oUserChoices.ePaperKind==PaperKind.Legal)
			{
				// Any paper choice other than Legal falls back to Letter.
				this.PageSettings.PaperKind=PaperKind.Legal;
			}
			else
			{
				this.PageSettings.PaperKind=PaperKind.Letter;
			}
			// The cover page is always portrait, whatever orientation the user chose.
			this.PageSettings.Orientation=PageOrientation.Portrait;
			
			// Set margin
			this.PageSettings.Margins.Bottom=.35f;
			// All four margins are set to the same .35 value.
			this.PageSettings.Margins.Top=.35f;
			this.PageSettings.Margins.Left=.35f;
			this.PageSettings.Margins.Right=.35f;

			//setup the user profile list
			setupUserProfileListInfo();
			//setup summary info
			setupSummaryInfo();

			//populate data
			PopulateData();

			// When page numbers are not requested, the box keeps whatever visibility the layout
			// gives it.
			if(oUserChoices.bIncludePageNumbers)
			{
				otbPageNumber.Visible=true;
			}

			
		}

		/// <summary>
		/// Runs each time the detail section is about to print, after PopulateData has already
		/// filled the profile text boxes. It passes those boxes and the Shape control to the helper
		/// that draws the border around the profile block.
		/// </summary>
		private void Detail_BeforePrint(object sender, EventArgs eArgs)
		{
			// The origin (.063, .063) and width 7.50 are fixed values, so the border does not
			// change with paper size.
			CoverpageGenerator.DrawBoxAroundUserPopulateInfo(new PointF(.063f,.063f), 7.50f,olstUserProfileTextBoxes,Shape);
		}

		#region ActiveReports Designer generated code
		/// <summary>
		/// Loads the layout from the embedded resource and binds every field by its position in the
		/// section's Controls collection. The casts depend on the layout's control order, so
		/// adding, removing or reordering controls in the layout file can throw
		/// InvalidCastException here or bind a field to the wrong control.
		/// </summary>
		public void InitializeReport()
		{
			// The resource name must match the embedded .rpx file's namespace and file name
			// exactly, or the layout cannot be found.
			this.LoadLayout(this.GetType(), "com.elmeren.printing.reports.ccReceiptsCoverPage.rpx");
			this.PageHeader = ((DataDynamics.ActiveReports.PageHeader)(this.Sections["PageHeader"]));
			this.Detail = ((DataDynamics.ActiveReports.Detail)(this.Sections["Detail"]));
			this.PageFooter = ((DataDynamics.ActiveReports.PageFooter)(this.Sections["PageFooter"]));
			// The page header and page footer each hold a single control at index 0.
			this.oPageHeaderTbx = ((DataDynamics.ActiveReports.TextBox)(this.PageHeader.Controls[0]));
			// Detail controls are not stored in name order. For example, oUserProfTbx2 and
			// oUserProfLabel1 sit near the end at 109 and 110, so the setup methods rebuild
			// numeric order by hand.
			this.oERLabel = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[0]));
			this.oUserProfTbx1 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[1]));
			this.oUserProfLabel2 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[2]));
			this.oUserProfLabel3 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[3]));
			this.oUserProfTbx3 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[4]));
			this.oUserProfLabel4 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[5]));
			this.oUserProfTbx4 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[6]));
			this.oUserProfTbx7 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[7]));
			this.oUserProfLabel5 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[8]));
			this.oUserProfTbx5 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[9]));
			this.oUserProfTbx6 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[10]));
			this.oUserProfLabel7 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[11]));
			this.oUserProfLabel6 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[12]));
			this.oUserProfLabel9 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[13]));
			this.oUserProfTbx9 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[14]));
			this.oUserProfLabel10 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[15]));
			this.oUserProfTbx10 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[16]));
			this.oUserProfTbx8 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[17]));
			this.oUserProfLabel8 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[18]));
			this.oUserProfTbx11 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[19]));
			this.oUserProfLabel11 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[20]));
			this.oUserProfTbx12 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[21]));
			this.oUserProfLabel12 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[22]));
			this.oSummaryShape = ((DataDynamics.ActiveReports.Shape)(this.Detail.Controls[23]));
			this.lblSummaryInfo = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[24]));
			this.lblCategory = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[25]));
			this.Label12 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[26]));
			this.Label13 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[27]));
			this.oSumTbx16 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[28]));
			this.oSumTbx1 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[29]));
			this.oSumLbl1 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[30]));
			this.oSumLbl2 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[31]));
			this.oSumLbl3 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[32]));
			this.oSumTbx2 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[33]));
			this.oSumTbx17 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[34]));
			this.oSumTbx18 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[35]));
			this.oSumTbx3 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[36]));
			this.oSumTbx4 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[37]));
			this.oSumTbx19 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[38]));
			this.oSumLbl4 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[39]));
			this.oSumLbl5 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[40]));
			this.oSumTbx5 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[41]));
			this.oSumTbx20 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[42]));
			this.oSumTbx21 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[43]));
			this.oSumTbx22 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[44]));
			this.oSumLbl6 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[45]));
			this.oSumLbl7 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[46]));
			this.oSumTbx6 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[47]));
			this.oSumTbx7 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[48]));
			this.oTotalReceiptsTbx = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[49]));
			this.oTotalAmtTbx = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[50]));
			this.olblTotal = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[51]));
			this.oSumLbl8 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[52]));
			this.oSumTbx8 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[53]));
			this.oSumTbx23 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[54]));
			this.oSumLbl9 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[55]));
			this.oSumTbx9 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[56]));
			this.oSumTbx24 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[57]));
			this.oSumLbl10 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[58]));
			this.oSumTbx10 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[59]));
			this.oSumTbx25 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[60]));
			this.oSumLbl11 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[61]));
			this.oSumTbx11 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[62]));
			this.oSumTbx26 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[63]));
			this.oSumTbx27 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[64]));
			this.oSumTbx12 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[65]));
			this.oSumLbl12 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[66]));
			this.oSumLbl13 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[67]));
			this.oSumTbx13 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[68]));
			this.oSumTbx28 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[69]));
			this.oSumLbl14 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[70]));
			this.oSumTbx14 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[71]));
			this.oSumTbx29 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[72]));
			this.oSumLbl15 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[73]));
			this.oSumTbx15 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[74]));
			this.oSumTbx30 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[75]));
			this.oUserProfLabel13 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[76]));
			this.oUserProfTbx13 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[77]));
			this.lblNew1 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[78]));
			this.tbNewAmount1 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[79]));
			this.tbNewCount1 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[80]));
			this.lblNew2 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[81]));
			this.tbNewAmount2 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[82]));
			this.tbNewCount2 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[83]));
			this.lblNew3 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[84]));
			this.tbNewAmount3 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[85]));
			this.tbNewCount3 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[86]));
			this.lblNew4 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[87]));
			this.tbNewAmount4 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[88]));
			this.tbNewCount4 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[89]));
			this.lblNew7 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[90]));
			this.tbNewAmount5 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[91]));
			this.tbNewCount5 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[92]));
			this.lblNew5 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[93]));
			this.tbNewAmount6 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[94]));
			this.tbNewCount6 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[95]));
			this.lblNew6 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[96]));
			this.tbNewAmount7 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[97]));
			this.tbNewCount7 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[98]));
			this.lblNew8 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[99]));
			this.tbNewAmount8 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[100]));
			this.tbNewCount8 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[101]));
			this.lblNew9 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[102]));
			this.tbNewAmount9 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[103]));
			this.tbNewCount9 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[104]));
			this.lblNew10 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[105]));
			this.tbNewAmount10 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[106]));
			this.tbNewCount10 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[107]));
			this.oSummaryLine = ((DataDynamics.ActiveReports.Line)(this.Detail.Controls[108]));
			this.oUserProfTbx2 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[109]));
			this.oUserProfLabel1 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[110]));
			this.Shape = ((DataDynamics.ActiveReports.Shape)(this.Detail.Controls[111]));
			this.otbPageNumber = ((DataDynamics.ActiveReports.TextBox)(this.PageFooter.Controls[0]));
			// The header handler runs on every page format, so the header text is filled again on
			// each page.
			this.PageHeader.Format += new System.EventHandler(this.PageHeader_Format);
			// Hooks the border drawing to the detail section's BeforePrint event.
			this.Detail.BeforePrint += new System.EventHandler(this.Detail_BeforePrint);
		}
		#endregion

	
		#region Private Instance Methods
		/// <summary>
		/// Puts the profile controls into lists by their numeric suffix, not by layout index, so
		/// the helper can walk labels and text boxes together.
		/// </summary>
		private void setupUserProfileListInfo()
		{
			//setup label list for altering text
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

			//setup user profile text boxes for easy data entry
			olstUserProfileTextBoxes.Add(oUserProfTbx1);
			// The text boxes follow the same 1 to 13 order as the labels, keeping the two lists
			// aligned.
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
		/// <summary>
		/// Builds the three summary lists as 15 original rows (oSum*) followed by 10 added rows
		/// (lblNew*, tbNewAmount*, tbNewCount*), for 25 rows in each list. Row i of every list
		/// belongs to the same summary line.
		/// </summary>
		private void setupSummaryInfo()
		{
			//populate summary lables
			olstSumLabels.Add(this.oSumLbl1);
			// Labels are added in numeric name order, lblNew1 through lblNew10 after oSumLbl15.
			olstSumLabels.Add(this.oSumLbl2);
			olstSumLabels.Add(this.oSumLbl3);
			olstSumLabels.Add(this.oSumLbl4);
			olstSumLabels.Add(this.oSumLbl5);
			olstSumLabels.Add(this.oSumLbl6);
			olstSumLabels.Add(this.oSumLbl7);
			olstSumLabels.Add(this.oSumLbl8);
			olstSumLabels.Add(this.oSumLbl9);
			olstSumLabels.Add(this.oSumLbl10);		
			olstSumLabels.Add(this.oSumLbl11);
			olstSumLabels.Add(this.oSumLbl12);
			olstSumLabels.Add(this.oSumLbl13);
			olstSumLabels.Add(this.oSumLbl14);
			olstSumLabels.Add(this.oSumLbl15);
			olstSumLabels.Add(this.lblNew1);
			olstSumLabels.Add(this.lblNew2);
			olstSumLabels.Add(this.lblNew3);
			olstSumLabels.Add(this.lblNew4);		
			olstSumLabels.Add(this.lblNew5);
			olstSumLabels.Add(this.lblNew6);
			olstSumLabels.Add(this.lblNew7);
			olstSumLabels.Add(this.lblNew8);
			olstSumLabels.Add(this.lblNew9);
			olstSumLabels.Add(this.lblNew10);

			//setup summary textbox list for amounts
			olstSumAmtTboxes.Add(this.oSumTbx1);
			// Amount boxes oSumTbx1 to oSumTbx15 fill rows 0 to 14.
			olstSumAmtTboxes.Add(this.oSumTbx2);
			olstSumAmtTboxes.Add(this.oSumTbx3);
			olstSumAmtTboxes.Add(this.oSumTbx4);
			olstSumAmtTboxes.Add(this.oSumTbx5);
			olstSumAmtTboxes.Add(this.oSumTbx6);
			olstSumAmtTboxes.Add(this.oSumTbx7);
			olstSumAmtTboxes.Add(this.oSumTbx8);
			olstSumAmtTboxes.Add(this.oSumTbx9);
			olstSumAmtTboxes.Add(this.oSumTbx10);
			olstSumAmtTboxes.Add(this.oSumTbx11);
			olstSumAmtTboxes.Add(this.oSumTbx12);
			olstSumAmtTboxes.Add(this.oSumTbx13);
			olstSumAmtTboxes.Add(this.oSumTbx14);
			olstSumAmtTboxes.Add(this.oSumTbx15);
			
			// tbNewAmount1 to tbNewAmount10 fill rows 15 to 24. Row 24 (tbNewAmount10) is the
			// "Remaining" amount.
			olstSumAmtTboxes.Add(this.tbNewAmount1);
			olstSumAmtTboxes.Add(this.tbNewAmount2);
			olstSumAmtTboxes.Add(this.tbNewAmount3);
			olstSumAmtTboxes.Add(this.tbNewAmount4);
			olstSumAmtTboxes.Add(this.tbNewAmount5);
			olstSumAmtTboxes.Add(this.tbNewAmount6);
			olstSumAmtTboxes.Add(this.tbNewAmount7);
			olstSumAmtTboxes.Add(this.tbNewAmount8);
			olstSumAmtTboxes.Add(this.tbNewAmount9);
			olstSumAmtTboxes.Add(this.tbNewAmount10);

			//setup summary textbox list for receipts
			olstSumRcptTboxes.Add(this.oSumTbx16);
			// Receipt count boxes start at oSumTbx16, so row 0 here pairs with oSumTbx1 in the
			// amount list.
			olstSumRcptTboxes.Add(this.oSumTbx17);
			olstSumRcptTboxes.Add(this.oSumTbx18);
			olstSumRcptTboxes.Add(this.oSumTbx19);
			olstSumRcptTboxes.Add(this.oSumTbx20);
			olstSumRcptTboxes.Add(this.oSumTbx21);
			olstSumRcptTboxes.Add(this.oSumTbx22);
			olstSumRcptTboxes.Add(this.oSumTbx23);
			olstSumRcptTboxes.Add(this.oSumTbx24);
			olstSumRcptTboxes.Add(this.oSumTbx25);
			olstSumRcptTboxes.Add(this.oSumTbx26);
			olstSumRcptTboxes.Add(this.oSumTbx27);
			olstSumRcptTboxes.Add(this.oSumTbx28);
			olstSumRcptTboxes.Add(this.oSumTbx29);
			olstSumRcptTboxes.Add(this.oSumTbx30);
			
			// tbNewCount10 at row 24 is the "Remaining" receipt count.
			olstSumRcptTboxes.Add(this.tbNewCount1);
			olstSumRcptTboxes.Add(this.tbNewCount2);
			olstSumRcptTboxes.Add(this.tbNewCount3);
			olstSumRcptTboxes.Add(this.tbNewCount4);
			olstSumRcptTboxes.Add(this.tbNewCount5);
			olstSumRcptTboxes.Add(this.tbNewCount6);
			olstSumRcptTboxes.Add(this.tbNewCount7);
			olstSumRcptTboxes.Add(this.tbNewCount8);
			olstSumRcptTboxes.Add(this.tbNewCount9);
			olstSumRcptTboxes.Add(this.tbNewCount10);
			
			
		}
		/// <summary>
		/// Fills the profile block, the overall totals and the summary table, and then shrinks the
		/// summary area if fewer than 24 groups were shown. It must run after both setup methods,
		/// because it reads the lists they build.
		/// </summary>
		private void PopulateData()
		{
			// Profile labels and values are filled by the shared helper, using the lists in
			// matching order.
			CoverpageGenerator.PopulateUserInformation(olstUserProfileLabels,olstUserProfileTextBoxes,oFormDescriptorManager);
			

			// Records are grouped by the values in column index 2.
			List<int> alstNestedGroups=new List<int>();

			//nested group by 
			alstNestedGroups.Add(2);//count column index

			Dictionary<string,int> htGroupSumPairs=new Dictionary<string,int>();
			// Each group, and the grouping as a whole, sums column index 3 under the key
			// "TotalAmount". GetTotal below must use the same key.
			htGroupSumPairs.Add("TotalAmount",3);//total amount index

			// Groups holds one ccDataGrouping per distinct value, and each entry is read here for
			// its title, records and total.
			ccDataGrouping odGroups=new ccDataGrouping(olstElRecs,alstNestedGroups,htGroupSumPairs);
			ArrayList alstGroups=odGroups.Groups;

			//calc total receipt amount
			oTotalAmtTbx.Text=odGroups.GetTotal("TotalAmount").ToString("c");
			// The receipt total is the number of records passed in, not a sum of the group counts.
			oTotalReceiptsTbx.Text=olstElRecs.Count.ToString();

			Label tbGroupTitle=null;
			TextBox tbSumAmt=null;
			TextBox tbSumReceipts=null;
			ccDataGrouping odGroup=null;

			//special case, fewer groups than summary fields, display all of 'em
			Int32 iNumOfGroups=iNO_OF_SUMMARYFIELDS;
			// The number of rows filled is min(groups, 24). For example, 7 groups fill rows 0 to
			// 6, and 30 groups fill rows 0 to 23.
			if(alstGroups.Count<iNO_OF_SUMMARYFIELDS)
			{
				iNumOfGroups=alstGroups.Count;
			}

			Int32 iIdx=0;
			// Only the rows filled here are made visible. Unfilled rows keep whatever visibility
			// the layout gives them.
			for(iIdx=0;iIdx<iNumOfGroups;iIdx++)
			{
				// The same index selects the matching label, amount box and count box, which
				// relies on the three lists staying parallel.
				tbGroupTitle=(Label)olstSumLabels[iIdx];
				tbSumAmt=(TextBox)olstSumAmtTboxes[iIdx];

				// Groups are shown in the order ccDataGrouping returns them.
				odGroup=(ccDataGrouping)alstGroups[iIdx];
				
				//set the title
				if(odGroup.GroupTitle!="")
				{
					tbGroupTitle.Text=odGroup.GroupTitle;
				}
				else
				{
					// A group whose title is an empty string is shown as "N/A".
					tbGroupTitle.Text="N/A";
				}
				// "c" formats the group sum as currency in the current culture.
				tbSumAmt.Text=odGroup.GetTotal("TotalAmount").ToString("c");

				tbSumReceipts=(TextBox)olstSumRcptTboxes[iIdx];
				// The row's receipt count is the number of records in that group.
				tbSumReceipts.Text=odGroup.Records.Count.ToString();

				//now make them visible
				tbGroupTitle.Visible=true;
				// All three controls of a filled row are made visible together.
				tbSumAmt.Visible=true;
				tbSumReceipts.Visible=true;
			}

			//summarize all others
			decimal dTotalOthers=new decimal(0);
			// Receipt count and amount accumulated over every group past the 24th, for the
			// "Remaining" row.
			Int32 iOthersCount=0;
			// With exactly 24 groups the loop below runs zero times, so "Remaining" is still
			// shown, with a zero amount and a count of 0.
			if(alstGroups.Count>=iNO_OF_SUMMARYFIELDS)
			{
				// With 30 groups, groups 24 to 29 (six groups) are summed into one row.
				for(iIdx=iNO_OF_SUMMARYFIELDS;iIdx<alstGroups.Count;iIdx++)
				{
					odGroup=(ccDataGrouping)alstGroups[iIdx];
					iOthersCount+=odGroup.Records.Count;
					dTotalOthers+=odGroup.GetTotal("TotalAmount");
				}

				// Row 24 takes this total, so it is never used by the per-group loop, which stops
				// at index 23.
				this.lblNew10.Visible=true;
				this.tbNewAmount10.Visible=true;
				this.tbNewCount10.Visible=true;
				// Overwrites the title of the 25th label with "Remaining".
				this.lblNew10.Text="Remaining";
				this.tbNewAmount10.Text=dTotalOthers.ToString("c");
				this.tbNewCount10.Text=iOthersCount.ToString();
			}
	
			//spit out summary info
			if(iNumOfGroups<iNO_OF_SUMMARYFIELDS)
			{
				// The layout is resized only when rows are left empty. With 24 or more groups, the
				// designed size is kept.
				formatSummaryInfo(iNumOfGroups);
			}
		}
		/// <summary>
		/// Fills the header text box from the descriptor manager each time a page header is
		/// formatted.
		/// </summary>
		private void PageHeader_Format(object sender, EventArgs eArgs)
		{
			CoverpageGenerator.PopulateHeaderInfo(oFormDescriptorManager,oPageHeaderTbx);
		}
		/// <summary>
		/// Shrinks the summary border to fit iTbxCount rows and moves the total row up under it.
		/// The height is cut to (iTbxCount+5)/28 of the designed height, so for 4 rows it becomes
		/// 9/28 of the original. The totals move up by .08 plus .2 for each unused row, giving 4.08
		/// for 4 rows (20 unused) and 4.88 for 0 rows. The summary line is placed .05 above the new
		/// total row.
		/// </summary>
		private void formatSummaryInfo(Int32 iTbxCount)
		{	
			//resize border to surround the summary information
			oSummaryShape.Height=((float)oSummaryShape.Height/28f) * (iTbxCount+5);
			//move the total amount to below border
			Single fDeltaY=(float).2 * (iNO_OF_SUMMARYFIELDS-iTbxCount);
			// fNewY is the current total row position less a fixed .08. The moved amount, count
			// and label all share fNewY-fDeltaY, so they stay on one line.
			Single fNewY=oTotalAmtTbx.Location.Y-(float).08 ;
			// Only Y changes. The X of each moved control is kept.
			oTotalAmtTbx.Location=new PointF(oTotalAmtTbx.Location.X,(fNewY-fDeltaY));

			//move the total receipts to below border
			oTotalReceiptsTbx.Location=new PointF(oTotalReceiptsTbx.Location.X,(fNewY-fDeltaY));

			//move the total label to below border
			olblTotal.Location =new PointF(olblTotal.Location.X,(fNewY-fDeltaY));

			//move the summary line <total> to below border
			oSummaryLine.Location=new PointF(oSummaryLine.Location.X,(fNewY-fDeltaY-(float).05));
			

		}
		#endregion
	}
}
