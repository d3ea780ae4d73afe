/*
 * Get-and-set contract for a window's state, size and top-left position, all as integers.
 */
using System.Windows.Forms;

namespace com.elmeren.gui.forms.utilities
{
    public interface IWindowSettings
    {
        FormWindowState WindowState { get; set; }
        int Width { get; set; }
        int Height { get; set; }
        int Top { get; set; }
        int Left { get; set; }
    }
}
