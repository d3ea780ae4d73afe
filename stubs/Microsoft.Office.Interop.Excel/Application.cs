// Stand-in for Microsoft.Office.Interop.Excel, the Excel host program: the application, its
// workbooks and their saving. Workbooks are read and written with ClosedXML (.xlsx, .xlsm,
// .xltx), so the stand-in reports itself as Excel 12 (2007), the first version that saves .xlsx.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// The Excel application: one per export, holding its open workbooks and the range last copied.
    /// </summary>
    public class Application
    {
        /// <summary>Error code Excel gives for a file it cannot find or open.</summary>
        internal const int iFILE_ERROR = unchecked((int)0x800A03EC);

        private readonly Workbooks _workbooks;

        public Application()
        {
            _workbooks = new Workbooks(this);
        }

        /// <summary>
        /// The range copied with Range.Copy and not yet cleared; Range.Insert pastes it.
        /// </summary>
        internal Range CopiedRange { get; set; }

        public string Version
        {
            get { return "12.0"; }
        }

        public Workbooks Workbooks
        {
            get { return _workbooks; }
        }

        public bool Visible { get; set; }

        /// <summary>
        /// Setting any mode ends the copy mode left by Range.Copy.
        /// </summary>
        public XlCutCopyMode CutCopyMode
        {
            get { return CopiedRange == null ? 0 : XlCutCopyMode.xlCopy; }
            set { CopiedRange = null; }
        }

        public void Quit()
        {
            _workbooks.Close();
        }
    }

    /// <summary>
    /// The creatable class of the application, as the interop assembly names it.
    /// </summary>
    public class ApplicationClass : Application
    {
    }

    /// <summary>
    /// The application's open workbooks.
    /// </summary>
    public class Workbooks
    {
        private readonly Application _application;
        private readonly List<Workbook> _books = new List<Workbook>();
        private int _iNewBooks;

        internal Workbooks(Application application)
        {
            _application = application;
        }

        public int Count
        {
            get { return _books.Count; }
        }

        /// <summary>
        /// A new workbook based on the template file, which itself stays unchanged. Like Excel, the
        /// new book is named after the template with a number ("Expenses.xltx" gives "Expenses1").
        /// With no template the book holds one empty sheet "Sheet1".
        /// </summary>
        public Workbook Add(object Template)
        {
            _iNewBooks++;
            string sTemplate = Template as string;
            if (sTemplate == null)
            {
                XLWorkbook oEmpty = new XLWorkbook();
                oEmpty.AddWorksheet("Sheet1");
                return Opened(new Workbook(_application, oEmpty, "Book" + _iNewBooks, null));
            }
            return Opened(new Workbook(_application, Load(sTemplate), Path.GetFileNameWithoutExtension(sTemplate) + _iNewBooks, null));
        }

        /// <summary>
        /// Opens the workbook file itself; only the file name is used.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null,
                             object Password = null, object WriteResPassword = null, object IgnoreReadOnlyRecommended = null,
                             object Origin = null, object Delimiter = null, object Editable = null, object Notify = null,
                             object Converter = null, object AddToMru = null)
        {
            return Opened(new Workbook(_application, Load(Filename), Path.GetFileName(Filename), Path.GetFullPath(Filename)));
        }

        /// <summary>
        /// Closes every open workbook without saving.
        /// </summary>
        public void Close()
        {
            foreach (Workbook oBook in _books.ToArray())
            {
                oBook.Close(false, Type.Missing, Type.Missing);
            }
        }

        internal void Closed(Workbook oBook)
        {
            _books.Remove(oBook);
        }

        private Workbook Opened(Workbook oBook)
        {
            _books.Add(oBook);
            return oBook;
        }

        private static XLWorkbook Load(string sFile)
        {
            if (!File.Exists(sFile))
            {
                throw new COMException("'" + sFile + "' could not be found.", Application.iFILE_ERROR);
            }
            try
            {
                return new XLWorkbook(sFile);
            }
            catch (Exception oEx)
            {
                throw new COMException("'" + sFile + "' could not be opened: " + oEx.Message, Application.iFILE_ERROR);
            }
        }
    }

    /// <summary>
    /// The workbook's interface, as the interop assembly names it.
    /// </summary>
    public interface _Workbook
    {
        Application Application { get; }

        string Name { get; }

        Sheets Worksheets { get; }

        void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }

    /// <summary>
    /// An open workbook and the file it came from, if any.
    /// </summary>
    public class Workbook : _Workbook
    {
        private readonly Application _application;
        private readonly Sheets _sheets;
        private XLWorkbook _book;
        private readonly string _sName;
        private readonly string _sFullName;

        internal Workbook(Application application, XLWorkbook book, string sName, string sFullName)
        {
            _application = application;
            _book = book;
            _sName = sName;
            _sFullName = sFullName;
            _sheets = new Sheets(this, book);
        }

        internal XLWorkbook Book
        {
            get { return _book; }
        }

        public Application Application
        {
            get { return _application; }
        }

        public string Name
        {
            get { return _sName; }
        }

        public Sheets Worksheets
        {
            get { return _sheets; }
        }

        /// <summary>
        /// Closes the book, saving it first when SaveChanges is true: to Filename when one is given,
        /// else to the file it was opened from. A book never saved has no file to go to.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            if (_book == null)
            {
                return;
            }
            if (SaveChanges is bool && (bool)SaveChanges)
            {
                string sFile = (Filename as string) ?? _sFullName;
                if (sFile == null)
                {
                    throw new COMException("The workbook '" + _sName + "' has no file name to be saved to.", Application.iFILE_ERROR);
                }
                try
                {
                    _book.SaveAs(sFile);
                }
                catch (IOException)
                {
                    throw;
                }
                catch (Exception oEx)
                {
                    throw new COMException("'" + sFile + "' could not be saved: " + oEx.Message, Application.iFILE_ERROR);
                }
            }
            _book.Dispose();
            _book = null;
            _application.Workbooks.Closed(this);
        }
    }
}
