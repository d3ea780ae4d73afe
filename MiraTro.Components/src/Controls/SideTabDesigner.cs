/*
 * A Windows Forms designer that turns on AutoResizeHandles, so the designed control's resize
 * handles follow its AutoSize setting.
 */
namespace MiraTro.Components.Controls
{
    using System.ComponentModel.Design;
    using System.Windows.Forms;

    using System.Windows.Forms.Design;

    public class SideTabDesigner : ControlDesigner
    {
        public SideTabDesigner()
        {
            AutoResizeHandles = true;
        }
    }
}
