/*
 * Renders a fixed ActiveReports layout of up to fifteen rows, each pairing a line number, a
 * description and a dollar amount, filled from the grouped results of a ccTaxReportGenerator. The
 * constructor stores the generator, loads the embedded .rpx layout, binds sections and controls by
 * position and subscribes to ReportStart. When the report runs, the ReportStart handler sets up or
 * removes the page sections depending on IsSubReport and resets every amount to "$0.00". It then
 * parses a year from the generator's date criteria text and picks one of three row schemes: before
 * 2006, 2006 to 2008, or 2009 onward. Each scheme takes row text from a tax schedule list fetched
 * through ccObjectManager and matches group titles against that list's item values to set or sum
 * the amounts. The INeatReport members forward Document and Run to the ActiveReports base, so
 * callers can drive the report through the interface.
 */
using System;
using System.Collections;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using com.elmeren.reporting.reports;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;
using com.elmeren.state;

using MiraTro.Components.Logging;

namespace com.elmeren.reporting.reports
{
	/// <summary>
	/// Summary description for ccScheduleAReport.
	/// </summary>
	internal class ccScheduleAReport : DataDynamics.ActiveReports.ActiveReport, INeatReport
	{
		/// <summary>
		/// Class name passed to ccErrorLogger together with the method name when the ReportStart
		/// handler fails.
		/// </summary>
		private const string sCLASS_NAME = "ccScheduleAReport";

		#region -- Report Variables -----------------------------------------
		/// <summary>
		/// Read only by the ReportStart handler, so callers must set IsSubReport before the report
		/// runs. True strips the page header and footer and skips generating grouped data.
		/// </summary>
		private bool bIsSubReport = false;
		/// <summary>
		/// Section and control fields are assigned in InitializeReport from the loaded layout
		/// rather than created in code.
		/// </summary>
		private DataDynamics.ActiveReports.Detail Detail;
		private DataDynamics.ActiveReports.Label lblDateCriteria;
		private DataDynamics.ActiveReports.Label lblTitle;
		/// <summary>
		/// Source of the title, the date criteria and the grouped totals. It is set once in the
		/// constructor and read again on each run.
		/// </summary>
		private readonly ccTaxReportGenerator _oTaxReportGenerator;
		private DataDynamics.ActiveReports.PageFooter PageFooter;
		private DataDynamics.ActiveReports.PageHeader PageHeader;
		/// <summary>
		/// Row descriptions 1 to 15, set in ReportStart from list item values or from fixed text,
		/// depending on the year scheme.
		/// </summary>
		private DataDynamics.ActiveReports.TextBox tbxDescription1;
		private DataDynamics.ActiveReports.TextBox tbxDescription10;
		private DataDynamics.ActiveReports.TextBox tbxDescription11;
		private DataDynamics.ActiveReports.TextBox tbxDescription12;
		private DataDynamics.ActiveReports.TextBox tbxDescription13;
		private DataDynamics.ActiveReports.TextBox tbxDescription14;
		private DataDynamics.ActiveReports.TextBox tbxDescription15;
		private DataDynamics.ActiveReports.TextBox tbxDescription2;
		private DataDynamics.ActiveReports.TextBox tbxDescription3;
		private DataDynamics.ActiveReports.TextBox tbxDescription4;
		private DataDynamics.ActiveReports.TextBox tbxDescription5;
		private DataDynamics.ActiveReports.TextBox tbxDescription6;
		private DataDynamics.ActiveReports.TextBox tbxDescription7;
		private DataDynamics.ActiveReports.TextBox tbxDescription8;
		private DataDynamics.ActiveReports.TextBox tbxDescription9;
		/// <summary>
		/// Row line-number boxes. The 2006-and-later schemes overwrite their text, while the
		/// before-2006 scheme leaves whatever the layout holds.
		/// </summary>
		private DataDynamics.ActiveReports.TextBox tbxLineNumbers1;
		private DataDynamics.ActiveReports.TextBox tbxLineNumbers10;
		private DataDynamics.ActiveReports.TextBox tbxLineNumbers11;
		private DataDynamics.ActiveReports.TextBox tbxLineNumbers12;
		private DataDynamics.ActiveReports.TextBox tbxLineNumbers13;
		private DataDynamics.ActiveReports.TextBox tbxLineNumbers14;
		private DataDynamics.ActiveReports.TextBox tbxLineNumbers15;
		private DataDynamics.ActiveReports.TextBox tbxLineNumbers2;
		private DataDynamics.ActiveReports.TextBox tbxLineNumbers3;
		private DataDynamics.ActiveReports.TextBox tbxLineNumbers4;
		private DataDynamics.ActiveReports.TextBox tbxLineNumbers5;
		private DataDynamics.ActiveReports.TextBox tbxLineNumbers6;
		private DataDynamics.ActiveReports.TextBox tbxLineNumbers7;
		private DataDynamics.ActiveReports.TextBox tbxLineNumbers8;
		private DataDynamics.ActiveReports.TextBox tbxLineNumbers9;
		/// <summary>
		/// Row amounts are reset to "$0.00" at the start of each run. They are overwritten where a
		/// matching group is found, or by a summed value when that value is non-zero.
		/// </summary>
		private DataDynamics.ActiveReports.TextBox tbxTotal1;
		private DataDynamics.ActiveReports.TextBox tbxTotal10;
		private DataDynamics.ActiveReports.TextBox tbxTotal11;
		private DataDynamics.ActiveReports.TextBox tbxTotal12;
		private DataDynamics.ActiveReports.TextBox tbxTotal13;
		private DataDynamics.ActiveReports.TextBox tbxTotal14;
		private DataDynamics.ActiveReports.TextBox tbxTotal15;
		private DataDynamics.ActiveReports.TextBox tbxTotal2;
		private DataDynamics.ActiveReports.TextBox tbxTotal3;
		private DataDynamics.ActiveReports.TextBox tbxTotal4;
		private DataDynamics.ActiveReports.TextBox tbxTotal5;
		private DataDynamics.ActiveReports.TextBox tbxTotal6;
		private DataDynamics.ActiveReports.TextBox tbxTotal7;
		private DataDynamics.ActiveReports.TextBox tbxTotal8;
		private DataDynamics.ActiveReports.TextBox tbxTotal9;
		#endregion -- Report Variables ----------------------------------------

		#region -- Constructors ---------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="oReportManager">
		/// Tax report generator that supplies the report data.
		/// </param>
		public ccScheduleAReport(ccTaxReportGenerator oReportManager)
		{
			// The properties and the ReportStart handler dereference the generator without checks,
			// so it must be non-null.
			_oTaxReportGenerator = oReportManager;
			// Loading the layout and wiring ReportStart at construction binds the control fields
			// before any caller can run the report.
			this.InitializeReport();
		}
		#endregion -- Constructors ----------------------------------------------

		#region -- Properties ------------------------------------------------
		/// <summary>
		/// Each of these properties reads through the generator on every access; the report keeps
		/// nothing of its own.
		/// </summary>
		public string Title
		{
			get { return _oTaxReportGenerator.ReportTitle; }
		}

		public string DateCriteriaText
		{
			get { return _oTaxReportGenerator.DateCriteria; }
		}

		/// <summary>
		/// Returns the Records list of the generator's GroupedResults. For a stand-alone report
		/// that grouping is built in ReportStart, so a read before the run gets whatever the
		/// generator held at that point.
		/// </summary>
		public ArrayList Records
		{
			get { return _oTaxReportGenerator.GroupedResults.Records; }
		}

		/// <summary>
		/// Exposes the same generator typed as ccBasicReportGenerator; ReportStart reads the title
		/// and date criteria through it.
		/// </summary>
		public ccBasicReportGenerator BasicReportGenerator
		{
			get { return this._oTaxReportGenerator; }
		}

		public bool IsSubReport
		{
			get { return this.bIsSubReport; }
			set { this.bIsSubReport = value; }
		}
		#endregion -- Properties -----------------------------------------------

		#region -- ActiveReports methods -------------------------------------
		/// <summary>
		/// Called by the constructor. Loads the layout, binds the field references to its sections
		/// and controls, and subscribes the ReportStart handler; each further call repeats all
		/// three steps, adding another subscription.
		/// </summary>
		public void InitializeReport()
		{
			// The layout is an embedded resource found through this type's assembly under this
			// exact name, so renaming the resource or its namespace stops it loading.
			this.LoadLayout(this.GetType(), "com.elmeren.reporting.reports.ccScheduleAReport.rpx");

			// Sections are found by the names given in the layout and cast to their concrete
			// ActiveReports types.
			this.PageHeader = (DataDynamics.ActiveReports.PageHeader) this.Sections["PageHeader"];
			this.Detail = (DataDynamics.ActiveReports.Detail) this.Sections["Detail"];
			this.PageFooter = (DataDynamics.ActiveReports.PageFooter) this.Sections["PageFooter"];
			// Header labels are bound by position, with control 0 as the title label and control 1
			// as the date criteria label, so the .rpx control order must not change.
			this.lblTitle = (DataDynamics.ActiveReports.Label) this.PageHeader.Controls[0];
			this.lblDateCriteria = (DataDynamics.ActiveReports.Label) this.PageHeader.Controls[1];
			// Detail controls are bound by index, and the order is not uniform. Row 1 is line
			// number, description, total (0 to 2); rows 2 to 6 are total, description, line number
			// (3 to 17); rows 7 to 15 go back to line number, description, total (18 to 44).
			// Reordering controls in the layout rebinds fields, or throws InvalidCastException if
			// a type no longer matches.
			this.tbxLineNumbers1 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[0];
			this.tbxDescription1 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[1];
			this.tbxTotal1 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[2];
			this.tbxTotal2 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[3];
			this.tbxDescription2 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[4];
			this.tbxLineNumbers2 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[5];
			this.tbxTotal3 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[6];
			this.tbxDescription3 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[7];
			this.tbxLineNumbers3 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[8];
			this.tbxTotal4 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[9];
			this.tbxDescription4 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[10];
			this.tbxLineNumbers4 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[11];
			this.tbxTotal5 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[12];
			this.tbxDescription5 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[13];
			this.tbxLineNumbers5 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[14];
			this.tbxTotal6 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[15];
			this.tbxDescription6 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[16];
			this.tbxLineNumbers6 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[17];
			this.tbxLineNumbers7 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[18];
			this.tbxDescription7 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[19];
			this.tbxTotal7 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[20];
			this.tbxLineNumbers8 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[21];
			this.tbxDescription8 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[22];
			this.tbxTotal8 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[23];
			this.tbxLineNumbers9 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[24];
			this.tbxDescription9 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[25];
			this.tbxTotal9 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[26];
			this.tbxLineNumbers10 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[27];
			this.tbxDescription10 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[28];
			this.tbxTotal10 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[29];
			this.tbxLineNumbers11 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[30];
			this.tbxDescription11 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[31];
			this.tbxTotal11 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[32];
			this.tbxLineNumbers12 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[33];
			this.tbxDescription12 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[34];
			this.tbxTotal12 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[35];
			this.tbxLineNumbers13 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[36];
			this.tbxDescription13 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[37];
			this.tbxTotal13 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[38];
			this.tbxLineNumbers14 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[39];
			this.tbxDescription14 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[40];
			this.tbxTotal14 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[41];
			this.tbxLineNumbers15 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[42];
			this.tbxDescription15 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[43];
			this.tbxTotal15 = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[44];

			// All data-dependent work happens in this handler, so no row is filled until the
			// report runs.
			ReportStart += new EventHandler(this.ccScheduleAReport_reportStart);
		}

		/// <summary>
		/// Lays out the rows for the year parsed from the date criteria. Any exception, such as
		/// from parsing the date text or indexing a split item value, is logged and rethrown to the
		/// code that ran the report.
		/// </summary>
		private void ccScheduleAReport_reportStart(object sender, EventArgs eArgs)
		{
            const string sMETHOD_NAME = "ccScheduleAReport_reportStart()";
			try
			{
				// A stand-alone report gets a page header and footer plus a zero-height report
				// header. As a subreport, both page sections are removed from the section
				// collection.
				if (!this.bIsSubReport)
				{
					// Heights are in inches, ActiveReports' unit, fixing the header at 0.75 and
					// the footer at 0.5 whatever the layout says.
					this.PageHeader.Height = 0.75F;
					this.PageFooter.Height = 0.5F;
					// InsertReportHF adds a report header/footer pair, and the header is then
					// collapsed to zero height so it takes no space.
					this.Sections.InsertReportHF();
					this.Sections["ReportHeader"].Height = 0;
					// Title and date criteria are read through BasicReportGenerator, the same
					// generator that backs Title and DateCriteriaText.
					this.lblTitle.Text = this.BasicReportGenerator.ReportTitle;
					this.lblDateCriteria.Text = this.BasicReportGenerator.DateCriteria;
					// Grouped data is generated here, before any total is read below. The
					// subreport branch skips this call and reads GroupedResults as the generator
					// already holds it.
					this._oTaxReportGenerator.GenerateGroupedReportData();
				}
				else
				{
					// The header labels are left unset on this path because their section is
					// removed.
					Sections.Remove(this.PageHeader);
					Sections.Remove(this.PageFooter);
				}

				// Every amount starts as "$0.00", so a row with no matching group still shows a
				// value. The loop covers indices 1 to 15.
				for (int i = 1; i < 16; i++)
				{
					// Controls are found here by name rather than through the bound fields, so the
					// layout's control names must match as well as its order. The as-cast and null
					// check skip any name that resolves to nothing.
					DataDynamics.ActiveReports.TextBox tbx = Detail.Controls["tbxTotal" + i] as DataDynamics.ActiveReports.TextBox;
					if (tbx != null)
						tbx.Text = "$0.00"; 
				}

			    // DateCriteriaText must contain " of " followed by the year, optionally ending in
			    // periods; for example "... of 2007." gives "2007". Without " of " the [1] index
			    // throws, and a non-numeric remainder makes Int32.Parse throw; either exception
			    // lands in the catch below, which logs it and rethrows it to the caller.
			    string curYear = DateCriteriaText.Split(new string[] { " of " }, StringSplitOptions.None)[1];
                curYear = curYear.TrimEnd(".".ToCharArray());
                // Three schemes by year: before 2006 shows 10 rows, 2006 to 2008 shows 15, and
                // 2009 onward shows 14. For example, 2007 is not below 2006 but is below 2009, so
                // it takes the middle scheme.
                if (Int32.Parse(curYear) < 2006)
			    {
                    // Detail is shrunk to 2.525 inches along with hiding rows 11 to 15.
                    Detail.Height = 2.525F;

                    // Hides rows 11 to 15 by name, leaving rows 1 to 10. Line numbers on this path
                    // are whatever the layout holds.
                    for (int i = 11; i < 16; i++)
                    {
                        Detail.Controls["tbxLineNumbers" + i].Visible = false;
                        Detail.Controls["tbxDescription" + i].Visible = false;
                        Detail.Controls["tbxTotal" + i].Visible = false;
                    }
                    // The tax schedule list supplies both the row descriptions and the group
                    // titles that the amounts are matched against.
                    com.elmeren.utilities.ccList objList = com.elmeren.state.ccObjectManager.getListManager().getList(com.elmeren.utilities.enumObjectTypes.TaxScheduleId);
                    // The description is the part of the item value after "::", with the "(year
                    // 2005 only) " marker dropped. For example, "A::(year 2005 only) Fees" first
                    // splits to "(year 2005 only) Fees", and the second split with
                    // RemoveEmptyEntries leaves "Fees". A value with no "::" throws at [1].
                    tbxDescription1.Text = objList.GetItemById(-2379).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1].Split(new string[] { "(year 2005 only) " }, StringSplitOptions.RemoveEmptyEntries)[0];
                    tbxDescription2.Text = objList.GetItemById(-2376).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1].Split(new string[] { "(year 2005 only) " }, StringSplitOptions.RemoveEmptyEntries)[0];
                    // Row 3 has fixed text, and its amount comes from the overall SalesTax total
                    // rather than from a matched group.
                    tbxDescription3.Text = "US Sales Tax Summary";
                    // Rows 4 and 5 take only the text after "::" and keep any marker.
                    tbxDescription4.Text = objList.GetItemById(-2382).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription5.Text = objList.GetItemById(-2381).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription6.Text = objList.GetItemById(-2374).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1].Split(new string[] { "(year 2005 only) " }, StringSplitOptions.RemoveEmptyEntries)[0];
                    tbxDescription7.Text = objList.GetItemById(-2378).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1].Split(new string[] { "(year 2005 only) " }, StringSplitOptions.RemoveEmptyEntries)[0];
                    tbxDescription8.Text = objList.GetItemById(-2373).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1].Split(new string[] { "(year 2005 only) " }, StringSplitOptions.RemoveEmptyEntries)[0];
                    // Row 9 appends a fixed reference to the item's description.
                    tbxDescription9.Text = objList.GetItemById(-2387).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1].Split(new string[] { "(year 2005 only) " }, StringSplitOptions.RemoveEmptyEntries)[0] + " (Refer to Form 2106)";
                    tbxDescription10.Text = objList.GetItemById(-2380).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1].Split(new string[] { "(year 2005 only) " }, StringSplitOptions.RemoveEmptyEntries)[0];
                    
                    // The top-level grouping whose Groups are scanned below. Entries that are not
                    // ccDataGrouping are skipped by the as-cast.
                    com.elmeren.utilities.ccDataGrouping objGroupedResults = _oTaxReportGenerator.GroupedResults;
                    
                    // Zero keeps the "$0.00" placeholder. Otherwise the decimal is concatenated
                    // with its default ToString, so 1234.5m shows as "$1234.5", with the current
                    // culture's decimal separator and no thousands separator.
                    if (objGroupedResults.GetTotal("SalesTax") != 0)
                    {
                        tbxTotal3.Text = "$" + objGroupedResults.GetTotal("SalesTax");
                    }
                    // Each group is compared with every item value, and a match overwrites that
                    // row's amount, so if two groups share a title the later one wins.
                    for (int i = 0; i < objGroupedResults.Groups.Count; i++)
                    {
                        com.elmeren.utilities.ccDataGrouping groupObject = objGroupedResults.Groups[i] as com.elmeren.utilities.ccDataGrouping;
                        if (groupObject != null)
                        {
                            // Titles are compared ordinally, case-sensitive, with the full item
                            // value including the part before "::", not with the trimmed
                            // description shown in the row.
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2379).ItemValue))
                            {
                                // Unlike the sales tax row, a matched group's amount is written
                                // even when it is zero.
                                tbxTotal1.Text = "$" + groupObject.GetTotal("TotalAmount");
                            }
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2376).ItemValue))
                            {
                                tbxTotal2.Text = "$" + groupObject.GetTotal("TotalAmount");
                            }
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2382).ItemValue))
                            {
                                tbxTotal4.Text = "$" + groupObject.GetTotal("TotalAmount");
                            }
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2381).ItemValue))
                            {
                                tbxTotal5.Text = "$" + groupObject.GetTotal("TotalAmount");
                            }
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2374).ItemValue))
                            {
                                tbxTotal6.Text = "$" + groupObject.GetTotal("TotalAmount");
                            }
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2378).ItemValue))
                            {
                                tbxTotal7.Text = "$" + groupObject.GetTotal("TotalAmount");
                            }
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2373).ItemValue))
                            {
                                tbxTotal8.Text = "$" + groupObject.GetTotal("TotalAmount");
                            }
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2387).ItemValue))
                            {
                                tbxTotal9.Text = "$" + groupObject.GetTotal("TotalAmount");
                            }
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2380).ItemValue))
                            {
                                tbxTotal10.Text = "$" + groupObject.GetTotal("TotalAmount"); 
                            }
                        }
                    }
			    }
                else if (Int32.Parse(curYear) < 2009)
                {
                    // Row order differs from the first scheme; for example, item -2382 feeds row 3
                    // here but row 4 before 2006.
                    com.elmeren.utilities.ccList objList = com.elmeren.state.ccObjectManager.getListManager().getList(com.elmeren.utilities.enumObjectTypes.TaxScheduleId);
                    // Rows 1, 2, 14 and 15 use fixed text because each sums several list items.
                    tbxDescription1.Text = "Medical & Dental Expenses";
                    tbxDescription2.Text = "State & Local Income Taxes";
                    tbxDescription3.Text = objList.GetItemById(-2382).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription4.Text = objList.GetItemById(-2381).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription5.Text = objList.GetItemById(-2410).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription6.Text = objList.GetItemById(-2411).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription7.Text = objList.GetItemById(-2412).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription8.Text = objList.GetItemById(-2413).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription9.Text = objList.GetItemById(-2378).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription10.Text = objList.GetItemById(-2414).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription11.Text = objList.GetItemById(-2415).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1];
                    // Row 12's text puts fixed wording before item -2418's description, and its
                    // amount sums twelve items including -2418.
                    tbxDescription12.Text = "Unreimbursed Employee Expenses (Refer to Form 2106) & " + objList.GetItemById(-2418).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription13.Text = objList.GetItemById(-2416).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription14.Text = "Investment Management Fees & Misc. Subject to 2% AGI Limit";
                    tbxDescription15.Text = "Gambling Losses & Misc. Not Subject to 2% AGI Limit";

                    // Rows 1 to 8 share line labels for all three years of this scheme; rows 9 to
                    // 15 differ by year below.
                    tbxLineNumbers1.Text = "1";
                    tbxLineNumbers2.Text = "5a";
                    tbxLineNumbers3.Text = "6";
                    tbxLineNumbers4.Text = "7";
                    tbxLineNumbers5.Text = "8";
                    tbxLineNumbers6.Text = "10";
                    tbxLineNumbers7.Text = "11";
                    tbxLineNumbers8.Text = "12";
                    
                    // 2006 gets one set of labels for rows 9 to 15, and 2007 and 2008 raise each
                    // by one; for example, row 9 is "13" for 2006 and "14" otherwise.
                    if (Int32.Parse(curYear) == 2006)
                    {
                        tbxLineNumbers9.Text = "13";
                        tbxLineNumbers10.Text = "15";
                        tbxLineNumbers11.Text = "16";
                        tbxLineNumbers12.Text = "20";
                        tbxLineNumbers13.Text = "21";
                        tbxLineNumbers14.Text = "22";
                        tbxLineNumbers15.Text = "27";
                    }
                    else
                    {
                        tbxLineNumbers9.Text = "14";
                        tbxLineNumbers10.Text = "16";
                        tbxLineNumbers11.Text = "17";
                        tbxLineNumbers12.Text = "21";
                        tbxLineNumbers13.Text = "22";
                        tbxLineNumbers14.Text = "23";
                        tbxLineNumbers15.Text = "28";
                    }
                    
                    // Accumulators for the rows that sum several groups. Each is written only when
                    // non-zero, so an all-zero sum keeps "$0.00".
                    decimal tbxTotal1decimal = 0;
                    decimal tbxTotal2decimal = 0;
                    decimal tbxTotal12decimal = 0;
                    decimal tbxTotal14decimal = 0;
                    decimal tbxTotal15decimal = 0;

                    com.elmeren.utilities.ccDataGrouping objGroupedResults = _oTaxReportGenerator.GroupedResults;
                    for (int i = 0; i < objGroupedResults.Groups.Count; i++)
                    {
                        com.elmeren.utilities.ccDataGrouping groupObject = objGroupedResults.Groups[i] as com.elmeren.utilities.ccDataGrouping;
                        if (groupObject != null)
                        {
                            // Any group whose title equals one of these three item values adds to
                            // row 1; for example, groups totalling 100, 50 and 25 give tbxTotal1
                            // the text "$175".
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2404).ItemValue) ||
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2405).ItemValue) ||
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2406).ItemValue))
                            {
                                tbxTotal1decimal += groupObject.GetTotal("TotalAmount");
                            }
                            // Row 2 sums three other items in the same way.
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2407).ItemValue) ||
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2408).ItemValue) ||
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2409).ItemValue))
                            {
                                tbxTotal2decimal += groupObject.GetTotal("TotalAmount");
                            }
                            // Single-item rows overwrite their amount directly instead of
                            // accumulating.
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2382).ItemValue))
                            {
                                tbxTotal3.Text = "$" + groupObject.GetTotal("TotalAmount");
                            }
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2381).ItemValue))
                            {
                                tbxTotal4.Text = "$" + groupObject.GetTotal("TotalAmount");
                            }
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2410).ItemValue))
                            {
                                tbxTotal5.Text = "$" + groupObject.GetTotal("TotalAmount");
                            }
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2411).ItemValue))
                            {
                                tbxTotal6.Text = "$" + groupObject.GetTotal("TotalAmount");
                            }
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2412).ItemValue))
                            {
                                tbxTotal7.Text = "$" + groupObject.GetTotal("TotalAmount");
                            }
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2413).ItemValue))
                            {
                                tbxTotal8.Text = "$" + groupObject.GetTotal("TotalAmount");
                            }
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2378).ItemValue))
                            {
                                tbxTotal9.Text = "$" + groupObject.GetTotal("TotalAmount");
                            }
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2414).ItemValue))
                            {
                                tbxTotal10.Text = "$" + groupObject.GetTotal("TotalAmount");
                            }
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2415).ItemValue))
                            {
                                tbxTotal11.Text = "$" + groupObject.GetTotal("TotalAmount");
                            }
                            // Row 12 accumulates across the twelve listed items.
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2418).ItemValue) ||
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2469).ItemValue) ||
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2471).ItemValue) ||
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2470).ItemValue) ||
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2468).ItemValue) ||
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2472).ItemValue) ||
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2476).ItemValue) ||
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2477).ItemValue) ||
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2478).ItemValue) ||
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2473).ItemValue) ||
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2474).ItemValue) || 
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2475).ItemValue))
                            {
                                tbxTotal12decimal += groupObject.GetTotal("TotalAmount");
                            }
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2416).ItemValue))
                            {
                                tbxTotal13.Text = "$" + groupObject.GetTotal("TotalAmount");
                            }
                            // Rows 14 and 15 each sum two items.
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2417).ItemValue) ||
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2419).ItemValue))
                            {
                                tbxTotal14decimal += groupObject.GetTotal("TotalAmount");
                            }
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2420).ItemValue) || 
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2421).ItemValue))
                            {
                                tbxTotal15decimal += groupObject.GetTotal("TotalAmount");
                            }
                        }
                    }

                    // Sums are written after the loop, so each row shows the combined amount of
                    // all its matching groups.
                    if (tbxTotal1decimal != 0)
                    {
                        tbxTotal1.Text = "$" + tbxTotal1decimal;
                    }
                    if (tbxTotal2decimal != 0)
                    {
                        tbxTotal2.Text = "$" + tbxTotal2decimal;
                    }
                    if (tbxTotal12decimal != 0)
                    {
                        tbxTotal12.Text = "$" + tbxTotal12decimal;
                    }
                    if (tbxTotal14decimal != 0)
                    {
                        tbxTotal14.Text = "$" + tbxTotal14decimal;
                    }
                    if (tbxTotal15decimal != 0)
                    {
                        tbxTotal15.Text = "$" + tbxTotal15decimal;
                    }
                }
                else
                {
                    // From 2009 on, rows 1 to 14 are used and row 15 is hidden at the end; Detail
                    // keeps the layout's height.
                    com.elmeren.utilities.ccList objList = com.elmeren.state.ccObjectManager.getListManager().getList(com.elmeren.utilities.enumObjectTypes.TaxScheduleId);
                    tbxDescription1.Text = "Medical & Dental Expenses";
                    tbxDescription2.Text = "State & Local Income Taxes";
                    tbxDescription3.Text = objList.GetItemById(-2382).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1];
                    // Row 4 has fixed text because it now sums items -2381 and -2410, which had
                    // separate rows 4 and 5 in the middle scheme. As a result, every later row
                    // sits one position earlier.
                    tbxDescription4.Text = "Personal Property & Other Taxes";
                    tbxDescription5.Text = objList.GetItemById(-2411).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription6.Text = objList.GetItemById(-2412).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription7.Text = objList.GetItemById(-2413).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription8.Text = objList.GetItemById(-2378).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription9.Text = objList.GetItemById(-2414).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription10.Text = objList.GetItemById(-2415).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription11.Text = "Unreimbursed Employee Expenses (Refer to Form 2106) & " + objList.GetItemById(-2418).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription12.Text = objList.GetItemById(-2416).ItemValue.Split(new string[] { "::" }, StringSplitOptions.None)[1];
                    tbxDescription13.Text = "Investment Management Fees & Misc. Subject to 2% AGI Limit";
                    tbxDescription14.Text = "Gambling Losses & Misc. Not Subject to 2% AGI Limit";

                    // One fixed set of line labels serves every year in this scheme, and row 15
                    // gets none since it is hidden.
                    tbxLineNumbers1.Text = "1";
                    tbxLineNumbers2.Text = "5a";
                    tbxLineNumbers3.Text = "6";
                    tbxLineNumbers4.Text = "8";
                    tbxLineNumbers5.Text = "10";
                    tbxLineNumbers6.Text = "11";
                    tbxLineNumbers7.Text = "12";
                    tbxLineNumbers8.Text = "14";
                    tbxLineNumbers9.Text = "16";
                    tbxLineNumbers10.Text = "17";
                    tbxLineNumbers11.Text = "21";
                    tbxLineNumbers12.Text = "22";
                    tbxLineNumbers13.Text = "23";
                    tbxLineNumbers14.Text = "28";


                    // Accumulators for rows 1, 2, 4, 11, 13 and 14, each written only when
                    // non-zero.
                    decimal tbxTotal1decimal = 0;
                    decimal tbxTotal2decimal = 0;
                    decimal tbxTotal4decimal = 0;
                    decimal tbxTotal11decimal = 0;
                    decimal tbxTotal13decimal = 0;
                    decimal tbxTotal14decimal = 0;

                    com.elmeren.utilities.ccDataGrouping objGroupedResults = _oTaxReportGenerator.GroupedResults;
                    for (int i = 0; i < objGroupedResults.Groups.Count; i++)
                    {
                        com.elmeren.utilities.ccDataGrouping groupObject = objGroupedResults.Groups[i] as com.elmeren.utilities.ccDataGrouping;
                        if (groupObject != null)
                        {
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2404).ItemValue) ||
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2405).ItemValue) ||
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2406).ItemValue))
                            {
                                tbxTotal1decimal += groupObject.GetTotal("TotalAmount");
                            }
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2407).ItemValue) ||
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2408).ItemValue) ||
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2409).ItemValue))
                            {
                                tbxTotal2decimal += groupObject.GetTotal("TotalAmount");
                            }
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2382).ItemValue))
                            {
                                tbxTotal3.Text = "$" + groupObject.GetTotal("TotalAmount");
                            }
                            // Row 4 merges the two items that had rows of their own before 2009.
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2381).ItemValue) || 
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2410).ItemValue))
                            {
                                tbxTotal4decimal += groupObject.GetTotal("TotalAmount");
                            }
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2411).ItemValue))
                            {
                                tbxTotal5.Text = "$" + groupObject.GetTotal("TotalAmount");
                            }
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2412).ItemValue))
                            {
                                tbxTotal6.Text = "$" + groupObject.GetTotal("TotalAmount");
                            }
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2413).ItemValue))
                            {
                                tbxTotal7.Text = "$" + groupObject.GetTotal("TotalAmount");
                            }
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2378).ItemValue))
                            {
                                tbxTotal8.Text = "$" + groupObject.GetTotal("TotalAmount");
                            }
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2414).ItemValue))
                            {
                                tbxTotal9.Text = "$" + groupObject.GetTotal("TotalAmount");
                            }
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2415).ItemValue))
                            {
                                tbxTotal10.Text = "$" + groupObject.GetTotal("TotalAmount");
                            }
                            // The twelve items that fed row 12 in the middle scheme feed row 11
                            // here.
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2418).ItemValue) ||
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2469).ItemValue) ||
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2471).ItemValue) ||
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2470).ItemValue) ||
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2468).ItemValue) ||
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2472).ItemValue) ||
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2476).ItemValue) ||
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2477).ItemValue) ||
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2478).ItemValue) ||
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2473).ItemValue) ||
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2474).ItemValue) ||
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2475).ItemValue))
                            {
                                tbxTotal11decimal += groupObject.GetTotal("TotalAmount");
                            }
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2416).ItemValue))
                            {
                                tbxTotal12.Text = "$" + groupObject.GetTotal("TotalAmount");
                            }
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2417).ItemValue) ||
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2419).ItemValue))
                            {
                                tbxTotal13decimal += groupObject.GetTotal("TotalAmount");
                            }
                            if (groupObject.GroupTitle.Equals(objList.GetItemById(-2420).ItemValue) ||
                                groupObject.GroupTitle.Equals(objList.GetItemById(-2421).ItemValue))
                            {
                                tbxTotal14decimal += groupObject.GetTotal("TotalAmount");
                            }
                        }
                    }

                    if (tbxTotal1decimal != 0)
                    {
                        tbxTotal1.Text = "$" + tbxTotal1decimal;
                    }
                    if (tbxTotal2decimal != 0)
                    {
                        tbxTotal2.Text = "$" + tbxTotal2decimal;
                    }
                    if (tbxTotal4decimal != 0)
                    {
                        tbxTotal4.Text = "$" + tbxTotal4decimal;
                    }
                    if (tbxTotal11decimal != 0)
                    {
                        tbxTotal11.Text = "$" + tbxTotal11decimal;
                    }
                    if (tbxTotal13decimal != 0)
                    {
                        tbxTotal13.Text = "$" + tbxTotal13decimal;
                    }
                    if (tbxTotal14decimal != 0)
                    {
                        tbxTotal14.Text = "$" + tbxTotal14decimal;
                    }
                    // Only row 15 is hidden in this scheme, whereas before 2006 rows 11 to 15 are
                    // hidden and Detail is also shortened.
                    tbxLineNumbers15.Visible = false;
                    tbxDescription15.Visible = false;
                    tbxTotal15.Visible = false;
                }

			}
			catch (Exception e)
			{
				// Logs with the class and method names before rethrowing.
				ccErrorLogger.logError(sCLASS_NAME, sMETHOD_NAME, e);
				// The bare throw rethrows the same exception with its original stack trace, so the
				// code running the report sees the failure.
				throw;
			}
		}
		#endregion -- Active Reports methods ------------------------------------

		#region -- INeatReport ---------------------------------------------------
		/// <summary>
		/// Explicit interface members forward to the ActiveReports base, so code holding an
		/// INeatReport can read the generated Document.
		/// </summary>
		DataDynamics.ActiveReports.Document.Document INeatReport.Document
		{
			get { return base.Document; }
		}

		/// <summary>
		/// Runs the report through the base, which raises ReportStart and so fills the rows.
		/// </summary>
		void INeatReport.Run()
		{
			base.Run();
		}

		/// <summary>
		/// Passes the sync flag unchanged to the base Run.
		/// </summary>
		void INeatReport.Run(bool bSyncDocument)
		{
			base.Run(bSyncDocument);
		}
		#endregion -- INeatReport ---------------------------------------------------
    }
}
