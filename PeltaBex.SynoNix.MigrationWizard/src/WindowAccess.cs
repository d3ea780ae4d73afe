using System.Diagnostics;
using System;
using System.Collections.Generic;
using System.Threading;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Interop;

namespace PeltaBex.SynoNix.MigrationWizard
{
    /// <summary>
    /// This helper class supports calls to the API available via the 
    /// <b>User32.dll</b> unmanaged library. By using these methods we
    /// are able to query running processes and determine whether or not 
    /// any prior instance of the target process is currently running. If so,
    /// bring it to the foreground is necessary.
    /// </summary>
    public class WindowAccess
    {
 
        /// <summary>
        /// ShowWindow command value passed to restore a minimized window to its previous size and
        /// position.
        /// </summary>
        private const int SW_RESTORE = 9;

        /// <summary>
        /// Will attempt to switch to the currently running instance is the application
        /// is already running.
        /// </summary>
        public static void SwitchToCurrentInstance(Process appProcess, string appExecutableName)
        {
            // A zero handle means no other instance with a main window was found, so there is
            // nothing to switch to.
            IntPtr mHandle = GetCurrentInstanceWindowHandle(appProcess, appExecutableName);
            if (IntPtr.Zero == mHandle)
                return;

            // A minimized window is restored first, because bringing it to the foreground alone
            // would leave it iconic.
            if ( PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Interop.User32.IsIconic(mHandle) != 0 )
                PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Interop.User32.ShowWindow(mHandle, SW_RESTORE);

            PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Interop.User32.SetForegroundWindow(mHandle);
        }

        /// <summary>
        /// Returns the first instance of given application
        /// </summary>
        /// <param name="appProcess">Current Instance</param>
        /// <param name="appExecutableName">Name of the executable in which the main Window Handle is located</param>
        public static IntPtr GetCurrentInstanceWindowHandle(Process appProcess, string appExecutableName)
        {
            IntPtr mainWindowHandle = IntPtr.Zero;
            // Every process on the machine is scanned, so the cost grows with the number of
            // running processes.
            Process[] processes = Process.GetProcesses();
            foreach (Process p in processes)
            {
                // get all the current named processes that are not current system.
                //    ...all those named the same as this application, contain a 
                // main window handle and NOT the current process we have started
                // in this instance..
                string mainModuleFileName = "";
                // Reading MainModule can throw for processes this one cannot inspect; those keep
                // an empty file name and so never match.
                try
                {
                    if (p.MainModule != null) mainModuleFileName = p.MainModule.FileName;
                }
                catch
                {
                    //cannot get MainModule from a 64bit process                    
                }
                // The current process is skipped so it never finds itself, and processes without a
                // main window are ignored because they cannot be brought forward. The name match
                // is a substring test on the full module path.
                if (p.Id != appProcess.Id &&
                    mainModuleFileName.Contains(appExecutableName) &&
                    p.MainWindowHandle != IntPtr.Zero)
                {
                        // Only the first match is returned, even if several other instances are
                        // running.
                        mainWindowHandle = p.MainWindowHandle;
                        break;
                }
            }
            return mainWindowHandle;
        }

        /// <summary>
        /// Holds each newly created mutex for the life of the process so it is not collected and
        /// released, which would let a second instance start.
        /// </summary>
        private static readonly Dictionary<string, Mutex> ApplicationMutexes = new Dictionary<string, Mutex>();

        /// <summary>
        /// This method serves to provide query logic to determine whether the application is running.
        /// </summary>
        /// <param name="mutexName">Name of system-wide mutex</param>
        /// <param name="productName">Name of product</param>
        /// <returns>TRUE if already running -or- FALSE if no prior instance of application was running.</returns>
        public static bool IsAppRunningAndCreateMutexIfNot(string mutexName, string productName)
        {
            try
            {
                bool createdNew;
                // The mutex is created without initial ownership; createdNew alone tells whether
                // another process already holds a mutex of this name.
                Mutex mutex = new Mutex(false, mutexName, out createdNew);

                // The name check keeps a repeat call in the same process from throwing on a
                // duplicate key.
                if (createdNew && !ApplicationMutexes.ContainsKey(mutexName))
                {
                    ApplicationMutexes.Add(mutexName, mutex);
                }
                // True when the mutex already existed, meaning another instance created it first.
                return createdNew != true;
            }
            catch (ApplicationException ex)
            {
                // Both handled exceptions are rewrapped in a plain Exception so callers receive a
                // readable message, with the cause kept as the inner exception.
                throw new Exception("Access is denied", ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                // Opening a named mutex that another user's process created can be refused, so
                // this message suggests the product may be running under a different account.
                throw new Exception("Unauthorized Access. Please verify " + productName + " is not running as a different user.", ex);
            }
        }
    }
}
