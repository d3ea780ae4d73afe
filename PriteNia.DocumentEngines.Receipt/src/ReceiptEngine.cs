using System;
using System.Drawing;
using System.IO;
using PriteNia.Imaging;
using PriteNia.OCR;

namespace PriteNia.DocumentEngines.Receipt {
    /// <summary>
    /// A base receipt engine class. This class is used for processing and auto-classificaiton of OCR'd text.
    /// </summary>
    public class ReceiptEngine : ReceiptEngineBase<IReceiptEngineResult, IReceiptImaging, IOCREngine, IOCREnginePageBuilder, IOCREnginePage, IOCREngineCharacterList, IOCREngineCharacter, IReceiptTextProcessor, IReceiptTextProcessorResult, IReceiptTotalParser, IReceiptTotalField, IReceiptVendorParser, IReceiptVendorField, IReceiptTaxParser, IReceiptTaxField, IReceiptDateParser, IReceiptDateField, IReceiptExpenseCategoryParser, IReceiptExpenseCategoryField, IReceiptPaymentParser, IReceiptPaymentField>, IReceiptEngine {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReceiptEngine"/> class.
        /// </summary>
        /// <param name="imaging">A receipt imaging library or null for none.</param>
        /// <param name="ocrEngine">A receipt OCR engine or null for none.</param>
        /// <param name="textProcessor">A receipt text processor or null for none.</param>
        public ReceiptEngine(IReceiptImaging imaging, IOCREngine ocrEngine, IReceiptTextProcessor textProcessor) : base(imaging, ocrEngine, textProcessor) { }

        /// <summary>
        /// Processes a receipt.
        /// </summary>
        /// <param name="image">The image bytes of the receipt.</param>
        /// <returns>A receipt engine result.</returns>
        public override IReceiptEngineResult Process(byte[] image) {
            if (image == null) {
                throw new ArgumentNullException(nameof(image));
            }

            byte[] cleanedImageBytes = null;
            // With no imaging library the raw bytes go straight to OCR unchanged.
            if (Imaging != null) {
                cleanedImageBytes = Imaging.Execute(image);
            } else {
                cleanedImageBytes = image;
            }

            if (OCREngine == null) {
                return new ReceiptEngineResult(new ReceiptTextProcessorResult(), null);
            }

            var ocrPage = OCREngine.Recognize(cleanedImageBytes);
            // When there is no text processor, the result still carries a set of empty field
            // objects rather than null fields.
            IReceiptTextProcessorResult textResult = new ReceiptTextProcessorResult();
            if (TextProcessor != null) {
                textResult = TextProcessor.Process(ocrPage.Text);
            }

            // The result keeps the OCR page, so the page is not disposed here.
            return new ReceiptEngineResult(textResult, ocrPage);
        }

        /// <summary>
        /// Processes a receipt.
        /// </summary>
        /// <param name="image">An receipt image, must be of `Bmp`, `Jpeg`, `Png`, `Tiff` types.</param>
        /// <returns>A receipt engine result.</returns>
        public override IReceiptEngineResult Process(Image image) {
            if (image == null) {
                throw new ArgumentNullException(nameof(image));
            }

            //Check for proper image types
            if (image.RawFormat.Guid != System.Drawing.Imaging.ImageFormat.Bmp.Guid &&
               image.RawFormat.Guid != System.Drawing.Imaging.ImageFormat.Jpeg.Guid &&
               image.RawFormat.Guid != System.Drawing.Imaging.ImageFormat.Png.Guid &&
               image.RawFormat.Guid != System.Drawing.Imaging.ImageFormat.Tiff.Guid) {
                throw new InvalidDataException("The provided data is an unsupported image format.");
            }

            // The image is re-encoded in its own original format, so the byte overload sees the
            // same file type that passed the check above.
            using (MemoryStream imageStream = new MemoryStream()) {
                image.Save(imageStream, image.RawFormat);

                return Process(imageStream.ToArray());
            }
        }

        /// <summary>
        /// Processes a receipt OCR page.
        /// </summary>
        /// <param name="ocrPage">A receipt OCR page.</param>
        /// <returns>A receipt engine result.</returns>
        public override IReceiptEngineResult Process(IOCREnginePage ocrPage) {
            if (ocrPage == null) {
                throw new ArgumentNullException(nameof(ocrPage));
            }

            // The page's image goes through the full pipeline again: format check, cleaning and a
            // fresh recognition. The fields already on the page are not reused.
            return Process(ocrPage.Image);
        }
    }
}
