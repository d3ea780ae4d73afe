/*
 * Fills a two-line tax form report on an ActiveReports layout, using descriptions from the tax
 * schedule list and totals from the ccTaxReportGenerator's grouped results. The constructor binds
 * controls by layout index and hooks ReportStart. At start, the handler sets up page sections
 * according to IsSubReport, then writes the descriptions, "$0.00" defaults and any matching group
 * totals.
 */
using System;
using System.Collections;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;

namespace com.elmeren.reporting.reports {
	internal class ccForm3903Report : ActiveReport , INeatReport {
		#region Member Variables

		private Detail Detail;
		private Label lblDateCriteria;
		private Label lblTitle;
		private readonly ccTaxReportGenerator _oTaxReportGenerator;
		private PageFooter PageFooter;
		private PageHeader PageHeader;
		private bool bIsSubReport;
		private TextBox tbxDescription1;
		private TextBox tbxDescription2;
		private TextBox tbxTotal1;
		private TextBox tbxTotal2;

		#endregion Member Variables

		#region Constructors

		public ccForm3903Report( ccTaxReportGenerator oReportManager ) {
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
		/// order.
		/// </summary>
		public void InitializeReport() {
			LoadLayout(this.GetType(), "com.elmeren.reporting.reports.ccForm3903Report.rpx");
			this.PageHeader = ((PageHeader)(this.Sections["PageHeader"]));
			this.Detail = ((Detail)(this.Sections["Detail"]));
			this.PageFooter = ((PageFooter)(this.Sections["PageFooter"]));
			this.lblTitle = ((Label)(this.PageHeader.Controls[0]));
			this.lblDateCriteria = ((Label)(this.PageHeader.Controls[1]));
			this.tbxDescription2 = ((TextBox)(this.Detail.Controls[2]));
			this.tbxDescription1 = ((TextBox)(this.Detail.Controls[3]));
			this.tbxTotal1 = ((TextBox)(this.Detail.Controls[4]));
			this.tbxTotal2 = ((TextBox)(this.Detail.Controls[5]));
			this.ReportStart += new EventHandler(this.ccForm3903Report_ReportStart);
		}

		/// <summary>
		/// Unlike the other forms' handlers, this one has no try/catch, so a failed list lookup or
		/// a value without "::" throws out of ReportStart.
		/// </summary>
		private void ccForm3903Report_ReportStart( object sender, EventArgs eArgs ) {
			if (!bIsSubReport) {
				this.PageHeader.Height = 0.75f;
				this.PageFooter.Height = 0.5f;

				// Standalone runs add a zero-height report header and fill the title labels.
				// Nested runs remove the page header and footer.
				Sections.InsertReportHF();
				Sections["ReportHeader"].Height = 0;

				lblTitle.Text = BasicReportGenerator.ReportTitle;
				lblDateCriteria.Text = BasicReportGenerator.DateCriteria;
			} else {
				Sections.Remove(this.PageHeader);
				Sections.Remove(this.PageFooter);
			}

			ccList oTaxList = ccObjectManager.getListManager().getList(enumObjectTypes.TaxScheduleId);

			// The text after the first "::" in each item value becomes the description, while the
			// group matching below compares against the full value.
			tbxDescription1.Text = oTaxList.GetItemById(-2481).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1];
			tbxDescription2.Text = oTaxList.GetItemById(-2482).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1];

			// Both totals default to "$0.00", so a line with no matching group still shows zero.
			for (int i = 1; i < 3; i++) {
				TextBox oTextBox = Detail.Controls["tbxTotal" + i] as TextBox;
				if (null != oTextBox) {
					oTextBox.Text = "$0.00";
				}
			}

			ccDataGrouping oDataGrouping = _oTaxReportGenerator.GroupedResults;
			// Each inner group whose title equals a line's full item value sets that line's total.
			// A later group with the same title overwrites an earlier one, and unmatched groups
			// are ignored.
			for (int i = 0; i < oDataGrouping.Groups.Count; i++) {
				ccDataGrouping oInnerDataGrouping = oDataGrouping.Groups[i] as ccDataGrouping;
				if (null != oInnerDataGrouping) {
					if (oInnerDataGrouping.GroupTitle.Equals(oTaxList.GetItemById(-2481).ItemValue)) {
						tbxTotal1.Text = "$" + oInnerDataGrouping.GetTotal("TotalAmount");
					}

					if (oInnerDataGrouping.GroupTitle.Equals(oTaxList.GetItemById(-2482).ItemValue)) {
						tbxTotal2.Text = "$" + oInnerDataGrouping.GetTotal("TotalAmount");
					}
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
