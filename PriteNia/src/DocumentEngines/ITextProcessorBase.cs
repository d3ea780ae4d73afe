namespace PriteNia.DocumentEngines
{
	/// <summary>
	/// Represents any type that performs processing, parsing, or transformation of OCR text.
	/// </summary>
    public interface ITextProcessorBase<TResult>
        where TResult : ITextProcessorResult
    {
		/// <summary>
		/// Processes the specified text.
		/// </summary>
		/// <param name="text">The text.</param>
        TResult Process(string text);
    }
}
