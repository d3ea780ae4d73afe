using PriteNia.Configuration;
using PriteNia.DocumentEngines;
using PriteNia.OCR;

namespace PriteNia.DocumentEngines.GeneralDocument
{
    /// <summary>
    /// Defines a base class for the results of General Document text processing.
    /// </summary>
    public abstract class GeneralDocumentTextProcessorResultBase : TextProcessorResult, IGeneralDocumentTextProcessorResultBase
    {
        
    }

    /// <summary>
    /// Represents the results of a text processing procedure for General Documents.
    /// </summary>
    public class GeneralDocumentTextProcessorResult : GeneralDocumentTextProcessorResultBase, IGeneralDocumentTextProcessorResult
    {
        /// <summary>
        /// Initializes an instance of the General Document Text Processor Result object.
        /// </summary>
        public GeneralDocumentTextProcessorResult()
            : base()
        {
        }
    }

    /// <summary>
    /// Defines a base class for utilities that process General Document text.
    /// </summary>
    /// <typeparam name="TResult">The <see cref="IGeneralDocumentTextProcessorResultBase"/>-derived object type.</typeparam>
    public abstract class GeneralDocumentTextProcessorBase<TResult> : TextProcessorBase<TResult>, IGeneralDocumentTextProcessorBase<TResult>
        where TResult : IGeneralDocumentTextProcessorResultBase
    {
    }

    /// <summary>
    /// Provides a base implementation of <see cref="IGeneralDocumentTextProcessor"/>.
    /// </summary>
    public class GeneralDocumentTextProcessor : GeneralDocumentTextProcessorBase<IGeneralDocumentTextProcessorResult>, IGeneralDocumentTextProcessor
    {
        #region Methods
        /// <summary>
        /// Processes text.
        /// </summary>
        /// <param name="text">The text to process.</param>
        /// <returns>An engine-specific text processor result.</returns>
        public override IGeneralDocumentTextProcessorResult Process(string text)
        {
            // Ignores the text and always returns an empty result; derived processors override
            // this to extract fields.
            return new GeneralDocumentTextProcessorResult();
        }
        #endregion
    }
}
