/*
 * Loads a native converter library through one shared instance and binds its exported functions to
 * typed delegates that callers invoke directly. The static constructor builds the instance. The
 * Instance getter calls the inherited Load with the library file name. SetupDelegates looks each
 * export up by name with GetFunction. The delegate properties just return those bound fields, so
 * they stay null until SetupDelegates has run.
 */
using PriteNia.Common;
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace PriteNia.DocumentConverter
{
    internal class DocumentConverterInterop : NeatInteropWrapper
    {
        private const string FrameworkDLL = @"Neat.DocumentConverter.C.dll";
        /// <summary>
        /// Assigned once by the static constructor, which the CLR runs before first use of the
        /// type, so no lock guards it.
        /// </summary>
        private static readonly DocumentConverterInterop m_instance;
        /// <summary>
        /// Each delegate field is null until SetupDelegates binds it, so invoking a property's
        /// result earlier throws NullReferenceException.
        /// </summary>
        private ncProcessConversionDelegate _ncProcessConversion = null;
        private ncConvertPDFToImageDelegate _ncConvertPDFToImage = null;
        private ncConverterGetPageLimitDelegate _ncConverterGetPageLimit = null;
        private ncCreateDocumentConverterDelegate m_createDocConverter = null;
        private ncDisposeDocumentConverterDelegate m_disposeDocConverter = null;
        #region Framework Delegates
        /// <summary>
        /// Strings are passed as UTF-16 pointers, PasswordProtected comes back as a one-byte bool,
        /// and handle and num are written by native code.
        /// </summary>
        public delegate NeatInteropError ncConvertPDFToImageDelegate(IntPtr pObject,
            [MarshalAs(UnmanagedType.LPWStr)] string input_pdf_file,
            [MarshalAs(UnmanagedType.LPWStr)] string outImgFilePath,
            out IntPtr handle,
            out Int32 num,
            [MarshalAs(UnmanagedType.U1)] out bool PasswordProtected,
            StatusCallbackDelegate callback);

        public delegate NeatInteropError ncConverterGetPageLimitDelegate(IntPtr pObject, out UInt32 page_limit);

        /// <summary>
        /// The new object's address comes back through the ref argument, because the return value
        /// carries the error code.
        /// </summary>
        public delegate NeatInteropError ncCreateDocumentConverterDelegate(ref IntPtr docConverter);

        public delegate void ncDisposeDocumentConverterDelegate(IntPtr docConverter);

        /// <summary>
        /// input_files goes as an array of UTF-16 string pointers whose length travels separately
        /// in file_count (three paths, file_count 3). The two bools without attributes use the
        /// default 4-byte BOOL marshalling.
        /// </summary>
        public delegate NeatInteropError ncProcessConversionDelegate(IntPtr pObject,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr)] string[] input_files,
            UInt32 file_count,
            NeatDocumentType doc_type,
            [MarshalAs(UnmanagedType.LPWStr)] string output_file,
            NCConverterOutputFormat output_format,
            bool img_processing,
            bool auto_rotation,
            StatusCallbackDelegate callback);
        #endregion

        static DocumentConverterInterop() {
            m_instance = new DocumentConverterInterop();
            
        }

        private DocumentConverterInterop() : base() { }

        public static DocumentConverterInterop Instance
        {
            get
            {
                // Load is called on every access, not only the first, so handling of repeat loads
                // rests with the base class.
                m_instance.Load(FrameworkDLL);
                return m_instance;
            }
        }

        public ncCreateDocumentConverterDelegate ncCreateDocumentConverter
        {
            get { return m_createDocConverter; }
        }

        public ncDisposeDocumentConverterDelegate ncDisposeDocumentConverter
        {
            get { return m_disposeDocConverter; }
        }

        public ncProcessConversionDelegate ncProcessConversion
        {
            get { return _ncProcessConversion; }
        }

        public ncConvertPDFToImageDelegate ncConvertPDFToImage
        {
            get { return _ncConvertPDFToImage; }
        }

        public ncConverterGetPageLimitDelegate ncConverterGetPageLimit
        {
            get { return _ncConverterGetPageLimit; }
        }

        protected override void SetupDelegates()
        {
            base.SetupDelegates();

            m_createDocConverter = GetFunction<ncCreateDocumentConverterDelegate>("ncCreateDocumentConverter");
            m_disposeDocConverter = GetFunction<ncDisposeDocumentConverterDelegate>("ncDisposeDocumentConverter");
            _ncProcessConversion = GetFunction<ncProcessConversionDelegate>("ncProcessConversion");
            _ncConvertPDFToImage = GetFunction<ncConvertPDFToImageDelegate>("ncConvertPDFToImage");
            _ncConverterGetPageLimit = GetFunction<ncConverterGetPageLimitDelegate>("ncConverterGetPageLimit");
        }
    }
}
