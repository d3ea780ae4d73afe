using System;

namespace MiraTro.QuickScan.Views {
    partial class NoPDFApplicationDialog {
        // Label holding the message text
        private System.Windows.Forms.Label lblText;
        // Get Adobe® Reader® button
        private MiraTro.Components.Controls.Buttons.StandardButton btnGetAdobeReader;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.lblText = new System.Windows.Forms.Label();
            this.btnGetAdobeReader = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.Location = new System.Drawing.Point(20, 20);
            this.lblText.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(414, 54);
            this.lblText.TabIndex = 0;
            this.lblText.Text = "This string will be set when the dialog is shown.";
            // 
            // btnGetAdobeReader
            // 
            this.btnGetAdobeReader.Location = new System.Drawing.Point(141, 79);
            this.btnGetAdobeReader.Name = "btnGetAdobeReader";
            this.btnGetAdobeReader.Size = new System.Drawing.Size(170, 23);
            this.btnGetAdobeReader.TabIndex = 1;
            this.btnGetAdobeReader.Text = "&Get Adobe® Reader®";
            this.btnGetAdobeReader.Click += new System.EventHandler(this.btnGetAdobeReader_Click);
            // 
            // NoPDFApplicationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(453, 123);
            this.Controls.Add(this.btnGetAdobeReader);
            this.Controls.Add(this.lblText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NoPDFApplicationDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "No PDF Application Found";
            this.ResumeLayout(false);

        }

        #endregion

    }
}
