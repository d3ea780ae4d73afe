#region SDK Using Directives
using PriteNia.DocumentConverter;
#endregion

namespace PriteNia.DocumentConverter.Neat
{
    #region Excel Converter Interface
    /// <summary>
    /// Defines a service where an instance of INeatDocument may be converted between two formats.
    /// </summary>
    public interface INeatExcelConverter : INeatDocumentConverter, IDocumentConverter<INeatDocument, INeatDocumentPage>
    {
        /// <summary>
        /// Determines whether or not image processing will enhance this operation.
        /// </summary>
        bool ImageProcessing { get; set; }

        /// <summary>
        /// Determines whether or not the converted document will auto rotate its pages.
        /// </summary>
        bool AutoRotate { get; set; }

        /// <summary>
        /// Indicates the output format for this conversion.
        /// </summary>
        NeatExcelFormat ExcelFormat { get; set; }
    }
    #endregion
    #region HTML Converter Interface
    /// <summary>
    /// Converter to HTML; HTMLFormat chooses which HTML version is written.
    /// </summary>
    public interface INeatHTMLConverter : INeatDocumentConverter, IDocumentConverter<INeatDocument, INeatDocumentPage>
    {
        /// <summary>
        /// Indicates the output format for this conversion.
        /// </summary>
        NeatHTMLFormat HTMLFormat { get; set; }

        /// <summary>
        /// Determines whether or not the converted document will auto rotate its pages.
        /// </summary>
        bool AutoRotate { get; set; }

        /// <summary>
        /// Determines whether or not image processing will enhance this operation.
		/// </summary>
        bool ImageProcessing { get; set; }

    }

    #endregion
    #region PDF Converter Interface
    /// <summary>
    /// Defines a service where an instance of INeatDocument may be converted between two formats.
    /// </summary>
    public interface INeatPDFConverter : INeatDocumentConverter, IDocumentConverter<INeatDocument, INeatDocumentPage>
    {
        /// <summary>
        /// Indicates the output format for this conversion.
        /// </summary>
        NeatPDFFormat PDFFormat { get; set; }

        /// <summary>
        /// Determines whether or not image processing will enhance this operation.
        /// </summary>
        bool ImageProcessing { get; set; }

        /// <summary>
        /// Determines whether or not the converted document will auto rotate its pages.
        /// </summary>
        bool AutoRotate { get; set; }

        /// <summary>
        /// Extracts the embedded images of an existing PDF document.
        /// </summary>
        /// <param name="pdfPath">The full path of the PDF document to extract images from.</param>
        /// <param name="outputDirectory">The directory in which to place the extracted images.</param>
        /// <param name="passwordProtected">If the document is password protected a flag will be raised.  In this case no images are extracted.</param>
        /// <returns>An INeatDocument consisting of all extracted images.</returns>
        INeatDocument ExtractImagesFromPDF(string pdfPath, string outputDirectory, out bool passwordProtected);
    }
    #endregion
    #region PowerPoint Converter Interface
    /// <summary>
    /// Defines a service where an instance of INeatDocument may be converted between two formats.
    /// </summary>
    public interface INeatPowerPointConverter : INeatDocumentConverter, IDocumentConverter<INeatDocument, INeatDocumentPage>
    {
        /// <summary>
        /// Indicates the output format for this conversion.
        /// </summary>
        NeatPowerPointFormat PowerPointFormat { get; set; }

        /// <summary>
        /// Determines whether or not image processing will enhance this operation.
        /// </summary>
        bool ImageProcessing { get; set; }

        /// <summary>
        /// Determines whether or not the converted document will auto rotate its pages.
        /// </summary>
        bool AutoRotate { get; set; }
    }

    #endregion
    #region Text
    /// <summary>
    /// Defines a service where an instance of INeatDocument may be converted between two formats.
    /// </summary>
    public interface INeatTextConverter : INeatDocumentConverter, IDocumentConverter<INeatDocument, INeatDocumentPage>
    {
        /// <summary>
        /// Indicates the output format for this conversion.
        /// </summary>
        NeatTextFormat TextFormat { get; set; }

        /// <summary>
        /// Determines whether or not image processing will enhance this operation.
        /// </summary>
        bool ImageProcessing { get; set; }

        /// <summary>
        /// Determines whether or not the converted document will auto rotate its pages.
        /// </summary>
        bool AutoRotate { get; set; }
    }

    #endregion
    #region Word Converter Interface
    /// <summary>
    /// Defines a service where an instance of INeatDocument may be converted between two formats.
    /// </summary>
    public interface INeatWordConverter : INeatDocumentConverter, IDocumentConverter<INeatDocument, INeatDocumentPage>
    {
        /// <summary>
        /// Indicates the output format for this conversion.
        /// </summary>
        NeatWordFormat WordFormat { get; set; }

        /// <summary>
        /// Determines whether or not image processing will enhance this operation.
        /// </summary>
        bool ImageProcessing { get; set; }

        /// <summary>
        /// Determines whether or not the converted document will auto rotate its pages.
        /// </summary>
        bool AutoRotate { get; set; }
    }

    #endregion
    #region XPS Converter Interface
    /// <summary>
    /// Defines a service where an instance of INeatDocument may be converted between two formats.
    /// </summary>
    public interface INeatXPSConverter : INeatDocumentConverter, IDocumentConverter<INeatDocument, INeatDocumentPage>
    {
        /// <summary>
        /// Determines whether or not image processing will enhance this operation.
        /// </summary>
        bool ImageProcessing { get; set; }

        /// <summary>
        /// Determines whether or not the converted document will auto rotate its pages.
        /// </summary>
        bool AutoRotate { get; set; }
    }

    #endregion
}
