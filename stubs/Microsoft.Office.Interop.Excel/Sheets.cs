// Stand-in for Microsoft.Office.Interop.Excel, the Excel host program: a workbook's sheets and
// the pictures placed on them, kept in the ClosedXML workbook.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using ClosedXML.Excel;
using ClosedXML.Excel.Drawings;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// The sheets of a workbook, found by name or by 1-based position.
    /// </summary>
    public class Sheets : IEnumerable
    {
        /// <summary>Error code Excel gives for a sheet index or name that does not exist.</summary>
        private const int iBAD_INDEX = unchecked((int)0x8002000B);

        private readonly Workbook _workbook;
        private readonly XLWorkbook _book;

        internal Sheets(Workbook workbook, XLWorkbook book)
        {
            _workbook = workbook;
            _book = book;
        }

        public int Count
        {
            get { return _book.Worksheets.Count; }
        }

        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public object this[object Index]
        {
            get { return get_Item(Index); }
        }

        /// <summary>
        /// Returns the Worksheet with that name (any case) or at that 1-based position.
        /// </summary>
        public object get_Item(object Index)
        {
            IXLWorksheet oSheet;
            if (Index is string && _book.TryGetWorksheet((string)Index, out oSheet))
            {
                return new Worksheet(_workbook, oSheet);
            }
            if (Index is int && (int)Index >= 1 && (int)Index <= _book.Worksheets.Count)
            {
                return new Worksheet(_workbook, _book.Worksheet((int)Index));
            }
            throw new COMException("Invalid index.", iBAD_INDEX);
        }

        public IEnumerator GetEnumerator()
        {
            foreach (IXLWorksheet oSheet in _book.Worksheets)
            {
                yield return new Worksheet(_workbook, oSheet);
            }
        }
    }

    /// <summary>
    /// The worksheet's interface, as the interop assembly names it.
    /// </summary>
    public interface _Worksheet
    {
        string Name { get; }

        Shapes Shapes { get; }

        Range get_Range(object Cell1, object Cell2);

        void Activate();
    }

    /// <summary>
    /// One sheet of a workbook.
    /// </summary>
    public class Worksheet : _Worksheet
    {
        private readonly Workbook _workbook;
        private readonly IXLWorksheet _sheet;

        internal Worksheet(Workbook workbook, IXLWorksheet sheet)
        {
            _workbook = workbook;
            _sheet = sheet;
        }

        internal IXLWorksheet Sheet
        {
            get { return _sheet; }
        }

        internal Application Application
        {
            get { return _workbook.Application; }
        }

        public string Name
        {
            get { return _sheet.Name; }
        }

        public Shapes Shapes
        {
            get { return new Shapes(this); }
        }

        /// <summary>
        /// The range of one address ("B5", "B5:D14") or of the box between two cells.
        /// </summary>
        public Range get_Range(object Cell1, object Cell2)
        {
            string sFirst = Cell1 as string;
            string sLast = Cell2 as string;
            try
            {
                return new Range(this, sLast == null ? _sheet.Range(sFirst) : _sheet.Range(sFirst, sLast));
            }
            catch (Exception oEx)
            {
                throw new COMException("Invalid range '" + sFirst + (sLast == null ? "" : ":" + sLast) + "': " + oEx.Message, Application.iFILE_ERROR);
            }
        }

        public void Activate()
        {
            _sheet.SetTabActive();
        }
    }

    /// <summary>
    /// The drawing layer of a sheet: pictures placed by position and size in points.
    /// </summary>
    public class Shapes
    {
        private readonly Worksheet _worksheet;

        internal Shapes(Worksheet worksheet)
        {
            _worksheet = worksheet;
        }

        /// <summary>
        /// Embeds the picture file (converted to PNG, which every Excel shows) at Left/Top with the
        /// given Width/Height, all in points. Linked pictures are not kept: the book always holds
        /// its own copy.
        /// </summary>
        public void AddPicture(string Filename, Microsoft.Office.Core.MsoTriState LinkToFile, Microsoft.Office.Core.MsoTriState SaveWithDocument,
                               float Left, float Top, float Width, float Height)
        {
            IXLWorksheet oSheet = _worksheet.Sheet;
            MemoryStream oPng = new MemoryStream();
            using (Image oImage = Image.FromFile(Filename))
            {
                oImage.Save(oPng, ImageFormat.Png);
            }
            oPng.Position = 0;

            // Find the cell under the top-left corner and the offset into it (the corner comes as a
            // float, so a hundredth of a point is allowed for rounding).
            int iColumn = 1;
            double dLeft = Left;
            while (dLeft + 0.01 >= Range.ColumnWidthInPoints(oSheet, iColumn))
            {
                dLeft -= Range.ColumnWidthInPoints(oSheet, iColumn++);
            }
            int iRow = 1;
            double dTop = Top;
            while (dTop + 0.01 >= oSheet.Row(iRow).Height)
            {
                dTop -= oSheet.Row(iRow++).Height;
            }

            oSheet.AddPicture(oPng, XLPictureFormat.Png)
                  .MoveTo(oSheet.Cell(iRow, iColumn), PointsToPixels(dLeft), PointsToPixels(dTop))
                  .WithSize(PointsToPixels(Width), PointsToPixels(Height));
        }

        private static int PointsToPixels(double dPoints)
        {
            return (int)Math.Round(dPoints * 96 / 72);
        }
    }
}
