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
	/// Neat's implementation of a Powerpoint converter using NeatDocumentConveter
	/// </summary>
	public class NeatPowerPointConverter : NeatDocumentConverter, INeatPowerPointConverter
	{
		#region Singleton
		/// <summary>
		/// Static, so conversions through any NeatPowerPointConverter instance are serialized on
		/// this one lock. Other converter classes keep their own locks.
		/// </summary>
		private static readonly object m_lockObj = new object( );
		#endregion

		#region Members
		IntPtr m_interopObj = IntPtr.Zero;

        private INeatDocument m_activeDoc = null;
		private NeatPowerPointFormat m_type = NeatPowerPointFormat.PowerPoint2007;
		private Boolean m_imageProcessing;
		private Boolean m_autoRotate;
		/// <summary>
		/// Kept as a field so native code never calls into a delegate that has been collected.
		/// </summary>
		private StatusCallbackDelegate m_callback;
		#endregion

		#region Properties
		/// <summary>
		/// Gets/Sets the PowerPoint format.
		/// </summary>
		public NeatPowerPointFormat PowerPointFormat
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
		/// Creates the NeatPowerPointConverter with the default PowerPoint format.
		/// </summary>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
		public NeatPowerPointConverter( )
			: this( NeatPowerPointFormat.PowerPoint2007, true, true )
		{
		}

		/// <summary>
		/// Creates the NeatPowerPointConverter with the specific PowerPoint format 
		/// and image processing setting.
		/// </summary>
		/// <param name="powerPointFormat"> Specifies the PowerPoint format. </param>
		/// <param name="imageProcessing"> Specifies whether to use image processing.</param>
		/// <param name="autoRotate"> Specifies whether to automatically rotate the image.</param>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
		public NeatPowerPointConverter(NeatPowerPointFormat powerPointFormat, Boolean imageProcessing, Boolean autoRotate)
		{
			m_imageProcessing = imageProcessing;
			m_type = powerPointFormat;
			m_autoRotate = autoRotate;

			m_callback = new StatusCallbackDelegate(__Callback);

			// If creation throws, the finalizer still runs on this object. Dispose handles that
			// through the zero check.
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

			// The cast does not check for overflow: a native limit of 4294967295 is returned as
			// -1.
			return (Int32)iLimit;
		}

		#endregion

		#region IDocumentConverter<INeatDocument> Members

		/// <summary>
		/// Converts a document to a PowerPoint.
		/// </summary>
		/// <param name="document">The document to be converted.</param>
		/// <param name="fileName">The name of the PowerPoint.</param>
		[SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes")]
		public override void Convert(INeatDocument document, String fileName)
		{
			lock( m_lockObj )
			{
                // Read by __Callback while native code reports progress.
                m_activeDoc = document;

				// Get the page list
				List<String> fileList = new List<String>();
				foreach (INeatDocumentPage page in document.Pages)
				{
					// FullName resolves each page path against the current directory, so native
					// code always receives absolute paths.
					fileList.Add(new FileInfo(page.FilePath).FullName);
				}

                //Throw an exception if the number of pages in the document is greater than the Page Limit for this plug-in.
                if (fileList.Count > PageLimit)
                {
                    // Pages equal to the limit are accepted: a limit of 20 takes 20 pages and
                    // throws on 21. The throw happens before native conversion begins. An empty
                    // page list is not refused here.
                    throw new InvalidOperationException("The number of pages in the document exceeds the Page Limit.");
                }

				// Convert to a PowerPoint format type
				NCConverterOutputFormat ePowerPointType = NCConverterOutputFormat.POWER_POINT_2007;
				// Any format not matched below stays POWER_POINT_2007.
				switch( m_type )
				{
					case NeatPowerPointFormat.PowerPoint2007:
						ePowerPointType = NCConverterOutputFormat.POWER_POINT_2007;
						break;
					case NeatPowerPointFormat.PowerPoint97:
						ePowerPointType = NCConverterOutputFormat.POWER_POINT_97;
						break;
				}

				// Process the images
                DocumentConverterInterop.NeatInteropError dwError = DocumentConverterInterop.Instance.ncProcessConversion(m_interopObj, fileList.ToArray(), (uint)fileList.Count, document.DocumentType, fileName, ePowerPointType, ImageProcessing, AutoRotate, m_callback);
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
			// The total and code arguments are ignored; only pages completed are reported.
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
				// Setting the handle back to zero stops a second release from Dispose or the
				// finalizer.
				DocumentConverterInterop.Instance.ncDisposeDocumentConverter( m_interopObj );
				m_interopObj = IntPtr.Zero;

				// A full garbage collection and a wait for pending finalizers follow every release
				// of a live handle.
				GC.Collect();
				GC.WaitForPendingFinalizers();
			}

			if( bDisposing )
			{
				// Finalization is suppressed only on the explicit Dispose path.
				GC.SuppressFinalize( this );
			}
		}
        
		/// <summary>
		/// Finalizer.
		/// </summary>
		~NeatPowerPointConverter( )
		{
			Dispose( false );
		}
		#endregion
	}
}
