/*
 * Wraps one native OCR object, whose handle the constructor creates and Dispose or the finalizer
 * releases. Each image input is turned into a byte array and handed to the native recognizer or
 * rotation detector while holding a static lock. Recognition copies the native output buffer and
 * JSON text into managed memory and frees the buffer. It then reads a native array of fixed-size
 * character records into the shared page builder, which assembles the returned page.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using PriteNia.Common;
using PriteNia.Imaging;
using PriteNia.Imaging.Neat;
using PriteNia.OCR;

namespace PriteNia.OCR.Neat
{
    /// <summary>
    /// OCR engine that recognizes text through the native recognition library.
    /// </summary>
    public class NeatOCREngine : OCREngine, INeatOCREngine
    {
        /// <summary>
        /// Static, so one lock serializes native calls from every engine instance in the process,
        /// not just this one; it also keeps the shared PageBuilder from being reset by a second
        /// Recognize call mid-build.
        /// </summary>
        private static readonly object m_lockObj = new object();

        #region Member Variables

        private INeatOCREngineSettings m_settings;

        #endregion


        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public NeatOCREngine() : this(new NeatOCREngineSettings()) { }

        #endregion

        #region Member Variables

        /// <summary>
        /// Native handle filled in by ncCreateNeatOCR and passed to every native call; Dispose sets
        /// it back to zero so later releases are skipped.
        /// </summary>
        private IntPtr m_interopObj = IntPtr.Zero;

        #endregion

        /// <summary>
        /// Constructor with a parameter to set the OCR engine settings.
        /// </summary>
        /// <param name="settings">The OCR engine settings to be used</param>
        public NeatOCREngine(INeatOCREngineSettings settings) : base(new NeatOCREnginePageBuilder())
        {
            // Settings is assigned before the native object is created, so a null settings
            // argument throws before any native handle exists.
            Settings = settings;
            NeatInteropWrapper.NeatInteropError interopError = OCREngineInterop.Instance.ncCreateNeatOCR(ref m_interopObj);
            OCREngineInterop.Instance.HandleInteropError(interopError);
        }


        #region Object Instance Methods

        /// <summary>
        /// Gets or sets the OCR engine settings.
        /// </summary>
        /// <remarks>
        /// Do not set null.
        /// </remarks>
        public INeatOCREngineSettings Settings
        {
            get { return m_settings; }
            set
            {
                // Recognize reads Settings.AutoRotation without a null check, so this setter is
                // what keeps m_settings non-null.
                if (value == null)
                {
                    throw new NullReferenceException();
                }

                m_settings = value;
            }
        }

        public INeatOCREngineRotation GetImageRotation(INeatImage image)
        {
            if(image == null)
            {
                throw new NullReferenceException("Image data cannot be null.");
            }

            // Delegates to the byte overload, which rejects a null ImageData with the same
            // exception.
            return GetImageRotation(image.ImageData);
        }

        public INeatOCREngineRotation GetImageRotation(byte[] image)
        {
            if (image == null)
            {
                throw new NullReferenceException("Image data cannot be null.");
            }
            ImageRotation orientation;
            int confidence;

            lock (m_lockObj)
            {
                orientation = ImageRotation.Rotate0;
                confidence = 0;
                // The native call overwrites orientation and confidence through the out
                // parameters; the result wraps them together.
                NeatInteropWrapper.NeatInteropError interopError = OCREngineInterop.Instance.ncGetRotationInfoNeatOCR(m_interopObj, image, image.Length, out orientation, out confidence);
                OCREngineInterop.Instance.HandleInteropError(interopError);
                return new NeatOCREngineRotation(orientation, confidence);
            }
        }

        public IOCREnginePage Recognize(INeatImage image)
        {
            if(image == null)
            {
                throw new ArgumentNullException("image");
            }

            return Recognize(image.ImageData);
        }

        /// <summary>
        /// See <see cref="IOCREngineBase{TPageBuilder, TPage, TCharacterList, TCharacter}.Recognize(System.Drawing.Image)"/>.
        /// </summary>
        public override IOCREnginePage Recognize(Image image)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            // Only BMP, JPEG, PNG and TIFF pass, compared by RawFormat GUID; a GIF, or a Bitmap
            // built in memory whose RawFormat is MemoryBmp, is rejected here.
            if (image.RawFormat.Guid != ImageFormat.Bmp.Guid &&
                image.RawFormat.Guid != ImageFormat.Jpeg.Guid &&
                image.RawFormat.Guid != ImageFormat.Png.Guid &&
                image.RawFormat.Guid != ImageFormat.Tiff.Guid)
            {
                throw new InvalidDataException("The provided data is an unsupported image format.");
            }
            using (MemoryStream memStream = new MemoryStream())
            {
                // Re-encodes the image in its own format so the byte overload receives encoded
                // file bytes rather than a GDI+ object.
                image.Save(memStream, image.RawFormat);
                return Recognize(memStream.ToArray());
            }
        }

        /// <summary>
        /// See <see cref="OCREngine.Recognize(byte[])"/>.
        /// </summary>
        public override IOCREnginePage Recognize(byte[] image)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            byte[] imageBytes = null;
            IntPtr sJsonStruct = IntPtr.Zero;
            IntPtr pOutputBuffer = IntPtr.Zero;
            int pOutputBufferSize = 0;
            IntPtr pxyArray = IntPtr.Zero;
            int nxyCount = 0;

            lock (m_lockObj)
            {
                // Returns three native results: an output buffer with its size, a pointer to the
                // JSON text, and an array of character records with its count.
                NeatInteropWrapper.NeatInteropError interopError = OCREngineInterop.Instance.ncRecognizeNeatOCR(m_interopObj, image, image.Length, Settings.AutoRotation, out pOutputBuffer, out pOutputBufferSize, out sJsonStruct, out pxyArray, out nxyCount);
                OCREngineInterop.Instance.HandleInteropError(interopError);

                // Tells the GC about the unmanaged buffer for as long as it is held; the matching
                // RemoveMemoryPressure in the finally block uses the same size, so they stay
                // balanced.
                GC.AddMemoryPressure(pOutputBufferSize);
                bool outOfMemExceptionThrown = false;

                string jsonStruct;
                // The JSON text is converted to a managed string before the buffer copy, so an
                // out-of-memory failure during the copy happens after this step.
                jsonStruct = OCREngineInterop.Instance.GetString(sJsonStruct, true);

                try
                {
                    // The copy can fail on a large buffer; the catch only sets a flag, so
                    // ncFreeMemory always runs before a fresh OutOfMemoryException is thrown from
                    // the finally block.
                    imageBytes = new byte[pOutputBufferSize];
                    Marshal.Copy(pOutputBuffer, imageBytes, 0, pOutputBufferSize);
                }
                catch (OutOfMemoryException)
                {
                    //Rethrow out of memory exceptions after we release the memory allocated in the native layer.
                    outOfMemExceptionThrown = true;
                }
                finally
                {
                    //Always release native buffer if it was allocated.
                    OCREngineInterop.Instance.ncFreeMemory(pOutputBuffer);
                    GC.RemoveMemoryPressure(pOutputBufferSize);
                    if (outOfMemExceptionThrown)
                    {
                        imageBytes = null;
                        throw new OutOfMemoryException();
                    }
                }

                //Passing numCharInfo calculated in native layer to PageBuilder to create OCR Page.
                IOCREnginePageBuilder pageBuilder = PageBuilder;
                // The builder comes from a property shared by all calls on this engine, so it must
                // be cleared before each page's data is loaded.
                pageBuilder.Reset();
                pageBuilder.SetPageData(jsonStruct, imageBytes);

                IntPtr ptrCharInfo = pxyArray;
                // Each record is six consecutive 32-bit ints, read in the order type, left, top,
                // right and bottom, then the Unicode value, so the pointer moves 24 bytes per
                // record. For example, left 10, top 20, right 18 and bottom 35 become
                // Rectangle(10, 20, 8, 15).
                for (int i = 0; i < nxyCount; i++)
                {
                    int nType = Marshal.ReadInt32(ptrCharInfo);
                    ptrCharInfo += Marshal.SizeOf(typeof(int));
                    int left = Marshal.ReadInt32(ptrCharInfo);
                    ptrCharInfo += Marshal.SizeOf(typeof(int));
                    int top = Marshal.ReadInt32(ptrCharInfo);
                    ptrCharInfo += Marshal.SizeOf(typeof(int));
                    int right = Marshal.ReadInt32(ptrCharInfo);
                    ptrCharInfo += Marshal.SizeOf(typeof(int));
                    int bottom = Marshal.ReadInt32(ptrCharInfo);
                    ptrCharInfo += Marshal.SizeOf(typeof(int));
                    int unicode = Marshal.ReadInt32(ptrCharInfo);
                    ptrCharInfo += Marshal.SizeOf(typeof(int));

                    // The cast to char keeps only the low 16 bits of the Unicode value, so code
                    // points above 0xFFFF do not come through intact.
                    pageBuilder.AddCharacter((char)unicode, (CharacterType)nType, new Rectangle(left, top, right - left, bottom - top));
                }

                // The record array is released only after every record has been read, since the
                // loop reads directly from native memory.
                OCREngineInterop.Instance.ncFreeMemory(pxyArray);
                return pageBuilder.BuildPage();
            }
        }

        #endregion


        #region IDisposable Methods

        /// <summary>
        /// See <see cref="OCREngine.Dispose"/>.
        /// 
        /// </summary>
        public override void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Actual Dispose logic goes here.
        /// 
        /// </summary>
        /// <param name="bDisposing">true if explicitly disposing</param>
        private void Dispose(bool bDisposing)
        {

            // The zero check plus the reset below make repeated Dispose calls, or Dispose followed
            // by the finalizer, release the handle only once.
            if (m_interopObj != IntPtr.Zero)
            {
                OCREngineInterop.Instance.ncDisposeNeatOCR(m_interopObj);
                m_interopObj = IntPtr.Zero;

                GC.Collect(); // cause garbage collection
                GC.WaitForPendingFinalizers(); // the finalizer will run now if not run yet.
            }

            //Tell the GC not to finalize, since this object is already disposed.
            if (bDisposing)
            {
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Dispose but if not called do it from destructor.
        /// </summary>
        ~NeatOCREngine()
        {
            // When Dispose was never called, the native handle is released here.
            Dispose(false);
        }

        #endregion
    }
}
