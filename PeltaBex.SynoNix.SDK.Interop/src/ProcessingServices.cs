using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Xml;

using PriteNia.Common;
using PriteNia.Classification.Neat.AutoDocument;
using PriteNia.Configuration;
using PriteNia.DocumentConverter.Neat;
using PriteNia.DocumentEngines;
using PriteNia.DocumentEngines.BusinessCard.Neat;
using PriteNia.DocumentEngines.Receipt.Neat;
using PriteNia.Imaging.Neat;
using PriteNia.OCR;
using PriteNia.OCR.Neat;

namespace PeltaBex.SynoNix.SDK.Interop
{
    public static class ProcessingServices
    {
        private static NeatOCREngine OcrEngine;
        private const int ThumbnailLargeWidth = 192;
        private const int ThumbnailLargeHeight = 222;

	    /// Static service initialization routine required for correct SDK operation.
	    /// This method must be called before using any other methods in the ProcessingServices class.
	    public static void Initialize()
	    {
		    // Set the OCR data directory
		    var programDataPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			var ocrDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Example Vendor\\SynoNix\\ocr");
		    // The language pack directory is the folder holding this assembly; both paths get a
		    // trailing backslash because the SDK setting is given as a directory prefix.
		    ConfigurationUtility.Instance.SetConfiguration(NeatConfigurationKey.OCRLanguagePackDataDirectory, programDataPath + "\\");
		    ConfigurationUtility.Instance.SetConfiguration(NeatConfigurationKey.OCRAdditionalDictionaryDataDirectory, ocrDataPath + "\\");
		    // Every OCR call in this class uses this single engine, so any method called before
		    // Initialize fails on a null engine.
		    OcrEngine = new NeatOCREngine();
	    }	


	    public static bool ConvertFilesToPdf(WorkflowDocumentType documentType, string[] inputFiles, string outputPdfFileNameAndPath, bool performImageProcessing)
	    {
		    var document = new NeatDocument(Mapper.Convert<WorkflowDocumentType, NeatDocumentType>(documentType));

		    foreach (string inputFile in inputFiles)
		    {
				if (performImageProcessing) {
					using (var neatImage = new NeatImage(inputFile)) {
						PostScanImageProcessing(neatImage, performInitialCropping: true);
						// Binary documents get their pages binarized before saving so the PDF
						// holds black-and-white images.
						if (document.DocumentType == NeatDocumentType.Binary) {
							neatImage.Binarize();
						}
						// Overwrites the input file in place with the processed image in its own
						// format, so the caller's scan files are permanently changed when
						// performImageProcessing is true.
						neatImage.Save(inputFile, neatImage.ImageFormat);
					}
					CollectMemory();
				}

			    
			    // The page is added after processing and saving, so the PDF is built from the
			    // processed file rather than the original scan.
			    document.Pages.Add(new NeatDocumentPage(new FileInfo(inputFile)));
			}

			using (var neatPdfWriter = new NeatPDFConverter(NeatPDFFormat.PdfA, false, false)) {
				neatPdfWriter.Convert(document, outputPdfFileNameAndPath);
				CollectMemory();
				return true;
			}
		}

	    public static int GetPdfCreationPageCountLimit(WorkflowDocumentType documentType)
	    {
			// This converter is built with different flags from the one used for actual
			// conversion; the documentType argument is not used.
			using (var neatPdfWriter = new NeatPDFConverter(NeatPDFFormat.PdfA, true, false))
			{
				var limit = neatPdfWriter.PageLimit;
				// A limit of zero or below is treated as no practical limit and reported as 100000
				// pages.
				return limit > 0 ? limit : 100000;
			}
		}

		public static bool ConvertPdfToImages(string pdfFileNameAndPath, string formattedImagesFolder, out string[] imageFiles)
		{
			var outputImages = new List<string>();
			bool IsSuccessfulSplit;
			using (var pdfImageWriter = new NeatPDFConverter())
			{
				// The folder gets a trailing separator because the converter treats it as a path
				// prefix for the extracted images.
				var pages = pdfImageWriter.ExtractImagesFromPDF(pdfFileNameAndPath, formattedImagesFolder + Path.DirectorySeparatorChar, out IsSuccessfulSplit);
				foreach (var page in pages.Pages)
				{
					outputImages.Add(page.FilePath);
				}
			}
			imageFiles = outputImages.ToArray();

			// The extracted file list is returned even when the split reports failure, so callers
			// should check the return value before using it.
			return IsSuccessfulSplit;
		}


	    /// Processes an image optimizing it for OCR and other automated tasks.<br/>
	    /// Optionally crops the image first, then enhances it, deskews it using the rotation detected by the OCR engine, and crops its margins.
	    /// <returns>The processed image data</returns>
	    public static byte[] PostScanImageProcessing(byte[] image, bool performInitialCropping)
	    {
		    // Collecting before and after each call keeps native image memory from piling up
		    // across repeated scans.
		    CollectMemory();
		    try {
			    using (var neatImage = new NeatImage(image)) {
				    PostScanImageProcessing(neatImage, performInitialCropping);
				    // ImageData is read before disposal; reading it after the using block would
				    // touch a disposed image.
				    return neatImage.ImageData;
			    }
		    }
		    finally {
			    CollectMemory();
		    }
	    }

	    private static void PostScanImageProcessing(NeatImage neatImage, bool performInitialCropping)
	    {
		    if (performInitialCropping) {
			    // This first crop runs before enhancement and rotation detection; the final crop
			    // after rotation always runs.
			    neatImage.Crop();
			    CollectMemory();
		    }
			neatImage.Enhance();
		    CollectMemory();
		    // Get the rotation
		    var rotation = OcrEngine.GetImageRotation(neatImage);
		    CollectMemory();
		    // Rotate the image using the slope
		    neatImage.Rotate(rotation.Rotation, rotation.Slope);
		    CollectMemory();
		    // Crop image
		    neatImage.Crop();
		    CollectMemory();
	    }


	    /// This method uses the PriteNia.Classification.AutoDocument namespace in order to classify an image as either a receipt or a business card.
	    /// This method then runs the appropriate data extraction and OCR comparison as its corresponding document type.
	    public static void RunClassificationWorkflow(WorkflowData data, IImageProcessing imageProcessing, string vendorListXmlFile, string expenseCategoryListXmlFile, string paymentTypeListXmlFile)
	    {
			if (data == null)
			    return;

	    	// Classify the image
		    using (INeatAutoDocumentClassifier classifier = new NeatAutoDocumentClassifier()) {
				using (var neatImage = new NeatImage(data.ImageData)) {
					// The classifier takes both the recognized text and the image, so OCR has to
					// run before classification.
					var ascii = OcrEngine.Recognize(neatImage).Text;
					var classifierResult = classifier.Classify(ascii, neatImage);
					data.DocumentType = Mapper.Convert<NeatDocumentType, WorkflowDocumentType>(classifierResult.Class);
				}
			}

		    // RunSpecificWorkflow sets DocumentType again to the same value it receives here.
		    RunSpecificWorkflow(data, data.DocumentType, imageProcessing, vendorListXmlFile, expenseCategoryListXmlFile, paymentTypeListXmlFile);
		}

	    /// This method uses either the PriteNia.DocumentEngines.BusinessCard or PriteNia.DocumentEngines.Receipt namespace in order to run the appropriate data extraction and OCR comparison as the indicated document type.
	    public static void RunSpecificWorkflow(WorkflowData data, WorkflowDocumentType documentType, IImageProcessing imageProcessing, string vendorListXmlFile, string expenseCategoryListXmlFile, string paymentTypeListXmlFile) {
		    if (data == null)
			    return;
		    
		    // Set before processing so data carries the requested type even if the engine below
		    // throws.
		    data.DocumentType = documentType;

		    switch (documentType) {
				case WorkflowDocumentType.BusinessCard:
				    using (var neatImage = new NeatImage(data.ImageData)) {
					    var businessCardEngine = new NeatBusinessCardEngine(new BusinessCardImagingFactory(), OcrEngine, new NeatBusinessCardTextProcessor());
						var businessCardEngineResult = businessCardEngine.Process(neatImage);
						data.OCRResult = new WorkflowOcrResult(businessCardEngineResult.OCRResult, data.ImageData);
						data.ParsedData = new NeatWorksParsedData(businessCardEngineResult.TextResult);
				    }
				    break;
				case WorkflowDocumentType.Receipt:
				    using (var neatImage = new NeatImage(data.ImageData)) {
						// Get vendor list
						var processor = new NeatReceiptTextProcessor();
						processor.PaymentParser.SpecificPaymentList = GetPaymentTypeList(paymentTypeListXmlFile);
						processor.VendorParser.VendorList = GetVendorList(vendorListXmlFile);
					    var receiptEngine = new NeatReceiptEngine(new NeatReceiptImaging(), OcrEngine, processor);
					    var neatReceiptEngineResult = receiptEngine.Process(neatImage);
					    data.OCRResult = new WorkflowOcrResult(neatReceiptEngineResult.OCRResult, data.ImageData);
					    data.ParsedData = new NeatWorksParsedData(neatReceiptEngineResult.TextResult);
					    // Only the receipt path replaces ImageData with the image from the OCR
					    // result, so the thumbnail below is taken from that image for receipts and
					    // from the unchanged input for other types.
					    data.ImageData = neatReceiptEngineResult.OCRResult.Image;
				    }
				    break;
				// Any unlisted document type falls through to plain OCR with empty parsed data.
				default:
				case WorkflowDocumentType.Filing:
				    using (var neatImage = new NeatImage(data.ImageData)) {
						var ocrResult = OcrEngine.Recognize(neatImage);
						data.OCRResult = new WorkflowOcrResult(ocrResult, data.ImageData);
						data.ParsedData = new NeatWorksParsedData();
				    }
				    break;
		    }

		    // Runs after the switch so the thumbnail reflects any image replaced during
		    // processing; imageProcessing must be non-null here.
		    data.Thumbnail = imageProcessing.CreateThumbnail(data.ImageData, ThumbnailLargeWidth, ThumbnailLargeHeight);
	    }

		static NeatReceiptPaymentTypeList GetPaymentTypeList(string paymentTypeListXmlFile)
		{
			// Get payment type list from xml
			var result = new NeatReceiptPaymentTypeList();
			// A missing file yields an empty list rather than an error, so parsing proceeds
			// without payment types.
			if (File.Exists(paymentTypeListXmlFile))
			{
				var dataSet = new DataSet();
				ReadXmlSafely(dataSet, paymentTypeListXmlFile);
				// An empty list is written as its root element alone, which reads as no table.
				if (dataSet.Tables.Count == 0)
				{
					return result;
				}
				foreach (DataRow row in dataSet.Tables[0].Rows)
				{
					// Note hidden fields in the spreadsheet do not appear in the xml export.  Thus row[1] to 
					// line up with Column B in the spreadsheet, instead of row[0] for Column A
					result.Add(row[1] as string);
				}
			}

			return result;
		}

		static INeatReceiptVendorList GetVendorList(string vendorListXmlFile)
		{
			// Get vendor list from xml
			var result = new NeatReceiptVendorList();
			// A missing file yields an empty vendor list rather than an error.
			if (File.Exists(vendorListXmlFile))
			{
				var dataSet = new DataSet();
				ReadXmlSafely(dataSet, vendorListXmlFile);
				// An empty list is written as its root element alone, which reads as no table.
				if (dataSet.Tables.Count == 0)
				{
					return result;
				}
				foreach (DataRow row in dataSet.Tables[0].Rows)
				{
					// Note hidden fields in the spreadsheet do not appear in the xml export.  Thus row[1] to 
					// line up with Column B in the spreadsheet, instead of row[0] for Column A
					result.Add(row[1] as string);
				}
			}

			return result;
		}

		static void ReadXmlSafely(DataSet dataSet, string xmlFile)
		{
			// Ignoring DTDs and clearing the resolver keeps the reader from fetching external
			// entities or documents named in the file.
			var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
			using (var reader = XmlReader.Create(xmlFile, settings))
			{
				dataSet.ReadXml(reader);
			}
		}

	    /// Method to process the image and extract text string of that images.
	    /// <para>Method first extracts the image into an neatImage object. Then it processes the image in the Recognize method of the OcrEngine. It returns a result object that contains the text string extracted from the image.</para>
	    /// <returns>A WorkflowOcrResult object.</returns>
	    public static WorkflowOcrResult ProcessDocument(byte[] image)
	    {
		    CollectMemory();
		    try {
			    using (var neatImage = new NeatImage(image)) {
					var ocrResult = OcrEngine.Recognize(neatImage);
				    return new WorkflowOcrResult(ocrResult, image);
			    }
		    }
		    finally {
			    CollectMemory();
		    }
	    }

	    /// Method to process the image and extract text string of that images.
	    /// <para>Method first extracts the image into an neatImage object. Then it processes the image in the Recognize method of the OcrEngine. It returns a result object that contains the text string extracted from the image.</para>
	    /// <returns>A WorkflowOcrResult object.</returns>
	    public static WorkflowOcrResult ProcessReceipt(byte[] image)
	    {
		    CollectMemory();
		    try {
			    using (var neatImage = new NeatImage(image)) {
				    var ocrResult = OcrEngine.Recognize(neatImage);
				    return new WorkflowOcrResult(ocrResult, image);
			    }
		    }
		    finally {
			    CollectMemory();
		    }
	    }

	    /// Method to process the image and extract text string of that images.
	    /// <para>Method first extracts the image into an neatImage object. Then it processes the image in the Recognize method of the OcrEngine. It returns a result object that contains the text string extracted from the image.</para>
	    /// <returns>A WorkflowOcrResult object.</returns>
	    public static WorkflowOcrResult ProcessBusinessCard(byte[] image)
	    {
		    CollectMemory();
		    try {
			    using (var neatImage = new NeatImage(image)) {
					var ocrResult = OcrEngine.Recognize(neatImage);
				    return new WorkflowOcrResult(ocrResult, image);
			    }
		    }
		    finally {
			    CollectMemory();
		    }
	    }

	    /// Method to run all the data extraction algorithms against the text string of the image
	    /// <para>Method returns a NeatWorksParsedData object that contains mainly details suchs as vendor, date, total, tax etc</para>
	    /// <returns>NeatWorksParsedData object</returns>
	    public static NeatWorksParsedData ParseReceipt(WorkflowOcrResult ocrResult, List<string> vendors, List<string> paymentTypes)
	    {
		    CollectMemory();
		    try {
			    var receiptTextProcessor = new NeatReceiptTextProcessor();
			    receiptTextProcessor.PaymentParser.SpecificPaymentList = ConvertPaymentTypeList(paymentTypes);
			    receiptTextProcessor.VendorParser.VendorList = ConvertVendorList(vendors);
			    return new NeatWorksParsedData(receiptTextProcessor.Process(ocrResult.Ascii));
		    }
		    finally {
			    CollectMemory();
		    }
	    }

	    /// Method to run all the data extraction algorithms against the text string of the image
	    /// <para>Method returns a NeatWorksParsedData object that contains the details found on the business card</para>
	    /// <returns>NeatWorksParsedData object</returns>
	    public static NeatWorksParsedData ParseBusinessCard(WorkflowOcrResult ocrResult)
	    {
		    CollectMemory();
		    try {
			    INeatBusinessCardTextProcessor businessCardTextProcessor = new NeatBusinessCardTextProcessor();
			    return new NeatWorksParsedData(businessCardTextProcessor.Process(ocrResult.Ascii));
		    }
		    finally {
			    CollectMemory();
		    }
	    }

	    /// Converts a peltaBex vendor-list to a parsable NeatReceiptVendorList class
	    private static INeatReceiptVendorList ConvertVendorList(IEnumerable<string> vendorList)
	    {
		    var vendors = new NeatReceiptVendorList();
		    // A null list is treated as empty, giving the parser no known vendors.
		    foreach (string vendor in (vendorList ?? new string[]{})) {
			    vendors.Add(vendor);
		    }
		    return vendors;
	    }

	    /// Converts a peltaBex payment-type-list to a parsable NeatReceiptPaymentTypeList class
	    private static INeatReceiptPaymentTypeList ConvertPaymentTypeList(IEnumerable<string> specificPaymentTypes)
	    {
		    var paymentTypes = new NeatReceiptPaymentTypeList();
		    // A null list is treated as empty, giving the parser no specific payment types.
		    foreach (string paymentType in (specificPaymentTypes ?? new string[]{})) {
			    paymentTypes.Add(paymentType);
		    }
		    return paymentTypes;
	    }

	    /// Method to collect memory as needed.
	    public static void CollectMemory()
	    {
		    GC.Collect();
		    GC.WaitForPendingFinalizers();
		    // The second collection reclaims objects whose finalizers ran during
		    // WaitForPendingFinalizers, so native image buffers released by finalizers are
		    // actually freed before the next SDK step.
		    GC.Collect();
	    }
	}
}
