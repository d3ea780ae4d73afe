/*
 * Produces a tax form report whose body is one subreport obtained from the ccTaxReportGenerator
 * passed to the constructor. Page header and footer handling happens at ReportStart and depends on
 * IsSubReport being set beforehand. The subreport is built lazily on the first Detail format and
 * reused after that.
 */
using System;
using System.Collections;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using MiraTro.Components.Logging;
using com.elmeren.utilities.interfaces;

namespace com.elmeren.reporting.reports {
	internal class ccForm2441Report : ActiveReport , INeatReport {
		#region Member Variables

		private const string sCLASS_NAME = "ccForm2441Report";
		private Detail Detail;
		private Label lblDateCriteria;
		private Label lblTitle;
		private ccBasicReport oChildCareReport;
		private readonly ccTaxReportGenerator _oTaxReportGenerator;
		private SubReport oSubReport1;
		private PageFooter PageFooter;
		private PageHeader PageHeader;
		private bool bIsSubReport;

		#endregion Member Variables

		#region Constructors

		public ccForm2441Report( ccTaxReportGenerator oReportManager ) {
			_oTaxReportGenerator = oReportManager;
			InitializeReport();
		}

		#endregion Constructors

		#region Properties

		public string Title {
			get {
				return _oTaxReportGenerator.ReportTitle;
			}
		}

		public string DateCriteriaText {
			get {
				return _oTaxReportGenerator.DateCriteria;
			}
		}

		public ArrayList Records {
			get {
				return _oTaxReportGenerator.GroupedResults.Records;
			}
		}

		public ccBasicReportGenerator BasicReportGenerator {
			get {
				return _oTaxReportGenerator;
			}
		}

		public bool IsSubReport {
			get {
				return bIsSubReport;
			}
			set {
				bIsSubReport = value;
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Controls are bound by index in the .rpx layout, so the casts depend on its control
		/// order. The Detail.Format handler is what attaches the subreport.
		/// </summary>
		public void InitializeReport() {
			LoadLayout(this.GetType(), "com.elmeren.reporting.reports.ccForm2441Report.rpx");
			this.PageHeader = ((PageHeader)(this.Sections["PageHeader"]));
			this.Detail = ((Detail)(this.Sections["Detail"]));
			this.PageFooter = ((PageFooter)(this.Sections["PageFooter"]));
			this.lblTitle = ((Label)(this.PageHeader.Controls[0]));
			this.lblDateCriteria = ((Label)(this.PageHeader.Controls[1]));
			this.oSubReport1 = ((SubReport)(this.Detail.Controls[0]));
			this.ReportStart += new EventHandler(this.ccForm2441Report_reportStart);
			this.Detail.Format += new EventHandler(this.Detail_Format);
		}

		private void ccForm2441Report_reportStart( object sender, EventArgs eArgs ) {
			const string sMETHOD_NAME = "ccForm2441Report_reportStart()";

			try {
				// Standalone runs keep page sections and fill the title labels; nested runs remove
				// the page header and footer.
				if (!bIsSubReport) {
					this.PageHeader.Height = 0.75f;
					this.PageFooter.Height = 0.5f;

					// The report header is inserted with zero height so it takes no space.
					Sections.InsertReportHF();
					Sections["ReportHeader"].Height = 0;

					lblTitle.Text = BasicReportGenerator.ReportTitle;
					lblDateCriteria.Text = BasicReportGenerator.DateCriteria;
				} else {
					Sections.Remove(this.PageHeader);
					Sections.Remove(this.PageFooter);
				}
			} catch (Exception eException) {
				ccErrorLogger.logError(sCLASS_NAME, sMETHOD_NAME, eException);
			}
		}

		/// <summary>
		/// Runs on each Detail format but generates the subreport only while the cache is null,
		/// sizing it to the subreport control's width. A failed or non-ccBasicReport result leaves
		/// the control empty and is retried on the next format. This handler has no try/catch, so
		/// exceptions reach the report engine.
		/// </summary>
		private void Detail_Format( object sender, EventArgs eArgs ) {
			if (null == oChildCareReport) {
				oChildCareReport = _oTaxReportGenerator.GenerateTaxSubReport(acTaxReportDefinitions.CHILD_AND_DEPENDANTCARE_EXPENSE) as ccBasicReport;
				if (null != oChildCareReport) {
					oChildCareReport.PrintWidth = oSubReport1.Width;
					oSubReport1.Report = oChildCareReport;
				}
			}
		}

		Document INeatReport.Document {
			get {
				return Document;
			}
		}

		void INeatReport.Run() {
			base.Run();
		}

		void INeatReport.Run( bool a ) {
			base.Run(a);
		}

		#endregion Methods
	}
}
