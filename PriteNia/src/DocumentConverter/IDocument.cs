namespace PriteNia.DocumentConverter
{
    /// <summary>
    /// Represents a single page of a document.
    /// </summary>
    public interface IDocumentPage
    {
        /// <summary>
        /// Gets or sets the file path of the page.
        /// </summary>
        string FilePath { get; set; }
    }

    /// <summary>
    /// Represents a document made up of pages.
    /// </summary>
    /// <typeparam name="TPage">The page type of the document.</typeparam>
    public interface IDocument<TPage>
        where TPage : IDocumentPage
    {
        /// <summary>
        /// Gets or sets the pages of the document.
        /// </summary>
        IDocumentPageCollection<TPage> Pages { get; set; }
    }
}
