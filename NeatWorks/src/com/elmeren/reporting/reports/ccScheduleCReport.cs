/*
 * Builds a Schedule C style tax report on an ActiveReports layout and fills its labels,
 * description boxes and totals from a ccTaxReportGenerator supplied at construction. The
 * constructor stores the generator and calls InitializeReport, which loads the embedded layout,
 * binds fields to section controls by position and hooks the report-start handler. When the report
 * runs, that handler reads a year from the generator's date criteria text and picks one of two
 * layouts. Before 2006 it shows three lines plus two generated sub-reports; from 2006 on it hides
 * the sub-reports, shifts rows up and fills up to thirty description and total lines. Descriptions
 * come from the TaxScheduleId list, and totals come from the generator's grouped results, matched
 * by group title.
 */
using System;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using MiraTro.Components.Logging;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.exceptions;
using com.elmeren.utilities.interfaces;

namespace com.elmeren.reporting.reports
{
    /// <summary>
    /// Summary description for ccScheduleCReport.
    /// </summary>
    internal class ccScheduleCReport : ActiveReport, INeatReport
    {
        #region constants
        /// <summary>
        /// Passed to the error logger, together with the method name, when the report-start handler
        /// catches an exception.
        /// </summary>
        private const string sCLASS_NAME = "ccScheduleCReport";
        #endregion

        #region member data
        /// <summary>
        /// Read only by the report-start handler. When true, the page header and footer are removed
        /// and grouped data is not generated here, so it has to be set before the report runs.
        /// </summary>
        private bool bIsSubReport = false;
        #region UI fields

        /// <summary>
        /// The section and control fields below are not created in code. InitializeReport casts
        /// them out of the loaded layout, so they stay null until that call completes.
        /// </summary>
        private Detail Detail;
        private GroupHeader GroupHeader1;
        private Label lblDateCriteria;
        private Label lblDescription;
        private Label lblTitle;
        private Label lblTotal;
        /// <summary>
        /// Sub-report generated for the BusinessExpenses2005 schedule id and placed in oSubReport1.
        /// It is cached per instance, because the handler only generates it while this field is
        /// null.
        /// </summary>
        private ccBasicReport oBusinessExpensesReport;
        /// <summary>
        /// Supplies the title, the date criteria, the grouped results and the sub-reports. It is
        /// assigned once in the constructor and never replaced.
        /// </summary>
        private readonly ccTaxReportGenerator _oTaxReportGenerator;
        private SubReport oSubReport1;
        private SubReport oSubReport2;
        /// <summary>
        /// Sub-report generated for the OtherExpenses2005 schedule id and placed in oSubReport2.
        /// Like the business expenses sub-report, it is only built while this field is null.
        /// </summary>
        private ccBasicReport oVehicleReport;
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
        private TextBox tbxDescription17;
        private TextBox tbxDescription18;
        private TextBox tbxDescription19;
        private TextBox tbxDescription1Total;
        private TextBox tbxDescription2;
        private TextBox tbxDescription20;
        private TextBox tbxDescription21;
        private TextBox tbxDescription22;
        private TextBox tbxDescription23;
        private TextBox tbxDescription24;
        private TextBox tbxDescription25;
        private TextBox tbxDescription26;
        private TextBox tbxDescription27;
        private TextBox tbxDescription28;
        private TextBox tbxDescription29;
        private TextBox tbxDescription3;
        private TextBox tbxDescription30;
        private TextBox tbxDescription4;
        private TextBox tbxDescription5;
        private TextBox tbxDescription6;
        private TextBox tbxDescription7;
        private TextBox tbxDescription8;
        private TextBox tbxDescription9;
        private TextBox tbxLineNumbers1;
        private TextBox tbxLineNumbers1Total;
        private TextBox tbxLineNumbers2;
        private TextBox tbxLineNumbers3;
        private TextBox tbxTotal1;
        private TextBox tbxTotal10;
        private TextBox tbxTotal11;
        private TextBox tbxTotal12;
        private TextBox tbxTotal13;
        private TextBox tbxTotal14;
        private TextBox tbxTotal15;
        private TextBox tbxTotal16;
        private TextBox tbxTotal17;
        private TextBox tbxTotal18;
        private TextBox tbxTotal19;
        private TextBox tbxTotal2;
        private TextBox tbxTotal20;
        private TextBox tbxTotal21;
        private TextBox tbxTotal22;
        private TextBox tbxTotal23;
        private TextBox tbxTotal24;
        private TextBox tbxTotal25;
        private TextBox tbxTotal26;
        private TextBox tbxTotal27;
        private TextBox tbxTotal28;
        private TextBox tbxTotal29;
        private TextBox tbxTotal3;
        private TextBox tbxTotal30;
        private TextBox tbxTotal4;
        private TextBox tbxTotal5;
        private TextBox tbxTotal6;
        private TextBox tbxTotal7;
        private TextBox tbxTotal8;
        private TextBox tbxTotal9;
        #endregion
        #endregion

        #region constructor

        public ccScheduleCReport(ccTaxReportGenerator oReportManager)
        {
            // Only stores the generator. Nothing reads it until the properties or the report-start
            // handler run, so no report data is produced during construction.
            _oTaxReportGenerator = oReportManager;
            
            // required by designer support
            InitializeReport();
        }

        #endregion

        #region accessor/mutator methods
        /// <summary>
        /// Method to retrieve report title.
        /// </summary>
        /// <returns>: report title - String.</returns>
        public string Title
        {
            // Reads through to the generator each time, so a title changed on the generator after
            // construction is still picked up.
            get { return (_oTaxReportGenerator.ReportTitle); }
        }

        /// <summary>
        /// Method to retrieve date criteria text.
        /// </summary>
        /// <returns>: date criteria text - String.</returns>
        public string DateCriteriaText
        {
            // The report-start handler parses the year out of this text, so its shape decides
            // which layout is used and whether the handler completes.
            get { return (_oTaxReportGenerator.DateCriteria); }
        }

        /// <summary>
        /// Method to retrieve all of the records organize into sub-categories.
        /// </summary>
        /// <returns>: statement data records - ArrayList.</returns>
        public System.Collections.ArrayList Records
        {
            // Reads the generator's current GroupedResults. In a top-level run those results are
            // rebuilt at report start by GenerateGroupedReportData, so reading this earlier may
            // give older data.
            get { return (_oTaxReportGenerator.GroupedResults.Records); }
        }

        /// <summary>
        /// Method to retrieve report's generator.
        /// </summary>
        /// <returns>: report's generator - ccBasicReportGenerator.</returns>
        public ccBasicReportGenerator BasicReportGenerator
        {
            // Returns the same tax generator typed as its base class. The handler uses it for the
            // title and date criteria labels.
            get { return (_oTaxReportGenerator); }
        }

        /// <summary>
        /// Method to retrieve flag indicating if this is a sub-report - Boolean.
        /// </summary>
        /// <returns>: flag indicating if this is a sub-report - Boolean.</returns>
        public bool IsSubReport
        {
            get { return (bIsSubReport); }
            // Has no side effects of its own. The handler reads the flag once when the report
            // starts, so setting it after that has no effect on the current run.
            set 
            { 
                bIsSubReport = value;
            }
        }
        #endregion
        
        #region public void InitializeReport()
        /// <summary>
        /// Called once from the constructor. Calling it again would load the layout again and
        /// attach the report-start handler a second time.
        /// </summary>
        public void InitializeReport()
        {
            // Loads the layout resource that is embedded in this type's assembly under the given
            // name. Every binding below depends on that layout's section names and control order.
            LoadLayout(this.GetType() , "com.elmeren.reporting.reports.ccScheduleCReport.rpx");

            // Sections are looked up by the names used in the layout, so renaming a section there
            // breaks these bindings.
            this.PageHeader = ((DataDynamics.ActiveReports.PageHeader)(this.Sections["PageHeader"]));
            this.GroupHeader1 = ((DataDynamics.ActiveReports.GroupHeader)(this.Sections["GroupHeader1"]));
            this.Detail = ((DataDynamics.ActiveReports.Detail)(this.Sections["Detail"]));
            this.PageFooter = ((DataDynamics.ActiveReports.PageFooter)(this.Sections["PageFooter"]));

            // Assign report controls
            this.lblTitle = ((DataDynamics.ActiveReports.Label)(this.PageHeader.Controls[0]));
            // Controls are bound by their index within each section. GroupHeader1 indices 0 and 1
            // are not kept in fields.
            this.lblDateCriteria = ((DataDynamics.ActiveReports.Label)(this.PageHeader.Controls[1]));
            // The handler hides lblTotal and resizes lblDescription for the pre-2006 layout, so
            // these two header controls must keep these positions.
            this.lblDescription = ((DataDynamics.ActiveReports.Label)(this.GroupHeader1.Controls[2]));
            this.lblTotal = ((DataDynamics.ActiveReports.Label)(this.GroupHeader1.Controls[3]));
            // Detail controls are bound strictly by index, so the order in the layout must match
            // these casts. A control of another type at an index makes the cast throw inside the
            // constructor.
            this.tbxLineNumbers1 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[0]));
            this.tbxDescription1 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[1]));
            this.tbxLineNumbers2 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[2]));
            this.tbxDescription2 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[3]));
            this.tbxLineNumbers3 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[4]));
            this.tbxDescription3 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[5]));
            this.tbxLineNumbers1Total = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[6]));
            // These two containers receive the generated sub-reports in the pre-2006 layout and
            // are hidden from 2006 on.
            this.oSubReport1 = ((DataDynamics.ActiveReports.SubReport)(this.Detail.Controls[7]));
            this.oSubReport2 = ((DataDynamics.ActiveReports.SubReport)(this.Detail.Controls[8]));
            this.tbxTotal2 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[9]));
            this.tbxDescription1Total = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[10]));
            this.tbxTotal1 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[11]));
            // From here on, every third index (12, 15, 18 up to 87, and 91) is not kept in a
            // field. The handler reaches tbxLineNumbers4 through tbxLineNumbers30 by name through
            // Detail.Controls instead.
            this.tbxDescription4 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[13]));
            this.tbxTotal4 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[14]));
            this.tbxDescription5 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[16]));
            this.tbxTotal5 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[17]));
            this.tbxDescription6 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[19]));
            this.tbxTotal6 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[20]));
            this.tbxDescription7 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[22]));
            this.tbxTotal7 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[23]));
            this.tbxDescription8 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[25]));
            this.tbxTotal8 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[26]));
            this.tbxDescription9 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[28]));
            this.tbxTotal9 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[29]));
            this.tbxDescription10 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[31]));
            this.tbxTotal10 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[32]));
            this.tbxDescription11 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[34]));
            this.tbxTotal11 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[35]));
            this.tbxDescription12 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[37]));
            this.tbxTotal12 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[38]));
            this.tbxDescription13 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[40]));
            this.tbxTotal13 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[41]));
            this.tbxDescription14 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[43]));
            this.tbxTotal14 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[44]));
            this.tbxDescription15 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[46]));
            this.tbxTotal15 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[47]));
            this.tbxDescription16 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[49]));
            this.tbxTotal16 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[50]));
            this.tbxDescription17 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[52]));
            this.tbxTotal17 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[53]));
            this.tbxDescription18 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[55]));
            this.tbxTotal18 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[56]));
            this.tbxDescription19 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[58]));
            this.tbxTotal19 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[59]));
            this.tbxDescription20 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[61]));
            this.tbxTotal20 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[62]));
            this.tbxDescription21 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[64]));
            this.tbxTotal21 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[65]));
            this.tbxDescription22 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[67]));
            this.tbxTotal22 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[68]));
            this.tbxDescription23 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[70]));
            this.tbxTotal23 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[71]));
            this.tbxDescription24 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[73]));
            this.tbxTotal24 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[74]));
            this.tbxDescription25 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[76]));
            this.tbxTotal25 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[77]));
            this.tbxDescription26 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[79]));
            this.tbxTotal26 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[80]));
            this.tbxDescription27 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[82]));
            this.tbxTotal27 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[83]));
            this.tbxDescription28 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[85]));
            this.tbxTotal28 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[86]));
            this.tbxDescription29 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[88]));
            this.tbxTotal29 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[89]));
            // tbxTotal3 sits at index 90, outside the pattern of the other description and total
            // pairs. A layout edit that reorders Detail controls has to keep it at that position.
            this.tbxTotal3 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[90]));
            this.tbxDescription30 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[92]));
            this.tbxTotal30 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[93]));

            // Register event handlers
            ReportStart += ccScheduleCReport_reportStart;
        }
        #endregion

        #region private event handlers

        /// <summary>
        /// Runs when the report starts and does all data-dependent work. It adjusts sections for
        /// top-level or sub-report use, chooses the layout from the parsed year, sets the
        /// description texts, and writes the totals from the grouped results.
        /// </summary>
        private void ccScheduleCReport_reportStart(object sender, EventArgs eArgs)
        {
            // Paired with sCLASS_NAME in the error log entry.
            const string sMETHOD_NAME = "ccScheduleCReport_reportStart()";

            // Any exception here is logged and swallowed, so the handler returns normally.
            // Controls set before the failure keep their new values, and later ones keep their
            // layout defaults. This includes date text without ' of ' or with a non-numeric year.
            try
            {
                // A top-level report sets its header and footer heights, adds report header and
                // footer sections, and fills the title labels before building the grouped data.
                if (!bIsSubReport)
                {
                    this.PageHeader.Height = 0.75f;
                    this.PageFooter.Height = 0.5f;
                    // InsertReportHF adds report header and footer sections, and the header is
                    // then collapsed to zero height.
                    Sections.InsertReportHF();
                    Sections["ReportHeader"].Height = 0;
                    lblTitle.Text = BasicReportGenerator.ReportTitle;
                    lblDateCriteria.Text = BasicReportGenerator.DateCriteria;

                    // Builds the grouped results that both layout branches read below, so it must
                    // run before the totals loops. In sub-report mode this call is skipped and
                    // GroupedResults is used as it already stands.
                    _oTaxReportGenerator.GenerateGroupedReportData();
                }
                else
                {
                    // When embedded in a host report, the page sections are removed so only the
                    // group header and detail print.
                    Sections.Remove(PageHeader);
                    Sections.Remove(PageFooter);
                }

                // check year
                String sDate = DateCriteriaText.Split(new[] { " of " }, StringSplitOptions.None)[1];
                // The year is the text after the first ' of ' with trailing periods trimmed. For
                // 'Year of 2005.', Split gives ['Year', '2005.'], TrimEnd leaves '2005' and
                // Int32.Parse returns 2005. With a second ' of ', only the segment between the
                // first two is used.
                sDate = sDate.TrimEnd(".".ToCharArray());
                int iYear = Int32.Parse(sDate);

                // modify schedule c to fit mormat based upon year
                if (iYear < 2006)
                {
                    // Years below 2006 take the older layout. It sets a fixed detail height, hides
                    // the header total label, widens the description label and hides the third
                    // total.
                    this.Detail.Height = 2.842f;
                    this.lblTotal.Visible = false;
                    this.lblDescription.Width = 5.063f;
                    this.tbxTotal3.Visible = false;

                    // Hides rows 4 through 30 by control name, three controls per row, so 81
                    // controls in all. Only rows 1 to 3 and the sub-reports remain visible.
                    for (int i = 4; i < 31; i++)
                    {
                        this.Detail.Controls["tbxLineNumbers" + i].Visible = false;
                        this.Detail.Controls["tbxDescription" + i].Visible = false;
                        this.Detail.Controls["tbxTotal" + i].Visible = false;
                    }

                    // The sub-report is generated at most once. If GenerateTaxSubReport returns
                    // null or something that is not a ccBasicReport, the 'as' cast yields null and
                    // the container is left without a report. A later report start then tries
                    // again.
                    if (oBusinessExpensesReport == null)
                    {
                        oBusinessExpensesReport =
                            _oTaxReportGenerator.GenerateTaxSubReport((int) enumTaxScheduleId.BusinessExpenses2005) as
                            ccBasicReport;

                        if (oBusinessExpensesReport != null)
                        {
                            // The sub-report's print width is matched to its container's width
                            // before it is attached.
                            oBusinessExpensesReport.PrintWidth = oSubReport1.Width;
                            oSubReport1.Report = oBusinessExpensesReport;
                        }
                    }

                    if (oVehicleReport == null)
                    {
                        oVehicleReport =
                            _oTaxReportGenerator.GenerateTaxSubReport((int)enumTaxScheduleId.OtherExpenses2005) as
                            ccBasicReport;

                        if (oVehicleReport != null)
                        {
                            oVehicleReport.PrintWidth = oSubReport2.Width;
                            oSubReport2.Report = oVehicleReport;
                        }
                    }

                    // The TaxScheduleId list supplies both the description texts and the group
                    // titles that totals are matched against.
                    ccList oList = ccObjectManager.getListManager().getList(enumObjectTypes.TaxScheduleId);

                    // Takes the text after the first '::' and keeps its first non-empty piece
                    // around the '(year 2005 only) ' marker. 'A::B(year 2005 only) C' gives
                    // 'B(year 2005 only) C', then ['B', 'C'], then 'B'. 'A::(year 2005 only) C'
                    // drops the empty piece and yields 'C'.
                    tbxDescription1.Text = oList.GetItemById((int)enumTaxScheduleId.BusinessExpenses2005).ItemValue.Split(new[] { "::" }, StringSplitOptions.None)[1].Split(
                        new[] { "(year 2005 only) " }, StringSplitOptions.RemoveEmptyEntries)[0];

                    tbxDescription2.Text = oList.GetItemById((int)enumTaxScheduleId.VehicleExpenses2005).ItemValue.Split(new[] { "::" }, StringSplitOptions.None)[1].Split(
                        new[] { "(year 2005 only) " }, StringSplitOptions.RemoveEmptyEntries)[0];

                    // The third description is only cut at '::'. No year marker is removed, and
                    // its total box is already hidden.
                    tbxDescription3.Text = oList.GetItemById((int)enumTaxScheduleId.OtherExpenses2005).ItemValue.Split(new[] { "::" }, StringSplitOptions.None)[1];

                    // These defaults stay when no group title matches the corresponding item.
                    tbxTotal1.Text = "$0.00";
                    tbxTotal2.Text = "$0.00";

                    ccDataGrouping rootGroup = _oTaxReportGenerator.GroupedResults;

                    // Each group's title is compared with the full ItemValue, including the part
                    // before '::', while the descriptions show only the part after it. If several
                    // groups match, the last one wins. The total is appended with ToString rather
                    // than a currency format, so a total held as 1234.5 prints as '$1234.5'.
                    for (int i = 0; i < rootGroup.Groups.Count; i++)
                    {
                        // Entries that are not ccDataGrouping are skipped by the 'as' cast.
                        ccDataGrouping oGroup = rootGroup.Groups[i] as ccDataGrouping;

                        if (oGroup != null)
                        {
                            // Only the first two items' totals are shown here. The
                            // OtherExpenses2005 amounts appear through oSubReport2 instead.
                            if (oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.BusinessExpenses2005).ItemValue))
                            {
                                tbxTotal1.Text = "$" + oGroup.GetTotal("TotalAmount").ToString();
                            }

                            if (oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.VehicleExpenses2005).ItemValue))
                            {
                                tbxTotal2.Text = "$" + oGroup.GetTotal("TotalAmount").ToString();
                            }
                        }
                    }
                }
                else
                {
                    // adjust section height 
                    this.Detail.Height = this.Detail.Height - 2.828f;

                    // From 2006 on, the detail section shrinks by 2.828, the same offset that rows
                    // 4 to 30 are moved up by below. This closes the space used by the sub-reports
                    // and the row-1 total line. Row 1 is narrowed and aligned with its total.
                    tbxLineNumbers1.Text = "1";
                    this.tbxDescription1.Width = 3.844f;
                    this.tbxTotal1.Top = 0.031f;

                    tbxLineNumbers2.Text = "2";
                    this.tbxLineNumbers2.Top = 0.284f;
                    this.tbxDescription2.Top = 0.284f;
                    this.tbxTotal2.Top = 0.284f;

                    // Rows 1 to 3 are repositioned roughly a quarter step apart (0.031, 0.284,
                    // 0.534). They are numbered 1, 2 and 6, and row 3 takes line number 6.
                    tbxLineNumbers3.Text = "6";
                    this.tbxLineNumbers3.Top = 0.534f;
                    this.tbxDescription3.Top = 0.534f;
                    this.tbxTotal3.Top = 0.534f;

                    for (int i = 4; i < 31; i++)
                    {
                        // Every row from 4 to 30 moves up by the same 2.828, so rows keep their
                        // spacing relative to each other and stay inside the reduced section
                        // height.
                        this.Detail.Controls["tbxLineNumbers" + i].Top -= 2.828f;
                        this.Detail.Controls["tbxDescription" + i].Top -= 2.828f;
                        this.Detail.Controls["tbxTotal" + i].Top -= 2.828f;
                    }

                    // The sub-report containers and the row-1 total line are not used in this
                    // layout. The sub-report fields stay null unless an earlier pre-2006 start on
                    // this instance created them.
                    this.oSubReport1.Visible = false;
                    this.tbxLineNumbers1Total.Visible = false;
                    this.tbxDescription1Total.Visible = false;

                    this.oSubReport2.Visible = false;

                    // Looked up again here because each branch keeps its own local list.
                    ccList oList = ccObjectManager.getListManager().getList(enumObjectTypes.TaxScheduleId);

                    // retrieve sub-report descriptions
                    tbxDescription1.Text = oList.GetItemById((int)enumTaxScheduleId.NetProfitLossBusinessUsingCashBasis).ItemValue.Split(new[] { "::" }, StringSplitOptions.None)[1];
                    // Each description is the text after the first '::' of its schedule item. An
                    // item value without '::' makes the [1] index throw, which ends the handler
                    // through the catch and leaves later rows with their layout text.
                    tbxDescription2.Text = oList.GetItemById((int)enumTaxScheduleId.MethodOfAccountingCashx).ItemValue.Split(new[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription3.Text = oList.GetItemById((int)enumTaxScheduleId.MethodOfAccountingAccrual).ItemValue.Split(new[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription4.Text = oList.GetItemById((int)enumTaxScheduleId.SalesServicesAndOtherIncome).ItemValue.Split(new[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription5.Text = oList.GetItemById((int)enumTaxScheduleId.OtherExpenses2005).ItemValue.Split(new[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription6.Text = oList.GetItemById((int)enumTaxScheduleId.ExpensesForBusinessUseOfHome).ItemValue.Split(new[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription7.Text = oList.GetItemById((int)enumTaxScheduleId.AmortizationSection).ItemValue.Split(new[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription8.Text = oList.GetItemById((int)enumTaxScheduleId.VehicleExpenses2006).ItemValue.Split(new[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription9.Text = oList.GetItemById((int)enumTaxScheduleId.AmortizationSection2006).ItemValue.Split(new[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription10.Text = oList.GetItemById((int)enumTaxScheduleId.PartIIIOfLine13).ItemValue.Split(new[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription11.Text = oList.GetItemById((int)enumTaxScheduleId.PartIVOfLine13).ItemValue.Split(new[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription12.Text = oList.GetItemById((int)enumTaxScheduleId.PartVOfLine13).ItemValue.Split(new[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription13.Text = oList.GetItemById((int)enumTaxScheduleId.SalaryAndBenefitsClaimedOnForm8844).ItemValue.Split(new[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription14.Text = oList.GetItemById((int)enumTaxScheduleId.PartVIOfLine48).ItemValue.Split(new[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription15.Text = oList.GetItemById((int)enumTaxScheduleId.PartIOfLine49).ItemValue.Split(new[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription16.Text = oList.GetItemById((int)enumTaxScheduleId.PartVIIISection).ItemValue.Split(new[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription17.Text = oList.GetItemById((int)enumTaxScheduleId.PartIXSection).ItemValue.Split(new[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription18.Text = oList.GetItemById((int)enumTaxScheduleId.CompleteProductionCostsSection).ItemValue.Split(new[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription19.Text = oList.GetItemById((int)enumTaxScheduleId.PartV2006Section).ItemValue.Split(new[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription20.Text = oList.GetItemById((int)enumTaxScheduleId.PartVI2006Section).ItemValue.Split(new[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription21.Text = oList.GetItemById((int)enumTaxScheduleId.PartIOfNetProfitOrLossSection).ItemValue.Split(new[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription22.Text = oList.GetItemById((int)enumTaxScheduleId.PartVOfNetProfitOrLossSection).ItemValue.Split(new[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription23.Text = oList.GetItemById((int)enumTaxScheduleId.BusinessExpensesForPart23).ItemValue.Split(new[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription24.Text = oList.GetItemById((int)enumTaxScheduleId.EstimatedTaxFor2006).ItemValue.Split(new[] { "::" }, StringSplitOptions.None)[1];
                    // Rows 25 and 30 get fixed wording because their totals sum several schedule
                    // items rather than mirroring a single one.
                    tbxDescription25.Text = "Bad Debts from Sales/Services & Other Business Expenses";
                    tbxDescription30.Text = "Expenses for Business Use of Your Home (Refer to Form 8829)";
                    tbxDescription26.Text = oList.GetItemById((int)enumTaxScheduleId.DepreciationAndSection179Deduction).ItemValue.Split(new[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription27.Text = oList.GetItemById((int)enumTaxScheduleId.PartIOfForm4562).ItemValue.Split(new[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription28.Text = oList.GetItemById((int)enumTaxScheduleId.InformationOnYourVehicle).ItemValue.Split(new[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription29.Text = oList.GetItemById((int)enumTaxScheduleId.PartIIOfForm4562).ItemValue.Split(new[] { "::" }, StringSplitOptions.None)[1];
                    
                    // initialize total fields
                    for (int i = 1; i < 31; i++)
                    {
                        // All thirty totals are reset to '$0.00' before matching, so rows with no
                        // matching group still show an amount. The 'as' cast skips any named
                        // control that is not a TextBox.
                        TextBox oTextBox = this.Detail.Controls["tbxTotal" + i] as TextBox;

                        if (oTextBox != null)
                        {
                            oTextBox.Text = "$0.00";
                        }
                    }

                    // Running sums for rows 25 and 30, which combine several groups instead of
                    // taking one group's total.
                    decimal mBusinessUsePortion = 0;
                    decimal mHomeExpenses = 0;
                    ccDataGrouping rootGroup = _oTaxReportGenerator.GroupedResults;

                    // Each group is checked against every schedule item independently, so one
                    // group can feed more than one row if its title equals several items' values.
                    // ItemValue is looked up again for every comparison.
                    for (int i = 0; i < rootGroup.Groups.Count; i++)
                    {
                        ccDataGrouping oGroup = rootGroup.Groups[i] as ccDataGrouping;

                        if (oGroup != null)
                        {
                            if (oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.NetProfitLossBusinessUsingCashBasis).ItemValue))
                            {
                                tbxTotal1.Text = "$" + oGroup.GetTotal("TotalAmount").ToString();
                            }

                            if (oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.MethodOfAccountingCashx).ItemValue))
                            {
                                tbxTotal2.Text = "$" + oGroup.GetTotal("TotalAmount").ToString();
                            }

                            if (oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.MethodOfAccountingAccrual).ItemValue))
                            {
                                tbxTotal3.Text = "$" + oGroup.GetTotal("TotalAmount").ToString();
                            }

                            if (oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.SalesServicesAndOtherIncome).ItemValue))
                            {
                                tbxTotal4.Text = "$" + oGroup.GetTotal("TotalAmount").ToString();
                            }

                            if (oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.OtherExpenses2005).ItemValue))
                            {
                                tbxTotal5.Text = "$" + oGroup.GetTotal("TotalAmount").ToString();
                            }

                            if (oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.ExpensesForBusinessUseOfHome).ItemValue))
                            {
                                tbxTotal6.Text = "$" + oGroup.GetTotal("TotalAmount").ToString();
                            }

                            if (oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.AmortizationSection).ItemValue))
                            {
                                tbxTotal7.Text = "$" + oGroup.GetTotal("TotalAmount").ToString();
                            }

                            if (oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.VehicleExpenses2006).ItemValue))
                            {
                                tbxTotal8.Text = "$" + oGroup.GetTotal("TotalAmount").ToString();
                            }

                            if (oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.AmortizationSection2006).ItemValue))
                            {
                                tbxTotal9.Text = "$" + oGroup.GetTotal("TotalAmount").ToString();
                            }

                            if (oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.PartIIIOfLine13).ItemValue))
                            {
                                tbxTotal10.Text = "$" + oGroup.GetTotal("TotalAmount").ToString();
                            }

                            if (oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.PartIVOfLine13).ItemValue))
                            {
                                tbxTotal11.Text = "$" + oGroup.GetTotal("TotalAmount").ToString();
                            }

                            if (oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.PartVOfLine13).ItemValue))
                            {
                                tbxTotal12.Text = "$" + oGroup.GetTotal("TotalAmount").ToString();
                            }

                            if (oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.SalaryAndBenefitsClaimedOnForm8844).ItemValue))
                            {
                                tbxTotal13.Text = "$" + oGroup.GetTotal("TotalAmount").ToString();
                            }

                            if (oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.PartVIOfLine48).ItemValue))
                            {
                                tbxTotal14.Text = "$" + oGroup.GetTotal("TotalAmount").ToString();
                            }

                            if (oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.PartIOfLine49).ItemValue))
                            {
                                tbxTotal15.Text = "$" + oGroup.GetTotal("TotalAmount").ToString();
                            }

                            if (oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.PartVIIISection).ItemValue))
                            {
                                tbxTotal16.Text = "$" + oGroup.GetTotal("TotalAmount").ToString();
                            }

                            if (oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.PartIXSection).ItemValue))
                            {
                                tbxTotal17.Text = "$" + oGroup.GetTotal("TotalAmount").ToString();
                            }

                            if (oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.CompleteProductionCostsSection).ItemValue))
                            {
                                tbxTotal18.Text = "$" + oGroup.GetTotal("TotalAmount").ToString();
                            }

                            if (oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.PartV2006Section).ItemValue))
                            {
                                tbxTotal19.Text = "$" + oGroup.GetTotal("TotalAmount").ToString();
                            }

                            if (oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.PartVI2006Section).ItemValue))
                            {
                                tbxTotal20.Text = "$" + oGroup.GetTotal("TotalAmount").ToString();
                            }

                            if (oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.PartIOfNetProfitOrLossSection).ItemValue))
                            {
                                tbxTotal21.Text = "$" + oGroup.GetTotal("TotalAmount").ToString();
                            }

                            if (oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.PartVOfNetProfitOrLossSection).ItemValue))
                            {
                                tbxTotal22.Text = "$" + oGroup.GetTotal("TotalAmount").ToString();
                            }

                            if (oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.BusinessExpensesForPart23).ItemValue))
                            {
                                tbxTotal23.Text = "$" + oGroup.GetTotal("TotalAmount").ToString();
                            }

                            if (oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.EstimatedTaxFor2006).ItemValue))
                            {
                                tbxTotal24.Text = "$" + oGroup.GetTotal("TotalAmount").ToString();
                            }

                            // Groups for the two bad-debt related items are summed into row 25
                            // instead of being written directly.
                            if (oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.BusinessGiftsBadDebtFromSalesAndOtherExpenses).ItemValue) ||
                                oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.TaxIncreaseDueToBadDebts).ItemValue))
                            {
                                mBusinessUsePortion += oGroup.GetTotal("TotalAmount");
                            }

                            if (oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.DepreciationAndSection179Deduction).ItemValue))
                            {
                                tbxTotal26.Text = "$" + oGroup.GetTotal("TotalAmount").ToString();
                            }

                            if (oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.PartIOfForm4562).ItemValue))
                            {
                                tbxTotal27.Text = "$" + oGroup.GetTotal("TotalAmount").ToString();
                            }

                            if (oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.InformationOnYourVehicle).ItemValue))
                            {
                                tbxTotal28.Text = "$" + oGroup.GetTotal("TotalAmount").ToString();
                            }

                            if (oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.PartIIOfForm4562).ItemValue))
                            {
                                tbxTotal29.Text = "$" + oGroup.GetTotal("TotalAmount").ToString();
                            }

                            // Groups for the six business-use-of-home parts are summed into row
                            // 30.
                            if (oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.BusinessUseOfHomePart1).ItemValue) ||
                                oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.BusinessUseOfHomePart2).ItemValue) ||
                                oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.BusinessUseOfHomePart3).ItemValue) ||
                                oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.BusinessUseOfHomePart4).ItemValue) ||
                                oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.BusinessUseOfHomePart5).ItemValue) ||
                                oGroup.GroupTitle.Equals(oList.GetItemById((int)enumTaxScheduleId.BusinessUseOfHomePart6).ItemValue))
                            {
                                mHomeExpenses += oGroup.GetTotal("TotalAmount");
                            }

                        }
                    }

                    // The sums are only written when nonzero. Groups of 40 and 60 give '$100',
                    // while amounts that cancel to zero leave the '$0.00' set above. Like the
                    // other totals, the decimal is appended without currency formatting.
                    if (mBusinessUsePortion != 0)
                    {
                        tbxTotal25.Text = "$" + mBusinessUsePortion;
                    }

                    // Same rule for the home-expense sum: row 30 keeps '$0.00' unless the six
                    // parts add up to a nonzero amount.
                    if (mHomeExpenses != 0)
                    {
                        tbxTotal30.Text = "$" + mHomeExpenses;
                    }
                }
            }
            catch (Exception oException)
            {
                // The exception is logged with this class and method name and not rethrown, so the
                // report run continues with whatever the handler had already set.
                ccErrorLogger.logError(sCLASS_NAME, sMETHOD_NAME, oException);
            }
        }
        #endregion

        #region INeatReport Members

        /// <summary>
        /// Explicit interface member that exposes the inherited ActiveReports Document, which holds
        /// the rendered pages after Run.
        /// </summary>
        Document INeatReport.Document
        {
            get { return (this.Document); }
        }

        /// <summary>
        /// Forwards to the inherited parameterless Run, which raises ReportStart and so triggers
        /// the handler above.
        /// </summary>
        void INeatReport.Run()
        {
            this.Run();
        }

        /// <summary>
        /// Forwards the flag to the inherited Run overload that takes a bool. This class does not
        /// use the flag itself.
        /// </summary>
        void INeatReport.Run(bool reportGeneratedFromSearch)
        {
            Run(reportGeneratedFromSearch);
        }
        #endregion
    }
}
