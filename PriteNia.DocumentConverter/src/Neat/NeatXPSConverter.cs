using PriteNia.DocumentConverter.Neat;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using static PriteNia.Common.NeatInteropWrapper;

namespace PriteNia.DocumentConverter.Neat
{
    /// <summary>
    /// NeatXPSConverter class, implements the INeatXPSConverter interface and derives from NeatDocumentConverter abstract base class.
    /// </summary>
    public class NeatXPSConverter : NeatDocumentConverter, INeatXPSConverter
    {
        private INeatDocument m_activeDoc;
        private bool m_imageProcessing;
        private bool m_autoRotate;

        /// <summary>
        ///  Gets or sets whether image processing is enabled.  The default value is true.
        /// </summary>
        public bool ImageProcessing
        {
            get { return m_imageProcessing; }
            set { m_imageProcessing = value; }
        }
        /// <summary>
        ///  Gets or sets whether auto rotate is enabled.  The default value is true.
        /// </summary>
        public bool AutoRotate
        {
            get { return m_autoRotate; }
            set { m_autoRotate = value; }
        }

        /// <summary>
        /// NeatXPSConverter constructor.  The constructor sets the ImageProcessing property to true and the AutoRotate property to true.
        /// </summary>
        public NeatXPSConverter()
            : this(true, true)
        {
        }
        private IntPtr m_interopObj = IntPtr.Zero;
        /// <summary>
        /// NeatXPSConverter constructor.  The constructor sets the ImageProcessing and AutoRotate properties explicitly.
        /// </summary>
        /// <param name="imageProcessing">Enables image processing</param>
        /// <param name="autoRotate">Enables auto rotate</param>
        public NeatXPSConverter(bool imageProcessing, bool autoRotate)
        {
            m_imageProcessing = imageProcessing;
            m_autoRotate = autoRotate;
            // The delegate is kept in a field so it stays reachable for the converter's lifetime
            // while native code may call back through it during conversion.
            m_callback = __Callback;

            // create unmanaged Interop object
            NeatInteropError nRet = DocumentConverterInterop.Instance.ncCreateDocumentConverter(ref m_interopObj);
            DocumentConverterInterop.Instance.HandleInteropError(nRet);
        }

        /// <summary>
        /// GetPageLimit virtual base method.  This method retrieves the maximum number of pages that can be converted.
        /// </summary>
        protected override int GetPageLimit()
        {
            uint pageLimit = 0;
            NeatInteropError nRet = DocumentConverterInterop.Instance.ncConverterGetPageLimit(m_interopObj, out pageLimit);
            DocumentConverterInterop.Instance.HandleInteropError(nRet);
            return (int)pageLimit;
        }

        private static readonly object m_lockObj = new object();
        /// <summary>
        /// Convert method.  This method converts the specified document to a file of the desired format.
        /// </summary>
        /// <param name="document">An INeatDocument instance.</param>
        /// <param name="fileName">The full path to the target converted file</param>
        public override void Convert(INeatDocument document, String fileName)
        {
            // The lock is static, so conversions are serialized across all converter instances,
            // not just this one.
            lock (m_lockObj)
            {
                // This must be set before the native call, because the progress callback reports
                // pages against this document.
                m_activeDoc = document;

                // Get the path for each page in the expanded document.
                System.Collections.Generic.List<string> sourceFiles = new System.Collections.Generic.List<string>();
                foreach (INeatDocumentPage page in document.Pages)
                {
                    // FileInfo resolves relative paths against the current directory, e.g.
                    // "p1.tif" with current directory C:\scan becomes C:\scan\p1.tif.
                    sourceFiles.Add(new System.IO.FileInfo(page.FilePath).FullName);
                }

                // A document with exactly PageLimit pages is accepted. The check runs before any
                // native work starts.
                if (sourceFiles.Count > PageLimit)
                {
                    throw new InvalidOperationException("The number of pages in the document exceeds the Page Limit.");
                }

                NCConverterOutputFormat outputFormat = NCConverterOutputFormat.XPS;
                // Page paths are passed in the order of document.Pages, which sets the page order
                // in the output.
                NeatInteropError nRet = DocumentConverterInterop.Instance.ncProcessConversion(m_interopObj,
                    sourceFiles.ToArray(), (uint)sourceFiles.Count, document.DocumentType, fileName,
                    outputFormat, ImageProcessing, AutoRotate, m_callback);

                DocumentConverterInterop.Instance.HandleInteropError(nRet);
            }

        }
        private StatusCallbackDelegate m_callback;

        /// <summary>
        /// Only the completed count is forwarded; total and code are ignored.
        /// </summary>
        private void __Callback(int complete, int total, int code)
        {
            NotifyPageConverted(m_activeDoc, complete);
        }

        /// <summary>
        /// Dispose public method.  This method cleans up any resources used by the NeatXPSConverter.
        /// </summary>
        public override void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Dispose private method.  This method cleans up any resources used by the NeatXPSConverter.
        /// </summary>
        private void Dispose(bool bDisposing)
        {
            // Cleanup allocations in the SDK
            if (m_interopObj != IntPtr.Zero)
            {
                DocumentConverterInterop.Instance.ncDisposeDocumentConverter(m_interopObj);
                // Zeroing the handle makes repeated Dispose calls, and a later finalizer run, do
                // nothing.
                m_interopObj = IntPtr.Zero;

                // Force garbage collection
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

            if (bDisposing)
            {
                // The finalizer is suppressed only on explicit disposal.
                GC.SuppressFinalize(this);
            }
        }
        /// <summary>
        /// NeatXPSConverter finalizer.
        /// </summary>
        ~NeatXPSConverter()
        {
            // This releases the native converter if Dispose was never called.
            Dispose(false);
        }
    }
}
