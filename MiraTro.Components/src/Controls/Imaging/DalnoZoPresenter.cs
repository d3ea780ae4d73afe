namespace MiraTro.Components.Controls.Imaging
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using ElmeRen.Core;
    using global::MiraTro.Components.Imaging;
    using PeltaBex.SynoNix.SDK.Interop;
    using global::MiraTro.Components.Properties;

    /// <summary>
    /// Relays every viewer event to its own subscribers and does the rotation work itself, so the
    /// view never calls the image processor directly.
    /// </summary>
    public class DalnoZoPresenter : IDalnoZoPresenter
    {
        private readonly IDalnoZoView _dalnoZoView;
        private readonly IImageProcessing _imageProcessing;
        /// <summary>
        /// Each event starts with an empty delegate, so raising it needs no null check even when
        /// nobody has subscribed.
        /// </summary>
        public event MouseEventHandler MouseMove = delegate { };
        public event MouseEventHandler MouseUp = delegate { };
        public event MouseEventHandler MouseDown = delegate { };
        public event ImageRotatedDelegate ImageRotated = delegate { };
        public event ImageSelectedDelegate ImageSelected = delegate { };
        public event DalnoZoControls.ButtonClickDelegate DeleteClicked = delegate { };
        public event DalnoZoControls.ButtonClickDelegate ReorderClicked = delegate { };
        public event DalnoZoControls.ButtonClickDelegate PageBackwardClicked = delegate { };
        public event DalnoZoControls.ButtonClickDelegate PageForwardClicked = delegate { };
        public event DalnoZoControls.ButtonClickDelegate AdjustImageClicked = delegate { };
        public event DalnoZoControls.ButtonClickDelegate RotateLeftClicked = delegate { };
        public event DalnoZoControls.ButtonClickDelegate RotateRightClicked = delegate { };

        /// <summary>
        /// Receives the bytes of the rotated image together with the direction that was applied.
        /// </summary>
        public delegate void ImageRotatedDelegate(byte[] imageData, WorkflowImageRotation rotation);

        /// <summary>
        /// Subscribes to the view for the presenter's whole lifetime; nothing here ever
        /// unsubscribes.
        /// </summary>
        public DalnoZoPresenter(IDalnoZoView dalnoZoView, IImageProcessing imageProcessor)
        {
            _imageProcessing = imageProcessor;
            _dalnoZoView = dalnoZoView;
            dalnoZoView.MouseMove += dalnoZoView_MouseMove;
            dalnoZoView.MouseUp += dalnoZoView_MouseUp;
            dalnoZoView.MouseDown += dalnoZoView_MouseDown;
            dalnoZoView.ImageSelected += dalnoZoView_ImageSelected;
            dalnoZoView.DeleteClicked += dalnoZoView_DeleteClicked;
            dalnoZoView.ReorderClicked += dalnoZoView_ReorderClicked;
            dalnoZoView.PageBackwardClicked += dalnoZoView_PageBackwardClicked;
            dalnoZoView.PageForwardClicked += dalnoZoView_PageForwardClicked;
            dalnoZoView.AdjustImageClicked += dalnoZoView_AdjustImageClicked;
            dalnoZoView.RotateLeftClicked += dalnoZoView_RotateLeftClicked;
            dalnoZoView.RotateRightClicked += dalnoZoView_RotateRightClicked;
        }

        void dalnoZoView_MouseMove(object sender, MouseEventArgs e)
        {
            MouseMove(sender, e);
        }

        void dalnoZoView_MouseUp(object sender, MouseEventArgs e)
        {
            MouseUp(sender, e);
        }

        void dalnoZoView_MouseDown(object sender, MouseEventArgs e)
        {
            MouseDown(sender, e);
        }

        /// <summary>
        /// The view reports a zero-based position, while the page number shown to the user is
        /// one-based: position 0 shows page 1.
        /// </summary>
        void dalnoZoView_ImageSelected(int imagePosition)
        {
            // ImageSelected is initialised to an empty delegate, so this test always passes and
            // the page number is always updated.
            if (ImageSelected != null)
            {
                _dalnoZoView.PageNumber = imagePosition + 1;
                this.ImageSelected(imagePosition);
            }
        }

        void dalnoZoView_DeleteClicked()
        {
            this.DeleteClicked();
        }

        void dalnoZoView_ReorderClicked()
        {
            this.ReorderClicked();
        }

        void dalnoZoView_PageBackwardClicked()
        {
            this.PageBackwardClicked();
        }

        void dalnoZoView_PageForwardClicked()
        {
            this.PageForwardClicked();
        }

        void dalnoZoView_AdjustImageClicked()
        {
            this.AdjustImageClicked();
        }

        /// <summary>
        /// Rotation is handled here rather than relayed, so RotateLeftClicked and
        /// RotateRightClicked are never raised by this class.
        /// </summary>
        void dalnoZoView_RotateLeftClicked()
        {
            this.RotateLeft();
        }

        void dalnoZoView_RotateRightClicked()
        {
            RotateRight();
        }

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
            _dalnoZoView.SetImages(filmStripImages, selectedImagePosition);
        }

        public void SetImage(byte[] imageData)
        {
            _dalnoZoView.SetImage(imageData);
        }

        /// <summary>
        /// Order matters: the new image must be in the viewer before the zoom reset and the
        /// thumbnail refresh, because both read the viewer's current image.
        /// </summary>
        private void Rotate(WorkflowImageRotation imageRotation)
        {
            // When the view refuses rotation, the user is told and no ImageRotated event fires.
            if (!_dalnoZoView.CanRotate)
            {
                _dalnoZoView.NotifyUserNoRotationNow();
                return;
            }

            // If the rotation below throws, ImageRotated is not raised.
            byte[] rotatedImage = _dalnoZoView.ImageFromViewerToByteArray();
            bool rotated = false;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Reads the image from the viewer a second time rather than reusing the copy
                // above.
                rotatedImage = _imageProcessing.Rotate(_dalnoZoView.ImageFromViewerToByteArray(), imageRotation);
                _dalnoZoView.Image = rotatedImage;
                rotated = true;
            }
            catch 
            {}

            // Runs whether or not the rotation succeeded, so the filmstrip thumbnail always
            // matches whatever the viewer now shows.
            _dalnoZoView.ZoomToDefault();
            UpdateSelectedImageInFilmstrip(); 
            Cursor.Current = Cursors.Default;

            // Raised after the cursor has been restored, so the handlers run with the default
            // cursor.
            if (rotated)
            {
                ImageRotated(rotatedImage, imageRotation);
            }
        }

        private void UpdateSelectedImageInFilmstrip()
        {
            // Uses the shared ImageProcessing instance rather than the injected one, and calls
            // Cleanup on it even when making the thumbnail throws.
            IImageProcessing imageProcessing = ImageProcessing.Instance;
            try
            {
                _dalnoZoView.SelectedImage = CreateThumbnail(_dalnoZoView.ImageFromViewerToByteArray(), imageProcessing);
            }
            finally
            {
                imageProcessing.Cleanup();
            }
        }

        /// <summary>
        /// Returns null when there is no image, and the placeholder preview image when processing
        /// or decoding fails.
        /// </summary>
        private System.Drawing.Image CreateThumbnail(byte[] imageData, IImageProcessing imageProcessing)
        {
            if (imageData == null)
            {
                return null;
            }

            try
            {
                // The same ThumbnailSize is passed as width and height, so the thumbnail is
                // bounded by a square.
                byte[] previewOfImageData = imageProcessing.CreateThumbnail(imageData,_dalnoZoView.ThumbnailSize,_dalnoZoView.ThumbnailSize);
                // Image.FromStream needs its stream to stay open for the image's lifetime, which
                // is why the MemoryStream is not disposed here.
                return System.Drawing.Image.FromStream(new System.IO.MemoryStream(previewOfImageData));
            }
            catch (Exception)
            {
                return Resources.Preview_not_available;
            }
        }

        public bool MultiPageControlsEnabled
        {
            set
            {
                _dalnoZoView.MultiPageControlsEnabled = value;
            }
        }

        public int PageNumber
        {
            get
            {
                return _dalnoZoView.PageNumber;
            } 
            
            set
            {
                _dalnoZoView.PageNumber = value;
            }
        }

        public int PageCount
        {
            get
            {
                return _dalnoZoView.PageCount;
            }
            set
            {
                _dalnoZoView.PageCount = value;
            }
        }

        public bool FilmstripVisibility
        {
            get { return _dalnoZoView.FilmstripVisibility; }
            set { _dalnoZoView.FilmstripVisibility = value; }
        }

        public int SelectedImagePosition
        {
            get { return _dalnoZoView.SelectedImagePosition; }
            set { _dalnoZoView.SelectedImagePosition = value; }
        }
    }
}
