using System;
using System.Runtime.InteropServices;
using PriteNia.Common;
using PriteNia.Imaging;


namespace PriteNia.Imaging.Neat
{
	/// <summary>
	/// Manages image rotation operation
	/// </summary>
	public class NeatImageRotator: INeatImageRotator
	{
		/// <summary>
		/// Native facade handle created in the constructor and released once, by Dispose or by the
		/// finalizer.
		/// </summary>
		private IntPtr m_interopObj = IntPtr.Zero;


		#region Constructor/Destructor
		public NeatImageRotator()
		{
			this.m_interopObj = ImagingInterop.Instance.ncCreateNCImageFacadeObj();
		}
		#endregion



		#region Execute Methods
		public byte[] Rotate(byte[] image, Double rotationAngle)
		{
			byte[] result = image;
			this.Rotate(ref result, rotationAngle);
			return result;
		}


		/// <summary>
		/// The angle is passed to the native engine unchanged; no range check or unit conversion is
		/// applied here.
		/// </summary>
		public void Rotate(ref byte[] image, Double rotationAngle)
		{
			// Check data argument
			if (image == null) throw new NullReferenceException("Image data cannot be null.");

			// Call interop method
			IntPtr outputImageData = IntPtr.Zero;
			int outputImageDataLen = 0;
			int imageDataLen = (image != null ? image.Length : 0);
			NeatInteropWrapper.NeatInteropError interopResult = ImagingInterop.Instance.ncRotateAngle(this.m_interopObj, image, imageDataLen, rotationAngle, out outputImageData, out outputImageDataLen);
			ImagingInterop.Instance.HandleInteropError(interopResult);

			// Availability was checked by drawingInterop
			GC.AddMemoryPressure(outputImageDataLen);
			// The pressure added above is removed in finally with the same length, so success and
			// failure both leave it balanced.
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


		public byte[] Rotate(byte[] image, ImageRotation rotation, Int32 slope)
		{
			byte[] result = image;
			this.Rotate(ref result, rotation, slope);
			return result;
		}


		public void Rotate(ref byte[] image, ImageRotation rotation, Int32 slope)
		{
			// Check data argument
			if (image == null) throw new NullReferenceException("Image data cannot be null.");

			// Call interop method
			IntPtr outputImageData = IntPtr.Zero;
			int outputImageDataLen = 0;
			int imageDataLen = (image != null ? image.Length : 0);
			// Both the ImageRotation value and the integer slope go straight to the native call;
			// neither is checked here.
			NeatInteropWrapper.NeatInteropError interopResult = ImagingInterop.Instance.ncRotateSlope(this.m_interopObj, image, imageDataLen, rotation, slope, out outputImageData, out outputImageDataLen);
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



		public byte[] Rotate(INeatImage image, Double rotationAngle)
		{
			// Check data argument
			if (image == null) throw new NullReferenceException("Image data cannot be null.");
			
			return this.Rotate(image.ImageData, rotationAngle);
		}


		public void Rotate(ref INeatImage image, Double rotationAngle)
		{
			// Check data argument
			if (image == null) throw new NullReferenceException("Image data cannot be null.");

			// Goes through the INeatImage overload, which reads ImageData and returns the rotated
			// bytes before the same object reloads them.
			image.Load(this.Rotate(image, rotationAngle));
		}


		public byte[] Rotate(INeatImage image, ImageRotation rotation, Int32 slope)
		{
			// Check data argument
			if (image == null) throw new NullReferenceException("Image data cannot be null.");
			
			return this.Rotate(image.ImageData, rotation, slope);
		}


		public void Rotate(ref INeatImage image, ImageRotation rotation, Int32 slope)
		{
			// Check data argument
			if (image == null) throw new NullReferenceException("Image data cannot be null.");

			// The same image object is reloaded in place; the caller's reference is not replaced.
			image.Load(this.Rotate(image.ImageData, rotation, slope));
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
			// Cleared even after the native release so a repeated Dispose or the finalizer skips
			// it.
			this.m_interopObj = IntPtr.Zero;

			if (bDisposing)
				GC.SuppressFinalize(this);
		}


		~NeatImageRotator() 
		{ 
			this.Dispose(false);
		}
		#endregion
	}
}
