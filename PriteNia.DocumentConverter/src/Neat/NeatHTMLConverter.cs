#region Using
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;

using PriteNia.DocumentConverter;
#endregion


// Namespace
namespace PriteNia.DocumentConverter.Neat
{
	/// <summary>
	/// Neat's implementation of a HTML converter using NeatDocumentConveter
	/// </summary>
	public class NeatHTMLConverter : NeatDocumentConverter, INeatHTMLConverter
	{
		#region Singleton
		/// <summary>
		/// Static, so all NeatHTMLConverter instances share this lock and their conversions never
		/// overlap. Converters for other formats use separate locks.
		/// </summary>
		private static readonly object m_lockObj = new object( );
		#endregion
		#region Members
		IntPtr m_interopObj = IntPtr.Zero;

		private INeatDocument m_activeDoc = null;
		private NeatHTMLFormat m_type = NeatHTMLFormat.HTML4_0;
		private Boolean m_imageProcessing;
		private Boolean m_autoRotate;
		/// <summary>
		/// Stored as a field so the delegate handed to native code is not collected while a
		/// conversion can still call it.
		/// </summary>
		private StatusCallbackDelegate m_callback;
		#endregion

		#region Properties
		/// <summary>
		/// Gets/Sets the HTML Format.
		/// </summary>
		public NeatHTMLFormat HTMLFormat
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
		/// Creates the NeatHTMLConverter with the default HTML Format.
		/// </summary>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
		public NeatHTMLConverter( )
			: this( NeatHTMLFormat.HTML4_0, true, true )
		{
		}

		/// <summary>
		/// Creates the NeatHTMLConverter with the specific HTML Format 
		/// and image processing setting.
		/// </summary>
		/// <param name="htmlFormat"> Specifies the HTML Format. </param>
		/// <param name="imageProcessing"> Specifies whether to use image processing.</param>
		/// <param name="autoRotate"> Specifies whether to automatically rotate the image.</param>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
		public NeatHTMLConverter( NeatHTMLFormat htmlFormat, Boolean imageProcessing, Boolean autoRotate )
		{
			m_imageProcessing = imageProcessing;
			m_type = htmlFormat;
			m_autoRotate = autoRotate;

			m_callback = new StatusCallbackDelegate(__Callback);

			// A throw here still leaves the object to be finalized. Dispose tolerates that because
			// it only releases a non-zero handle.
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

			// This is an unchecked uint-to-int cast: a limit of 4294967295 comes back as -1.
			return (Int32)iLimit;
		}

		#endregion

		#region IDocumentConverter<INeatDocument> Members

		/// <summary>
		/// Converts a document to an HTML.
		/// </summary>
		/// <param name="document">The document to be converted.</param>
		/// <param name="fileName">The name of the HTML.</param>
		public override void Convert(INeatDocument document, String fileName)
		{
			lock( m_lockObj )
			{
				// Set before the native call so __Callback can name the document in its progress
				// reports.
				m_activeDoc = document;

				// Get the page list
				List<String> fileList = new List<String>();
				foreach( INeatDocumentPage page in document.Pages)
				{
					// Relative page paths become absolute against the current directory.
					fileList.Add(new FileInfo(page.FilePath).FullName);
				}

                //Throw an exception if the number of pages in the document is greater than the Page Limit for this plug-in.
                if (fileList.Count > PageLimit)
                {
                    // Equal to the limit is allowed: a limit of 25 accepts 25 pages and rejects
                    // 26, before native code writes anything. Zero pages pass this check.
                    throw new InvalidOperationException("The number of pages in the document exceeds the Page Limit.");
                }

				// Convert to an html format type
				NCConverterOutputFormat eHTMLType = NCConverterOutputFormat.HTML4_0;
				// Any value without a case keeps HTML4_0.
				switch( m_type )
				{
					case NeatHTMLFormat.HTML4_0:
						eHTMLType = NCConverterOutputFormat.HTML4_0;
						break;
					case NeatHTMLFormat.HTML3_2:
						eHTMLType = NCConverterOutputFormat.HTML3_2;
						break;
				}

				// Process the images
				DocumentConverterInterop.NeatInteropError dwError = DocumentConverterInterop.Instance.ncProcessConversion(m_interopObj, fileList.ToArray(), (uint)fileList.Count, document.DocumentType, fileName, eHTMLType, ImageProcessing, AutoRotate, m_callback );
				DocumentConverterInterop.Instance.HandleInteropError(dwError);
			}
		}

		/// <summary>
		/// Callback method called by the NeatKernel. Notifies the application that a page has been converted.
		/// </summary>
		/// <param name="complete">The number of pages converted.</param>
		/// <param name="total">The total number of pages.</param>
		/// <param name="code">OCR Status Code.</param>
		private void __Callback(Int32 complete, Int32 total, Int32 code) {
			// The total and status code from native code are dropped here.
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
			if(m_interopObj != IntPtr.Zero)
			{
				// The handle is reset to zero so later Dispose calls and the finalizer do nothing
				// native.
				DocumentConverterInterop.Instance.ncDisposeDocumentConverter( m_interopObj );
				m_interopObj = IntPtr.Zero;

				// A full collection plus a wait for finalizers runs every time a live handle is
				// released.
				GC.Collect();
				GC.WaitForPendingFinalizers();
			}

			if( bDisposing )
			{
				// Finalization is suppressed only when Dispose is called directly.
				GC.SuppressFinalize( this );
			}
		}
		
		/// <summary>
		/// Finalizer.
		/// </summary>
		~NeatHTMLConverter( )
		{
			Dispose( false );
		}
		#endregion
	}
}
