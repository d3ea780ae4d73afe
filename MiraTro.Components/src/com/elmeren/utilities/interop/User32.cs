/*
 * Declares P/Invoke entry points into user32 for device contexts, window messages, the clipboard,
 * the system menu and window state. Almost all of them are bare imports returning the raw Win32
 * result. PostMessage is the exception: it wraps a private import and turns a false return into a
 * Win32Exception carrying the last error code.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace com.elmeren.utilities.interop
{
    public class User32
    {

        /// <summary>
        /// MF_BYPOSITION tells RemoveMenu to treat nPosition as a zero-based item index rather than
        /// a command ID.
        /// </summary>
        public const Int32 MF_BYPOSITION = 0x00000400;
        public const int MF_DISABLED = 0x00000002;

        /// <summary>
        /// Win32 expects each DC obtained from GetDC to be returned through ReleaseDC with the same
        /// window handle.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetDC")]
        public extern static IntPtr GetDC(int hwnd);

        [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
        public extern static int ReleaseDC(int hwnd, IntPtr hdc);

        [DllImport("user32", CharSet = CharSet.Auto)]
        public extern static IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public extern static uint MessageBeep(int uType);

        /// <summary>
        /// Win32 clipboard use follows the order OpenClipboard, EmptyClipboard, SetClipboardData,
        /// CloseClipboard.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public extern static bool OpenClipboard(IntPtr h);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public extern static bool EmptyClipboard();

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public extern static bool SetClipboardData(int type, IntPtr h);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public extern static bool CloseClipboard();

        [DllImport("user32.dll", EntryPoint = "RemoveMenu")]
        public extern static IntPtr RemoveMenu(IntPtr hMenu, int nPosition,int wFlags);

        [DllImport("user32.dll", EntryPoint = "GetSystemMenu")]
        public extern static IntPtr GetSystemMenu(Int32 hWnd, bool bRevert);

        [DllImport("user32.dll", EntryPoint = "GetMenuItemCount")]
        public extern static IntPtr GetMenuItemCount(Int32 hMenu);

        [DllImport("user32.dll", EntryPoint = "DrawMenuBar")]
        public extern static IntPtr DrawMenuBar(Int32 hwnd);

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        public extern static Int32 ShowWindow(IntPtr hWnd, Int32 nCmdShow);

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        public extern static Int32 SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "IsIconic")]
        public extern static Int32 IsIconic(IntPtr hWnd);

        /// <summary>
        /// Win32 returns the same message ID for the same name in every process, which lets
        /// separate processes agree on a custom message.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public extern static int RegisterWindowMessage(string sMessageName);


        /// <summary>
        /// SetLastError = true is required so that Marshal.GetLastWin32Error in PostMessage reads
        /// this call's error code.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "PostMessage", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool PostMessageUser32(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        public static void PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam)
        {
            if (!PostMessageUser32(hWnd, Msg, wParam, lParam)) 
            {
                // Read immediately after the failed call, before any other interop can overwrite
                // the last error.
                int LastError = Marshal.GetLastWin32Error();
                throw new Win32Exception(LastError);
            }
        }
    }
}
