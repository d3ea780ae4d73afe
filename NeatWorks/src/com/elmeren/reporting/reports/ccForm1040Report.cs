/*
 * Builds a Form 1040 summary on an ActiveReports layout by filling fixed rows of text boxes with
 * totals from the grouped results of a ccTaxReportGenerator. The constructor loads the embedded
 * layout, binds its controls by position and hooks ReportStart. When the report runs, that handler
 * sets up the page sections, resets every total to $0.00, reads the tax year from the date
 * criteria text and then fills either the five-row layout or the thirteen-row layout. Groups are
 * matched to rows by comparing each group title with the full ItemValue of entries in the
 * TaxScheduleId list, so the generator's titles and that list must agree.
 */
using System;
using System.Collections;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using MiraTro.Components.Logging;

namespace com.elmeren.reporting.reports
{
    /// <summary>
    /// Form 1040 summary report. The line items shown and their line numbers depend on the tax year being processed.
    /// Years before 2006 use a short layout; 2006 lacks the educator expenses line; 2007 and later use the full layout
    /// with year specific line numbers.
    /// </summary>
    internal class ccForm1040Report : ActiveReport, INeatReport
    {
        #region TaxScheduleIds

        /// <summary>
        /// Ids of entries in the TaxScheduleId list. Each entry's ItemValue is used two ways: the
        /// part after "::" becomes a row label, and the whole value is the group title matched in
        /// GroupedResults.
        /// </summary>
        private const int EDUCATOR_EXPENSES = -2723;
        private const int TUITION_FEES = -2386;
        private const int DIVIDEND_INCOME_QUALIFIED = -2372;
        private const int DIVIDEND_INCOME_ORDINARY = -2371;
        private const int CHILD_DEPENDENT_CARE = -2370;
        private const int INTEREST_INCOME = -2377;

        #endregion

        /// <summary>
        /// Passed to ccErrorLogger.logError so that logged failures name this report.
        /// </summary>
        private const string sCLASS_NAME = "ccForm1040Report";
        /// <summary>
        /// These section and control fields are not created here. InitializeReport assigns them
        /// from the loaded layout, so they stay null until it has run. Rows 1 to 3 have description
        /// and total boxes but no line number box, while rows 4 to 13 have all three.
        /// </summary>
        private Detail Detail;
        private Label lblDateCriteria;
        private Label lblTitle;
        /// <summary>
        /// Supplies the title, the date criteria and the grouped results. BasicReportGenerator
        /// returns this same instance, so both names reach one object.
        /// </summary>
        private readonly ccTaxReportGenerator _oTaxReportGenerator;
        private PageFooter PageFooter;
        private PageHeader PageHeader;
        private TextBox tbxDescription1;
        private TextBox tbxDescription10;
        private TextBox tbxDescription11;
        private TextBox tbxDescription12;
        private TextBox tbxDescription13;
        private TextBox tbxDescription2;
        private TextBox tbxDescription3;
        private TextBox tbxDescription4;
        private TextBox tbxDescription5;
        private TextBox tbxDescription6;
        private TextBox tbxDescription7;
        private TextBox tbxDescription8;
        private TextBox tbxDescription9;
        private TextBox tbxLineNumbers10;
        private TextBox tbxLineNumbers11;
        private TextBox tbxLineNumbers12;
        private TextBox tbxLineNumbers13;
        private TextBox tbxLineNumbers4;
        private TextBox tbxLineNumbers5;
        private TextBox tbxLineNumbers6;
        private TextBox tbxLineNumbers7;
        private TextBox tbxLineNumbers8;
        private TextBox tbxLineNumbers9;
        private TextBox tbxTotal1;
        private TextBox tbxTotal10;
        private TextBox tbxTotal11;
        private TextBox tbxTotal12;
        private TextBox tbxTotal13;
        private TextBox tbxTotal2;
        private TextBox tbxTotal3;
        private TextBox tbxTotal4;
        private TextBox tbxTotal5;
        private TextBox tbxTotal6;
        private TextBox tbxTotal7;
        private TextBox tbxTotal8;
        private TextBox tbxTotal9;

        /// <summary>
        /// Initializes a new instance of the ccForm1040Report class.
        /// </summary>
        /// <param name="oReportManager">ccTaxReportGenerator</param>
        public ccForm1040Report(ccTaxReportGenerator oReportManager)
        {
            // The generator is stored before InitializeReport, because the ReportStart handler
            // hooked there reads it when the report runs.
            _oTaxReportGenerator = oReportManager;
            InitializeReport();
        }

        /// <summary>
        /// Gets the title.
        /// </summary>
        public string Title
        {
            // Read from the generator on each access, so it follows any later change to the
            // generator's title.
            get { return _oTaxReportGenerator.ReportTitle; }
        }

        /// <summary>
        /// Gets the date criteria text.
        /// </summary>
        public string DateCriteriaText
        {
            // GetFormattedYear parses the tax year out of this text, so its wording decides which
            // layout and line numbers the report uses.
            get { return _oTaxReportGenerator.DateCriteria; }
        }

        /// <summary>
        /// Gets the records.
        /// </summary>
        public ArrayList Records
        {
            // Read from GroupedResults on each access, so it reflects whatever the generator holds
            // at that moment, including after GenerateGroupedReportData runs in the ReportStart
            // handler.
            get { return _oTaxReportGenerator.GroupedResults.Records; }
        }

        /// <summary>
        /// Gets the basic report generator.
        /// </summary>
        public ccBasicReportGenerator BasicReportGenerator
        {
            // The same instance as _oTaxReportGenerator, typed as the base generator. The
            // ReportStart handler reads the title and the date criteria through it.
            get { return _oTaxReportGenerator; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is sub report.
        /// </summary>
        public bool IsSubReport { get; set; }


        /// <summary>
        /// Initializes the report.
        /// </summary>
        public void InitializeReport()
        {
            // Loads the layout embedded under this resource name. The positional indexes below
            // depend on the order of controls in that layout, so reordering it can make a cast
            // throw or bind the wrong box.
            LoadLayout(GetType(), "com.elmeren.reporting.reports.ccForm1040Report.rpx");

            // Sections are fetched by name, so the layout must keep these three section names.
            PageHeader = (PageHeader)Sections["PageHeader"];
            Detail = (Detail)Sections["Detail"];
            PageFooter = (PageFooter)Sections["PageFooter"];
            // In the page header, control 0 is taken as the title label and control 1 as the date
            // criteria label.
            lblTitle = (Label)PageHeader.Controls[0];
            lblDateCriteria = (Label)PageHeader.Controls[1];
            // Detail controls 0, 5 and 8 are not bound to any field and keep whatever the layout
            // gives them. The other indexes run in groups of three per row.
            tbxDescription1 = (TextBox)Detail.Controls[1];
            tbxTotal1 = (TextBox)Detail.Controls[2];
            tbxTotal2 = (TextBox)Detail.Controls[3];
            tbxDescription2 = (TextBox)Detail.Controls[4];
            tbxTotal3 = (TextBox)Detail.Controls[6];
            tbxDescription3 = (TextBox)Detail.Controls[7];
            tbxTotal4 = (TextBox)Detail.Controls[9];
            tbxDescription4 = (TextBox)Detail.Controls[10];
            tbxLineNumbers4 = (TextBox)Detail.Controls[11];
            tbxTotal5 = (TextBox)Detail.Controls[12];
            tbxDescription5 = (TextBox)Detail.Controls[13];
            tbxLineNumbers5 = (TextBox)Detail.Controls[14];
            tbxLineNumbers6 = (TextBox)Detail.Controls[15];
            tbxDescription6 = (TextBox)Detail.Controls[16];
            tbxTotal6 = (TextBox)Detail.Controls[17];
            tbxLineNumbers7 = (TextBox)Detail.Controls[18];
            tbxDescription7 = (TextBox)Detail.Controls[19];
            tbxTotal7 = (TextBox)Detail.Controls[20];
            tbxLineNumbers8 = (TextBox)Detail.Controls[21];
            tbxDescription8 = (TextBox)Detail.Controls[22];
            tbxTotal8 = (TextBox)Detail.Controls[23];
            tbxLineNumbers9 = (TextBox)Detail.Controls[24];
            tbxDescription9 = (TextBox)Detail.Controls[25];
            tbxTotal9 = (TextBox)Detail.Controls[26];
            tbxLineNumbers10 = (TextBox)Detail.Controls[27];
            tbxDescription10 = (TextBox)Detail.Controls[28];
            tbxTotal10 = (TextBox)Detail.Controls[29];
            tbxLineNumbers11 = (TextBox)Detail.Controls[30];
            tbxDescription11 = (TextBox)Detail.Controls[31];
            tbxTotal11 = (TextBox)Detail.Controls[32];
            // Row 12's line number box sits at index 38, after the row 13 controls, unlike the
            // other rows whose boxes are adjacent.
            tbxLineNumbers12 = (TextBox)Detail.Controls[38];
            tbxDescription12 = (TextBox)Detail.Controls[33];
            tbxTotal12 = (TextBox)Detail.Controls[34];
            tbxLineNumbers13 = (TextBox)Detail.Controls[35];
            tbxDescription13 = (TextBox)Detail.Controls[36];
            tbxTotal13 = (TextBox)Detail.Controls[37];

            // Each call of InitializeReport adds another subscription. Calling it again after the
            // constructor would make the handler run more than once per report start.
            ReportStart += ccForm1040Report_reportStart;
        }

        /// <summary>
        /// Handles the reportStart event.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="eArgs">EventArgs</param>
        private void ccForm1040Report_reportStart(object sender, EventArgs eArgs)
        {
            // Method name passed to the error logger in the catch below.
            const string sMETHOD_NAME = "ccForm1040Report_reportStart()";
            try
            {
                // IsSubReport must be set before the report runs, because it is read only here. A
                // top-level report gets sized page sections, a report header and footer, title and
                // date labels, and freshly generated grouped data. A sub report drops its page
                // header and footer and reads GroupedResults without generating it.
                if(!IsSubReport)
                {
                    // Heights are in the layout's measurement units; these override whatever the
                    // layout file set for the page sections.
                    PageHeader.Height = 0.75f;
                    PageFooter.Height = 0.5f;
                    // InsertReportHF adds a report header and footer pair, and the header is then
                    // collapsed to zero height so it takes no space.
                    Sections.InsertReportHF();
                    Sections["ReportHeader"].Height = 0f;
                    lblTitle.Text = BasicReportGenerator.ReportTitle;
                    lblDateCriteria.Text = BasicReportGenerator.DateCriteria;
                    // This stays ahead of both totals loops below, which read GroupedResults.
                    _oTaxReportGenerator.GenerateGroupedReportData();
                } //end if                    
                else
                {
                    // Removing the page sections means the sub report contributes only its detail
                    // rows to the page that hosts it.
                    Sections.Remove(PageHeader);
                    Sections.Remove(PageFooter);
                } //end else

                //Populate Default Values
                InitializeTotalTextBoxValuesToZero();
                // Every total was reset to $0.00 just above, before any total is written, so a row
                // with no matching group shows $0.00. This list supplies both row labels and the
                // titles used to match groups.
                ccList taxScheduleIdList = ccObjectManager.getListManager().getList(enumObjectTypes.TaxScheduleId);
                // Labels use the text after the first "::". For example, "A::Interest" gives
                // "Interest", and then the Schedule B note is appended. An ItemValue without "::"
                // makes index 1 out of range, and the catch below then ends the rest of the
                // handler.
                tbxDescription1.Text = taxScheduleIdList.GetItemById(INTEREST_INCOME).ItemValue.Split(new[] {"::"}, StringSplitOptions.None)[1] + " (Refer to Schedule B, Line 1)";
                tbxDescription2.Text = taxScheduleIdList.GetItemById(DIVIDEND_INCOME_ORDINARY).ItemValue.Split(new[] {"::"}, StringSplitOptions.None)[1];
                tbxDescription3.Text = taxScheduleIdList.GetItemById(DIVIDEND_INCOME_QUALIFIED).ItemValue.Split(new[] {"::"}, StringSplitOptions.None)[1];

                // A parse failure throws here and skips everything after it, so only rows 1 to 3
                // would be labeled.
                int iFormattedYear = GetFormattedYear();
                //2005 & lower
                if(iFormattedYear < 2006)
                {
                    // The short layout keeps five rows, so the detail band is cut to this fixed
                    // height.
                    Detail.Height = 1.267f;
                    // The second Split removes the "(year 2005 only) " marker. With
                    // RemoveEmptyEntries, element 0 is the text before the marker, or the text
                    // after it when the marker starts the label. For example, "(year 2005 only)
                    // Fees" gives "Fees". A label that is only the marker leaves no elements and
                    // throws.
                    tbxDescription4.Text = taxScheduleIdList.GetItemById(TUITION_FEES).ItemValue.Split(new[] {"::"}, StringSplitOptions.None)[1].Split(new[] {"(year 2005 only) "}, StringSplitOptions.RemoveEmptyEntries)[0];
                    tbxDescription5.Text = taxScheduleIdList.GetItemById(CHILD_DEPENDENT_CARE).ItemValue.Split(new[] {"::"}, StringSplitOptions.None)[1].Split(new[] {"(year 2005 only) "}, StringSplitOptions.RemoveEmptyEntries)[0];
                    // Hides rows 6 through 12 by control name. The loop stops before 13, so row
                    // 13's boxes keep their layout visibility.
                    for(int i = 6; i < 13; i++)
                    {
                        Detail.Controls["tbxLineNumbers" + i].Visible = false;
                        Detail.Controls["tbxDescription" + i].Visible = false;
                        Detail.Controls["tbxTotal" + i].Visible = false;
                    } //end for

                    // Each top-level group is compared with five titles. A group matching several
                    // titles sets each of those rows, and a later group with the same title
                    // overwrites the text an earlier one wrote.
                    ccDataGrouping oRootGrouping = _oTaxReportGenerator.GroupedResults;
                    for(int iOuterGroupingIndex = 0; iOuterGroupingIndex < oRootGrouping.Groups.Count; iOuterGroupingIndex++)
                    {
                        // Entries of Groups that are not ccDataGrouping become null here and are
                        // skipped.
                        ccDataGrouping oGrouping = oRootGrouping.Groups[iOuterGroupingIndex] as ccDataGrouping;
                        if(oGrouping != null)
                        {
                            // Compares against the full ItemValue, prefix included, not against
                            // the split label. The total is written whenever a matching group
                            // exists, even if it sums to zero, replacing the $0.00 default with
                            // the plain decimal text.
                            if(oGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(INTEREST_INCOME).ItemValue))
                                tbxTotal1.Text = "$" + oGrouping.GetTotal("TotalAmount");
                            if(oGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(DIVIDEND_INCOME_ORDINARY).ItemValue))
                                tbxTotal2.Text = "$" + oGrouping.GetTotal("TotalAmount");
                            if(oGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(DIVIDEND_INCOME_QUALIFIED).ItemValue))
                                tbxTotal3.Text = "$" + oGrouping.GetTotal("TotalAmount");
                            if(oGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(TUITION_FEES).ItemValue))
                                tbxTotal4.Text = "$" + oGrouping.GetTotal("TotalAmount");
                            if(oGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(CHILD_DEPENDENT_CARE).ItemValue))
                                tbxTotal5.Text = "$" + oGrouping.GetTotal("TotalAmount");
                        } //end if
                    } //end for
                } //end if 
                else //2006 & higher
                {
                    // Rows 4 to 13 get fixed labels first, and then per-year line numbers. For
                    // 2006, ModifyLineInformation also hides row 8 and moves the rows below it up.
                    InitializeLineNames();
                    ModifyLineInformation(iFormattedYear);

                    //Capital gains are not calculated by this report
                    tbxTotal5.OutputFormat = "";
                    // OutputFormat is cleared just above so that "--" is shown as written. This
                    // replaces the $0.00 default, and no group feeds row 5 in this branch.
                    tbxTotal5.Text = "--";

                    //Get all totals
                    decimal dTotalC = 0;
                    // Each sum collects every group assigned to one form or schedule. A group
                    // whose title matches entries in more than one list adds to each of those
                    // sums.
                    decimal dTotalE = 0;
                    decimal d3903Total = 0;
                    decimal dTotalA = 0;
                    decimal d2441Total = 0;
                    decimal dTotal8863 = 0;
                    decimal dTotal8839 = 0;
                    decimal dTotal2G = 0;

                    // Same walk over top-level groups as in the short layout. Entries that are not
                    // ccDataGrouping are skipped.
                    ccDataGrouping oRootGrouping = _oTaxReportGenerator.GroupedResults;
                    for(int iOuterGroupingIndex = 0; iOuterGroupingIndex < oRootGrouping.Groups.Count; iOuterGroupingIndex++)
                    {
                        ccDataGrouping oGrouping = oRootGrouping.Groups[iOuterGroupingIndex] as ccDataGrouping;
                        if(oGrouping != null)
                        {
                            // Rows 1, 2, 3 and 8 take one group's total directly. Rows 4, 6, 7 and
                            // 9 to 13 are summed across several groups and written only after the
                            // loop ends.
                            if(oGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(INTEREST_INCOME).ItemValue))
                                tbxTotal1.Text = "$" + oGrouping.GetTotal("TotalAmount");
                            if(oGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(DIVIDEND_INCOME_ORDINARY).ItemValue))
                                tbxTotal2.Text = "$" + oGrouping.GetTotal("TotalAmount");
                            if(oGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(DIVIDEND_INCOME_QUALIFIED).ItemValue))
                                tbxTotal3.Text = "$" + oGrouping.GetTotal("TotalAmount");
                            // Educator expenses are still written for 2006, even though that row
                            // is hidden there.
                            if(oGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(EDUCATOR_EXPENSES).ItemValue))
                                tbxTotal8.Text = "$" + oGrouping.GetTotal("TotalAmount");

                            // The membership tests are independent rather than else-if, so every
                            // group is checked against every form and schedule. Each test looks up
                            // its ids in the list again for each group.
                            if(GroupingBelongsToScheduleC(taxScheduleIdList, oGrouping))
                                dTotalC += oGrouping.GetTotal("TotalAmount");
                            if(GroupingBelongsToScheduleE(taxScheduleIdList, oGrouping))
                                dTotalE += oGrouping.GetTotal("TotalAmount");
                            if(GroupingBelongsToForm3903(taxScheduleIdList, oGrouping))
                                d3903Total += oGrouping.GetTotal("TotalAmount");
                            if(GroupingBelongsToScheduleA(taxScheduleIdList, oGrouping))
                                dTotalA += oGrouping.GetTotal("TotalAmount");
                            if(GroupingBelongsToForm2441(taxScheduleIdList, oGrouping))
                                d2441Total += oGrouping.GetTotal("TotalAmount");
                            if(GroupingBelongsToForm8863(taxScheduleIdList, oGrouping))
                                dTotal8863 += oGrouping.GetTotal("TotalAmount");
                            if(GroupingBelongsToForm8839(taxScheduleIdList, oGrouping))
                                dTotal8839 += oGrouping.GetTotal("TotalAmount");
                            if(GroupingBelongsToFormW2G(taxScheduleIdList, oGrouping))
                                dTotal2G += oGrouping.GetTotal("TotalAmount");
                        } //end if
                    } //end for

                    //Set Formatted Display Totals if data exists
                    SetFormattedDisplayTotals(dTotalC, dTotalE, d3903Total, dTotalA, d2441Total, dTotal8863, dTotal8839, dTotal2G);
                } //end else
            } //end try
            catch(Exception ex)
            {
                // Any exception in the handler is logged and swallowed. The report still renders
                // with whatever labels and totals were set before the failure.
                ccErrorLogger.logError(sCLASS_NAME, sMETHOD_NAME, ex);
            } //end catch
        }

        /// <summary>
        /// Gets the formatted year.
        /// </summary>
        /// <returns></returns>
        private int GetFormattedYear()
        {
            // Takes the text between the first " of " and any later one, drops trailing periods,
            // then parses. For example, "Tax year of 2008." gives "2008." then "2008", which
            // parses to 2008. Text without " of " throws an index error, and a non-numeric
            // remainder throws a format error. Both reach the caller's catch.
            string sYear = DateCriteriaText.Split(new[] {" of "}, StringSplitOptions.None)[1];
            sYear = sYear.TrimEnd(".".ToCharArray());
            return int.Parse(sYear);
        }

        /// <summary>
        /// Sets the formatted display totals.
        /// </summary>
        /// <param name="dTotalC">decimal</param>
        /// <param name="dTotalE">decimal</param>
        /// <param name="dTotal3903">decimal</param>
        /// <param name="dTotalA">decimal</param>
        /// <param name="dTotal2441">decimal</param>
        /// <param name="dTotal8863">decimal</param>
        /// <param name="dTotal8839">decimal</param>
        /// <param name="dTotalW2G">decimal</param>
        private void SetFormattedDisplayTotals(decimal dTotalC, decimal dTotalE, decimal dTotal3903, decimal dTotalA, decimal dTotal2441, decimal dTotal8863, decimal dTotal8839, decimal dTotalW2G)
        {
            // Summed rows are written only when the sum is non-zero, so a zero sum keeps the $0.00
            // default. A negative sum is written with its sign after the dollar sign, as in "$-5".
            // Parameters map to rows: C to 4, E to 6, W2G to 7, 3903 to 9, A to 10, 2441 to 11,
            // 8863 to 12 and 8839 to 13.
            if(dTotalC != 0)
                tbxTotal4.Text = "$" + dTotalC;

            if(dTotalE != 0)
                tbxTotal6.Text = "$" + dTotalE;

            if(dTotalW2G != 0)
                tbxTotal7.Text = "$" + dTotalW2G;

            if(dTotal3903 != 0)
                tbxTotal9.Text = "$" + dTotal3903;

            if(dTotalA != 0)
                tbxTotal10.Text = "$" + dTotalA;

            if(dTotal2441 != 0)
                tbxTotal11.Text = "$" + dTotal2441;

            if(dTotal8863 != 0)
                tbxTotal12.Text = "$" + dTotal8863;

            if(dTotal8839 != 0)
                tbxTotal13.Text = "$" + dTotal8839;
        }

        /// <summary>
        /// Returns true if grouping belongs to Form W-2G
        /// </summary>
        /// <param name="taxScheduleIdList">ccList</param>
        /// <param name="oInnerGrouping">ccDataGrouping</param>
        /// <returns></returns>
        private bool GroupingBelongsToFormW2G(ccList taxScheduleIdList, ccDataGrouping oInnerGrouping)
        {
            // Matches a single list entry. Like every membership test here, it compares the group
            // title with the entry's whole ItemValue and feeds the row 7 sum.
            return oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2496).ItemValue);
        }

        /// <summary>
        /// Returns true if grouping belongs to Form 8839
        /// </summary>
        /// <param name="taxScheduleIdList">ccList</param>
        /// <param name="oInnerGrouping">ccDataGrouping</param>
        /// <returns></returns>
        private bool GroupingBelongsToForm8839(ccList taxScheduleIdList, ccDataGrouping oInnerGrouping)
        {
            // Five list entries count toward the row 13 sum. The chain of Equals calls stops at
            // the first match.
            return oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2489).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2490).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2491).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2492).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2493).ItemValue);            
        }

        /// <summary>
        /// Returns true if grouping belongs to Form 8863
        /// </summary>
        /// <param name="taxScheduleIdList">ccList</param>
        /// <param name="oInnerGrouping">ccDataGrouping</param>
        /// <returns></returns>
        private bool GroupingBelongsToForm8863(ccList taxScheduleIdList, ccDataGrouping oInnerGrouping)
        {
            // Two list entries count toward the row 12 sum.
            return oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2494).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2495).ItemValue);
        }

        /// <summary>
        /// Returns true if grouping belongs to Form 2441
        /// </summary>
        /// <param name="taxScheduleIdList">ccList</param>
        /// <param name="oInnerGrouping">ccDataGrouping</param>
        /// <returns></returns>
        private bool GroupingBelongsToForm2441(ccList taxScheduleIdList, ccDataGrouping oInnerGrouping)
        {
            // Ids come from acTaxReportDefinitions rather than literals. Both entries feed the row
            // 11 sum.
            return oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(acTaxReportDefinitions.CHILD_CARE_EXPENSE).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(acTaxReportDefinitions.HOUSEHOLD_EXPENSE).ItemValue);
        }

        /// <summary>
        /// Returns true if grouping belongs to Schedule A
        /// </summary>
        /// <param name="taxScheduleIdList">ccList</param>
        /// <param name="oInnerGrouping">ccDataGrouping</param>
        /// <returns></returns>
        private bool GroupingBelongsToScheduleA(ccList taxScheduleIdList, ccDataGrouping oInnerGrouping)
        {
            // Twenty-one list entries feed the row 10 sum: three single ids followed by one
            // continuous run.
            return oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2378).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2381).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2382).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2404).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2405).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2406).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2407).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2408).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2409).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2410).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2411).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2412).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2413).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2414).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2415).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2416).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2417).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2418).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2419).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2420).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2421).ItemValue);
        }

        /// <summary>
        /// Returns true if grouping belongs to Form 3903
        /// </summary>
        /// <param name="taxScheduleIdList">ccList</param>
        /// <param name="oInnerGrouping">ccDataGrouping</param>
        /// <returns></returns>
        private bool GroupingBelongsToForm3903(ccList taxScheduleIdList, ccDataGrouping oInnerGrouping)
        {
            // Two list entries feed the row 9 sum.
            return oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2481).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2482).ItemValue);
        }

        /// <summary>
        /// Returns true if grouping belongs to Schedule E
        /// </summary>
        /// <param name="taxScheduleIdList">ccList</param>
        /// <param name="oInnerGrouping">ccDataGrouping</param>
        /// <returns></returns>
        private bool GroupingBelongsToScheduleE(ccList taxScheduleIdList, ccDataGrouping oInnerGrouping)
        {     
            // Seventeen list entries, in two runs, feed the row 6 sum.
            return oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2459).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2460).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2461).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2462).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2463).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2464).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2465).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2466).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2467).ItemValue) ||

                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2451).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2452).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2453).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2454).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2455).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2456).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2457).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2458).ItemValue);
        }

        /// <summary>
        /// Returns true if grouping belongs to Schedule C
        /// </summary>
        /// <param name="taxScheduleIdList">ccList</param>
        /// <param name="oInnerGrouping">ccDataGrouping</param>
        /// <returns></returns>
        private bool GroupingBelongsToScheduleC(ccList taxScheduleIdList, ccDataGrouping oInnerGrouping)
        {
            // Thirty list entries, some outside the main runs, feed the row 4 sum.
            return oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2422).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2426).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2427).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2428).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2429).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2430).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2431).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2432).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2433).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2434).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2435).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2423).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2436).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2437).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2438).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2439).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2440).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2441).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2442).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2443).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2444).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2445).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2446).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2447).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2448).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2449).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2450).ItemValue) ||

                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2424).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2425).ItemValue) ||
                   oInnerGrouping.GroupTitle.Equals(taxScheduleIdList.GetItemById(-2388).ItemValue);
        }

        /// <summary>
        /// Initializes the 2006+ Line Names
        /// </summary>
        private void InitializeLineNames()
        {
            // Labels for rows 4 to 13 in the 2006 and later layout are fixed text, not read from
            // the TaxScheduleId list, so changes to list values do not reach them.
            tbxDescription4.Text = "Profit or Loss from Business (Sole Proprietorship) (Refer to Schedule C)";
            tbxDescription5.Text = "Capital Gains and Losses (Not Calculated - Refer to Schedule D)";
            tbxDescription6.Text = "Supplemental Income and Loss (Refer to Schedule E)";
            tbxDescription7.Text = "Certain Gambling Winnings (Refer to Form W2-G)";
            tbxDescription8.Text = "Educator Expenses";
            tbxDescription9.Text = "Moving Expenses (Refer to Form 3903)";
            tbxDescription10.Text = "Itemized Deductions (Refer to Schedule A)";
            tbxDescription11.Text = "Child and Dependent Care Expenses (Refer to Form 2441)";
            tbxDescription12.Text = "Education Credits (Refer to Form 8863)";
            tbxDescription13.Text = "Qualified Adoption Expenses (Refer to Form 8839)";            
        }

        /// <summary>
        /// Modifies the line information based on year group.
        /// </summary>
        /// <param name="Year">int</param>
        private void ModifyLineInformation(int Year)
        {
            // Sets the line number text for rows 4 to 13 by year. Rows 4 to 9 get the same numbers
            // in every case except that row 8 gets none for 2006, where it is hidden.
            switch(Year)
            {
                #region 2006
                case 2006:
                    //Shift Necessary Lines Items (NOTE: 2006 has no educator expenses line, therefore the following items move up by one)
                    tbxLineNumbers4.Text = "12";
                    tbxLineNumbers5.Text = "13";
                    tbxLineNumbers6.Text = "17";
                    tbxLineNumbers7.Text = "21";
                    tbxLineNumbers9.Text = "26";
                    tbxLineNumbers10.Text = "40";
                    tbxLineNumbers11.Text = "48";
                    tbxLineNumbers12.Text = "50";
                    tbxLineNumbers13.Text = "54b";

                    //Remove Educator Expense data
                    tbxLineNumbers8.Visible = false;
                    tbxDescription8.Visible = false;
                    tbxTotal8.Visible = false;

                    //Modify Sections
                    for(int i = 9; i < 14; i++)
                    {
                        // Rows 9 to 13 move up by 0.25 and the detail band shrinks by the same
                        // amount, closing the gap left by hidden row 8. The shift must match the
                        // row spacing in the layout for the rows to line up.
                        Detail.Controls["tbxLineNumbers" + i].Top -= 0.25f;
                        Detail.Controls["tbxDescription" + i].Top -= 0.25f;
                        Detail.Controls["tbxTotal" + i].Top -= 0.25f;
                    } //end for
                    Detail.Height -= 0.25f;
                    break;
                #endregion
                #region 2007
                // The cases for 2007, 2008 and 2009 differ from each other only in the numbers for
                // rows 10 to 13.
                case 2007:
                    //Shift Necessary Lines Items 
                    tbxLineNumbers4.Text = "12";
                    tbxLineNumbers5.Text = "13";
                    tbxLineNumbers6.Text = "17";
                    tbxLineNumbers7.Text = "21";
                    tbxLineNumbers8.Text = "23";
                    tbxLineNumbers9.Text = "26";
                    tbxLineNumbers10.Text = "40";
                    tbxLineNumbers11.Text = "47";
                    tbxLineNumbers12.Text = "49";
                    tbxLineNumbers13.Text = "54c";
                    break;
                #endregion
                #region 2008
                case 2008:
                    //Shift Necessary Lines Items 
                    tbxLineNumbers4.Text = "12";
                    tbxLineNumbers5.Text = "13";
                    tbxLineNumbers6.Text = "17";
                    tbxLineNumbers7.Text = "21";
                    tbxLineNumbers8.Text = "23";
                    tbxLineNumbers9.Text = "26";
                    tbxLineNumbers10.Text = "40";
                    tbxLineNumbers11.Text = "48";
                    tbxLineNumbers12.Text = "50";
                    tbxLineNumbers13.Text = "53b";
                    break;
                #endregion
                #region 2009
                case 2009:
                    //Shift Necessary Lines Items 
                    tbxLineNumbers4.Text = "12";
                    tbxLineNumbers5.Text = "13";
                    tbxLineNumbers6.Text = "17";
                    tbxLineNumbers7.Text = "21";
                    tbxLineNumbers8.Text = "23";
                    tbxLineNumbers9.Text = "26";
                    tbxLineNumbers10.Text = "40a";
                    tbxLineNumbers11.Text = "48";
                    tbxLineNumbers12.Text = "49";
                    tbxLineNumbers13.Text = "52b";
                    break;
                #endregion
                #region 2010
                // The default branch takes 2010 and every year not listed, so any year after 2010
                // gets these numbers too. Years below 2006 never reach this method.
                case 2010:
                default:
                    //Shift Necessary Lines Items 
                    tbxLineNumbers4.Text = "12";
                    tbxLineNumbers5.Text = "13";
                    tbxLineNumbers6.Text = "17";
                    tbxLineNumbers7.Text = "21";
                    tbxLineNumbers8.Text = "23";
                    tbxLineNumbers9.Text = "26";
                    tbxLineNumbers10.Text = "40";
                    tbxLineNumbers11.Text = "48";
                    tbxLineNumbers12.Text = "49";
                    tbxLineNumbers13.Text = "71";
                    break;
                #endregion
            } //end switch
        }


        private void InitializeTotalTextBoxValuesToZero()
        {
            // Resets totals 1 through 13 by control name. The as cast and null check skip anything
            // that is not a TextBox. This runs before any total is written, so it sets the default
            // for rows without data.
            for(int i = 1; i < 14; i++)
            {
                TextBox tbx = Detail.Controls["tbxTotal" + i] as TextBox;
                if(tbx != null)
                    tbx.Text = "$0.00";
            } //end for
        }

        #region INeatReport member

        /// <summary>
        /// Gets the document.
        /// </summary>
        Document INeatReport.Document
        {
            // Explicit interface members forward to the ActiveReport base, so callers holding an
            // INeatReport reach the same document and run methods.
            get { return Document; }
        }

        /// <summary>
        /// Runs this instance.
        /// </summary>
        void INeatReport.Run()
        {
            Run();
        }

        /// <summary>
        /// Runs the specified fast.
        /// </summary>
        /// <param name="fast">if set to <c>true</c> [fast].</param>
        void INeatReport.Run(bool fast)
        {
            // Passes the flag unchanged to the base Run overload.
            Run(fast);
        }

        #endregion
    }
}
