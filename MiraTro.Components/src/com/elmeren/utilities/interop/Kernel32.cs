/*
 * Declares P/Invoke entry points into kernel32 for free disk space, drive type, global memory
 * handles, global atoms and short path names. All of them are thin imports except
 * GetShortPathName, which wraps the private import using a 256-character buffer and returns its
 * contents as a string.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace com.elmeren.utilities.interop
{
    public static class Kernel32 
    {
        /// <summary>
        /// Values match the codes returned by the Win32 GetDriveType function.
        /// </summary>
        public enum DriveTypes : uint 
        {
            DRIVE_UNKNOWN = 0,
            DRIVE_NO_ROOT_DIR = 1,
            DRIVE_REMOVABLE = 2,
            DRIVE_FIXED = 3,
            DRIVE_REMOTE = 4,
            DRIVE_CDROM = 5,
            DRIVE_RAMDISK = 6
        }

        /// <summary>
        /// The three ref arguments are filled by the call, and the bool return reports whether it
        /// succeeded.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetDiskFreeSpaceEx")]
        public extern static bool GetDiskFreeSpaceEx(string Path, ref long bytesAvail, ref long bytesOnDisk, ref long freeBytesOnDisk);

        [DllImport("Kernel32.dll", EntryPoint = "GetDriveType")]
        public extern static DriveTypes GetDriveType(string drive);

        [DllImport("kernel32.dll", EntryPoint = "GlobalSize")]
        public extern static int GlobalSize(System.IntPtr nHandle);

        [DllImport("kernel32.dll", EntryPoint = "GlobalFree")]
        public extern static System.IntPtr GlobalFree(System.IntPtr nHandle);

        [DllImport("kernel32.dll", EntryPoint = "GlobalAddAtom")]
        public extern static ushort GlobalAddAtom(System.IntPtr Name);

        [DllImport("kernel32.dll", EntryPoint = "GlobalDeleteAtom")]
        public extern static ushort GlobalDeleteAtom(ushort atom);

        /// <summary>
        /// Under Win32 rules the pointer from GlobalLock stays valid only until the matching
        /// GlobalUnlock.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GlobalLock")]
        public extern static System.IntPtr GlobalLock(System.IntPtr hMem);

        [DllImport("kernel32.dll", EntryPoint = "GlobalUnlock")]
        public extern static bool GlobalUnlock(System.IntPtr hMem);

        /// <summary>
        /// CharSet.Auto together with LPTStr marshals the strings using the platform's native
        /// character width.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetShortPathName", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint GetShortPathNameKernel32([MarshalAs(UnmanagedType.LPTStr)]
           string lpszLongPath,
           [Out, MarshalAs(UnmanagedType.LPTStr)]
           StringBuilder lpszShortPath,
           uint cchBuffer);

        /// <summary>
        /// Function accepts any path and returns the short path
        /// </summary>
        public static string GetShortPathName(string sLongName)
        {
            // The buffer capacity, 256 characters, is passed as the buffer length.
            StringBuilder bufShortPath = new StringBuilder(256);
            uint intReturn = (uint)bufShortPath.Capacity;

            // The return value (the length written or needed) is ignored, so the result is
            // whatever the call left in the buffer.
            GetShortPathNameKernel32(sLongName, bufShortPath, intReturn);
            return bufShortPath.ToString();
        }
    }
}
