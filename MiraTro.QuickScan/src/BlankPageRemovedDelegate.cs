/*
 * Parameterless, void callback signature used by the processing chain's BlankPageRemoved event.
 */
namespace MiraTro.QuickScan
{
	public delegate void BlankPageRemovedDelegate();
}
