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
	/// Neat's implementation of a text converter using NeatDocumentConveter
	/// </summary>
	public class NeatTextConverter : NeatDocumentConverter, INeatTextConverter
	{
		#region Singleton
		/// <summary>
		/// Static, so every NeatTextConverter instance shares this lock and converts one document
		/// at a time. Converters for other formats lock separately.
		/// </summary>
		private static readonly object m_lockObj = new object( );
		#endregion

		#region Members
		IntPtr m_interopObj = IntPtr.Zero;

        private INeatDocument m_activeDoc = null;
		private NeatTextFormat m_type = NeatTextFormat.FormattedText;
		private Boolean m_imageProcessing;
		private Boolean m_autoRotate;
		/// <summary>
		/// Holding the delegate in a field keeps it reachable while native code may still invoke
		/// it.
		/// </summary>
		private StatusCallbackDelegate m_callback;
		#endregion

		#region Properties
		/// <summary>
		/// Gets/Sets the Text Format.
		/// </summary>
		public NeatTextFormat TextFormat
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
		/// Creates the NeatTextConverter with the default Text Format.
		/// </summary>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
		public NeatTextConverter( )
			: this( NeatTextFormat.FormattedText, true, true )
		{
		}

		/// <summary>
		/// Creates the NeatTextConverter with the specific Text Format 
		/// and image processing setting.
		/// </summary>
		/// <param name="textFormat"> Specifies the Text Format. </param>
		/// <param name="imageProcessing"> Specifies whether to use image processing.</param>
		/// <param name="autoRotate"> Specifies whether to automatically rotate the image.</param>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
		public NeatTextConverter( NeatTextFormat textFormat, Boolean imageProcessing, Boolean autoRotate )
		{
			m_imageProcessing = imageProcessing;
			m_type = textFormat;
			m_autoRotate = autoRotate;

			m_callback = new StatusCallbackDelegate(__Callback);

			// A throw here still leaves the object to be finalized. Dispose then skips release
			// because the handle stayed zero.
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

			// The unchecked cast turns limits above Int32.MaxValue negative; 4294967295 becomes
			// -1.
			return (Int32)iLimit;
		}

		#endregion

		#region IDocumentConverter<INeatDocument> Members

		/// <summary>
		/// Converts a document to a text document.
		/// </summary>
		/// <param name="document">The document to be converted.</param>
		/// <param name="fileName">The name of the text document.</param>
		public override void Convert(INeatDocument document, String fileName)
		{
			lock( m_lockObj )
			{
                // __Callback reports progress against this document.
                m_activeDoc = document;

				// Get the page list
				List<String> fileList = new List<String>();
				foreach( INeatDocumentPage page in document.Pages)
				{
					// Page paths are made absolute against the current directory before
					// conversion.
					fileList.Add(new FileInfo(page.FilePath).FullName);
				}

                //Throw an exception if the number of pages in the document is greater than the Page Limit for this plug-in.
                if (fileList.Count > PageLimit)
                {
                    // The comparison is strict: a limit of 3 accepts 3 pages and rejects 4, and
                    // nothing is converted on rejection. Zero pages are allowed through.
                    throw new InvalidOperationException("The number of pages in the document exceeds the Page Limit.");
                }

				// Convert to a text format type
				NCConverterOutputFormat eTextType = NCConverterOutputFormat.FORMATTED_TEXT;
				// A value without a matching case keeps FORMATTED_TEXT.
				switch( m_type )
				{
					case NeatTextFormat.FormattedText:
						eTextType = NCConverterOutputFormat.FORMATTED_TEXT;
						break;
					case NeatTextFormat.UnicodeFormattedText:
						eTextType = NCConverterOutputFormat.UNICODE_FORMATTED_TEXT;
						break;
				}

				// Process the images
				DocumentConverterInterop.NeatInteropError dwError = DocumentConverterInterop.Instance.ncProcessConversion(m_interopObj, fileList.ToArray(), (uint)fileList.Count, document.DocumentType, fileName, eTextType, ImageProcessing, AutoRotate, m_callback );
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
			// Only the completed count is used from the native report.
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
				// Zeroing the handle makes repeated Dispose calls and the later finalizer skip the
				// native release.
				DocumentConverterInterop.Instance.ncDisposeDocumentConverter( m_interopObj );
				m_interopObj = IntPtr.Zero;

				// Every release forces a full collection and waits for pending finalizers to
				// finish.
				GC.Collect();
				GC.WaitForPendingFinalizers();
			}

			if( bDisposing )
			{
				// Only a direct Dispose call suppresses finalization.
				GC.SuppressFinalize( this );
			}
		}
		
		/// <summary>
		/// Finalizer.
		/// </summary>
		~NeatTextConverter( )
		{
			Dispose( false );
		}
		#endregion
	}
}
