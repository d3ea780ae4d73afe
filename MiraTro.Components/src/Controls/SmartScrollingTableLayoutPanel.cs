using System.Drawing;
using System.Windows.Forms;

namespace MiraTro.Components.Controls
{
    /// <summary>
    /// A scrolling table layout that keeps its scroll position when a child gets the focus,
    /// instead of jumping to show that child's top-left corner.
    /// </summary>
    public class SmartScrollingTableLayoutPanel : TableLayoutPanel
    {
        protected override Point ScrollToControl(Control activeControl)
        {
            return DisplayRectangle.Location;
        }
    }
}
