using System;
using System.Runtime.InteropServices;
using PriteNia.Common;
using PriteNia.Imaging;


namespace PriteNia.Imaging.Neat
{
	/// <summary>
	/// Manages image resize operation
	/// </summary>
	public class NeatImageResizer: INeatImageResizer
	{
		/// <summary>
		/// Native facade handle created in the constructor and released once, by Dispose or by the
		/// finalizer.
		/// </summary>
		private IntPtr m_interopObj = IntPtr.Zero;


		#region Constructor/Destructor
		public NeatImageResizer()
		{
			this.m_interopObj = ImagingInterop.Instance.ncCreateNCImageFacadeObj();
		}
		#endregion



		#region Execute Methods
		
		public byte[] Resize(byte[] image, Int32 width, Int32 height)
		{
			byte[] result = image;
			// Returns a new array; the caller's array reference is not changed.
			this.Resize(ref result, width, height);
			return result;
		}


		public void Resize(ref byte[] image, Int32 width, Int32 height)
		{
			// Check data argument
			if (image == null) throw new NullReferenceException("Image data cannot be null.");

			// Call interop method
			IntPtr outputImageData = IntPtr.Zero;
			int outputImageDataLen = 0;
			int imageDataLen = (image != null ? image.Length : 0);
			// The native call is the fixed-aspect-ratio resize. Width and height are not checked
			// here, so zero or negative values reach it as they are.
			NeatInteropWrapper.NeatInteropError interopResult = ImagingInterop.Instance.ncResizeAspectRatioFixed(this.m_interopObj, image, imageDataLen, width, height, out outputImageData, out outputImageDataLen);
			ImagingInterop.Instance.HandleInteropError(interopResult);

			// Availability was checked by drawingInterop
			GC.AddMemoryPressure(outputImageDataLen);
			bool isAllocationFailed = false;
			try
			{
				// Read data
				image = new byte[outputImageDataLen];
				Marshal.Copy(outputImageData, image, 0, outputImageDataLen);
			}
			catch(OutOfMemoryException)
			{
				// On failure the ref variable is left null, and the native buffer is still freed
				// before the exception is rethrown.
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


		public byte[] Resize(INeatImage image, Int32 width, Int32 height)
		{
			// Check data argument
			if (image == null) throw new NullReferenceException("Image data cannot be null.");
			
			return this.Resize(image.ImageData, width, height);
		}


		public void Resize(ref INeatImage image, Int32 width, Int32 height)
		{
			// Check data argument
			if (image == null) throw new NullReferenceException("Image data cannot be null.");

			// The image object is reloaded with the resized bytes; the caller keeps the same
			// reference.
			image.Load(this.Resize(image.ImageData, width, height));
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
			// Cleared unconditionally so a repeated Dispose or a later finalizer does not release
			// the handle twice.
			this.m_interopObj = IntPtr.Zero;

			if (bDisposing)
				GC.SuppressFinalize(this);
		}


		~NeatImageResizer() 
		{ 
			this.Dispose(false);
		}
		#endregion
	}
}
