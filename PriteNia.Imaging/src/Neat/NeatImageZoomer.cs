using System;
using System.Runtime.InteropServices;
using PriteNia.Common;
using PriteNia.Imaging;


namespace PriteNia.Imaging.Neat
{
	/// <summary>
	/// Manages image zoom operation
	/// </summary>
	public class NeatImageZoomer: INeatImageZoomer
	{
		/// <summary>
		/// Native facade handle created in the constructor and released once, by Dispose or by the
		/// finalizer.
		/// </summary>
		private IntPtr m_interopObj = IntPtr.Zero;


		#region Constructor/Destructor
		public NeatImageZoomer()
		{
			this.m_interopObj = ImagingInterop.Instance.ncCreateNCImageFacadeObj();
		}
		#endregion



		#region Execute Methods
		
		public byte[] Zoom(byte[] image, Double zoomFactor)
		{
			byte[] result = image;
			this.Zoom(ref result, zoomFactor);
			return result;
		}


		public void Zoom(ref byte[] image, Double zoomFactor)
		{
			// Check data argument
			if (image == null) throw new NullReferenceException("Image data cannot be null.");

			// Call interop method
			IntPtr outputImageData = IntPtr.Zero;
			int outputImageDataLen = 0;
			int imageDataLen = (image != null ? image.Length : 0);
			// zoomFactor reaches the native call unchanged; zero or negative factors are not
			// rejected here.
			NeatInteropWrapper.NeatInteropError interopResult = ImagingInterop.Instance.ncZoom(this.m_interopObj, image, imageDataLen, zoomFactor, out outputImageData, out outputImageDataLen);
			ImagingInterop.Instance.HandleInteropError(interopResult);

			// Availability was checked by drawingInterop
			GC.AddMemoryPressure(outputImageDataLen);
			// The pressure added above is removed in finally with the same length, keeping the two
			// paired on every path.
			bool isAllocationFailed = false;
			try
			{
				// Read data
				image = new byte[outputImageDataLen];
				Marshal.Copy(outputImageData, image, 0, outputImageDataLen);
			}
			catch(OutOfMemoryException)
			{
				// On failure the ref variable is left null, and the native buffer is freed before
				// the exception leaves.
				isAllocationFailed = true;
				image = null;
			}
			finally
			{
				// Delete allocated memory by after read it
				ImagingInterop.Instance.ncFreeMemory(outputImageData);
				outputImageData = IntPtr.Zero;
				GC.RemoveMemoryPressure(outputImageDataLen);

				// Throw after release input memory object
				if (isAllocationFailed) throw new OutOfMemoryException();
			}
		}


		public byte[] Zoom(INeatImage image, Double zoomFactor)
		{
			// Check data argument
			if (image == null) throw new NullReferenceException("Image data cannot be null.");
			
			return this.Zoom(image.ImageData, zoomFactor);
		}


		public void Zoom(ref INeatImage image, Double zoomFactor)
		{
			// Check data argument
			if (image == null) throw new NullReferenceException("Image data cannot be null.");

			// The image object is reloaded with the zoomed bytes; the caller's reference stays the
			// same.
			image.Load(this.Zoom(image.ImageData, zoomFactor));
		}
		#endregion



		#region Dispose Methods
		/// <summary>
		/// Releases all resources used by the class
		/// </summary>
		public void Dispose() 
		{ 
			this.Dispose(true); 
		}


		/// <summary>
		/// Releases all resources used by the class
		/// </summary>
		/// <param name="bDisposing">true indicates obj is explicitly disposed</param>
		private void Dispose(bool bDisposing) 
		{  
			// Free up unsafe code
			if (this.m_interopObj != IntPtr.Zero)
			{
				ImagingInterop.Instance.ncDisposeNCImageFacadeObj(out this.m_interopObj);
			}
			// Cleared unconditionally so a second Dispose or the finalizer does not release the
			// handle again.
			this.m_interopObj = IntPtr.Zero;

			if (bDisposing)
				GC.SuppressFinalize(this);
		}


		~NeatImageZoomer() 
		{ 
			this.Dispose(false);
		}
		#endregion
	}
}
