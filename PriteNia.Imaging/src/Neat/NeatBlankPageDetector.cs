/*
 * Wraps one native image facade to answer whether a page is blank. The constructor creates the
 * facade, and IsBlankPage passes the encoded bytes to ncDetectBlankPage together with that facade.
 * Dispose or the finalizer releases the facade once; the INeatImage overload only forwards the
 * image's bytes.
 */
using System;
using PriteNia.Common;

namespace PriteNia.Imaging.Neat
{
	/// <summary>
	/// Blank page detection. Each instance owns one native facade object until Dispose or
	/// finalization.
	/// </summary>
	public class NeatBlankPageDetector : INeatBlankPageDetector
	{
		/// <summary>
		/// Zero means no facade is held; Dispose relies on this value.
		/// </summary>
		private IntPtr m_interopObj = IntPtr.Zero;


		#region Constructor/Destructor
		public NeatBlankPageDetector()
		{
			this.m_interopObj = ImagingInterop.Instance.ncCreateNCImageFacadeObj();
		}
		#endregion



		#region IsBlankPage Methods
		public bool IsBlankPage(byte[] image)
		{
			// A null image throws NullReferenceException before any native call.
			if (image == null) throw new NullReferenceException("Image data cannot be null.");

			bool isBlankPage;
			// The whole encoded buffer and its length are passed; the answer comes back through
			// the out flag.
			NeatInteropWrapper.NeatInteropError interopResult = ImagingInterop.Instance.ncDetectBlankPage(this.m_interopObj, image, image.Length, out isBlankPage);
			// The returned error code is checked before the flag is returned to the caller.
			ImagingInterop.Instance.HandleInteropError(interopResult);
			return isBlankPage;
		}


		public bool IsBlankPage(INeatImage image)
		{
			// Checked here too, because reading ImageData on a null image would fail with a less
			// clear message.
			if (image == null) throw new NullReferenceException("Image data cannot be null.");

			return this.IsBlankPage(image.ImageData);
		}
		#endregion



		#region Dispose Methods
		public void Dispose()
		{
			this.Dispose(true);
		}


		private void Dispose(bool bDisposing)
		{
			// The guard plus the reset below make a second Dispose, or the finalizer after
			// Dispose, a no-op.
			if (this.m_interopObj != IntPtr.Zero)
			{
				ImagingInterop.Instance.ncDisposeNCImageFacadeObj(out this.m_interopObj);
			}
			this.m_interopObj = IntPtr.Zero;

			// The finalizer passes false, and after an explicit Dispose it has nothing left to do,
			// so it is suppressed.
			if (bDisposing)
				GC.SuppressFinalize(this);
		}


		~NeatBlankPageDetector()
		{
			this.Dispose(false);
		}
		#endregion
	}
}
