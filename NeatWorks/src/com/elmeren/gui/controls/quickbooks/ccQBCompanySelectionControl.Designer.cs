namespace com.elmeren.gui.controls.quickbooks
{
    partial class ccQBCompanySelectionControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbxFileName = new System.Windows.Forms.TextBox();
            this.btnBrowse = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.gbxCompanyInformation = new System.Windows.Forms.GroupBox();
            this.pnlInfoPanel = new System.Windows.Forms.Panel();
            this.lblTaxFormValue = new System.Windows.Forms.Label();
            this.lblTaxForm = new System.Windows.Forms.Label();
            this.lblEINValue = new System.Windows.Forms.Label();
            this.lblURLValue = new System.Windows.Forms.Label();
            this.lblNameValue = new System.Windows.Forms.Label();
            this.lblEIN = new System.Windows.Forms.Label();
            this.lblURL = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblQBCompanyFile = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gbxCompanyInformation.SuspendLayout();
            this.pnlInfoPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbxFileName
            // 
            this.tbxFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxFileName.Location = new System.Drawing.Point(18, 36);
            this.tbxFileName.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tbxFileName.Name = "tbxFileName";
            this.tbxFileName.ReadOnly = true;
            this.tbxFileName.Size = new System.Drawing.Size(285, 20);
            this.tbxFileName.TabIndex = 0;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.BackColor = System.Drawing.Color.Transparent;
            this.btnBrowse.Location = new System.Drawing.Point(311, 30);
            this.btnBrowse.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(78, 31);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "&Browse...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // gbxCompanyInformation
            // 
            this.gbxCompanyInformation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxCompanyInformation.Controls.Add(this.pnlInfoPanel);
            this.gbxCompanyInformation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxCompanyInformation.Location = new System.Drawing.Point(18, 68);
            this.gbxCompanyInformation.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.gbxCompanyInformation.Name = "gbxCompanyInformation";
            this.gbxCompanyInformation.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.gbxCompanyInformation.Size = new System.Drawing.Size(371, 152);
            this.gbxCompanyInformation.TabIndex = 2;
            this.gbxCompanyInformation.TabStop = false;
            this.gbxCompanyInformation.Text = "Company Information";
            // 
            // pnlInfoPanel
            // 
            this.pnlInfoPanel.AutoScroll = true;
            this.pnlInfoPanel.Controls.Add(this.tableLayoutPanel1);
            this.pnlInfoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInfoPanel.Location = new System.Drawing.Point(2, 15);
            this.pnlInfoPanel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pnlInfoPanel.Name = "pnlInfoPanel";
            this.pnlInfoPanel.Size = new System.Drawing.Size(367, 135);
            this.pnlInfoPanel.TabIndex = 0;
            // 
            // lblTaxFormValue
            // 
            this.lblTaxFormValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTaxFormValue.AutoSize = true;
            this.lblTaxFormValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTaxFormValue.Location = new System.Drawing.Point(73, 43);
            this.lblTaxFormValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTaxFormValue.Name = "lblTaxFormValue";
            this.lblTaxFormValue.Size = new System.Drawing.Size(44, 13);
            this.lblTaxFormValue.TabIndex = 15;
            this.lblTaxFormValue.Text = "tax form";
            // 
            // lblTaxForm
            // 
            this.lblTaxForm.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblTaxForm.AutoSize = true;
            this.lblTaxForm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.2F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTaxForm.Location = new System.Drawing.Point(15, 43);
            this.lblTaxForm.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTaxForm.Name = "lblTaxForm";
            this.lblTaxForm.Size = new System.Drawing.Size(54, 13);
            this.lblTaxForm.TabIndex = 14;
            this.lblTaxForm.Text = "Tax Form:";
            // 
            // lblEINValue
            // 
            this.lblEINValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblEINValue.AutoSize = true;
            this.lblEINValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEINValue.Location = new System.Drawing.Point(73, 110);
            this.lblEINValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblEINValue.Name = "lblEINValue";
            this.lblEINValue.Size = new System.Drawing.Size(98, 13);
            this.lblEINValue.TabIndex = 13;
            this.lblEINValue.Text = "employer id number";
            // 
            // lblURLValue
            // 
            this.lblURLValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblURLValue.AutoSize = true;
            this.lblURLValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblURLValue.Location = new System.Drawing.Point(73, 76);
            this.lblURLValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblURLValue.Name = "lblURLValue";
            this.lblURLValue.Size = new System.Drawing.Size(43, 13);
            this.lblURLValue.TabIndex = 12;
            this.lblURLValue.Text = "website";
            // 
            // lblNameValue
            // 
            this.lblNameValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblNameValue.AutoSize = true;
            this.lblNameValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNameValue.Location = new System.Drawing.Point(73, 10);
            this.lblNameValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblNameValue.Name = "lblNameValue";
            this.lblNameValue.Size = new System.Drawing.Size(33, 13);
            this.lblNameValue.TabIndex = 11;
            this.lblNameValue.Text = "name";
            // 
            // lblEIN
            // 
            this.lblEIN.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblEIN.AutoSize = true;
            this.lblEIN.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.2F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEIN.Location = new System.Drawing.Point(2, 110);
            this.lblEIN.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblEIN.Name = "lblEIN";
            this.lblEIN.Size = new System.Drawing.Size(67, 13);
            this.lblEIN.TabIndex = 10;
            this.lblEIN.Text = "Employer ID:";
            // 
            // lblURL
            // 
            this.lblURL.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblURL.AutoSize = true;
            this.lblURL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.2F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblURL.Location = new System.Drawing.Point(20, 76);
            this.lblURL.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblURL.Name = "lblURL";
            this.lblURL.Size = new System.Drawing.Size(49, 13);
            this.lblURL.TabIndex = 9;
            this.lblURL.Text = "Website:";
            // 
            // lblName
            // 
            this.lblName.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblName.AutoSize = true;
            this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.2F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.Location = new System.Drawing.Point(31, 10);
            this.lblName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(38, 13);
            this.lblName.TabIndex = 8;
            this.lblName.Text = "Name:";
            // 
            // lblQBCompanyFile
            // 
            this.lblQBCompanyFile.AutoSize = true;
            this.lblQBCompanyFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.2F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQBCompanyFile.Location = new System.Drawing.Point(18, 12);
            this.lblQBCompanyFile.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblQBCompanyFile.Name = "lblQBCompanyFile";
            this.lblQBCompanyFile.Size = new System.Drawing.Size(131, 13);
            this.lblQBCompanyFile.TabIndex = 3;
            this.lblQBCompanyFile.Text = "QuickBooks Company File";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblEINValue, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblTaxFormValue, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblEIN, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblURLValue, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblNameValue, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblTaxForm, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblURL, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(367, 135);
            this.tableLayoutPanel1.TabIndex = 16;
            // 
            // ccQBCompanySelectionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblQBCompanyFile);
            this.Controls.Add(this.gbxCompanyInformation);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.tbxFileName);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "ccQBCompanySelectionControl";
            this.Size = new System.Drawing.Size(407, 231);
            this.gbxCompanyInformation.ResumeLayout(false);
            this.pnlInfoPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbxFileName;
        private MiraTro.Components.Controls.Buttons.StandardButton btnBrowse;
        private System.Windows.Forms.GroupBox gbxCompanyInformation;
        private System.Windows.Forms.Label lblQBCompanyFile;
        private System.Windows.Forms.Panel pnlInfoPanel;
        private System.Windows.Forms.Label lblTaxFormValue;
        private System.Windows.Forms.Label lblTaxForm;
        private System.Windows.Forms.Label lblEINValue;
        private System.Windows.Forms.Label lblURLValue;
        private System.Windows.Forms.Label lblNameValue;
        private System.Windows.Forms.Label lblEIN;
        private System.Windows.Forms.Label lblURL;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
