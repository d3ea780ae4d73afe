using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PriteNia.DocumentEngines;
using PriteNia.Imaging;
using PriteNia.OCR;

namespace PriteNia.DocumentEngines.BusinessCard
{
    /// <summary>
    /// Base class for a .NET BusinessCard engine wrapper.
    /// </summary>
    /// <typeparam name="TResult">The type of result of using the BusinessCard engine wrapper to process an image.</typeparam>
    /// <typeparam name="TImaging">The type of the imaging object that is used by the BusinessCard engine to preprocess the image.</typeparam>
    /// <typeparam name="TOCR">The type of the OCR engine object used by the BusinessCard engine to process the image.</typeparam>
    /// <typeparam name="TPageBuilder">The type of the OCR page builder that the OCR engine uses to create pages for the BusinessCard engine to use.</typeparam>
    /// <typeparam name="TPage">The type of OCR page that the BusinessCard engine uses to get the text from the original image.</typeparam>
    /// <typeparam name="TCharList">The type of character list for the BusinessCard engine to use.</typeparam>
    /// <typeparam name="TChar">The type of the character that the BusinessCard engine uses in the page character list.</typeparam>
    /// <typeparam name="TTextProcessor">The type of text processor object used to process the OCR page of the BusinessCard engine.</typeparam>
    /// <typeparam name="TTextResult">The type of text result of using the BusinessCard text processor on an OCR page result.</typeparam>
    /// <typeparam name="TNameParser">The type of the name parser used by the BusinessCard text processor to find the name field.</typeparam>
    /// <typeparam name="TNameField">The type of the name field that the BusinessCard text processor uses to hold the name text.</typeparam>
    /// <typeparam name="TAddressParser">The type of the address parser used by the BusinessCard text processor to find the address field.</typeparam>
    /// <typeparam name="TAddressField">The type of the address field that the BusinessCard text processor uses to hold the address text.</typeparam>
    /// <typeparam name="TCompanyParser">The type of the company parser used by the BusinessCard text processor to find the company field.</typeparam>
    /// <typeparam name="TCompanyField">The type of the company field that the BusinessCard text processor uses to hold the company text.</typeparam>
    /// <typeparam name="TPhoneParser">The type of the phone number parser used by the BusinessCard text processor to find the phone number field.</typeparam>
    /// <typeparam name="TPhoneField">The type of the phone number field that the BusinessCard text processor uses to hold the phone number text.</typeparam>
    /// <typeparam name="TEmailParser">The type of the email parser used by the BusinessCard text processor to find the email field.</typeparam>
    /// <typeparam name="TEmailField">The type of the email field that the BusinessCard text processor uses to hold the email text.</typeparam>
    /// <typeparam name="TWebsiteParser">The type of the website parser used by the BusinessCard text processor to find the website field.</typeparam>
    /// <typeparam name="TWebsiteField">The type of the website field that the BusinessCard text processor uses to hold the website text.</typeparam>
    public abstract class BusinessCardEngineBase<TResult, TImaging, TOCR, TPageBuilder, TPage, TCharList, TChar,
        TTextProcessor, TTextResult, TNameParser, TNameField, TAddressParser, TAddressField, TCompanyParser, TCompanyField,
        TPhoneParser, TPhoneField, TEmailParser, TEmailField, TWebsiteParser, TWebsiteField> :
        DocumentEngineBase<TResult, TImaging, TOCR, TPageBuilder, TPage, TCharList, TChar, TTextProcessor, TTextResult>,
        IBusinessCardEngineBase<TResult, TImaging, TOCR, TPageBuilder, TPage, TCharList, TChar, TTextProcessor, TTextResult,
        TNameParser, TNameField, TAddressParser, TAddressField, TCompanyParser, TCompanyField, TPhoneParser, TPhoneField,
        TEmailParser, TEmailField, TWebsiteParser, TWebsiteField> 
        where TResult : IBusinessCardEngineResultBase<TPage, TCharList, TChar, TTextResult, TNameField, TAddressField, TCompanyField, TPhoneField, TEmailField, TWebsiteField>
        where TImaging : IBusinessCardImaging 
        where TOCR : IOCREngineBase<TPageBuilder, TPage, TCharList, TChar> 
        where TPageBuilder : IOCREnginePageBuilderBase<TPage, TCharList, TChar> 
        where TPage : IOCREnginePageBase<TCharList, TChar> 
        where TCharList : IOCREngineCharacterListBase<TChar> 
        where TChar : IOCREngineCharacter
        where TTextProcessor : IBusinessCardTextProcessorBase<TTextResult, TNameParser, TNameField, TAddressParser, TAddressField,
            TCompanyParser, TCompanyField, TPhoneParser, TPhoneField, TEmailParser, TEmailField, TWebsiteParser, TWebsiteField>
        where TTextResult : IBusinessCardTextProcessorResultBase<TNameField, TAddressField, TCompanyField, TPhoneField, TEmailField, TWebsiteField>
        where TNameParser : IBusinessCardNameParserBase<TNameField> 
        where TNameField : IBusinessCardNameField 
        where TAddressParser : IBusinessCardAddressParserBase<TAddressField> 
        where TAddressField : IBusinessCardAddressField 
        where TCompanyParser : IBusinessCardCompanyParserBase<TCompanyField> 
        where TCompanyField : IBusinessCardCompanyField
        where TPhoneParser : IBusinessCardPhoneParserBase<TPhoneField>
        where TPhoneField : IBusinessCardPhoneField
        where TEmailParser : IBusinessCardEmailParserBase<TEmailField>
        where TEmailField : IBusinessCardEmailField
        where TWebsiteParser : IBusinessCardWebsiteParserBase<TWebsiteField> 
        where TWebsiteField : IBusinessCardWebsiteField
    {
        /// <summary>
        /// Initializes a new instance of the BusinessCardEngineBase class.
        /// </summary>
        /// <param name="imaging">The imaging object used to prepare the image for the OCR engine.  Can be null.</param>
        /// <param name="ocrEngine">The OCR engine object used to process the image and produce an OCR page to send to the text processor.</param>
        /// <param name="textProcessor">The text processor object that finds the BusinessCard fields and processes them into a usable result.</param>
        public BusinessCardEngineBase(TImaging imaging, TOCR ocrEngine, TTextProcessor textProcessor) :
            base(imaging, ocrEngine, textProcessor)
        {
        }
    }

    /// <summary>
    /// Concrete engine that fixes all generic parameters to the public interfaces. The byte[]
    /// overload does the real work; the Image and OCR page overloads convert their input and call
    /// it.
    /// </summary>
    public class BusinessCardEngine : BusinessCardEngineBase<IBusinessCardEngineResult,
        IBusinessCardImaging, IOCREngine, IOCREnginePageBuilder, IOCREnginePage, IOCREngineCharacterList,
        IOCREngineCharacter, IBusinessCardTextProcessor, IBusinessCardTextProcessorResult,
        IBusinessCardNameParser, IBusinessCardNameField, IBusinessCardAddressParser, IBusinessCardAddressField,
        IBusinessCardCompanyParser, IBusinessCardCompanyField, IBusinessCardPhoneParser, IBusinessCardPhoneField,
        IBusinessCardEmailParser, IBusinessCardEmailField, IBusinessCardWebsiteParser, IBusinessCardWebsiteField>,
        IBusinessCardEngine
    {
        /// <summary>
        /// Initializes a new instance of the BusinessCardEngine class.
        /// </summary>
        /// <param name="imaging">The imaging used to prepare the image for the OCR engine.</param>
        /// <param name="ocrEngine">The OCR engine object used to process the image and produce an OCR page to send to the text processor.</param>
        /// <param name="textProcessor">The text processor object that finds the BusinessCard fields and processes them into a usable result.</param>
        public BusinessCardEngine(IBusinessCardImaging imaging, IOCREngine ocrEngine, IBusinessCardTextProcessor textProcessor) :
            base(imaging, ocrEngine, textProcessor)
        {
        }

        #region IBusinessCardEngine<TResult> Members

        /// <summary>
        /// Processes an image using the BusinessCard engine to find fields.
        /// </summary>
        /// <param name="image">A byte array with the image.</param>
        /// <returns>An IBusinessCardEngineResult instance with the processing results.</returns>
        public override IBusinessCardEngineResult Process(byte[] image)
        {
            // A null image is rejected before any imaging or OCR work starts.
            if (image == null)
                throw new ArgumentNullException("image");

            // Run imaging if needed
            byte[] preprocessedImage = null;
            // Imaging is optional. When it is null, OCR runs on the caller's bytes unchanged.
            if (Imaging != null)
                preprocessedImage = Imaging.Execute(image);
            else
                preprocessedImage = image;

            // The OCR result is stored in the returned result, which takes ownership of the page
            // object; it is not disposed here.
            var result = OCREngine.Recognize(preprocessedImage);
            // Starts with a result whose six fields are all empty. Without a text processor,
            // the caller still gets non-null fields and never a null result.
            IBusinessCardTextProcessorResult textResult = new BusinessCardTextProcessorResult();

            // The text processor only ever sees the recognized text, never the image.
            if (TextProcessor != null)
                textResult = TextProcessor.Process(result.Text);

            return new BusinessCardEngineResult(textResult, result);
        }

        /// <summary>
        /// Processes an image using the BusinessCard engine to find fields.
        /// </summary>
        /// <param name="image">A .NET Image with the image.</param>
        /// <returns>An IBusinessCardEngineResult instance with the processing results.</returns>
        public override IBusinessCardEngineResult Process(Image image)
        {
            // A null image is rejected before its format is checked.
            if (image == null)
                throw new ArgumentNullException("image");

            // Only BMP, JPEG, PNG and TIFF are accepted. The check reads RawFormat, so an image
            // created in memory, whose format is MemoryBmp, is rejected even though its pixels are
            // valid.
            if (image.RawFormat.Guid != ImageFormat.Bmp.Guid &&
                image.RawFormat.Guid != ImageFormat.Jpeg.Guid &&
                image.RawFormat.Guid != ImageFormat.Png.Guid &&
                image.RawFormat.Guid != ImageFormat.Tiff.Guid)
                throw new InvalidDataException("The provided data is an unsupported image format.");

            // Convert the .NET image to a byte[] and send to other Process method.
            using (var imageData = new MemoryStream())
            {
                // The image is saved in its own raw format, so the bytes reach OCR in the same
                // encoding they were loaded from. The stream stays open until the byte copy is
                // taken.
                image.Save(imageData, image.RawFormat);
                return Process(imageData.ToArray());
            }
        }

        /// <summary>
        /// Processes an OCR page of an image to find the BusinessCard fields in it.
        /// </summary>
        /// <param name="ocrPage">An OCR page to process using the BusinessCard engine.</param>
        /// <returns>An IBusinessCardEngineResult instance with the processing results.</returns>
        public override IBusinessCardEngineResult Process(IOCREnginePage ocrPage)
        {
            if (ocrPage == null)
                throw new ArgumentNullException("ocrPage");

            // The page's image goes through the full pipeline again, so imaging and OCR run once
            // more. The page's own text is not reused.
            return Process(ocrPage.Image);
        }

        #endregion

    }
}
