/*
 * Assembles an image viewer from a zoomable picture box, a page-number label, a thumbnail
 * filmstrip and a button bar, and re-raises the bar's delete, reorder, paging, adjust and rotate
 * clicks as its own events while handling zoom itself. The filmstrip is driven by a
 * FilmstripPresenter that is created on first use, and that in turn creates a ThumbnailGenerator
 * whose square size comes from the filmstrip. The constructor must run InitializeComponent before
 * either lazy property is read, because both depend on the designer-created child controls. The
 * page label is refreshed from _pageNumber and _pageCount whenever either changes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using MiraTro.Components;
using MiraTro.Components.Imaging;
using MiraTro.Components.Properties;

namespace MiraTro.Components.Controls.Imaging
{
	public class ImageViewer : UserControl, IImageViewerView
	{
		#region Events
		/// <summary>
		/// Each event starts with an empty handler, so raising it with no subscribers does not
		/// throw a NullReferenceException.
		/// </summary>
		public event ImageSelectedDelegate ImageSelected = delegate { };
		public event ImageViewerControls.ButtonClickDelegate DeleteClicked = delegate { };
		public event ImageViewerControls.ButtonClickDelegate ReorderClicked = delegate { };
		public event ImageViewerControls.ButtonClickDelegate PageBackwardClicked = delegate { };
		public event ImageViewerControls.ButtonClickDelegate PageForwardClicked = delegate { };
		public event ImageViewerControls.ButtonClickDelegate AdjustImageClicked = delegate { };
		public event ImageViewerControls.ButtonClickDelegate RotateLeftClicked = delegate { };
		public event ImageViewerControls.ButtonClickDelegate RotateRightClicked = delegate { };
		#endregion
		#region Data members
		/// <summary>
		/// One-based page shown in the label; SetImages turns a zero-based filmstrip position 0
		/// into page 1.
		/// </summary>
		private int _pageNumber = 1;
		private int _pageCount = 1;

		private FilmstripPresenter _filmstripPresenter;
		private IThumbnailGenerator _thumbnailGenerator;
		#endregion

		#region Constructor

		public ImageViewer()
		{
			InitializeComponent();

			// Zoom clicks are handled here directly, while rotate clicks go through RotateLeft and
			// RotateRight, which raise RotateLeftClicked and RotateRightClicked.
			imageViewerControls.ZoomIn += new ImageViewerControls.ButtonClickDelegate(ZoomIn);
			imageViewerControls.ZoomOut += new ImageViewerControls.ButtonClickDelegate(ZoomOut);
			imageViewerControls.RotateLeft += new ImageViewerControls.ButtonClickDelegate(RotateLeft);
			imageViewerControls.RotateRight += new ImageViewerControls.ButtonClickDelegate(RotateRight);
			imageViewerControls.Delete += new ImageViewerControls.ButtonClickDelegate(imageViewerControls_DeleteClicked);
			imageViewerControls.Reorder += new ImageViewerControls.ButtonClickDelegate(imageViewerControls_ReorderClicked);
			imageViewerControls.PageBackward += new ImageViewerControls.ButtonClickDelegate(imageViewerControls_PageBackwardClicked);
			imageViewerControls.PageForward += new ImageViewerControls.ButtonClickDelegate(imageViewerControls_PageForwardClicked);
			imageViewerControls.AdjustImage += new ImageViewerControls.ButtonClickDelegate(imageViewerControls_AdjustImage);

			neatPictureBox.MouseUp += new MouseEventHandler(neatPictureBox_MouseUp);
			neatPictureBox.MouseDown += new MouseEventHandler(neatPictureBox_MouseDown);

			// Set after InitializeComponent, which assigns null to DefaultImage; setting it
			// earlier would be overwritten.
			neatPictureBox.DefaultImage = Resources.DefaultImageViewerGraphic;
		}

		#endregion

		#region Public Methods

		public void SetImages(List<IImageToProcess> filmStripImages, int selectedImagePosition)
		{
			// Clears the filmstrip before handing over the new list; PageCount is left unchanged,
			// so the label's total keeps its last value.
			ClearAllImages();
			Presenter.SetImages(filmStripImages, selectedImagePosition);
			PageNumber = selectedImagePosition + 1;
		}

		#endregion

		#region Private Event Methods

		private void filmstrip_ImageSelected(int imagePosition)
		{
			// Re-raises the filmstrip selection with the position the presenter reported.
			ImageSelected(imagePosition);
		}

		private void imageViewerControls_AdjustImage()
		{
			AdjustImageClicked();
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Unlike the Image setter, this also resets the picture box to BestFit and the default
		/// zoom, so a new image is not shown at the previous image's zoom.
		/// </summary>
		public void SetImage(byte[] imageData)
		{
			neatPictureBox.Image = imageData;
			neatPictureBox.SizeMode = ViewerSizeMode.BestFit;
			neatPictureBox.ZoomToDefault();
		}

		public void SetViewerControlsEnabled(bool enabled)
		{
			imageViewerControls.Enabled = enabled;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool CanRotate
		{
			// False while thumbnails are being generated; reading it creates the generator if it
			// does not exist yet. NotifyUserNoRotationNow shows a message about this same
			// condition.
			get { return !ThumbnailGenerator.IsGenerating; }
		}

		public bool DeleteEnabled { set { imageViewerControls.DeleteEnabled = value; } }
		public bool ReorderEnabled { set { imageViewerControls.ReorderEnabled = value; } }
		public bool PageBackwardEnabled { set { imageViewerControls.PageBackwardEnabled = value; } }
		public bool PageForwardEnabled { set { imageViewerControls.PageForwardEnabled = value; } }
		/// <summary>
		/// Sets all four multi-page buttons at once; the individual setters above change one each.
		/// </summary>
		public bool MultiPageControlsEnabled
		{
			set
			{
				imageViewerControls.DeleteEnabled = value;
				imageViewerControls.ReorderEnabled = value;
				imageViewerControls.PageBackwardEnabled = value;
				imageViewerControls.PageForwardEnabled = value;
			}
		}

		public bool ImageAdjustmentEnabled
		{
			get
			{
				return imageViewerControls.AllowAdjustImage;
			}
			set
			{
				imageViewerControls.AllowAdjustImage = value;
			}
		}

		/// <summary>
		/// Reads and writes the same AllowAdjustImage flag as ImageAdjustmentEnabled; in addition,
		/// the setter makes the minimum width 336 when true and 295 when false, with the height
		/// kept at 250.
		/// </summary>
		public bool ImageAdjustmentVisible
		{
			get
			{
				return imageViewerControls.AllowAdjustImage;
			}
			set
			{
				imageViewerControls.AllowAdjustImage = value;
				MinimumSize = value ? new Size(336, 250) : new Size(295, 250);
			}
		}

        public int PageNumber
        {
            get
            {
                return _pageNumber;
            }
            set
            {
                // Every assignment refreshes the label, so it always reflects the current pair.
                _pageNumber = value;
                UpdatePageNumberLabel();
            }
        }
        public int PageCount
		{
			get
			{
				return _pageCount;
			}
			set
			{
				_pageCount = value;
				UpdatePageNumberLabel();
			}
		}
		public ViewerSizeMode SizeMode
		{
			set
			{
				neatPictureBox.SizeMode = value;
			}
		}
		public byte[] Image
		{
			set
			{
				neatPictureBox.Image = value;
			}
		}
		public int ImageHeight
		{
			get
			{
				return neatPictureBox.ImageHeight;
			}
		}
		public int ImageWidth
		{
			get
			{
				return neatPictureBox.ImageWidth;
			}
		}
		public byte[] ImageFromViewerToByteArray()
		{
			return neatPictureBox.ImageFromViewerToByteArray();
		}

		#endregion

		#region ImageViewer Methods

		/// <summary>
		/// With page 3 of 5 the text is "[3 / 5]" and the label is shown; with 1 of 1 it reads "[1
		/// / 1]" and is hidden, because visibility needs a count above 1.
		/// </summary>
		private void UpdatePageNumberLabel()
		{
			lblPageNumber.Text = "[" + _pageNumber + " / " + _pageCount + "]";
			PageNumberLabelVisibility = _pageCount > 1;
		}

		/// <summary>
		/// Each property setter already refreshes the label; the final call produces the same text
		/// and visibility.
		/// </summary>
		public void SetPageNumberLabel(int pageNumber, int pageCount)
		{
			PageNumber = pageNumber;
			PageCount = pageCount;
			UpdatePageNumberLabel();
		}

		#region Label Properties

		private bool PageNumberLabelVisibility
		{
			set
			{
				lblPageNumber.Visible = value;
			}
		}

		#endregion Label Properties

		#region Image Manipulation Methods

		public void ZoomIn()
		{
			neatPictureBox.ZoomIn(1.1f);
		}

		public void ZoomOut()
		{
			// 0.90909090909 is the reciprocal of 1.1 to eleven decimal places.
			neatPictureBox.ZoomOut(0.90909090909f);
		}

		public void ZoomToDefault()
		{
			neatPictureBox.ZoomToDefault();
		}

		public void RefreshImage()
		{
			neatPictureBox.Refresh();
		}

		public void RotateLeft()
		{
			// Invoke cannot hit null here because the event was initialized with an empty handler.
			RotateLeftClicked.Invoke();
		}

		public void RotateRight()
		{
			RotateRightClicked.Invoke();
		}

		public void NotifyUserNoRotationNow()
		{
			// Modal error box owned by this control.
			MessageBox.Show(this, "Images can not be rotated until all thumbnails have loaded.", "Can Not Rotate", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		#endregion Image Manipulation Methods

		#endregion Public Methods
		
		#region ImageViewerControls Event Methods

		private void imageViewerControls_DeleteClicked()
		{
			DeleteClicked();
		}
		private void imageViewerControls_ReorderClicked()
		{
			ReorderClicked();
		}
		private void imageViewerControls_PageBackwardClicked()
		{
			PageBackwardClicked();
		}

		private void imageViewerControls_PageForwardClicked()
		{
			PageForwardClicked();
		}

		#endregion

		#region Public Properties

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int SelectedImageIdInFilmstrip
		{
			// Returns the same presenter position as SelectedImagePosition.
			get { return Presenter.SelectedImagePosition; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int ThumbnailSize
		{
			// Read from the filmstrip and used as both the width and height when the thumbnail
			// generator is created.
			get { return filmstrip.ThumbnailSize; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectedImagePosition
		{
			get { return Presenter.SelectedImagePosition; }
			// Only the presenter's selection changes; PageNumber is not updated by this setter.
			set { Presenter.SelectedImagePosition = value; }

		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Image SelectedImage
		{
			set { Presenter.SelectedImage = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool FilmstripVisibility
		{
			get { return Presenter.Visible; }
			// Reading or writing this creates the presenter if needed.
			set { Presenter.Visible = value; }
		}

		public IThumbnailGenerator ThumbnailGenerator
		{
			get
			{
				if (_thumbnailGenerator == null)
				{
					// Created once, on first access, with the filmstrip's thumbnail size at that
					// moment; the ints are passed by value, so later size changes do not reach
					// this generator.
					_thumbnailGenerator = new MiraTro.Components.Imaging.ThumbnailGenerator(
						PeltaBex.SynoNix.SDK.Interop.ImageProcessing.Instance,
						ThumbnailSize,
						ThumbnailSize);
				}
				return _thumbnailGenerator;
			}
		}
		#endregion

		#region Private Properties

		private FilmstripPresenter Presenter
		{
			get
			{
				if (_filmstripPresenter == null)
				{
					// Built on first access, which also forces the thumbnail generator to be
					// created. The lines below go through the Presenter property safely, because
					// the field is already set; the ImageSelected subscription therefore happens
					// only once.
					_filmstripPresenter = new FilmstripPresenter(filmstrip, ThumbnailGenerator);
					Presenter.ControlBackground = Color.FromArgb(102, 102, 102);
					Presenter.ThumbnailLabelColor = Color.White;
					Presenter.ImageSelected += new ImageSelectedDelegate(filmstrip_ImageSelected);
				}
				return _filmstripPresenter;
			}
		}
		#endregion

		#region Public Methods

		public void ClearAllImages()
		{
			// Only the filmstrip is cleared; the picture box image and page label keep their
			// values.
			Presenter.ClearAllImages();
		}

		#endregion

        #region Disposable

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
			// The picture box is disposed here before the base control disposes its children.
			neatPictureBox.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			tableLayoutPanel = new TableLayoutPanel();
			lblPageNumber = new Label();
			neatPictureBox = new NeatPictureBox();
			imageViewerControls = new ImageViewerControls();
			filmstrip = new Filmstrip();
			tableLayoutPanel.SuspendLayout();
			SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			tableLayoutPanel.AutoSize = true;
			tableLayoutPanel.BackColor = Color.FromArgb(102, 102, 102);
			tableLayoutPanel.ColumnCount = 1;
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel.Controls.Add(neatPictureBox, 0, 0);
			tableLayoutPanel.Controls.Add(imageViewerControls, 0, 3);
			tableLayoutPanel.Controls.Add(lblPageNumber, 0, 1);
			tableLayoutPanel.Controls.Add(filmstrip, 0, 2);
			tableLayoutPanel.Dock = DockStyle.Fill;
			tableLayoutPanel.Location = new Point(0, 0);
			tableLayoutPanel.Margin = new Padding(0);
			tableLayoutPanel.Name = "tableLayoutPanel";
			tableLayoutPanel.RowCount = 3;
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel.RowStyles.Add(new RowStyle());
			tableLayoutPanel.RowStyles.Add(new RowStyle());
			tableLayoutPanel.RowStyles.Add(new RowStyle());
			tableLayoutPanel.Size = new Size(336, 466);
			tableLayoutPanel.TabIndex = 1;
			// 
			// lblPageNumber
			// 
			lblPageNumber.Anchor = AnchorStyles.Right;
			lblPageNumber.AutoSize = true;
			lblPageNumber.ForeColor = Color.White;
			lblPageNumber.Location = new Point(292, 315);
			lblPageNumber.Name = "lblPageNumber";
			lblPageNumber.Padding = new Padding(0, 5, 5, 5);
			lblPageNumber.Size = new Size(41, 23);
			lblPageNumber.TabIndex = 1;
			lblPageNumber.Text = "[1 / 1]";
			// 
			// neatPictureBox
			// 
			neatPictureBox.AutoScroll = true;
			neatPictureBox.AutoSize = true;
			neatPictureBox.BackColor = Color.FromArgb(102, 102, 102);
			neatPictureBox.DefaultImage = null;
			neatPictureBox.Dock = DockStyle.Fill;
			neatPictureBox.Image = null;
			neatPictureBox.Location = new Point(15, 15);
			neatPictureBox.Margin = new Padding(15, 15, 15, 0);
			neatPictureBox.Name = "neatPictureBox";
			neatPictureBox.RubberBandingEnabled = false;
			neatPictureBox.Size = new Size(306, 300);
			neatPictureBox.SizeMode = ViewerSizeMode.BestFit;
			neatPictureBox.TabIndex = 0;
			neatPictureBox.ZoomFactor = 1F;
			// 
			// imageViewerControls
			// 
			imageViewerControls.BackColor = Color.FromArgb(187, 187, 189);
			imageViewerControls.Dock = DockStyle.Fill;
			imageViewerControls.Location = new Point(0, 421);
			imageViewerControls.Margin = new Padding(0);
			imageViewerControls.MinimumSize = new Size(0, 45);
			imageViewerControls.Name = "imageViewerControls";
			imageViewerControls.Size = new Size(336, 45);
			imageViewerControls.TabIndex = 0;
			// 
			// filmstrip
			// 
			filmstrip.BackColor = Color.White;
			filmstrip.Dock = DockStyle.Fill;
			filmstrip.Location = new Point(0, 338);
			filmstrip.Margin = new Padding(0);
			filmstrip.Name = "filmstrip";
			filmstrip.Size = new Size(336, 83);
			filmstrip.TabIndex = 2;
			// 
			// ImageViewer
			// 
			AutoScaleMode = AutoScaleMode.None;
			Controls.Add(tableLayoutPanel);
			Margin = new Padding(0);
			MinimumSize = new Size(336, 250);
			Name = "ImageViewer";
			Size = new Size(336, 466);
			tableLayoutPanel.ResumeLayout(false);
			tableLayoutPanel.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		private IContainer components;
		private NeatPictureBox neatPictureBox;
		private TableLayoutPanel tableLayoutPanel;
		private ImageViewerControls imageViewerControls;
		private Label lblPageNumber;
		private Filmstrip filmstrip;

		#endregion

		#region IImageViewerView Members

		/// <summary>
		/// Interface subscribers attach to this control's own MouseUp; clicks on the inner picture
		/// box reach them through neatPictureBox_MouseUp.
		/// </summary>
		event MouseEventHandler IImageViewerView.MouseUp
		{
			add { MouseUp += value; }
			remove { MouseUp -= value; }
		}

		/// <summary>
		/// Mouse events from the inner picture box are re-raised as this control's own events, so
		/// subscribers through IImageViewerView receive clicks made on the image.
		/// </summary>
		private void neatPictureBox_MouseUp(object sender, MouseEventArgs e)
		{
			OnMouseUp(e);
		}

		event MouseEventHandler IImageViewerView.MouseDown
		{
			add { MouseDown += value; }
			remove { MouseDown -= value; }
		}

		/// <summary>
		/// Re-raises a press on the picture box as this control's MouseDown, so
		/// IImageViewerView.MouseDown subscribers see it.
		/// </summary>
		private void neatPictureBox_MouseDown(object sender, MouseEventArgs e)
		{
			OnMouseDown(e);
		}

		/// <summary>
		/// No handler forwards the picture box's MouseMove, so subscribers get only moves raised by
		/// this control itself.
		/// </summary>
		event MouseEventHandler IImageViewerView.MouseMove
		{
			add { MouseMove += value; }
			remove { MouseMove -= value; }
		}

		/// <summary>
		/// These explicit setters let code holding only IImageViewerView place and size the
		/// control.
		/// </summary>
		BorderStyle IImageViewerView.BorderStyle { set { BorderStyle = value; } }

		Padding IImageViewerView.Margin { set { Margin = value; } }

		Point IImageViewerView.Location { set { Location = value; } }

		string IImageViewerView.Name { set { Name = value; } }

		Size IImageViewerView.Size { set { Size = value; } }

		int IImageViewerView.TabIndex { set { TabIndex = value; } }

		int IImageViewerView.Width { get { return Width; } }


		/// <summary>
		/// Returns whether the control received focus.
		/// </summary>
		bool IImageViewerView.Focus()
		{
			return Focus();
		}

		#endregion
	}
}
