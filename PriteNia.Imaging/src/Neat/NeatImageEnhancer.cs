using System;
using System.Runtime.InteropServices;
using PriteNia.Common;
using PriteNia.Imaging;


namespace PriteNia.Imaging.Neat
{
	
	/// <summary>
	/// Background enhancement with no settings held here. Each instance owns one native facade
	/// object until Dispose or finalization.
	/// </summary>
	public class NeatImageEnhancer : NeatImageCommand, INeatImageEnhancer
	{
		private IntPtr m_interopObj = IntPtr.Zero;


		#region Constructor/Destructor
		public NeatImageEnhancer()
		{
			this.m_interopObj = ImagingInterop.Instance.ncCreateNCImageFacadeObj();
		}
		#endregion



		#region Execute Methods
		
		public override byte[] Execute(byte[] image)
		{
			byte[] result = image;
			this.Execute(ref result);
			return result;
		}


		public override void Execute(ref byte[] image)
		{
			// Check data argument
			if (image == null) throw new NullReferenceException("Image data cannot be null.");

			// Call interop method
			IntPtr outputImageData = IntPtr.Zero;
			int outputImageDataLen = 0;
			int imageDataLen = (image != null ? image.Length : 0);
			// The output buffer is native memory owned here until ncFreeMemory. It is read only
			// after the result code has gone through HandleInteropError.
			NeatInteropWrapper.NeatInteropError interopResult = ImagingInterop.Instance.ncEnhanceBackground(this.m_interopObj, image, imageDataLen, out outputImageData, out outputImageDataLen);
			ImagingInterop.Instance.HandleInteropError(interopResult);

			// Availability was checked by drawingInterop
			GC.AddMemoryPressure(outputImageDataLen);
			// The pressure added above is removed in finally with the same length, keeping the two
			// balanced.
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

			// The same image object is reloaded in place.
			image.Load(this.Execute(image.ImageData));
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
			// Cleared even after the native release so a repeated Dispose skips it.
			this.m_interopObj = IntPtr.Zero;

			if (bDisposing)
				GC.SuppressFinalize(this);
		}


		~NeatImageEnhancer() 
		{ 
			this.Dispose(false);
		}
		#endregion
	}
}
