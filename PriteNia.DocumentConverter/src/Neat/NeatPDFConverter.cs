#region Using

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.InteropServices;
using PriteNia.DocumentConverter;
#endregion

// Namespace
namespace PriteNia.DocumentConverter.Neat
{		
	/// <summary>
	/// Neat's implementation of a PDF converter using NeatDocumentConveter
	/// </summary>
	public class NeatPDFConverter : NeatDocumentConverter, INeatPDFConverter
	{
		#region Singleton
		/// <summary>
		/// Static, so this one lock serializes Convert and ExtractImagesFromPDF across every
		/// NeatPDFConverter instance.
		/// </summary>
		private static readonly object m_lockObj = new object( );
		#endregion

		#region Members
		IntPtr m_interopObj = IntPtr.Zero;

		private INeatDocument m_activeDoc = null;
		private NeatPDFFormat m_type = NeatPDFFormat.ImageOnText;
		private Boolean m_imageProcessing;
		private Boolean m_autoRotate;
		/// <summary>
		/// The field keeps the delegate alive while native code holds it, during both conversion
		/// and extraction.
		/// </summary>
		private StatusCallbackDelegate m_callback;
		#endregion

		#region Properties
		/// <summary>
		/// Gets/Sets the PDF Format.
		/// </summary>
		public NeatPDFFormat PDFFormat
		{
			get { return m_type; }
			set { m_type = value; }
		}

		/// <summary>
		/// Gets/Sets whether to use image processing.
		/// </summary>
		public Boolean ImageProcessing
		{
			get { return m_imageProcessing; }
			set { m_imageProcessing = value; }
		}

		/// <summary>
		/// Gets/Sets whether to automatically rotate the image.
		/// </summary>
		public Boolean AutoRotate
		{
			get { return m_autoRotate; }
			set { m_autoRotate = value; }
		}
		#endregion

		#region Constructors / Destructors
		/// <summary>
		/// Creates the NeatPDFConverter with the default PDF Format.
		/// </summary>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
		public NeatPDFConverter( )
			: this( NeatPDFFormat.ImageOnText, true, true )
		{
		}

		/// <summary>
		/// Creates the NeatPDFConverter with the specific PDF Format 
		/// and image processing setting.
		/// </summary>
		/// <param name="pdfFormat"> Specifies the PDF Format. </param>
		/// <param name="imageProcessing"> Specifies whether to use image processing.</param>
		/// <param name="autoRotate"> Specifies whether to automatically rotate the image.</param>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
		public NeatPDFConverter( NeatPDFFormat pdfFormat, Boolean imageProcessing, Boolean autoRotate )
		{
			m_imageProcessing = imageProcessing;
			m_type = pdfFormat;
			m_autoRotate = autoRotate;

			m_callback = new StatusCallbackDelegate(__Callback);

			// Even if this throws, the object is finalized later. Dispose skips release because
			// the handle is still zero.
			DocumentConverterInterop.NeatInteropError dwError = DocumentConverterInterop.Instance.ncCreateDocumentConverter(ref m_interopObj);
			DocumentConverterInterop.Instance.HandleInteropError(dwError);
		}

		/// <summary>
		/// Gets the converting page limit.
		/// </summary>
		/// <returns> The page limit </returns>
		protected override Int32 GetPageLimit()
		{
			uint iLimit = 0;
			DocumentConverterInterop.NeatInteropError dwError = DocumentConverterInterop.Instance.ncConverterGetPageLimit(m_interopObj, out iLimit);
			DocumentConverterInterop.Instance.HandleInteropError(dwError);

			// Unchecked cast; a native limit above Int32.MaxValue wraps negative, e.g. 4294967295
			// to -1.
			return (Int32)iLimit;
		}

		#endregion

		#region IDocumentConverter<INeatDocument> Members

		/// <summary>
		/// Converts a document to a PDF.
		/// </summary>
		/// <param name="document">The document to be converted.</param>
		/// <param name="fileName">The name of the PDF.</param>
		public override void Convert( INeatDocument document, String fileName )
		{
			lock( m_lockObj )
			{
				// __Callback uses this to report pages against the current document.
				m_activeDoc = document;

				// Get the page list
				List<String> fileList = new List<String>();
				foreach( INeatDocumentPage page in document.Pages )
				{
					// FullName makes each page path absolute using the current directory.
					fileList.Add( new FileInfo( page.FilePath ).FullName );
				}

                //Throw an exception if the number of pages in the document is greater than the Page Limit for this plug-in.
                if (PageLimit > 0 && fileList.Count > PageLimit)
                {
                    // Strict comparison: a limit of 5 allows 5 pages and rejects 6, before any
                    // output is produced. An empty document passes.
                    throw new InvalidOperationException("The number of pages in the document exceeds the Page Limit.");
                }

				// Convert to a PDF format type
				NCConverterOutputFormat ePDFType = NCConverterOutputFormat.PDF_IMAGE_ON_TEXT;
				// A value with no case keeps PDF_IMAGE_ON_TEXT.
				switch( m_type )
				{
					case NeatPDFFormat.ImageOnly:
						ePDFType = NCConverterOutputFormat.PDF_IMAGE;
						break;
					case NeatPDFFormat.ImageOnText:
						ePDFType = NCConverterOutputFormat.PDF_IMAGE_ON_TEXT;
						break;
				}

				// Process the images
				DocumentConverterInterop.NeatInteropError dwError = DocumentConverterInterop.Instance.ncProcessConversion( m_interopObj, fileList.ToArray(), (uint)fileList.Count, document.DocumentType, fileName, ePDFType, ImageProcessing, AutoRotate, m_callback );
				DocumentConverterInterop.Instance.HandleInteropError( dwError );
			}
		}

		/// <summary>
		/// Callback method called by the NeatKernel. Notifies the application that a page has been converted.
		/// </summary>
		/// <param name="complete">The number of pages converted.</param>
		/// <param name="total">The total number of pages.</param>
		/// <param name="code">OCR Status Code.</param>
		private void __Callback(Int32 complete, Int32 total, Int32 code)
		{
			// Only the completed page count is passed on.
			NotifyPageConverted(m_activeDoc, complete);
		}

		#endregion

		#region IDisposable Members
		/// <summary>
		/// Disposes this instance.
		/// </summary>
		public override void Dispose( )
		{
			Dispose( true );
		}

		/// <summary>
		/// Disposes this instance.
		/// </summary>
		/// <param name="bDisposing">Whether IDispose is calling the method.</param>
		private void Dispose( Boolean bDisposing )
		{
			if( m_interopObj != IntPtr.Zero )
			{
				// Resetting the handle makes a repeated Dispose, or a later finalizer, skip the
				// native release.
				DocumentConverterInterop.Instance.ncDisposeDocumentConverter( m_interopObj );
				m_interopObj = IntPtr.Zero;

				// Each release forces a full collection and waits for all pending finalizers.
				GC.Collect();
				GC.WaitForPendingFinalizers();
			}

			if( bDisposing )
			{
				// Only a direct Dispose suppresses the finalizer.
				GC.SuppressFinalize( this );
			}
		}
		
		/// <summary>
		/// Finalizer.
		/// </summary>
		~NeatPDFConverter( )
		{
			Dispose( false );
		}
		#endregion

		#region Extract Images From PDF
		/// <summary>
		/// Extracts the images within a PDF file.
		/// </summary>
		/// <param name="pdfPath"> The PDF path to be converted to images.</param>
		/// <param name="outputDirectory">The directory of the converted images.</param>
		/// <param name="passwordProtected">Boolean to determine if the PDF file is password-protected.</param>
		/// <returns>A document holding the extracted page images.</returns>
		public INeatDocument ExtractImagesFromPDF(String pdfPath, String outputDirectory, out Boolean passwordProtected)
		{
			// This is the same static lock as Convert, so extraction never overlaps a conversion
			// on any NeatPDFConverter.
			lock (m_lockObj)
			{
			// Create the document
			INeatDocument document = new NeatDocument( );
				Int32 iPageCount = 0;
			IntPtr ppFilePath = IntPtr.Zero;

			FileInfo fileInfo = new FileInfo(pdfPath);
			// pdfPath is made absolute first, while outputDirectory is passed as given. The native
			// call fills ppFilePath, iPageCount and passwordProtected.
			DocumentConverterInterop.NeatInteropError dwError = DocumentConverterInterop.Instance.ncConvertPDFToImage(m_interopObj, fileInfo.FullName, outputDirectory, out ppFilePath, out iPageCount, out passwordProtected, m_callback);
			DocumentConverterInterop.Instance.HandleInteropError(dwError);

			// A protected PDF gives back a document with no pages, and the path block is still
			// freed below.
			if (false == passwordProtected)
			{
				// Determine the paths
				for (Int32 i = 0; i < iPageCount; ++i)
				{
					// ppFilePath holds iPageCount native pointers back to back. In a 64-bit
					// process IntPtr.Size is 8, so index 2 is read at byte offset 16.
					IntPtr pPath = Marshal.ReadIntPtr(ppFilePath, i * IntPtr.Size);
					String str = DocumentConverterInterop.Instance.GetString(pPath, true);
						FileInfo file = new FileInfo(str);

						// Pages are added in the order the native list gives them.
						document.Pages.Add(new NeatDocumentPage(file.FullName));
				}
			}

			// Free the paths
			DocumentConverterInterop.Instance.ncFreeMemory(ppFilePath);

			// The page paths were read into managed strings before the native block was freed.
			return document;
			}
		}
		#endregion
	}
}
