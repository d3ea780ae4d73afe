/*
 * Implements IUser32Facade by forwarding each call to the static User32 imports, so callers can
 * depend on an interface rather than on the static P/Invoke methods.
 */
using System;

namespace com.elmeren.utilities.interop
{
    public class User32Facade:IUser32Facade
    {
        public IntPtr GetDC(Int32 hwnd) {
          return User32.GetDC(hwnd); 
        }
        public Int32 ReleaseDC(int hwnd, IntPtr hdc) {
          return User32.ReleaseDC(hwnd, hdc); 
        }
        public IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam) {
          return User32.SendMessage(hWnd, msg, wParam, lParam); 
        }
        public int RegisterWindowMessage(string sMessageName)
        {
            return User32.RegisterWindowMessage(sMessageName);
        }

        /// <summary>
        /// Unlike the other members, failures here surface as a Win32Exception thrown by
        /// User32.PostMessage.
        /// </summary>
        public void PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam)
        {
            User32.PostMessage(hWnd, Msg, wParam, lParam); 
        }


    }
}
