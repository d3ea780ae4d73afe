/*
 * Gives process-wide access to a native receipt library. Instance creates the wrapper once under a
 * lock and calls Load on every access. SetupDelegates binds three native exports to typed
 * delegates, which are exposed through read-only properties. A handler pointer from
 * ncCreateSpecialReceiptHandler is the first argument of both ncHandleSpecialReceipt and
 * ncDisposeSpecialReceiptHandler. Each call reports its outcome as a NeatInteropError.
 */
using System;
using System.Runtime.InteropServices;
using PriteNia.Common;

namespace PriteNia.DocumentEngines.Receipt.Neat
{
    /// <summary>
    /// Process-wide wrapper around the receipt library, which recognises receipts that need
    /// special handling. Reached through Instance, which also makes sure the library is loaded.
    /// </summary>
    internal class ReceiptInterop : NeatInteropWrapper
    {
        /// <summary>
        /// The file name passed to Load on each access to Instance.
        /// </summary>
        private const string FrameworkReceiptDll = "Neat.Receipt.C.dll";

        /// <summary>
        /// Every read of this field happens inside the lock below, so the lock, and not volatile,
        /// is what keeps creation to a single instance.
        /// </summary>
        private static volatile ReceiptInterop _instance;
        private static object _syncRoot = new object();

        public static ReceiptInterop Instance
        {
            get
            {
                // Creation and Load share the lock, so two threads never construct or load at the
                // same time.
                lock (_syncRoot)
                {
                    if (_instance == null)
                        _instance = new ReceiptInterop();

                    // Runs on every access, not only the first, and inside the lock, so callers
                    // never get the instance before Load has been called.
                    _instance.Load(FrameworkReceiptDll);
                    return _instance;
                }
            }
        }

        #region Delegates

        /// <summary>
        /// Returns an error code; the new native handler comes back through the out parameter.
        /// </summary>
        public delegate NeatInteropError ncCreateSpecialReceiptHandlerDelegate(out IntPtr handler);

        /// <summary>
        /// Takes a handler previously returned by ncCreateSpecialReceiptHandler.
        /// </summary>
        public delegate void ncDisposeSpecialReceiptHandlerDelegate(IntPtr handler);

        /// <summary>
        /// bSuccess tells whether the receipt was recognised; the cleaned image, if any, comes back
        /// in native memory that the caller frees with ncFreeMemory.
        /// </summary>
        public delegate NeatInteropError ncHandleSpecialReceiptDelegate(IntPtr handler,
            [MarshalAs(UnmanagedType.LPArray)] byte[] inImg, int inImgLen,
            out IntPtr outImg, out int outImgLen, [MarshalAs(UnmanagedType.U1)] out bool bSuccess);

        #endregion

        #region Properties

        private ncCreateSpecialReceiptHandlerDelegate _ncCreateSpecialReceiptHandler;
        public ncCreateSpecialReceiptHandlerDelegate ncCreateSpecialReceiptHandler
        {
            get { return _ncCreateSpecialReceiptHandler; }
        }

        private ncDisposeSpecialReceiptHandlerDelegate _ncDisposeSpecialReceiptHandler;
        public ncDisposeSpecialReceiptHandlerDelegate ncDisposeSpecialReceiptHandler
        {
            get { return _ncDisposeSpecialReceiptHandler; }
        }

        private ncHandleSpecialReceiptDelegate _ncHandleSpecialReceipt;
        public ncHandleSpecialReceiptDelegate ncHandleSpecialReceipt
        {
            get { return _ncHandleSpecialReceipt; }
        }

        #endregion

        protected override void SetupDelegates()
        {
            // The base call runs first, so whatever the base binds is set up before the receipt
            // exports are bound.
            base.SetupDelegates();

            // GetFunction looks up each export by this exact string, so the names must match the
            // library's exports character for character.
            _ncCreateSpecialReceiptHandler = GetFunction<ncCreateSpecialReceiptHandlerDelegate>("ncCreateSpecialReceiptHandler");
            _ncDisposeSpecialReceiptHandler = GetFunction<ncDisposeSpecialReceiptHandlerDelegate>("ncDisposeSpecialReceiptHandler");
            _ncHandleSpecialReceipt = GetFunction<ncHandleSpecialReceiptDelegate>("ncHandleSpecialReceipt");
        }
    }
}
