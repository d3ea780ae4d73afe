namespace MiraTro.Components.Controls.Imaging
{
    partial class Filmstrip
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip _toolTip;
        private System.Windows.Forms.FlowLayoutPanel pnlThumbnails;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private ImageViewerButton btnScrollRight;
        private ImageViewerButton btnScrollLeft;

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
            this.pnlThumbnails = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.btnScrollLeft = new ImageViewerButton();
            this.btnScrollRight = new ImageViewerButton();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlThumbnails
            // 
            this.pnlThumbnails.AutoSize = true;
            this.pnlThumbnails.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlThumbnails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlThumbnails.Location = new System.Drawing.Point(31, 0);
            this.pnlThumbnails.Margin = new System.Windows.Forms.Padding(0);
            this.pnlThumbnails.Name = "pnlThumbnails";
            this.pnlThumbnails.Size = new System.Drawing.Size(276, 137);
            this.pnlThumbnails.TabIndex = 1;
            this.pnlThumbnails.TabStop = true;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.btnScrollLeft, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.btnScrollRight, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.pnlThumbnails, 1, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(338, 137);
            this.tableLayoutPanel.TabIndex = 3;
            // 
            // btnScrollLeft
            // 
            this.btnScrollLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.btnScrollLeft.ButtonImage = global::MiraTro.Components.Properties.Resources.pageBackImage;
            this.btnScrollLeft.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnScrollLeft.DisplayStyle = MiraTro.Components.Controls.Buttons.ButtonDisplayStyle.Image;
            this.btnScrollLeft.Location = new System.Drawing.Point(3, 32);
            this.btnScrollLeft.Name = "btnScrollLeft";
            this.btnScrollLeft.Size = new System.Drawing.Size(25, 72);
            this.btnScrollLeft.TabIndex = 9;
            this.btnScrollLeft.Click += new System.EventHandler(this.btnScrollLeft_Click);
            // 
            // btnScrollRight
            // 
            this.btnScrollRight.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.btnScrollRight.ButtonImage = global::MiraTro.Components.Properties.Resources.pageForwardImage;
            this.btnScrollRight.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnScrollRight.DisplayStyle = MiraTro.Components.Controls.Buttons.ButtonDisplayStyle.Image;
            this.btnScrollRight.Location = new System.Drawing.Point(310, 32);
            this.btnScrollRight.Name = "btnScrollRight";
            this.btnScrollRight.Size = new System.Drawing.Size(25, 72);
            this.btnScrollRight.TabIndex = 8;
            this.btnScrollRight.Click += new System.EventHandler(this.btnScrollRight_Click);
            // 
            // Filmstrip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "Filmstrip";
            this.Size = new System.Drawing.Size(338, 137);
            this.Load += new System.EventHandler(this.Filmstrip_Load);
            this.Resize += new System.EventHandler(this.Filmstrip_Resize);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
