namespace PriteNia.DocumentConverter.Neat
{
    /// <summary>
	/// Provides a collection of tools for converting Neat documents to other formats.
	/// </summary>
    public class NeatDocumentConverterFactory : DocumentConverterFactory<INeatDocumentConverter, INeatDocument, INeatDocumentPage>
    {
        /// <summary>
        /// Returns a <see cref="IDocumentConverter{TDocument, TPage}" /> that will be used to convert Excel files of underlying type <see cref="INeatDocument" />.
        /// </summary>
        /// <returns>A <see cref="IDocumentConverter{TDocument, TPage}" /> suited for Excel files.</returns>
        public override INeatDocumentConverter CreateExcelConverter()
        {
            // Every call builds a new converter, and the caller disposes it, since
            // NeatDocumentConverter requires Dispose.
            return new NeatExcelConverter();
        }

        /// <summary>
        /// Returns a <see cref="IDocumentConverter{TDocument, TPage}" /> that will be used to convert HTML files of underlying type <see cref="INeatDocument" />.
        /// </summary>
        /// <returns>A <see cref="IDocumentConverter{TDocument, TPage}" /> suited for HTML files.</returns>
        public override INeatDocumentConverter CreateHTMLConverter()
        {
            // A new instance on each call. The PageLimit cache and event subscriptions live per
            // instance, so they are not shared between calls.
            return new NeatHTMLConverter();
        }

        /// <summary>
        /// Returns a <see cref="IDocumentConverter{TDocument, TPage}" /> that will be used to convert PDF files of underlying type <see cref="INeatDocument" />.
        /// </summary>
        /// <returns>A <see cref="IDocumentConverter{TDocument, TPage}" /> suited for PDF files.</returns>
        public override INeatDocumentConverter CreatePDFConverter()
        {
            // This parameterless overload is the one CreateConverter reaches for
            // DocumentFormat.PDF. The options overload below is only reachable by calling it
            // directly on this type.
            return new NeatPDFConverter();
        }

        /// <summary>
        /// Returns a fully customizable <see cref="IDocumentConverter{TDocument, TPage}" /> that will be used to convert PDF files of underlying type <see cref="INeatDocument" />.
        /// </summary>
        /// <param name="format">Whether the subsequent Neat document will be LRF or UCF.</param>
        /// <param name="imageProcessing">Whether the the converter should correct any detected document skews.</param>
        /// <param name="autoRotate">Whether the converter should detect and correct the rotation of any invalid documents.</param>
        /// <returns>A <see cref="IDocumentConverter{TDocument, TPage}" /> suited for PDF files.</returns>
        public INeatDocumentConverter CreatePDFConverter(NeatPDFFormat format, bool imageProcessing, bool autoRotate)
        {
            // This overload is not an override, so callers holding the base factory type cannot
            // see it. Its arguments are passed through unchecked.
            return new NeatPDFConverter(format, imageProcessing, autoRotate);
        }

        /// <summary>
        /// Returns a <see cref="IDocumentConverter{TDocument, TPage}" /> that will be used to convert PowerPoint files of underlying type <see cref="INeatDocument" />.
        /// </summary>
        /// <returns>A <see cref="IDocumentConverter{TDocument, TPage}" /> suited for PowerPoint files.</returns>
        public override INeatDocumentConverter CreatePowerPointConverter()
        {
            // Like the other overrides, this returns a fresh instance that the caller must
            // dispose.
            return new NeatPowerPointConverter();
        }

        /// <summary>
        /// Returns a <see cref="IDocumentConverter{TDocument, TPage}" /> that will be used to convert text files of underlying type <see cref="INeatDocument" />.
        /// </summary>
        /// <returns>A <see cref="IDocumentConverter{TDocument, TPage}" /> suited for text files.</returns>
        public override INeatDocumentConverter CreateTextConverter()
        {
            // A new instance on each call, owned and disposed by the caller.
            return new NeatTextConverter();
        }

        /// <summary>
        /// Returns a <see cref="IDocumentConverter{TDocument, TPage}" /> that will be used to convert Word files of underlying type <see cref="INeatDocument" />.
        /// </summary>
        /// <returns>A <see cref="IDocumentConverter{TDocument, TPage}" /> suited for Word files.</returns>
        public override INeatDocumentConverter CreateWordConverter()
        {
            // A new instance on each call. Handlers subscribed to one Word converter do not carry
            // over to the next.
            return new NeatWordConverter();
        }

        /// <summary>
        /// Returns a <see cref="IDocumentConverter{TDocument, TPage}" /> that will be used to convert XPS files of underlying type <see cref="INeatDocument" />.
        /// </summary>
        /// <returns>A <see cref="IDocumentConverter{TDocument, TPage}" /> suited for XPS files.</returns>
        public override INeatDocumentConverter CreateXPSConverter()
        {
            // A new instance on each call, owned and disposed by the caller.
            return new NeatXPSConverter();
        }
    }
}
