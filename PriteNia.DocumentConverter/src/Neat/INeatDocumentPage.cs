namespace PriteNia.DocumentConverter.Neat
{
    /// <summary>
    /// A page of a Neat document: one image file.
    /// </summary>
    public interface INeatDocumentPage : IDocumentPage
    {
    }

    /// <summary>
    /// The base of the Neat converters: converts a Neat document to a file.
    /// </summary>
    public interface INeatDocumentConverter : IDocumentConverter<INeatDocument, INeatDocumentPage>
    {
    }
}
