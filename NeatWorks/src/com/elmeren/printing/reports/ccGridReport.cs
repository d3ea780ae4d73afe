/*
 * Lays out and fills a landscape grid report in ActiveReports, with up to twenty-six configurable
 * columns, line numbers, optional alternating row bands, page numbers, running money totals and
 * two optional supplemental sub-reports in the footer. The constructor loads the designer layout
 * and pairs each header label with its detail text box; the caller then configures columns, calls
 * CalculateReceiptColumnPostion and binds a DataView. During the run, ReportStart finds the amount
 * column, and FetchData and Detail_Format number, band, reformat and total each row.
 * ReportFooter_Format then copies the accumulated totals into nine footer label/text-box slots.
 * Row totals live in each column's _totals object, so the footer sees only what Detail_Format has
 * added.
 */
using System;
using System.Collections.Generic;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using System.Drawing;
using System.Drawing.Printing;
using com.elmeren.gui.controls.printing;
using com.elmeren.documents;

namespace com.elmeren.printing.reports
{
    internal class ccGridReport : ActiveReport
    {
        /// <summary>
        /// Added to every column's X position, in both the header and the detail row, so the
        /// columns start to the right of the line-number text box.
        /// </summary>
        const float LINE_NUMBER_COMP = 0.3f;
        /// <summary>
        /// Used twice: as the gap between the receipt header and the column labels, and as the
        /// padding below the labels when the report header height is computed.
        /// </summary>
        const float SPACE_FROM_HEADER = 0.25f;
        const float COLUMN_SPACING = 0.09f;
        const float REPORT_WIDTH = 10.485f;
        /// <summary>
        /// X position of the first column before LINE_NUMBER_COMP is added; each later visible
        /// column starts after the previous width plus COLUMN_SPACING.
        /// </summary>
        const float COLUMN_START_VALUE_X = 0.07f;
        /// <summary>
        /// Fixed X position where every footer total label is placed, whatever the X position of
        /// the column it totals.
        /// </summary>
        const float TOTAL_START_VALUE_X = 5f;
        const float BOTTOM_MARGIN = 0.35f;
        const float TOP_MARGIN = 0.35f;
        const float LEFT_MARGIN = 0.25f;
        const float RIGHT_MARGIN = 0.25f;

        /// <summary>
        /// Text written into a true boolean cell for non-HTML exports, drawn with the Wingdings
        /// font that SetSpecialText assigns.
        /// </summary>
        const string CHECKMARK_WINGDINGS = "ü";

        /// <summary>
        /// Used for true boolean cells in HTML exports, and as the fallback when the Wingdings font
        /// cannot be created.
        /// </summary>
        const string CHECKMARK_HTML = "X";

        /// <summary>
        /// Order matters: _amountColumnIndex is a position in this list, and the constructor adds
        /// column N as LabelN with TextBoxN.
        /// </summary>
        private List<ccReportColumn> _reportColumnList = new List<ccReportColumn>();
        /// <summary>
        /// Nine footer slots, each a total label with its sum text box, handed out in order by
        /// ReportFooter_Format to each column that produces a total.
        /// </summary>
        private List<ccReportColumn> _footerTextBoxList1 = new List<ccReportColumn>();

        private bool _coverPage, _includePageNos;
        /// <summary>
        /// Starts at 1, or at 2 when a cover page is included, so the first grid page then prints
        /// as "Page 2"; PageFooter_Format advances it once per page.
        /// </summary>
        private int _pageCounter = 1;

        private ExportType _printExportType;
        /// <summary>
        /// Index into _reportColumnList of the column flagged IsAmountField, set at ReportStart; -1
        /// means no such column, and then both row totalling and the footer's first pass skip it.
        /// </summary>
        private int _amountColumnIndex = -1;
        private bool _printAlternatingBands;
        /// <summary>
        /// When zero, FetchData skips the banding and Detail_Format skips all formatting and
        /// totalling, so rows print as bound.
        /// </summary>
        private int _rowCount;

        //
        // bLightBand is used when alternating Bands are printed.  It toggles the background
        // from Grey to White periodically.

        private bool bLightBand = false;

        /// <summary>
        /// InitializeReport has to run before any control field is touched, because every label,
        /// text box and section field is null until the layout is loaded and bound by index.
        /// </summary>
        public ccGridReport(ccPrinterUserSelectionData userChoices, ExportType printExportType)
        {
            _coverPage = userChoices.bIncludeCoverPage;
            _includePageNos = userChoices.bIncludePageNumbers;
            _printExportType = printExportType;

            // Reserves page 1 for the cover page so page numbering continues from it.
            if (_coverPage) _pageCounter++;

            InitializeReport();

            // Any paper kind other than Legal falls back to Letter; the grid is always printed in
            // landscape.
            if (userChoices.ePaperKind == PaperKind.Legal) this.PageSettings.PaperKind = PaperKind.Legal;
            else this.PageSettings.PaperKind = PaperKind.Letter;

            this.PageSettings.Orientation = PageOrientation.Landscape;

            // The document label is pluralised by appending "s" for the report title.
            this.oReceiptHeader.Text = userChoices.sDocumentLabel + "s";

            this.PageSettings.Margins.Bottom = BOTTOM_MARGIN;
            this.PageSettings.Margins.Top = TOP_MARGIN;
            this.PageSettings.Margins.Left = LEFT_MARGIN;
            this.PageSettings.Margins.Right = RIGHT_MARGIN;

            // Table Setup

            ccReportColumn oColumn = new ccReportColumn(this.Label1, this.TextBox1);
            // Columns are paired by number (LabelN with TextBoxN), not by their position in the
            // designer's control collections, which differs (for example Label15 is loaded before
            // Label13).
            ccReportColumn oColumn2 = new ccReportColumn(this.Label2, this.TextBox2);
            ccReportColumn oColumn3 = new ccReportColumn(this.Label3, this.TextBox3);
            ccReportColumn oColumn4 = new ccReportColumn(this.Label4, this.TextBox4);
            ccReportColumn oColumn5 = new ccReportColumn(this.Label5, this.TextBox5);
            ccReportColumn oColumn6 = new ccReportColumn(this.Label6, this.TextBox6);
            ccReportColumn oColumn7 = new ccReportColumn(this.Label7, this.TextBox7);
            ccReportColumn oColumn8 = new ccReportColumn(this.Label8, this.TextBox8);
            ccReportColumn oColumn9 = new ccReportColumn(this.Label9, this.TextBox9);
            ccReportColumn oColumn10 = new ccReportColumn(this.Label10, this.TextBox10);
            ccReportColumn oColumn11 = new ccReportColumn(this.Label11, this.TextBox11);
            ccReportColumn oColumn12 = new ccReportColumn(this.Label12, this.TextBox12);
            ccReportColumn oColumn13 = new ccReportColumn(this.Label13, this.TextBox13);
            ccReportColumn oColumn14 = new ccReportColumn(this.Label14, this.TextBox14);
            ccReportColumn oColumn15 = new ccReportColumn(this.Label15, this.TextBox15);
            ccReportColumn oColumn16 = new ccReportColumn(this.Label16, this.TextBox16);
            ccReportColumn oColumn17 = new ccReportColumn(this.Label17, this.TextBox17);
            ccReportColumn oColumn18 = new ccReportColumn(this.Label18, this.TextBox18);
            ccReportColumn oColumn19 = new ccReportColumn(this.Label19, this.TextBox19);
            ccReportColumn oColumn20 = new ccReportColumn(this.Label20, this.TextBox20);
            ccReportColumn oColumn21 = new ccReportColumn(this.Label21, this.TextBox21);
            ccReportColumn oColumn22 = new ccReportColumn(this.Label22, this.TextBox22);
            ccReportColumn oColumn23 = new ccReportColumn(this.Label23, this.TextBox23);
            ccReportColumn oColumn24 = new ccReportColumn(this.Label24, this.TextBox24);
            ccReportColumn oColumn25 = new ccReportColumn(this.Label25, this.TextBox25);
            ccReportColumn oColumn26 = new ccReportColumn(this.Label26, this.TextBox26);

            this._reportColumnList.Add(oColumn);
            this._reportColumnList.Add(oColumn2);
            this._reportColumnList.Add(oColumn3);
            this._reportColumnList.Add(oColumn4);
            this._reportColumnList.Add(oColumn5);
            this._reportColumnList.Add(oColumn6);
            this._reportColumnList.Add(oColumn7);
            this._reportColumnList.Add(oColumn8);
            this._reportColumnList.Add(oColumn9);
            this._reportColumnList.Add(oColumn10);
            this._reportColumnList.Add(oColumn11);
            this._reportColumnList.Add(oColumn12);
            this._reportColumnList.Add(oColumn13);
            this._reportColumnList.Add(oColumn14);
            this._reportColumnList.Add(oColumn15);
            this._reportColumnList.Add(oColumn16);
            this._reportColumnList.Add(oColumn17);
            this._reportColumnList.Add(oColumn18);
            this._reportColumnList.Add(oColumn19);
            this._reportColumnList.Add(oColumn20);
            this._reportColumnList.Add(oColumn21);
            this._reportColumnList.Add(oColumn22);
            this._reportColumnList.Add(oColumn23);
            this._reportColumnList.Add(oColumn24);
            this._reportColumnList.Add(oColumn25);
            this._reportColumnList.Add(oColumn26);

            // Human Readable Strings of the Footer Totals

            ccReportColumn oFooter1 = new ccReportColumn(this.oTotalLabel1, this.oSumTextBox1);
            // Footer slots pair each total label with its sum text box; ReportFooter_Format uses
            // the label for the caption and the text box for the formatted amount.
            ccReportColumn oFooter2 = new ccReportColumn(this.oTotalLabel2, this.oSumTextBox2);
            ccReportColumn oFooter3 = new ccReportColumn(this.oTotalLabel3, this.oSumTextBox3);
            ccReportColumn oFooter4 = new ccReportColumn(this.oTotalLabel4, this.oSumTextBox4);
            ccReportColumn oFooter5 = new ccReportColumn(this.oTotalLabel5, this.oSumTextBox5);
            ccReportColumn oFooter6 = new ccReportColumn(this.oTotalLabel6, this.oSumTextBox6);
            ccReportColumn oFooter7 = new ccReportColumn(this.oTotalLabel7, this.oSumTextBox7);
            ccReportColumn oFooter8 = new ccReportColumn(this.oTotalLabel8, this.oSumTextBox8);
            ccReportColumn oFooter9 = new ccReportColumn(this.oTotalLabel9, this.oSumTextBox9);

            // Only the first footer slot gets this dollar output format; the first slot is the one
            // filled with the amount column's total when an amount column exists.
            oSumTextBox1.OutputFormat = "$##,##0.00";
            this._footerTextBoxList1.Add(oFooter1);
            this._footerTextBoxList1.Add(oFooter2);
            this._footerTextBoxList1.Add(oFooter3);
            this._footerTextBoxList1.Add(oFooter4);
            this._footerTextBoxList1.Add(oFooter5);
            this._footerTextBoxList1.Add(oFooter6);
            this._footerTextBoxList1.Add(oFooter7);
            this._footerTextBoxList1.Add(oFooter8);
            this._footerTextBoxList1.Add(oFooter9);

        }

        /// <summary>
        /// Returns a new Font instance on each call; it is used for the line-number box in
        /// FetchData and the bold variant below for column headers.
        /// </summary>
        public static Font GridFont
        {
            get
            {
                return new Font("Arial", 8, FontStyle.Regular);
            }
        }

        public static Font GridHeaderFont
        {
            get
            {
                return new Font("Arial", 8, FontStyle.Bold);
            }
        }

        /// <summary>
        /// Exposes the checkmark text so other code can use the same character SetSpecialText
        /// writes.
        /// </summary>
        public static string CheckmarkInWingdings
        {
            get
            {
                return CHECKMARK_WINGDINGS;
            }
        }

        public static float ColumnSpacing
        {
            get
            {
                return COLUMN_SPACING;
            }
        }

        public static float ReportWidth
        {
            get
            {
                return REPORT_WIDTH;
            }

        }

        /// <summary>
        /// Returns the live list, not a copy, so callers configure columns (width, visibility,
        /// type, totals) by editing its items before the report runs.
        /// </summary>
        public List<ccReportColumn> ReportColumnList
        {
            get
            {
                return this._reportColumnList;
            }
        }

        /// <summary>
        /// Write-only; set to the number of data rows so that FetchData and Detail_Format know
        /// whether there is anything to band, reformat or total.
        /// </summary>
        public int RowCount
        {
            set
            {
                this._rowCount = value;
            }
        }

        public bool PrintAlternatingBands
        {
            set
            {
                this._printAlternatingBands = value;
            }
        }

        /// <summary>
        /// Sets the printable width of the report and stretches the receipt header and the footer
        /// line to the given shape width.
        /// </summary>
        public void SetWidth(float fReportWidth, float fShapeWidth)
        {
            this.PrintWidth = fReportWidth;
            this.oReceiptHeader.Width = fShapeWidth;
            this.Line.Width = fShapeWidth;
        }

        /// <summary>
        /// These columns can move around and dynamically shrink according to what 
        /// the user wants on their printout.
        /// </summary>

        public void CalculateReceiptColumnPostion(float fStartingPositionY)
        {
            // Places the receipt header 0.2 below the given Y position; the column labels are then
            // placed relative to the header's bottom edge.
            this.oReceiptHeader.Location = new PointF(0, fStartingPositionY + 0.2f);

            float fOffsetY;
            float fCurrentX;
            ccReportColumn lastVisibleColumn = null;

            // Example: a starting Y of 1.0 puts the header at 1.2; with a header height of 0.3 the
            // column labels go at 1.2 + 0.3 + 0.25 = 1.75.
            fOffsetY = this.oReceiptHeader.Location.Y + this.oReceiptHeader.Size.Height + SPACE_FROM_HEADER;
            fCurrentX = COLUMN_START_VALUE_X;

            // Hidden columns are still moved to the current X but do not advance it, so visible
            // columns close up with no gaps. Example: a visible 1.0-wide column at 0.07 moves the
            // next one to 0.07 + 1.0 + 0.09 = 1.16.
            foreach (ccReportColumn oColumn in this._reportColumnList)
            {
                Font oGridHeadeFont = GridHeaderFont;

                oColumn.ColumnHeaderLabel.Width = oColumn.Width;
                oColumn.ColumnHeaderLabel.Location = new PointF(fCurrentX + LINE_NUMBER_COMP, fOffsetY);
                oColumn.ColumnHeaderLabel.Font = oGridHeadeFont;
                oColumn.ColumnHeaderLabel.Visible = oColumn.InUse;

                // The detail text box is always placed 0.2 from the top of the detail section,
                // aligned under its header label.
                oColumn.ColumnRowText.Location = new PointF(fCurrentX + LINE_NUMBER_COMP, 0.2f);

                if (oColumn.InUse)
                {
                    // Records where each totalled column starts horizontally; money columns get a
                    // ccTotals created here if they have none, while total-field columns are
                    // expected to have one already.
                    if (oColumn.TotalField)
                    {
                        oColumn._totals.StartX = fCurrentX;
                    }
                    else if (oColumn.ColumnType == enumColumnType.iMONEY_VALUE)
                    {
                        if (oColumn._totals == null)
                        {
                            oColumn._totals = new ccTotals();
                        }

                        oColumn._totals.StartX = fCurrentX;
                    }

                    oColumn.ColumnRowText.Alignment = oColumn.Alignment;

                    fCurrentX = fCurrentX + oColumn.Width + COLUMN_SPACING;

                    lastVisibleColumn = oColumn;
                }
            }

            // The report header is resized to end 0.25 below the last visible column label; when
            // no column is in use the height from the layout is kept.
            if (lastVisibleColumn != null)
            {
                this.ReportHeader.Height = lastVisibleColumn.ColumnHeaderLabel.Location.Y + lastVisibleColumn.ColumnHeaderLabel.Height + SPACE_FROM_HEADER;
            }
        }

        /// <summary>
        /// Hides the line-number text box; FetchData still writes numbers into it.
        /// </summary>
        public void SetDoNotPrintGrid()
        {
            this.oLineCountTextBox.Visible = false;
        }

        /// <summary>
        /// The second, expense sub-report is shown only when the first one is supplied and
        /// bPrintERComment is true; with no first sub-report both are hidden without clearing their
        /// Report references.
        /// </summary>
        public void SetCommentSubReport(ccNR2005SupplimentalReport oSupplimentalReport, ccNR2005SupplimentalExpenseReport oSupplimentalExpenseReport, bool bPrintERComment)
        {
            if (oSupplimentalReport != null)
            {
                this.SubReport1.Report = oSupplimentalReport;
                this.SubReport1.Visible = true;

                if (bPrintERComment) 
                {
                    this.SubReport2.Report = oSupplimentalExpenseReport;
                    this.SubReport2.Visible = true;
                }
                else
                {
                    this.SubReport2.Report = null;
                    this.SubReport2.Visible = false;
                }

            }
            else
            {
                this.SubReport1.Visible = false;
                this.SubReport2.Visible = false;
            }
        }

        /// <summary>
        /// Binds the rows the report iterates over; each row passes through FetchData and then
        /// Detail_Format.
        /// </summary>
        public void setDataSource(System.Data.DataView oDataView)
        {
            this.DataSource = oDataView;
        }

        #region Private Methods

        /// <summary>
        /// Classifies the current cell text for SetSpecialText. Attached columns always map to
        /// iFALSE_VALUE, since the isAttachedToER result is not used. Boolean columns map only on
        /// exact, case-sensitive "True" or "False"; any other text falls through.
        /// </summary>
        private enumColumnType GetColumnType(ccReportColumn oReportColumn)
        {
            if (oReportColumn.ColumnType == enumColumnType.iATTACHED_VALUE)
            {
                ccElRec.isAttachedToER(oReportColumn.ColumnRowText.Text);

                return enumColumnType.iFALSE_VALUE;
            }
            else if (oReportColumn.ColumnType == enumColumnType.iBOOLEAN_VALUE)
            {
                // return true or false

                if (oReportColumn.ColumnRowText.Text.CompareTo("True") == 0)
                {
                    return enumColumnType.iTRUE_VALUE;
                }
                else if (oReportColumn.ColumnRowText.Text.CompareTo("False") == 0)
                {
                    return enumColumnType.iFALSE_VALUE;
                }
            }

            // Money and date columns keep their type only when the cell has text; empty text, or
            // an exception while reading it, leads to iOTHER_VALUE.
            try
            {
                if (oReportColumn.ColumnRowText.Text.Length > 0)
                {
                    if (oReportColumn.ColumnType == enumColumnType.iMONEY_VALUE)
                    {
                        return enumColumnType.iMONEY_VALUE;
                    }
                }
            }
            catch (Exception)
            { }


            try
            {
                if (oReportColumn.ColumnRowText.Text.Length > 0)
                {
                    if (oReportColumn.ColumnType == enumColumnType.iDATE_VALUE)
                    {
                        return enumColumnType.iDATE_VALUE;
                    }
                }
            }
            catch (Exception)
            { }

            return enumColumnType.iOTHER_VALUE;
        }

        /// <summary>
        /// For True and False values, this will either set the value to be X or just empty, 
        /// depending on the method and what the user has selected to print
        /// </summary>
        /// <param name="oReportColumn"></param>

        private void SetSpecialText(ccReportColumn oReportColumn)
        {
            enumColumnType eColumnType;

            eColumnType = GetColumnType(oReportColumn);

            switch (eColumnType)
            {
                case enumColumnType.iTRUE_VALUE:

                    // HTML exports use the plain text mark; other exports use the Wingdings mark
                    // and font, falling back to the plain mark if setting the font throws.
                    if (_printExportType == ExportType.HTMLReport)
                    {
                        oReportColumn.Text = CHECKMARK_HTML;
                    }
                    else
                    {
                        try
                        {
                            oReportColumn.Text = CHECKMARK_WINGDINGS;
                            Font oGridWingdingFont = new Font("Wingdings", 10);
                            oReportColumn.ColumnRowText.Font = oGridWingdingFont;
                        }
                        catch (Exception)
                        {
                            oReportColumn.Text = CHECKMARK_HTML;
                        }
                    }

                    oReportColumn.AddItDude = true;
                    break;

                case enumColumnType.iFALSE_VALUE:
                    // A single space, not an empty string, is written so that Detail_Format's
                    // non-null check copies it over the bound "False" text and the cell prints
                    // blank.
                    oReportColumn.Text = " ";
                    oReportColumn.AddItDude = false;

                    break;

                default:

                    // Any other type leaves Text as it was and only clears AddItDude, so such rows
                    // never add to a total-field column.
                    oReportColumn.AddItDude = false;
                    break;
            }

        }

        #endregion

        #region Active Reports Event Handler

        /// <summary>
        /// Runs once before the data is read. When several columns are flagged IsAmountField, the
        /// last one in list order wins because the loop does not stop at the first match.
        /// </summary>
        private void ccGridReport_ReportStart(object sender, EventArgs eArgs)
        {
            foreach (ccReportColumn oColumn in this._reportColumnList)
            {
                if (oColumn.IsAmountField)
                {
                    this._amountColumnIndex = this._reportColumnList.IndexOf(oColumn);
                }
            }
        }

        /// <summary>
        /// Runs once per page; when page numbers are off, the page text box keeps its layout
        /// visibility and the counter stays put.
        /// </summary>
        private void PageFooter_Format(object sender, EventArgs eArgs)
        {
            if (_includePageNos)
            {
                this.oPageNumberTextBox.Text = "Page " + this._pageCounter;
                this.oPageNumberTextBox.Visible = true;

                this._pageCounter++;
            }

        }

        /// <summary>
        /// Line number of the next fetched record, printed as "1.", "2.", and so on; it is not
        /// reset between runs of the same instance.
        /// </summary>
        int lineCounter = 1;
        private void ccGridReport_FetchData(object sender, FetchEventArgs eArgs)
        {
            // Post-increment: the current value is printed first, then lineCounter moves on for
            // the next record.
            oLineCountTextBox.Text = lineCounter++ + ".";
            Font tmpFont = GridFont;
            oLineCountTextBox.Font = tmpFont;

            // Alternating Colors... extra feature

            if (_rowCount == 0)
            {
                return;
            }

            // bLightBand starts false, so the first row is transparent, the second Gainsboro, and
            // so on alternately. With banding off, the else branch runs every time and every row
            // stays transparent.
            if (bLightBand && _printAlternatingBands)
            {
                bLightBand = false;
                Detail.BackColor = Color.Gainsboro;
            }
            else
            {
                bLightBand = true;
                Detail.BackColor = Color.Transparent;
            }

        }


        /// <summary>
        /// Runs for each detail row after its fields are bound; it cleans up the row's displayed
        /// text and adds its values to the column totals that ReportFooter_Format prints later.
        /// </summary>
        private void Detail_Format(object sender, EventArgs eArgs)
        {
            decimal fMoneyValue = 0;

            if (_rowCount == 0) return;


            if (_amountColumnIndex > -1)
            {
                // The amount text is stripped by cleanStringDollar, converted to decimal, added to
                // the amount column's total and written back in currency format. Example: a cell
                // reading "$1,234.5" becomes 1234.5 and prints as a currency string with two
                // decimals in the current culture.
                ccReportColumn oAmountColumn = this._reportColumnList[this._amountColumnIndex];

                string sText = oAmountColumn.ColumnRowText.Text;
                string transformedString = ccReportHelper.cleanStringDollar(sText);
                fMoneyValue = Convert.ToDecimal(transformedString);

                oAmountColumn._totals.Total += fMoneyValue;

                oAmountColumn.ColumnRowText.Text = fMoneyValue.ToString("c");

            }

            // fMoneyValue is this row's amount, or 0 with no amount column; a total-field column
            // whose cell was True adds that amount. Example: a row amount of 12.50 with its cell
            // True adds 12.50 to that column's total.
            foreach (ccReportColumn oColumn in this._reportColumnList)
            {
                if (!oColumn.InUse) continue;


                SetSpecialText(oColumn);

                if (oColumn.TotalField)
                {
                    if (oColumn.AddItDude)
                    {
                        oColumn._totals.Total += fMoneyValue;
                    }
                }
                else if (oColumn.ColumnType == enumColumnType.iMONEY_VALUE)
                {
                    // Other money columns total their own cell value, parsed the same way as the
                    // amount column; they get a ccTotals here if none was created during layout.
                    if (oColumn._totals == null)
                    {
                        oColumn._totals = new ccTotals();
                    }

                    string sText = ccReportHelper.cleanStringDollar(oColumn.ColumnRowText.Text);
                    decimal fTransformedNumber = Convert.ToDecimal(sText);

                    oColumn._totals.Total += fTransformedNumber;
                }

                // Copies any text chosen by SetSpecialText (the mark or a blank) into the printed
                // cell; a null Text leaves the bound value as it is.
                if (oColumn.Text != null)
                {
                    oColumn.ColumnRowText.Text = oColumn.Text;
                }

            }
        }

        /// <summary>
        /// Walks the columns starting at ii = -1 so the amount column's total fills the first
        /// footer slot; the amount column is then skipped when the loop reaches its real index.
        /// With no amount column (index -1), the -1 pass is itself skipped.
        /// </summary>
        private void ReportFooter_Format(object sender, EventArgs eArgs)
        {
            int iTextBoxIndex = 0;

            ccReportColumn oColumn;
            Font oClassicFooterFont = new Font("Arial", 9);
            float fRunningTotal = 0f;

            for (int ii = -1; ii < this._reportColumnList.Count; ii++)
            {
                if (ii == this._amountColumnIndex) continue;

                if (ii < 0)
                {
                    oColumn = this._reportColumnList[this._amountColumnIndex];
                    fRunningTotal = oColumn._totals.StartX;
                }
                else
                {
                    oColumn = this._reportColumnList[ii];
                }

                // Each total-field or money column takes the next of the nine footer slots in list
                // order; its caption comes from the column's Label2 followed by " : ".
                if (oColumn.TotalField || oColumn.ColumnType == enumColumnType.iMONEY_VALUE)
                {
                    this.oGrandTotalLabel.Visible = true;
                    ccReportColumn tmpHBCol = this._footerTextBoxList1[iTextBoxIndex++];

                    TextBox oFooterTextBox = tmpHBCol.ColumnRowText;
                    Label oFooterTotalLabel = tmpHBCol.ColumnHeaderLabel;
                    oFooterTotalLabel.Text = oColumn.Label2 + " : ";

                    string sTmpVal = oColumn._totals.Total.ToString("c").Trim();

                    oFooterTextBox.Text = sTmpVal;

                    oFooterTextBox.Alignment = TextAlignment.Right;
                    oFooterTextBox.Font = oClassicFooterFont;

                    // Each total label is moved to the same fixed X and keeps its layout Y, and
                    // its amount is placed just right of it. Example: a label 1.5 wide puts the
                    // amount at 5 + 1.5 + 0.09 + 0.05 = 6.64.
                    oFooterTotalLabel.Location = new PointF(TOTAL_START_VALUE_X, oFooterTotalLabel.Location.Y);
                    oFooterTextBox.Location = new PointF(TOTAL_START_VALUE_X + oFooterTotalLabel.Width + COLUMN_SPACING + 0.05f, oFooterTotalLabel.Location.Y);

                    // The grand-total label follows the total labels' X position and is made
                    // visible only when at least one total is printed.
                    this.oGrandTotalLabel.Location = new PointF(oFooterTotalLabel.Location.X, this.oGrandTotalLabel.Location.Y);
                }
            }
        }

        #endregion


        #region ActiveReports Designer generated code
        /// <summary>
        /// Control fields bound by InitializeReport; each stays null until the layout is loaded.
        /// </summary>
        private DataDynamics.ActiveReports.ReportHeader ReportHeader = null;
        private DataDynamics.ActiveReports.Label Label1 = null;
        private DataDynamics.ActiveReports.Label Label2 = null;
        private DataDynamics.ActiveReports.Label Label3 = null;
        private DataDynamics.ActiveReports.Label Label4 = null;
        private DataDynamics.ActiveReports.Label Label5 = null;
        private DataDynamics.ActiveReports.Label Label6 = null;
        private DataDynamics.ActiveReports.Label Label7 = null;
        private DataDynamics.ActiveReports.Label Label8 = null;
        private DataDynamics.ActiveReports.Label Label9 = null;
        private DataDynamics.ActiveReports.Label Label10 = null;
        private DataDynamics.ActiveReports.Label Label11 = null;
        private DataDynamics.ActiveReports.Label Label12 = null;
        private DataDynamics.ActiveReports.Label Label15 = null;
        private DataDynamics.ActiveReports.Label Label13 = null;
        private DataDynamics.ActiveReports.Label Label14 = null;
        private DataDynamics.ActiveReports.Label Label16 = null;
        private DataDynamics.ActiveReports.Label Label17 = null;
        private DataDynamics.ActiveReports.Label Label18 = null;
        private DataDynamics.ActiveReports.Label Label19 = null;
        private DataDynamics.ActiveReports.Label Label20 = null;
        private DataDynamics.ActiveReports.Label oReceiptHeader = null;
        private DataDynamics.ActiveReports.Label Label21 = null;
        private DataDynamics.ActiveReports.Label Label22 = null;
        private DataDynamics.ActiveReports.Label Label23 = null;
        private DataDynamics.ActiveReports.Label Label24 = null;
        private DataDynamics.ActiveReports.Label Label25 = null;
        private DataDynamics.ActiveReports.Label Label26 = null;
        private DataDynamics.ActiveReports.PageHeader PageHeader = null;
        private DataDynamics.ActiveReports.Detail Detail = null;
        private DataDynamics.ActiveReports.TextBox TextBox2 = null;
        private DataDynamics.ActiveReports.TextBox TextBox3 = null;
        private DataDynamics.ActiveReports.TextBox TextBox4 = null;
        private DataDynamics.ActiveReports.TextBox TextBox5 = null;
        private DataDynamics.ActiveReports.TextBox TextBox6 = null;
        private DataDynamics.ActiveReports.TextBox TextBox7 = null;
        private DataDynamics.ActiveReports.TextBox TextBox8 = null;
        private DataDynamics.ActiveReports.TextBox TextBox9 = null;
        private DataDynamics.ActiveReports.TextBox TextBox10 = null;
        private DataDynamics.ActiveReports.TextBox TextBox12 = null;
        private DataDynamics.ActiveReports.TextBox TextBox13 = null;
        private DataDynamics.ActiveReports.TextBox TextBox1 = null;
        private DataDynamics.ActiveReports.TextBox oLineCountTextBox = null;
        private DataDynamics.ActiveReports.TextBox TextBox11 = null;
        private DataDynamics.ActiveReports.TextBox TextBox14 = null;
        private DataDynamics.ActiveReports.TextBox TextBox15 = null;
        private DataDynamics.ActiveReports.TextBox TextBox16 = null;
        private DataDynamics.ActiveReports.TextBox TextBox17 = null;
        private DataDynamics.ActiveReports.TextBox TextBox18 = null;
        private DataDynamics.ActiveReports.TextBox TextBox19 = null;
        private DataDynamics.ActiveReports.TextBox TextBox20 = null;
        private DataDynamics.ActiveReports.TextBox TextBox21 = null;
        private DataDynamics.ActiveReports.TextBox TextBox22 = null;
        private DataDynamics.ActiveReports.TextBox TextBox23 = null;
        private DataDynamics.ActiveReports.TextBox TextBox24 = null;
        private DataDynamics.ActiveReports.TextBox TextBox25 = null;
        private DataDynamics.ActiveReports.TextBox TextBox26 = null;
        private DataDynamics.ActiveReports.PageFooter PageFooter = null;
        private DataDynamics.ActiveReports.TextBox oPageNumberTextBox = null;
        private DataDynamics.ActiveReports.ReportFooter ReportFooter = null;
        private DataDynamics.ActiveReports.TextBox oSumTextBox1 = null;
        private DataDynamics.ActiveReports.TextBox oSumTextBox2 = null;
        private DataDynamics.ActiveReports.TextBox oSumTextBox3 = null;
        private DataDynamics.ActiveReports.TextBox oSumTextBox4 = null;
        private DataDynamics.ActiveReports.TextBox oSumTextBox6 = null;
        private DataDynamics.ActiveReports.TextBox oSumTextBox5 = null;
        private DataDynamics.ActiveReports.Label oTotalLabel1 = null;
        private DataDynamics.ActiveReports.Label oTotalLabel2 = null;
        private DataDynamics.ActiveReports.Label oTotalLabel3 = null;
        private DataDynamics.ActiveReports.Label oTotalLabel4 = null;
        private DataDynamics.ActiveReports.Label oTotalLabel5 = null;
        private DataDynamics.ActiveReports.Label oTotalLabel6 = null;
        private DataDynamics.ActiveReports.SubReport SubReport1 = null;
        private DataDynamics.ActiveReports.SubReport SubReport2 = null;
        private DataDynamics.ActiveReports.Label oGrandTotalLabel = null;
        private DataDynamics.ActiveReports.Label oTotalLabel9 = null;
        private DataDynamics.ActiveReports.Label oTotalLabel7 = null;
        private DataDynamics.ActiveReports.Label oTotalLabel8 = null;
        private DataDynamics.ActiveReports.TextBox oSumTextBox7 = null;
        private DataDynamics.ActiveReports.TextBox oSumTextBox9 = null;
        private DataDynamics.ActiveReports.TextBox oSumTextBox8 = null;
        private DataDynamics.ActiveReports.Line Line = null;
        /// <summary>
        /// Loads the embedded layout resource and binds every section and control by name or by
        /// index in its section's control collection, so the order of controls in the layout must
        /// match these indexes. The event handlers are wired last, after all the controls they use
        /// have been bound.
        /// </summary>
        public void InitializeReport()
        {
            this.LoadLayout(this.GetType(), "com.elmeren.printing.reports.ccGridReport.rpx");
            this.ReportHeader = ((DataDynamics.ActiveReports.ReportHeader)(this.Sections["ReportHeader"]));
            this.PageHeader = ((DataDynamics.ActiveReports.PageHeader)(this.Sections["PageHeader"]));
            this.Detail = ((DataDynamics.ActiveReports.Detail)(this.Sections["Detail"]));
            this.PageFooter = ((DataDynamics.ActiveReports.PageFooter)(this.Sections["PageFooter"]));
            this.ReportFooter = ((DataDynamics.ActiveReports.ReportFooter)(this.Sections["ReportFooter"]));
            this.Label1 = ((DataDynamics.ActiveReports.Label)(this.ReportHeader.Controls[0]));
            this.Label2 = ((DataDynamics.ActiveReports.Label)(this.ReportHeader.Controls[1]));
            this.Label3 = ((DataDynamics.ActiveReports.Label)(this.ReportHeader.Controls[2]));
            this.Label4 = ((DataDynamics.ActiveReports.Label)(this.ReportHeader.Controls[3]));
            this.Label5 = ((DataDynamics.ActiveReports.Label)(this.ReportHeader.Controls[4]));
            this.Label6 = ((DataDynamics.ActiveReports.Label)(this.ReportHeader.Controls[5]));
            this.Label7 = ((DataDynamics.ActiveReports.Label)(this.ReportHeader.Controls[6]));
            this.Label8 = ((DataDynamics.ActiveReports.Label)(this.ReportHeader.Controls[7]));
            this.Label9 = ((DataDynamics.ActiveReports.Label)(this.ReportHeader.Controls[8]));
            this.Label10 = ((DataDynamics.ActiveReports.Label)(this.ReportHeader.Controls[9]));
            this.Label11 = ((DataDynamics.ActiveReports.Label)(this.ReportHeader.Controls[10]));
            this.Label12 = ((DataDynamics.ActiveReports.Label)(this.ReportHeader.Controls[11]));
            this.Label15 = ((DataDynamics.ActiveReports.Label)(this.ReportHeader.Controls[12]));
            this.Label13 = ((DataDynamics.ActiveReports.Label)(this.ReportHeader.Controls[13]));
            this.Label14 = ((DataDynamics.ActiveReports.Label)(this.ReportHeader.Controls[14]));
            this.Label16 = ((DataDynamics.ActiveReports.Label)(this.ReportHeader.Controls[15]));
            this.Label17 = ((DataDynamics.ActiveReports.Label)(this.ReportHeader.Controls[16]));
            this.Label18 = ((DataDynamics.ActiveReports.Label)(this.ReportHeader.Controls[17]));
            this.Label19 = ((DataDynamics.ActiveReports.Label)(this.ReportHeader.Controls[18]));
            this.Label20 = ((DataDynamics.ActiveReports.Label)(this.ReportHeader.Controls[19]));
            this.oReceiptHeader = ((DataDynamics.ActiveReports.Label)(this.ReportHeader.Controls[20]));
            this.Label21 = ((DataDynamics.ActiveReports.Label)(this.ReportHeader.Controls[21]));
            this.Label22 = ((DataDynamics.ActiveReports.Label)(this.ReportHeader.Controls[22]));
            this.Label23 = ((DataDynamics.ActiveReports.Label)(this.ReportHeader.Controls[23]));
            this.Label24 = ((DataDynamics.ActiveReports.Label)(this.ReportHeader.Controls[24]));
            this.Label25 = ((DataDynamics.ActiveReports.Label)(this.ReportHeader.Controls[25]));
            this.Label26 = ((DataDynamics.ActiveReports.Label)(this.ReportHeader.Controls[26]));
            this.TextBox2 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[0]));
            this.TextBox3 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[1]));
            this.TextBox4 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[2]));
            this.TextBox5 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[3]));
            this.TextBox6 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[4]));
            this.TextBox7 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[5]));
            this.TextBox8 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[6]));
            this.TextBox9 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[7]));
            this.TextBox10 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[8]));
            this.TextBox12 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[9]));
            this.TextBox13 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[10]));
            this.TextBox1 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[11]));
            this.oLineCountTextBox = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[12]));
            this.TextBox11 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[13]));
            this.TextBox14 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[14]));
            this.TextBox15 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[15]));
            this.TextBox16 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[16]));
            this.TextBox17 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[17]));
            this.TextBox18 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[18]));
            this.TextBox19 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[19]));
            this.TextBox20 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[20]));
            this.TextBox21 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[21]));
            this.TextBox22 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[22]));
            this.TextBox23 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[23]));
            this.TextBox24 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[24]));
            this.TextBox25 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[25]));
            this.TextBox26 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[26]));
            this.oPageNumberTextBox = ((DataDynamics.ActiveReports.TextBox)(this.PageFooter.Controls[0]));
            this.oSumTextBox1 = ((DataDynamics.ActiveReports.TextBox)(this.ReportFooter.Controls[0]));
            this.oSumTextBox2 = ((DataDynamics.ActiveReports.TextBox)(this.ReportFooter.Controls[1]));
            this.oSumTextBox3 = ((DataDynamics.ActiveReports.TextBox)(this.ReportFooter.Controls[2]));
            this.oSumTextBox4 = ((DataDynamics.ActiveReports.TextBox)(this.ReportFooter.Controls[3]));
            this.oSumTextBox6 = ((DataDynamics.ActiveReports.TextBox)(this.ReportFooter.Controls[4]));
            this.oSumTextBox5 = ((DataDynamics.ActiveReports.TextBox)(this.ReportFooter.Controls[5]));
            this.oTotalLabel1 = ((DataDynamics.ActiveReports.Label)(this.ReportFooter.Controls[6]));
            this.oTotalLabel2 = ((DataDynamics.ActiveReports.Label)(this.ReportFooter.Controls[7]));
            this.oTotalLabel3 = ((DataDynamics.ActiveReports.Label)(this.ReportFooter.Controls[8]));
            this.oTotalLabel4 = ((DataDynamics.ActiveReports.Label)(this.ReportFooter.Controls[9]));
            this.oTotalLabel5 = ((DataDynamics.ActiveReports.Label)(this.ReportFooter.Controls[10]));
            this.oTotalLabel6 = ((DataDynamics.ActiveReports.Label)(this.ReportFooter.Controls[11]));
            this.SubReport1 = ((DataDynamics.ActiveReports.SubReport)(this.ReportFooter.Controls[12]));
            this.SubReport2 = ((DataDynamics.ActiveReports.SubReport)(this.ReportFooter.Controls[13]));
            this.oGrandTotalLabel = ((DataDynamics.ActiveReports.Label)(this.ReportFooter.Controls[14]));
            this.oTotalLabel9 = ((DataDynamics.ActiveReports.Label)(this.ReportFooter.Controls[15]));
            this.oTotalLabel7 = ((DataDynamics.ActiveReports.Label)(this.ReportFooter.Controls[16]));
            this.oTotalLabel8 = ((DataDynamics.ActiveReports.Label)(this.ReportFooter.Controls[17]));
            this.oSumTextBox7 = ((DataDynamics.ActiveReports.TextBox)(this.ReportFooter.Controls[18]));
            this.oSumTextBox9 = ((DataDynamics.ActiveReports.TextBox)(this.ReportFooter.Controls[19]));
            this.oSumTextBox8 = ((DataDynamics.ActiveReports.TextBox)(this.ReportFooter.Controls[20]));
            this.Line = ((DataDynamics.ActiveReports.Line)(this.ReportFooter.Controls[21]));
            // Wiring order does not set firing order; ActiveReports raises ReportStart first, then
            // FetchData and the detail Format for each record, page footer Format per page, and
            // report footer Format at the end.
            this.Detail.Format += new System.EventHandler(this.Detail_Format);
            this.FetchData += new DataDynamics.ActiveReports.ActiveReport.FetchEventHandler(this.ccGridReport_FetchData);
            this.PageFooter.Format += new System.EventHandler(this.PageFooter_Format);
            this.ReportStart += new System.EventHandler(this.ccGridReport_ReportStart);
            this.ReportFooter.Format += new System.EventHandler(this.ReportFooter_Format);
        }
        #endregion
    }
}
