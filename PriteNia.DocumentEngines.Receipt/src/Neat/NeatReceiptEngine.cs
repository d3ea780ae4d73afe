/*
 * Turns a receipt image into a receipt result by running it through optional imaging, then OCR,
 * then optional text processing. It also owns a native special-receipt handler that patches the
 * result when no vendor was found. The constructor creates the native handle, and Dispose or the
 * finalizer releases it. Each other Process overload converts its input to bytes and funnels into
 * the byte-array overload. When the parsed vendor is blank, the OCR page image goes to the native
 * handler. On success the vendor is set to a fixed name, and any stripped image the handler
 * returns is recognized and parsed again so its date and total can replace lower-confidence ones.
 */
using PriteNia.Common;
using PriteNia.Imaging;
using PriteNia.Imaging.Neat;
using PriteNia.OCR;
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace PriteNia.DocumentEngines.Receipt.Neat
{
    public class NeatReceiptEngine : ReceiptEngineBase<INeatReceiptEngineResult,
                                                       INeatReceiptImaging,
                                                       IOCREngine,
                                                       IOCREnginePageBuilder,
                                                       IOCREnginePage,
                                                       IOCREngineCharacterList,
                                                       IOCREngineCharacter,
                                                       INeatReceiptTextProcessor,
                                                       INeatReceiptTextProcessorResult,
                                                       INeatReceiptTotalParser,
                                                       INeatReceiptTotalField,
                                                       INeatReceiptVendorParser,
                                                       INeatReceiptVendorField,
                                                       INeatReceiptTaxParser,
                                                       INeatReceiptTaxField,
                                                       INeatReceiptDateParser,
                                                       INeatReceiptDateField,
                                                       INeatReceiptExpenseCategoryParser,
                                                       INeatReceiptExpenseCategoryField,
                                                       INeatReceiptPaymentTypeParser,
                                                       INeatReceiptPaymentTypeField>, INeatReceiptEngine
    {
        // Native handler handle, created in the constructor and used by every blank-vendor
        // correction. IntPtr.Zero marks it as released, so a second Dispose or a later finalizer
        // run skips the native release instead of freeing the handle twice.
        private IntPtr m_interopObj;

        public NeatReceiptEngine(INeatReceiptImaging imaging, IOCREngine ocrEngine, INeatReceiptTextProcessor textProcessor)
            : base(imaging, ocrEngine, textProcessor)
        {
            // The handle is created before any Process call can reach the correction step. The
            // returned error code goes straight to HandleInteropError, so a failed creation is
            // reported from the constructor rather than on first use.
            NeatInteropWrapper.NeatInteropError err = ReceiptInterop.Instance.ncCreateSpecialReceiptHandler(out m_interopObj);
            ReceiptInterop.Instance.HandleInteropError(err);
        }

        public override void Dispose()
        {
            Dispose(true);
        }

        // bDisposing is true when called from Dispose and false when called from the finalizer.
        // The native release runs on both paths, while finalizer suppression happens only on the
        // explicit path, where the object is still alive.
        private void Dispose(bool bDisposing)
        {
            // Free unmanaged resources
            if (m_interopObj != IntPtr.Zero)
            {
                // Use ReceiptInterop so that the dispose automatically checks for initialization of the DLL.
                ReceiptInterop.Instance.ncDisposeSpecialReceiptHandler(m_interopObj);
                m_interopObj = IntPtr.Zero;

                // Force the immediate finalization of the ncDispose(*) objects
                // called above.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

            if (bDisposing)
            {
                // Suppress Finalize so that client calls to Dispose are not wasteed
                GC.SuppressFinalize(this);
            }
        }

        ~NeatReceiptEngine()
        {
            Dispose(false);
        }

        // Main pipeline: image bytes, then optional imaging, then OCR, then optional text
        // processing, then the blank-vendor correction, then the result. Every other Process
        // overload ends up here, so a change to this order affects all of them.
        public override INeatReceiptEngineResult Process(byte[] image)
        {
            // Check the argument
            if (image == null)
            {
                throw new ArgumentNullException(nameof(image));
            }

            // Check if the imaging is not null
            byte[] imageBytes = null;
            // Without an imaging stage, the caller's bytes reach OCR unchanged.
            if (Imaging != null)
            {
                imageBytes = Imaging.Execute(image);
            }
            else
            {
                imageBytes = image;
            }

            IOCREnginePage ocrPage = OCREngine.Recognize(imageBytes);
            {
                // Check if the text processor is null, the result will be empty
                INeatReceiptTextProcessorResult processedText = new NeatReceiptTextProcessorResult();
                if (TextProcessor != null)
                {
                    processedText = TextProcessor.Process(ocrPage.Text);
                }
                // Reads ocrPage.Image, the bytes OCR actually saw, which is the imaging output
                // rather than the caller's input. It may replace fields of processedText.
                CostcoCorrection(ocrPage.Image, ref processedText);
                // The result keeps both the possibly corrected fields and the original OCR page,
                // whose text was parsed before any correction.
                return new NeatReceiptEngineResult(processedText, ocrPage);
            }
        }

        // textResult is passed by ref, and this method changes it in place: it sets Vendor's text
        // and confidence and may assign new Date and Total fields. The vendor counts as empty
        // after Trim, so a vendor made only of whitespace also triggers the native handler.
        private void CostcoCorrection(byte[] processedImage, ref INeatReceiptTextProcessorResult textResult)
        {
            // If the vendor is empty we run it through the special receipt handler.
            if (textResult.Vendor.Text.Trim() == string.Empty)
            {
                bool bSuccess;
                IntPtr outImagePtr;
                int outImageSize;
                // The handler reports through out parameters: bSuccess for a match, and
                // outImagePtr with outImageSize for a stripped image buffer in native memory. That
                // buffer has to be released with ncFreeMemory.
                var err = ReceiptInterop.Instance.ncHandleSpecialReceipt(m_interopObj,
                                                                         processedImage, processedImage.Length,
                                                                         out outImagePtr, out outImageSize, out bSuccess);
                ReceiptInterop.Instance.HandleInteropError(err);
                // Only a positive match overwrites the vendor, and it does so with full confidence
                // 1.0. If no match is found, the result is left exactly as the text processor
                // produced it.
                if (bSuccess)
                {
                    textResult.Vendor.Text = "Costco";
                    textResult.Vendor.Confidence = 1.0f;
                    // A match with no returned image still sets the vendor but skips the second
                    // OCR pass.
                    if (outImagePtr != IntPtr.Zero)
                    {
                        bool outOfMemory = false;
                        // Memory pressure of outImageSize bytes is added before the managed copy
                        // and removed in the finally block by the same amount, so the two calls
                        // always balance.
                        GC.AddMemoryPressure(outImageSize);
                        byte[] strippedImage = null;
                        try
                        {
                            strippedImage = new byte[outImageSize];
                            System.Runtime.InteropServices.Marshal.Copy(outImagePtr, strippedImage, 0, outImageSize);
                        }
                        catch (OutOfMemoryException)
                        {
                            // We can not raise a new exception inside the finally block, so throw
                            // after we complete the block.
                            outOfMemory = true;
                            strippedImage = null;
                        }
                        finally
                        {
                            // Runs whether the copy succeeded or failed, so the native buffer is
                            // released and the pointer cleared before any exception leaves this
                            // block.
                            ReceiptInterop.Instance.ncFreeMemory(outImagePtr);
                            outImagePtr = IntPtr.Zero;
                            GC.RemoveMemoryPressure(outImageSize);
                            // We want to catch this execption because we cannot raise
                            // while this finally block is executing.
                            if (outOfMemory)
                            {
                                throw new OutOfMemoryException();
                            }
                        }

                        // The stripped page exists only for this comparison, so it is disposed at
                        // the end of the block. The result keeps only the fields copied out of it.
                        using (IOCREnginePage strippedPage = OCREngine.Recognize(strippedImage))
                        {
                            // Check if the text processor is null, the result will be empty
                            INeatReceiptTextProcessorResult strippedText = new NeatReceiptTextProcessorResult();
                            if (TextProcessor != null)
                            {
                                strippedText = TextProcessor.Process(strippedPage.Text);
                            }

                            // Correct text returned from alt stripped image.
                            if (textResult.Date.Confidence < strippedText.Date.Confidence)
                            {
                                // The comparison is strictly less-than, so ties keep the original.
                                // For example, an original date confidence of 0.6 against a
                                // stripped 0.8 takes the stripped date, while 0.8 against 0.8
                                // keeps the original.
                                textResult.Date = strippedText.Date;
                            }

                            // Total follows the same strict rule. Tax, expense category and
                            // payment are never taken from the stripped page, and the vendor keeps
                            // the fixed name set above.
                            if (textResult.Total.Confidence < strippedText.Total.Confidence)
                            {
                                textResult.Total = strippedText.Total;
                            }
                        }

                        strippedImage = null;
                    }
                }
            }
        }

        // Accepts only images whose RawFormat is BMP, JPEG, PNG or TIFF, and re-encodes the image
        // in that same format before passing the bytes on. A bitmap built in memory has a
        // memory-bitmap raw format and is rejected by this check.
        public override INeatReceiptEngineResult Process(System.Drawing.Image image)
        {
            // Check image arg
            if (image == null)
            {
                throw new ArgumentNullException(nameof(image));
            }
            else
            {
                if (image.RawFormat.Guid != ImageFormat.Bmp.Guid &&
                    image.RawFormat.Guid != ImageFormat.Jpeg.Guid &&
                    image.RawFormat.Guid != ImageFormat.Png.Guid &&
                    image.RawFormat.Guid != ImageFormat.Tiff.Guid)
                {
                    throw new InvalidDataException("The provided data is an unsupported image format.");
                }
            }

            // Convert to a byte array and process
            using (MemoryStream imgStream = new MemoryStream())
            {
                image.Save(imgStream, image.RawFormat);
                return Process(imgStream.ToArray());
            }
        }

        // Processes the page's stored image bytes from scratch, so that image goes through imaging
        // and OCR again. The page's existing recognized text is not reused.
        public override INeatReceiptEngineResult Process(IOCREnginePage ocrPage)
        {
            // Check ocrPage
            if (ocrPage == null)
            {
                throw new ArgumentNullException(nameof(ocrPage));
            }

            return Process(ocrPage.Image);
        }

        // This overload belongs to the engine itself rather than the base class, and it forwards
        // the image's ImageData bytes to the byte-array pipeline.
        public INeatReceiptEngineResult Process(INeatImage image)
        {
            // Check image
            if (image == null)
            {
                throw new ArgumentNullException(nameof(image));
            }

            return Process(image.ImageData);
        }
    }
}
