// Stand-in for Microsoft.Office.Interop.Excel, the Excel host program: a range of cells with
// its values, font, alignment, sizes, copy and insert, kept in the ClosedXML worksheet.
using System;
using System.Globalization;
using System.Reflection;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// A block of cells. Like Excel's ranges it moves with its cells when rows are inserted above
    /// it.
    /// </summary>
    public class Range
    {
        private readonly Worksheet _worksheet;
        private readonly IXLRange _range;
        private readonly bool _bEntireRows;

        internal Range(Worksheet worksheet, IXLRange range, bool bEntireRows = false)
        {
            _worksheet = worksheet;
            _range = range;
            _bEntireRows = bEntireRows;
        }

        private IXLWorksheet Sheet
        {
            get { return _worksheet.Sheet; }
        }

        private int FirstRow
        {
            get { return _range.RangeAddress.FirstAddress.RowNumber; }
        }

        private int LastRow
        {
            get { return _range.RangeAddress.LastAddress.RowNumber; }
        }

        private int FirstColumn
        {
            get { return _range.RangeAddress.FirstAddress.ColumnNumber; }
        }

        private int LastColumn
        {
            get { return _range.RangeAddress.LastAddress.ColumnNumber; }
        }

        public Range EntireRow
        {
            get { return new Range(_worksheet, Sheet.Range(FirstRow, 1, LastRow, XLHelper.MaxColumnNumber), true); }
        }

        public Range EntireColumn
        {
            get { return new Range(_worksheet, Sheet.Range(1, FirstColumn, XLHelper.MaxRowNumber, LastColumn)); }
        }

        public Range Columns
        {
            get { return this; }
        }

        public Font Font
        {
            get { return new Font(_range.Style.Font); }
        }

        /// <summary>
        /// Sets every cell as typed into Excel: "=..." is a formula in R1C1 notation, text that
        /// reads as a number or a date becomes one, anything else stays text.
        /// </summary>
        public object FormulaR1C1
        {
            get
            {
                IXLCell oCell = _range.FirstCell();
                return oCell.HasFormula ? "=" + oCell.FormulaR1C1 : oCell.GetFormattedString();
            }
            set
            {
                foreach (IXLCell oCell in _range.Cells())
                {
                    SetTyped(oCell, value);
                }
            }
        }

        public XlHAlign HorizontalAlignment
        {
            get { return XlHAlign.xlHAlignGeneral; }
            set { _range.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.General; }
        }

        public XlVAlign VerticalAlignment
        {
            get { return XlVAlign.xlVAlignTop; }
            set { _range.Style.Alignment.Vertical = XLAlignmentVerticalValues.Top; }
        }

        /// <summary>
        /// Width of the range's columns in characters.
        /// </summary>
        public double ColumnWidth
        {
            get { return Sheet.Column(FirstColumn).Width; }
            set
            {
                for (int iColumn = FirstColumn; iColumn <= LastColumn; iColumn++)
                {
                    Sheet.Column(iColumn).Width = value;
                }
            }
        }

        /// <summary>
        /// Distance in points from the left edge of the sheet.
        /// </summary>
        public double Left
        {
            get
            {
                double dLeft = 0;
                for (int iColumn = 1; iColumn < FirstColumn; iColumn++)
                {
                    dLeft += ColumnWidthInPoints(Sheet, iColumn);
                }
                return dLeft;
            }
        }

        /// <summary>
        /// Distance in points from the top edge of the sheet.
        /// </summary>
        public double Top
        {
            get
            {
                double dTop = 0;
                for (int iRow = 1; iRow < FirstRow; iRow++)
                {
                    dTop += Sheet.Row(iRow).Height;
                }
                return dTop;
            }
        }

        /// <summary>
        /// Fits whole rows to their contents' height, anything else to the contents' width.
        /// </summary>
        public object AutoFit()
        {
            if (_bEntireRows)
            {
                Sheet.Rows(FirstRow, LastRow).AdjustToContents();
            }
            else
            {
                Sheet.Columns(FirstColumn, LastColumn).AdjustToContents();
            }
            return true;
        }

        /// <summary>
        /// Copies the range to Destination, or with none keeps it for a later Insert.
        /// </summary>
        public object Copy(object Destination)
        {
            Range oDestination = Destination as Range;
            if (oDestination != null)
            {
                _range.CopyTo(oDestination._range.FirstCell());
            }
            else
            {
                _worksheet.Application.CopiedRange = this;
            }
            return true;
        }

        /// <summary>
        /// Inserts as many rows (or cells, for a part of a row) above the range as it has, moving
        /// the range and everything below down, and fills them with the copied range if one is
        /// kept.
        /// </summary>
        public object Insert(object Shift, object CopyOrigin = null)
        {
            int iFirstRow = FirstRow;
            int iRows = LastRow - FirstRow + 1;
            if (_bEntireRows)
            {
                Sheet.Row(iFirstRow).InsertRowsAbove(iRows);
            }
            else
            {
                _range.InsertRowsAbove(iRows);
            }

            Range oCopied = _worksheet.Application.CopiedRange;
            if (oCopied != null)
            {
                if (oCopied._bEntireRows)
                {
                    for (int i = 0; i < iRows && oCopied.FirstRow + i <= oCopied.LastRow; i++)
                    {
                        oCopied.Sheet.Row(oCopied.FirstRow + i).CopyTo(Sheet.Row(iFirstRow + i));
                    }
                }
                else
                {
                    oCopied._range.CopyTo(Sheet.Cell(iFirstRow, FirstColumn));
                }
            }
            return true;
        }

        internal static double ColumnWidthInPoints(IXLWorksheet oSheet, int iColumn)
        {
            // Excel's column width counts digits of 7 pixels plus 5 pixels of padding.
            return (oSheet.Column(iColumn).Width * 7 + 5) * 72 / 96;
        }

        private static void SetTyped(IXLCell oCell, object oValue)
        {
            string sValue = oValue as string;
            double dNumber;
            DateTime dtDate;
            if (oValue == null || oValue == Missing.Value || sValue == "")
            {
                oCell.Value = Blank.Value;
            }
            else if (sValue == null)
            {
                oCell.Value = XLCellValue.FromObject(oValue);
            }
            else if (sValue.StartsWith("="))
            {
                oCell.FormulaR1C1 = sValue.Substring(1);
            }
            else if (double.TryParse(sValue, NumberStyles.Any, CultureInfo.CurrentCulture, out dNumber))
            {
                oCell.Value = dNumber;
            }
            else if (DateTime.TryParse(sValue, CultureInfo.CurrentCulture, DateTimeStyles.None, out dtDate))
            {
                oCell.Value = dtDate;
            }
            else
            {
                oCell.Value = sValue;
            }
        }
    }

    /// <summary>
    /// The font of a range.
    /// </summary>
    public class Font
    {
        private readonly IXLFont _font;

        internal Font(IXLFont font)
        {
            _font = font;
        }

        public bool Bold
        {
            get { return _font.Bold; }
            set { _font.Bold = value; }
        }

        public double Size
        {
            get { return _font.FontSize; }
            set { _font.FontSize = value; }
        }

        public bool Underline
        {
            get { return _font.Underline != XLFontUnderlineValues.None; }
            set { _font.Underline = value ? XLFontUnderlineValues.Single : XLFontUnderlineValues.None; }
        }
    }
}
