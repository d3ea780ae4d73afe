/*
 * Exposes functions of the native imaging library as managed delegates through one shared wrapper
 * object. The Instance getter creates that object once under a lock, then calls Load with the
 * library name on every read. SetupDelegates looks up each export by name with GetFunction and
 * stores it in a private field, and a read-only property hands that field out. Every delegate
 * except the create and dispose ones takes an IntPtr object handle as its first argument. Many of
 * them take an input byte array with its length and return results as an unmanaged pointer plus a
 * byte count.
 */
using System;
using System.Runtime.InteropServices;
using PriteNia.Common;
using PriteNia.Imaging;

namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
    /// <summary>
    /// Load and GetFunction, which this class depends on, come from NeatInteropWrapper.
    /// </summary>
    internal class ImagingInterop : NeatInteropWrapper
    {
        /// <summary>
        /// This library name is passed to Load on every read of Instance, not only when the object
        /// is first created.
        /// </summary>
        private const string FrameworkImagingDll = "Neat.Imaging.C.dll";

        /// <summary>
        /// The field is volatile, but the getter reads and writes it only while holding _syncRoot.
        /// </summary>
        private static volatile ImagingInterop _instance = null;
        /// <summary>
        /// Serves as the single lock object guarding both creation and the Load call in Instance.
        /// </summary>
        private static object _syncRoot = new object();

        private ncCropImageAutoDelegate _ncCropImageAuto;
        private ncCropImageManualDelegate _ncCropImageManual;
        private ncLoadImageBufferFromFileDelegate _ncLoadImageBufferFromFile;
        private ncSaveImageBufferToFileDelegate _ncSaveImageBufferToFile;
        private ncRotateAngleDelegate _ncRotateAngle;
        private ncZoomDelegate _ncZoom;
        private ncResizeAspectRatioFixedDelegate _ncResizeAspectRatioFixed;
        private ncAdaptiveBinarizeDelegate _ncAdaptiveBinarize;
        private ncManualBinarizeDelegate _ncManualBinarize;
        private ncEnhanceBackgroundDelegate _ncEnhanceBackground;
        private ncConvertImageBufferFormatDelegate _ncConvertImageBufferFormat;
        private ncValidateImageFormatDelegate _ncValidateImageFormat;
        private ncGetImageFormatFromBufferDelegate _ncGetImageFormatFromBuffer;
        private ncGetImageInformationDelegate _ncGetImageInformation;
        private ncDetectCompressionFactorDelegate _ncDetectCompressionFactor;
        /// <summary>
        /// Although its name lacks "Buffer", this field holds the ncDetectCompressionFactorBuffer
        /// export and is returned by the ncDetectCompressionFactorBuffer property.
        /// </summary>
        private ncDetectCompressionFactorBufferDelegate _ncDetectCompressionFactorDelegate;
        private ncCompressImageDelegate _ncCompressImage;
        private ncDetectBlankPageDelegate _ncDetectBlankPage;
        private ncCreateNCImageFacadeObjDelegate _ncCreateNCImageFacadeObj;
        private ncDisposeNCImageFacadeObjDelegate _ncDisposeNCImageFacadeObj;

        /// <summary>
        /// LPArray passes the managed byte array as a pointer to its first element, and the length
        /// travels separately. The result comes back as an unmanaged pointer with its byte count,
        /// so a caller must copy it out, for example with Marshal.Copy, to get a managed array.
        /// </summary>
        public delegate NeatInteropError ncAdaptiveBinarizeDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPArray)] byte[] pInImg, int nInImgLen, out IntPtr pCropImg, out int ncropLen);
        public delegate NeatInteropError ncCompressImageDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPArray)] byte[] pInImg, int nInImgLen, int outCompressedImgBufferQuality, out IntPtr pCropImg, out int ncropLen);
        public delegate NeatInteropError ncConvertImageBufferFormatDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPArray)] byte[] pInImg, int nInImgLen, NeatImageFormat outImgFormat, out IntPtr pCropImg, out int ncropLen);
        /// <summary>
        /// Returns the object handle directly as an IntPtr, with no NeatInteropError code to check.
        /// </summary>
        public delegate IntPtr ncCreateNCImageFacadeObjDelegate();
        public delegate NeatInteropError ncCropImageAutoDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPArray)] byte[] pInImg, int nInImgLen, out IntPtr pCropImg, out int ncropLen);
        public delegate NeatInteropError ncCropImageManualDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPArray)] byte[] pInImg, int nInImgLen, int left, int top, int right, int bottom, out IntPtr pCropImg, out int ncropLen);
        /// <summary>
        /// U1 marshals the bool as a single byte rather than the default four-byte Win32 BOOL, so
        /// the native side must write one byte.
        /// </summary>
        public delegate NeatInteropError ncDetectBlankPageDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPArray)] byte[] pInImg, int nInImgLen, [MarshalAs(UnmanagedType.U1)] out bool bIsBlankPage);
        public delegate NeatInteropError ncDetectCompressionFactorBufferDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPArray)] byte[] inImg, int inImgLength, out int outCompressionFactor);
        /// <summary>
        /// LPStr sends the file name as a null-terminated ANSI string, so characters outside the
        /// ANSI code page may not reach the native side unchanged.
        /// </summary>
        public delegate NeatInteropError ncDetectCompressionFactorDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPStr)] string inImgFileName, out int outCompressionFactor);
        /// <summary>
        /// The handle is passed by out, so the native side can overwrite the caller's handle
        /// variable when disposing.
        /// </summary>
        public delegate void ncDisposeNCImageFacadeObjDelegate(out IntPtr pObject);
        public delegate NeatInteropError ncEnhanceBackgroundDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPArray)] byte[] pInImg, int nInImgLen, out IntPtr pContrastAdjustImg, out int ncontrastadjustLen);
        public delegate NeatInteropError ncGetImageFormatFromBufferDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPArray)] byte[] pInImg, int nInImgLen, out NeatImageFormat outImgFormat);
        /// <summary>
        /// One call returns five values: width, height, horizontal and vertical resolution, and bit
        /// depth.
        /// </summary>
        public delegate NeatInteropError ncGetImageInformationDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPArray)] byte[] inImg, int inImgLength, out int outWidth, out int outHeight, out int outHRes, out int outVRes, out int outBitDepth);
        public delegate NeatInteropError ncLoadImageBufferFromFileDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPStr)] string inImgFileName, out IntPtr pInImg, out int nInImgLen);
        public delegate NeatInteropError ncManualBinarizeDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPArray)] byte[] pInImg, int nInImgLen, int inContrastPercentage, out IntPtr pCropImg, out int ncropLen);
        public delegate NeatInteropError ncResizeAspectRatioFixedDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPArray)] byte[] pInImg, int nInImgLen, int inNewWidth, int inNewHeight, out IntPtr pCropImg, out int ncropLen);
        public delegate NeatInteropError ncRotateAngleDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPArray)] byte[] inImg, int nInImg, double inRotationAngle, out IntPtr rotatedImg, out int nRotatedImg);
        public delegate NeatInteropError ncSaveImageBufferToFileDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPArray)] byte[] pInImg, int nInImgLen, NeatImageFormat outImgFormat, [MarshalAs(UnmanagedType.LPStr)] string outImgFileName);
        public delegate NeatInteropError ncValidateImageFormatDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPStr)] string inImgFileName, [MarshalAs(UnmanagedType.U1)] out bool bValid, out NeatImageFormat outImgFormat);
        public delegate NeatInteropError ncZoomDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPArray)] byte[] pInImg, int nInImgLen, double zoomFactor, out IntPtr pCropImg, out int ncropLen);

        /// <summary>
        /// Creation happens at most once because the null check and the assignment both run inside
        /// the lock. Concurrent readers therefore wait for each other, even after the instance
        /// exists.
        /// </summary>
        public static ImagingInterop Instance
        {
            get
            {
                lock (_syncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new ImagingInterop();
                    }

                    // Load runs on every read of Instance while the lock is held. How it treats a
                    // library that is already loaded is up to NeatInteropWrapper.Load.
                    _instance.Load(FrameworkImagingDll);

                    return _instance;
                }
            }
        }

        /// <summary>
        /// Each property returns its field as stored, which stays null until SetupDelegates has
        /// assigned it.
        /// </summary>
        public ncCropImageAutoDelegate ncCropImageAuto { get { return _ncCropImageAuto; } }
        public ncCropImageManualDelegate ncCropImageManual { get { return _ncCropImageManual; } }
        public ncLoadImageBufferFromFileDelegate ncLoadImageBufferFromFile { get { return _ncLoadImageBufferFromFile; } }
        public ncSaveImageBufferToFileDelegate ncSaveImageBufferToFile { get { return _ncSaveImageBufferToFile; } }
        public ncRotateAngleDelegate ncRotateAngle { get { return _ncRotateAngle; } }
        public ncZoomDelegate ncZoom { get { return _ncZoom; } }
        public ncResizeAspectRatioFixedDelegate ncResizeAspectRatioFixed { get { return _ncResizeAspectRatioFixed; } }
        public ncAdaptiveBinarizeDelegate ncAdaptiveBinarize { get { return _ncAdaptiveBinarize; } }
        public ncManualBinarizeDelegate ncManualBinarize { get { return _ncManualBinarize; } }
        public ncEnhanceBackgroundDelegate ncEnhanceBackground { get { return _ncEnhanceBackground; } }
        public ncConvertImageBufferFormatDelegate ncConvertImageBufferFormat { get { return _ncConvertImageBufferFormat; } }
        public ncValidateImageFormatDelegate ncValidateImageFormat { get { return _ncValidateImageFormat; } }
        public ncGetImageFormatFromBufferDelegate ncGetImageFormatFromBuffer { get { return _ncGetImageFormatFromBuffer; } }
        public ncDetectCompressionFactorDelegate ncDetectCompressionFactor { get { return _ncDetectCompressionFactor; } }
        public ncDetectCompressionFactorBufferDelegate ncDetectCompressionFactorBuffer { get { return _ncDetectCompressionFactorDelegate; } }
        public ncGetImageInformationDelegate ncGetImageInformation { get { return _ncGetImageInformation; } }
        public ncCompressImageDelegate ncCompressImage { get { return _ncCompressImage; } }
        public ncDetectBlankPageDelegate ncDetectBlankPage { get { return _ncDetectBlankPage; } }
        public ncCreateNCImageFacadeObjDelegate ncCreateNCImageFacadeObj { get { return _ncCreateNCImageFacadeObj; } }
        public ncDisposeNCImageFacadeObjDelegate ncDisposeNCImageFacadeObj { get { return _ncDisposeNCImageFacadeObj; } }

        /// <summary>
        /// base.SetupDelegates runs first, so the base class sets up its own delegates before these
        /// lookups. Each GetFunction call binds one export, named by the string, to the delegate
        /// type given as the type argument.
        /// </summary>
        protected override void SetupDelegates()
        {
            base.SetupDelegates();

            _ncCropImageAuto = GetFunction<ncCropImageAutoDelegate>("ncCropImageAuto");
            _ncCropImageManual = GetFunction<ncCropImageManualDelegate>("ncCropImageManual");
            _ncLoadImageBufferFromFile = GetFunction<ncLoadImageBufferFromFileDelegate>("ncLoadImageBufferFromFile");
            _ncSaveImageBufferToFile = GetFunction<ncSaveImageBufferToFileDelegate>("ncSaveImageBufferToFile");
            _ncRotateAngle = GetFunction<ncRotateAngleDelegate>("ncRotateAngle");
            _ncZoom = GetFunction<ncZoomDelegate>("ncZoom");
            _ncResizeAspectRatioFixed = GetFunction<ncResizeAspectRatioFixedDelegate>("ncResizeAspectRatioFixed");
            _ncAdaptiveBinarize = GetFunction<ncAdaptiveBinarizeDelegate>("ncAdaptiveBinarize");
            _ncManualBinarize = GetFunction<ncManualBinarizeDelegate>("ncManualBinarize");
            _ncEnhanceBackground = GetFunction<ncEnhanceBackgroundDelegate>("ncEnhanceBackground");
            _ncConvertImageBufferFormat = GetFunction<ncConvertImageBufferFormatDelegate>("ncConvertImageBufferFormat");
            _ncValidateImageFormat = GetFunction<ncValidateImageFormatDelegate>("ncValidateImageFormat");
            _ncGetImageFormatFromBuffer = GetFunction<ncGetImageFormatFromBufferDelegate>("ncGetImageFormatFromBuffer");
            _ncGetImageInformation = GetFunction<ncGetImageInformationDelegate>("ncGetImageInformation");
            _ncDetectCompressionFactor = GetFunction<ncDetectCompressionFactorDelegate>("ncDetectCompressionFactor");
            // The lookup name ends in "Buffer", but the delegate is stored in
            // _ncDetectCompressionFactorDelegate.
            _ncDetectCompressionFactorDelegate = GetFunction<ncDetectCompressionFactorBufferDelegate>("ncDetectCompressionFactorBuffer");
            _ncCompressImage = GetFunction<ncCompressImageDelegate>("ncCompressImage");
            _ncDetectBlankPage = GetFunction<ncDetectBlankPageDelegate>("ncDetectBlankPage");
            // The create and dispose exports are looked up last, in the same way as the others.
            _ncCreateNCImageFacadeObj = GetFunction<ncCreateNCImageFacadeObjDelegate>("ncCreateNCImageFacadeObj");
            _ncDisposeNCImageFacadeObj = GetFunction<ncDisposeNCImageFacadeObjDelegate>("ncDisposeNCImageFacadeObj");
        }
    }
}
