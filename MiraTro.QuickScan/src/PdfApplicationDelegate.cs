/*
 * Parameterless callback signature used by the processing chain's NoPdfApplicationError event.
 */
namespace MiraTro.QuickScan
{
	public delegate void NoPdfApplicationDelegate();
}
