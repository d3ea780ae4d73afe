using System;
using System.Diagnostics;
using System.Windows.Forms;

using MiraTro.Components.Forms;

namespace MiraTro.QuickScan.Views {
    /// <summary>
    /// Simple dialog for informing the user that when MiraTro tried to open a PDF, no PDF-viewing application was 
    /// found, and offering the option to open a browser window to Adobe so that the user can install Adobe Reader.
    /// </summary>
    internal partial class NoPDFApplicationDialog : BaseNeatForm {

        /// <summary>
        /// Constructor for a dialog that offers to send the user to Adobe to install Adobe Reader.
        /// </summary>
        public NoPDFApplicationDialog() {
            InitializeComponent();

            // Product name comes from the assembly at run time, replacing the designer placeholder
            // text before the dialog is shown.
            lblText.Text = Application.ProductName + " was unable to find an application that supports viewing PDF files.  Click the button below to be taken to the Adobe® website where you may download and install the free Adobe® Reader® software. ";
        }

        /// <summary>
        /// Handle the Click event of the 'Get Adobe® Reader®' button by opening a browser window to Adobe.
        /// </summary>
        private void btnGetAdobeReader_Click(object sender, EventArgs e) {
            Process p = new Process();
            // Starting a URL relies on the shell's default handler, which opens the page in the
            // user's default browser.
            p.StartInfo = new ProcessStartInfo("http://www.adobe.com/products/reader/");
            try {
                // Any failure to launch, such as no handler for the URL, is shown to the user
                // instead of being raised out of the click handler.
                p.Start();
            } catch (Exception) {
                MessageBox.Show( Application.ProductName + " was unable to open a browser window to 'http://www.adobe.com/products/reader/', please verify your internet connection and try the browsing to that URL again.", "Could Not Open Website", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }

            // we need to try to close anyway since this could open successfully and just take awhile to load & focus.
            Close();
        }

    }
}
