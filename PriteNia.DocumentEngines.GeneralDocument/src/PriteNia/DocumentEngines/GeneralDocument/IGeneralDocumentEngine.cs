/*
 * Declares the interface chain for a general-document engine: the text processor result, the text
 * processor, the engine result and the engine. Each concept has an open generic Base interface and
 * a closed interface that fixes its parameters to the plain OCR and general-document types. The
 * engine base requires a general-document imaging type and a text processor whose result type is
 * the same TTextResult the engine result carries, so the processor and the result cannot drift
 * apart. None of these interfaces declares members of its own; everything they offer comes from
 * the shared document engine and text processor bases.
 */
using PriteNia.Imaging;
using PriteNia.OCR;

namespace PriteNia.DocumentEngines.GeneralDocument
{
    #region Text processor

    /// <summary>
    /// The result of processing the text of a general document; it holds no fields.
    /// </summary>
    public interface IGeneralDocumentTextProcessorResultBase : ITextProcessorResult
    {
    }

    /// <summary>
    /// The closed result that plain general-document text processors return.
    /// </summary>
    public interface IGeneralDocumentTextProcessorResult : IGeneralDocumentTextProcessorResultBase
    {
    }

    /// <summary>
    /// The constraint keeps whatever result a processor yields within the general-document result
    /// family.
    /// </summary>
    public interface IGeneralDocumentTextProcessorBase<TResult> : ITextProcessorBase<TResult>
        where TResult : IGeneralDocumentTextProcessorResultBase
    {
    }

    /// <summary>
    /// The processor to depend on when no custom result type is needed.
    /// </summary>
    public interface IGeneralDocumentTextProcessor : IGeneralDocumentTextProcessorBase<IGeneralDocumentTextProcessorResult>
    {
    }

    #endregion

    #region Engine

    /// <summary>
    /// The page, character list and character constraints mirror the OCR engine base, so one
    /// consistent set of OCR types runs from the page down to single characters.
    /// </summary>
    public interface IGeneralDocumentEngineResultBase<TPage, TCharList, TChar, TTextResult> : IDocumentEngineResultBase<TPage, TCharList, TChar, TTextResult>
        where TPage : IOCREnginePageBase<TCharList, TChar>
        where TCharList : IOCREngineCharacterListBase<TChar>
        where TChar : IOCREngineCharacter
        where TTextResult : IGeneralDocumentTextProcessorResultBase
    {
    }

    /// <summary>
    /// Closes the result over the plain OCR types and the plain general-document text result.
    /// </summary>
    public interface IGeneralDocumentEngineResult : IGeneralDocumentEngineResultBase<IOCREnginePage, IOCREngineCharacterList, IOCREngineCharacter, IGeneralDocumentTextProcessorResult>
    {
    }

    /// <summary>
    /// A document engine that recognises general documents.
    /// </summary>
    public interface IGeneralDocumentEngineBase<TResult, TImaging, TOCR, TPageBuilder, TPage, TCharList, TChar, TTextProcessor, TTextResult>
        : IDocumentEngineBase<TResult, TImaging, TOCR, TPageBuilder, TPage, TCharList, TChar, TTextProcessor, TTextResult>
        where TResult : IGeneralDocumentEngineResultBase<TPage, TCharList, TChar, TTextResult>
        where TImaging : IGeneralDocumentImaging
        where TOCR : IOCREngineBase<TPageBuilder, TPage, TCharList, TChar>
        where TPageBuilder : IOCREnginePageBuilderBase<TPage, TCharList, TChar>
        where TPage : IOCREnginePageBase<TCharList, TChar>
        where TCharList : IOCREngineCharacterListBase<TChar>
        where TChar : IOCREngineCharacter
        where TTextProcessor : IGeneralDocumentTextProcessorBase<TTextResult>
        where TTextResult : IGeneralDocumentTextProcessorResultBase
    {
    }

    /// <summary>
    /// The closed engine, with every type argument fixed to a plain interface; the argument order
    /// follows IGeneralDocumentEngineBase exactly.
    /// </summary>
    public interface IGeneralDocumentEngine : IGeneralDocumentEngineBase<IGeneralDocumentEngineResult, IGeneralDocumentImaging, IOCREngine, IOCREnginePageBuilder, IOCREnginePage, IOCREngineCharacterList, IOCREngineCharacter, IGeneralDocumentTextProcessor, IGeneralDocumentTextProcessorResult>
    {
    }

    #endregion
}
