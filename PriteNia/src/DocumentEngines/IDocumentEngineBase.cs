using System.Drawing;
using PriteNia.Common;
using PriteNia.Imaging;
using PriteNia.OCR;

using System;
namespace PriteNia.DocumentEngines
{
    /// <summary>
    /// Represents types that determine the document type based on OCR results.
    /// </summary>
    public interface IDocumentEngineBase
        <
        TResult,
        TImaging,
        TOCR,
        TPageBuilder,
        TPage,
        TCharList,
        TChar,
        TTextProcessor,
        TTextResult
        >: IDisposable
        where TResult : IDocumentEngineResultBase<TPage, TCharList, TChar, TTextResult>
        where TImaging : IDocumentImaging
        where TOCR : IOCREngineBase<TPageBuilder, TPage, TCharList, TChar>
        where TPageBuilder : IOCREnginePageBuilderBase<TPage, TCharList, TChar>
        where TPage : IOCREnginePageBase<TCharList, TChar>
        where TCharList : IOCREngineCharacterListBase<TChar>
        where TChar : IOCREngineCharacter
        where TTextProcessor : ITextProcessorBase<TTextResult>
        where TTextResult : ITextProcessorResult
    {
        /// <summary>
        /// Gets/sets text processor.
        /// </summary>
        TTextProcessor TextProcessor { get; set; }
        /// <summary>
        /// Gets or sets the imaging engine.
        /// </summary>
        TImaging Imaging { get; set; }
        /// <summary>
        /// Gets or sets the OCR engine.
        /// </summary>
        TOCR OCREngine { get; set; }
        /// <summary>
        /// Overloads accept encoded bytes, a System.Drawing image, or a page already recognised by
        /// OCR.
        /// </summary>
        TResult Process(byte[] image);
        TResult Process(Image image);
        TResult Process(TPage page);
    }
}
