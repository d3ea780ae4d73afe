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
	/// Neat's implementation of a Excel converter using NeatDocumentConveter
	/// </summary>
	public class NeatExcelConverter : NeatDocumentConverter, INeatExcelConverter
	{
		#region Singleton
		/// <summary>
		/// Static, so every NeatExcelConverter instance shares this one lock and conversions
		/// through this class run one at a time. The other converter classes each have their own
		/// lock and are not held back by it.
		/// </summary>
		private static readonly object m_lockObj = new object( );
		#endregion

		#region Members
		IntPtr m_interopObj = IntPtr.Zero;

		private INeatDocument m_activeDoc = null;
		private NeatExcelFormat m_excelType = NeatExcelFormat.Excel2007;
		private Boolean m_imageProcessing;
		private Boolean m_autoRotate;
		private StatusCallbackDelegate m_callback;
		#endregion
		#region Properties
		/// <summary>
		/// Gets/Sets the Excel format type.
		/// </summary>
		public NeatExcelFormat ExcelFormat
		{
			get { return m_excelType; }
			set { m_excelType = value; }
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
		/// Creates the NeatExcelConverter with the default Excel type.
		/// </summary>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
		public NeatExcelConverter( )
			: this( NeatExcelFormat.Excel2007, true,true )
		{
		}

		/// <summary>
		/// Creates the NeatExcelConverter with the specific Excel format type
		/// and image processing setting.
		/// </summary>
		/// <param name="excelFormat"> Specifies the Excel format type. </param>
		/// <param name="imageProcessing"> Specifies whether to use image processing.</param>
		/// <param name="autoRotate"> Specifies whether to automatically rotate the image.</param>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
		public NeatExcelConverter( NeatExcelFormat excelFormat, Boolean imageProcessing, Boolean autoRotate )
		{
			m_imageProcessing = imageProcessing;
			m_excelType = excelFormat;
			m_autoRotate = autoRotate;

			// Kept in a field so the delegate stays reachable for as long as native code may call
			// it. A delegate passed only as a temporary could be collected while still in use.
			m_callback = new StatusCallbackDelegate(__Callback);

			// If this throws, the finalizer still runs on the partly built object. Dispose copes
			// with that through its zero-handle check.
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

			// The cast is unchecked, so a native limit above Int32.MaxValue turns negative
			// (4294967295 becomes -1).
			return (Int32)iLimit;
		}

		#endregion

		#region IDocumentConverter<INeatDocument> Members

		/// <summary>
		/// Converts a document to an Excel.
		/// </summary>
		/// <param name="document">The document to be converted.</param>
		/// <param name="fileName">The name of the Excel.</param>
		public override void Convert(INeatDocument document, String fileName)
		{
			lock( m_lockObj )
			{
				// __Callback reads this, so progress is reported against the document being
				// converted.
				m_activeDoc = document;

				// Get the page list
				List<String> fileList = new List<String>();
				foreach( INeatDocumentPage page in document.Pages)
				{
					// FullName resolves relative page paths against the current directory before
					// they reach native code.
					fileList.Add(new FileInfo(page.FilePath).FullName);
				}

                //Throw an exception if the number of pages in the document is greater than the Page Limit for this plug-in.
                if (fileList.Count > PageLimit)
                {
                    // The check is strict: with a limit of 10, ten pages pass and eleven throw. It
                    // runs before any native conversion starts. A document with no pages is not
                    // rejected here.
                    throw new InvalidOperationException("The number of pages in the document exceeds the Page Limit.");
                }

				// Convert to an excel format type
				NCConverterOutputFormat eExcelType = NCConverterOutputFormat.EXCEL_2000;
				// A format with no case below keeps EXCEL_2000.
				switch( m_excelType )
				{
					case NeatExcelFormat.Excel2000:
						eExcelType = NCConverterOutputFormat.EXCEL_2000;
						break;
					case NeatExcelFormat.Excel2007:
						eExcelType = NCConverterOutputFormat.EXCEL_2007;
						break;
				}

				// Process the images
				DocumentConverterInterop.NeatInteropError dwError = DocumentConverterInterop.Instance.ncProcessConversion(m_interopObj, fileList.ToArray(), (uint)fileList.Count, document.DocumentType, fileName, eExcelType, ImageProcessing, AutoRotate, m_callback );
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
			// Only the completed count is forwarded; total and code are not used.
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
				// Zeroing the handle after release means a second Dispose, or the finalizer after
				// Dispose, skips the native call.
				DocumentConverterInterop.Instance.ncDisposeDocumentConverter( m_interopObj );
				m_interopObj = IntPtr.Zero;

				// Forces a full collection and blocks until pending finalizers finish, so each
				// Dispose that releases a handle pays that cost.
				GC.Collect();
				GC.WaitForPendingFinalizers();
			}

			if( bDisposing )
			{
				// Only an explicit Dispose suppresses finalization.
				GC.SuppressFinalize( this );
			}
		}
        
		/// <summary>
		/// Finalizer.
		/// </summary>
		~NeatExcelConverter( )
		{
			Dispose( false );
		}
		#endregion
	}
}
