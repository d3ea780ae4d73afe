/*
 * Shows a thumbnail inside a bordered, shadowed panel, with a small cancel button anchored to the
 * bottom-right corner. Assigning Image decides whether the button is shown and re-arms
 * cancellation. A click on the button raises ItemCancelled with the stored QueuePosition at most
 * once until the next Image assignment. The processing state passes straight through to the inner
 * picture box.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using MiraTro.Components.Controls;
using MiraTro.QuickScan.Properties;

namespace MiraTro.QuickScan.Controls {
  /// <summary>
  /// <para>A PictureBox replacement that gives the image thumbnail a fancy shadow</para>
  /// <para>And automatically displays a processing indicator when image loading is delayed</para>
  /// </summary>
  public class CancelPictureBox : UserControl {
    public delegate void ItemCancelledDelegate(int queuePosition);

    /// <summary>
    /// Latches after the first cancel click so repeated clicks raise no further events; only the
    /// Image setter clears it.
    /// </summary>
    private bool _cancelRequested = false;
    private int _queuePosition = 0;

    private MultiTalentedPanel borderPanel;
    private ProcessingPictureBox pictureBox;
    private PictureBox pbCancelButton;
    private ToolTip toolTip;
    private IContainer components = null;

    /// <summary>
    /// The empty default handler lets ItemCancelled be raised without a null check.
    /// </summary>
    public event ItemCancelledDelegate ItemCancelled = delegate { };

    public int QueuePosition {
      get { return _queuePosition; }
      set { _queuePosition = value; }
    }

    private bool _canCancel = true;

    public bool CanCancel {
      get { return _canCancel; }
      set {
        _canCancel = value;
        SetCancelButtonVisibility(_canCancel);
      }
    }

    [DefaultValue(false)]
    public bool IsProcessing {
      get { return pictureBox.IsProcessing; }
      set { pictureBox.IsProcessing = value; }
    }

    private delegate void SetCancelButtonVisibilityDelegate(bool visible);

    /// <summary>
    /// When called off the UI thread, Invoke re-enters this method on the control's thread and
    /// blocks until it returns.
    /// </summary>
    private void SetCancelButtonVisibility(bool visible) {
      if (this.InvokeRequired) {
        SetCancelButtonVisibilityDelegate method = SetCancelButtonVisibility;
        this.Invoke(method, visible);
      }
      else {
        pbCancelButton.Visible = visible;  
      }
    }

    public CancelPictureBox()
        : base() {
      InitializeComponent();

      this.BackColor = System.Drawing.Color.Transparent;

      pbCancelButton.Click += new EventHandler(pbCancelButton_Click);
    }

    private void pbCancelButton_Click(object sender, EventArgs e) {
      if (!_cancelRequested) {
        _cancelRequested = true;
        ItemCancelled(QueuePosition);
      }
    }

    public System.Drawing.Color ImageBackColor {
      get { return pictureBox.BackColor; }
      set { pictureBox.BackColor = value; }
    }

    public System.Drawing.Image Image {
      get { return pictureBox.Image; }
      set {
        pictureBox.Image = value;
        // A non-null image shows the cancel button and null hides it.
        CanCancel = (pictureBox.Image != null);

        // Either way, a new image makes a fresh cancel click possible again.
        _cancelRequested = false;

        // Clearing the image also stops the processing indicator.
        if (value == null)
          IsProcessing = false;
      }
    }

    /// <summary>
    /// InitializeComponent attaches these handlers to the cancel button, where they swap its image
    /// for hover, press and release.
    /// </summary>
    private void pictureBox_MouseEnter(object sender, EventArgs e) {
      pbCancelButton.Image = Resources.cancelx_mouse;
    }

    private void pictureBox_MouseLeave(object sender, EventArgs e) {
      pbCancelButton.Image = Resources.cancelx_default;
    }

    private void pictureBox_MouseDown(object sender, MouseEventArgs e) {
      pbCancelButton.Image = Resources.cancelx_click;
    }

    private void pictureBox_MouseUp(object sender, MouseEventArgs e) {
      pbCancelButton.Image = Resources.cancelx_mouse;
    }

    protected override void Dispose(bool disposing) {
      // components owns the tool tip, while the base class disposes child controls through
      // Controls.
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.borderPanel = new MiraTro.Components.Controls.MultiTalentedPanel();
      this.pbCancelButton = new MiraTro.Components.Controls.ProcessingPictureBox();
      this.pictureBox = new MiraTro.Components.Controls.ProcessingPictureBox();
      this.borderPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbCancelButton)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
      this.SuspendLayout();
      // 
      // borderPanel
      // 
      this.borderPanel.BackColor = System.Drawing.Color.Transparent;
      this.borderPanel.BorderColor = System.Drawing.Color.Silver;
      this.borderPanel.BorderWidth = 1;
      this.borderPanel.Controls.Add(this.pbCancelButton);
      this.borderPanel.Controls.Add(this.pictureBox);
      this.borderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.borderPanel.DropShadow = true;
      this.borderPanel.GradientAngle = 0;
      this.borderPanel.GradientColor = System.Drawing.Color.Empty;
      this.borderPanel.Location = new System.Drawing.Point(0, 0);
      this.borderPanel.Name = "borderPanel";
      this.borderPanel.Padding = new System.Windows.Forms.Padding(5);
      this.borderPanel.ShadowColor = System.Drawing.Color.Black;
      this.borderPanel.ShadowCornerRadius = 1;
      this.borderPanel.ShadowDepth = 2;
      this.borderPanel.ShadowOffset = 1;
      this.borderPanel.Size = new System.Drawing.Size(49, 56);
      this.borderPanel.TabIndex = 0;
      // 
      // pbCancelButton
      // 
      this.pbCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.pbCancelButton.BackColor = System.Drawing.Color.Transparent;
      this.pbCancelButton.Image = Resources.cancelx_default;
      this.pbCancelButton.InitialImage = Resources.cancelx_default;
      this.pbCancelButton.Location = new System.Drawing.Point(29, 36);
      this.pbCancelButton.Margin = new System.Windows.Forms.Padding(0);
      this.pbCancelButton.Name = "pbCancelButton";
      this.pbCancelButton.Size = new System.Drawing.Size(14, 14);
      this.pbCancelButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pbCancelButton.TabIndex = 1;
      this.pbCancelButton.TabStop = false;
      this.toolTip.SetToolTip(this.pbCancelButton, "Cancel");
      this.pbCancelButton.MouseLeave += new System.EventHandler(this.pictureBox_MouseLeave);
      this.pbCancelButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseDown);
      this.pbCancelButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseUp);
      this.pbCancelButton.MouseEnter += new System.EventHandler(this.pictureBox_MouseEnter);
      // 
      // pictureBox
      // 
      this.pictureBox.BackColor = System.Drawing.Color.WhiteSmoke;
      this.pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pictureBox.Location = new System.Drawing.Point(5, 5);
      this.pictureBox.Name = "pictureBox";
      this.pictureBox.Size = new System.Drawing.Size(39, 46);
      this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this.pictureBox.TabIndex = 0;
      this.pictureBox.TabStop = false;
      // 
      // CancelPictureBox
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Controls.Add(this.borderPanel);
      this.Name = "CancelPictureBox";
      this.Size = new System.Drawing.Size(49, 56);
      this.borderPanel.ResumeLayout(false);
      this.borderPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbCancelButton)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
