/*
 * Contract that lets callers restart or quit the running application.
 */
namespace MiraTro.QuickScan
{
	public interface IQuickScanApplication
	{
		void Restart();
		void Quit();
	}
}
