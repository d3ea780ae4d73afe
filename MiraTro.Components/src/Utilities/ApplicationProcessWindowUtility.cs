using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using com.elmeren.utilities.interop;


namespace MiraTro.Components.Utilities
{
    public class ApplicationProcessWindowUtility
    {
        /// <summary>
        /// Win32 ShowWindow command that restores a minimized window to its previous size and
        /// position.
        /// </summary>
        private const int SW_RESTORE = 9;
        private const string NR_REGISTERPROCESS_NAME = "NRRegister.exe";

        // Create a static EventWaitHandle used by ApplicationMDIForm and MainWizardForm to shed light 
        // on the state of the UI.
        // The long process of opening the database is not over if the state of this EventWaitHandle is 
        // not signaled.
        public static EventWaitHandle MdiVisibleWaitHandle = null;
        public static String s_EVENTWAITHANDLE_MDIVISIBLED = "NR_MDIVISIBLED";
  
        
        /// <summary>
        /// Returns the main window of the first other process whose module path contains
        /// appExecutableName or NRRegister.exe, or IntPtr.Zero if none has a main window. Matching
        /// is a substring test on the full path.
        /// </summary>
        public static IntPtr GetCurrentInstanceWindowHandle(Process appProcess, string appExecutableName)
        {
            IntPtr hWnd = IntPtr.Zero;
            Process[] processes = Process.GetProcesses();

            foreach (Process process in processes)
            {
                string processPath = "";
                try
                {
                    // Reading MainModule throws for processes this one cannot inspect; their path
                    // stays empty so they never match.
                    processPath = process.MainModule.FileName;
                }
                catch (Exception)
                {
                    //Handle list only processes with main module
                }
                if (process.Id != appProcess.Id)
                {
                    if (processPath.Contains(NR_REGISTERPROCESS_NAME) || processPath.Contains(appExecutableName))
                    {
                        if (process.MainWindowHandle != IntPtr.Zero)
                        {
                            hWnd = process.MainWindowHandle;
                            break;
                        }
                    }
                }
            }

            return hWnd;
        }

        public static void SwitchToCurrentInstance(Process appProcess, string appExecutableName)
        {
            IntPtr hWnd = GetCurrentInstanceWindowHandle(appProcess, appExecutableName);
            
            if (hWnd != IntPtr.Zero)
            {
                //Only restore if window was minimized
                if (User32.IsIconic(hWnd) != 0)
                {
                    User32.ShowWindow(hWnd, SW_RESTORE);
                }
                User32.SetForegroundWindow(hWnd);
            }
        }

        // This method causes a Windows application to come to the foreground. It is similar to the SwitchToThisWindow.
        // There isn't a clean way to do this in C# .NET
        public static void BringApplicationToFront(Process process)
        {
            User32.SetForegroundWindow(process.MainWindowHandle);
        }

        public static void BringMeToFront(System.Windows.Forms.Form form)
        {
            User32.SetForegroundWindow(form.Handle);
        }

        /// <summary>
        /// This method, when called, will create a Mutex that is indicated by the name 
        /// passed into it, and determine if an application has the mutex.
        /// 
        /// If Mutex is null, the appliction is not running
        /// If Mutex is not null, the appliction is running.
        /// 
        /// Note that if the function is inconclusive with regard to 
        /// whether or not another instance is running, a running state is assumed.  
        /// </summary>
        /// <param name="mutexName"></param>
        /// <returns></returns>
        public static bool IsAppRunningAndCreateMutexIfNot(string mutexName, string productName, ref bool runningForOtherUser)
        {
            try
            {
                bool createdNew;
                // createdNew is false when a mutex of that name already exists.
                // UnauthorizedAccessException means it exists under another user's security, and
                // that is reported as running.
                Mutex mutex = new Mutex(false, mutexName, out createdNew);
                if (createdNew && !applicationMutexes.ContainsKey(mutexName))
                {
                    // Kept in the dictionary so the named mutex stays alive until CloseAllMutexes;
                    // the key check avoids an ArgumentException on a repeat call.
                    applicationMutexes.Add(mutexName, mutex);
                }
                return !createdNew;
            }
            catch (UnauthorizedAccessException)
            {
                runningForOtherUser = true;
                return true;
            }
        }

        /// <summary>
        /// check whether there is just another instance is already running, bcos of the
        /// opened Mutex. 
        /// </summary>
        /// <param name="mutexName"></param>
        /// <returns></returns>
        public static bool IsAppRunning(string mutexName, ref bool runningForOtherUser)
        {
            try
            {
                // This only probes; the returned handle is not kept. Any failure other than access
                // denial, including a missing mutex, counts as not running.
                Mutex.OpenExisting(mutexName);
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                runningForOtherUser = true;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// A list of mutex objects to close when the application exits.
        /// </summary>
        private static Dictionary<string, Mutex> applicationMutexes = new Dictionary<string, Mutex>();

        public static void CloseAllMutexes()
        {
            // Close errors are ignored so one bad handle does not stop the rest; the dictionary
            // itself is not cleared.
            foreach (KeyValuePair<string, Mutex> mutexPair in applicationMutexes)
            {
                try
                {
                    mutexPair.Value.Close();
                }
                catch (Exception) { } //unable to close this mutex
            }
        }
    }
}
