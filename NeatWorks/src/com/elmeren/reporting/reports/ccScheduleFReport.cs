/*
 * Fills a report of up to thirty-five schedule rows, each with a line number, description and
 * total. The values come from the tax schedule list, yearly schedule info and the generator's
 * grouped results. ReportStart sets up the header and parses the report year from the date
 * criteria text. It then walks a fixed id array in row order, writing each row's fields and
 * recording which row each item's value maps to. A second pass writes group sums into the mapped
 * rows. Controls are found by name, and a row without a tbxLineNumbers control is skipped
 * entirely.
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
	internal class ccScheduleFReport : ActiveReport, INeatReport
	{
		private const string sCLASS_NAME = "ccScheduleFReport";
		private bool bIsSubReport;
		private Detail Detail;
		private Label lblDateCriteria;
		private Label lblTitle;
		private readonly ccTaxReportGenerator _oTaxReportGenerator;
		private PageFooter PageFooter;
		private PageHeader PageHeader;

		public ccScheduleFReport(ccTaxReportGenerator oReportManager)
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
			this.LoadLayout(this.GetType(), "com.elmeren.reporting.reports.ccScheduleFReport.rpx");
			PageHeader = (PageHeader) this.Sections["PageHeader"];
			Detail = (Detail) this.Sections["Detail"];
			PageFooter = (PageFooter) this.Sections["PageFooter"];
			lblTitle = (Label) PageHeader.Controls[0];
			lblDateCriteria = (Label) PageHeader.Controls[1];
			ReportStart += new EventHandler(ccScheduleEReport_ReportStart);
		}
		#endregion

		#region ActiveReports event handlers
		private void ccScheduleEReport_ReportStart(object sender, EventArgs eArgs)
		{
			const string sMETHOD_NAME = "ccScheduleFReport_reportStart()";
			try
			{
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

				// Array position is the row: index k fills the controls numbered k+1. Index 8 is
				// the row given Yes/No wording below, so reordering ids moves rows and must keep
				// that special case in step.
				int[] myLineNumberArray = new int[] 
					{
						-2749, -2758, -2748, -2751, -2752, -2753, 
						-2754, -2755, -2756, -2750, -2757, -2724,
						-2746, -2742, -2747, -2744, -2731, -2733,
						-2741, -2736, -2739, -2727, -2728, -2725,
						-2743, -2730, -2729, -2726, -2732, -2737,
						-2734, -2738, -2740, -2735, -2745
					};
					
				// Maps an item's full ItemValue to its zero-based row, so the second pass can find
				// a group's row by title; Add throws on a repeated value, and the catch then ends
				// the run of this handler.
				System.Collections.Generic.Dictionary<string, int> myNumberHetDict
					= new System.Collections.Generic.Dictionary<string, int>();
				ccList taxScheduleItems = ccObjectManager.getListManager().getList(enumObjectTypes.TaxScheduleId);
				
				// Takes the text between the first and any second " of ", then trims trailing
				// periods, so "Totals of 42." yields 42; with no " of ", the index throws and
				// nothing below is filled.
				string[] splits = DateCriteriaText.Split(new string[] {" of "}, StringSplitOptions.None);
				
				string year = splits[1];
				year = year.TrimEnd(".".ToCharArray());
				
				int reportYear = int.Parse(year);
				
				for(int i = 1; i <= myLineNumberArray.Length; i++)
				{
					if(Detail.Controls["tbxLineNumbers" + i] as TextBox != null)
					{
						(Detail.Controls["tbxLineNumbers" + i] as TextBox).Text =  ccObjectManager.TaxUtil.GetTaxScheduleYearlyInfo(myLineNumberArray[i-1],reportYear).sLine.TrimStart("Line ".ToCharArray());

						ccListItem item = taxScheduleItems.GetItemById(myLineNumberArray[i-1]);
						myNumberHetDict.Add(item.ItemValue, i-1);

						if(Detail.Controls["tbxDescription" + i] as TextBox != null)
							(Detail.Controls["tbxDescription" + i] as TextBox).Text = item.ItemValue.Split(new string[] {"::"}, StringSplitOptions.None)[1];

						if(Detail.Controls["tbxTotal" + i] as TextBox != null)
						{
							// Row nine starts as "No: $0.00" to match the Yes/No form the second
							// pass writes for it.
							if(myLineNumberArray[i-1] != -2756)
								(Detail.Controls["tbxTotal" + i] as TextBox).Text = "$0.00";
							else
								(Detail.Controls["tbxTotal" + i] as TextBox).Text = "No: $0.00";
						}
					}
				}

				ccDataGrouping dataGroup = _oTaxReportGenerator.GroupedResults;
				for(int i = 0; i < dataGroup.Groups.Count; i++)
				{
					ccDataGrouping tmpGroup = dataGroup.Groups[i] as ccDataGrouping;
					// Groups whose title matches no registered row are ignored.
					if(tmpGroup != null && myNumberHetDict.ContainsKey(tmpGroup.GroupTitle))
					{
						int iTotalNumber = myNumberHetDict[tmpGroup.GroupTitle];
						
						if(Detail.Controls["tbxTotal" + (iTotalNumber+1)] as TextBox != null)
						{
							// Index 8 is row nine, the -2756 item; a positive sum reads "Yes:",
							// and zero or negative reads "No:".
							if(iTotalNumber == 8)
							{
								if(tmpGroup.GetTotal("TotalAmount") > 0)
									(Detail.Controls["tbxTotal" + (iTotalNumber+1)] as TextBox).Text = "Yes: $" + tmpGroup.GetTotal("TotalAmount");
								else
									(Detail.Controls["tbxTotal" + (iTotalNumber+1)] as TextBox).Text = "No: $" + tmpGroup.GetTotal("TotalAmount");
							}
							else
								(Detail.Controls["tbxTotal" + (iTotalNumber+1)] as TextBox).Text = "$" + tmpGroup.GetTotal("TotalAmount");
						}

					}
				}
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

		void INeatReport.Run(bool a)
		{
			this.Run(a);
		}

		#endregion
	}
}
