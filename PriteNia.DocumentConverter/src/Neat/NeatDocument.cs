#region SDK Using Directives
using PriteNia.Common;
using PriteNia.DocumentConverter;
using System;
using System.IO;
using System.Runtime.CompilerServices;
#endregion

namespace PriteNia.DocumentConverter.Neat
{
    #region NeatDocumentPage
    /// <summary>
    /// A NeatDocumentPage is a one to one image file representation of a unit of a NeatDocument.
    /// </summary>
    public class NeatDocumentPage : INeatDocumentPage
    {
        #region Members
        /// <summary>
        /// The path is stored as given and not checked; whether the file exists is left to the
        /// conversion.
        /// </summary>
        private string m_filePath;
        #endregion
        #region Ctor
        /// <summary>
        /// Creates an instance of NeatDocumentPage for the given FileInfo path.
        /// </summary>
        /// <param name="fileInfo">The file path to assign to this NeatDocumentPage.</param>
        public NeatDocumentPage(FileInfo fileInfo) : this(fileInfo.FullName) { }

        /// <summary>
        /// Creates an instance of NeatDocumentPage for the given file path.
        /// </summary>
        /// <param name="filePath">The file path to assign to this NeatDocumentPage.</param>
        public NeatDocumentPage(string filePath) {
            m_filePath = filePath; 
        }
        #endregion
        #region INeatDocumentPage Members
        /// <summary>
        /// Gets or sets the file path location of this NeatDocumentPage.
        /// </summary>
        public string FilePath
        {
            get 
            {
                return m_filePath;
            }
            set
            {
                m_filePath = value; 
            }
        }
        #endregion
    }
    #endregion

    #region NeatDocument
    /// <summary>
    /// NeatDocument is an example concrete implementation of INeatDocument. 
    /// 
    /// It leverages the IDocumentConverterFactory to lazily create converters 
    /// to avoid unnecessary creation of resources.
    /// </summary>
    public class NeatDocument : INeatDocument
    {
        #region Members
        /// <summary>
        /// The lock is static and so shared by all documents, and it guards only the Pages setter.
        /// </summary>
        private static readonly object m_lockObj = new object();
        private IDocumentPageCollection<INeatDocumentPage> m_documentPages;
        private IDocumentConverterFactory<INeatDocumentConverter, INeatDocument, INeatDocumentPage> m_converterFactory;

        // Lazy converters
        private IDocumentConverter<INeatDocument, INeatDocumentPage> m_ExcelConverter, 
            m_HTMLConverter, m_PDFConverter, m_PowerPointConverter, m_TextConverter,
            m_WordConverter, m_XPSConverter;

        /// <summary>
        /// The document type of this NeatDocument.
        /// </summary>
        private NeatDocumentType m_docType = NeatDocumentType.Undetermined;
        #endregion

        #region Ctor
        /// <summary>
        /// Constructs an instance of NeatDocument with the default type NeatDocumentType.Undetermined and the
        /// default IDocumentConverterFactory.
        /// </summary>
        public NeatDocument() : this(NeatDocumentType.Undetermined) { }

        /// <summary>
        /// Constructs an instance of NeatDocument for the given document type, using the default IDocumentConverterFactory.
        /// </summary>
        /// <param name="documentType">Defines the document type of this instance of NeatDocument.</param>
        public NeatDocument(NeatDocumentType documentType) : this(documentType, new NeatDocumentConverterFactory()) { }

        /// <summary>
        /// Constructs an instance of NeatDocument for the given document type, using the given converter factory.
        /// </summary>
        /// <param name="documentType">Defines the document type of this instance of NeatDocument.</param>
        /// <param name="converterFactory">Provides all converters used for this instance of NeatDocument.</param>
        public NeatDocument(NeatDocumentType documentType, IDocumentConverterFactory<INeatDocumentConverter, INeatDocument, INeatDocumentPage> converterFactory)
        {
            m_documentPages = new DocumentPageCollection<INeatDocumentPage>();
            m_docType = documentType;
            m_converterFactory = converterFactory;
        }

        #endregion

        #region Converter Support

        /// <summary>
        /// An event handler used to forward page conversion events.
        /// </summary>
        private EventHandler<DocumentConverterEventArgs<INeatDocument, INeatDocumentPage>> m_converterEventHandler
            = (object sender, DocumentConverterEventArgs<INeatDocument, INeatDocumentPage> e) => { };

        /// <summary>
        /// Forwards a page conversion events from an internal converter to this instance's handler.
        /// </summary>
        /// <param name="sender">The IDocumentConverter for the page that was just converted.</param>
        /// <param name="e">Event arguments defining the page state.</param>
        private void Converter_OnPageConverted(object sender, DocumentConverterEventArgs<INeatDocument, INeatDocumentPage> e)
        {
            // Re-raises with this document as sender instead of the converter, so subscribers see
            // the document.
            m_converterEventHandler(this, e);
        }

        #endregion

        #region INeatDocument Members
        /// <summary>
        /// Gets or sets the document type of this instance.  
        /// </summary>
        public NeatDocumentType DocumentType
        {
            get
            {
                return m_docType;
            }
            set
            {
                m_docType = value;
            }
        }
        #endregion

        #region IDocument Members
        /// <summary>
        /// Converts the document to the desired document format.
        /// </summary>
        /// <param name="desiredFormat">The format you wish to convert to.</param>
        /// <param name="fileName">The conversion will produce separate files per page so you must supply an output directory.  Example: ".\Documents\Output"</param>
        public void Convert(DocumentFormat desiredFormat, string fileName)
        {
            // A format not listed here does nothing and raises no error.
            switch (desiredFormat)
            {
                case DocumentFormat.Excel: ExcelConverter.Convert(this, fileName); break;
                case DocumentFormat.HTML: HTMLConverter.Convert(this, fileName); break;
                case DocumentFormat.PDF: PDFConverter.Convert(this, fileName); break;
                case DocumentFormat.PowerPoint: PowerPointConverter.Convert(this, fileName); break;
                case DocumentFormat.Text: TextConverter.Convert(this, fileName); break;
                case DocumentFormat.Word: WordConverter.Convert(this, fileName); break;
                case DocumentFormat.XPS: XPSConverter.Convert(this, fileName); break;
            }
        }

        /// <summary>
        /// A lazy load property that returns the IDocumentConverter for converting Excel documents.
        /// The user may actively set this property with another instance.
        /// </summary>
        public IDocumentConverter<INeatDocument, INeatDocumentPage> ExcelConverter
        {
            get
            {
                // The first get assigns through the setter, so a factory-made converter gets its
                // page event hooked up just as one assigned by the user does.
                return m_ExcelConverter == null ?
                    ExcelConverter = m_converterFactory.CreateExcelConverter():
                    m_ExcelConverter;
            }
            set
            {
                // Null is refused, so once set the lazy getter never creates the converter again.
                if (value == null)
                    throw new NullReferenceException("Excel converter cannot be null.");
                else
                {
                    m_ExcelConverter = value;
                    // Assigning another converter later hooks it up as well; the one it replaces
                    // stays subscribed to this document.
                    m_ExcelConverter.OnPageConverted += Converter_OnPageConverted;
                }
            }
        }

        /// <summary>
        /// A lazy load property that returns the IDocumentConverter for converting HTML documents.
        /// The user may actively set this property with another instance.
        /// </summary>
        public IDocumentConverter<INeatDocument, INeatDocumentPage> HTMLConverter
        {
            get
            {
                return m_HTMLConverter == null ?
                    HTMLConverter = m_converterFactory.CreateHTMLConverter() :
                    m_HTMLConverter;
            }
            set
            {
                if (value == null)
                    throw new NullReferenceException("HTML converter cannot be null.");
                else
                {
                    m_HTMLConverter = value;
                    m_HTMLConverter.OnPageConverted += Converter_OnPageConverted;
                }
            }
        }


        /// <summary>
        /// A lazy load property that returns the IDocumentConverter for converting PDF documents.
        /// The user may actively set this property with another instance.
        /// </summary>
        public IDocumentConverter<INeatDocument, INeatDocumentPage> PDFConverter
        {
            get
            {
                return m_PDFConverter == null ?
                    PDFConverter = m_converterFactory.CreatePDFConverter() :
                    m_PDFConverter;
            }
            set
            {
                if (value == null)
                    throw new NullReferenceException("PDF converter cannot be null.");
                else
                {
                    m_PDFConverter = value;
                    m_PDFConverter.OnPageConverted += Converter_OnPageConverted;
                }
            }
        }

        /// <summary>
        /// A lazy load property that returns the IDocumentConverter for converting PowerPoint documents.
        /// The user may actively set this property with another instance.
        /// </summary>
        public IDocumentConverter<INeatDocument, INeatDocumentPage> PowerPointConverter
        {
            get
            {
                return m_PowerPointConverter == null ?
                    PowerPointConverter = m_converterFactory.CreatePowerPointConverter() :
                    m_PowerPointConverter;
            }
            set
            {
                if (value == null)
                    throw new NullReferenceException("Power Point converter cannot be null.");
                else
                {
                    m_PowerPointConverter = value;
                    m_PowerPointConverter.OnPageConverted += Converter_OnPageConverted;
                }
            }
        }

        /// <summary>
        /// A lazy load property that returns the IDocumentConverter for converting Text documents.
        /// The user may actively set this property with another instance.
        /// </summary>
        public IDocumentConverter<INeatDocument, INeatDocumentPage> TextConverter
        {
            get
            {
                return m_TextConverter == null ?
                    TextConverter = m_converterFactory.CreateTextConverter() :
                    m_TextConverter;
            }
            set
            {
                if (value == null)
                    throw new NullReferenceException("Text converter cannot be null.");
                else
                {
                    m_TextConverter = value;
                    m_TextConverter.OnPageConverted += Converter_OnPageConverted;
                }
            }
        }

        /// <summary>
        /// A lazy load property that returns the IDocumentConverter for converting Word documents.
        /// The user may actively set this property with another instance.
        /// </summary>
        public IDocumentConverter<INeatDocument, INeatDocumentPage> WordConverter
        {
            get
            {
                return m_WordConverter == null ?
                    WordConverter = m_converterFactory.CreateWordConverter() :
                    m_WordConverter;
            }
            set
            {
                if (value == null)
                    throw new NullReferenceException("Word converter cannot be null.");
                else
                {
                    m_WordConverter = value;
                    m_WordConverter.OnPageConverted += Converter_OnPageConverted;
                }
            }
        }

        /// <summary>
        /// A lazy load property that returns the IDocumentConverter for converting XPS documents.
        /// The user may actively set this property with another instance.
        /// </summary>
        public IDocumentConverter<INeatDocument, INeatDocumentPage> XPSConverter
        {
            get
            {
                return m_XPSConverter == null ?
                    XPSConverter = m_converterFactory.CreateXPSConverter() :
                    m_XPSConverter;
            }
            set
            {
                if (value == null)
                    throw new NullReferenceException("XPS converter cannot be null.");
                else
                {
                    m_XPSConverter = value;
                    m_XPSConverter.OnPageConverted += Converter_OnPageConverted;
                }
            }
        }

        /// <summary>
        /// Occurs when a page is converted.
        /// </summary>
        public event EventHandler<DocumentConverterEventArgs<INeatDocument, INeatDocumentPage>> OnPageConverted
        {
            // Synchronized locks on this instance, so adding and removing handlers on the same
            // document cannot lose an update.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_converterEventHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_converterEventHandler -= value; }
        }

        /// <summary>
        /// Reading takes no lock; only replacing the collection is locked.
        /// </summary>
        public IDocumentPageCollection<INeatDocumentPage> Pages
        {
            get
            {
                return m_documentPages;
            }
            set
            {
                lock (m_lockObj)
                    m_documentPages = value;
            }
        }

        #endregion
    }
    #endregion
}
