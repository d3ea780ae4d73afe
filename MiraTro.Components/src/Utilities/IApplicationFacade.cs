/*
 * Wraps restarting and exiting the application, with exit-code and cancel-argument overloads.
 */
using System.ComponentModel;

namespace MiraTro.Components.Utilities
{
	public interface IApplicationFacade
	{
		void Restart();
		void Exit();
		void Exit( int exitCode );
		void Exit( CancelEventArgs args );
	}
}
