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
    /// A Form 8839 style report that prints one adoption-expense line totalling several federal
    /// categories.
    /// </summary>
    internal class ccForm8839Report : ActiveReport, INeatReport
    {
        //SECTION: Constants
        #region CONSTANTS

        /// <summary>
        ///     This is the string value of the qualified name of this class
        /// </summary>
        private const string sCLASS_NAME = "ccForm8839Report";

        #endregion

        //SECTION: Member Variables

        #region MEMBERS

        /// <summary>
        ///     This value specifies whether or not the form is created as a subreport. If
        ///     it is a subreport; it will not display the titles, header and footer.
        /// </summary>
        private bool bIsSubReport;

        /// <summary>
        /// Section and control fields are filled by position from the loaded layout in
        /// InitializeReport.
        /// </summary>
        private Detail Detail;
        private Label lblDateCriteria;
        private Label lblTitle;

        private readonly ccTaxReportGenerator _oTaxReportGenerator;

        private PageFooter PageFooter;
        private PageHeader PageHeader;
        private TextBox tbxDescription1;
        private TextBox tbxTotal1;

        #endregion

        //SECTION: Constructors

        #region CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the <see cref="ccForm8839Report"/> class.
        /// </summary>
        public ccForm8839Report(ccTaxReportGenerator oReportManager)
        {
            // Must be assigned before InitializeReport, because the ReportStart handler wired
            // there reads it.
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
            LoadLayout(GetType(),"com.elmeren.reporting.reports.ccForm8839Report.rpx");
            PageHeader = (PageHeader) Sections["PageHeader"];
            Detail = (Detail) Sections["Detail"];
            PageFooter = (PageFooter) Sections["PageFooter"];

            // Layout control indexes are fixed. Index 0 of Detail is not bound to a field, so the
            // description and total are at indexes 1 and 2.
            lblTitle = (Label) PageHeader.Controls[0];
            lblDateCriteria = (Label) PageHeader.Controls[1];
            tbxDescription1 = (TextBox) Detail.Controls[1];
            tbxTotal1 = (TextBox) Detail.Controls[2];

            ReportStart += ccForm8839Report_ReportStart;
        }

        #endregion

        //SECTION: Events

        #region EVENTS

        /// <summary>
        /// Handles the report start event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eArgs"></param>
        private void ccForm8839Report_ReportStart(object sender, EventArgs eArgs)
        {
            const string sMETHOD_NAME = "ccForm8839Report_reportStart()";
            try
            {
                // Update display options and header if this is not a subreport.
                if (!bIsSubReport)
                {
                    PageHeader.Height = 0.75f;
                    PageFooter.Height = 0.5f;
                    // InsertReportHF has to come before the "ReportHeader" lookup, because that
                    // section does not exist until this call adds it.
                    Sections.InsertReportHF();

                    // Hide the report header.
                    Sections["ReportHeader"].Height = 0;

                    // Set the header text
                    lblTitle.Text = BasicReportGenerator.ReportTitle;
                    lblDateCriteria.Text = BasicReportGenerator.DateCriteria;
                }
                else // Hide the header and footers of the subreports.
                {
                    Sections.Remove(PageHeader);
                    Sections.Remove(PageFooter);
                }

                var oScheduleList = ccObjectManager.getListManager().getList(enumObjectTypes.TaxScheduleId);
                // The description is fixed text here, not read from the schedule list, unlike the
                // other forms.
                tbxDescription1.Text = "Adoption Fees, Court Costs,  Attorney Fees, Traveling Expenses & Other Expenses";

                // Initialize all totals.
                for (int i = 1; i < 2; i++)
                {
                    var oTextBox = Detail.Controls["tbxTotal" + i] as TextBox;
                    if (oTextBox != null)
                    {
                        oTextBox.Text = "$0.00";
                    }
                }

                // Set The values...
                decimal dTotal = new decimal(0);
                var oGrouping = _oTaxReportGenerator.GroupedResults;
                for (int i = 0; i < oGrouping.Groups.Count; i++)
                {
                    var oCurrentGroup = oGrouping.Groups[i] as ccDataGrouping;
                    if (oCurrentGroup != null)
                    {
                        // Group titles must equal the full schedule item value for a group to
                        // count. A group whose title matches is added once for each group entry,
                        // so duplicate titles are summed together.
                        if (oCurrentGroup.GroupTitle.Equals((oScheduleList.GetItemById((int) enumElectronicCategory.FederalOtherAdOpCourt).ItemValue)) ||
                           oCurrentGroup.GroupTitle.Equals((oScheduleList.GetItemById((int) enumElectronicCategory.FederalOtherAtForC).ItemValue)) ||
                           oCurrentGroup.GroupTitle.Equals((oScheduleList.GetItemById((int) enumElectronicCategory.FederalOtherTraExSta).ItemValue)) ||
                           oCurrentGroup.GroupTitle.Equals((oScheduleList.GetItemById((int) enumElectronicCategory.FederalOtherUPimE).ItemValue)) ||
                           oCurrentGroup.GroupTitle.Equals((oScheduleList.GetItemById((int) enumElectronicCategory.FederalOtherDirMat).ItemValue)))
                        {
                            dTotal = dTotal + oCurrentGroup.GetTotal("TotalAmount");
                        }
                    }
                }

                // A sum of exactly zero keeps the "$0.00" default text, not the decimal's own
                // formatting.
                if (dTotal != new decimal(0))
                {
                    tbxTotal1.Text = "$" + dTotal;
                }
            }
            catch (Exception oEx)
            {
                // Any failure is only logged, so the report still runs with whatever was set
                // before the exception.
                ccErrorLogger.logError(sCLASS_NAME,sMETHOD_NAME, oEx);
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
