using PriteNia.Common;

namespace PriteNia.DocumentConverter.Neat
{
    /// <summary>
    /// A document made of page image files; its document type goes to the native conversion along
    /// with the pages.
    /// </summary>
    public interface INeatDocument : IDocument<INeatDocumentPage>
    {
        #region Properties
        /// <summary>
        /// Gets or sets the document type of this instance.  
        /// </summary>
        NeatDocumentType DocumentType { get; set; }
        #endregion

        #region IDocument Members
        /// <summary>
        /// Converts the document to the desired document format.
        /// </summary>
        /// <param name="desiredFormat">The format you wish to convert to.</param>
        /// <param name="outputPath">The conversion will produce separate files per page so you must supply an output directory.  Example: ".\Documents\Output"</param>
        void Convert(DocumentFormat desiredFormat, string outputPath);

        /// <summary>
        /// Occurs when a page is converted.
        /// </summary>
        new event System.EventHandler<DocumentConverterEventArgs<INeatDocument, INeatDocumentPage>> OnPageConverted;
        #endregion
    }
}
