using System;
using System.Collections;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;
using DataDynamics.ActiveReports;
using com.elmeren.state;

namespace com.elmeren.reporting.reports
{
    internal class ccFormW2GReport : ActiveReport, INeatReport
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
        private TextBox tbxDescription3;
        private TextBox tbxTotal1;
        private TextBox tbxTotal2;
        private TextBox tbxTotal3;

        #endregion

        //SECTION: Constructors

        #region CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the <see cref="ccFormW2GReport"/> class.
        /// </summary>
        public ccFormW2GReport(ccTaxReportGenerator oReportManager)
        {
            // Assigned before InitializeReport, because the ReportStart handler reads it.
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
            LoadLayout(GetType(), "com.elmeren.reporting.reports.ccFormW2GReport.rpx");
            PageHeader = (PageHeader)Sections["PageHeader"];
            Detail = (Detail)Sections["Detail"];
            PageFooter = (PageFooter)Sections["PageFooter"];

            lblTitle = (Label)PageHeader.Controls[0];
            lblDateCriteria = (Label)PageHeader.Controls[1];
            // Binding is by layout position, and the pairs are interleaved: description, total,
            // total, description, then index 5 unused, then total, description. Editing the .rpx
            // order changes which box gets which value.
            tbxDescription1 = (TextBox)Detail.Controls[1];
            tbxTotal1 = (TextBox)Detail.Controls[2];
            tbxTotal2 = (TextBox)Detail.Controls[3];
            tbxDescription2 = (TextBox)Detail.Controls[4];
            tbxTotal3 = (TextBox)Detail.Controls[6];
            tbxDescription3 = (TextBox)Detail.Controls[7];

            ReportStart += ccFormW2GReport_ReportStart;
        }

        #endregion

        //SECTION: Events

        #region EVENTS

        /// <summary>
        /// Handles the report start event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eArgs"></param>
        private void ccFormW2GReport_ReportStart(object sender, EventArgs eArgs)
        {
            // Update display options and header if this is not a subreport.
            if (!bIsSubReport)
            {
                PageHeader.Height = 0.75f;
                PageFooter.Height = 0.5f;
                // Must come before the "ReportHeader" lookup, which this call creates.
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

            // This handler has no try/catch, so a missing schedule item or a value without "::"
            // throws out of ReportStart.
            var oScheduleList = ccObjectManager.getListManager().getList(enumObjectTypes.TaxScheduleId);
            tbxDescription1.Text = (oScheduleList.GetItemById((int) enumElectronicCategory.Federal1099RWgering).
                                        ItemValue).Split(new[] {"::"}, StringSplitOptions.None)[1];
            tbxDescription2.Text = (oScheduleList.GetItemById((int) enumElectronicCategory.Federal1099RWg).ItemValue).
                Split(new[] {"::"}, StringSplitOptions.None)[1];
            tbxDescription3.Text = (oScheduleList.GetItemById((int) enumElectronicCategory.Federal1099MWg).ItemValue).
                Split(new[] {"::"}, StringSplitOptions.None)[1];
            // Initialize all totals.
            for (int i = 1; i < 4; i++)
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
                    // Group titles must equal the full schedule value, prefix included. Duplicate
                    // titles overwrite each other, so the last one wins rather than being summed.
                    if (oCurrentGroup.GroupTitle.Equals(oScheduleList.GetItemById((int) enumElectronicCategory.Federal1099RWgering).ItemValue))
                    {
                        tbxTotal1.Text = "$" + oCurrentGroup.GetTotal("TotalAmount");
                    }
                    if (oCurrentGroup.GroupTitle.Equals(oScheduleList.GetItemById((int) enumElectronicCategory.Federal1099RWg).ItemValue))
                    {
                        tbxTotal2.Text = "$" + oCurrentGroup.GetTotal("TotalAmount");
                    }
                    if (oCurrentGroup.GroupTitle.Equals(oScheduleList.GetItemById((int) enumElectronicCategory.Federal1099MWg).ItemValue))
                    {
                        tbxTotal3.Text = "$" + oCurrentGroup.GetTotal("TotalAmount");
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
