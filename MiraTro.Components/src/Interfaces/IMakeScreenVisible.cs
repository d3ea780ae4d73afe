/*
 * Declares one call that brings a screen into view.
 */
namespace MiraTro.Components.Interfaces
{
	public interface IMakeScreenVisible
	{
		void MakeScreenVisible();
	}
}
