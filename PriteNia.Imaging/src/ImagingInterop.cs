/*
 * Exposes the exported functions of a native imaging library as typed managed delegates behind one
 * shared, lazily built instance. Each access to Instance creates the object once under a lock and
 * passes the library file name to the inherited Load on every call. SetupDelegates then binds each
 * private field to a native export by its name string, and the public properties hand those fields
 * out unchanged. Most delegates take a native handle first, of the same IntPtr shape that
 * ncCreateNCImageFacadeObj returns and ncDisposeNCImageFacadeObj takes back, so callers create
 * that handle, pass it to the imaging calls, then dispose it. Image results come back as a native
 * pointer plus a byte count rather than as a managed array.
 */
using System;
using System.Runtime.InteropServices;

namespace PriteNia.Imaging
{
    /// <summary>
    /// Internal, so only this assembly reaches these bindings; Load, GetFunction and the base
    /// SetupDelegates come from the inherited wrapper.
    /// </summary>
    internal class ImagingInterop : Common.NeatInteropWrapper
    {
        #region Singleton Control
        /// <summary>
        /// Volatile so a write of the new instance is visible to other threads, though every read
        /// here already happens inside the lock.
        /// </summary>
        static volatile ImagingInterop _instance = null;
        /// <summary>
        /// Private lock object for Instance; since it is never exposed, no outside code can take
        /// the same lock.
        /// </summary>
        static object _syncRoot = new Object();

        /// <summary>
        /// File name handed to Load; every export name bound in SetupDelegates is looked up against
        /// this library.
        /// </summary>
        const string FrameworkImagingDll = "Neat.Imaging.C.dll";

        public static ImagingInterop Instance
        {
            get
            {
                // The whole getter runs under the lock, so concurrent first callers cannot build
                // two instances, and the Load call below is serialized too.
                lock (_syncRoot)
                {
                    if (_instance == null)
                        _instance = new ImagingInterop();

                    // Runs on every access to Instance, not only after creation, so whatever Load
                    // does with an already loaded library happens again each time.
                    _instance.Load(FrameworkImagingDll);

                    return _instance;
                }
            }
        }

        #endregion

        #region Native Delegates

        /// <summary>
        /// Input image bytes go in as a pointer to the managed array with their count in nInImgLen;
        /// the cropped image comes back in pCropImg with its byte length in ncropLen.
        /// </summary>
        public delegate NeatInteropError ncCropImageAutoDelegate(
            IntPtr pObject,
            [MarshalAs(UnmanagedType.LPArray)] byte[] pInImg,
            Int32 nInImgLen,
            out IntPtr pCropImg,
            out Int32 ncropLen);

        /// <summary>
        /// Null until SetupDelegates assigns it, as are all delegate fields below; each property
        /// getter returns whatever its field holds at that moment.
        /// </summary>
        ncCropImageAutoDelegate _ncCropImageAuto;
        public ncCropImageAutoDelegate ncCropImageAuto
        {
            get
            {
                return _ncCropImageAuto;
            }
        }

        /// <summary>
        /// Same buffer in and out shape as ncCropImageAuto, with the crop rectangle given as four
        /// int edges.
        /// </summary>
        public delegate NeatInteropError ncCropImageManualDelegate(
            IntPtr pObject,
            [MarshalAs(UnmanagedType.LPArray)] byte[] pInImg,
            int nInImgLen,
            int left,
            int top,
            int right,
            int bottom,
            out IntPtr pCropImg,
            out int ncropLen);

        ncCropImageManualDelegate _ncCropImageManual;
        public ncCropImageManualDelegate ncCropImageManual
        {
            get
            {
                return _ncCropImageManual;
            }
        }

        /// <summary>
        /// LPStr marshals the path as a null-terminated ANSI string, so characters outside the
        /// current ANSI code page may not survive the call.
        /// </summary>
        public delegate NeatInteropError ncLoadImageBufferFromFileDelegate(
            IntPtr pObject,
            [MarshalAs(UnmanagedType.LPStr)] string inImgFileName,
            out IntPtr pInImg,
            out Int32 nInImgLen);

        ncLoadImageBufferFromFileDelegate _ncLoadImageBufferFromFile;
        public ncLoadImageBufferFromFileDelegate ncLoadImageBufferFromFile
        {
            get
            {
                return _ncLoadImageBufferFromFile;
            }
        }

        /// <summary>
        /// Has no out parameters, so the NeatInteropError result is the only outcome this call
        /// reports.
        /// </summary>
        public delegate NeatInteropError ncSaveImageBufferToFileDelegate(
            IntPtr pObject,
            [MarshalAs(UnmanagedType.LPArray)] byte[] pInImg,
            int nInImgLen,
            NeatImageFormat outImgFormat,
            [MarshalAs(UnmanagedType.LPStr)] String outImgFileName);

        ncSaveImageBufferToFileDelegate _ncSaveImageBufferToFile;
        public ncSaveImageBufferToFileDelegate ncSaveImageBufferToFile
        {
            get
            {
                return _ncSaveImageBufferToFile;
            }
        }

        /// <summary>
        /// The rotated image is returned through rotatedImg and nRotatedImg instead of in the input
        /// array.
        /// </summary>
        public delegate NeatInteropError ncRotateAngleDelegate(
            IntPtr pObject,
            [MarshalAs(UnmanagedType.LPArray)] byte[] inImg,
            int nInImg,
            double inRotationAngle,
            out IntPtr rotatedImg,
            out int nRotatedImg);

        ncRotateAngleDelegate _ncRotateAngle;
        public ncRotateAngleDelegate ncRotateAngle
        {
            get
            {
                return _ncRotateAngle;
            }
        }

        /// <summary>
        /// Rotation chosen by an ImageRotation value together with an Int32 slope, returning the
        /// result the same way as ncRotateAngle.
        /// </summary>
        public delegate NeatInteropError ncRotateSlopeDelegate(
            IntPtr pObject,
            [MarshalAs(UnmanagedType.LPArray)] byte[] inImg,
            int nInImg,
            ImageRotation rotation,
            Int32 slope,
            out IntPtr rotatedImg,
            out int nRotatedImg);

        /// <summary>
        /// Bound from the "ncRotateSlope" export and exposed through ncRotateSlope.
        /// </summary>
        ncRotateSlopeDelegate m_rotateSlope;
        public ncRotateSlopeDelegate ncRotateSlope
        {
            get
            {
                return m_rotateSlope;
            }
        }

        /// <summary>
        /// The out parameters keep the crop-style names but carry the zoomed image and its byte
        /// length.
        /// </summary>
        public delegate NeatInteropError ncZoomDelegate(
            IntPtr pObject,
            [MarshalAs(UnmanagedType.LPArray)] byte[] pInImg,
            int nInImgLen,
            double zoomFactor,
            out IntPtr pCropImg,
            out int ncropLen);

        ncZoomDelegate _ncZoom;
        public ncZoomDelegate ncZoom
        {
            get
            {
                return _ncZoom;
            }
        }

        public delegate NeatInteropError ncResizeAspectRatioFixedDelegate(
            IntPtr pObject,
            [MarshalAs(UnmanagedType.LPArray)] byte[] pInImg,
            int nInImgLen,
            int inNewWidth,
            int inNewHeight,
            out IntPtr pCropImg,
            out int ncropLen);

        ncResizeAspectRatioFixedDelegate _ncResizeAspectRatioFixed;
        public ncResizeAspectRatioFixedDelegate ncResizeAspectRatioFixed
        {
            get
            {
                return _ncResizeAspectRatioFixed;
            }
        }

        /// <summary>
        /// Takes no tuning argument, unlike ncManualBinarize, which adds a contrast percentage.
        /// </summary>
        public delegate NeatInteropError ncAdaptiveBinarizeDelegate(
            IntPtr pObject,
            [MarshalAs(UnmanagedType.LPArray)] byte[] pInImg,
            int nInImgLen,
            out IntPtr pCropImg,
            out int ncropLen);

        ncAdaptiveBinarizeDelegate _ncAdaptiveBinarize;
        public ncAdaptiveBinarizeDelegate ncAdaptiveBinarize
        {
            get
            {
                return _ncAdaptiveBinarize;
            }
        }

        /// <summary>
        /// inContrastPercentage is passed through as a plain int; no range is checked on the
        /// managed side.
        /// </summary>
        public delegate NeatInteropError ncManualBinarizeDelegate(
            IntPtr pObject,
            [MarshalAs(UnmanagedType.LPArray)] byte[] pInImg,
            int nInImgLen,
            int inContrastPercentage,
            out IntPtr pCropImg,
            out int ncropLen);

        ncManualBinarizeDelegate _ncManualBinarize;
        public ncManualBinarizeDelegate ncManualBinarize
        {
            get
            {
                return _ncManualBinarize;
            }
        }

        public delegate NeatInteropError ncEnhanceBackgroundDelegate(
            IntPtr pObject,
            [MarshalAs(UnmanagedType.LPArray)] byte[] pInImg,
            int nInImgLen,
            out IntPtr pContrastAdjustImg,
            out int ncontrastadjustLen);

        ncEnhanceBackgroundDelegate _ncEnhanceBackground;
        public ncEnhanceBackgroundDelegate ncEnhanceBackground
        {
            get
            {
                return _ncEnhanceBackground;
            }
        }

        /// <summary>
        /// Re-encodes an in-memory image into outImgFormat and returns the result as a buffer,
        /// where ncSaveImageBufferToFile writes to disk instead.
        /// </summary>
        public delegate NeatInteropError ncConvertImageBufferFormatDelegate(
            IntPtr pObject,
            [MarshalAs(UnmanagedType.LPArray)] byte[] pInImg,
            int nInImgLen,
            NeatImageFormat outImgFormat,
            out IntPtr pCropImg,
            out int ncropLen);

        ncConvertImageBufferFormatDelegate _ncConvertImageBufferFormat;
        public ncConvertImageBufferFormatDelegate ncConvertImageBufferFormat
        {
            get
            {
                return _ncConvertImageBufferFormat;
            }
        }

        /// <summary>
        /// U1 marshals bValid as a one-byte bool, so the native side writes a single byte rather
        /// than a four-byte Win32 BOOL.
        /// </summary>
        public delegate NeatInteropError ncValidateImageFormatDelegate(
            IntPtr pObject,
            [MarshalAs(UnmanagedType.LPStr)] string inImgFileName,
            [MarshalAs(UnmanagedType.U1)] out bool bValid,
            out NeatImageFormat outImgFormat);

        ncValidateImageFormatDelegate _ncValidateImageFormat;
        public ncValidateImageFormatDelegate ncValidateImageFormat
        {
            get
            {
                return _ncValidateImageFormat;
            }
        }

        /// <summary>
        /// Buffer counterpart of ncValidateImageFormat, reporting a NeatImageFormat without any
        /// file path.
        /// </summary>
        public delegate NeatInteropError ncGetImageFormatFromBufferDelegate(
            IntPtr pObject,
            [MarshalAs(UnmanagedType.LPArray)] byte[] pInImg,
            int nInImgLen,
            out NeatImageFormat outImgFormat);

        ncGetImageFormatFromBufferDelegate _ncGetImageFormatFromBuffer;
        public ncGetImageFormatFromBufferDelegate ncGetImageFormatFromBuffer
        {
            get
            {
                return _ncGetImageFormatFromBuffer;
            }
        }

        /// <summary>
        /// Five image properties come back in one call through separate out ints; no buffer is
        /// returned, so there is no pointer to read afterward.
        /// </summary>
        public delegate NeatInteropError ncGetImageInformationDelegate(
            IntPtr pObject,
            [MarshalAs(UnmanagedType.LPArray)] byte[] inImg,
            int inImgLength,
            out int outWidth,
            out int outHeight,
            out int outHRes,
            out int outVRes,
            out int outBitDepth);

        ncGetImageInformationDelegate _ncGetImageInformation;
        public ncGetImageInformationDelegate ncGetImageInformation
        {
            get
            {
                return _ncGetImageInformation;
            }
        }

        public delegate NeatInteropError ncDetectCompressionFactorDelegate(
            IntPtr pObject,
            [MarshalAs(UnmanagedType.LPStr)] string inImgFileName,
            out int outCompressionFactor);

        ncDetectCompressionFactorDelegate _ncDetectCompressionFactor;
        public ncDetectCompressionFactorDelegate ncDetectCompressionFactor
        {
            get
            {
                return _ncDetectCompressionFactor;
            }
        }

        /// <summary>
        /// Same query as ncDetectCompressionFactor, but over an in-memory buffer and its length
        /// instead of a path.
        /// </summary>
        public delegate NeatInteropError ncDetectCompressionFactorBufferDelegate(
            IntPtr pObject,
            [MarshalAs(UnmanagedType.LPArray)]
            byte[] inImg,
            int inImgLength,
            out int outCompressionFactor);

        /// <summary>
        /// Holds the buffer variant, bound from the "ncDetectCompressionFactorBuffer" export and
        /// exposed as ncDetectCompressionFactorBuffer.
        /// </summary>
        ncDetectCompressionFactorBufferDelegate _ncDetectCompressionFactorDelegate;
        public ncDetectCompressionFactorBufferDelegate ncDetectCompressionFactorBuffer
        {
            get
            {
                return _ncDetectCompressionFactorDelegate;
            }
        }

        /// <summary>
        /// outCompressedImgBufferQuality is an int input; the compressed image comes back in the
        /// crop-named out parameters.
        /// </summary>
        public delegate NeatInteropError ncCompressImageDelegate(
            IntPtr pObject,
            [MarshalAs(UnmanagedType.LPArray)] byte[] pInImg,
            int nInImgLen,
            int outCompressedImgBufferQuality,
            out IntPtr pCropImg,
            out int ncropLen);

        ncCompressImageDelegate _ncCompressImage;
        public ncCompressImageDelegate ncCompressImage
        {
            get
            {
                return _ncCompressImage;
            }
        }

        /// <summary>
        /// The answer comes back in bIsBlankPage as a one-byte bool, separate from the
        /// NeatInteropError result.
        /// </summary>
        public delegate NeatInteropError ncDetectBlankPageDelegate(
            IntPtr pObject,
            [MarshalAs(UnmanagedType.LPArray)] byte[] pInImg,
            int nInImgLen,
            [MarshalAs(UnmanagedType.U1)]out bool bIsBlankPage);

        ncDetectBlankPageDelegate _ncDetectBlankPage;
        public ncDetectBlankPageDelegate ncDetectBlankPage
        {
            get
            {
                return _ncDetectBlankPage;
            }
        }

        /// <summary>
        /// Takes no arguments and returns an IntPtr of the same type as the pObject every imaging
        /// delegate takes first.
        /// </summary>
        public delegate IntPtr ncCreateNCImageFacadeObjDelegate();
        ncCreateNCImageFacadeObjDelegate _ncCreateNCImageFacadeObj;
        public ncCreateNCImageFacadeObjDelegate ncCreateNCImageFacadeObj
        {
            get
            {
                return _ncCreateNCImageFacadeObj;
            }
        }

        /// <summary>
        /// The handle is passed by out, so the caller's variable holds whatever value the native
        /// side writes back.
        /// </summary>
        public delegate void ncDisposeNCImageFacadeObjDelegate(out IntPtr pObject);
        ncDisposeNCImageFacadeObjDelegate _ncDisposeNCImageFacadeObj;
        public ncDisposeNCImageFacadeObjDelegate ncDisposeNCImageFacadeObj
        {
            get
            {
                return _ncDisposeNCImageFacadeObj;
            }
        }

        /// <summary>
        /// Returns an Int32 directly rather than a NeatInteropError, so this call has no separate
        /// error code to check.
        /// </summary>
        public delegate Int32 ncGetPageNumberDelegate(
             IntPtr pObject,
             [MarshalAs(UnmanagedType.LPStr)] string inFile);
        ncGetPageNumberDelegate _ncGetPageNumber;
        public ncGetPageNumberDelegate ncGetPageNumber
        {
            get
            {
                return _ncGetPageNumber;
            }
        }

        /// <summary>
        /// Takes a page index and a target format along with the path, and returns the image as a
        /// native pointer and length.
        /// </summary>
        public delegate NeatInteropError ncLoadImagePageDelegate(
            IntPtr pObject,
            [MarshalAs(UnmanagedType.LPStr)] string inImgFileName,
            Int32 nPageId,
            NeatImageFormat outImgFormat,
            out IntPtr pInImg,
            out Int32 nInImgLen);
        /// <summary>
        /// Bound from the "ncLoadImagePage" export and exposed as ncLoadImagePage.
        /// </summary>
        ncLoadImagePageDelegate _ncLoagImagePage;
        public ncLoadImagePageDelegate ncLoadImagePage
        {
            get
            {
                return _ncLoagImagePage;
            }
        }

        /// <summary>
        /// ArraySubType LPStr marshals each path in imageFiles as its own ANSI string and passes an
        /// array of those pointers; nImageFiles is the only count sent, so it is expected to match
        /// imageFiles.Length, for example 3 for three input files.
        /// </summary>
        public delegate NeatInteropError ncCreateMultiPageImageDelegate(
            IntPtr pObject,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr)] string[] imageFiles,
            int nImageFiles,
            [MarshalAs(UnmanagedType.LPStr)] string outImageFile);
        ncCreateMultiPageImageDelegate _ncCreateMultiPageImage;
        public ncCreateMultiPageImageDelegate ncCreateMultiPageImage
        {
            get
            {
                return _ncCreateMultiPageImage;
            }
        }

        #endregion

        #region Setup Delegates

        /// <summary>
        /// The string passed to each GetFunction call is the only link between a field and its
        /// native export, so it must match the exported symbol exactly.
        /// </summary>
        protected override void SetupDelegates()
        {
            // Base bindings come first, so anything the inherited wrapper sets up is in place
            // before the imaging functions are resolved.
            base.SetupDelegates();

            _ncCropImageAuto =
                GetFunction<ncCropImageAutoDelegate>("ncCropImageAuto");

            _ncCropImageManual =
                GetFunction<ncCropImageManualDelegate>("ncCropImageManual");

            _ncLoadImageBufferFromFile =
                GetFunction<ncLoadImageBufferFromFileDelegate>("ncLoadImageBufferFromFile");

            _ncSaveImageBufferToFile =
                GetFunction<ncSaveImageBufferToFileDelegate>("ncSaveImageBufferToFile");

            _ncRotateAngle =
                GetFunction<ncRotateAngleDelegate>("ncRotateAngle");

            m_rotateSlope =
                GetFunction<ncRotateSlopeDelegate>("ncRotateSlope");

            _ncZoom =
                GetFunction<ncZoomDelegate>("ncZoom");

            _ncResizeAspectRatioFixed =
                GetFunction<ncResizeAspectRatioFixedDelegate>("ncResizeAspectRatioFixed");

            _ncAdaptiveBinarize =
                GetFunction<ncAdaptiveBinarizeDelegate>("ncAdaptiveBinarize");

            _ncManualBinarize =
                GetFunction<ncManualBinarizeDelegate>("ncManualBinarize");

            _ncEnhanceBackground =
                GetFunction<ncEnhanceBackgroundDelegate>("ncEnhanceBackground");

            _ncConvertImageBufferFormat =
                GetFunction<ncConvertImageBufferFormatDelegate>("ncConvertImageBufferFormat");

            _ncValidateImageFormat =
                GetFunction<ncValidateImageFormatDelegate>("ncValidateImageFormat");

            _ncGetImageFormatFromBuffer =
                GetFunction<ncGetImageFormatFromBufferDelegate>("ncGetImageFormatFromBuffer");

            _ncGetImageInformation =
                GetFunction<ncGetImageInformationDelegate>("ncGetImageInformation");

            _ncDetectCompressionFactor =
                GetFunction<ncDetectCompressionFactorDelegate>("ncDetectCompressionFactor");

            _ncDetectCompressionFactorDelegate =
                GetFunction<ncDetectCompressionFactorBufferDelegate>("ncDetectCompressionFactorBuffer");

            _ncCompressImage =
                GetFunction<ncCompressImageDelegate>("ncCompressImage");

            _ncDetectBlankPage =
                GetFunction<ncDetectBlankPageDelegate>("ncDetectBlankPage");

            // The create and dispose entries are bound like the imaging calls, so a handle can
            // only be obtained after SetupDelegates has run.
            _ncCreateNCImageFacadeObj =
                GetFunction<ncCreateNCImageFacadeObjDelegate>("ncCreateNCImageFacadeObj");


            _ncDisposeNCImageFacadeObj =
                GetFunction<ncDisposeNCImageFacadeObjDelegate>("ncDisposeNCImageFacadeObj");

            _ncGetPageNumber =
                GetFunction<ncGetPageNumberDelegate>("ncGetPageNumber");

            _ncLoagImagePage =
                GetFunction<ncLoadImagePageDelegate>("ncLoadImagePage");

            // Last binding; a new export needs its delegate type, field, property and a
            // GetFunction line here, or its property keeps returning null.
            _ncCreateMultiPageImage =
                GetFunction<ncCreateMultiPageImageDelegate>("ncCreateMultiPageImage");

        }

        #endregion
    }
}
