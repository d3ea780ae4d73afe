using System.Drawing;
using System.Windows.Forms;

namespace MiraTro.Components.Forms
{
    /// <summary>
    /// Base of the suite's forms: the suite's font, and painting double-buffered so that the
    /// custom-drawn controls on it do not flicker.
    /// </summary>
    public class BaseNeatForm : Form
    {
        public BaseNeatForm()
        {
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.DoubleBuffered = true;
        }
    }
}
