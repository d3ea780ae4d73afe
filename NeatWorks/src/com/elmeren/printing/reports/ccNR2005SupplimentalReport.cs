/*
 * Loads its layout from an embedded .rpx resource and binds the comments DataView as its data
 * source, so the Detail section repeats once per row. Sections and controls are taken from the
 * loaded layout by name and position. Page numbers come from a counter that starts at the given
 * page and advances in each page footer's Format event. This lets the report continue the
 * numbering of pages printed before it.
 */
using System;
using System.Data;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;

namespace com.elmeren.printing.reports
{
	/// <summary>
	/// Comments report: one row per comment of the printed items, as the item label, the kind of
	/// comment and its text. The data comes as a DataView with the columns Item, CommentType and
	/// Comment; pages are numbered from the given start page.
	/// </summary>
	internal class ccNR2005SupplimentalReport : DataDynamics.ActiveReports.ActiveReport
	{
		#region Variables
		private PageHeader PageHeader;
		private Detail Detail;
		private PageFooter PageFooter;
		private Label lblTitle;
		private Label lblItem;
		private TextBox oPageNumberTextBox;

		private readonly bool bIncludePageNumbers;
		/// <summary>
		/// The next page number to print; it starts at iStartPage.
		/// </summary>
		private int iPageCounter;
		#endregion

		public ccNR2005SupplimentalReport(DataView oComments, string sTitle, string sItemLabel, int iStartPage, bool bIncludePageNumbers)
		{
			this.bIncludePageNumbers = bIncludePageNumbers;
			this.iPageCounter = iStartPage;

			// This call must come before the label texts are set, because lblTitle and lblItem
			// stay null until the layout has loaded.
			InitializeReport();

			this.lblTitle.Text = sTitle;
			this.lblItem.Text = sItemLabel;
			// The Detail section's fields must match the view's columns Item, CommentType and
			// Comment.
			this.DataSource = oComments;

			this.PageSettings.Orientation = PageOrientation.Landscape;
			this.PageSettings.Margins.Top = 0.35f;
			this.PageSettings.Margins.Bottom = 0.35f;
			this.PageSettings.Margins.Left = 0.5f;
			this.PageSettings.Margins.Right = 0.5f;
		}

		#region Report Events
		private void PageFooter_Format(object sender, EventArgs eArgs)
		{
			// When numbering is off, the text box keeps its state from the layout and the counter
			// never moves.
			if (this.bIncludePageNumbers)
			{
				this.oPageNumberTextBox.Text = "Page " + this.iPageCounter;
				this.oPageNumberTextBox.Visible = true;
				// The counter advances once per formatted footer, so a start page of 5 numbers the
				// pages 5, 6, 7 and so on.
				this.iPageCounter++;
			}
		}
		#endregion

		#region ActiveReports Designer generated code
		public void InitializeReport()
		{
			// The resource name must match the embedded .rpx. Controls are taken by position: page
			// header controls 0 and 1 are the title and item labels, and footer control 0 is the
			// page number box.
			this.LoadLayout(typeof(ccNR2005SupplimentalReport), "com.elmeren.printing.reports.ccNR2005SupplimentalReport.rpx");
			this.PageHeader = ((DataDynamics.ActiveReports.PageHeader)(this.Sections["PageHeader"]));
			this.Detail = ((DataDynamics.ActiveReports.Detail)(this.Sections["Detail"]));
			this.PageFooter = ((DataDynamics.ActiveReports.PageFooter)(this.Sections["PageFooter"]));
			this.lblTitle = ((DataDynamics.ActiveReports.Label)(this.PageHeader.Controls[0]));
			this.lblItem = ((DataDynamics.ActiveReports.Label)(this.PageHeader.Controls[1]));
			this.oPageNumberTextBox = ((DataDynamics.ActiveReports.TextBox)(this.PageFooter.Controls[0]));
			this.PageFooter.Format += new System.EventHandler(this.PageFooter_Format);
		}
		#endregion
	}
}
