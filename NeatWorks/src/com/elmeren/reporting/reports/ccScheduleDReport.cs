/*
 * Builds a report whose detail section hosts one embedded subreport produced by the shared tax
 * report generator. The constructor stores the generator, loads the layout, binds sections and
 * controls by position and hooks ReportStart. When the report starts, the handler either keeps
 * page header and footer with title and date text, or strips them for embedded use, and then
 * attaches the generated subreport. IsSubReport has to be set before the run, because only the
 * handler reads it.
 */
using System;
using System.Collections.Generic;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;

using com.elmeren.utilities.interfaces;
using com.elmeren.reporting.reports;
using com.elmeren.utilities;

namespace com.elmeren.reporting.reports
{
	internal class ccScheduleDReport : ActiveReport, INeatReport
	{
		private const string sCLASS_NAME = "ccScheduleDReport";
		private bool bIsSubReport;
		private Detail Detail;
		private Label lblDateCriteria;
		private Label lblTitle;
		/// <summary>
		/// Created on the first ReportStart and kept, so a later start reuses it instead of
		/// generating another.
		/// </summary>
		private ccBasicReport oCapitalReport;
		private readonly ccTaxReportGenerator _oTaxReportGenerator;
		private SubReport oSubReport1;
		private PageFooter PageFooter;
		private PageHeader PageHeader;

		public ccScheduleDReport(ccTaxReportGenerator oReportManager)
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
			// Controls are bound by index in the loaded layout, so reordering the layout changes
			// what these casts receive or makes them throw; this runs outside the handler's try
			// block.
			this.LoadLayout(this.GetType(), "com.elmeren.reporting.reports.ccScheduleDReport.rpx");
			PageHeader = (PageHeader) this.Sections["PageHeader"];
			Detail = (Detail) this.Sections["Detail"];
			PageFooter = (PageFooter) this.Sections["PageFooter"];
			lblTitle = (Label) PageHeader.Controls[0];
			lblDateCriteria = (Label) PageHeader.Controls[1];
			oSubReport1 = (SubReport) (Detail.Controls[1]);
			ReportStart += new EventHandler(ccScheduleDReport_reportStart);
		}
		#endregion

		#region ActiveReports event handlers
		private void ccScheduleDReport_reportStart(object sender, EventArgs eArgs)
		{
			const string sMETHOD_NAME = "ccScheduleDReport_reportStart()";
			try
			{
				if(IsSubReport == false)
				{
					PageHeader.Height = 0.75f;
					PageFooter.Height = 0.5f;
					Sections.InsertReportHF();
					// Zero height keeps the report header inserted above from taking space.
					Sections["ReportHeader"].Height = 0;
					lblTitle.Text = BasicReportGenerator.ReportTitle;
					lblDateCriteria.Text = BasicReportGenerator.DateCriteria;
				}
				else
				{
					Sections.Remove(PageHeader);
					Sections.Remove(PageFooter);
				}
				if(oCapitalReport == null)
				{
					// The as-cast yields null when the result is not a ccBasicReport, and the
					// subreport control is then left without a report.
					oCapitalReport = _oTaxReportGenerator.GenerateTaxSubReport(-2385) as ccBasicReport;
					if (oCapitalReport != null)
					{
						oCapitalReport.PrintWidth = oSubReport1.Width;
						oSubReport1.Report = oCapitalReport;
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
