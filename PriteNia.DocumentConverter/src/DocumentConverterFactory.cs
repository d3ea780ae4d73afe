using System;

namespace PriteNia.DocumentConverter
{
    /// <summary>
	/// Provides a collection of tools for converting documents to other formats.
	/// </summary>
	/// <typeparam name="TConverter">The <see cref="IDocumentConverter{TDocument, TPage}" /> type that the factory creates.</typeparam>
	/// <typeparam name="TDocument">The <see cref="IDocument{TPage}" /> type that the converter will accept.</typeparam>
	/// <typeparam name="TPage">The <see cref="IDocumentPage" /> type found in <typeparamref name="TDocument" />.</typeparam>
	public abstract class DocumentConverterFactory<TConverter, TDocument, TPage> : IDocumentConverterFactory<TConverter, TDocument, TPage>
        where TConverter : IDocumentConverter<TDocument, TPage>
        where TDocument : IDocument<TPage>
        where TPage : IDocumentPage
    {
        /// <summary>
        /// Returns a <see cref="IDocumentConverter{TDocument, TPage}" /> that will be used to convert Excel files of underlying type <typeparamref name="TDocument" />.
        /// </summary>
        /// <returns>A <see cref="IDocumentConverter{TDocument, TPage}" /> suited for Excel files.</returns>
        public abstract TConverter CreateExcelConverter();

        /// <summary>
        /// Returns a <see cref="IDocumentConverter{TDocument, TPage}" /> that will be used to convert HTML files of underlying type <typeparamref name="TDocument" />.
        /// </summary>
        /// <returns>A <see cref="IDocumentConverter{TDocument, TPage}" /> suited for HTML files.</returns>
        public abstract TConverter CreateHTMLConverter();

        /// <summary>
        /// Returns a <see cref="IDocumentConverter{TDocument, TPage}" /> that will be used to convert PDF files of underlying type <typeparamref name="TDocument" />.
        /// </summary>
        /// <returns>A <see cref="IDocumentConverter{TDocument, TPage}" /> suited for PDF files.</returns>
        public abstract TConverter CreatePDFConverter();

        /// <summary>
        /// Returns a <see cref="IDocumentConverter{TDocument, TPage}" /> that will be used to convert PowerPoint files of underlying type <typeparamref name="TDocument" />.
        /// </summary>
        /// <returns>A <see cref="IDocumentConverter{TDocument, TPage}" /> suited for PowerPoint files.</returns>
        public abstract TConverter CreatePowerPointConverter();

        /// <summary>
        /// Returns a <see cref="IDocumentConverter{TDocument, TPage}" /> that will be used to convert text files of underlying type <typeparamref name="TDocument" />.
        /// </summary>
        /// <returns>A <see cref="IDocumentConverter{TDocument, TPage}" /> suited for text files.</returns>
        public abstract TConverter CreateTextConverter();

        /// <summary>
        /// Returns a <see cref="IDocumentConverter{TDocument, TPage}" /> that will be used to convert Word files of underlying type <typeparamref name="TDocument" />.
        /// </summary>
        /// <returns>A <see cref="IDocumentConverter{TDocument, TPage}" /> suited for Word files.</returns>
        public abstract TConverter CreateWordConverter();

        /// <summary>
        /// Returns a <see cref="IDocumentConverter{TDocument, TPage}" /> that will be used to convert XPS files of underlying type <typeparamref name="TDocument" />.
        /// </summary>
        /// <returns>A <see cref="IDocumentConverter{TDocument, TPage}" /> suited for XPS files.</returns>
        public abstract TConverter CreateXPSConverter();

        /// <summary>
        /// Returns the <see cref="IDocumentConverter{TDocument, TPage}" /> that suits the specified <paramref name="format" />.
        /// </summary>
        /// <param name="format">The <see cref="DocumentFormat"/> of the <see cref="IDocumentConverter{TDocument, TPage}"/> to return.</param>
        /// <returns>The <see cref="IDocumentConverter{TDocument, TPage}" /> of type <typeparamref name="TDocument" /> that supports the specified <paramref name="format" />.</returns>
        public virtual TConverter CreateConverter(DocumentFormat format)
        {
            // Each call goes to one of the abstract factory methods, so every call returns
            // whatever that method returns, a new converter or not, as the subclass decides.
            // Callers own the result and must dispose it themselves.
            switch (format)
            {
                // The cases map one format to one factory method. Adding a member to
                // DocumentFormat without a case here sends that format to the default branch.
                case DocumentFormat.Excel:
                    return CreateExcelConverter();
                case DocumentFormat.HTML:
                    return CreateHTMLConverter();
                case DocumentFormat.PDF:
                    return CreatePDFConverter();
                case DocumentFormat.PowerPoint:
                    return CreatePowerPointConverter();
                case DocumentFormat.Text:
                    return CreateTextConverter();
                case DocumentFormat.Word:
                    return CreateWordConverter();
                case DocumentFormat.XPS:
                    return CreateXPSConverter();
                // Any value outside the seven handled members lands here, including a value cast
                // from an integer that DocumentFormat does not name. It throws ArgumentException
                // rather than returning a default converter.
                default:
                    // No parameter name is passed, so the exception's ParamName is null.
                    throw new ArgumentException("The specified document format is unsupported.");
            }
        }
    }
}
