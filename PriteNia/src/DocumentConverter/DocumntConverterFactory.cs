namespace PriteNia.DocumentConverter
{
    /// <summary>
    /// Supported document formats.
    /// </summary>
    public enum DocumentFormat
    {
        /// <summary>
        /// CreateConverter selects a converter by this value.
        /// </summary>
        Text,
        Excel,
        HTML,
        PDF,
        PowerPoint,
        Word,
        XPS
    }

    /// <summary>
    /// Builds converters, one per output format.
    /// </summary>
    public interface IDocumentConverterFactory
        <
        TConverter,
        TDocument,
        TPage
        > where TConverter : IDocumentConverter<TDocument, TPage>
        where TDocument : IDocument<TPage>
        where TPage : IDocumentPage
    {
        TConverter CreateExcelConverter();
        TConverter CreateHTMLConverter();
        TConverter CreatePDFConverter();
        TConverter CreatePowerPointConverter();
        TConverter CreateTextConverter();
        TConverter CreateWordConverter();
        TConverter CreateXPSConverter();
        TConverter CreateConverter( DocumentFormat format );
    }
}
