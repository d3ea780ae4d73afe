/*
 * Builds a Form 8829-style tax report on an ActiveReports layout. The constructor keeps the tax
 * report generator and loads an embedded .rpx layout, binding sections and controls to fields by
 * name or position. When the report starts, a handler sets up or removes the page header and
 * footer depending on IsSubReport. It then reads the tax year from the generator's date criteria
 * text. Years before 2006 get an embedded business-use subreport; later years get six state
 * category rows with descriptions and totals taken from the grouped results. Any exception in that
 * handler is logged and swallowed.
 */
using System;
using System.Collections;
using log4net;
using DataDynamics.ActiveReports;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;
using com.elmeren.state;
using MiraTro.Components.Logging;

namespace com.elmeren.reporting.reports
{
    /// <summary>
    ///     This class defines a Form 8829 style report.
    /// </summary>
    internal class ccForm8829Report : ActiveReport, INeatReport
    {
        //SECTION: Constants
        #region CONSTANTS

        /// <summary>
        ///     This is the string value of the qualified name of this class
        /// </summary>
        private const string sCLASS_NAME = "ccForm8829Report";

        #endregion

        //SECTION: Member Variables

        #region MEMBERS

        /// <summary>
        ///     This value specifies whether or not the form is created as a subreport. If
        ///     it is a subreport; it will not display the titles, header and footer.
        /// </summary>
        private bool bIsSubReport;

        /// <summary>
        /// Section and control fields are null until InitializeReport binds them from the loaded
        /// layout.
        /// </summary>
        private Detail Detail;
        private GroupHeader GroupHeader1;
        private Label lblDateCriteria;
        private Label lblDescription;
        private Label lblTitle;
        private Label lblTotal;

        /// <summary>
        /// This stores the business use sub report.
        /// </summary>
        private ccBasicReport oBusinessReport = null;

        /// <summary>
        /// Supplies the title, date criteria and grouped results, and builds the business-use
        /// subreport; it is fixed at construction.
        /// </summary>
        private readonly ccTaxReportGenerator _oTaxReportGenerator;

        /// <summary>
        /// This stores the business use subreport on the form.
        /// </summary>
        private SubReport oSubReport1;

        private PageFooter PageFooter;
        private PageHeader PageHeader;
        private TextBox tbxDescription1;
        private TextBox tbxDescription2;
        private TextBox tbxDescription3;
        private TextBox tbxDescription4;
        private TextBox tbxDescription5;
        private TextBox tbxDescription6;
        private TextBox tbxLineNumbers1;
        private TextBox tbxTotal1;
        private TextBox tbxTotal2;
        private TextBox tbxTotal3;
        private TextBox tbxTotal4;
        private TextBox tbxTotal5;
        private TextBox tbxTotal6;

        #endregion

        //SECTION: Constructors

        #region CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the <see cref="ccForm8829Report"/> class.
        /// </summary>
        public ccForm8829Report(ccTaxReportGenerator oReportManager)
        {
            // The generator is stored before the layout loads, so the report is ready to run once
            // the constructor returns.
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
            // Read through to the generator on each access; nothing is cached here.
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
                // Throws NullReferenceException if the generator has no GroupedResults yet.
                return _oTaxReportGenerator.GroupedResults.Records;
            }
        }

        /// <summary>
        /// Gets the BasicReportGenerator.
        /// </summary>        
        public ccBasicReportGenerator BasicReportGenerator
        {
            // Hands back the same tax generator, typed as its base report generator.
            get { return _oTaxReportGenerator; }
        }

        /// <summary>
        /// Gets or sets whether or not the report is being generated as a subreport.
        /// </summary>
        public bool IsSubReport
        {
            // Only the ReportStart handler reads this flag, so it must be set before the report
            // runs.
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
            // Everything below depends on the section names and control order inside this embedded
            // layout resource.
            LoadLayout(GetType(),"com.elmeren.reporting.reports.ccForm8829Report.rpx");
            PageHeader = (PageHeader) Sections["PageHeader"];
            GroupHeader1 = (GroupHeader) Sections["GroupHeader1"];
            Detail = (Detail) Sections["Detail"];
            PageFooter = (PageFooter) Sections["PageFooter"];

            // Controls are fetched by position, so reordering them in the layout binds the wrong
            // control or fails the cast with InvalidCastException.
            lblTitle = (Label) PageHeader.Controls[0];
            lblDateCriteria = (Label) PageHeader.Controls[1];
            lblDescription = (Label) GroupHeader1.Controls[2];
            lblTotal = (Label) GroupHeader1.Controls[3];

            // Even positions 2 to 10 are not bound to fields; the handler reaches tbxLineNumbers2
            // to 6 by name instead.
            oSubReport1 = (SubReport) Detail.Controls[0];
            tbxLineNumbers1 = (TextBox) Detail.Controls[1];
            tbxDescription2 = (TextBox) Detail.Controls[3];
            tbxDescription3 = (TextBox) Detail.Controls[5];
            tbxDescription4 = (TextBox) Detail.Controls[7];
            tbxDescription5 = (TextBox) Detail.Controls[9];
            tbxDescription6 = (TextBox) Detail.Controls[11];
            tbxDescription1 = (TextBox) Detail.Controls[12];
            tbxTotal1 = (TextBox) Detail.Controls[13];
            tbxTotal2 = (TextBox) Detail.Controls[14];
            tbxTotal3 = (TextBox) Detail.Controls[15];
            tbxTotal4 = (TextBox) Detail.Controls[16];
            tbxTotal5 = (TextBox) Detail.Controls[17];
            tbxTotal6 = (TextBox) Detail.Controls[18];

            // The handler is subscribed here, so each call to InitializeReport adds one more
            // subscription.
            ReportStart += ccForm8829Report_reportStart;
        }

        #endregion

        //SECTION: Events

        #region EVENTS

        /// <summary>
        /// Handles the report start event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eArgs"></param>
        private void ccForm8829Report_reportStart(object sender, EventArgs eArgs)
        {
            // Used only to label the error log entry.
            const string sMETHOD_NAME = "ccForm8829Report_reportStart()";
            try
            {
                // Update display options and header if this is not a subreport.
                if (!bIsSubReport)
                {
                    // The standalone path sizes the page header and footer, adds report header and
                    // footer sections, then collapses the report header to zero height.
                    PageHeader.Height = 0.75f;
                    PageFooter.Height = 0.5f;
                    Sections.InsertReportHF();

                    // Hide the report header.
                    Sections["ReportHeader"].Height = 0;

                    // Set the header text
                    lblTitle.Text = BasicReportGenerator.ReportTitle;
                    lblDateCriteria.Text = BasicReportGenerator.DateCriteria;
                }
                else // Hide the header and footers of the subreports.
                {
                    // As a subreport, the page header and footer are removed outright, so no title
                    // or date criteria text appears.
                    Sections.Remove(PageHeader);
                    Sections.Remove(PageFooter);
                }

                // Get the tax year
                string sDate = DateCriteriaText.Split(new[] {" of "}, StringSplitOptions.None)[1];
                // The year is the text between the first and second " of ", with trailing periods
                // trimmed; for example "... of 2005." gives "2005". Without " of ", index 1 throws
                // and the exception is logged below, leaving the rows unconfigured.
                sDate = sDate.TrimEnd(".".ToCharArray());

                // Non-numeric year text makes int.Parse throw FormatException, which is caught
                // below. A year before 2006 selects the subreport layout; 2006 or later selects
                // the six state rows.
                if (int.Parse(sDate) < 2006)
                {
                    // Shrinks the detail band, hides the total column and the first row's
                    // description and total, and widens the description label to fill the freed
                    // space.
                    Detail.Height = 0.933f;

                    lblTotal.Visible = false;
                    lblDescription.Width = 5.063f;
                    tbxDescription1.Visible = false;
                    tbxTotal1.Visible = false;

                    for (int i = 2; i < 7; i++)
                    {
                        // The names built here are "tbxLineNumbers2" to "tbxLineNumbers6" and the
                        // matching description and total boxes. tbxLineNumbers1 stays visible.
                        Detail.Controls["tbxLineNumbers" + i].Visible = false;
                        Detail.Controls["tbxDescription" + i].Visible = false;
                        Detail.Controls["tbxTotal" + i].Visible = false;
                    }

                    // Generate the report.
                    if (oBusinessReport == null)
                    {
                        // The subreport is built once per instance and reused on later runs. If
                        // the generator returns something other than a ccBasicReport, the cast
                        // gives null and the subreport stays empty.
                        oBusinessReport = _oTaxReportGenerator.GenerateTaxSubReport((int) enumElectronicCategory.BusinessUse) as ccBasicReport;
                        if (oBusinessReport != null)
                        {
                            // Makes the subreport print as wide as its container control.
                            oBusinessReport.PrintWidth = oSubReport1.Width;
                            oSubReport1.Report = oBusinessReport;
                        }
                    }
                }
                else
                {
                    // From 2006 on, the first row carries the "10b" label and the business-use
                    // subreport is hidden.
                    tbxLineNumbers1.Text = "10b";
                    oSubReport1.Visible = false;

                    // The displayed text is the part of each schedule item's value after its first
                    // "::"; for example "X::Y" shows "Y". A value without "::" throws and is
                    // logged.
                    var oScheduleList = ccObjectManager.getListManager().getList(enumObjectTypes.TaxScheduleId);
                    tbxDescription1.Text = (oScheduleList.GetItemById((int) enumElectronicCategory.StateHomeSale).ItemValue).Split(new[] {"::"}, StringSplitOptions.None)[1];
                    tbxDescription2.Text = (oScheduleList.GetItemById((int) enumElectronicCategory.StateDAndO).ItemValue).Split(new[] {"::"}, StringSplitOptions.None)[1];
                    tbxDescription3.Text = (oScheduleList.GetItemById((int) enumElectronicCategory.StateFinancial).ItemValue).Split(new[] {"::"}, StringSplitOptions.None)[1];
                    tbxDescription4.Text = (oScheduleList.GetItemById((int) enumElectronicCategory.StateRealEstate).ItemValue).Split(new[] {"::"}, StringSplitOptions.None)[1];
                    tbxDescription5.Text = (oScheduleList.GetItemById((int) enumElectronicCategory.StateLife).ItemValue).Split(new[] {"::"}, StringSplitOptions.None)[1];
                    tbxDescription6.Text = (oScheduleList.GetItemById((int) enumElectronicCategory.StateLegal).ItemValue).Split(new[] {"::"}, StringSplitOptions.None)[1];

                    // Initialize all totals.
                    for (int i = 1; i < 7; i++)
                    {
                        // Every total starts at "$0.00", so a category with no matching group
                        // still shows zero. A missing control is skipped because of the as-cast.
                        var oTextBox = Detail.Controls["tbxTotal" + i] as TextBox;
                        if (oTextBox != null)
                        {
                            oTextBox.Text = "$0.00";
                        }
                    }

                    // Set The values...
                    var oGrouping = _oTaxReportGenerator.GroupedResults;
                    // Each group title is compared with the full schedule item value, prefix
                    // included, not with the shortened description. If two groups share a title,
                    // the later one's total wins.
                    for (int i = 0; i < oGrouping.Groups.Count; i++)
                    {
                        var oCurrentGroup = oGrouping.Groups[i] as ccDataGrouping;
                        if (oCurrentGroup != null)
                        {
                            if (oCurrentGroup.GroupTitle.Equals(oScheduleList.GetItemById((int) enumElectronicCategory.StateHomeSale).ItemValue))
                            {
                                // No currency formatting is applied: the text is "$" followed by
                                // whatever GetTotal's value prints as.
                                tbxTotal1.Text = "$" + oCurrentGroup.GetTotal("TotalAmount");
                            }
                            if (oCurrentGroup.GroupTitle.Equals(oScheduleList.GetItemById((int) enumElectronicCategory.StateDAndO).ItemValue))
                            {
                                tbxTotal2.Text = "$" + oCurrentGroup.GetTotal("TotalAmount");
                            }
                            if (oCurrentGroup.GroupTitle.Equals(oScheduleList.GetItemById((int) enumElectronicCategory.StateFinancial).ItemValue))
                            {
                                tbxTotal3.Text = "$" + oCurrentGroup.GetTotal("TotalAmount");
                            }
                            if (oCurrentGroup.GroupTitle.Equals(oScheduleList.GetItemById((int) enumElectronicCategory.StateRealEstate).ItemValue))
                            {
                                tbxTotal4.Text = "$" + oCurrentGroup.GetTotal("TotalAmount");
                            }
                            if (oCurrentGroup.GroupTitle.Equals(oScheduleList.GetItemById((int) enumElectronicCategory.StateLife).ItemValue))
                            {
                                tbxTotal5.Text = "$" + oCurrentGroup.GetTotal("TotalAmount");
                            }
                            if (oCurrentGroup.GroupTitle.Equals(oScheduleList.GetItemById((int) enumElectronicCategory.StateLegal).ItemValue))
                            {
                                tbxTotal6.Text = "$" + oCurrentGroup.GetTotal("TotalAmount");
                            }
                        }
                    }
                }
            }
            catch (Exception oEx)
            {
                // The exception is logged under the class and method names and not rethrown, so
                // the report still runs with whatever setup was finished.
                ccErrorLogger.logError(sCLASS_NAME,sMETHOD_NAME, oEx);
            }
        }

        #endregion

        /// <summary>
        /// Exposes the base report's rendered Document through the interface.
        /// </summary>
        DataDynamics.ActiveReports.Document.Document INeatReport.Document
        {
            get
            {
                return Document;
            }
        }

        /// <summary>
        /// Both interface Run overloads forward to ActiveReport.Run, which raises ReportStart and
        /// so triggers the handler above.
        /// </summary>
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
