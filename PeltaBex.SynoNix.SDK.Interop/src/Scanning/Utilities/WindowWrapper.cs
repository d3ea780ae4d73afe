/*
 * Wraps a raw window handle as an IWin32Window for Windows Forms calls that take one.
 */
using System;
using System.Windows.Forms;

namespace PeltaBex.SynoNix.SDK.Interop.Scanning.Utilities
{
	public class WindowWrapper : IWin32Window
	{
		private IntPtr _hwnd;
		
		public WindowWrapper(IntPtr handle)
		{
			_hwnd = handle;
		}

		public IntPtr Handle
		{
			get { return _hwnd; }
		}
	}

}
