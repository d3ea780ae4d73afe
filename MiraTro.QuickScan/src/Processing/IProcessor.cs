/*
 * Single processing step run against one IProcessingItem, with no return value.
 */
namespace MiraTro.QuickScan.Processing
{
	public interface IProcessor
	{
		void Execute(IProcessingItem item);
	}
}
