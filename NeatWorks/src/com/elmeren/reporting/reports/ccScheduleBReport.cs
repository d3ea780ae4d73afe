/*
 * Builds an ActiveReports schedule report whose layout comes from an embedded .rpx resource and
 * whose title, date criteria and records come from the tax report generator passed to the
 * constructor. InitializeReport binds sections and controls by name and index, then hooks
 * ReportStart. When the report starts, it either sets itself up as a standalone report or strips
 * its page sections for use as a sub-report. It then fills the two description boxes and attaches
 * two tax sub-reports built by the generator. The INeatReport members forward to the ActiveReport
 * base.
 */
using System;
using System.Collections;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;

using com.elmeren.utilities.interfaces;
using com.elmeren.utilities;
using com.elmeren.state;
using MiraTro.Components.Logging;

namespace com.elmeren.reporting.reports
{
	internal class ccScheduleBReport : ActiveReport, INeatReport
	{
		#region Class Members and Attributes

		private const string sCLASS_NAME = "ccScheduleBReport";

		/// <summary>
		/// Read in ReportStart, so it must be set before Run to take effect.
		/// </summary>
		private bool									bIsSubReport;
		private Detail									Detail;
		private Label									lblDateCriteria;
		private Label									lblTitle;
			
		/// <summary>
		/// Cached per instance: ReportStart builds each sub-report only while its field is null, so
		/// a rerun reuses it.
		/// </summary>
		private ccBasicReport							oDividendReport;
		private ccBasicReport							oInterestReport;
		private readonly ccTaxReportGenerator			_oTaxReportGenerator;
		private SubReport								oSubReport1;
		private SubReport								oSubReport2;
		private PageFooter								PageFooter;
		private PageHeader								PageHeader;
		private TextBox tbxDescription1;
		private TextBox tbxDescription2;

		#endregion

		#region Properties

		public string Title
		{
			get { return _oTaxReportGenerator.ReportTitle; }
		}

		public string DateCriteriaText
		{
			get { return _oTaxReportGenerator.DateCriteria; }
		}

		public ArrayList Records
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

		#endregion

		#region Constructors and Destructor

		/// <summary>
		/// The layout is loaded and the fields bound here, so the report is ready before any Run.
		/// </summary>
		public ccScheduleBReport(ccTaxReportGenerator oReportManager)
		{
			_oTaxReportGenerator = oReportManager;
			
			InitializeReport();
		}

		#endregion
	
		#region Initialization

		public void InitializeReport()
		{
			// The control indexes below depend on the control order in this layout, so reordering
			// controls there breaks these casts.
			LoadLayout(GetType(), "com.elmeren.reporting.reports.ccScheduleBReport.rpx");
			PageHeader = ((PageHeader)(this.Sections["PageHeader"]));
			Detail = ((Detail)(this.Sections["Detail"]));
			PageFooter = ((PageFooter)(this.Sections["PageFooter"]));
			lblTitle = ((Label)(this.PageHeader.Controls[0]));
			lblDateCriteria = ((Label)(this.PageHeader.Controls[1]));
			oSubReport1 = ((SubReport)(this.Detail.Controls[2]));
			oSubReport2 = ((SubReport)(this.Detail.Controls[3]));
			this.tbxDescription1 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[4]));
			this.tbxDescription2 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[5]));
			this.ReportStart += new System.EventHandler(this.ccScheduleBReport_reportStart);
		}
		
		#endregion

		#region Event Handling

		private void ccScheduleBReport_reportStart(object sender, EventArgs eArgs)
		{
			const string	sMETHOD_NAME = "ccScheduleBReport_reportStart()";

			try
			{
				// A standalone run sizes its page sections, adds a report header of zero height,
				// fills the labels and asks the generator to build its grouped data.
				if (!bIsSubReport)
				{
					PageHeader.Height = 0.75F;
					PageFooter.Height = 0.5F;
					this.Sections.InsertReportHF();
					this.Sections["ReportHeader"].Height = 0;
					lblTitle.Text = BasicReportGenerator.ReportTitle;
					lblDateCriteria.Text = BasicReportGenerator.DateCriteria;
					BasicReportGenerator.GenerateGroupedReportData();
				}
				else
				{
					// As a sub-report, the page header and footer are removed, so this report
					// prints none of its own.
					this.Sections.Remove(PageHeader);
					this.Sections.Remove(PageFooter);
				}

				ccList taxScheduleList = ccObjectManager.getListManager().getList(enumObjectTypes.TaxScheduleId);
				// The item value is split on "::" and the part after the first separator is used,
				// so a value without "::" throws; that is logged here and the sub-reports still load.
				try
				{
					// The same id, -2377, is later used for the sub-report placed in oSubReport1.
					string[] InterestDescription = taxScheduleList.GetItemById(-2377).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None);
					this.tbxDescription1.Text = InterestDescription[1];
				}
				catch (Exception exc)
				{
					ccErrorLogger.logError(sCLASS_NAME, sMETHOD_NAME, exc);
				}
				this.tbxDescription2.Text = "Dividend Income (Ordinary)";

				if (oInterestReport == null)
				{
					// The "as" cast leaves the field null for a non-ccBasicReport result, so the
					// slot stays empty and a later start tries again.
					oInterestReport = _oTaxReportGenerator.GenerateTaxSubReport(-2377) as ccBasicReport;
					if (oInterestReport != null)
					{
						// Matching PrintWidth to the host control's width sizes the sub-report to
						// its slot.
						oInterestReport.PrintWidth = oSubReport1.Width;
						oSubReport1.Report = oInterestReport;
					}
				}
				if (oDividendReport == null)
				{
					oDividendReport = _oTaxReportGenerator.GenerateTaxSubReport(-2371) as ccBasicReport;
					if (oDividendReport != null)
					{
						oDividendReport.PrintWidth = oSubReport2.Width;
						oSubReport2.Report = oDividendReport;
					}
				} 
			}
			catch (Exception exc)
			{
				// Any failure is logged and swallowed, so the run continues with whatever was set
				// before it.
				ccErrorLogger.logError(sCLASS_NAME, sMETHOD_NAME, exc);				
			}
		}

		#endregion

		#region INeatReport Members

		/// <summary>
		/// Explicit implementation exposes the base Document, and the Run overloads call the base
		/// versions directly.
		/// </summary>
		DataDynamics.ActiveReports.Document.Document INeatReport.Document
		{
			get { return this.Document; }
		}

		void	INeatReport.Run()
		{
			base.Run();
		}

		void	INeatReport.Run(bool bSyncDocument)
		{
			base.Run(bSyncDocument);
		}
		#endregion
	}
}
