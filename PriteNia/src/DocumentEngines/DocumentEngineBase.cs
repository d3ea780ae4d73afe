using System;
using PriteNia.OCR;
using PriteNia.Common;

namespace PriteNia.DocumentEngines
{
    /// <summary>
    /// Provides a base implementation of the <see cref="PriteNia.DocumentEngines.IDocumentEngineBase{TResult, TImaging, TOCR, TPageBuilder, TPage, TCharList, TChar, TTextProcessor, TTextResult}"/> interface.
    /// 
    /// TResult: DocumentEngineResult object
    /// TImaging: Imaging class
    /// TOCR: OCREngine class
    /// TPageBuilder: OCR PageBuilder class
    /// TPage: OCR Page class
    /// TCharList: OCR CharList class
    /// TChar: OCR Character class
    /// TTextProcessor: TextProcessor class
    /// TTextResult: TextResult class
    /// 
    /// </summary>
    public abstract class DocumentEngineBase<TResult, TImaging, TOCR, TPageBuilder, TPage, TCharList, TChar, TTextProcessor, TTextResult> :
        IDocumentEngineBase<TResult, TImaging, TOCR, TPageBuilder, TPage, TCharList, TChar, TTextProcessor, TTextResult>
        where TResult : IDocumentEngineResultBase<TPage, TCharList, TChar, TTextResult>
        where TImaging : global::PriteNia.Imaging.IDocumentImaging
        where TOCR : IOCREngineBase<TPageBuilder, TPage, TCharList, TChar>
        where TPageBuilder : IOCREnginePageBuilderBase<TPage, TCharList, TChar>
        where TPage : IOCREnginePageBase<TCharList, TChar>
        where TCharList : IOCREngineCharacterListBase<TChar>
        where TChar : IOCREngineCharacter
        where TTextProcessor : ITextProcessorBase<TTextResult>
        where TTextResult : ITextProcessorResult
    {
        #region Instance Variables
        /// <summary>
        /// The three collaborators are held as given; only OCREngine later rejects null, while
        /// Imaging and TextProcessor accept it.
        /// </summary>
        private TOCR m_ocrEngine;
        private TImaging m_imaging;
        private TTextProcessor m_textProcessor;
        #endregion

        #region Constructors

        /// <summary>
        /// No argument is checked here, so a null OCR engine can be passed in through the
        /// constructor even though the OCREngine setter refuses one.
        /// </summary>
        public DocumentEngineBase(TImaging imaging, TOCR ocrEngine, TTextProcessor textProcessor)
        {
            m_ocrEngine = ocrEngine;
            m_imaging = imaging;
            m_textProcessor = textProcessor;
        }

        #endregion Constructors
        #region Public Properties

        /// <summary>
        /// Gets or sets the imaging object used to perform all page imaging.
        /// </summary>
        /// <value>The imaging engine.</value>
        /// <returns>A IImaging interface.</returns>
        public TImaging Imaging
        {
            get { return m_imaging; }
            set { m_imaging = value; }
        }

        /// <summary>
        /// Gets or sets the OCR Engine used to perform page recognition.
        /// </summary>
        /// <value>The OCR engine.</value>
        /// <returns>An IOCRengineBase interface.</returns>
        public TOCR OCREngine
        {
            get { return m_ocrEngine; }
            set
            {
                // A null engine is rejected with NullReferenceException rather than
                // ArgumentNullException, so callers catching argument exceptions will not see it.
                if (value == null)
                    throw new NullReferenceException();

                // Replacing the engine does not dispose the previous one; ownership stays with the
                // caller.
                m_ocrEngine = value;
            }
        }

        /// <summary>
        /// Gets or sets the text processor.
        /// </summary>
        /// <value>The text processor.</value>
        public TTextProcessor TextProcessor
        {
            get { return m_textProcessor; }
            set { m_textProcessor = value; }
        }

        #endregion Public Properties
        #region IDocumentEngineBase<TResult,TImaging,TOCR,TPageBuilder,TPage,TCharList,TChar,TTextProcessor,TTextResult> Members

        /// <summary>
        /// Processes the specified image.
        /// </summary>
        /// <param name="image">The image to run through OCR recognition and text processing.</param>
        /// <returns>The result (TResult) of recognition.</returns>
        public abstract TResult Process(byte[] image);

        /// <summary>
        /// Processes the specified image.
        /// </summary>
        /// <param name="image">The image to run through OCR recognition and text processing.</param>
        /// <returns>The result (TResult) of recognition.</returns>
        public abstract TResult Process(System.Drawing.Image image);

        /// <summary>
        /// Processes the specified OCR page.
        /// </summary>
        /// <param name="ocrPage">The OCR page to process.</param>
        /// <returns>The result (TResult) of recognition.</returns>
        public abstract TResult Process(TPage ocrPage);

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public virtual void Dispose()
        {
            //empty by design
        }

        #endregion
    }
}
