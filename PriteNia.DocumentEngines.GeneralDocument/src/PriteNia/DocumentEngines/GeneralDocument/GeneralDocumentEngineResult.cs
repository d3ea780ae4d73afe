using System.Linq;

namespace PriteNia.DocumentEngines.GeneralDocument
{
    /// <summary>
    /// Defines a base class for consolidated results resulting from a successful call to <see cref="IGeneralDocumentEngineBase{TResult,TImaging,TOCR,TPageBuilder,TPage,TCharList,TChar,TTextProcessor,TTextResult}.Process(byte[])"/>.
    /// </summary>
    /// <typeparam name="TPage">The concrete type of <see cref="OCR.IOCREngine.Recognize(byte[])"/>.</typeparam>
    /// <typeparam name="TCharList">The concrete type of <see cref="OCR.IOCREnginePageBase{TCharList,TChar}.Text"/>.</typeparam>
    /// <typeparam name="TChar">The concrete type of <see cref="OCR.IOCREngineCharacterListBase{TChar}.this[int]"/>.</typeparam>
    /// <typeparam name="TTextResult">The <see cref="IGeneralDocumentTextProcessorResultBase"/>-derived given text processor object result.</typeparam>
    public abstract class GeneralDocumentEngineResultBase<TPage, TCharList, TChar, TTextResult> : DocumentEngineResultBase<TPage, TCharList, TChar, TTextResult>, IGeneralDocumentEngineResultBase<TPage, TCharList, TChar, TTextResult>
        where TPage : OCR.IOCREnginePageBase<TCharList, TChar>
        where TCharList : OCR.IOCREngineCharacterListBase<TChar>
        where TChar : OCR.IOCREngineCharacter
        where TTextResult : IGeneralDocumentTextProcessorResultBase
    {
        #region Constructors
        /// <summary>
        /// Constructs a new General Document Engine result.
        /// </summary>
        /// <param name="textResult">The text processor result object.</param>
        /// <param name="ocrResult">The OCR engine page object.</param>
        public GeneralDocumentEngineResultBase(TTextResult textResult, TPage ocrResult)
            : base(textResult, ocrResult)
        {

        }
        #endregion
    }

    /// <summary>
    /// Represents the consolidated results resulting from a successful call to <see cref="IGeneralDocumentEngineBase{TResult,TImaging,TOCR,TPageBuilder,TPage,TCharList,TChar,TTextProcessor,TTextResult}.Process(byte[])"/>.
    /// </summary>
    public class GeneralDocumentEngineResult : GeneralDocumentEngineResultBase<OCR.IOCREnginePage, OCR.IOCREngineCharacterList, OCR.IOCREngineCharacter, IGeneralDocumentTextProcessorResult>, IGeneralDocumentEngineResult
    {
        #region Constructors
        /// <summary>
        /// Constructs a new General Document Engine result.
        /// </summary>
        /// <param name="textResult">The text processor result object.</param>
        /// <param name="ocrResult">The OCR engine page object.</param>
        public GeneralDocumentEngineResult(IGeneralDocumentTextProcessorResult textResult, OCR.IOCREnginePage ocrResult)
            : base(textResult, ocrResult)
        {

        }
        #endregion
    }
}
