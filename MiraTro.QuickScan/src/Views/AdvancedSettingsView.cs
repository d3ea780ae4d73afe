using System;
using System.Windows.Forms;

namespace MiraTro.QuickScan.Views {
    /// <summary>
    /// Advanced settings for generating and previewing PDFs during Quick Scan
    /// </summary>
    public partial class AdvancedSettingsView : MiraTro.Components.Forms.BaseNeatFormWithScaling {
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public AdvancedSettingsView() {
            InitializeComponent();
        }

        /// <summary>
        /// Property that allows the retrieval and setting of the OpenPdfWhenDone setting 
        /// </summary>
        public bool OpenPdfWhenDone {
            // Reads only the ON radio; the OFF radio shares its panel, so WinForms grouping keeps
            // the pair mutually exclusive and Checked here is the whole setting.
            get { return openPDFsRadio.Checked; }
            set {
                openPDFsRadio.Checked = value;
                // Setting the OFF radio explicitly covers value false, where unchecking the ON
                // radio alone would leave neither button checked.
                dontOpenPDFsRadio.Checked = !value;
                // Called directly because assigning the value the radio already holds raises no
                // CheckedChanged, so the description would stay unset on first load.
                SetOpenGeneratedPdfDescription();
            }
        }

        /// <summary>
        /// Property that allows the retrieval and setting of the RemoveBlankPages setting 
        /// </summary>
        public bool RemoveBlankPages {
            get { return removeBlankPagesRadio.Checked; }
            set {
                removeBlankPagesRadio.Checked = value; 
                keepAllPagesRadio.Checked = !value;
                // Refreshed here for the same reason; the CheckedChanged handler only fires when
                // the state actually flips.
                SetRemoveBlankPagesDescription();
            }
        }

        /// <summary>
        /// Property that allows the retrieval and setting of the MultiPageScan setting 
        /// </summary>
        public bool MultiPageScanSelected {
            get { return multiPageRadio.Checked; }
            set { 
                multiPageRadio.Checked = value;
                singlePageRadio.Checked = !value;
                // Refreshed here too, so the description is filled even when the assigned value
                // matches the designer default.
                SetMultiPageScanningDescription();
            }
        }

        /// <summary>
        /// Closes the dialog 
        /// </summary>
        private void doneButton_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Listener was created to handle changes to MultiPageScanning switch
        /// </summary>
        private void multiPageRadio_CheckedChanged(object sender, EventArgs e) {
            // Only the ON radio has this handler; since it fires both when checked and when
            // unchecked, the OFF radio needs none.
            SetMultiPageScanningDescription();
        }

        /// <summary>
        /// Method will update the MultiPageScanning description according the the state of the radio buttons 
        /// </summary>
        private void SetMultiPageScanningDescription () {
            if (multiPageRadio.Checked) {
                multiPageScanningDescription.Text = "Multiple scanned pages will be automatically combined into a single item.  If using the mobile scanner, you will be prompted to add pages after each scan.";

            } else {
                multiPageScanningDescription.Text = "Each scanned page will generate a separate item.";
            }
        }

        /// <summary>
        /// Listener was created to handle changes to RemoveBlankPages switch
        /// </summary>
        private void removeBlankPagesRadio_CheckedChanged(object sender, EventArgs e) {
            SetRemoveBlankPagesDescription();
        }

        /// <summary>
        /// Method will update the RemoveBlankPages description according the the state of the radio buttons 
        /// </summary>
        private void SetRemoveBlankPagesDescription() {
            if (removeBlankPagesRadio.Checked) {
                removeBlankPagesDescription.Text = "Blank pages will be detected and automatically removed from the scanned items.";

            } else {
                removeBlankPagesDescription.Text = "Blank pages will remain in the scanned items.";
            }
        }

        /// <summary>
        /// Listener was created to handle changes to OpenPDFWhenRead switch
        /// </summary>
        private void openPDFsRadio_CheckedChanged(object sender, EventArgs e) {
            SetOpenGeneratedPdfDescription();
        }

        /// <summary>
        /// Same pattern as the other description methods: the label text follows the ON radio, and
        /// false gets the negative wording.
        /// </summary>
        private void SetOpenGeneratedPdfDescription() {
            if (openPDFsRadio.Checked) {
                openGeneratedPdfDescription.Text = "PDF file will open in PDF viewer when scanned.";

            } else {
                openGeneratedPdfDescription.Text = "PDF file will not open in PDF viewer when scanned.";
            }
        }
    }
}
