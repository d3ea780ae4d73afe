/*
 * Imports the C runtime's _controlfp, which reads or sets the floating-point control word,
 * together with its mask constants.
 */
using System;
using System.Runtime.InteropServices;

namespace com.elmeren.utilities.interop
{
	public static class msvcr71
	{
		public const int _EM_OVERFLOW = 0x0000004;
		public const int _CW_DEFAULT = 0x0000001F;
		public const int _MCW_EM = 0x0008001F;  /* interrupt Exception Masks */

		/// <summary>
		/// Cdecl matches the C runtime's calling convention.
		/// </summary>
		[DllImport( "msvcr71.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int _controlfp( int n, int mask );
	}
}
