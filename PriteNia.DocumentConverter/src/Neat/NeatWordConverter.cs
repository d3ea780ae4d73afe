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
	/// Neat's implementation of a Word converter using NeatDocumentConveter
	/// </summary>
	public class NeatWordConverter : NeatDocumentConverter, INeatWordConverter
	{
		#region Singleton
		/// <summary>
		/// Static, so all NeatWordConverter instances share this lock and their conversions run one
		/// after another. Other converter classes have locks of their own.
		/// </summary>
		private static readonly object m_lockObj = new object( );
		#endregion
		#region Members
		IntPtr m_interopObj = IntPtr.Zero;

        private INeatDocument m_activeDoc = null;
		private NeatWordFormat m_type = NeatWordFormat.Word2007_XP;
		private Boolean m_imageProcessing;
		private Boolean m_autoRotate;
		/// <summary>
		/// The field keeps the callback delegate reachable for as long as native code may call it.
		/// </summary>
		private StatusCallbackDelegate m_callback;
		#endregion

		#region Properties
		/// <summary>
		/// Gets/Sets the Word format.
		/// </summary>
		public NeatWordFormat WordFormat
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
		/// Creates the NeatWordConverter with the default Word type.
		/// </summary>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
		public NeatWordConverter( )
			: this( NeatWordFormat.Word2007_XP, true, true )
		{
		}

		/// <summary>
		/// Creates the NeatWordConverter with the specific Word type 
		/// and image processing setting.
		/// </summary>
		/// <param name="wordFormat"> Specifies the Word type. </param>
		/// <param name="imageProcessing"> Specifies whether to use image processing.</param>
		/// <param name="autoRotate"> Specifies whether to automatically rotate the image.</param>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
		public NeatWordConverter( NeatWordFormat wordFormat, Boolean imageProcessing, Boolean autoRotate )
		{
			m_imageProcessing = imageProcessing;
			m_type = wordFormat;
			m_autoRotate = autoRotate;

			m_callback = new StatusCallbackDelegate(__Callback);

			// Should creation throw, the finalizer still runs on this object. Dispose's
			// zero-handle check covers that case.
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

			// The cast wraps without a check: 4294967295 from native code becomes -1.
			return (Int32)iLimit;
		}

		#endregion

		#region IDocumentConverter<INeatDocument> Members

		/// <summary>
		/// Converts a document to a word document.
		/// </summary>
		/// <param name="document">The document to be converted.</param>
		/// <param name="fileName">The name of the word document.</param>
		[SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes")]
		public override void Convert(INeatDocument document, String fileName)
		{
			lock( m_lockObj )
			{
                // __Callback uses this to say which document a converted page belongs to.
                m_activeDoc = document;

				// Get the page list
				List<String> fileList = new List<String>();
				foreach( INeatDocumentPage page in document.Pages)
				{
					// FullName turns relative page paths into absolute ones using the current
					// directory.
					fileList.Add(new FileInfo(page.FilePath).FullName);
				}

                //Throw an exception if the number of pages in the document is greater than the Page Limit for this plug-in.
                if (fileList.Count > PageLimit)
                {
                    // A page count equal to the limit is accepted: a limit of 50 takes 50 pages
                    // and rejects 51, before the native call. An empty document is not rejected
                    // here.
                    throw new InvalidOperationException("The number of pages in the document exceeds the Page Limit.");
                }

				// Convert to a word format type
				NCConverterOutputFormat eWordType = NCConverterOutputFormat.WORD_2007_XP;
				// A format without a case keeps WORD_2007_XP.
				switch( m_type )
				{
					case NeatWordFormat.Word2000_XP:
						eWordType = NCConverterOutputFormat.WORD_2000_XP;
						break;
					case NeatWordFormat.Word2007_XP:
						eWordType = NCConverterOutputFormat.WORD_2007_XP;
						break;
					case NeatWordFormat.WordRTF_2000:
						eWordType = NCConverterOutputFormat.RTF_WORD_2000;
						break;
				}

				// Process the images
				DocumentConverterInterop.NeatInteropError dwError = DocumentConverterInterop.Instance.ncProcessConversion(m_interopObj, fileList.ToArray(), (uint)fileList.Count, document.DocumentType, fileName, eWordType, ImageProcessing, AutoRotate, m_callback);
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
			// Only the completed count is forwarded to listeners; total and code are unused.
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
				// The handle goes back to zero so a second Dispose or the finalizer never releases
				// it twice.
				DocumentConverterInterop.Instance.ncDisposeDocumentConverter( m_interopObj );
				m_interopObj = IntPtr.Zero;

				// A full collection and a wait for pending finalizers run on each release of a
				// live handle.
				GC.Collect();
				GC.WaitForPendingFinalizers();
			}

			if( bDisposing )
			{
				// Finalization is suppressed only when Dispose is called explicitly.
				GC.SuppressFinalize( this );
			}
		}
		
		/// <summary>
		/// Finalizer.
		/// </summary>
		~NeatWordConverter( )
		{
			Dispose( false );
		}
		#endregion
	}
}
