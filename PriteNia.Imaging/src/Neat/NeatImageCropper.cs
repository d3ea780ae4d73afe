using System;
using System.Runtime.InteropServices;
using System.Drawing;
using PriteNia.Common;
using PriteNia.Imaging;


namespace PriteNia.Imaging.Neat
{
	
	/// <summary>
	/// Automatic and manual crop. Each instance owns one native facade object from construction
	/// until Dispose or finalization, and every call on this instance uses it.
	/// </summary>
	public class NeatImageCropper : NeatImageCommand, INeatImageCropper
	{
		private IntPtr m_interopObj = IntPtr.Zero;




		#region Constructor/Destructor
		public NeatImageCropper()
		{
			this.m_interopObj = ImagingInterop.Instance.ncCreateNCImageFacadeObj();
		}
		#endregion



		#region Execute Methods
		
		/// <summary>
		/// Returns a new array and leaves the caller's array as passed, because the ref call
		/// replaces only the local copy of the reference.
		/// </summary>
		public override byte[] Execute(byte[] image)
		{
			byte[] result = image;
			this.Execute(ref result);
			return result;
		}


		public override void Execute(ref byte[] image)
		{
			if (image == null) throw new NullReferenceException("Image data cannot be null.");

			// Call interop method
			IntPtr outputImageData = IntPtr.Zero;
			int outputImageDataLen = 0;
			int imageDataLen = (image != null ? image.Length : 0);
			// The output buffer is allocated on the native side and must be freed here with
			// ncFreeMemory. It is read only after the result code has gone through
			// HandleInteropError.
			NeatInteropWrapper.NeatInteropError interopResult = ImagingInterop.Instance.ncCropImageAuto(this.m_interopObj, image, imageDataLen, out outputImageData, out outputImageDataLen);
		    ImagingInterop.Instance.HandleInteropError(interopResult);

			// Availability was checked by drawingInterop
			GC.AddMemoryPressure(outputImageDataLen);
			// The pressure added above is removed in finally with the same length, so the two stay
			// paired whether the copy succeeds or fails.
			bool isAllocationFailed = false;
			try
			{
				// Read data
				image = new byte[outputImageDataLen];
				Marshal.Copy(outputImageData, image, 0, outputImageDataLen);
			}
			catch(OutOfMemoryException)
			{
				// On failure the caller's ref variable is left null, and the native buffer is
				// freed before the exception leaves.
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


		/// <summary>
		/// Manual crop operation on an image
		/// </summary>
		/// <param name="image">image for crop operation</param>
		/// <returns>Cropped image</returns>
		public byte[] Execute(byte[] image, Rectangle cropRegion)
		{
			byte[] result = image;
			this.Execute(ref result, cropRegion);
			return result;
		}


		/// <summary>
		/// Manual crop operation on an image
		/// </summary>
		/// <param name="image">image for crop operation</param>
		/// <returns>Cropped image</returns>
		public void Execute(ref byte[] image, Rectangle cropRegion)
		{
			if (image == null) throw new NullReferenceException("Image data cannot be null.");

			// Call interop method
			IntPtr outputImageData = IntPtr.Zero;
			int outputImageDataLen = 0;
			int imageDataLen = (image != null ? image.Length : 0);
			// Right and Bottom are edges, not sizes: Rectangle(10, 20, 100, 50) is sent as 10, 20,
			// 110, 70.
			NeatInteropWrapper.NeatInteropError interopResult = ImagingInterop.Instance.ncCropImageManual(this.m_interopObj, image, imageDataLen, cropRegion.Left, cropRegion.Top, cropRegion.Right, cropRegion.Bottom, out outputImageData, out outputImageDataLen);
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


		public override byte[] Execute(INeatImage image)
		{
			// Check data argument
			if (image == null) throw new NullReferenceException("Image data cannot be null.");

			return this.Execute(image.ImageData);
		}


		public override void Execute(ref INeatImage image)
		{
			// Check data argument
			if (image == null) throw new NullReferenceException("Image data cannot be null.");

			// The same image object is reloaded in place; the reference the caller holds is not
			// replaced.
			image.Load(this.Execute(image.ImageData));
		}



		public byte[] Execute(INeatImage image, Rectangle cropRegion)
		{
			// Check data argument
			if (image == null) throw new NullReferenceException("Image data cannot be null.");
			
			return this.Execute(image.ImageData, cropRegion);
		}


		public void Execute(ref INeatImage image, Rectangle cropRegion)
		{
			// Check data argument
			if (image == null) throw new NullReferenceException("Image data cannot be null.");

			image.Load(this.Execute(image.ImageData, cropRegion));
		}
		#endregion



		#region Dispose Methods
		/// <summary>
		/// Releases all resources used by the class
		/// </summary>
		public override void Dispose() 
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
			// Cleared even after the native release so a second Dispose, or the finalizer after
			// Dispose, skips it.
			this.m_interopObj = IntPtr.Zero;

			// Only the explicit path suppresses finalization; the finalizer passes false.
			if (bDisposing)
				GC.SuppressFinalize(this);
		}


		~NeatImageCropper() 
		{ 
			this.Dispose(false);
		}
		#endregion
	}
}
