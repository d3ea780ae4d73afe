using PriteNia.OCR;

namespace PriteNia.DocumentEngines
{
    /// <summary>
    /// Pairs the text-processing result with the OCR page it came from, so consumers can reach both
    /// the parsed fields and the raw recognition.
    /// </summary>
    public abstract class DocumentEngineResultBase<TPage, TCharList, TChar, TTextResult> :
        IDocumentEngineResultBase<TPage, TCharList, TChar, TTextResult>
        where TPage : IOCREnginePageBase<TCharList, TChar>
        where TCharList : IOCREngineCharacterListBase<TChar>
        where TChar : IOCREngineCharacter
        where TTextResult : ITextProcessorResult
    {
        #region Instance Variables
        /// <summary>
        /// Set once in the constructor and exposed read-only; a result cannot be re-pointed at
        /// another page after it is built.
        /// </summary>
        private TTextResult m_textResult;
        private TPage m_ocrResult;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentEngineResultBase&lt;TPage, TCharList, TChar, TTextResult&gt;"/> class.
        /// </summary>
        /// <param name="textResult">The text result.</param>
        /// <param name="ocrResult">The OCR result.</param>
        public DocumentEngineResultBase(TTextResult textResult, TPage ocrResult)
        {
            // Values are stored without null checks, so either part may be null if the engine
            // produced none.
            m_textResult = textResult;
            m_ocrResult = ocrResult;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the text result.
        /// </summary>
        /// <value>The text result.</value>
        public TTextResult TextResult
        {
            get { return m_textResult; }
        }

        /// <summary>
        /// Gets the OCR result.
        /// </summary>
        /// <value>The OCR result.</value>
        public TPage OCRResult
        {
            get { return m_ocrResult; }
        }

        #endregion
    }
}
