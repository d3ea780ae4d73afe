using System;
using System.Collections;
using log4net;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;
using DataDynamics.ActiveReports;
using com.elmeren.state;
using MiraTro.Components.Logging;

namespace com.elmeren.reporting.reports
{
    /// <summary>
    ///     This class defines a Form 8863 style report.
    /// </summary>
    internal class ccForm8863Report : ActiveReport, INeatReport
    {
        //SECTION: Member Variables

        #region MEMBERS

        /// <summary>
        ///     This value specifies whether or not the form is created as a subreport. If
        ///     it is a subreport; it will not display the titles, header and footer.
        /// </summary>
        private bool bIsSubReport;

        private Detail Detail;
        private Label lblDateCriteria;
        private Label lblTitle;

        /// <summary>
        /// Supplies the title, the date criteria and the grouped totals read when the report
        /// starts.
        /// </summary>
        private readonly ccTaxReportGenerator _oTaxReportGenerator;

        private PageFooter PageFooter;
        private PageHeader PageHeader;
        private TextBox tbxDescription1;
        private TextBox tbxDescription2;
        private TextBox tbxLineNumber1;
        private TextBox tbxLineNumber2;
        private TextBox tbxTotal1;
        private TextBox tbxTotal2;

        #endregion

        //SECTION: Constructors

        #region CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the <see cref="ccForm8863Report"/> class.
        /// </summary>
        public ccForm8863Report(ccTaxReportGenerator oReportManager)
        {
            _oTaxReportGenerator = oReportManager;
            InitializeReport();
        }

        #endregion

        //SECTION: Properties

        #region PROPERTIES

        /// <summary>
        /// Gets the report title.
        /// </summary>        
        public string Title
        {
            get { return _oTaxReportGenerator.ReportTitle; }
        }

        /// <summary>
        /// Gets the date criteria text.
        /// </summary>        
        public string DateCriteriaText
        {
            get { return _oTaxReportGenerator.DateCriteria; }
        }

        /// <summary>
        /// Gets the raw ArrayList of the records grabbed from the datastore
        /// </summary>
        public ArrayList Records
        {
            get
            {
                return _oTaxReportGenerator.GroupedResults.Records;
            }
        }

        /// <summary>
        /// Gets the BasicReportGenerator.
        /// </summary>        
        public ccBasicReportGenerator BasicReportGenerator
        {
            get { return _oTaxReportGenerator; }
        }

        /// <summary>
        /// Gets or sets whether or not the report is being generated as a subreport.
        /// </summary>
        public bool IsSubReport
        {
            get { return bIsSubReport; }
            set { bIsSubReport = value; }
        }

        #endregion

        //SECTION: Initializers

        #region INITIALIZERS

        /// <summary>
        /// Initializes the report.
        /// </summary>
        public void InitializeReport()
        {
            LoadLayout(GetType(), "com.elmeren.reporting.reports.ccForm8863Report.rpx");
            PageHeader = (PageHeader)Sections["PageHeader"];
            Detail = (Detail)Sections["Detail"];
            PageFooter = (PageFooter)Sections["PageFooter"];

            lblTitle = (Label)PageHeader.Controls[0];
            lblDateCriteria = (Label)PageHeader.Controls[1];
            // tbxDescription2 comes before tbxDescription1 in the layout, at index 2 versus 3;
            // these positions must match the .rpx file.
            tbxLineNumber1 = (TextBox)Detail.Controls[0];
            tbxLineNumber2 = (TextBox)Detail.Controls[1];
            tbxDescription2 = (TextBox)Detail.Controls[2];
            tbxDescription1 = (TextBox)Detail.Controls[3];
            tbxTotal1 = (TextBox)Detail.Controls[4];
            tbxTotal2 = (TextBox)Detail.Controls[5];

            // Layout changes wait for ReportStart so that IsSubReport has already been set.
            ReportStart += ccForm8863Report_ReportStart;
        }

        #endregion

        //SECTION: Events

        #region EVENTS

        /// <summary>
        /// Handles the report start event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eArgs"></param>
        private void ccForm8863Report_ReportStart(object sender, EventArgs eArgs)
        {
            // Update display options and header if this is not a subreport.
            if (!bIsSubReport)
            {
                PageHeader.Height = 0.75f;
                PageFooter.Height = 0.5f;
                // Must come before the "ReportHeader" lookup, which exists only after this call.
                Sections.InsertReportHF();

                // Hide the report header.
                Sections["ReportHeader"].Height = 0;

                // Set the header text
                lblTitle.Text = BasicReportGenerator.ReportTitle;
                lblDateCriteria.Text = BasicReportGenerator.DateCriteria;
            }
            else // Hide the header and footers of the subreports.
            {
                // An embedded copy leaves page headers and footers to the parent report.
                Sections.Remove(PageHeader);
                Sections.Remove(PageFooter);
            }

            // This handler has no try/catch, so a date criteria without " of " followed by a
            // numeric year throws out of ReportStart. For example, "Tax year of 2009." gives 2009.
            string sDate = DateCriteriaText.Split(new[] { " of " }, StringSplitOptions.None)[1];
            sDate = sDate.TrimEnd(".".ToCharArray());
            // For 2009 only, the line labels switch to 3c and 5c; other years before 2010 keep the
            // labels from the layout.
            if (int.Parse(sDate) == 2009)
            {
                tbxLineNumber1.Text = "3c";
                tbxLineNumber2.Text = "5c";
            }
            // From 2010 on, the first row is hidden, and the second row and the Detail band move
            // up 0.25 inch to close the gap.
            if (int.Parse(sDate) >= 2010)
            {
                tbxLineNumber1.Visible = false;
                tbxDescription1.Visible = false;
                tbxTotal1.Visible = false;

                tbxLineNumber2.Top -= .25f;
                tbxDescription2.Top -= .25f;
                tbxTotal2.Top -= .25f;

                Detail.Height -= .25f;
                tbxLineNumber2.Text = "3c";
            }

            var oScheduleList = ccObjectManager.getListManager().getList(enumObjectTypes.TaxScheduleId);
            // The text after the first "::" of each schedule value is shown. This is set even on a
            // hidden row, which is harmless.
            tbxDescription1.Text = (oScheduleList.GetItemById((int) enumElectronicCategory.FederalCreditPost2008).ItemValue).Split(new[] {"::"}, StringSplitOptions.None)[1];
            tbxDescription2.Text = (oScheduleList.GetItemById((int) enumElectronicCategory.FederalCreditPre2009).ItemValue).Split(new[] {"::"}, StringSplitOptions.None)[1];

            // Initialize all totals.
            for (int i = 1; i < 3; i++)
            {
                var oTextBox = Detail.Controls["tbxTotal" + i] as TextBox;
                if (oTextBox != null)
                {
                    oTextBox.Text = "$0.00";
                }
            }

            // Set The values...
            var oGrouping = _oTaxReportGenerator.GroupedResults;
            for (int i = 0; i < oGrouping.Groups.Count; i++)
            {
                var oCurrentGroup = oGrouping.Groups[i] as ccDataGrouping;
                if (oCurrentGroup != null)
                {
                    // Matches on the full schedule value; if several groups share a title, the
                    // last one wins.
                    if (oCurrentGroup.GroupTitle.Equals(oScheduleList.GetItemById((int)enumElectronicCategory.FederalCreditPost2008).ItemValue))
                    {
                        tbxTotal1.Text = "$" + oCurrentGroup.GetTotal("TotalAmount");
                    }
                    if (oCurrentGroup.GroupTitle.Equals(oScheduleList.GetItemById((int)enumElectronicCategory.FederalCreditPre2009).ItemValue))
                    {
                        tbxTotal2.Text = "$" + oCurrentGroup.GetTotal("TotalAmount");
                    }
                }
            }
        }

        #endregion

        DataDynamics.ActiveReports.Document.Document INeatReport.Document
        {
            get
            {
                return Document;
            }
        }

        void INeatReport.Run()
        {
            base.Run();
        }

        void INeatReport.Run(bool suppressTabHistory)
        {
            base.Run(suppressTabHistory);
        }
    }
}
