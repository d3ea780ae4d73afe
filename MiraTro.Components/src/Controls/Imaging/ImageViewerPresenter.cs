/*
 * Passes the view's mouse and most button events straight out through its own events, and handles
 * rotation itself. A rotate click or a call to RotateLeft/RotateRight checks that the view allows
 * rotation, rotates the viewer's current image bytes with the injected processor, and writes the
 * result back. It then resets the zoom, rebuilds the selected filmstrip thumbnail and raises
 * ImageRotated, but raises it only if the rotation succeeded. The page, filmstrip and selection
 * properties read and write the view directly. The constructor subscribes to the view's events and
 * nothing in this class unsubscribes.
 */
namespace MiraTro.Components.Controls.Imaging
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using ElmeRen.Core;
    using global::MiraTro.Components.Imaging;
    using PeltaBex.SynoNix.SDK.Interop;
    using global::MiraTro.Components.Properties;

    public class ImageViewerPresenter : IImageViewerPresenter
    {
        private readonly IImageViewerView _imageViewerView;
        private readonly IImageProcessing _imageProcessing;
        /// <summary>
        /// Every event starts with an empty handler, so raising it needs no null check even when
        /// nobody has subscribed.
        /// </summary>
        public event MouseEventHandler MouseMove = delegate { };
        public event MouseEventHandler MouseUp = delegate { };
        public event MouseEventHandler MouseDown = delegate { };
        public event ImageRotatedDelegate ImageRotated = delegate { };
        public event ImageSelectedDelegate ImageSelected = delegate { };
        public event ImageViewerControls.ButtonClickDelegate DeleteClicked = delegate { };
        public event ImageViewerControls.ButtonClickDelegate ReorderClicked = delegate { };
        public event ImageViewerControls.ButtonClickDelegate PageBackwardClicked = delegate { };
        public event ImageViewerControls.ButtonClickDelegate PageForwardClicked = delegate { };
        public event ImageViewerControls.ButtonClickDelegate AdjustImageClicked = delegate { };
        public event ImageViewerControls.ButtonClickDelegate RotateLeftClicked = delegate { };
        public event ImageViewerControls.ButtonClickDelegate RotateRightClicked = delegate { };

        /// <summary>
        /// Carries the rotated image bytes together with the direction that was applied.
        /// </summary>
        public delegate void ImageRotatedDelegate(byte[] imageData, WorkflowImageRotation rotation);

        public ImageViewerPresenter(IImageViewerView imageViewerView, IImageProcessing imageProcessor)
        {
            _imageProcessing = imageProcessor;
            _imageViewerView = imageViewerView;
            imageViewerView.MouseMove += imageViewerView_MouseMove;
            imageViewerView.MouseUp += imageViewerView_MouseUp;
            imageViewerView.MouseDown += imageViewerView_MouseDown;
            imageViewerView.ImageSelected += imageViewerView_ImageSelected;
            imageViewerView.DeleteClicked += imageViewerView_DeleteClicked;
            imageViewerView.ReorderClicked += imageViewerView_ReorderClicked;
            imageViewerView.PageBackwardClicked += imageViewerView_PageBackwardClicked;
            imageViewerView.PageForwardClicked += imageViewerView_PageForwardClicked;
            imageViewerView.AdjustImageClicked += imageViewerView_AdjustImageClicked;
            imageViewerView.RotateLeftClicked += imageViewerView_RotateLeftClicked;
            imageViewerView.RotateRightClicked += imageViewerView_RotateRightClicked;
        }

        void imageViewerView_MouseMove(object sender, MouseEventArgs e)
        {
            MouseMove(sender, e);
        }

        void imageViewerView_MouseUp(object sender, MouseEventArgs e)
        {
            MouseUp(sender, e);
        }

        void imageViewerView_MouseDown(object sender, MouseEventArgs e)
        {
            MouseDown(sender, e);
        }

        /// <summary>
        /// imagePosition is zero-based and PageNumber is one-based: position 0 shows as page 1.
        /// </summary>
        void imageViewerView_ImageSelected(int imagePosition)
        {
            // ImageSelected starts with an empty handler and can only be assigned inside this
            // class, so this check passes here.
            if (ImageSelected != null)
            {
                _imageViewerView.PageNumber = imagePosition + 1;
                this.ImageSelected(imagePosition);
            }
        }

        void imageViewerView_DeleteClicked()
        {
            this.DeleteClicked();
        }

        void imageViewerView_ReorderClicked()
        {
            this.ReorderClicked();
        }

        void imageViewerView_PageBackwardClicked()
        {
            this.PageBackwardClicked();
        }

        void imageViewerView_PageForwardClicked()
        {
            this.PageForwardClicked();
        }

        void imageViewerView_AdjustImageClicked()
        {
            this.AdjustImageClicked();
        }

        /// <summary>
        /// Rotate clicks are not relayed outward; they run the rotation in this presenter.
        /// </summary>
        void imageViewerView_RotateLeftClicked()
        {
            this.RotateLeft();
        }

        void imageViewerView_RotateRightClicked()
        {
            RotateRight();
        }

        /// <summary>
        /// Public so callers can rotate without going through the view's button.
        /// </summary>
        public void RotateLeft()
        {
            Rotate(WorkflowImageRotation.ROTATE_CCW);
        }

        public void RotateRight()
        {
            Rotate(WorkflowImageRotation.ROTATE_CW);
        }

        public void SetImages(List<IImageToProcess> filmStripImages, int selectedImagePosition)
        {
            _imageViewerView.SetImages(filmStripImages, selectedImagePosition);
        }

        public void SetImage(byte[] imageData)
        {
            _imageViewerView.SetImage(imageData);
        }

        private void Rotate(WorkflowImageRotation imageRotation)
        {
            // When the view refuses rotation, the user is told and nothing else happens: no zoom
            // reset, no thumbnail update and no event.
            if (!_imageViewerView.CanRotate)
            {
                _imageViewerView.NotifyUserNoRotationNow();
                return;
            }

            // If the rotation below throws, ImageRotated is not raised.
            byte[] rotatedImage = _imageViewerView.ImageFromViewerToByteArray();
            bool rotated = false;
            // The wait cursor stays up through both the rotation and the thumbnail rebuild below.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The image is read from the viewer again here. Any exception leaves rotated false
                // and is swallowed by the empty catch.
                rotatedImage = _imageProcessing.Rotate(_imageViewerView.ImageFromViewerToByteArray(), imageRotation);
                _imageViewerView.Image = rotatedImage;
                rotated = true;
            }
            catch 
            {}

            // Runs whether or not the rotation succeeded, so the zoom and thumbnail always match
            // whatever image the viewer now holds.
            _imageViewerView.ZoomToDefault();
            UpdateSelectedImageInFilmstrip(); 
            Cursor.Current = Cursors.Default;

            if (rotated)
            {
                // Raised after the cursor is restored, and only with bytes that were actually
                // written to the view.
                ImageRotated(rotatedImage, imageRotation);
            }
        }

        private void UpdateSelectedImageInFilmstrip()
        {
            // Uses the shared ImageProcessing instance, not the injected processor. Cleanup runs
            // in finally, even if creating the thumbnail throws.
            IImageProcessing imageProcessing = ImageProcessing.Instance;
            try
            {
                _imageViewerView.SelectedImage = CreateThumbnail(_imageViewerView.ImageFromViewerToByteArray(), imageProcessing);
            }
            finally
            {
                imageProcessing.Cleanup();
            }
        }

        private System.Drawing.Image CreateThumbnail(byte[] imageData, IImageProcessing imageProcessing)
        {
            // A viewer with no image gives a null thumbnail, not the placeholder.
            if (imageData == null)
            {
                return null;
            }

            try
            {
                // ThumbnailSize is used for both width and height, giving a square bound.
                byte[] previewOfImageData = imageProcessing.CreateThumbnail(imageData,_imageViewerView.ThumbnailSize,_imageViewerView.ThumbnailSize);
                // The stream is left open because Image.FromStream needs it for as long as the
                // image exists.
                return System.Drawing.Image.FromStream(new System.IO.MemoryStream(previewOfImageData));
            }
            catch (Exception)
            {
                // Any failure, whether creating the thumbnail or decoding it, shows the
                // placeholder resource instead.
                return Resources.Preview_not_available;
            }
        }

        /// <summary>
        /// Write-only: callers can turn the multi-page controls on or off but cannot read their
        /// state.
        /// </summary>
        public bool MultiPageControlsEnabled
        {
            set
            {
                _imageViewerView.MultiPageControlsEnabled = value;
            }
        }

        public int PageNumber
        {
            get
            {
                return _imageViewerView.PageNumber;
            } 
            
            set
            {
                _imageViewerView.PageNumber = value;
            }
        }

        public int PageCount
        {
            get
            {
                return _imageViewerView.PageCount;
            }
            set
            {
                _imageViewerView.PageCount = value;
            }
        }

        public bool FilmstripVisibility
        {
            get { return _imageViewerView.FilmstripVisibility; }
            set { _imageViewerView.FilmstripVisibility = value; }
        }

        public int SelectedImagePosition
        {
            get { return _imageViewerView.SelectedImagePosition; }
            set { _imageViewerView.SelectedImagePosition = value; }
        }
    }
}
