namespace MiraTro.QuickScan.Views {
    partial class AdvancedSettingsView {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        // Radio buttons used to switch multipage scanning and blank page removal on or off
        private System.Windows.Forms.RadioButton multiPageRadio;
        private System.Windows.Forms.RadioButton singlePageRadio;
        private System.Windows.Forms.RadioButton keepAllPagesRadio;
        private System.Windows.Forms.RadioButton removeBlankPagesRadio;

        // Button used to close the dialog
        private MiraTro.Components.Controls.Buttons.StandardButton doneButton;

        // Layout panel which contains the interface
        private System.Windows.Forms.TableLayoutPanel layoutPanel;
        // Layout panel which defines the blank page removal settings
        private System.Windows.Forms.TableLayoutPanel blankPageRemovalPanel;
        // Layout panel which defines the multipage scanning settings
        private System.Windows.Forms.TableLayoutPanel multiPageScanningPanel;
        // Layout panel which defines the open generated pdf settings
        private System.Windows.Forms.TableLayoutPanel openGeneratedPDFsPanel;
        // Radio buttons used to determine whether to show or hide the pdf in the system viewer
        private System.Windows.Forms.RadioButton dontOpenPDFsRadio;
        private System.Windows.Forms.RadioButton openPDFsRadio;
        // Labels for the multipage scanning and open generated pdf settings
        private System.Windows.Forms.Label multiPageScanningCaption;
        private System.Windows.Forms.Label openGeneratedPdfDescription;
        private System.Windows.Forms.Label openGeneratedPdfCaption;
        // Labels for the blank page removal and multipage scanning settings
        private System.Windows.Forms.Label removeBlankPagesDescription;
        private System.Windows.Forms.Label removeBlankPagesCaption;
        private System.Windows.Forms.Label multiPageScanningDescription;
        // Seperators 
        private System.Windows.Forms.Label seperator1;
        private System.Windows.Forms.Label seperator2;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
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
            this.multiPageRadio = new System.Windows.Forms.RadioButton();
            this.singlePageRadio = new System.Windows.Forms.RadioButton();
            this.keepAllPagesRadio = new System.Windows.Forms.RadioButton();
            this.removeBlankPagesRadio = new System.Windows.Forms.RadioButton();
            this.doneButton = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.layoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.seperator2 = new System.Windows.Forms.Label();
            this.openGeneratedPDFsPanel = new System.Windows.Forms.TableLayoutPanel();
            this.openGeneratedPdfDescription = new System.Windows.Forms.Label();
            this.openGeneratedPdfCaption = new System.Windows.Forms.Label();
            this.dontOpenPDFsRadio = new System.Windows.Forms.RadioButton();
            this.openPDFsRadio = new System.Windows.Forms.RadioButton();
            this.blankPageRemovalPanel = new System.Windows.Forms.TableLayoutPanel();
            this.removeBlankPagesDescription = new System.Windows.Forms.Label();
            this.removeBlankPagesCaption = new System.Windows.Forms.Label();
            this.multiPageScanningPanel = new System.Windows.Forms.TableLayoutPanel();
            this.multiPageScanningCaption = new System.Windows.Forms.Label();
            this.multiPageScanningDescription = new System.Windows.Forms.Label();
            this.seperator1 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.layoutPanel.SuspendLayout();
            this.openGeneratedPDFsPanel.SuspendLayout();
            this.blankPageRemovalPanel.SuspendLayout();
            this.multiPageScanningPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // multiPageRadio
            // 
            this.multiPageRadio.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.multiPageRadio.AutoSize = true;
            this.multiPageRadio.Location = new System.Drawing.Point(239, 3);
            this.multiPageRadio.Name = "multiPageRadio";
            this.multiPageRadio.Size = new System.Drawing.Size(40, 17);
            this.multiPageRadio.TabIndex = 1;
            this.multiPageRadio.TabStop = true;
            this.multiPageRadio.Text = "ON";
            this.multiPageRadio.UseVisualStyleBackColor = true;
            this.multiPageRadio.CheckedChanged += new System.EventHandler(this.multiPageRadio_CheckedChanged);
            // 
            // singlePageRadio
            // 
            this.singlePageRadio.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.singlePageRadio.AutoSize = true;
            this.singlePageRadio.Location = new System.Drawing.Point(285, 3);
            this.singlePageRadio.Name = "singlePageRadio";
            this.singlePageRadio.Size = new System.Drawing.Size(45, 17);
            this.singlePageRadio.TabIndex = 0;
            this.singlePageRadio.TabStop = true;
            this.singlePageRadio.Text = "OFF";
            this.singlePageRadio.UseVisualStyleBackColor = true;
            // 
            // keepAllPagesRadio
            // 
            this.keepAllPagesRadio.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.keepAllPagesRadio.AutoSize = true;
            this.keepAllPagesRadio.Location = new System.Drawing.Point(285, 3);
            this.keepAllPagesRadio.Name = "keepAllPagesRadio";
            this.keepAllPagesRadio.Size = new System.Drawing.Size(45, 17);
            this.keepAllPagesRadio.TabIndex = 3;
            this.keepAllPagesRadio.TabStop = true;
            this.keepAllPagesRadio.Text = "OFF";
            this.keepAllPagesRadio.UseVisualStyleBackColor = true;
            // 
            // removeBlankPagesRadio
            // 
            this.removeBlankPagesRadio.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.removeBlankPagesRadio.AutoSize = true;
            this.removeBlankPagesRadio.Location = new System.Drawing.Point(239, 3);
            this.removeBlankPagesRadio.Name = "removeBlankPagesRadio";
            this.removeBlankPagesRadio.Size = new System.Drawing.Size(40, 17);
            this.removeBlankPagesRadio.TabIndex = 2;
            this.removeBlankPagesRadio.TabStop = true;
            this.removeBlankPagesRadio.Text = "ON";
            this.removeBlankPagesRadio.UseVisualStyleBackColor = true;
            this.removeBlankPagesRadio.CheckedChanged += new System.EventHandler(this.removeBlankPagesRadio_CheckedChanged);
            // 
            // doneButton
            // 
            this.doneButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.doneButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.doneButton.Location = new System.Drawing.Point(239, 277);
            this.doneButton.Name = "doneButton";
            this.doneButton.Size = new System.Drawing.Size(97, 26);
            this.doneButton.TabIndex = 3;
            this.doneButton.Text = "Done";
            this.doneButton.Click += new System.EventHandler(this.doneButton_Click);
            // 
            // layoutPanel
            // 
            this.layoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.layoutPanel.ColumnCount = 2;
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutPanel.Controls.Add(this.seperator2, 0, 3);
            this.layoutPanel.Controls.Add(this.openGeneratedPDFsPanel, 0, 4);
            this.layoutPanel.Controls.Add(this.blankPageRemovalPanel, 0, 2);
            this.layoutPanel.Controls.Add(this.doneButton, 1, 5);
            this.layoutPanel.Controls.Add(this.multiPageScanningPanel, 0, 0);
            this.layoutPanel.Controls.Add(this.seperator1, 0, 1);
            this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutPanel.Location = new System.Drawing.Point(10, 10);
            this.layoutPanel.Name = "layoutPanel";
            this.layoutPanel.RowCount = 4;
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 29.85074F));
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 29.85074F));
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40.29851F));
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPanel.Size = new System.Drawing.Size(339, 307);
            this.layoutPanel.TabIndex = 0;
            // 
            // seperator2
            // 
            this.seperator2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.seperator2.BackColor = System.Drawing.SystemColors.Control;
            this.seperator2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.layoutPanel.SetColumnSpan(this.seperator2, 2);
            this.seperator2.Location = new System.Drawing.Point(20, 165);
            this.seperator2.Margin = new System.Windows.Forms.Padding(20, 3, 20, 3);
            this.seperator2.Name = "seperator2";
            this.seperator2.Size = new System.Drawing.Size(299, 2);
            this.seperator2.TabIndex = 8;
            // 
            // openGeneratedPDFsPanel
            // 
            this.openGeneratedPDFsPanel.ColumnCount = 3;
            this.layoutPanel.SetColumnSpan(this.openGeneratedPDFsPanel, 2);
            this.openGeneratedPDFsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.openGeneratedPDFsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.openGeneratedPDFsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.openGeneratedPDFsPanel.Controls.Add(this.openGeneratedPdfDescription, 0, 1);
            this.openGeneratedPDFsPanel.Controls.Add(this.openGeneratedPdfCaption, 0, 0);
            this.openGeneratedPDFsPanel.Controls.Add(this.dontOpenPDFsRadio, 2, 0);
            this.openGeneratedPDFsPanel.Controls.Add(this.openPDFsRadio, 1, 0);
            this.openGeneratedPDFsPanel.Controls.Add(this.label1, 0, 2);
            this.openGeneratedPDFsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.openGeneratedPDFsPanel.Location = new System.Drawing.Point(3, 173);
            this.openGeneratedPDFsPanel.Name = "openGeneratedPDFsPanel";
            this.openGeneratedPDFsPanel.RowCount = 3;
            this.openGeneratedPDFsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.openGeneratedPDFsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.openGeneratedPDFsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.openGeneratedPDFsPanel.Size = new System.Drawing.Size(333, 98);
            this.openGeneratedPDFsPanel.TabIndex = 6;
            // 
            // openGeneratedPdfDescription
            // 
            this.openGeneratedPdfDescription.AutoSize = true;
            this.openGeneratedPDFsPanel.SetColumnSpan(this.openGeneratedPdfDescription, 3);
            this.openGeneratedPdfDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.openGeneratedPdfDescription.Location = new System.Drawing.Point(15, 23);
            this.openGeneratedPdfDescription.Margin = new System.Windows.Forms.Padding(15, 0, 15, 0);
            this.openGeneratedPdfDescription.Name = "openGeneratedPdfDescription";
            this.openGeneratedPdfDescription.Size = new System.Drawing.Size(303, 13);
            this.openGeneratedPdfDescription.TabIndex = 5;
            // 
            // openGeneratedPdfCaption
            // 
            this.openGeneratedPdfCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.openGeneratedPdfCaption.AutoSize = true;
            this.openGeneratedPdfCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.openGeneratedPdfCaption.Location = new System.Drawing.Point(3, 5);
            this.openGeneratedPdfCaption.Name = "openGeneratedPdfCaption";
            this.openGeneratedPdfCaption.Size = new System.Drawing.Size(128, 13);
            this.openGeneratedPdfCaption.TabIndex = 4;
            this.openGeneratedPdfCaption.Text = "Open Generated PDF";
            // 
            // dontOpenPDFsRadio
            // 
            this.dontOpenPDFsRadio.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.dontOpenPDFsRadio.AutoSize = true;
            this.dontOpenPDFsRadio.Location = new System.Drawing.Point(285, 3);
            this.dontOpenPDFsRadio.Name = "dontOpenPDFsRadio";
            this.dontOpenPDFsRadio.Size = new System.Drawing.Size(45, 17);
            this.dontOpenPDFsRadio.TabIndex = 3;
            this.dontOpenPDFsRadio.TabStop = true;
            this.dontOpenPDFsRadio.Text = "OFF";
            this.dontOpenPDFsRadio.UseVisualStyleBackColor = true;
            // 
            // openPDFsRadio
            // 
            this.openPDFsRadio.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.openPDFsRadio.AutoSize = true;
            this.openPDFsRadio.Location = new System.Drawing.Point(239, 3);
            this.openPDFsRadio.Name = "openPDFsRadio";
            this.openPDFsRadio.Size = new System.Drawing.Size(40, 17);
            this.openPDFsRadio.TabIndex = 3;
            this.openPDFsRadio.TabStop = true;
            this.openPDFsRadio.Text = "ON";
            this.openPDFsRadio.UseVisualStyleBackColor = true;
            this.openPDFsRadio.CheckedChanged += new System.EventHandler(this.openPDFsRadio_CheckedChanged);
            // 
            // blankPageRemovalPanel
            // 
            this.blankPageRemovalPanel.ColumnCount = 3;
            this.layoutPanel.SetColumnSpan(this.blankPageRemovalPanel, 2);
            this.blankPageRemovalPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.blankPageRemovalPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.blankPageRemovalPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.blankPageRemovalPanel.Controls.Add(this.removeBlankPagesDescription, 0, 1);
            this.blankPageRemovalPanel.Controls.Add(this.removeBlankPagesCaption, 0, 0);
            this.blankPageRemovalPanel.Controls.Add(this.keepAllPagesRadio, 2, 0);
            this.blankPageRemovalPanel.Controls.Add(this.removeBlankPagesRadio, 1, 0);
            this.blankPageRemovalPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.blankPageRemovalPanel.Location = new System.Drawing.Point(3, 88);
            this.blankPageRemovalPanel.Name = "blankPageRemovalPanel";
            this.blankPageRemovalPanel.RowCount = 2;
            this.blankPageRemovalPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.blankPageRemovalPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.blankPageRemovalPanel.Size = new System.Drawing.Size(333, 71);
            this.blankPageRemovalPanel.TabIndex = 5;
            // 
            // removeBlankPagesDescription
            // 
            this.removeBlankPagesDescription.AutoSize = true;
            this.blankPageRemovalPanel.SetColumnSpan(this.removeBlankPagesDescription, 3);
            this.removeBlankPagesDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.removeBlankPagesDescription.Location = new System.Drawing.Point(15, 23);
            this.removeBlankPagesDescription.Margin = new System.Windows.Forms.Padding(15, 0, 15, 0);
            this.removeBlankPagesDescription.Name = "removeBlankPagesDescription";
            this.removeBlankPagesDescription.Size = new System.Drawing.Size(303, 48);
            this.removeBlankPagesDescription.TabIndex = 5;
            // 
            // removeBlankPagesCaption
            // 
            this.removeBlankPagesCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.removeBlankPagesCaption.AutoSize = true;
            this.removeBlankPagesCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.removeBlankPagesCaption.Location = new System.Drawing.Point(3, 5);
            this.removeBlankPagesCaption.Name = "removeBlankPagesCaption";
            this.removeBlankPagesCaption.Size = new System.Drawing.Size(125, 13);
            this.removeBlankPagesCaption.TabIndex = 4;
            this.removeBlankPagesCaption.Text = "Blank Page Removal";
            // 
            // multiPageScanningPanel
            // 
            this.multiPageScanningPanel.ColumnCount = 3;
            this.layoutPanel.SetColumnSpan(this.multiPageScanningPanel, 2);
            this.multiPageScanningPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.multiPageScanningPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.multiPageScanningPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.multiPageScanningPanel.Controls.Add(this.singlePageRadio, 2, 0);
            this.multiPageScanningPanel.Controls.Add(this.multiPageRadio, 1, 0);
            this.multiPageScanningPanel.Controls.Add(this.multiPageScanningCaption, 0, 0);
            this.multiPageScanningPanel.Controls.Add(this.multiPageScanningDescription, 0, 1);
            this.multiPageScanningPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.multiPageScanningPanel.Location = new System.Drawing.Point(3, 3);
            this.multiPageScanningPanel.Name = "multiPageScanningPanel";
            this.multiPageScanningPanel.RowCount = 2;
            this.multiPageScanningPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.multiPageScanningPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.multiPageScanningPanel.Size = new System.Drawing.Size(333, 71);
            this.multiPageScanningPanel.TabIndex = 4;
            // 
            // multiPageScanningCaption
            // 
            this.multiPageScanningCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.multiPageScanningCaption.AutoSize = true;
            this.multiPageScanningCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.multiPageScanningCaption.Location = new System.Drawing.Point(3, 5);
            this.multiPageScanningCaption.Name = "multiPageScanningCaption";
            this.multiPageScanningCaption.Size = new System.Drawing.Size(124, 13);
            this.multiPageScanningCaption.TabIndex = 2;
            this.multiPageScanningCaption.Text = "Multi-Page Scanning";
            // 
            // multiPageScanningDescription
            // 
            this.multiPageScanningDescription.AutoSize = true;
            this.multiPageScanningPanel.SetColumnSpan(this.multiPageScanningDescription, 3);
            this.multiPageScanningDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.multiPageScanningDescription.Location = new System.Drawing.Point(15, 23);
            this.multiPageScanningDescription.Margin = new System.Windows.Forms.Padding(15, 0, 15, 0);
            this.multiPageScanningDescription.Name = "multiPageScanningDescription";
            this.multiPageScanningDescription.Size = new System.Drawing.Size(303, 48);
            this.multiPageScanningDescription.TabIndex = 3;
            // 
            // seperator1
            // 
            this.seperator1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.seperator1.BackColor = System.Drawing.SystemColors.Control;
            this.seperator1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.layoutPanel.SetColumnSpan(this.seperator1, 2);
            this.seperator1.Location = new System.Drawing.Point(20, 80);
            this.seperator1.Margin = new System.Windows.Forms.Padding(20, 3, 20, 3);
            this.seperator1.Name = "seperator1";
            this.seperator1.Size = new System.Drawing.Size(299, 2);
            this.seperator1.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.openGeneratedPDFsPanel.SetColumnSpan(this.label1, 3);
            this.label1.Location = new System.Drawing.Point(15, 54);
            this.label1.Margin = new System.Windows.Forms.Padding(15, 0, 15, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 26);
            this.label1.TabIndex = 6;
            this.label1.Text = "Note: Exported PDFs (Searchable) from the main SynoNix application will always " +
                "be opened regardless of this setting.";
            // 
            // AdvancedSettingsView
            // 
            this.AcceptButton = this.doneButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(359, 322);
            this.Controls.Add(this.layoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdvancedSettingsView";
            this.Padding = new System.Windows.Forms.Padding(10, 10, 10, 5);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Advanced Quick Scan Settings";
            this.layoutPanel.ResumeLayout(false);
            this.openGeneratedPDFsPanel.ResumeLayout(false);
            this.openGeneratedPDFsPanel.PerformLayout();
            this.blankPageRemovalPanel.ResumeLayout(false);
            this.blankPageRemovalPanel.PerformLayout();
            this.multiPageScanningPanel.ResumeLayout(false);
            this.multiPageScanningPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
