/*
 * Bool-returning callback exposed as the ShouldCancel event by processors and the chain.
 */
namespace MiraTro.QuickScan
{
	public delegate bool ShouldCancelDelegate();
}
