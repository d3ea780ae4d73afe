using PriteNia.Configuration;
using PriteNia.Imaging;
using PriteNia.OCR;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace PriteNia.DocumentEngines.GeneralDocument
{
    /// <summary>
    /// Defines a base class for functionality related to the General Document Engine.
    /// </summary>
    /// <typeparam name="TResult">The concrete type of <see cref="DocumentEngineBase{TResult,TImaging,TOCR,TPageBuilder,TPage,TCharList,TChar,TTextProcessor,TTextResult}.Process(byte[])"/>.</typeparam>
    /// <typeparam name="TImaging">The concrete type of <see cref="Imaging.IImageCommand.Execute(byte[])"/>.</typeparam>
    /// <typeparam name="TOCR">The concrete OCR engine type used to perform industry-specific recognition processes.</typeparam>
    /// <typeparam name="TPageBuilder">The concrete type of <see cref="OCR.IOCREngine.RecognitionSettings"/>.</typeparam>
    /// <typeparam name="TPage">The concrete type of <see cref="OCR.IOCREngine.Recognize(byte[])"/>.</typeparam>
    /// <typeparam name="TCharList">The concrete type of <see cref="OCR.IOCREnginePageBase{TCharList,TChar}.Text"/>.</typeparam>
    /// <typeparam name="TChar">The concrete type of <see cref="OCR.IOCREngineCharacterListBase{TChar}.this[int]"/>.</typeparam>
    /// <typeparam name="TTextProcessor">The concrete type of <see cref="IGeneralDocumentTextProcessorBase{TResult}"/>.</typeparam>
    /// <typeparam name="TTextResult">The <see cref="IGeneralDocumentTextProcessorResultBase"/>-derived given text processor object result.</typeparam>
    public abstract class GeneralDocumentEngineBase<TResult, TImaging, TOCR, TPageBuilder, TPage, TCharList, TChar, TTextProcessor, TTextResult> : DocumentEngineBase<TResult, TImaging, TOCR, TPageBuilder, TPage, TCharList, TChar, TTextProcessor, TTextResult>, IGeneralDocumentEngineBase<TResult, TImaging, TOCR, TPageBuilder, TPage, TCharList, TChar, TTextProcessor, TTextResult>
        where TResult : IGeneralDocumentEngineResultBase<TPage, TCharList, TChar, TTextResult>
        where TImaging : Imaging.IGeneralDocumentImaging
        where TOCR : OCR.IOCREngineBase<TPageBuilder, TPage, TCharList, TChar>
        where TPageBuilder : OCR.IOCREnginePageBuilderBase<TPage, TCharList, TChar>
        where TPage : OCR.IOCREnginePageBase<TCharList, TChar>
        where TCharList : OCR.IOCREngineCharacterListBase<TChar>
        where TChar : OCR.IOCREngineCharacter
        where TTextProcessor : IGeneralDocumentTextProcessorBase<TTextResult>
        where TTextResult : IGeneralDocumentTextProcessorResultBase
    {
        #region Constructors
        /// <summary>
        /// Constructs a new instance of the General Document Engine object, using the specified components. All components can be null.
        /// </summary>
        /// <param name="imaging">The platform-based Imaging object.</param>
        /// <param name="ocrEngine">The platform-based OCREngine object.</param>
        /// <param name="textProcessor">The concrete text processor object responsible for performing text-related processes after OCR.</param>
        public GeneralDocumentEngineBase(TImaging imaging, TOCR ocrEngine, TTextProcessor textProcessor)
            : base(imaging, ocrEngine, textProcessor)
        {

        }
        #endregion
    }

    /// <summary>
    /// Performs general document recognition.
    /// </summary>
    public class GeneralDocumentEngine : GeneralDocumentEngineBase<IGeneralDocumentEngineResult, IGeneralDocumentImaging, OCR.IOCREngine, OCR.IOCREnginePageBuilder, OCR.IOCREnginePage, OCR.IOCREngineCharacterList, OCR.IOCREngineCharacter, IGeneralDocumentTextProcessor, IGeneralDocumentTextProcessorResult>, IGeneralDocumentEngine
    {
        #region Constructors

        /// <summary>
        /// Constructs a new instance of the General Document Engine object, using the specified components. All components can be null.
        /// </summary>
        /// <param name="imaging">The platform-based Imaging object.</param>
        /// <param name="ocrEngine">The platform-based OCREngine object.</param>
        /// <param name="textProcessor">The concrete text processor object responsible for performing text-related processes after OCR.</param>
        public GeneralDocumentEngine(IGeneralDocumentImaging imaging, OCR.IOCREngine ocrEngine, IGeneralDocumentTextProcessor textProcessor)
            : base(imaging, ocrEngine, textProcessor)
        {

        }
        #endregion


        #region Methods
        /// <summary>
        /// Converts the specified image to an engine-specific result.<para/>This is the primary method to invoke when performing such recognition workflows.
        /// </summary>
        /// <param name="image">The image to process.</param>
        /// <returns>The engine result.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="image"/> is null.</exception>
        public override IGeneralDocumentEngineResult Process(byte[] image)
        {
            // validate
            if (image == null)
                throw new ArgumentNullException(nameof(image));


            // prepare
            byte[] processedImage = null;


            // imaging
            if (Imaging != null)
            {
                // When an imaging object is set, only its output reaches OCR; the caller's
                // original bytes are not recognized.
                processedImage = Imaging.Execute(image);
            }
            else
            {
                // no preprocessing
                processedImage = image;
            }

            
            // ocr
            var ocrResult = OCREngine.Recognize(processedImage);
            try
            {

                // text processing
                IGeneralDocumentTextProcessorResult textResult = new GeneralDocumentTextProcessorResult();
                // Starts from an empty result so the engine result never carries a null text
                // result when no text processor is configured.
                if (TextProcessor != null)
                {
                    // The processor sees only the recognized text, not the image or the page
                    // layout.
                    textResult = TextProcessor.Process(ocrResult.Text);
                }
                
                
                // result
                return new GeneralDocumentEngineResult(textResult, ocrResult);

            }
            catch
            {
                ocrResult?.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Converts the image of the specified <see cref="OCR.IOCREnginePage"/> object to an engine-specific result.<para/>This is the primary method to invoke when performing such recognition workflows, and for being guaranteed <see cref="OCR.IOCREngineCharacterList.CharData"/> property metadata for every character.
        /// </summary>
        /// <param name="ocrPage">The OCR page to process.</param>
        /// <returns>The engine result.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="ocrPage"/> is null.</exception>
        public override IGeneralDocumentEngineResult Process(OCR.IOCREnginePage ocrPage)
        {
            // validate
            if (ocrPage == null)
                throw new ArgumentNullException(nameof(ocrPage));


            // process
            return Process(ocrPage.Image);
        }

        /// <summary>
        /// Converts the image of the specified <see cref="Image"/> object to an engine-specific result.<para/>
        /// This overload requires the engine object to have <see cref="Configuration.OCRBaseProperties.ProduceCompactOutput"/> disabled in order to be guaranteed <see cref="OCR.IOCREngineCharacterList.CharData"/> property metadata for every character.
        /// </summary>
        /// <param name="image">The image to process.</param>
        /// <returns>The engine result.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="image"/> is null.</exception>
        public override IGeneralDocumentEngineResult Process(System.Drawing.Image image)
        {
            // validate
            if (image == null)
                throw new ArgumentNullException(nameof(image));


            // validate image format
            if (image.RawFormat.Guid != ImageFormat.Bmp.Guid && image.RawFormat.Guid != ImageFormat.Jpeg.Guid && image.RawFormat.Guid != ImageFormat.Png.Guid && image.RawFormat.Guid != ImageFormat.Tiff.Guid)
            {
                // Only BMP, JPEG, PNG and TIFF containers are accepted. The check reads RawFormat,
                // so a bitmap created in memory (RawFormat MemoryBmp) is rejected even though its
                // pixels could be saved in one of these formats.
                throw new InvalidDataException("The provided data is an unsupported image format.");
            }


            // convert Image to byte array and process
            using (var ms = new MemoryStream())
            {
                // Saving with the image's own RawFormat keeps the original container format, so
                // the byte-array path receives one of the four formats accepted above.
                image.Save(ms, image.RawFormat);

                // ToArray copies the written bytes, so the array stays valid after the stream is
                // disposed. Routing through the byte-array overload means imaging and OCR run
                // exactly as they do for raw input.
                return Process(ms.ToArray());
            }
        }
        #endregion
    }
}
