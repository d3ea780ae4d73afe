/*
 * Interface over user32-style calls that get and release device contexts, send or post window
 * messages, and register message names.
 */
using System;

namespace com.elmeren.utilities.interop
{
	public interface IUser32Facade
	{
		IntPtr GetDC( int hwnd );
		int ReleaseDC( int hwnd, IntPtr hdc );
		IntPtr SendMessage( IntPtr hWnd, int msg, int wParam, IntPtr lParam );
		int RegisterWindowMessage( string sMessageName );
		void PostMessage( IntPtr hWnd, UInt32 Msg, IntPtr wParam, IntPtr lParam );
	}
}
