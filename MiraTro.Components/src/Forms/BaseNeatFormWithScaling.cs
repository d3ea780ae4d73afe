using System.Windows.Forms;

namespace MiraTro.Components.Forms
{
    /// <summary>
    /// A suite form that scales its layout with the screen's DPI, for forms laid out at 96 DPI.
    /// </summary>
    public class BaseNeatFormWithScaling : BaseNeatForm
    {
        public BaseNeatFormWithScaling()
        {
            this.AutoScaleMode = AutoScaleMode.Dpi;
        }
    }
}
