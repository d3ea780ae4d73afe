/*
 * Shows a print or export preview where the pages of an ActiveReport come first and the images
 * from a cache manager follow. The preview control asks for each page through its page-changed
 * event, and the handler draws either a report page or a cached image file. It also resizes the
 * paper to fit that page. When the user presses the print/export button, the stored document, user
 * choices, form type and image cache go to the chosen output type.
 */
namespace com.elmeren.gui.forms
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using com.elmeren.gui.controls.printing;
	using com.elmeren.printing;
	using com.elmeren.utilities;

	using MiraTro.Components.Forms;

	using DataDynamics.ActiveReports;

	/// <summary>
	/// Preview form for printing or exporting report pages followed by cached images.
	/// </summary>
	[System.ComponentModel.DesignerCategory("Form")]
	internal class ccPreviewForm : BaseNeatForm
	{
		#region Variables

		private com.elmeren.gui.controls.printing.AwPrintPreview awPrintPreview1;
		private System.Windows.Forms.Label label1;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Holds the image file paths that come after the report pages; its Count is added to the
		/// total page count.
		/// </summary>
		private readonly ccImageCacheManager oImageCacheManager;
		private readonly acPrintPreviewExport oActualOutputType;
		private readonly IPrintDocument _OPrintDocument;
		private readonly ccPrinterUserSelectionData oUserChoices;
		private readonly FormType eFormType;

		private readonly ActiveReport report;
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
            base.Dispose(disposing);
		}		

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
		    this.awPrintPreview1 = new com.elmeren.gui.controls.printing.AwPrintPreview();
		    this.SuspendLayout();
		    // 
		    // label1
		    // 
		    this.label1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
		        | System.Windows.Forms.AnchorStyles.Right;
		    this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		    this.label1.Location = new System.Drawing.Point(0, 0);
		    this.label1.Name = "label1";
		    this.label1.Size = new System.Drawing.Size(792, 2);
		    this.label1.TabIndex = 0;
		    // 
		    // awPrintPreview1
		    // 
		    this.awPrintPreview1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
		        | System.Windows.Forms.AnchorStyles.Left) 
		        | System.Windows.Forms.AnchorStyles.Right);
		    this.awPrintPreview1.DocumentName = "SampleDocument";
		    this.awPrintPreview1.Location = new System.Drawing.Point(0, 2);
		    this.awPrintPreview1.Name = "awPrintPreview1";
		    this.awPrintPreview1.PageCount = 3;
		    this.awPrintPreview1.PreviewScale = 1F;
		    this.awPrintPreview1.Size = new System.Drawing.Size(792, 552);
		    this.awPrintPreview1.TabIndex = 1;
		    this.awPrintPreview1.CurrentPageChanged += new com.elmeren.gui.controls.printing.ccCurrentPageChangedEventHandler(this.awPrintPreview1_CurrentPageChanged);
		    this.awPrintPreview1.PrintExportButtonClicked += new com.elmeren.gui.controls.printing.ccPrintExportButtonClickEventHandler(this.awPrintPreview1_PrintExportButtonClicked);
		    // 
		    // ccPreviewForm
		    // 
		    this.ClientSize = new System.Drawing.Size(792, 553);
		    this.Controls.Add(this.label1);
		    this.Controls.Add(this.awPrintPreview1);
		    this.Name = "ccPreviewForm";
		    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		    this.Text = "Preview";
		    this.ResumeLayout(false);

		}


		/// <summary>
		/// Initializes a new instance of the <see cref="ccPreviewForm"/> class.
		/// </summary>
		/// <param name="oCurrentScreen">The document to print or export.</param>
		internal ccPreviewForm(ccImageCacheManager imageCacheManager, ActiveReport report, acPrintPreviewExport actualOutputType, 
			IPrintDocument oCurrentScreen, 
			ccPrinterUserSelectionData oUserChoices, FormType eFormType)
		{
			// Must run first, because the preview control it creates is configured below.
			this.InitializeComponent();

			this.oImageCacheManager = imageCacheManager;
			this.oActualOutputType = actualOutputType;
			this._OPrintDocument = oCurrentScreen;
			this.oUserChoices = oUserChoices;
			this.eFormType = eFormType;

			this.report = report;

			// Any output type other than ccPrint is treated as an export preview.
			if(actualOutputType is ccPrint)
			{
				this.awPrintPreview1.IsExportPreview = false; // we are in print
			}
			else
			{
				this.awPrintPreview1.IsExportPreview = true;
			}
			this.awPrintPreview1.PaperKind = ccPaperKind.Custom;
			// A report with 3 pages and 2 cached images gives 5 preview pages.
			this.awPrintPreview1.PageCount = this.report.Document.Pages.Count + imageCacheManager.Count;
		}

		#region Events
		private void awPrintPreview1_CurrentPageChanged(object sender, AwGraphicsEventArgs e)
		{
			// Page numbers are 1-based, so numbers up to this count are report pages and higher
			// numbers are cached images.
			int adPagesCount = this.report.Document.Pages.Count;

			if (e.PageNumber <= adPagesCount)
			{
                // Multiplying by 25.4 turns inches into millimetres, and the paper size is
                // reassigned only when it differs from the current one.
                if (this.awPrintPreview1.PaperSize.Width != (float)(this.report.Document.Pages[e.PageNumber - 1].Width * 25.4)
                    || this.awPrintPreview1.PaperSize.Height != (float)(this.report.Document.Pages[e.PageNumber - 1].Height * 25.4))
				{
                    this.awPrintPreview1.PaperSize = new ccPaperSizeF((float)(this.report.Document.Pages[e.PageNumber - 1].Width * 25.4),
                        (float)(this.report.Document.Pages[e.PageNumber - 1].Height * 25.4));
				}

                e.Graphics.PageUnit = GraphicsUnit.Pixel;
                RectangleF oRectangle = new RectangleF(0, 0, this.report.Document.Pages[e.PageNumber - 1].Width,
                    this.report.Document.Pages[e.PageNumber - 1].Height);
                this.report.Document.Pages[e.PageNumber - 1].Draw(e.Graphics, oRectangle);
			}
			else
			{
				// With 3 report pages, page 5 maps to cache index 5 - 3 - 1 = 1, the second cached
				// image.
				Image oImage = Image.FromFile(this.oImageCacheManager[e.PageNumber - adPagesCount - 1]);

                // Pixels divided by dpi give inches, so 850 px at 100 dpi is 8.5 in, or 215.9 mm.
                if (this.awPrintPreview1.PaperSize.Width != (float)(oImage.Width * 25.4 / oImage.HorizontalResolution)
                    || this.awPrintPreview1.PaperSize.Height != (float)(oImage.Height * 25.4 / oImage.VerticalResolution))
				{
                    this.awPrintPreview1.PaperSize = new ccPaperSizeF((float)(oImage.Width * 25.4 / oImage.HorizontalResolution),
                        (float)(oImage.Height * 25.4 / oImage.VerticalResolution));
				}

				e.Graphics.DrawImage(oImage, 0, 0);

				// Disposing right after drawing releases the image file before the next page is
				// loaded.
				oImage.Dispose();
			}
		}

		private void awPrintPreview1_PrintExportButtonClicked(object sender, EventArgs e)
		{
			// Send Data To OutputType
			this.oActualOutputType.GenerateOutput(this._OPrintDocument, this.oUserChoices, 
				this.eFormType, this.oImageCacheManager);
		}
		#endregion
	}
}
