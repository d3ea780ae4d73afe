using System;
using System.Runtime.InteropServices;

using PriteNia.Common;

namespace PriteNia.Imaging.Neat
{
    /// <summary>
    /// An all encompassing object that handles the conversion of images from
    /// one image format to another.
    /// </summary>
    public class NeatGifImageConverter : IImageConverter, IDisposable
    {
        //===================================================================
        // Fields
        //===================================================================
        /// <summary>
        /// the HANDLE to the undelying C++ Neat SDK object
        /// </summary>
        private IntPtr m_interopObj = IntPtr.Zero;

        //===================================================================
        // Construction
        //===================================================================
        public NeatGifImageConverter()
        {
            // Each instance owns its own native engine object, which stays alive until Dispose or
            // the finalizer releases it.
            m_interopObj = ImagingInterop.Instance.ncCreateNCImageFacadeObj();
        }

        //===================================================================
        // Methods
        //===================================================================
        /// <inheritdoc />
        public bool CanConvert(
            byte[] image,
            NeatImageFormat currentFormat)
        {
            // Only the unknown format is refused. The image bytes are not inspected, so any other
            // declared format goes on to the engine.
            if (currentFormat == NeatImageFormat.Unknown)
            {
                return false;
            }
            return true;
        }

        /// <inheritdoc />
        public byte[] Convert(
            byte[] image,
            NeatImageFormat currentFormat)
        {
            // No copy is made here. The ref overload points this local at a new array, so the
            // caller's reference still points at its own array.
            byte[] copiedImageData = image;
            Convert(ref copiedImageData, currentFormat);

            return copiedImageData;
        }

        //------------------------------------------------------------------
        /// <inheritdoc />
        public void Convert(
            ref byte[] image,
            NeatImageFormat currentFormat)
        {
            if (image == null)
            {
                throw new NullReferenceException("Image data cannot be null.");
            }

            if (!CanConvert(image, currentFormat))
            {
                throw new InvalidOperationException(
                    "Unable to convert from the defined image format.");
            }

            IntPtr outImageBuff = IntPtr.Zero;
            int outImageBuffLen = 0;

            int inImageBuffLen = (image != null) ? image.Length : 0;

            // The output is always GIF. currentFormat only gates the CanConvert check and is not
            // passed to the engine.
            NeatInteropWrapper.NeatInteropError returnedError =
                ImagingInterop.Instance.ncConvertImageBufferFormat(
                    m_interopObj,
                    image,
                    inImageBuffLen,
                    NeatImageFormat.Gif,
                    out outImageBuff,
                    out outImageBuffLen);

            //throw a NeatInteropException or do nothing
            ImagingInterop.Instance.HandleInteropError(returnedError);
            // GC.AddMemoryPressure rejects a length of zero or less, so a successful engine call
            // must report a positive length. The same length is removed again in the finally
            // block.
            GC.AddMemoryPressure(outImageBuffLen);
            bool outOfMemException = false;
            try
            {
                //ok copy out the buffer
                image = new byte[outImageBuffLen];
                Marshal.Copy(outImageBuff, image, 0, outImageBuffLen);
            }
            catch (OutOfMemoryException)
            {
                //cannot have a OutOfmemory inside a finally statement
                outOfMemException = true;
                // Through the ref parameter, the caller's variable is left null when the copy
                // fails.
                image = null; //do not return image obj
            }
            finally
            {
                // The native buffer is freed whether or not the copy succeeded, and only after
                // Marshal.Copy has read it.
                ImagingInterop.Instance.ncFreeMemory(outImageBuff);
                outImageBuff = IntPtr.Zero;

                GC.RemoveMemoryPressure(outImageBuffLen);
                if (outOfMemException)
                {
                    // The exception is held until here so the native buffer is freed and the
                    // pressure removed before it leaves.
                    throw new OutOfMemoryException();
                }
            }
        }

        /// <inheritdoc />
        public void Convert( string[] imageFiles, string outImageFile)
        {
            //do nothing
        }

        //------------------------------------------------------------------
        /// <inheritdoc />
        public void SetCompressionQuality(int desiredQuality)
        {
            // GIF output takes no quality setting, so the value is ignored.
            return;
        }

        //===================================================================
        //IDISPOSE INTERFACE OVERRIDES
        //===================================================================
        public void Dispose()
        {
            Dispose(true);
        }

        //-------------------------------------------------------------------
        private void Dispose(bool bDisposing)
        {
            // The handle is zeroed after release, so a second Dispose does nothing.
            if (m_interopObj != IntPtr.Zero)
            {
                ImagingInterop.Instance.ncDisposeNCImageFacadeObj(
                    out m_interopObj);
                m_interopObj = IntPtr.Zero;
            }

            if (bDisposing)
            {
                // Only the explicit path suppresses finalization. The finalizer passes false.
                GC.SuppressFinalize(this);
            }
        }

        //-------------------------------------------------------------------
        ~NeatGifImageConverter()
        {
            // Releases the native object if Dispose was never called.
            Dispose(false);
        }
    }
}
