/*
 * Shows a shadowed message above an indeterminate progress bar, both centred by a three-column,
 * three-row table.
 */
using System.Windows.Forms;

namespace MiraTro.Components.Controls
{
    public partial class InProgressIndicator : UserControl
    {
        public InProgressIndicator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passes straight through to the label, replacing its designer default text.
        /// </summary>
        public string ProgressMessage
        {
            get { return lblInProgress.Text; }
            set { lblInProgress.Text = value; }
        }
    }
}
