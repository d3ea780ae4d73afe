using System;
using System.Text;
using MiraTro.Components.Branding;
using System.IO;
using MiraTro.Components.Utilities;
using DevExpress.XtraBars;
using System.Windows.Forms;
using com.elmeren.utilities.interop;
using com.elmeren.utilities.import;
using PeltaBex.SynoNix.SDK.Interop;

namespace com.elmeren.utilities
{
    /// <summary>
    /// A <see cref="WindowsShellFileHandler"/> examines the command line arguments for the application and 
    /// imports them as content.
    /// </summary>
    internal sealed class WindowsShellFileHandler
    {
        /// <summary>
        /// Both the sending and the receiving instance register this same string, so
        /// RegisterWindowMessage gives them the same message id in both processes.
        /// </summary>
        private const string sGUID_MESSAGE_ID = "{194CE809-3198-4c9b-A39A-5E2F6E3D671F}";

        private readonly IUser32Facade _user32Facade;
        /// <summary>
        /// Stays -1 only if the constructor's registration is skipped. Every instance replaces it
        /// with the registered id.
        /// </summary>
        private readonly Int32 iWindowsMessageId = -1;

        /// <summary>
        /// Instantiates a Windows shell file handler.
        /// </summary>
        public WindowsShellFileHandler(IUser32Facade user32Facade)
        {
            _user32Facade = user32Facade;
            iWindowsMessageId = _user32Facade.RegisterWindowMessage(sGUID_MESSAGE_ID);
        }

        /// <summary>
        /// Imports a file.
        /// </summary>
        /// <param name="sFullPathName">The file path</param>
        public void ImportFile(String sFullPathName)
        {
            if (sFullPathName != null)
            {
                ImportManager.ImportDocuments(sFullPathName);
            }
        }

        private String GetFileName(Int32 iFileID)
        {
            // The file name carries only the numeric id. The receiver can rebuild the path from
            // the message's lParam alone, with no string passed across processes.
            return Path.Combine(ccNameFactory.PROGRAM_TEMP_FOLDER, "FileName" + iFileID);
        }

        private Int32 GenerateFileID()
        {
            // The sender's process id is the first candidate because it is unique among running
            // processes. A random id is tried only when a file with that name is still present.
            return System.Diagnostics.Process.GetCurrentProcess().Id;
        }

        private Int32 GenerateRandomFileID()
        {
            Random oRandom = new Random();
            return oRandom.Next();
        }

        /// <summary>
        /// Sends a message via PInvoke.
        /// </summary>
        /// <param name="asArgs">Strings that belong in the message</param>
        public void SendMessage(String[] asArgs)
        {
            if (asArgs == null || asArgs.Length == 0)
                return;

            Int32 iPart2 = GenerateFileID();
            string sFile2 = GetFileName(iPart2);

            // This keeps retrying until it finds a free name, so an older pending file is never
            // overwritten. The loop does not end while names keep colliding.
            while (File.Exists(sFile2))
            {
                iPart2 = GenerateRandomFileID();
                sFile2 = GetFileName(iPart2);
            }

            StringBuilder sb_ = new StringBuilder();
            foreach (string sArg_ in asArgs)
            {
                // Null and empty arguments are dropped. Each argument becomes one line, so the
                // receiver reads one path per line.
                if (sArg_ != null && sArg_.Length > 0)
                    sb_.AppendLine(sArg_);
            }

            // The file must be fully written before the message is posted, because the receiver
            // opens it as soon as the message arrives.
            File.WriteAllText(sFile2, sb_.ToString());
            
            // Only the id travels in lParam. A path could not be passed by pointer between
            // processes.
            IntPtr lParam = new IntPtr(iPart2);
            ApplicationProcessWindowUtility.MdiVisibleWaitHandle = new System.Threading.EventWaitHandle(false, System.Threading.EventResetMode.ManualReset, ApplicationProcessWindowUtility.s_EVENTWAITHANDLE_MDIVISIBLED);
            // Blocks until the running instance signals that its MDI window is visible. If that
            // named event is never set, this call waits forever.
            ApplicationProcessWindowUtility.MdiVisibleWaitHandle.WaitOne();
            IntPtr hWnd = ApplicationProcessWindowUtility.GetCurrentInstanceWindowHandle(System.Diagnostics.Process.GetCurrentProcess(), Application.ProductName + ".exe");

            // PostMessage returns without waiting for the receiver. Import and deletion of the
            // file happen later, on the running instance's message loop.
            _user32Facade.PostMessage(hWnd, (UInt32)iWindowsMessageId, IntPtr.Zero, lParam);
        }

        /// <summary>
        /// Determines whether a message is like the message that this class creates.
        /// </summary>
        /// <param name="oMessage">A message</param>
        /// <returns>True if the message was likely created by this class; false if it is otherwise.</returns>
        public bool IsImportFileMessage(ref Message oMessage)
        {
            if (oMessage.Msg == iWindowsMessageId)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Handles an import file message by verifying their validity and sending it to import.
        /// </summary>
        /// <param name="oMessage"></param>
        public void HandleFileImportMessage(ref Message oMessage)
        {
            // Reverses SendMessage: lParam holds the file id, and that id gives the file path.
            Int32 iPart = (Int32)oMessage.LParam;
            String sFileName = GetFileName(iPart);
            
            try
            {
                using (StreamReader sr = new StreamReader(sFileName))
                {
                    String line;
                    // Read and ImportFile until the end of the file is reached.
                    while ((line = sr.ReadLine()) != null)
                    {
                        ImportFile(line);
                    }
                }
            }
            finally
            {
                // The file is deleted even when reading or importing throws, so a failed batch is
                // not picked up again. Any lines not yet imported are lost.
                File.Delete(sFileName);
            }
        }
    }
}
