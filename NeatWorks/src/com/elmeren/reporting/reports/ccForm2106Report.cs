/*
 * Builds a tax form report on an ActiveReports layout loaded from an embedded .rpx resource,
 * reading its title, date text and grouped results from the ccTaxReportGenerator given to the
 * constructor. The constructor binds layout controls to fields and hooks ReportStart, so
 * IsSubReport has to be set before the report runs. At report start, the year parsed from the date
 * criteria text picks one of two layouts. Before 2006, a single embedded subreport is shown.
 * Otherwise, seven description and total lines are filled from tax schedule list items and
 * matching group totals.
 */
using System;
using System.Collections;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using MiraTro.Components.Logging;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;

namespace com.elmeren.reporting.reports {
	internal class ccForm2106Report : ActiveReport , INeatReport {
		#region Member Variables

		private const string sCLASS_NAME = "ccForm2106Report";
		private Detail Detail;
		private GroupHeader GroupHeader1;
		private Label lblDateCriteria;
		private Label lblDescription;
		private Label lblTitle;
		private Label lblTotal;
		/// <summary>
		/// Source of the title, date text and grouped results, and the factory for the pre-2006
		/// subreport.
		/// </summary>
		private readonly ccTaxReportGenerator _oTaxReportGenerator;
		private bool bIsSubReport;
		private SubReport oSubReport1;
		/// <summary>
		/// Cached so the pre-2006 subreport is generated and attached at most once, even if
		/// ReportStart runs again.
		/// </summary>
		private ccBasicReport oUnreimbursedReport;
		private PageFooter PageFooter;
		private PageHeader PageHeader;
		private TextBox tbxDescription1;
		private TextBox tbxDescription2;
		private TextBox tbxDescription3;
		private TextBox tbxDescription4;
		private TextBox tbxDescription5;
		private TextBox tbxDescription6;
		private TextBox tbxDescription7;
		private TextBox tbxLineNumbers1;
		private TextBox tbxTotal1;
		private TextBox tbxTotal2;
		private TextBox tbxTotal3;
		private TextBox tbxTotal4;
		private TextBox tbxTotal5;
		private TextBox tbxTotal6;
		private TextBox tbxTotal7;

		#endregion Member Variables

		#region Constructors

		/// <summary>
		/// The generator is stored before the layout loads, but it is only read later, by the
		/// properties and the ReportStart handler.
		/// </summary>
		public ccForm2106Report( ccTaxReportGenerator oReportManager ) {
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
		/// Controls are taken by their index within each section of the .rpx, so these casts depend
		/// on the layout's control order; reordering it either throws InvalidCastException or binds
		/// the wrong control. Line-number rows 2 to 7 get no field here and are looked up by name
		/// in ReportStart.
		/// </summary>
		public void InitializeReport() {
			LoadLayout(this.GetType(), "com.elmeren.reporting.reports.ccForm2106Report.rpx");
			this.PageHeader = ((PageHeader)(this.Sections["PageHeader"]));
			this.GroupHeader1 = ((GroupHeader)(this.Sections["GroupHeader1"]));
			this.Detail = ((Detail)(this.Sections["Detail"]));
			this.PageFooter = ((PageFooter)(this.Sections["PageFooter"]));
			this.lblTitle = ((Label)(this.PageHeader.Controls[0]));
			this.lblDateCriteria = ((Label)(this.PageHeader.Controls[1]));
			this.lblDescription = ((Label)(this.GroupHeader1.Controls[1]));
			this.lblTotal = ((Label)(this.GroupHeader1.Controls[3]));
			this.tbxLineNumbers1 = ((TextBox)(this.Detail.Controls[0]));
			this.oSubReport1 = ((SubReport)(this.Detail.Controls[1]));
			this.tbxDescription2 = ((TextBox)(this.Detail.Controls[3]));
			this.tbxDescription3 = ((TextBox)(this.Detail.Controls[5]));
			this.tbxDescription4 = ((TextBox)(this.Detail.Controls[7]));
			this.tbxDescription5 = ((TextBox)(this.Detail.Controls[9]));
			this.tbxDescription6 = ((TextBox)(this.Detail.Controls[11]));
			this.tbxDescription1 = ((TextBox)(this.Detail.Controls[12]));
			this.tbxTotal1 = ((TextBox)(this.Detail.Controls[13]));
			this.tbxTotal2 = ((TextBox)(this.Detail.Controls[14]));
			this.tbxTotal3 = ((TextBox)(this.Detail.Controls[15]));
			this.tbxTotal4 = ((TextBox)(this.Detail.Controls[16]));
			this.tbxTotal5 = ((TextBox)(this.Detail.Controls[17]));
			this.tbxTotal6 = ((TextBox)(this.Detail.Controls[18]));
			this.tbxDescription7 = ((TextBox)(this.Detail.Controls[20]));
			this.tbxTotal7 = ((TextBox)(this.Detail.Controls[21]));
			this.ReportStart += new EventHandler(this.ccForm2106Report_reportStart);
		}

		private void ccForm2106Report_reportStart( object sender, EventArgs eArgs ) {
			const string sMETHOD_NAME = "ccForm2106Report_reportStart()";

			try {
				// A standalone report keeps its page header and footer. When nested, it drops them
				// so it contributes no page sections to its host.
				if (!bIsSubReport) {
					this.PageHeader.Height = 0.75f;
					this.PageFooter.Height = 0.5f;

					// InsertReportHF adds report header and footer sections; the header's height
					// is zeroed so it takes no space.
					Sections.InsertReportHF();
					Sections["ReportHeader"].Height = 0;

					lblTitle.Text = BasicReportGenerator.ReportTitle;
					lblDateCriteria.Text = BasicReportGenerator.DateCriteria;
				} else {
					Sections.Remove(this.PageHeader);
					Sections.Remove(this.PageFooter);
				}

				// The year is the text after the first " of ", minus trailing dots. For example,
				// "Expenses for the year of 2005." gives "2005." and then "2005". If " of " is
				// missing, the [1] index throws and the catch below ends the setup.
				string sDateCriteria = DateCriteriaText.Split(new string[] { " of " }, StringSplitOptions.None)[1];
				sDateCriteria = sDateCriteria.TrimEnd(".".ToCharArray());

				// A year below 2006, such as 2005, takes the older single-subreport layout. A
				// non-numeric year makes int.Parse throw, which is logged by the catch.
				if (int.Parse(sDateCriteria) < 2006) {
					this.Detail.Height = 0.975f;
					this.lblTotal.Visible = false;
					this.lblDescription.Width = 5.063f;
					this.tbxDescription1.Visible = false;
					this.tbxTotal1.Visible = false;

					// Rows 2 to 7 are found by their control names in the layout, not by field.
					// Row 1's line number stays visible.
					for (int i = 2; i < 8; i++) {
						Detail.Controls["tbxLineNumbers" + i].Visible = false;
						Detail.Controls["tbxDescription" + i].Visible = false;
						Detail.Controls["tbxTotal" + i].Visible = false;
					}

					if (null == oUnreimbursedReport) {
						// A null result, or one that is not a ccBasicReport, leaves the subreport
						// control empty; the cache stays null, so the next ReportStart tries
						// again.
						oUnreimbursedReport = _oTaxReportGenerator.GenerateTaxSubReport(-2387) as ccBasicReport;
						if (null != oUnreimbursedReport) {
							oUnreimbursedReport.PrintWidth = oSubReport1.Width;
							oSubReport1.Report = oUnreimbursedReport;
						}
					}
				} else {
					tbxLineNumbers1.Text = "1";
					oSubReport1.Visible = false;
					ccList oTaxList = ccObjectManager.getListManager().getList(enumObjectTypes.TaxScheduleId);

					// Each description is the text after the first "::" in the list item's value.
					// The group matching below compares against the full value, including the part
					// before "::". A value without "::" makes the [1] index throw.
					tbxDescription1.Text = oTaxList.GetItemById(-2469).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1];
					tbxDescription2.Text = oTaxList.GetItemById(-2471).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1];
					tbxDescription3.Text = oTaxList.GetItemById(-2470).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1];
					tbxDescription4.Text = "Home Office, Special Clothing, Job Seeking, Education & Other Expenses";
					tbxDescription5.Text = oTaxList.GetItemById(-2473).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1];
					tbxDescription6.Text = oTaxList.GetItemById(-2474).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1];
					tbxDescription7.Text = oTaxList.GetItemById(-2475).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1];

					// Every total starts at "$0.00", so a line with no matching group still shows
					// a zero amount.
					for (int i = 1; i < 8; i++) {
						TextBox oTextBox = Detail.Controls["tbxTotal" + i] as TextBox;
						if (null != oTextBox) {
							oTextBox.Text = "$0.00";
						}
					}

					decimal decHomeOfficeTotal = 0;
					ccDataGrouping oDataGrouping = _oTaxReportGenerator.GroupedResults;
					// Each inner group is checked against every line's list item. A group matching
					// none is ignored, and a later group with the same title overwrites an earlier
					// line total.
					for (int i = 0; i < oDataGrouping.Groups.Count; i++) {
						ccDataGrouping oInnerDataGrouping = oDataGrouping.Groups[i] as ccDataGrouping;
						if (null != oInnerDataGrouping) {
							if (oInnerDataGrouping.GroupTitle.Equals(oTaxList.GetItemById(-2469).ItemValue)) {
								tbxTotal1.Text = "$" + oInnerDataGrouping.GetTotal("TotalAmount");
							}

							if (oInnerDataGrouping.GroupTitle.Equals(oTaxList.GetItemById(-2471).ItemValue)) {
								tbxTotal2.Text = "$" + oInnerDataGrouping.GetTotal("TotalAmount");
							}

							if (oInnerDataGrouping.GroupTitle.Equals(oTaxList.GetItemById(-2470).ItemValue)) {
								tbxTotal3.Text = "$" + oInnerDataGrouping.GetTotal("TotalAmount");
							}

							if (oInnerDataGrouping.GroupTitle.Equals(oTaxList.GetItemById(-2468).ItemValue) ||
								  oInnerDataGrouping.GroupTitle.Equals(oTaxList.GetItemById(-2472).ItemValue) ||
								  oInnerDataGrouping.GroupTitle.Equals(oTaxList.GetItemById(-2476).ItemValue) ||
								  oInnerDataGrouping.GroupTitle.Equals(oTaxList.GetItemById(-2477).ItemValue) ||
								  oInnerDataGrouping.GroupTitle.Equals(oTaxList.GetItemById(-2478).ItemValue)
							) {
								decHomeOfficeTotal += oInnerDataGrouping.GetTotal("TotalAmount");
							}

							if (oInnerDataGrouping.GroupTitle.Equals(oTaxList.GetItemById(-2473).ItemValue)) {
								tbxTotal5.Text = "$" + oInnerDataGrouping.GetTotal("TotalAmount");
							}

							if (oInnerDataGrouping.GroupTitle.Equals(oTaxList.GetItemById(-2474).ItemValue)) {
								tbxTotal6.Text = "$" + oInnerDataGrouping.GetTotal("TotalAmount");
							}

							if (oInnerDataGrouping.GroupTitle.Equals(oTaxList.GetItemById(-2475).ItemValue)) {
								tbxTotal7.Text = "$" + oInnerDataGrouping.GetTotal("TotalAmount");
							}
						}
					}

					if (decHomeOfficeTotal != 0) {
						tbxTotal4.Text = "$" + decHomeOfficeTotal;
					}
				}
			} catch (Exception eException) {
				// Errors are logged and swallowed, so the report still runs with whatever fields
				// were set before the failure.
				ccErrorLogger.logError(sCLASS_NAME, sMETHOD_NAME, eException);
			}
		}

		/// <summary>
		/// These explicit INeatReport members only forward to the ActiveReport base members.
		/// </summary>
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
