/*
 * Loads the native auto-document library through a lazily created singleton and exposes two of its
 * exported functions, one for image processing and one for classification, as typed delegates.
 * Every read of Instance takes a shared lock, creates the object on first use and calls Load with
 * the library name. The NCImageInfo filled by the image-processing call is passed by reference
 * into the classification call, so its layout must match the native definition field for field.
 */
namespace PriteNia.Classification.Neat.AutoDocument
{
    using global::PriteNia.Common;
    using System;
    using System.Runtime.InteropServices;

    internal class AutoDocumentInterop : NeatInteropWrapper
	{
        private const string FrameworkAutoDocumentDll = "Neat.AutoDocument.C.dll";

        /// <summary>
        /// Volatile, together with the lock in Instance, keeps creation to a single object even
        /// when threads race on first access.
        /// </summary>
        private static volatile AutoDocumentInterop _instance = null;
        private static object _syncRoot = new Object();

        private ncImageProcessingAutoDocDelegate m_imgProcAutoDoc;
        private ncClassificationDelegate m_classifyAutoDoc;

        internal enum NCImageProcessingWorkflow
		{
            NC_IMAGE_BINARIZATION = 0,
            NC_IMAGE_KEEP = 1,
            NC_IMAGE_GRAYSCALE = 2,
            NC_IMAGE_INVERT = 3
        }

        /// <summary>
        /// Sequential layout keeps the fields in declared order, and each U1 marker marshals a bool
        /// as one byte rather than the default four-byte Win32 BOOL.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        internal struct NCImageInfo
        {
            public NCImageProcessingWorkflow iwDecision;
            public int nPhysicalWidth;
            public int nPhysicalHeight;
            [MarshalAs(UnmanagedType.U1)]
            public bool bColor;
            public int nColorDegree;
            [MarshalAs(UnmanagedType.U1)]
            public bool bInverse;
            [MarshalAs(UnmanagedType.U1)]
            public bool bPortrait;
            public int nJigJagDegree;
            public int nTextNontextRatio;
            [MarshalAs(UnmanagedType.U1)]
            public bool bLogo;
        }

		public static AutoDocumentInterop Instance
		{
			get
			{
                lock (_syncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new AutoDocumentInterop();
                    }
                
                    _instance.Load(FrameworkAutoDocumentDll);
                
                    return _instance;
                }
			}
		}

        public ncImageProcessingAutoDocDelegate ncImageProcessingAutoDoc
        {
            get { return m_imgProcAutoDoc; }
        }

        public ncClassificationDelegate ncClassifyAutoDoc
        {
            get { return m_classifyAutoDoc; }
        }

        public AutoDocumentInterop()
        {
        }

        protected override void SetupDelegates()
        {
            base.SetupDelegates();

            // The export names are looked up exactly as written, so they must match the native
            // library's entry points.
            m_imgProcAutoDoc = this.GetFunction<ncImageProcessingAutoDocDelegate>("ncImageProcessingAutoDoc");
            m_classifyAutoDoc = this.GetFunction<ncClassificationDelegate>("ncClassification");
        }

        /// <summary>
        /// Returns two native buffers, a cropped image and a processed image, plus image info and
        /// an option value. The classifier below copies only the processed image and frees both
        /// buffers with ncFreeMemory.
        /// </summary>
        public delegate NeatInteropWrapper.NeatInteropError ncImageProcessingAutoDocDelegate([MarshalAs(UnmanagedType.LPArray)] byte[] inImgBuffer, int inImgBufferLength, out System.IntPtr outCropImgBuffer, out int outCropImgBufferLength, out System.IntPtr outOutImgBuffer, out int outOutImgBufferLength, out NCImageInfo outImgInfo, out UInt16 outImgOpt);

        public delegate NeatInteropWrapper.NeatInteropError ncClassificationDelegate([MarshalAs(UnmanagedType.LPArray)] byte[] inImgBuffer, int inImgBufferLength, IntPtr inTextData, ref NCImageInfo inoutImgInfo, out IntPtr outClassName, out int outClassValue, out double outClassConfidence);
    }
}
