namespace MiraTro.Components.Controls
{
    partial class InProgressIndicator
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
            this.pnlCalibrationProgress = new System.Windows.Forms.TableLayoutPanel();
            this.progressBar = new MiraTro.Components.Controls.GlassyProgressBar();
            this.lblInProgress = new MiraTro.Components.Controls.DropShadowLabel();
            this.pnlCalibrationProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCalibrationProgress
            // 
            this.pnlCalibrationProgress.BackColor = System.Drawing.Color.Transparent;
            this.pnlCalibrationProgress.ColumnCount = 3;
            this.pnlCalibrationProgress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlCalibrationProgress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlCalibrationProgress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlCalibrationProgress.Controls.Add(this.progressBar, 1, 2);
            this.pnlCalibrationProgress.Controls.Add(this.lblInProgress, 1, 1);
            this.pnlCalibrationProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCalibrationProgress.Location = new System.Drawing.Point(0, 0);
            this.pnlCalibrationProgress.Margin = new System.Windows.Forms.Padding(0);
            this.pnlCalibrationProgress.Name = "pnlCalibrationProgress";
            this.pnlCalibrationProgress.RowCount = 3;
            this.pnlCalibrationProgress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlCalibrationProgress.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlCalibrationProgress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlCalibrationProgress.Size = new System.Drawing.Size(537, 140);
            this.pnlCalibrationProgress.TabIndex = 1;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.progressBar.Location = new System.Drawing.Point(138, 101);
            this.progressBar.Margin = new System.Windows.Forms.Padding(15);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(261, 20);
            this.progressBar.Style = MiraTro.Components.Controls.GlassyProgressBarStyle.Indeterminate;
            this.progressBar.TabIndex = 0;
            // 
            // lblInProgress
            // 
            this.lblInProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInProgress.AutoSize = true;
            this.lblInProgress.DropShadowEnabled = true;
            this.lblInProgress.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold);
            this.lblInProgress.ForeColor = System.Drawing.Color.White;
            this.lblInProgress.Location = new System.Drawing.Point(117, 54);
            this.lblInProgress.Margin = new System.Windows.Forms.Padding(20, 0, 3, 0);
            this.lblInProgress.Name = "lblInProgress";
            this.lblInProgress.ShadowColor = System.Drawing.Color.Black;
            this.lblInProgress.ShadowOffset = 1;
            this.lblInProgress.Size = new System.Drawing.Size(320, 32);
            this.lblInProgress.TabIndex = 0;
            this.lblInProgress.Text = "Calibration In Progress";
            // 
            // InProgressIndicator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlCalibrationProgress);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "InProgressIndicator";
            this.Size = new System.Drawing.Size(537, 140);
            this.pnlCalibrationProgress.ResumeLayout(false);
            this.pnlCalibrationProgress.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel pnlCalibrationProgress;
        private DropShadowLabel lblInProgress;
        private GlassyProgressBar progressBar;
    }
}
