#pragma warning disable 1591

namespace ElmeRen.Inbox.Controls {
    partial class SimpleFolder {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.folderLabel1 = new System.Windows.Forms.Label();
            this.folderLabel2 = new System.Windows.Forms.Label();
            this.folderLabel3 = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.iconPanel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.iconPanel.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = Properties.Resources.SmallFolder;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(18, 18);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.DoubleClick += new System.EventHandler(this.control_DoubleClick);
            this.pictureBox1.Click += new System.EventHandler(this.control_Click);
            // 
            // folderLabel1
            // 
            this.folderLabel1.AutoEllipsis = true;
            this.folderLabel1.BackColor = System.Drawing.Color.Transparent;
            this.folderLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.folderLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.folderLabel1.Location = new System.Drawing.Point(3, 0);
            this.folderLabel1.Name = "folderLabel1";
            this.folderLabel1.Size = new System.Drawing.Size(465, 14);
            this.folderLabel1.TabIndex = 1;
            this.folderLabel1.Text = "Sales Meeting";
            this.folderLabel1.DoubleClick += new System.EventHandler(this.control_DoubleClick);
            this.folderLabel1.Click += new System.EventHandler(this.control_Click);
            // 
            // folderLabel2
            // 
            this.folderLabel2.AutoEllipsis = true;
            this.folderLabel2.BackColor = System.Drawing.Color.Transparent;
            this.folderLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.folderLabel2.Location = new System.Drawing.Point(3, 14);
            this.folderLabel2.Name = "folderLabel2";
            this.folderLabel2.Size = new System.Drawing.Size(465, 14);
            this.folderLabel2.TabIndex = 2;
            this.folderLabel2.Text = "Type: Expense Report";
            this.folderLabel2.DoubleClick += new System.EventHandler(this.control_DoubleClick);
            this.folderLabel2.Click += new System.EventHandler(this.control_Click);
            // 
            // folderLabel3
            // 
            this.folderLabel3.AutoEllipsis = true;
            this.folderLabel3.BackColor = System.Drawing.Color.Transparent;
            this.folderLabel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.folderLabel3.Location = new System.Drawing.Point(3, 28);
            this.folderLabel3.Name = "folderLabel3";
            this.folderLabel3.Size = new System.Drawing.Size(465, 14);
            this.folderLabel3.TabIndex = 3;
            this.folderLabel3.Text = "Date Created: 09/01/2008";
            this.folderLabel3.DoubleClick += new System.EventHandler(this.control_DoubleClick);
            this.folderLabel3.Click += new System.EventHandler(this.control_Click);
            // 
            // iconPanel
            // 
            this.iconPanel.AutoSize = true;
            this.iconPanel.BackColor = System.Drawing.Color.Transparent;
            this.iconPanel.Controls.Add(this.pictureBox1);
            this.iconPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.iconPanel.Location = new System.Drawing.Point(0, 0);
            this.iconPanel.Name = "iconPanel";
            this.iconPanel.Size = new System.Drawing.Size(24, 254);
            this.iconPanel.TabIndex = 4;
            this.iconPanel.Click += new System.EventHandler(this.control_Click);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.folderLabel1, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.folderLabel3, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.folderLabel2, 0, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(24, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 4;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 14F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 14F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 14F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(471, 254);
            this.tableLayoutPanel.TabIndex = 5;
            this.tableLayoutPanel.DoubleClick += new System.EventHandler(this.control_DoubleClick);
            this.tableLayoutPanel.Click += new System.EventHandler(this.control_Click);
            // 
            // SimpleFolder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.iconPanel);
            this.Name = "SimpleFolder";
            this.Size = new System.Drawing.Size(495, 254);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.iconPanel.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label folderLabel1;
        private System.Windows.Forms.Label folderLabel2;
        private System.Windows.Forms.Label folderLabel3;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Panel iconPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;

        public enum ViewStyle
        {
            LittleImage,
            BigImage
        }
    }
}

#pragma warning restore 1591
