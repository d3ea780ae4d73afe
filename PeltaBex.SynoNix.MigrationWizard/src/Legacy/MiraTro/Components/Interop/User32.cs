using System;
using System.Runtime.InteropServices;

namespace PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Interop
{
	/// <summary>
	/// A static class to define p/invoke methods for calling the underlying operating system.
	/// </summary>
	public static class User32
	{
		/// <summary>
		/// Non-zero when the window is minimized.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern int IsIconic(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

		[DllImport("user32.dll")]
		public static extern int SetForegroundWindow(IntPtr hWnd);
	}
}
