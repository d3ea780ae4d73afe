namespace PriteNia.Classification
{
    /// <summary>
    /// Represents a type that classifies a document by its text, or by its text and page image.
    /// </summary>
    public interface IDocumentClassifier<TResult, TClass> : ITextClassifier<TResult, TClass>, IPageClassifier<TResult, TClass>
        where TResult : IClassifierResult<TClass>
    {
    }
}
