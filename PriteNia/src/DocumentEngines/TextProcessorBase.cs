namespace PriteNia.DocumentEngines
{
    /// <summary>
    /// Base class for performing different processing / parsing / transformation tasks on the result of OCR.
    /// </summary>
    public abstract class TextProcessorBase<TResult> : ITextProcessorBase<TResult> where TResult : ITextProcessorResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TextProcessorBase{TResult}"/> class.
        /// </summary>
        public TextProcessorBase()
        {
        }

        /// <summary>
        /// Processes the specified text.
        /// </summary>
        /// <param name="text">The text.</param>
        public abstract TResult Process(string text);
    }
}
