using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MiraTro.QuickScan.Views;

namespace MiraTro.QuickScan.Controls
{
    public class ScanSettingsControl : UserControl
    {
        private bool _duplexSupported;
        private bool _multiPageScanSelected;
        private bool _openPdfWhenDone;
        private bool _removeBlankPages;

        private System.Windows.Forms.TableLayoutPanel scanOptionsLayoutPanel;
        private System.Windows.Forms.ComboBox classificationOverrideComboBox;
        private System.Windows.Forms.TableLayoutPanel colorOptionsPanel;
        private System.Windows.Forms.RadioButton grayscaleRadioButton;
        private System.Windows.Forms.RadioButton colorRadioButton;
        private System.Windows.Forms.TableLayoutPanel duplexOptionsPanel;
        private System.Windows.Forms.RadioButton singleSidedRadioButton;
        private System.Windows.Forms.RadioButton doubleSidedRadioButton;
        private System.Windows.Forms.GroupBox documentTypeGroupBox;
        private System.Windows.Forms.GroupBox scanOptionsGroupBox;
        private System.Windows.Forms.Label separator1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox advancedSettingsGroupBox;
        private System.Windows.Forms.TableLayoutPanel advancedSettingsPanel;
        private System.Windows.Forms.LinkLabel editLink;
        private System.Windows.Forms.Label multiPageScanningLabel;
        private System.Windows.Forms.Label blankPageRemovalLabel;
        private System.Windows.Forms.Label openGeneratedPdfLabel;
        private System.Windows.Forms.Label multiPageScanningValue;
        private System.Windows.Forms.Label blankPageRemovalValue;
        private System.Windows.Forms.Label openGeneratedPdfValue;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ScanSettingsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// If True, duplex option is enabled
        /// </summary>
        public bool DuplexSupported
        {
            get
            {
                return _duplexSupported;
            }
            set
            {
                _duplexSupported = value;

                if (!value)
                {
                    singleSidedRadioButton.Checked = true;
                }

                singleSidedRadioButton.Enabled = value;
                doubleSidedRadioButton.Enabled = value;
            }
        }
        
        /// <summary>
        /// Determines if to open the generated PDF when done
        /// </summary>
        public bool OpenPdfWhenDone
        {
            get
            {
                return _openPdfWhenDone;
            }
            set
            {
                _openPdfWhenDone = value;
                SetAdvancedSettingsDisplay();
            }
        }

        /// <summary>
        /// Determines if blank pages are to be removed
        /// </summary>
        public bool RemoveBlankPages
        {
            get
            {
                return _removeBlankPages;
            }
            set
            {
                _removeBlankPages = value;
                SetAdvancedSettingsDisplay();
            }
        }

        /// <summary>
        /// Returns the selected classification override
        /// </summary>
        public string ClassificationOverride
        {
            get
            {
                return classificationOverrideComboBox.SelectedItem as string;
            }
            set
            {
                classificationOverrideComboBox.SelectedItem = value;
            }
        }

        /// <summary>
        /// Determines if the scanner is set to two sides
        /// </summary>
        public bool DuplexSelected
        {
            get
            {
                return doubleSidedRadioButton.Checked;
            }
            set
            {
                doubleSidedRadioButton.Checked = value;
            }
        }

        /// <summary>
        /// Determines if the scanner is set to B/W or Color
        /// </summary>
        public bool ColorSelected
        {
            get
            {
                return colorRadioButton.Checked;
            }
            set
            {
                colorRadioButton.Checked = value;
            }
        }

        /// <summary>
        /// Determines if the scanner is set to singleScan or multiScan
        /// </summary>
        public bool MultiPageScanSelected
        {
            get
            {
                return _multiPageScanSelected;
            }
            set
            {
                _multiPageScanSelected = value;
                SetAdvancedSettingsDisplay();
            }
        }

        /// <summary>
        /// Sets (and clears any existing) classification override values and selects the first option
        /// </summary>
        /// <param name="values"></param>
        public void SetClassificationOverrideOptions(ICollection<string> values)
        {
            classificationOverrideComboBox.Items.Clear();
            foreach (var value in values)
            {
                classificationOverrideComboBox.Items.Add(value);
            }
            if (classificationOverrideComboBox.Items.Count > 0)
            {
                classificationOverrideComboBox.SelectedIndex = 0;
            }
        }

        private void advancedSettingsEditLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowAdvancedSettingsDialog();
        }

        /// <summary>
        /// Shows the advanced settings dialog so that the multi-page scanning checkbox,
        /// blank page removal checkbox, and open pdf checkbox can be modified.
        /// </summary>
        private void ShowAdvancedSettingsDialog()
        {
            using (var advancedSettings = new AdvancedSettingsView())
            {
                advancedSettings.MultiPageScanSelected = this.MultiPageScanSelected;
                advancedSettings.RemoveBlankPages = this.RemoveBlankPages;
                advancedSettings.OpenPdfWhenDone = this.OpenPdfWhenDone;
                advancedSettings.ShowDialog(ParentForm);

                MultiPageScanSelected = advancedSettings.MultiPageScanSelected;
                RemoveBlankPages = advancedSettings.RemoveBlankPages;
                OpenPdfWhenDone = advancedSettings.OpenPdfWhenDone;
            }
        }

        /// <summary>
        /// Sets the current display in scanning settings for multi-page scanning,
        /// removing blank pages, and opening generated pdfs.
        /// </summary>
        private void SetAdvancedSettingsDisplay()
        {
            multiPageScanningValue.Text = MultiPageScanSelected ? "ON" : "OFF";
            blankPageRemovalValue.Text = RemoveBlankPages ? "ON" : "OFF";
            openGeneratedPdfValue.Text = OpenPdfWhenDone ? "ON" : "OFF";
        }

        /// <summary>
        /// Determines whether scanning options are available for user modification
        /// </summary>
        /// <param name="enabled">True to enable, False to disable</param>
        public void SetScanningOptionEnabled(bool enabled)
        {
            scanOptionsGroupBox.Enabled = enabled;
            advancedSettingsGroupBox.Enabled = enabled;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.scanOptionsLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.colorOptionsPanel = new System.Windows.Forms.TableLayoutPanel();
            this.colorRadioButton = new System.Windows.Forms.RadioButton();
            this.grayscaleRadioButton = new System.Windows.Forms.RadioButton();
            this.duplexOptionsPanel = new System.Windows.Forms.TableLayoutPanel();
            this.singleSidedRadioButton = new System.Windows.Forms.RadioButton();
            this.doubleSidedRadioButton = new System.Windows.Forms.RadioButton();
            this.separator1 = new System.Windows.Forms.Label();
            this.classificationOverrideComboBox = new System.Windows.Forms.ComboBox();
            this.documentTypeGroupBox = new System.Windows.Forms.GroupBox();
            this.scanOptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.advancedSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.advancedSettingsPanel = new System.Windows.Forms.TableLayoutPanel();
            this.editLink = new System.Windows.Forms.LinkLabel();
            this.multiPageScanningLabel = new System.Windows.Forms.Label();
            this.blankPageRemovalLabel = new System.Windows.Forms.Label();
            this.openGeneratedPdfLabel = new System.Windows.Forms.Label();
            this.multiPageScanningValue = new System.Windows.Forms.Label();
            this.blankPageRemovalValue = new System.Windows.Forms.Label();
            this.openGeneratedPdfValue = new System.Windows.Forms.Label();
            this.scanOptionsLayoutPanel.SuspendLayout();
            this.colorOptionsPanel.SuspendLayout();
            this.duplexOptionsPanel.SuspendLayout();
            this.documentTypeGroupBox.SuspendLayout();
            this.scanOptionsGroupBox.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.advancedSettingsGroupBox.SuspendLayout();
            this.advancedSettingsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // scanOptionsLayoutPanel
            // 
            this.scanOptionsLayoutPanel.AutoSize = true;
            this.scanOptionsLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.scanOptionsLayoutPanel.ColumnCount = 3;
            this.scanOptionsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.scanOptionsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.scanOptionsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.scanOptionsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.scanOptionsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.scanOptionsLayoutPanel.Controls.Add(this.colorOptionsPanel, 0, 0);
            this.scanOptionsLayoutPanel.Controls.Add(this.duplexOptionsPanel, 2, 0);
            this.scanOptionsLayoutPanel.Controls.Add(this.separator1, 1, 0);
            this.scanOptionsLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scanOptionsLayoutPanel.Location = new System.Drawing.Point(6, 13);
            this.scanOptionsLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.scanOptionsLayoutPanel.Name = "scanOptionsLayoutPanel";
            this.scanOptionsLayoutPanel.RowCount = 1;
            this.scanOptionsLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.scanOptionsLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 49F));
            this.scanOptionsLayoutPanel.Size = new System.Drawing.Size(194, 50);
            this.scanOptionsLayoutPanel.TabIndex = 16;
            // 
            // colorOptionsPanel
            // 
            this.colorOptionsPanel.AutoSize = true;
            this.colorOptionsPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.colorOptionsPanel.ColumnCount = 1;
            this.colorOptionsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.colorOptionsPanel.Controls.Add(this.colorRadioButton, 0, 1);
            this.colorOptionsPanel.Controls.Add(this.grayscaleRadioButton, 0, 0);
            this.colorOptionsPanel.Location = new System.Drawing.Point(0, 3);
            this.colorOptionsPanel.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.colorOptionsPanel.Name = "colorOptionsPanel";
            this.colorOptionsPanel.RowCount = 2;
            this.colorOptionsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.colorOptionsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.colorOptionsPanel.Size = new System.Drawing.Size(94, 43);
            this.colorOptionsPanel.TabIndex = 0;
            // 
            // colorRadioButton
            // 
            this.colorRadioButton.AutoSize = true;
            this.colorRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colorRadioButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.colorRadioButton.Location = new System.Drawing.Point(2, 23);
            this.colorRadioButton.Margin = new System.Windows.Forms.Padding(2, 0, 0, 3);
            this.colorRadioButton.Name = "colorRadioButton";
            this.colorRadioButton.Size = new System.Drawing.Size(49, 17);
            this.colorRadioButton.TabIndex = 1;
            this.colorRadioButton.Text = "Color";
            this.colorRadioButton.UseVisualStyleBackColor = true;
            // 
            // grayscaleRadioButton
            // 
            this.grayscaleRadioButton.AutoSize = true;
            this.grayscaleRadioButton.Checked = true;
            this.grayscaleRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grayscaleRadioButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.grayscaleRadioButton.Location = new System.Drawing.Point(2, 3);
            this.grayscaleRadioButton.Margin = new System.Windows.Forms.Padding(2, 3, 0, 3);
            this.grayscaleRadioButton.Name = "grayscaleRadioButton";
            this.grayscaleRadioButton.Size = new System.Drawing.Size(92, 17);
            this.grayscaleRadioButton.TabIndex = 0;
            this.grayscaleRadioButton.TabStop = true;
            this.grayscaleRadioButton.Text = "Black && White";
            this.grayscaleRadioButton.UseVisualStyleBackColor = true;
            // 
            // duplexOptionsPanel
            // 
            this.duplexOptionsPanel.AutoSize = true;
            this.duplexOptionsPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.duplexOptionsPanel.ColumnCount = 1;
            this.duplexOptionsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.duplexOptionsPanel.Controls.Add(this.singleSidedRadioButton, 0, 0);
            this.duplexOptionsPanel.Controls.Add(this.doubleSidedRadioButton, 0, 1);
            this.duplexOptionsPanel.Location = new System.Drawing.Point(102, 3);
            this.duplexOptionsPanel.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.duplexOptionsPanel.Name = "duplexOptionsPanel";
            this.duplexOptionsPanel.RowCount = 2;
            this.duplexOptionsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.duplexOptionsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.duplexOptionsPanel.Size = new System.Drawing.Size(92, 43);
            this.duplexOptionsPanel.TabIndex = 2;
            // 
            // singleSidedRadioButton
            // 
            this.singleSidedRadioButton.AutoSize = true;
            this.singleSidedRadioButton.Checked = true;
            this.singleSidedRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.singleSidedRadioButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.singleSidedRadioButton.Location = new System.Drawing.Point(3, 3);
            this.singleSidedRadioButton.Margin = new System.Windows.Forms.Padding(3, 3, 2, 3);
            this.singleSidedRadioButton.Name = "singleSidedRadioButton";
            this.singleSidedRadioButton.Size = new System.Drawing.Size(82, 17);
            this.singleSidedRadioButton.TabIndex = 0;
            this.singleSidedRadioButton.TabStop = true;
            this.singleSidedRadioButton.Text = "Single-sided";
            this.singleSidedRadioButton.UseVisualStyleBackColor = true;
            // 
            // doubleSidedRadioButton
            // 
            this.doubleSidedRadioButton.AutoSize = true;
            this.doubleSidedRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.doubleSidedRadioButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.doubleSidedRadioButton.Location = new System.Drawing.Point(3, 23);
            this.doubleSidedRadioButton.Margin = new System.Windows.Forms.Padding(3, 0, 2, 3);
            this.doubleSidedRadioButton.Name = "doubleSidedRadioButton";
            this.doubleSidedRadioButton.Size = new System.Drawing.Size(87, 17);
            this.doubleSidedRadioButton.TabIndex = 1;
            this.doubleSidedRadioButton.Text = "Double-sided";
            this.doubleSidedRadioButton.UseVisualStyleBackColor = true;
            // 
            // separator1
            // 
            this.separator1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.separator1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.separator1.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.separator1.Location = new System.Drawing.Point(97, 4);
            this.separator1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.separator1.Name = "separator1";
            this.separator1.Size = new System.Drawing.Size(2, 42);
            this.separator1.TabIndex = 1;
            // 
            // classificationOverrideComboBox
            // 
            this.classificationOverrideComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.classificationOverrideComboBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.classificationOverrideComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.classificationOverrideComboBox.FormattingEnabled = true;
            this.classificationOverrideComboBox.Location = new System.Drawing.Point(10, 26);
            this.classificationOverrideComboBox.Name = "classificationOverrideComboBox";
            this.classificationOverrideComboBox.Size = new System.Drawing.Size(118, 21);
            this.classificationOverrideComboBox.TabIndex = 0;
            // 
            // documentTypeGroupBox
            // 
            this.documentTypeGroupBox.AutoSize = false;
            this.documentTypeGroupBox.Controls.Add(this.classificationOverrideComboBox);
            this.documentTypeGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.documentTypeGroupBox.Location = new System.Drawing.Point(0, 0);
            this.documentTypeGroupBox.Margin = new System.Windows.Forms.Padding(0, 0, 15, 0);
            this.documentTypeGroupBox.MinimumSize = new System.Drawing.Size(140, 0);
            this.documentTypeGroupBox.Name = "documentTypeGroupBox";
            this.documentTypeGroupBox.Size = new System.Drawing.Size(140, 66);
            this.documentTypeGroupBox.TabIndex = 0;
            this.documentTypeGroupBox.TabStop = false;
            this.documentTypeGroupBox.Text = "Document Type";
            // 
            // scanOptionsGroupBox
            // 
            this.scanOptionsGroupBox.AutoSize = false;
            this.scanOptionsGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.scanOptionsGroupBox.Controls.Add(this.scanOptionsLayoutPanel);
            this.scanOptionsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scanOptionsGroupBox.Location = new System.Drawing.Point(155, 0);
            this.scanOptionsGroupBox.Margin = new System.Windows.Forms.Padding(0);
            this.scanOptionsGroupBox.Name = "scanOptionsGroupBox";
            this.scanOptionsGroupBox.Padding = new System.Windows.Forms.Padding(6, 0, 6, 3);
            this.scanOptionsGroupBox.Size = new System.Drawing.Size(206, 66);
            this.scanOptionsGroupBox.TabIndex = 2;
            this.scanOptionsGroupBox.TabStop = false;
            this.scanOptionsGroupBox.Text = "Scan Options";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.documentTypeGroupBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.advancedSettingsGroupBox, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.scanOptionsGroupBox, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(558, 66);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // advancedSettingsGroupBox
            // 
            this.advancedSettingsGroupBox.AutoSize = false;
            this.advancedSettingsGroupBox.Controls.Add(this.advancedSettingsPanel);
            this.advancedSettingsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advancedSettingsGroupBox.Location = new System.Drawing.Point(376, 0);
            this.advancedSettingsGroupBox.Margin = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.advancedSettingsGroupBox.Name = "advancedSettingsGroupBox";
            this.advancedSettingsGroupBox.Size = new System.Drawing.Size(182, 66);
            this.advancedSettingsGroupBox.TabIndex = 3;
            this.advancedSettingsGroupBox.TabStop = false;
            this.advancedSettingsGroupBox.Text = "Advanced Settings";
            // 
            // advancedSettingsPanel
            // 
            this.advancedSettingsPanel.AutoSize = true;
            this.advancedSettingsPanel.ColumnCount = 3;
            this.advancedSettingsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.advancedSettingsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.advancedSettingsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.advancedSettingsPanel.Controls.Add(this.editLink, 2, 2);
            this.advancedSettingsPanel.Controls.Add(this.multiPageScanningLabel, 0, 0);
            this.advancedSettingsPanel.Controls.Add(this.blankPageRemovalLabel, 0, 1);
            this.advancedSettingsPanel.Controls.Add(this.openGeneratedPdfLabel, 0, 2);
            this.advancedSettingsPanel.Controls.Add(this.multiPageScanningValue, 1, 0);
            this.advancedSettingsPanel.Controls.Add(this.blankPageRemovalValue, 1, 1);
            this.advancedSettingsPanel.Controls.Add(this.openGeneratedPdfValue, 1, 2);
            this.advancedSettingsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advancedSettingsPanel.Location = new System.Drawing.Point(3, 16);
            this.advancedSettingsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.advancedSettingsPanel.Name = "advancedSettingsPanel";
            this.advancedSettingsPanel.RowCount = 3;
            this.advancedSettingsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.advancedSettingsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.advancedSettingsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.advancedSettingsPanel.Size = new System.Drawing.Size(176, 47);
            this.advancedSettingsPanel.TabIndex = 6;
            // 
            // editLink
            // 
            this.editLink.AutoSize = true;
            this.editLink.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.editLink.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.editLink.LinkColor = System.Drawing.Color.FromArgb(0, 149, 211);
            this.editLink.Location = new System.Drawing.Point(141, 30);
            this.editLink.Margin = new System.Windows.Forms.Padding(3, 3, 10, 0);
            this.editLink.Name = "editLink";
            this.editLink.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.editLink.Size = new System.Drawing.Size(25, 15);
            this.editLink.TabIndex = 0;
            this.editLink.TabStop = true;
            this.editLink.Text = "Edit";
            this.editLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.advancedSettingsEditLink_LinkClicked);
            // 
            // multiPageScanningLabel
            // 
            this.multiPageScanningLabel.AutoSize = true;
            this.multiPageScanningLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.multiPageScanningLabel.Location = new System.Drawing.Point(15, 0);
            this.multiPageScanningLabel.Margin = new System.Windows.Forms.Padding(15, 0, 3, 0);
            this.multiPageScanningLabel.Name = "multiPageScanningLabel";
            this.multiPageScanningLabel.Size = new System.Drawing.Size(93, 12);
            this.multiPageScanningLabel.TabIndex = 1;
            this.multiPageScanningLabel.Text = "Multi-Page Scanning:";
            // 
            // blankPageRemovalLabel
            // 
            this.blankPageRemovalLabel.AutoSize = true;
            this.blankPageRemovalLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.blankPageRemovalLabel.Location = new System.Drawing.Point(15, 15);
            this.blankPageRemovalLabel.Margin = new System.Windows.Forms.Padding(15, 3, 3, 0);
            this.blankPageRemovalLabel.Name = "blankPageRemovalLabel";
            this.blankPageRemovalLabel.Size = new System.Drawing.Size(94, 12);
            this.blankPageRemovalLabel.TabIndex = 2;
            this.blankPageRemovalLabel.Text = "Blank Page Removal:";
            // 
            // openGeneratedPdfLabel
            // 
            this.openGeneratedPdfLabel.AutoSize = true;
            this.openGeneratedPdfLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.openGeneratedPdfLabel.Location = new System.Drawing.Point(15, 30);
            this.openGeneratedPdfLabel.Margin = new System.Windows.Forms.Padding(15, 3, 3, 0);
            this.openGeneratedPdfLabel.Name = "openGeneratedPdfLabel";
            this.openGeneratedPdfLabel.Size = new System.Drawing.Size(96, 12);
            this.openGeneratedPdfLabel.TabIndex = 3;
            this.openGeneratedPdfLabel.Text = "Open Generated PDF:";
            // 
            // multiPageScanningValue
            // 
            this.multiPageScanningValue.AutoSize = true;
            this.multiPageScanningValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.multiPageScanningValue.Location = new System.Drawing.Point(117, 0);
            this.multiPageScanningValue.Name = "multiPageScanningValue";
            this.multiPageScanningValue.Size = new System.Drawing.Size(17, 12);
            this.multiPageScanningValue.TabIndex = 4;
            this.multiPageScanningValue.Text = "On";
            // 
            // blankPageRemovalValue
            // 
            this.blankPageRemovalValue.AutoSize = true;
            this.blankPageRemovalValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.blankPageRemovalValue.Location = new System.Drawing.Point(117, 15);
            this.blankPageRemovalValue.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.blankPageRemovalValue.Name = "blankPageRemovalValue";
            this.blankPageRemovalValue.Size = new System.Drawing.Size(18, 12);
            this.blankPageRemovalValue.TabIndex = 5;
            this.blankPageRemovalValue.Text = "Off";
            // 
            // openGeneratedPdfValue
            // 
            this.openGeneratedPdfValue.AutoSize = true;
            this.openGeneratedPdfValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.openGeneratedPdfValue.Location = new System.Drawing.Point(117, 30);
            this.openGeneratedPdfValue.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.openGeneratedPdfValue.Name = "openGeneratedPdfValue";
            this.openGeneratedPdfValue.Size = new System.Drawing.Size(17, 12);
            this.openGeneratedPdfValue.TabIndex = 6;
            this.openGeneratedPdfValue.Text = "On";
            // 
            // ScanSettingsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ScanSettingsControl";
            this.Size = new System.Drawing.Size(558, 66);
            this.scanOptionsLayoutPanel.ResumeLayout(false);
            this.scanOptionsLayoutPanel.PerformLayout();
            this.colorOptionsPanel.ResumeLayout(false);
            this.colorOptionsPanel.PerformLayout();
            this.duplexOptionsPanel.ResumeLayout(false);
            this.duplexOptionsPanel.PerformLayout();
            this.documentTypeGroupBox.ResumeLayout(false);
            this.scanOptionsGroupBox.ResumeLayout(false);
            this.scanOptionsGroupBox.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.advancedSettingsGroupBox.ResumeLayout(false);
            this.advancedSettingsGroupBox.PerformLayout();
            this.advancedSettingsPanel.ResumeLayout(false);
            this.advancedSettingsPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
