using System;
using PriteNia.Common;

namespace PriteNia.DocumentConverter
{
    /// <summary>
    /// Represents a type that converts a document to another supported format.
    /// </summary>
    public interface IDocumentConverter
        <
        TDocument,
        TPage
        >: IDisposable
        where TDocument : IDocument<TPage>
        where TPage : IDocumentPage
    {
        /// <summary>
        /// Basic page limit checker
        /// </summary>
        /// <remarks>
        /// 0 implies no page limit
        /// </remarks>
        int PageLimit { get; }
        /// <summary>
        /// Converts the specified document to the specified file path. The format is taken
        /// from the file name extension supplied as the second parameter.
        /// </summary>
        /// <param name="document">The document to convert.</param>
        /// <param name="fileName">The file name to save the converted document.</param>
        void Convert(
            TDocument document, 
            string fileName);
		/// <summary>
		/// Occurs when a page in a document is converted.
		/// </summary>
		event EventHandler<DocumentConverterEventArgs<TDocument, TPage>> OnPageConverted;
    }
}
