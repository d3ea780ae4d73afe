using System;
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

        /// <summary>
        /// Under Mono a button's DialogResult closes a modal form (FormClosing runs) before the
        /// button's Click handlers run; .NET runs them first, and the dialogs' handlers decide
        /// there whether the close goes through. So under Mono each such button hands its result
        /// to the form from a Click handler of its own, which runs after the form's.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Type.GetType("Mono.Runtime") != null)
            {
                SetDialogResultsAfterClick(this);
            }
        }

        private void SetDialogResultsAfterClick(Control oParent)
        {
            foreach (Control oControl in oParent.Controls)
            {
                Button oButton = oControl as Button;
                if (oButton != null && oButton.DialogResult != DialogResult.None)
                {
                    DialogResult eResult = oButton.DialogResult;
                    oButton.DialogResult = DialogResult.None;
                    oButton.Click += delegate { DialogResult = eResult; };
                }
                SetDialogResultsAfterClick(oControl);
            }
        }
    }
}
