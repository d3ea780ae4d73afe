using System;
using System.Runtime.InteropServices;

namespace com.elmeren.utilities.interop
{
	public static class GDI32
	{
		/// <summary>
		/// Copies a block of pixels between device contexts; dwRop is the raster operation to
		/// apply.
		/// </summary>
		[DllImport( "gdi32.dll" )]
		public static extern bool BitBlt( IntPtr hdcDest, // handle to destination DC
			int nXDest, // x-coord of destination upper-left corner
			int nYDest, // y-coord of destination upper-left corner
			int nWidth, // width of destination rectangle
			int nHeight, // height of destination rectangle
			IntPtr hdcSrc, // handle to source DC
			int nXSrc, // x-coordinate of source upper-left corner
			int nYSrc, // y-coordinate of source upper-left corner
			int dwRop // raster operation code
		);
	}
}
