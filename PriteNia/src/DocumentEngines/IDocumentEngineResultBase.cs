using PriteNia.OCR;

namespace PriteNia.DocumentEngines
{
    /// <summary>
    /// Pairs an OCR page with the text-processing result produced from it.
    /// </summary>
    public interface IDocumentEngineResultBase
        <
        TPage,
        TCharList,
        TChar,
        TTextResult
        > where TPage: IOCREnginePageBase<TCharList, TChar>
        where TCharList: IOCREngineCharacterListBase<TChar>
        where TChar : IOCREngineCharacter
        where TTextResult: ITextProcessorResult
    {
        /// <summary>
        /// Gets the text result.
        /// </summary>
        /// <value>The text result.</value>
        TTextResult TextResult { get; }

        /// <summary>
        /// Gets the OCR result.
        /// </summary>
        /// <value>The OCR result.</value>
        TPage OCRResult { get; }
    }
}
