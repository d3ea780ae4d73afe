/*
 * Turns the exports of a native imaging library into typed delegates and hands them out through
 * one shared object. Callers reach that object through Instance, which creates it once under a
 * lock and passes the library name to Load on every access. SetupDelegates overrides a base hook:
 * it looks up each export by name with GetFunction and stores it in a private field, which a
 * read-only property exposes. Most delegates take an IntPtr pObject first, then an input image as
 * a byte array plus its length. They report a NeatInteropError and give produced images back as a
 * native pointer plus a length in out parameters.
 */
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System;
using System.Security;
using PriteNia.Common;
using PriteNia.Configuration;
using PriteNia.Identification;
using PriteNia.Imaging;

namespace PriteNia.DocumentEngines.Neat.GeneralDocument
{
    /// <summary>
    /// Holds one delegate per native export and shares a single instance across the process through
    /// the static Instance property.
    /// </summary>
    internal class ImagingInterop : NeatInteropWrapper
    {
        /// <summary>
        /// Volatile, so a write by one thread is seen by the others. Every read and write shown
        /// here already happens inside the lock on _syncRoot.
        /// </summary>
        private static volatile ImagingInterop _instance = null;
        /// <summary>
        /// File name handed to Load; the library is found under this name, and no path is given.
        /// </summary>
        private const string FrameworkImagingDll = "Neat.Imaging.C.dll";

        public static ImagingInterop Instance
        {
            get
            {
                // The lock makes the null check and the creation one step, so two threads that
                // arrive together cannot each build their own instance.
                lock (_syncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new ImagingInterop();
                    }
                    // This runs on every access, not only when the instance is first created. Each
                    // caller therefore goes through Load with the same library name before it gets
                    // the instance back.
                    _instance.Load(FrameworkImagingDll);
                    return _instance;
                }
            }
        }

        /// <summary>
        /// Static lock object shared by all threads using Instance. Static initializers run before
        /// any static member is first used, so it exists before the first lock.
        /// </summary>
        private static object _syncRoot = new Object();

        #region NCIMAGING APIs

        #region Delegates

        /// <summary>
        /// SizeParamIndex = 2 ties the byte array to the Int32 at zero-based position 2, its
        /// length. The cropped image comes back as a native pointer and a byte count rather than a
        /// managed array.
        /// </summary>
        public delegate NeatInteropError ncCropImageAutoDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] pInImg, Int32 nInImgLen, out IntPtr pCropImg, out Int32 ncropLen);
        private ncCropImageAutoDelegate _ncCropImageAuto;
        public ncCropImageAutoDelegate ncCropImageAuto { get { return _ncCropImageAuto; } }

        /// <summary>
        /// Same shape as the automatic crop, with the four edge coordinates passed in between the
        /// input length and the outputs.
        /// </summary>
        public delegate NeatInteropError ncCropImageManualDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] pInImg, Int32 nInImgLen, Int32 left, Int32 top, Int32 right, Int32 bottom, out IntPtr pCropImg, out Int32 ncropLen);
        private ncCropImageManualDelegate _ncCropImageManual;
        public ncCropImageManualDelegate ncCropImageManual { get { return _ncCropImageManual; } }

        /// <summary>
        /// LPStr marshals the file name as a null-terminated ANSI string. The loaded image arrives
        /// as a native pointer and a length, not a managed array.
        /// </summary>
        public delegate NeatInteropError ncLoadImageBufferFromFileDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPStr)] [In] string inImgFileName, out IntPtr pInImg, out Int32 nInImgLen);
        private ncLoadImageBufferFromFileDelegate _ncLoadImageBufferFromFile;
        public ncLoadImageBufferFromFileDelegate ncLoadImageBufferFromFile { get { return _ncLoadImageBufferFromFile; } }

        /// <summary>
        /// Takes an image buffer and writes it to the named file in the NeatImageFormat given. No
        /// image buffer is returned, only the error code.
        /// </summary>
        public delegate NeatInteropError ncSaveImageBufferToFileDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] pInImg, Int32 nInImgLen, NeatImageFormat outImgFormat, [MarshalAs(UnmanagedType.LPStr)] [In] string outImgFileName);
        private ncSaveImageBufferToFileDelegate _ncSaveImageBufferToFile;
        public ncSaveImageBufferToFileDelegate ncSaveImageBufferToFile { get { return _ncSaveImageBufferToFile; } }

        /// <summary>
        /// The angle is a double passed by value; the rotated image and its length come back
        /// through the two out parameters.
        /// </summary>
        public delegate NeatInteropError ncRotateAngleDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] inImg, Int32 nInImg, double inRotationAngle, out IntPtr rotatedImg, out Int32 nRotatedImg);
        private ncRotateAngleDelegate _ncRotateAngle;
        public ncRotateAngleDelegate ncRotateAngle { get { return _ncRotateAngle; } }

        public delegate NeatInteropError ncZoomDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] pInImg, Int32 nInImgLen, double zoomFactor, out IntPtr pCropImg, out Int32 ncropLen);
        private ncZoomDelegate _ncZoom;
        public ncZoomDelegate ncZoom { get { return _ncZoom; } }

        /// <summary>
        /// Takes a target width and height as Int32 values and, like the other transforms, returns
        /// the new image through a pointer and a length.
        /// </summary>
        public delegate NeatInteropError ncResizeAspectRatioFixedDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] pInImg, Int32 nInImgLen, Int32 inNewWidth, Int32 inNewHeight, out IntPtr pCropImg, out Int32 ncropLen);
        private ncResizeAspectRatioFixedDelegate _ncResizeAspectRatioFixed;
        public ncResizeAspectRatioFixedDelegate ncResizeAspectRatioFixed { get { return _ncResizeAspectRatioFixed; } }

        public delegate NeatInteropError ncAdaptiveBinarizeDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] pInImg, Int32 nInImgLen, out IntPtr pCropImg, out Int32 ncropLen);
        private ncAdaptiveBinarizeDelegate _ncAdaptiveBinarize;
        public ncAdaptiveBinarizeDelegate ncAdaptiveBinarize { get { return _ncAdaptiveBinarize; } }

        /// <summary>
        /// Differs from adaptive binarizing only by the Int32 contrast percentage passed before the
        /// outputs.
        /// </summary>
        public delegate NeatInteropError ncManualBinarizeDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] pInImg, Int32 nInImgLen, Int32 inContrastPercentage, out IntPtr pCropImg, out Int32 ncropLen);
        private ncManualBinarizeDelegate _ncManualBinarize;
        public ncManualBinarizeDelegate ncManualBinarize { get { return _ncManualBinarize; } }

        public delegate NeatInteropError ncEnhanceBackgroundDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] pInImg, Int32 nInImgLen, out IntPtr pContrastAdjustImg, out Int32 ncontrastadjustLen);
        private ncEnhanceBackgroundDelegate _ncEnhanceBackground;
        public ncEnhanceBackgroundDelegate ncEnhanceBackground { get { return _ncEnhanceBackground; } }

        /// <summary>
        /// Converts an in-memory image to the requested NeatImageFormat and returns the new bytes
        /// through a pointer and a length.
        /// </summary>
        public delegate NeatInteropError ncConvertImageBufferFormatDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] pInImg, Int32 nInImgLen, NeatImageFormat outImgFormat, out IntPtr pCropImg, out Int32 ncropLen);
        private ncConvertImageBufferFormatDelegate _ncConvertImageBufferFormat;
        public ncConvertImageBufferFormatDelegate ncConvertImageBufferFormat { get { return _ncConvertImageBufferFormat; } }

        /// <summary>
        /// UnmanagedType.U1 marshals the bool as a single byte, not the four-byte Win32 BOOL. That
        /// size must match the native signature, or the flag is read wrongly.
        /// </summary>
        public delegate NeatInteropError ncValidateImageFormatDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPStr)] [In] string inImgFileName, [MarshalAs(UnmanagedType.U1)] out bool bValid, out NeatImageFormat outImgFormat);
        private ncValidateImageFormatDelegate _ncValidateImageFormat;
        public ncValidateImageFormatDelegate ncValidateImageFormat { get { return _ncValidateImageFormat; } }

        public delegate NeatInteropError ncGetImageFormatFromBufferDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] pInImg, Int32 nInImgLen, out NeatImageFormat outImgFormat);
        private ncGetImageFormatFromBufferDelegate _ncGetImageFormatFromBuffer;
        public ncGetImageFormatFromBufferDelegate ncGetImageFormatFromBuffer { get { return _ncGetImageFormatFromBuffer; } }

        public delegate NeatInteropError ncDetectCompressionFactorBufferDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] inImg, Int32 inImgLength, out Int32 outCompressionFactor);
        /// <summary>
        /// Field backing the ncDetectCompressionFactorBuffer property; SetupDelegates binds it to
        /// the ncDetectCompressionFactorBuffer export.
        /// </summary>
        private ncDetectCompressionFactorBufferDelegate _ncDetectCompressionFactorDelegate;
        public ncDetectCompressionFactorBufferDelegate ncDetectCompressionFactorBuffer { get { return _ncDetectCompressionFactorDelegate; } }

        /// <summary>
        /// File-name variant of compression detection; the factor is returned as an Int32 out
        /// value.
        /// </summary>
        public delegate NeatInteropError ncDetectCompressionFactorDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPStr)] [In] string inImgFileName, out Int32 outCompressionFactor);
        private ncDetectCompressionFactorDelegate _ncDetectCompressionFactor;
        public ncDetectCompressionFactorDelegate ncDetectCompressionFactor { get { return _ncDetectCompressionFactor; } }

        /// <summary>
        /// Returns width, height, horizontal and vertical resolution, and bit depth as five Int32
        /// out values, read from an in-memory image.
        /// </summary>
        public delegate NeatInteropError ncGetImageInformationDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] inImg, Int32 inImgLength, out Int32 outWidth, out Int32 outHeight, out Int32 outHRes, out Int32 outVRes, out Int32 outBitDepth);
        private ncGetImageInformationDelegate _ncGetImageInformation;
        public ncGetImageInformationDelegate ncGetImageInformation { get { return _ncGetImageInformation; } }

        public delegate NeatInteropError ncCompressImageDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] pInImg, Int32 nInImgLen, Int32 outCompressedImgBufferQuality, out IntPtr pCropImg, out Int32 ncropLen);
        private ncCompressImageDelegate _ncCompressImage;
        public ncCompressImageDelegate ncCompressImage { get { return _ncCompressImage; } }

        /// <summary>
        /// The blank-page flag uses the same single-byte bool marshalling as the format validation
        /// call.
        /// </summary>
        public delegate NeatInteropError ncDetectBlankPageDelegate(IntPtr pObject, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] pInImg, Int32 nInImgLen, [MarshalAs(UnmanagedType.U1)] out bool bIsBlankPage);
        private ncDetectBlankPageDelegate _ncDetectBlankPage;
        public ncDetectBlankPageDelegate ncDetectBlankPage { get { return _ncDetectBlankPage; } }

        /// <summary>
        /// Takes the pointer by out, so the native side can write a new value into the caller's
        /// variable. Unlike the other calls, it returns no error code.
        /// </summary>
        public delegate void ncDisposeNCImageFacadeObjDelegate(out IntPtr pObject);
        private ncDisposeNCImageFacadeObjDelegate _ncDisposeNCImageFacadeObj;
        public ncDisposeNCImageFacadeObjDelegate ncDisposeNCImageFacadeObj { get { return _ncDisposeNCImageFacadeObj; } }

        /// <summary>
        /// The only delegate that returns an IntPtr. Every other delegate except dispose takes an
        /// IntPtr pObject as its first argument.
        /// </summary>
        public delegate IntPtr ncCreateNCImageFacadeObjDelegate();
        private ncCreateNCImageFacadeObjDelegate _ncCreateNCImageFacadeObj;
        public ncCreateNCImageFacadeObjDelegate ncCreateNCImageFacadeObj { get { return _ncCreateNCImageFacadeObj; } }


        #endregion

        /// <summary>
        /// Fills every private delegate field from the loaded library. Until this runs, each public
        /// property returns null.
        /// </summary>
        protected override void SetupDelegates()
        {
            // Base delegates are bound first, before this class looks up its own exports.
            base.SetupDelegates();

            // The string given to GetFunction must match the exported symbol name exactly. The
            // delegate type argument sets the signature the export is called with.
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
            // The buffer variant is stored in _ncDetectCompressionFactorDelegate, the field read
            // by the ncDetectCompressionFactorBuffer property.
            _ncDetectCompressionFactorDelegate = GetFunction<ncDetectCompressionFactorBufferDelegate>("ncDetectCompressionFactorBuffer");
            _ncCompressImage = GetFunction<ncCompressImageDelegate>("ncCompressImage");

            _ncDetectBlankPage = GetFunction<ncDetectBlankPageDelegate>("ncDetectBlankPage");

            // Create and dispose are bound last, after every image operation.
            _ncCreateNCImageFacadeObj = GetFunction<ncCreateNCImageFacadeObjDelegate>("ncCreateNCImageFacadeObj");
            _ncDisposeNCImageFacadeObj = GetFunction<ncDisposeNCImageFacadeObjDelegate>("ncDisposeNCImageFacadeObj");
        }
        #endregion
    }
}
