namespace PriteNia.DocumentEngines.GeneralDocument.Neat {
	using System;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.IO;
	using global::PriteNia.DocumentEngines;
	using global::PriteNia.Imaging.Neat;
	using global::PriteNia.OCR;

    /// <summary>
    /// Encapsulates the Neat general document engine.
    /// </summary>
    public class NeatGeneralDocumentEngine : GeneralDocumentEngineBase<IGeneralDocumentEngineResult, INeatGeneralDocumentImaging, IOCREngine, IOCREnginePageBuilder, IOCREnginePage, IOCREngineCharacterList, IOCREngineCharacter, IGeneralDocumentTextProcessor, IGeneralDocumentTextProcessorResult>, INeatGeneralDocumentEngine {
        public NeatGeneralDocumentEngine(INeatGeneralDocumentImaging imaging, IOCREngine ocrEngine, IGeneralDocumentTextProcessor textProcessor)
            :base(imaging, ocrEngine, textProcessor) {
        }

        /// <summary>
        /// Processes the provided byte[] image to obtain desired information.
        /// </summary>
        /// <param name="image">Byte array of an image.</param>
        /// <returns>Interface of type IGeneralDocumentEngineResult</returns>
        public override IGeneralDocumentEngineResult Process(byte[] image) {
			if (image == null) throw new ArgumentNullException(nameof(image));

            byte[] imageData = null;

            // Imaging is optional; without it the raw bytes go to OCR unchanged.
            if (Imaging != null) {
                imageData = Imaging.Execute(image);
            }
            else {
                imageData = image;
            }

			// The page is handed to the result, which keeps it usable after return; it is disposed
			// here only if building the result fails.
			IOCREnginePage ocrPage = OCREngine.Recognize(imageData);
			try {
                IGeneralDocumentTextProcessorResult textProcessorResult = new GeneralDocumentTextProcessorResult();

                // With no text processor the result carries an empty
                // GeneralDocumentTextProcessorResult rather than null.
                if (TextProcessor != null)
                    textProcessorResult = TextProcessor.Process(ocrPage.Text);
                
                IGeneralDocumentEngineResult engineResult = new GeneralDocumentEngineResult(textProcessorResult, ocrPage);

				return (engineResult);
			}
			catch {
				ocrPage?.Dispose();
				throw;
			}
        }

		/// <summary>
        /// Processes the provided General Document OCR Page to obtain desired information.
        /// </summary>
        /// <param name="ocrPage">General Document OCR Page instance (IOCREnginePage).</param>
        /// <returns>Interface of type IGeneralDocumentEngineResult</returns>
        public override IGeneralDocumentEngineResult Process(IOCREnginePage ocrPage) {
			if (ocrPage == null) throw new ArgumentNullException(nameof(ocrPage));

			// The page's stored image is run through the whole pipeline again, including imaging
			// and OCR, so any existing recognition on this page is not reused.
			return Process(ocrPage.Image);
		}

        /// <summary>
        /// Processes the provided Image instance to obtain desired information.
        /// </summary>
        /// <param name="image">Image instance to be processed.</param>
        /// <returns>Interface of type IGeneralDocumentEngineResult</returns>
        public override IGeneralDocumentEngineResult Process(Image image) {
			if (image == null) throw new ArgumentNullException(nameof(image));

            // Only BMP, JPEG, PNG and TIFF pass; any other RawFormat, such as an in-memory bitmap,
            // throws before encoding.
            if ((image.RawFormat.Guid != ImageFormat.Bmp.Guid) &&
                (image.RawFormat.Guid != ImageFormat.Jpeg.Guid) &&
                (image.RawFormat.Guid != ImageFormat.Png.Guid) &&
				(image.RawFormat.Guid != ImageFormat.Tiff.Guid)) {
                    throw new InvalidDataException("The provided data is an unsupported image format.");
                }

			using (MemoryStream stream = new MemoryStream()) {
				// Re-encodes in the image's own format so the byte overload receives the same kind
				// of data as a file load.
				image.Save(stream, image.RawFormat);

				return (Process(stream.ToArray()));
			}
        }

        public IGeneralDocumentEngineResult Process(INeatImage image) {
			if (image == null) throw new ArgumentNullException(nameof(image));

            return Process(image.ImageData);
        }
    }
}
