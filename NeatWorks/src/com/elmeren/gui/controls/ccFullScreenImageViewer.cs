/*
 * Shows a document's page images in a maximized dialog. The constructor only stores the document,
 * the starting page and the object type. The image viewer itself is built in the Shown handler, so
 * it is created after the form is first displayed, and it fills pnlImageArea. Closing the form
 * disposes it, and Dispose also disposes the viewer when one was created.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.elmeren.documents;
using com.elmeren.utilities;
using PeltaBex.SynoNix.SDK.Interop;
using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Forms;

namespace com.elmeren.gui.controls
{
	[DesignerCategory("Form")]
    internal class ccFullScreenImageViewer : BaseNeatForm
	{
		private readonly IDocumentWithImage oDocumentWithImage;
		private readonly int iGotoPage;
		private readonly enumObjectTypes eFullScreenType;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pnlImageArea;
		private ccImageViewer oImageViewer;
		private StandardButton btnClose;

		public ccFullScreenImageViewer(IDocumentWithImage oDocumentWithImage, int iGotoPage, enumObjectTypes eFullScreenType)
		{
			InitializeComponent();
			this.oDocumentWithImage = oDocumentWithImage;
			this.iGotoPage = iGotoPage;
			this.eFullScreenType = eFullScreenType;
            // Runs after InitializeComponent, so the designer-created controls already exist when
            // the form is scaled.
            ccDPIUtil.SetScaling(this);
			Shown += ccFullScreenImageViewer_Shown;
		}

		private void ccFullScreenImageViewer_Shown( object sender, EventArgs e ) {
			LoadImageViewer();
		}

        protected override void OnFormClosing( FormClosingEventArgs e ) {
            Dispose();
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
			if (oImageViewer != null)
			{
				oImageViewer.Dispose();
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            pnlImageArea = new System.Windows.Forms.Panel();
            btnClose = new StandardButton();
            pnlImageArea.SuspendLayout();
            SuspendLayout();
            // 
            // pnlImageArea
            // 
            pnlImageArea.AutoScroll = true;
            pnlImageArea.BackColor = Color.WhiteSmoke;
            pnlImageArea.Controls.Add(btnClose);
            pnlImageArea.Dock = DockStyle.Fill;
            pnlImageArea.Location = new Point(0, 0);
            pnlImageArea.Name = "pnlImageArea";
            pnlImageArea.RightToLeft = RightToLeft.No;
            pnlImageArea.Size = new Size(1016, 581);
            pnlImageArea.TabIndex = 0;
            // 
            // btnClose
            // 
            btnClose.Anchor = AnchorStyles.Top|AnchorStyles.Right;
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Location = new Point(931, 3);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(0, 0);
            btnClose.TabIndex = 3;
            btnClose.Text = "Close";
            btnClose.Click += btnClose_Click;
            // 
            // ccFullScreenImageViewer
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScroll = true;
            CancelButton = btnClose;
            ClientSize = new Size(1016, 581);
            Controls.Add(pnlImageArea);
            KeyPreview = true;
            MinimizeBox = false;
            Name = "ccFullScreenImageViewer";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Image Viewer";
            WindowState = FormWindowState.Maximized;
            pnlImageArea.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

		private void LoadImageViewer()
		{
			try
			{
				oImageViewer = new ccImageViewer(string.Empty, pnlImageArea, null, eFullScreenType, ImageProcessing.Instance);
				pnlImageArea.Controls.Add(oImageViewer);
				oImageViewer.Dock = DockStyle.Fill;
                oImageViewer.CurrentPage = iGotoPage;
				// The as cast hands SetImageList null when the document is not an acDocument.
				oImageViewer.SetImageList(oDocumentWithImage as acDocument);
				oImageViewer.Focus();
				ccCursor.Default();
			}
			finally 
			{
				// There is no catch block, so an exception from building the viewer still
				// propagates, but the cursor is reset first.
				ccCursor.ForceDefault();
			}
		}

		private void btnClose_Click( object sender, EventArgs e ) {
			Close();
		}
	}
}
