/*
 * Loads an icon from user32.dll in the system directory through shell32's ExtractIcon, using index
 * 6. It returns null when ExtractIcon gives a zero handle, and otherwise wraps the handle in an
 * Icon.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace PeltaBex.SynoNix.MigrationWizard.Legacy.PeltaBex.NeatWorks.Resources.Icons
{
	internal static class StockIconHelper
	{
		[DllImport(@"shell32.dll")]
		private static extern IntPtr ExtractIcon(IntPtr hInst, string lpszExeFileName, int nIconIndex);

		private static string User32Path = Path.Combine(Environment.SystemDirectory, @"user32.dll");

		private const int SHIELD_ICON_ID = 6;

		internal static Icon GetSystemShieldIcon()
		{
			var icon = ExtractIcon(IntPtr.Zero, User32Path, SHIELD_ICON_ID);
			return (icon == IntPtr.Zero) ? null : Icon.FromHandle(icon);
		}
	}
}
