namespace PriteNia.DocumentEngines
{
    /// <summary>
    /// Base class for the result of text processing.
    /// </summary>
    public abstract class TextProcessorResult : ITextProcessorResult
    {
        // Empty
    }
}
