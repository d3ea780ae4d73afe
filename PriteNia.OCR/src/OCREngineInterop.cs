/*
 * Binds functions exported by a native OCR library to managed delegates, all held on one shared
 * instance. The static constructor creates that instance once. SetupDelegates overrides the base
 * wrapper's hook and looks up four exports by name, storing them in private fields that read-only
 * properties expose. The delegates stay null until SetupDelegates assigns them.
 */
using System;
using System.Runtime.InteropServices;
using PriteNia.Common;
using PriteNia.Imaging;

namespace PriteNia.OCR
{
	internal sealed class OCREngineInterop : NeatInteropWrapper
	{
		private OCREngineInterop()
		{
		}
		static OCREngineInterop()
		{
			m_instance = new OCREngineInterop();
		}
		
		private const string FrameworkDLL = "Neat.OCR.C.dll";
		private static readonly OCREngineInterop m_instance;

		public static OCREngineInterop Instance
		{
			get
			{
				// Load is called on every read of Instance, not just the first, before the
				// instance is returned.
				m_instance.Load(FrameworkDLL);
				return m_instance;
			}
		}

		#region delegate definitions

		public delegate NeatInteropError ncCreateNeatOCRDelegate(ref IntPtr neatEngine);
		public delegate void ncDisposeNeatOCRDelegate(IntPtr neatEngine);
		public delegate NeatInteropError ncGetRotationInfoNeatOCRDelegate(IntPtr neatEngine, [MarshalAs(UnmanagedType.LPArray)] byte[] pInImg, int nInImg, out ImageRotation rotation, out int slope);
		/// <summary>
		/// Results come back as out IntPtr handles with separate lengths (OCRImgLen, nCharBoxes),
		/// so the caller must marshal them itself.
		/// </summary>
		public delegate NeatInteropError ncRecognizeNeatOCRDelegate(IntPtr neatEngine, [MarshalAs(UnmanagedType.LPArray)] byte[] pInImg, int nInImg, bool bAutoRotate, out IntPtr pOCRImg, out int OCRImgLen, out IntPtr outText, out IntPtr pCharBoxes, out int nCharBoxes);

		#endregion

		#region variables to delegates

		private ncCreateNeatOCRDelegate m_createNeatOCR = null;

		public ncCreateNeatOCRDelegate ncCreateNeatOCR
		{
			get { return m_createNeatOCR; }
		}

		private ncDisposeNeatOCRDelegate m_disposeNeatOCR = null;

		public ncDisposeNeatOCRDelegate ncDisposeNeatOCR
		{
			get { return m_disposeNeatOCR; }
		}

		private ncRecognizeNeatOCRDelegate m_recognizeNeatOCR = null;

		public ncRecognizeNeatOCRDelegate ncRecognizeNeatOCR
		{
			get { return m_recognizeNeatOCR; }
		}

		private ncGetRotationInfoNeatOCRDelegate m_getRotationInfoNeatOCR;

		public ncGetRotationInfoNeatOCRDelegate ncGetRotationInfoNeatOCR
		{
			get { return m_getRotationInfoNeatOCR; }
		}

		#endregion


		protected override void SetupDelegates()
		{
			// The base setup runs first, so its delegates are bound before these four.
			base.SetupDelegates();
			m_createNeatOCR = GetFunction<ncCreateNeatOCRDelegate>("ncCreateNeatOCR");
			m_disposeNeatOCR = GetFunction<ncDisposeNeatOCRDelegate>("ncDisposeNeatOCR");
			// The export name differs from the property: ncRecognizeNeatOCR is bound to
			// "ncProcessOCR".
			m_recognizeNeatOCR = GetFunction<ncRecognizeNeatOCRDelegate>("ncProcessOCR");
			m_getRotationInfoNeatOCR = GetFunction<ncGetRotationInfoNeatOCRDelegate>("ncGetRotationInfo");
		}

	}
}
