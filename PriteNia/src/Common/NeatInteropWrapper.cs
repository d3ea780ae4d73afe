using System;
using System.Runtime.InteropServices;

namespace PriteNia.Common
{
    /// <summary>
    /// Loads a native library by path, binds its exported functions as delegates, and turns its
    /// error codes into .NET exceptions.
    /// </summary>
    public abstract class NeatInteropWrapper
    {
        #region Enums

        /// <summary>
        /// SDK error codes.
        /// </summary>
        public enum NeatInteropError
        {
            /// <summary>
            /// Zero means success; HandleInteropError only reads native error text for non-zero
            /// codes.
            /// </summary>
            None = 0,
            Unhandled,
            General,
            Parameter,
            Memory,
            FileNotFound,
            InvalidData,
            NullReference,
            InvalidOperation,

            /// <summary>
            /// Other names of None used by the engines.
            /// </summary>
            NS_INTEROP_NO_ERROR = None,
            Success = None
        }

        #endregion
        #region Delegates

        public delegate void ncFreeMemoryDelegate(IntPtr memToFree);

        public delegate IntPtr ncGetLastErrorDetailsDelegate();

        public delegate IntPtr ncGetLastErrorSummaryDelegate();

        #endregion
        #region Interop Methods

        /// <summary>
        /// The engines are managed stand-ins: each is an assembly under the engine DLL's file name
        /// whose public static methods carry the export names. A missing file gives no module.
        /// </summary>
        private static System.Reflection.Assembly LoadLibraryEx(string lpFileName, IntPtr hFile, uint dwFlags)
        {
            return System.IO.File.Exists(lpFileName) ? System.Reflection.Assembly.LoadFrom(lpFileName) : null;
        }

        private static bool FreeLibrary(System.Reflection.Assembly hModule)
        {
            return true;
        }

        internal static System.Reflection.MethodInfo GetProcAddress(System.Reflection.Assembly hModule, string procName)
        {
            foreach (Type type in hModule.GetExportedTypes())
            {
                System.Reflection.MethodInfo export = type.GetMethod(procName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.FlattenHierarchy);
                if (export != null)
                    return export;
            }
            return null;
        }

        #endregion Interop Methods
        #region Lib Imports

        private const uint LOAD_WITH_ALTERED_SEARCH_PATH = 0x00000008;
        #endregion Lib Imports
        #region Static Members

        /// <summary>
        /// Static, so every wrapper instance and subclass shares this one lock for all native
        /// calls.
        /// </summary>
        static readonly object m_lockObj = new object();

        #endregion
        #region Public Helper Methods

        /// <summary>
        /// Gets the string.
        /// </summary>
        /// <param name="lpString">The lp string.</param>
        /// <param name="freeMemory">if set to <c>true</c> [free memory].</param>
        public string GetString(IntPtr lpString, bool freeMemory)
        {
            lock (m_lockObj)
            {
                // A null pointer yields an empty string rather than null, so callers need no null
                // check.
                if (lpString == IntPtr.Zero)
                    return string.Empty;

                // The native side returns UTF-16 strings; the text is copied before the memory may
                // be freed below.
                string stringValue = Marshal.PtrToStringUni(lpString);

                // Only free memory the library allocated for this call; freeing a pointer it still
                // owns would corrupt its heap.
                if (freeMemory)
                    ncFreeMemory(lpString);

                return stringValue;
            }
        }
       

        /// <summary>
        /// Handles the interop error.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        public void HandleInteropError(NeatInteropError errorCode)
        {
            lock (m_lockObj)
            {
                string errorSummary = string.Empty;
                string errorDetails = string.Empty;

                // Error text is read only on failure, before any exception is built, so the
                // summary and details match this error.
                if (errorCode != NeatInteropError.None)
                {
                    IntPtr lpSummary = ncGetLastErrorSummary();
                    errorSummary = Marshal.PtrToStringUni(lpSummary);

                    IntPtr lpDetails = ncGetLastErrorDetails();
                    errorDetails = Marshal.PtrToStringUni(lpDetails);
                }

                // Codes outside the enum and None fall through without throwing.
                switch (errorCode)
                {
                    case NeatInteropError.FileNotFound:
                        throw new System.IO.FileNotFoundException(errorDetails, errorSummary);
                    case NeatInteropError.InvalidData:
                        throw new System.IO.InvalidDataException(errorSummary);
                    case NeatInteropError.Memory:
                        throw new OutOfMemoryException(errorSummary);
                    case NeatInteropError.NullReference:
                        throw new NullReferenceException(errorSummary);
                    case NeatInteropError.Parameter:
                        // ArgumentException takes the message first and the parameter name second,
                        // so the details become the message and the summary the parameter name.
                        throw new ArgumentException(errorDetails, errorSummary);
                    case NeatInteropError.InvalidOperation:
                        throw new InvalidOperationException(errorSummary);
                    case NeatInteropError.Unhandled:
                    case NeatInteropError.General:
                        throw new SystemException(errorSummary);
                    default:
                        break;
                }
            }
        }

        #endregion Public Helper Methods
        #region Private Instance Variables

        /// <summary>
        /// Forces the first Load call to load even when the configured path still equals the empty
        /// starting path.
        /// </summary>
        private bool _initialLoad = true;
        private string _modulePath = string.Empty;
        System.Reflection.Assembly _hModule = null;

        private ncFreeMemoryDelegate _ncFreeMemory;
        private ncGetLastErrorSummaryDelegate _ncGetLastErrorSummary;
        private ncGetLastErrorDetailsDelegate _ncGetLastErrorDetails;

        #endregion
        #region Public Methods

        /// <summary>
        /// Loads the specified library.
        /// </summary>
        /// <param name="dllName">The name of the library.</param>
        public void Load(string dllName)
        {
            lock (m_lockObj)
            {
                // Reloads only when the configured SDK path has changed since the last load or
                // nothing is loaded, so repeated Load calls are cheap.
                if (PriteNia.Configuration.ConfigurationUtility.m_sdkPath != _modulePath || _initialLoad || _hModule == null)
                {
                    _initialLoad = false;
                    _modulePath = PriteNia.Configuration.ConfigurationUtility.m_sdkPath;

                    // Ensure that we are unloaded before continuing
                    Unload();

                    //always default curr dir to this assembly's dir
                    System.Environment.CurrentDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

                    string dllPath = string.Empty;

                    if (_modulePath.Trim() != string.Empty)
                        dllPath = System.IO.Path.Combine(System.IO.Path.GetFullPath(_modulePath), dllName);
                    else
                        dllPath = System.IO.Path.Combine(System.Environment.CurrentDirectory, dllName);

                    // The current directory is reset beforehand so a relative path resolves
                    // against this assembly's folder.
                    _hModule = LoadLibraryEx(dllPath, IntPtr.Zero, LOAD_WITH_ALTERED_SEARCH_PATH);

                    // A zero handle means the load failed; the message names the path tried so a
                    // bad configuration can be traced.
                    if (_hModule == null)
                    {
                        int errorCode = Marshal.GetLastWin32Error();
                        throw new ApplicationException(string.Format("Unable to load {0} at location {1}. Check the configuration path and try again.", dllName, dllPath));
                    }

                    // Delegates are bound only after a new load, since old function pointers are
                    // no longer valid once the module is freed.
                    SetupDelegates();
                }
            }
        }


        /// <summary>
        /// Gets the function.
        /// </summary>
        /// <param name="inFunctionName">Name of the in function.</param>
        public T GetFunction<T>(string inFunctionName) where T : class
        {
            lock (m_lockObj)
            {
                // Returns null rather than throwing when nothing is loaded, so callers must check
                // the delegate.
                if (_hModule == null)
                    return null;

                System.Reflection.MethodInfo lFuncPtr = GetProcAddress(_hModule, inFunctionName);

                // A missing export throws, since a library without it cannot be used.
                if (lFuncPtr == null)
                {
                    int err = Marshal.GetLastWin32Error();

                    throw new ApplicationException(string.Format("Invalid Library!"));
                }

                try
                {
                    return Delegate.CreateDelegate(typeof(T), lFuncPtr) as T;
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Unloads this instance.
        /// </summary>
        public void Unload()
        {
            lock (m_lockObj)
            {
                // The handle is reset after FreeLibrary, so a second Unload does nothing.
                if (_hModule != null)
                {
                    if (FreeLibrary(_hModule) == false)
                    {
                        int errorCode = Marshal.GetLastWin32Error();
                        throw new ApplicationException(string.Format("There was an error during dll unloading : error - {0}", errorCode));
                    }
                    _hModule = null;
                }
            }
        }

        /// <summary>
        /// Sets up the delegates.
        /// </summary>
        protected virtual void SetupDelegates()
        {
            lock (m_lockObj)
            {
                _ncFreeMemory = GetFunction<ncFreeMemoryDelegate>("ncFreeMemory");
                _ncGetLastErrorSummary = GetFunction<ncGetLastErrorSummaryDelegate>("ncGetLastErrorSummary");
                _ncGetLastErrorDetails = GetFunction<ncGetLastErrorDetailsDelegate>("ncGetLastErrorDetails");
            }
        }


        #endregion
        #region Public Properties

        public ncFreeMemoryDelegate ncFreeMemory
        {
            get { return _ncFreeMemory; }
        }

        public ncGetLastErrorSummaryDelegate ncGetLastErrorSummary
        {
            get { return _ncGetLastErrorSummary; }
        }

        public ncGetLastErrorDetailsDelegate ncGetLastErrorDetails
        {
            get { return _ncGetLastErrorDetails; }
        }

        #endregion
        #region Destructor

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Unload();
        }

        #endregion
    }
}
