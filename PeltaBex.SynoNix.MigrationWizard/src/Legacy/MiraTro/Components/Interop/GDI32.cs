using System;
using System.Runtime.InteropServices;

namespace PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Interop
{
    /// <summary>
    /// A static class to define p/invoke methods for calling the underlying operating system.
    /// </summary>
    public static class GDI32
    {
        /// <summary>
        /// The return value tells whether the block copy between device contexts succeeded.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);
    }

}
