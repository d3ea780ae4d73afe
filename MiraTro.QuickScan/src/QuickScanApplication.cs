using System.Windows.Forms;

namespace MiraTro.QuickScan
{
    /// <summary>
    /// Ends or restarts the Quick Scan process.
    /// </summary>
    public class QuickScanApplication : IQuickScanApplication
    {
        public void Restart()
        {
            Application.Restart();
        }

        public void Quit()
        {
            Application.Exit();
        }
    }
}
