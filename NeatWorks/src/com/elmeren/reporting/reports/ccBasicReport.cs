/*
 * Prints a ccBasicReportGenerator's grouped results as an ActiveReports report without a data
 * source. At ReportStart, SetupColumns picks up to twelve displayed fields as columns and finds
 * the amount field that percentages are based on. BuildRows then walks the generator's grouping
 * tree into a flat list of heading, item and total rows. Each FetchData passes the next row to
 * ShowRow, which fills the single Detail section's title box and column boxes, so every printed
 * row reuses the same controls. Column indexes, the percentage base and the grand total are worked
 * out once, before any row is built, and shared by the row builders.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using DataDynamics.ActiveReports;
using com.elmeren.gui.forms;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;
using MiraTro.Components.Logging;

namespace com.elmeren.reporting.reports
{
	/// <summary>
	/// The basic (grouped) report of a report generator: a heading for each group of every
	/// grouping level with the group's rows below it and its totals after them, then the grand
	/// total. In a summary report the last grouping level is printed inline, one row per group
	/// with its number of expenses and its total. The columns are the displayed fields that are
	/// not shown as headings, sharing the print width equally.
	/// </summary>
	internal class ccBasicReport : ActiveReport, INeatReport
	{
		#region Constants
		private const string sCLASS_NAME = "ccBasicReport";
		/// <summary>
		/// Matches the twelve column labels and text boxes taken from the layout; displayed fields
		/// beyond the twelfth are dropped.
		/// </summary>
		private const int iMAX_COLUMNS = 12;
		/// <summary>
		/// Indent per grouping level, so level 2 starts 0.4 from the left edge.
		/// </summary>
		private const float fINDENT = 0.2f;
		private const string sTOTAL_AMOUNT = "TotalAmount";
		#endregion

		#region Report Variables
		private readonly ccBasicReportGenerator _oReportGenerator;
		private bool _bIsSubReport;

		private PageHeader PageHeader;
		private GroupHeader ColumnHeader;
		private Detail Detail;
		private PageFooter PageFooter;
		private Label lblTitle;
		private Label lblDateCriteria;
		private TextBox tbxGroupTitle;
		private TextBox tbxPageNumber;
		private Line lnColumnHeader;
		private readonly List<Label> _lstColumnLabels = new List<Label>();
		private readonly List<TextBox> _lstColumnTextBoxes = new List<TextBox>();

		/// <summary>
		/// Font for ordinary rows; _oTotalFont, its bold form, is used for total rows.
		/// </summary>
		private readonly Font _oRowFont = new Font("Arial", 8f);
		private readonly Font _oTotalFont = new Font("Arial", 8f, FontStyle.Bold);

		/// <summary>
		/// Index in the generator's report fields of the field printed in each column.
		/// </summary>
		private readonly List<int> _lstColumnFieldIndex = new List<int>();
		/// <summary>
		/// Built once at ReportStart and read in order by FetchData through _iCurrentRow.
		/// </summary>
		private readonly List<ccReportRow> _lstRows = new List<ccReportRow>();
		private int _iGroupingLevels;
		/// <summary>
		/// The grouping level printed as one row per group instead of headings. It is -1 when there
		/// is none, which matches no level.
		/// </summary>
		private int _iInlineGroupLevel = -1;
		/// <summary>
		/// Field name whose group totals give the percentages and the summary totals; it stays
		/// "TotalAmount" when no base field is found.
		/// </summary>
		private string _sPercentBaseField = sTOTAL_AMOUNT;
		/// <summary>
		/// Index in the report fields of the base field, used to read single records.
		/// </summary>
		private int _iPercentBaseFieldIndex = -1;
		/// <summary>
		/// The base field's total over all records; when it is zero, every percentage is zero.
		/// </summary>
		private decimal _dGrandTotal;
		private int _iCurrentRow;
		/// <summary>
		/// The next page number; it starts at 1 and advances once per page footer.
		/// </summary>
		private int _iPageNumber = 1;
		#endregion

		public ccBasicReport(ccBasicReportGenerator oReportGenerator)
		{
			_oReportGenerator = oReportGenerator;
			InitializeReport();
		}

		#region INeatReport Properties
		public string Title
		{
			get { return _oReportGenerator.ReportTitle; }
		}

		public string DateCriteriaText
		{
			get { return _oReportGenerator.DateCriteria; }
		}

		/// <summary>
		/// The report's records (ccBasicReportData), as grouped and sorted by the generator.
		/// </summary>
		public ArrayList Records
		{
			get { return _oReportGenerator.GroupedResults.Records; }
		}

		public ccBasicReportGenerator BasicReportGenerator
		{
			get { return _oReportGenerator; }
		}

		/// <summary>
		/// A sub-report prints without its page header and footer; it must be set before the run.
		/// </summary>
		public bool IsSubReport
		{
			get { return _bIsSubReport; }
			set { _bIsSubReport = value; }
		}
		#endregion

		#region Report Events
		private void ccBasicReport_ReportStart(object sender, EventArgs eArgs)
		{
			const string sMETHOD_NAME = "ccBasicReport_ReportStart()";
			try
			{
				if (!_bIsSubReport)
				{
					lblTitle.Text = Title;
					lblDateCriteria.Text = DateCriteriaText;
					// Any supplemental text is appended to the date line after two spaces.
					if (_oReportGenerator.SupplimentalInfo.Length > 0)
					{
						lblDateCriteria.Text += "  " + _oReportGenerator.SupplimentalInfo;
					}
				}
				else
				{
					// Removing the sections drops the title and page numbers, so a sub-report
					// prints only its columns and rows.
					Sections.Remove(PageHeader);
					Sections.Remove(PageFooter);
				}

				// SetupColumns must run first, because the row builders read the column indexes,
				// the inline level and the percentage base it sets.
				SetupColumns();
				BuildRows();
			}
			catch (Exception ex)
			{
				// Errors are logged, not rethrown, so the report prints only the rows built before
				// the failure.
				ccErrorLogger.logError(sCLASS_NAME, sMETHOD_NAME, ex);
			}
		}

		private void ccBasicReport_FetchData(object sender, FetchEventArgs eArgs)
		{
			// An empty list ends the report on the first fetch.
			if (_iCurrentRow >= _lstRows.Count)
			{
				eArgs.EOF = true;
				return;
			}

			// Shows the row at the current index and then moves past it.
			ShowRow(_lstRows[_iCurrentRow++]);
			eArgs.EOF = false;
		}

		private void PageFooter_Format(object sender, EventArgs eArgs)
		{
			// Prints "Page 1", "Page 2" and so on.
			tbxPageNumber.Text = "Page " + _iPageNumber++;
		}
		#endregion

		#region Layout
		/// <summary>
		/// Chooses the printed columns and places them across the print width.
		/// </summary>
		private void SetupColumns()
		{
			List<ccReportField> lstFields = _oReportGenerator.ReportFields;
			_iGroupingLevels = 0;
			bool bHasInlineLevel = false;
			foreach (ccReportField oField in lstFields)
			{
				if (oField.IsGrouped)
				{
					_iGroupingLevels++;
				}
				if (oField.FieldDescriptor.FieldName.Equals(enumCustomColumns.NumberOfExpenses.ToString()))
				{
					bHasInlineLevel = true;
				}
			}
			// Three grouped fields with a NumberOfExpenses field give three levels and inline
			// level 2; without that field every level prints as headings.
			_iInlineGroupLevel = bHasInlineLevel ? _iGroupingLevels - 1 : -1;

			int iPercentIndex = -1;
			for (int li = 0; li < lstFields.Count; li++)
			{
				ccReportField oField = lstFields[li];
				// Only the first PercentOfTotal field counts; its position limits the search for a
				// base amount.
				if (oField.FieldDescriptor.FieldName.Equals(enumCustomColumns.PercentOfTotal.ToString()) && iPercentIndex < 0)
				{
					iPercentIndex = li;
				}
				// A displayed field becomes a column unless it is grouped at a heading level. The
				// inline level's grouped field stays, so each group's title appears in it.
				if (oField.IsForDisplay && _lstColumnFieldIndex.Count < iMAX_COLUMNS
					&& (!oField.IsGrouped || oField.GroupOrder == _iInlineGroupLevel))
				{
					_lstColumnFieldIndex.Add(li);
				}
			}

			// Percentages are of the total amount or, without one, of the last amount before them.
			_iPercentBaseFieldIndex = FindField(sTOTAL_AMOUNT);
			// FindField counts only queried fields, so an unqueried TotalAmount is not chosen.
			if (_iPercentBaseFieldIndex < 0)
			{
				// Keeps the last queried amount before the percent column. With amounts at 1 and 4
				// and the percent at 6, the base is 4. With no percent column the index is -1, so
				// the loop never runs.
				for (int li = 0; li < iPercentIndex; li++)
				{
					if (IsAmount(lstFields[li].FieldDescriptor) && lstFields[li].IsQueried)
					{
						_iPercentBaseFieldIndex = li;
					}
				}
			}
			if (_iPercentBaseFieldIndex >= 0)
			{
				_sPercentBaseField = lstFields[_iPercentBaseFieldIndex].FieldDescriptor.FieldName;
			}

			float fShare = _oReportGenerator.GetColumnWidth();
			// The share is the fraction of the print width given to each column. It is rejected
			// when it is not a positive finite number or when the columns would overflow the
			// width, with a small allowance for rounding. Five columns at 0.25 give 1.25, so each
			// falls back to 0.2.
			if (float.IsInfinity(fShare) || float.IsNaN(fShare) || fShare <= 0 || _lstColumnFieldIndex.Count * fShare > 1.0001f)
			{
				fShare = 1f / Math.Max(1, _lstColumnFieldIndex.Count);
			}
			// A print width of 10 and a share of 0.2 make columns 2 wide, so column 3 starts at 6.
			float fColumnWidth = PrintWidth * fShare;

			tbxGroupTitle.Width = PrintWidth;
			tbxPageNumber.Width = PrintWidth;
			lnColumnHeader.Width = PrintWidth;
			lblTitle.Width = PrintWidth;
			lblDateCriteria.Width = PrintWidth;
			for (int i = 0; i < iMAX_COLUMNS; i++)
			{
				Label oLabel = _lstColumnLabels[i];
				TextBox oTextBox = _lstColumnTextBoxes[i];
				// Unused slots are hidden in both the header and the Detail section.
				bool bInUse = i < _lstColumnFieldIndex.Count;
				oLabel.Visible = bInUse;
				oTextBox.Visible = bInUse;
				if (!bInUse)
				{
					continue;
				}

				ccGridDescriptor oDescriptor = lstFields[_lstColumnFieldIndex[i]].FieldDescriptor;
				oLabel.Left = i * fColumnWidth;
				oLabel.Width = fColumnWidth;
				oTextBox.Left = i * fColumnWidth;
				oTextBox.Width = fColumnWidth;
				oLabel.Text = _oReportGenerator.GetFieldDisplayNameForReport(_oReportGenerator.FilterCriteria, oDescriptor);
				// Numbers are right-aligned in both the header and the values.
				TextAlignment eAlignment = IsNumeric(oDescriptor) ? TextAlignment.Right : TextAlignment.Left;
				oLabel.Alignment = eAlignment;
				oTextBox.Alignment = eAlignment;
			}
		}

		/// <summary>
		/// Returns the index of the first queried field with this name, or -1.
		/// </summary>
		private int FindField(string sFieldName)
		{
			List<ccReportField> lstFields = _oReportGenerator.ReportFields;
			for (int li = 0; li < lstFields.Count; li++)
			{
				if (lstFields[li].IsQueried && lstFields[li].FieldDescriptor.FieldName.Equals(sFieldName))
				{
					return li;
				}
			}
			return -1;
		}

		private static bool IsAmount(ccGridDescriptor oDescriptor)
		{
			return oDescriptor.DataTypeId == 3 || oDescriptor.DataTypeId == 9;
		}

		private static bool IsNumeric(ccGridDescriptor oDescriptor)
		{
			// The count, summary total and percent columns are also numeric, so they align right.
			return IsAmount(oDescriptor)
				|| oDescriptor.FieldName.Equals(enumCustomColumns.NumberOfExpenses.ToString())
				|| oDescriptor.FieldName.Equals(enumCustomColumns.SummaryTotal.ToString())
				|| oDescriptor.FieldName.Equals(enumCustomColumns.PercentOfTotal.ToString());
		}
		#endregion

		#region Rows
		/// <summary>
		/// One printed row: a group heading, an item (or inline group), or a group's totals.
		/// </summary>
		private class ccReportRow
		{
			/// <summary>
			/// A heading shows only its title, while a total shows its caption and its amounts.
			/// </summary>
			public bool bIsHeading;
			public bool bIsTotal;
			/// <summary>
			/// The grouping depth, which sets the indent.
			/// </summary>
			public int iLevel;
			public string sTitle = "";
			/// <summary>
			/// One formatted string per printed column, in column order.
			/// </summary>
			public readonly List<string> lstValues = new List<string>();
		}

		private void BuildRows()
		{
			ccDataGrouping oRoot = _oReportGenerator.GroupedResults;
			// Worked out before any row, because every percentage divides by it.
			_dGrandTotal = oRoot.GetTotal(_sPercentBaseField);
			AddGroupRows(oRoot, 0);
			_lstRows.Add(CreateTotalRow(oRoot, 0, "Grand Total"));
		}

		private void AddGroupRows(ccDataGrouping oGrouping, int iLevel)
		{
			// At the inline level each group becomes one summary row, with no heading or record
			// rows.
			if (iLevel == _iInlineGroupLevel)
			{
				foreach (ccDataGrouping oGroup in oGrouping.Groups)
				{
					_lstRows.Add(CreateGroupRow(oGroup, iLevel, false));
				}
			}
			else if (iLevel < _iGroupingLevels)
			{
				foreach (ccDataGrouping oGroup in oGrouping.Groups)
				{
					ccReportRow oHeading = new ccReportRow();
					oHeading.bIsHeading = true;
					oHeading.iLevel = iLevel;
					oHeading.sTitle = oGroup.GroupTitle.Length > 0 ? oGroup.GroupTitle : "(None)";
					_lstRows.Add(oHeading);

					AddGroupRows(oGroup, iLevel + 1);
					_lstRows.Add(CreateTotalRow(oGroup, iLevel, "Total " + oHeading.sTitle));
				}
			}
			else
			{
				// Below the last level the records print one per row.
				foreach (object oRecord in oGrouping.Records)
				{
					_lstRows.Add(CreateRecordRow(oRecord, iLevel));
				}
			}
		}

		private ccReportRow CreateRecordRow(object oRecord, int iLevel)
		{
			ccReportRow oRow = new ccReportRow();
			oRow.iLevel = iLevel;
			foreach (int iFieldIndex in _lstColumnFieldIndex)
			{
				ccGridDescriptor oDescriptor = _oReportGenerator.ReportFields[iFieldIndex].FieldDescriptor;
				string sFieldName = oDescriptor.FieldName;
				object oValue;
				if (sFieldName.Equals(enumCustomColumns.PercentOfTotal.ToString()))
				{
					// The record's base amount over the grand total: 25 of 200 gives 0.125, shown
					// through the column's format string.
					oValue = GetPercent(ToDecimal(ccDataGrouping.GetField(oRecord, _iPercentBaseFieldIndex)));
				}
				else if (sFieldName.Equals(enumCustomColumns.NumberOfExpenses.ToString()))
				{
					// Each record counts as one expense.
					oValue = 1;
				}
				else if (sFieldName.Equals(enumCustomColumns.SummaryTotal.ToString()))
				{
					// A single record's summary total is its own base amount.
					oValue = ToDecimal(ccDataGrouping.GetField(oRecord, _iPercentBaseFieldIndex));
				}
				else
				{
					oValue = ccDataGrouping.GetField(oRecord, iFieldIndex);
				}
				oRow.lstValues.Add(Format(oDescriptor, oValue));
			}
			return oRow;
		}

		/// <summary>
		/// A row standing for a whole group: its title in the group's own column, its number of
		/// expenses, its totals and its share of the grand total.
		/// </summary>
		private ccReportRow CreateGroupRow(ccDataGrouping oGroup, int iLevel, bool bIsTotal)
		{
			ccReportRow oRow = new ccReportRow();
			oRow.iLevel = iLevel;
			oRow.bIsTotal = bIsTotal;
			foreach (int iFieldIndex in _lstColumnFieldIndex)
			{
				ccReportField oField = _oReportGenerator.ReportFields[iFieldIndex];
				ccGridDescriptor oDescriptor = oField.FieldDescriptor;
				string sFieldName = oDescriptor.FieldName;
				// A value left null prints as an empty string, so columns that match no rule stay
				// blank.
				object oValue = null;
				if (sFieldName.Equals(enumCustomColumns.PercentOfTotal.ToString()))
				{
					oValue = GetPercent(oGroup.GetTotal(_sPercentBaseField));
				}
				else if (sFieldName.Equals(enumCustomColumns.NumberOfExpenses.ToString()))
				{
					oValue = oGroup.Records.Count;
				}
				else if (sFieldName.Equals(enumCustomColumns.SummaryTotal.ToString()))
				{
					oValue = oGroup.GetTotal(_sPercentBaseField);
				}
				else if (IsAmount(oDescriptor) && oField.IsQueried)
				{
					// Amount columns show the group's total of their own field.
					oValue = oGroup.GetTotal(sFieldName);
				}
				else if (!bIsTotal && oField.IsGrouped)
				{
					// Only inline rows repeat the group title; total rows leave grouped columns
					// blank, and ShowRow then hides them.
					oValue = oGroup.GroupTitle;
				}
				oRow.lstValues.Add(Format(oDescriptor, oValue));
			}
			return oRow;
		}

		private ccReportRow CreateTotalRow(ccDataGrouping oGroup, int iLevel, string sTitle)
		{
			// A total row is a group row with bIsTotal set and a caption.
			ccReportRow oRow = CreateGroupRow(oGroup, iLevel, true);
			oRow.sTitle = sTitle;
			return oRow;
		}

		private decimal GetPercent(decimal dValue)
		{
			// A zero grand total gives 0 instead of dividing by zero; 50 of 200 gives 0.25.
			return _dGrandTotal == 0 ? 0m : dValue / _dGrandTotal;
		}

		private static decimal ToDecimal(object oValue)
		{
			try
			{
				// Null and DBNull count as 0; only a FormatException is caught and turned into 0.
				return (oValue == null || oValue == DBNull.Value) ? 0m : Convert.ToDecimal(oValue);
			}
			catch (FormatException)
			{
				return 0m;
			}
		}

		private string Format(ccGridDescriptor oDescriptor, object oValue)
		{
			// A missing value prints as an empty string.
			if (oValue == null || oValue == DBNull.Value)
			{
				return "";
			}

			string sFormat = _oReportGenerator.GetFieldOutputFormatString(oDescriptor);
			IFormattable oFormattable = oValue as IFormattable;
			// A string is printed as it is. Other IFormattable values use the field's format
			// string with a null provider, which means the current culture.
			if (oFormattable != null && sFormat.Length > 0 && !(oValue is string))
			{
				return oFormattable.ToString(sFormat, null);
			}
			return oValue.ToString();
		}

		/// <summary>
		/// Puts a row into the detail controls: a heading across the width, a total with its
		/// caption in front of the amounts, or the column values.
		/// </summary>
		private void ShowRow(ccReportRow oRow)
		{
			// Level 0 sits at the left edge; each level adds fINDENT.
			float fIndent = oRow.iLevel * fINDENT;
			tbxGroupTitle.Visible = oRow.bIsHeading || oRow.bIsTotal;
			tbxGroupTitle.Left = fIndent;
			tbxGroupTitle.Width = PrintWidth - fIndent;
			tbxGroupTitle.Text = oRow.sTitle;

			for (int i = 0; i < _lstColumnFieldIndex.Count; i++)
			{
				TextBox oTextBox = _lstColumnTextBoxes[i];
				string sValue = i < oRow.lstValues.Count ? oRow.lstValues[i] : "";
				oTextBox.Text = sValue;
				oTextBox.Font = oRow.bIsTotal ? _oTotalFont : _oRowFont;
				// Headings hide every column. Total rows hide their empty columns so the caption
				// can run across them.
				oTextBox.Visible = !oRow.bIsHeading && !(oRow.bIsTotal && sValue.Length == 0);

				// The caption of a total ends where its first amount begins.
				if (oRow.bIsTotal && sValue.Length > 0 && tbxGroupTitle.Left + tbxGroupTitle.Width > oTextBox.Left)
				{
					// A title at 0.2 with its first amount at 6 becomes 5.8 wide. Later columns
					// lie further right and leave it unchanged, and 0.1 is the smallest width
					// allowed.
					tbxGroupTitle.Width = Math.Max(0.1f, oTextBox.Left - tbxGroupTitle.Left);
				}
			}
		}
		#endregion

		#region ActiveReports Designer generated code
		public void InitializeReport()
		{
			// Controls are taken by position and the layout must keep this order: header 0 and 1
			// are the title and date labels, ColumnHeader 0–11 are the column labels and 12 is the
			// line, Detail 0 is the group title and 1–12 are the column boxes, and footer 0 is the
			// page number.
			this.LoadLayout(this.GetType(), "com.elmeren.reporting.reports.ccBasicReport.rpx");
			this.PageHeader = (PageHeader)this.Sections["PageHeader"];
			this.ColumnHeader = (GroupHeader)this.Sections["ColumnHeader"];
			this.Detail = (Detail)this.Sections["Detail"];
			this.PageFooter = (PageFooter)this.Sections["PageFooter"];
			this.lblTitle = (Label)this.PageHeader.Controls[0];
			this.lblDateCriteria = (Label)this.PageHeader.Controls[1];
			for (int i = 0; i < iMAX_COLUMNS; i++)
			{
				_lstColumnLabels.Add((Label)this.ColumnHeader.Controls[i]);
			}
			this.lnColumnHeader = (Line)this.ColumnHeader.Controls[12];
			this.tbxGroupTitle = (TextBox)this.Detail.Controls[0];
			for (int i = 0; i < iMAX_COLUMNS; i++)
			{
				_lstColumnTextBoxes.Add((TextBox)this.Detail.Controls[i + 1]);
			}
			this.tbxPageNumber = (TextBox)this.PageFooter.Controls[0];
			this.ReportStart += new EventHandler(this.ccBasicReport_ReportStart);
			// FetchData supplies every detail row, because the report has no data source.
			this.FetchData += new FetchEventHandler(this.ccBasicReport_FetchData);
			this.PageFooter.Format += new EventHandler(this.PageFooter_Format);
		}
		#endregion
	}
}
