using System;
using System.Runtime.InteropServices;
using PriteNia.Common;
using PriteNia.Imaging;


namespace PriteNia.Imaging.Neat
{
	
	public class NeatImageManualBinarizer : NeatImageCommand, INeatImageManualBinarizer
	{
		/// <summary>
		/// Stays 0 until Threshold is set. Execute reads it on every call, so a change affects only
		/// later calls.
		/// </summary>
		private int m_threshold;

		private IntPtr m_interopObj = IntPtr.Zero;


		#region Constructor/Destructor
		public NeatImageManualBinarizer()
		{
			this.m_interopObj = ImagingInterop.Instance.ncCreateNCImageFacadeObj();
		}
		#endregion



		#region Properties
		public int Threshold
		{
			get
			{
				return this.m_threshold;
			}

			set
			{
				// No range check: any int, including negative values, is handed to the native
				// binarizer as it is.
				this.m_threshold = value;
			}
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
			// The threshold is read at call time, so calls from several threads can see each
			// other's changes.
			NeatInteropWrapper.NeatInteropError interopResult = ImagingInterop.Instance.ncManualBinarize(this.m_interopObj, image, imageDataLen, this.Threshold, out outputImageData, out outputImageDataLen);
			ImagingInterop.Instance.HandleInteropError(interopResult);

			// Availability was checked by drawingInterop
			GC.AddMemoryPressure(outputImageDataLen);
			// The pressure added above is removed in finally with the same length, so the two stay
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

			// The image object is reloaded with the binarized bytes; the caller's reference is not
			// replaced.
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
			// Cleared unconditionally so a second Dispose or the finalizer does not release the
			// handle twice.
			this.m_interopObj = IntPtr.Zero;

			if (bDisposing)
				GC.SuppressFinalize(this);
		}


		~NeatImageManualBinarizer() 
		{ 
			this.Dispose(false);
		}
		#endregion
	}
}
