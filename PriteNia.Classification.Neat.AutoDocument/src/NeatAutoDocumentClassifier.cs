/*
 * Classifies a document from its text and an optional image in two native steps. When an image is
 * given, it is first processed into an output image and an NCImageInfo. That output and info are
 * then passed with the text to the native classifier. The two lighter overloads both end in the
 * byte-array overload and pass null when there is no image.
 */
namespace PriteNia.Classification.Neat.AutoDocument
{
    using global::PriteNia.Common;
    using global::PriteNia.Imaging.Neat;
    using System;
    using System.Runtime.InteropServices;

    public class NeatAutoDocumentClassifier : DocumentClassifier<INeatAutoDocumentClassifierResult, NeatDocumentType>, INeatAutoDocumentClassifier
    {
        /// <summary>
        /// Because this lock is static, native calls are serialized across every classifier
        /// instance, not just within one object.
        /// </summary>
        private static readonly object m_lockObj = new object();

        public NeatAutoDocumentClassifier()
        {
        }

        public override INeatAutoDocumentClassifierResult Classify(string text)
        {
            return this.Classify(text, (byte[])null);
        }

        public INeatAutoDocumentClassifierResult Classify(string text, INeatImage image)
        {
            if (image != null)
            {
                return this.Classify(text, image.ImageData);
            }

            return this.Classify(text, (byte[])null);
        }

        public override INeatAutoDocumentClassifierResult Classify(string text, byte[] image)
        {
            INeatAutoDocumentClassifierResult result;

            lock (m_lockObj)
            {
                result = new NeatAutoDocumentClassifierResult();
                NeatInteropWrapper.NeatInteropError error = NeatInteropWrapper.NeatInteropError.NS_INTEROP_NO_ERROR;
                AutoDocumentInterop.NCImageInfo imgInfo = new AutoDocumentInterop.NCImageInfo();
                ushort imgOpt = 0;
                byte[] imgBufferOutBuffer = null;
                int imgBufferOutBufferLength = 0;

                // With no image, the classifier receives a null buffer of length 0 and a zeroed
                // imgInfo, so iwDecision is NC_IMAGE_BINARIZATION (0).
                if (image != null)
                {
                    IntPtr cropImgBuffer = IntPtr.Zero;
                    int cropImgBufferLength = 0;
                    IntPtr outImgBuffer = IntPtr.Zero;
                    int outImgBufferLength = 0;

                    error = AutoDocumentInterop.Instance.ncImageProcessingAutoDoc(image, image.Length, out cropImgBuffer, out cropImgBufferLength, out outImgBuffer, out outImgBufferLength, out imgInfo, out imgOpt);
                    AutoDocumentInterop.Instance.HandleInteropError(error);

                    try
                    {
                        // The native output is copied into a managed array so it can still be
                        // passed to the classifier after the native buffers are freed.
                        imgBufferOutBuffer = new byte[outImgBufferLength];
                        imgBufferOutBufferLength = outImgBufferLength;
                        Marshal.Copy(outImgBuffer, imgBufferOutBuffer, 0, imgBufferOutBufferLength);
                    }
                    finally
                    {
                        // Both native buffers are freed here even if allocating or copying throws.
                        // The crop image is never read and is only released.
                        AutoDocumentInterop.Instance.ncFreeMemory(cropImgBuffer);
                        AutoDocumentInterop.Instance.ncFreeMemory(outImgBuffer);
                    }
                }

                // The text is marshaled as an ANSI string in unmanaged memory and freed in the
                // finally block whether classification returns or throws.
                IntPtr ptrText = Marshal.StringToHGlobalAnsi(text);
                try
                {
                    IntPtr className = IntPtr.Zero;
                    int classValue = (int)NeatDocumentType.ND_Invalid;
                    double confidence = 0.0;

                    error = AutoDocumentInterop.Instance.ncClassifyAutoDoc(imgBufferOutBuffer, imgBufferOutBufferLength, ptrText, ref imgInfo, out className, out classValue, out confidence);
                    AutoDocumentInterop.Instance.HandleInteropError(error);
                    // The native class value is cast directly to NeatDocumentType, and the double
                    // confidence is narrowed to float for the result.
                    result.Class = (NeatDocumentType)classValue;
                    result.Name = AutoDocumentInterop.Instance.GetString(className, false);
                    result.Confidence = (float)confidence;
                }
                finally
                {
                    Marshal.FreeHGlobal(ptrText);
                }
            }

            return result;
        }

    }
}
