/*
 * Fills a fixed-layout summary report with sixteen description and total rows, drawn from the tax
 * schedule list and the generator's grouped results. The constructor loads the layout and binds
 * the header labels and the sixteen description and total text boxes by position. ReportStart then
 * sets up the header, writes the row descriptions, resets every total to a zero amount and
 * overwrites totals with matching group sums. Row four is special: its description is fixed text
 * and its total combines two schedule items. An exception inside the handler is logged, and fields
 * not yet written keep their current text.
 */
using System;
using System.Collections.Generic;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;

using com.elmeren.utilities.interfaces;
using com.elmeren.reporting.reports;
using com.elmeren.utilities;
using com.elmeren.state;

namespace com.elmeren.reporting.reports
{
	internal class ccScheduleEReport : ActiveReport, INeatReport
	{
		private const string sCLASS_NAME = "ccScheduleEReport";
		private bool bIsSubReport;
		private Detail Detail;
		private Label lblDateCriteria;
		private Label lblTitle;
		private readonly ccTaxReportGenerator _oTaxReportGenerator;
		private PageFooter PageFooter;
		private PageHeader PageHeader;
		private TextBox tbxDescription1;
		private TextBox tbxDescription10;
		private TextBox tbxDescription11;
		private TextBox tbxDescription12;
		private TextBox tbxDescription13;
		private TextBox tbxDescription14;
		private TextBox tbxDescription15;
		private TextBox tbxDescription16;
		private TextBox tbxDescription2;
		private TextBox tbxDescription3;
		private TextBox tbxDescription4;
		private TextBox tbxDescription5;
		private TextBox tbxDescription6;
		private TextBox tbxDescription7;
		private TextBox tbxDescription8;
		private TextBox tbxDescription9;
		private TextBox tbxTotal1;
		private TextBox tbxTotal10;
		private TextBox tbxTotal11;
		private TextBox tbxTotal12;
		private TextBox tbxTotal13;
		private TextBox tbxTotal14;
		private TextBox tbxTotal15;
		private TextBox tbxTotal16;
		private TextBox tbxTotal2;
		private TextBox tbxTotal3;
		private TextBox tbxTotal4;
		private TextBox tbxTotal5;
		private TextBox tbxTotal6;
		private TextBox tbxTotal7;
		private TextBox tbxTotal8;
		private TextBox tbxTotal9;

		public ccScheduleEReport(ccTaxReportGenerator oReportManager)
		{
			_oTaxReportGenerator = oReportManager;
			InitializeReport();

		}

		public string Title
		{
			get { return _oTaxReportGenerator.ReportTitle; }
		}

		public string DateCriteriaText
		{
			get { return _oTaxReportGenerator.DateCriteria; }
		}

		public System.Collections.ArrayList Records
		{
			get { return _oTaxReportGenerator.GroupedResults.Records; }
		}

		public ccBasicReportGenerator BasicReportGenerator
		{
			get { return _oTaxReportGenerator; }
		}

		public bool IsSubReport
		{
			get { return bIsSubReport; }
			set { bIsSubReport = value; }
		}
		#region ActiveReports Designer generated code
		public void InitializeReport()
		{
			// Indices 0, 1, 3, 5, 7, 9, 18, 21 and every third one after that are not bound here;
			// each bound index must keep pointing at the matching text box, or the cast throws or
			// binds the wrong field.
			this.LoadLayout(this.GetType(), "com.elmeren.reporting.reports.ccScheduleEReport.rpx");
			PageHeader = (PageHeader) this.Sections["PageHeader"];
			Detail = (Detail) this.Sections["Detail"];
			PageFooter = (PageFooter) this.Sections["PageFooter"];
			lblTitle = (Label) PageHeader.Controls[0];
			lblDateCriteria = (Label) PageHeader.Controls[1];
			tbxDescription2 = (TextBox) (Detail.Controls[2]);
			tbxDescription3 = (TextBox) (Detail.Controls[4]);
			tbxDescription4 = (TextBox) (Detail.Controls[6]);
			tbxDescription5 = (TextBox) (Detail.Controls[8]);
			tbxDescription6 = (TextBox) (Detail.Controls[10]);
			// Description 1 sits at index 11, after descriptions 2 to 6, so index order does not
			// follow row order.
			tbxDescription1 = (TextBox) (Detail.Controls[11]);
			tbxTotal1 = (TextBox) (Detail.Controls[12]);
			tbxTotal2 = (TextBox) (Detail.Controls[13]);
			tbxTotal3 = (TextBox) (Detail.Controls[14]);
			tbxTotal4 = (TextBox) (Detail.Controls[15]);
			tbxTotal5 = (TextBox) (Detail.Controls[16]);
			tbxTotal6 = (TextBox) (Detail.Controls[17]);
			tbxDescription7 = (TextBox) (Detail.Controls[19]);
			tbxTotal7 = (TextBox) (Detail.Controls[20]);
			tbxDescription8 = (TextBox) (Detail.Controls[22]);
			tbxTotal8 = (TextBox) (Detail.Controls[23]);
			tbxDescription9 = (TextBox) (Detail.Controls[25]);
			tbxTotal9 = (TextBox) (Detail.Controls[26]);
			tbxDescription10 = (TextBox) (Detail.Controls[28]);
			tbxTotal10 = (TextBox) (Detail.Controls[29]);
			tbxDescription11 = (TextBox) (Detail.Controls[31]);
			tbxTotal11 = (TextBox) (Detail.Controls[32]);
			tbxDescription12 = (TextBox) (Detail.Controls[34]);
			tbxTotal12 = (TextBox) (Detail.Controls[35]);
			tbxDescription13 = (TextBox) (Detail.Controls[37]);
			tbxTotal13 = (TextBox) (Detail.Controls[38]);
			tbxDescription14 = (TextBox) (Detail.Controls[40]);
			tbxTotal14 = (TextBox) (Detail.Controls[41]);
			tbxDescription15 = (TextBox) (Detail.Controls[43]);
			tbxTotal15 = (TextBox) (Detail.Controls[44]);
			tbxDescription16 = (TextBox) (Detail.Controls[46]);
			tbxTotal16 = (TextBox) (Detail.Controls[47]);
			ReportStart += new EventHandler(ccScheduleEReport_ReportStart);
		}
		#endregion

		#region ActiveReports event handlers
		private void ccScheduleEReport_ReportStart(object sender, EventArgs eArgs)
		{
			const string sMETHOD_NAME = "ccScheduleEReport_reportStart()";
			try
			{
				// A standalone run keeps page header and footer and shows title and date criteria;
				// an embedded run drops both sections.
				if(IsSubReport == false)
				{
					PageHeader.Height = 0.75f;
					PageFooter.Height = 0.5f;
					Sections.InsertReportHF();
					Sections["ReportHeader"].Height = 0;
					lblTitle.Text = BasicReportGenerator.ReportTitle;
					lblDateCriteria.Text = BasicReportGenerator.DateCriteria;
				}
				else
				{
					Sections.Remove(PageHeader);
					Sections.Remove(PageFooter);
				}
				// Every row description and every match key below comes from this one list, looked
				// up by fixed item id.
				ccList taxScheduleItems = ccObjectManager.getListManager().getList(enumObjectTypes.TaxScheduleId);
				// ItemValue is split on "::" and the second piece is shown, so an ItemValue of
				// "A::B" displays "B"; a value without "::" puts index 1 out of range, and the
				// catch logs it before later fields are filled.
				tbxDescription1.Text = taxScheduleItems.GetItemById(-2451).ItemValue.Split(new string[] {"::"}, StringSplitOptions.None)[1];
				tbxDescription2.Text = taxScheduleItems.GetItemById(-2452).ItemValue.Split(new string[] {"::"}, StringSplitOptions.None)[1];
				tbxDescription3.Text = taxScheduleItems.GetItemById(-2453).ItemValue.Split(new string[] {"::"}, StringSplitOptions.None)[1];
				// Row four covers two schedule items, so it gets fixed text instead of one item's
				// description.
				tbxDescription4.Text = "Auto & Travel Expenses";
				tbxDescription5.Text = taxScheduleItems.GetItemById(-2456).ItemValue.Split(new string[] {"::"}, StringSplitOptions.None)[1];
				tbxDescription6.Text = taxScheduleItems.GetItemById(-2457).ItemValue.Split(new string[] {"::"}, StringSplitOptions.None)[1];
				tbxDescription7.Text = taxScheduleItems.GetItemById(-2458).ItemValue.Split(new string[] {"::"}, StringSplitOptions.None)[1];
				tbxDescription8.Text = taxScheduleItems.GetItemById(-2459).ItemValue.Split(new string[] {"::"}, StringSplitOptions.None)[1];
				tbxDescription9.Text = taxScheduleItems.GetItemById(-2460).ItemValue.Split(new string[] {"::"}, StringSplitOptions.None)[1];
				tbxDescription10.Text = taxScheduleItems.GetItemById(-2461).ItemValue.Split(new string[] {"::"}, StringSplitOptions.None)[1];
				tbxDescription11.Text = taxScheduleItems.GetItemById(-2462).ItemValue.Split(new string[] {"::"}, StringSplitOptions.None)[1];
				tbxDescription12.Text = taxScheduleItems.GetItemById(-2463).ItemValue.Split(new string[] {"::"}, StringSplitOptions.None)[1];
				tbxDescription13.Text = taxScheduleItems.GetItemById(-2464).ItemValue.Split(new string[] {"::"}, StringSplitOptions.None)[1];
				tbxDescription14.Text = taxScheduleItems.GetItemById(-2465).ItemValue.Split(new string[] {"::"}, StringSplitOptions.None)[1];
				tbxDescription15.Text = taxScheduleItems.GetItemById(-2466).ItemValue.Split(new string[] {"::"}, StringSplitOptions.None)[1];
				tbxDescription16.Text = taxScheduleItems.GetItemById(-2467).ItemValue.Split(new string[] {"::"}, StringSplitOptions.None)[1];
				// Totals are found by control name here; a name from tbxTotal1 to tbxTotal16
				// missing from the layout is skipped. Every row starts at "$0.00", so rows with no
				// matching group still show zero.
				for(int tbxTemp = 1; tbxTemp < 17; tbxTemp++)
				{
					if (Detail.Controls["tbxTotal" + tbxTemp] as TextBox != null)
						(Detail.Controls["tbxTotal" + tbxTemp] as TextBox).Text = "$0.00";
				}

				// Running sum for row four, fed by groups matching either of two items.
				decimal tmpTotal = 0;
				ccDataGrouping dataGroup = _oTaxReportGenerator.GroupedResults;
				// Each group is compared with every item's full ItemValue, not the split piece; if
				// two groups share a title, the later group's total overwrites the earlier one.
				for(int i = 0; i < dataGroup.Groups.Count; i++)
				{
					ccDataGrouping tmpGroup = dataGroup.Groups[i] as ccDataGrouping;
					if(tmpGroup != null)
					{
						if(tmpGroup.GroupTitle.Equals(taxScheduleItems.GetItemById(-2451).ItemValue))
							tbxTotal1.Text = "$" + tmpGroup.GetTotal("TotalAmount").ToString();
						if(tmpGroup.GroupTitle.Equals(taxScheduleItems.GetItemById(-2452).ItemValue))
							tbxTotal2.Text = "$" + tmpGroup.GetTotal("TotalAmount").ToString();
						if(tmpGroup.GroupTitle.Equals(taxScheduleItems.GetItemById(-2453).ItemValue))
							tbxTotal3.Text = "$" + tmpGroup.GetTotal("TotalAmount").ToString();
						// These two items add into tmpTotal instead of writing a box; groups of 40
						// and 60 give 100 for row four.
						if(tmpGroup.GroupTitle.Equals(taxScheduleItems.GetItemById(-2454).ItemValue) || 
							tmpGroup.GroupTitle.Equals(taxScheduleItems.GetItemById(-2455).ItemValue))
							tmpTotal += tmpGroup.GetTotal("TotalAmount");
						if(tmpGroup.GroupTitle.Equals(taxScheduleItems.GetItemById(-2456).ItemValue))
							tbxTotal5.Text = "$" + tmpGroup.GetTotal("TotalAmount").ToString();
						if(tmpGroup.GroupTitle.Equals(taxScheduleItems.GetItemById(-2457).ItemValue))
							tbxTotal6.Text = "$" + tmpGroup.GetTotal("TotalAmount").ToString();
						if(tmpGroup.GroupTitle.Equals(taxScheduleItems.GetItemById(-2458).ItemValue))
							tbxTotal7.Text = "$" + tmpGroup.GetTotal("TotalAmount").ToString();
						if(tmpGroup.GroupTitle.Equals(taxScheduleItems.GetItemById(-2459).ItemValue))
							tbxTotal8.Text = "$" + tmpGroup.GetTotal("TotalAmount").ToString();
						if(tmpGroup.GroupTitle.Equals(taxScheduleItems.GetItemById(-2460).ItemValue))
							tbxTotal9.Text = "$" + tmpGroup.GetTotal("TotalAmount").ToString();
						if(tmpGroup.GroupTitle.Equals(taxScheduleItems.GetItemById(-2461).ItemValue))
							tbxTotal10.Text = "$" + tmpGroup.GetTotal("TotalAmount").ToString();
						if(tmpGroup.GroupTitle.Equals(taxScheduleItems.GetItemById(-2462).ItemValue))
							tbxTotal11.Text = "$" + tmpGroup.GetTotal("TotalAmount").ToString();
						if(tmpGroup.GroupTitle.Equals(taxScheduleItems.GetItemById(-2463).ItemValue))
							tbxTotal12.Text = "$" + tmpGroup.GetTotal("TotalAmount").ToString();
						if(tmpGroup.GroupTitle.Equals(taxScheduleItems.GetItemById(-2464).ItemValue))
							tbxTotal13.Text = "$" + tmpGroup.GetTotal("TotalAmount").ToString();
						if(tmpGroup.GroupTitle.Equals(taxScheduleItems.GetItemById(-2465).ItemValue))
							tbxTotal14.Text = "$" + tmpGroup.GetTotal("TotalAmount").ToString();
						if(tmpGroup.GroupTitle.Equals(taxScheduleItems.GetItemById(-2466).ItemValue))
							tbxTotal15.Text = "$" + tmpGroup.GetTotal("TotalAmount").ToString();
						if(tmpGroup.GroupTitle.Equals(taxScheduleItems.GetItemById(-2467).ItemValue))
							tbxTotal16.Text = "$" + tmpGroup.GetTotal("TotalAmount").ToString();
					}
				}
				// A zero sum, from no matching groups or from amounts that cancel such as 50 and
				// -50, leaves row four at "$0.00".
				if(tmpTotal != 0)
					tbxTotal4.Text = "$" + tmpTotal;
			}
			catch(Exception e)
			{
				MiraTro.Components.Logging.ccErrorLogger.logError(sCLASS_NAME, sMETHOD_NAME, e);
			}
		}
		#endregion

		#region INeatReport Members

		Document INeatReport.Document
		{
			get
			{
				return base.Document;
			}
		}

		void INeatReport.Run()
		{
			base.Run();
		}

		/// <summary>
		/// this.Run(a) binds to the inherited public Run(bool), because an explicitly implemented
		/// interface member can't be reached through this without a cast, so the call does not
		/// recurse.
		/// </summary>
		void INeatReport.Run(bool a)
		{
			this.Run(a);
		}

		#endregion

	}
}
