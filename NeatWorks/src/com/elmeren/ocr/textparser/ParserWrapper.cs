/*
 * Runs OCR on one scanned image and, for receipts and business cards, parses the recognised text
 * into the document's line-item fields. InvokeOCRAndParser picks one of three pipelines by the
 * document's runtime type, then refreshes the document's display. Each pipeline updates the shared
 * in-progress dialog and calls ProcessingServices. On failure it keeps the raw image bytes as the
 * image buffer at imageIndex. On success it stores the OCR result in the existing image data at
 * that index. Parsing maps text such as vendor, payment type, title or city back to list IDs
 * through the list manager.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.elmeren.containers;
using com.elmeren.documents;
using com.elmeren.documents.lineitem;
using com.elmeren.gui.popupmessages;
using com.elmeren.state;
using com.elmeren.utilities;
using PeltaBex.SynoNix.SDK.Interop;
using MiraTro.Components.Logging;

namespace com.elmeren.ocr.textparser
{
    /// <summary>
    /// Runs OCR and the parser on a scanned image and distributes the results into the document.
    /// </summary>
    internal static class ParserWrapper
    {
        /// <summary>
        /// Types are tested in order, so the first matching branch wins. Any other document type
        /// returns a default result without running OCR and without refreshing the display.
        /// </summary>
        internal static WorkflowOcrResult InvokeOCRAndParser(byte[] image, IDocumentWithImage document, int imageIndex)
        {
            WorkflowOcrResult ocrResult = default(WorkflowOcrResult);
            OCRAndParseItem ocrAndParse;
            if (document is ccContact)
            {
                ocrAndParse = OCRAndParseBusinessCard;
            }
            else if (document is ccDigitalDoc)
            {
                ocrAndParse = OCRAndParseDocument;
            }
            else if (document is ccElRec)
            {
                ocrAndParse = OCRAndParseReceipt;
            }
            else
            {
                return ocrResult;
            }

            // The pipelines catch their own exceptions, so the display refresh also runs after a
            // failed extraction and shows whatever image buffer or OCR data was stored.
            ocrResult = ocrAndParse(image, document, imageIndex);
            document.populateVisualDisplay();
            return ocrResult;
        }

        /// <summary>
        /// Plain documents get OCR data only; no fields are parsed from the text.
        /// </summary>
        private static WorkflowOcrResult OCRAndParseDocument(byte[] image, IDocumentWithImage document, int imageIndex)
        {
            ccThreadManager.NameMyThread("OCRAndParse_DO");
            WorkflowOcrResult ocrResult = default(WorkflowOcrResult);
            try
            {
                try
                {
                    ccInProgressDialog.SetProgressText("Extracting Information");
                    // Two signals count as failure: OcrFailedException thrown by the OCR call, or
                    // a result whose Ascii text is null.
                    bool ocrFailed;
                    try
                    {
                        ocrResult = ProcessingServices.ProcessDocument(image);
                        ocrFailed = ocrResult.Ascii == null;
                    }
                    catch (OcrFailedException)
                    {
                        ocrFailed = true;
                    }

                    if (ocrFailed)
                    {
                        // The progress dialog is stopped before the modal error box opens. The raw
                        // bytes are then stored so the page still has an image without OCR.
                        ccInProgressDialog.StopInProgressDialog();
                        DisplayExtractionError();
                        SetImageBuffer(image, document, imageIndex);
                        return ocrResult;
                    }

                    // Text was recognised but no processed image came back. The raw image is kept
                    // and the event is logged, but PopulateOCRData is skipped and no message is
                    // shown.
                    if (ocrResult.ProcessedRotatedImage == null)
                    {
                        SetImageBuffer(image, document, imageIndex);
                        ccMessageLogger.logMessage(ccMessageLogger.ALL, "ocr image is null in ParserWrapper.OCRAndParseDocument()");
                        return ocrResult;
                    }

                    // getExistingImageData expects the image data at imageIndex to exist already;
                    // this pipeline only fills it.
                    document.DocumentImageManager.getExistingImageData(imageIndex).PopulateOCRData(ocrResult);
                }
                catch (Exception ex)
                {
                    ccErrorLogger.logError("ParserWrapper", "OCRAndParseDocument", ex);
                    SetImageBuffer(image, document, imageIndex);
                }
            }
            finally
            {
                image = null;
            }

            return ocrResult;
        }

        private static WorkflowOcrResult OCRAndParseReceipt(byte[] image, IDocumentWithImage receipt, int imageIndex)
        {
            ccThreadManager.NameMyThread("OCRAndParse_RO");
            WorkflowDocumentType documentType = WorkflowDocumentType.ttSimpleExpenseDocument;
            WorkflowOcrResult ocrResult = default(WorkflowOcrResult);
            try
            {
                try
                {
                    ccInProgressDialog.SetProgressText("Extracting Information");
                    bool ocrFailed;
                    try
                    {
                        ocrResult = ProcessingServices.ProcessReceipt(image);
                        ocrFailed = ocrResult.Ascii == null;
                    }
                    catch (OcrFailedException)
                    {
                        ocrFailed = true;
                    }

                    if (ocrFailed)
                    {
                        ccInProgressDialog.StopInProgressDialog();
                        DisplayExtractionError();
                        SetImageBuffer(image, receipt, imageIndex);
                        return ocrResult;
                    }

                    if (ocrResult.ProcessedRotatedImage == null)
                    {
                        SetImageBuffer(image, receipt, imageIndex);
                        ccMessageLogger.logMessage(ccMessageLogger.ALL, "ocr image is null in ParserWrapper.OCRAndParseReceipt()");
                        return ocrResult;
                    }

                    // Only the first image (index 0) of a ccElRec is parsed into fields. Later
                    // pages receive OCR data but do not overwrite the parsed values.
                    if (DocumentIsReceipt(imageIndex, receipt))
                    {
                        // Parsing runs before PopulateOCRData. If parsing throws, the catch stores
                        // the raw image and the OCR data for this index is never populated.
                        ParseReceipt(ocrResult, documentType, ref receipt, imageIndex);
                    }

                    receipt.DocumentImageManager.getExistingImageData(imageIndex).PopulateOCRData(ocrResult);
                }
                catch (Exception ex)
                {
                    ccErrorLogger.logError("ParserWrapper", "OCRAndParseReceipt", ex);
                    SetImageBuffer(image, receipt, imageIndex);
                }
            }
            finally
            {
                image = null;
            }

            return ocrResult;
        }

        private static WorkflowOcrResult OCRAndParseBusinessCard(byte[] image, IDocumentWithImage contact, int imageIndex)
        {
            ccThreadManager.NameMyThread("OCRAndParse_BCO");
            WorkflowDocumentType documentType = WorkflowDocumentType.ttBusinessCardDocument;
            WorkflowOcrResult ocrResult = default(WorkflowOcrResult);
            try
            {
                try
                {
                    ccInProgressDialog.SetProgressText("Extracting Information");
                    bool ocrFailed;
                    try
                    {
                        ocrResult = ProcessingServices.ProcessBusinessCard(image);
                        ocrFailed = ocrResult.Ascii == null;
                    }
                    catch (OcrFailedException)
                    {
                        ocrFailed = true;
                    }

                    if (ocrFailed)
                    {
                        ccInProgressDialog.StopInProgressDialog();
                        DisplayExtractionError();
                        SetImageBuffer(image, contact, imageIndex);
                        return ocrResult;
                    }

                    // Unlike the receipt and document paths, this shows the error dialog. The
                    // raw image is stored in the buffer.
                    if (ocrResult.ProcessedRotatedImage == null)
                    {
                        DisplayExtractionError();
                        SetImageBuffer(image, contact, imageIndex);
                        ccErrorLogger.logError("ParserWrapper", "OCRAndParseBusinessCard", new Exception(), "ocr image is null in ParserWrapper.OCRAndParseBusinessCard()", false, false);
                        return ocrResult;
                    }

                    // Only the image whose ImagePosition is 1 fills the contact fields. Any other
                    // position, for example a card back, gets OCR data only.
                    if (DocumentIsBusinessCardFrontImage(imageIndex, contact))
                    {
                        ParseBusinessCard(ocrResult, documentType, ref contact, imageIndex);
                    }

                    contact.DocumentImageManager.getExistingImageData(imageIndex).PopulateOCRData(ocrResult);
                }
                catch (Exception ex)
                {
                    ccErrorLogger.logError("ParserWrapper", "OCRAndParseBusinessCard", ex);
                    SetImageBuffer(image, contact, imageIndex);
                }
            }
            finally
            {
                image = null;
            }

            return ocrResult;
        }

        /// <summary>
        /// Shown on the dialog returned by GetActiveDialog, so it appears over whichever dialog is
        /// active.
        /// </summary>
        private static void DisplayExtractionError()
        {
            MessageBox.Show(ccObjectManager.GetActiveDialog(),
                Application.ProductName + " could not extract text from this image. This may be caused by a poor quality scan or low available memory.\n\nTry re-scanning your image. If the problem persists, we recommend calibrating your scanner.",
                "Extraction Failed", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        private static bool DocumentIsReceipt(int imageIndex, IDocumentWithImage currentDocument)
        {
            return imageIndex == 0 && currentDocument != null && currentDocument is ccElRec;
        }

        private static bool DocumentIsBusinessCardFrontImage(int imageIndex, IDocumentWithImage currentDocument)
        {
            // Unlike DocumentIsReceipt, this reads the image data, so a missing entry at
            // imageIndex makes getExistingImageData the failure point.
            return currentDocument != null && currentDocument.DocumentImageManager.getExistingImageData(imageIndex).ImagePosition == 1;
        }

        /// <summary>
        /// The OCR result goes to the receipt parser together with the current vendor and
        /// payment-type vocabularies. Each returned string is then turned back into a list ID. A
        /// null string becomes empty before lookup.
        /// </summary>
        internal static void ParseReceipt(WorkflowOcrResult ocrResult, WorkflowDocumentType documentType, ref IDocumentWithImage currentDocument, int imageIndex)
        {
            ccInProgressDialog.SetProgressText("Distributing Information");
            NeatWorksParsedData parsedData = ProcessingServices.ParseReceipt(ocrResult,
                ConvertVendorList(ccObjectManager.getListManager().getList(enumObjectTypes.VendorNameId)),
                ConvertPaymentTypeList(ccObjectManager.getListManager().getList(enumObjectTypes.PaymentTypeId)));

            // The document must be a ccElRec, or this cast throws.
            ccElRec receipt = (ccElRec)currentDocument;
            ccElRecLineItem lineItem = receipt.getLineItem();

            lineItem.VendorNameId = ccObjectManager.getListManager().getList(enumObjectTypes.VendorNameId).GetIDByValue(parsedData.Vendor ?? string.Empty, true).ToInt();

            // A category link stored for the resolved vendor takes priority over the category the
            // parser guessed.
            ccVendorExpenseCategoryLink categoryLink = ccObjectManager.getVendorExpenseCategoryLinkManager().getVendorsExpenseCategoryLink(new ccID(lineItem.VendorNameId));
            if (categoryLink != null)
            {
                lineItem.ExpenseCategoryId = categoryLink.ExpenseCategoryID.ToInt();
            }
            else
            {
                lineItem.ExpenseCategoryId = ccObjectManager.getListManager().getList(enumObjectTypes.ExpenseCategoryId).GetIDByValue(parsedData.ExpenseCategory ?? string.Empty, true).ToInt();
            }

            // Missing amounts become 0 rather than staying unset.
            lineItem.TotalAmount = parsedData.Total ?? 0m;
            receipt.PaymentTypeId = ccObjectManager.getListManager().getList(enumObjectTypes.PaymentTypeId).GetIDByValue(parsedData.PaymentMethod ?? string.Empty, true).ToInt();
            receipt.DocDate = parsedData.ReceiptDate;
            lineItem.SalesTax = parsedData.UsSalesTax ?? 0m;
            // One GST field holds either tax; see GetGstHstAmount for which one wins.
            lineItem.GST = GetGstHstAmount(parsedData.CanadianGST, parsedData.CanadianHST);
            lineItem.PST = parsedData.CanadianPST ?? 0m;
        }

        /// <summary>
        /// A positive HST wins over GST. Examples: HST 13 and GST 5 gives 13; HST 0 or null with
        /// GST 5 gives 5; both null gives 0.
        /// </summary>
        private static decimal GetGstHstAmount(decimal? canadianGst, decimal? canadianHst)
        {
            if (canadianHst.HasValue && canadianHst.Value > 0m)
            {
                return canadianHst.Value;
            }

            return canadianGst ?? 0m;
        }

        /// <summary>
        /// Copies each item's ItemValue in the list's own enumeration order, with no filtering.
        /// </summary>
        private static List<string> ConvertVendorList(ccList list)
        {
            List<string> vendors = new List<string>();
            var sortedItems = list.SortedItems;
            foreach (ccListItem item in list)
            {
                vendors.Add(item.ItemValue);
            }

            return vendors;
        }

        /// <summary>
        /// Keeps only items whose ID is an integer greater than zero. An item with ID 0 or a
        /// non-integer ID is left out of the parser's vocabulary.
        /// </summary>
        private static List<string> ConvertPaymentTypeList(ccList list)
        {
            List<string> paymentTypes = new List<string>();
            var sortedItems = list.SortedItems;
            foreach (ccListItem item in list)
            {
                if (item.ID.IsInt() && item.ID.ToInt() > 0)
                {
                    paymentTypes.Add(item.ItemValue);
                }
            }

            return paymentTypes;
        }

        /// <summary>
        /// The document must be a ccContact whose line item is a ccContactLineItem, or the casts
        /// throw. Absent strings are stored as empty. Phone slots map as Phone1 to 1, Cell to 2,
        /// Fax to 3, Phone2 to 4 and Other to 5.
        /// </summary>
        internal static void ParseBusinessCard(WorkflowOcrResult ocrResult, WorkflowDocumentType documentType, ref IDocumentWithImage currentDocument, int imageIndex)
        {
            ccInProgressDialog.SetProgressText("Distributing Information");
            ccContactLineItem lineItem = (ccContactLineItem)((ccContact)currentDocument).getLineItem();
            NeatWorksParsedData parsedData = ProcessingServices.ParseBusinessCard(ocrResult);

            lineItem.ContactPhone1.SimpleNumber = parsedData.Phones.Phone1 ?? "";
            lineItem.ContactPhone2.SimpleNumber = parsedData.Phones.Cell ?? "";
            lineItem.ContactPhone3.SimpleNumber = parsedData.Phones.Fax ?? "";
            lineItem.ContactPhone4.SimpleNumber = parsedData.Phones.Phone2 ?? "";
            lineItem.ContactPhone5.SimpleNumber = parsedData.Phones.Other ?? "";
            lineItem.ContactUrl.Url = parsedData.WebAddress ?? "";
            lineItem.ContactEmail.Email = parsedData.EmailAddress ?? "";
            lineItem.Company = parsedData.Company ?? "";

            string fullName = parsedData.Name.GetFullName();
            lineItem.DisplayName = fullName ?? "";
            lineItem.FirstName = parsedData.Name.FirstName ?? "";
            lineItem.MiddleName = parsedData.Name.MiddleName ?? "";
            lineItem.LastName = parsedData.Name.LastName ?? "";
            lineItem.TitleId = ccObjectManager.getListManager().getList(enumObjectTypes.TitleId).GetIDByValue(parsedData.Name.Title ?? "", true).ToInt();
            lineItem.PrefixId = ccObjectManager.getListManager().getList(enumObjectTypes.PrefixId).GetIDByValue(parsedData.Name.Prefix ?? "", true).ToInt();
            lineItem.SuffixId = ccObjectManager.getListManager().getList(enumObjectTypes.SuffixId).GetIDByValue(parsedData.Name.Suffix ?? "", true).ToInt();

            // State and country are looked up with false instead of true. A null ID leaves the
            // existing StateId or CountryId unchanged rather than overwriting it.
            ccID stateId = ccObjectManager.getListManager().getList(enumObjectTypes.StateId).GetIDByValue(parsedData.Address.State ?? "", false);
            ccID countryId = ccObjectManager.getListManager().getList(enumObjectTypes.CountryId).GetIDByValue(parsedData.Address.Country ?? "", false);
            if (stateId != null)
            {
                lineItem.ContactAddress.StateId = stateId.ToInt();
            }

            if (countryId != null)
            {
                lineItem.ContactAddress.CountryId = countryId.ToInt();
            }

            lineItem.ContactAddress.Street1 = parsedData.Address.Street1 ?? "";
            lineItem.ContactAddress.Street2 = parsedData.Address.Street2 ?? "";
            lineItem.ContactAddress.CityId = ccObjectManager.getListManager().getList(enumObjectTypes.CityId).GetIDByValue(parsedData.Address.City ?? "", true).ToInt();
            lineItem.ContactAddress.Zip = parsedData.Address.PostalCode ?? "";
            lineItem.Other = parsedData.Other ?? "";
        }

        /// <summary>
        /// Stores the given bytes as the buffer of the already existing image data at imageIndex.
        /// </summary>
        private static void SetImageBuffer(byte[] image, IDocumentWithImage document, int imageIndex)
        {
            document.DocumentImageManager.getExistingImageData(imageIndex).ImageBuffer = image;
        }

        /// <summary>
        /// Thrown to report a failed OCR call; each pipeline treats it the same as a null Ascii
        /// result.
        /// </summary>
        internal class OcrFailedException : ApplicationException
        {
            public OcrFailedException(string message) : base(message)
            {
            }

            public OcrFailedException(string message, Exception innerException) : base(message, innerException)
            {
            }
        }

        /// <summary>
        /// Shared signature of the three pipelines, so InvokeOCRAndParser can pick one and call it
        /// once.
        /// </summary>
        internal delegate WorkflowOcrResult OCRAndParseItem(byte[] image, IDocumentWithImage item, int imageIndex);
    }
}
