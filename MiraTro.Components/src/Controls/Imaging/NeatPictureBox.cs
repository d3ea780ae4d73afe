using System;
using System.Drawing;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;
using MiraTro.Components.Properties;

namespace MiraTro.Components.Controls.Imaging
{
    /// <summary>
    /// Shows a scanned image fitted to the client area, zooms it with the mouse wheel between half
    /// and three times the fitted size, and lets the user drag a dashed frame whose area
    /// GetCroppingRectangle maps back to original image pixels.
    /// </summary>
    public class NeatPictureBox : UserControl
    {
        /// <summary>
        /// Only the Image setter takes this lock.
        /// </summary>
        readonly object IMAGE_LOCK = new object();
        public const float ZOOM_IN_STEP = 1.1f;
        /// <summary>
        /// This is the reciprocal of ZOOM_IN_STEP, so one notch out undoes one notch in, apart from
        /// rounding (400 -&gt; 440 -&gt; 400).
        /// </summary>
        public const float ZOOM_OUT_STEP = 1 / 1.1f;
        public const float DEFAULT_ZOOM = 1f;

        public NeatPictureBox()
        {
            InitializeComponent();
            Initialization();
        }

        private void Initialization()
        {
            // Wheel messages go to the focused control, so clicking is what makes MyMouseWheel
            // start firing.
            this.imagePictureBox.MouseClick += (sender, e) => this.imagePictureBox.Focus();
            this.imagePictureBox.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.MyMouseWheel);
            this._sizeMode = ViewerSizeMode.BestFit;
        }

        #region Public Properties

        public bool RubberBandingEnabled { get; set; }

        public ViewerSizeMode SizeMode
        {
            get
            {
                return this._sizeMode;
            }

            set
            {
                // The next paint applies the new mode once and then switches it to Normal.
                this._sizeMode = value;
                this.imagePictureBox.Invalidate();
            }
        }

        /// <summary>
        /// This holds the decoded image width after Image is set, but while zoomed ImageScaling
        /// overwrites it with the picture box width.
        /// </summary>
        public int ImageWidth
        {
            get
            {
                return this._imageWidth;
            }
        }

        public int ImageHeight
        {
            get
            {
                return this._imageHeight;
            }
        }

        /// <summary>
        /// Setting this neither repaints nor recomputes paintRec. It takes effect at the next
        /// ImageScaling call.
        /// </summary>
        public float ZoomFactor
        {
            get { return this.zoomFactor; }
            set { this.zoomFactor = value; }
        }

        // Fix for Designer not persisting image property on restart.
        // This will enable Serialization of the image property and will used in 
        // design time when control comes up.
        public bool ShouldSerializeImage()
        {
            return true;
        }

        public byte[] Image
        {
            get
            {
                return _imageBytes;
            }

            set
            {
                Image img;

                lock (IMAGE_LOCK)
                {
                    // The bytes are stored even if decoding fails, so ImageFromViewerToByteArray
                    // returns the caller's input unchanged.
                    this._imageBytes = value;

                    if (value == null)
                    {
                        this.imagePictureBox.Image = DefaultImage;
                        // This keeps the wheel from zooming the default image.
                        this._canScroll = false;
                        ZoomToDefault();
                    }
                    else
                    {
                        try
                        {
                            img = ByteArrayToBitmap(value);

                            // DefaultImage is never disposed here, so it can be shown again
                            // whenever Image is set to null.
                            if (this.imagePictureBox.Image != null && this.imagePictureBox.Image != DefaultImage)
                            {
                                this.imagePictureBox.Image.Dispose();
                            }

                            this.imagePictureBox.Image = img;
                            GC.Collect();

                        }
                        catch (Exception)
                        {
                            // On decode failure the error image is shown, and ImageWidth and
                            // ImageHeight take its size.
                            this.imagePictureBox.Image = Components.Properties.Resources.ImageError;
                        }

                        this._imageWidth = this.imagePictureBox.Image.Width;
                        this._imageHeight = this.imagePictureBox.Image.Height;

                        // Each new image starts fitted to the client area with zoom reset.
                        this.zoomFactor = DEFAULT_ZOOM;
                        this.paintRec = ImageScaling(this.ClientRectangle, this.imagePictureBox.Image);
                        this._canScroll = true;
                    }
                }

            }
        }
        #region NTA-9010 Helper methods for putting Image from Image Viewer to NPR and back

        /// <summary>
        /// Returns the bytes of the image currently held by the viewer.
        /// </summary>		
        public byte[] ImageFromViewerToByteArray()
        {
            return _imageBytes;
        }

        #endregion
        /// <summary>
        /// To convert Byte Array to Bitmap type image
        /// </summary>
        /// <param name="byteArrayIn">Byte Array</param>
        /// <returns>Bitmap</returns>
        private static Bitmap ByteArrayToBitmap(byte[] byteArrayIn)
        {
            Bitmap bitmap = null;

            if (byteArrayIn != null)
            {
                // The stream is left open because the bitmap reads from it for its whole lifetime.
                MemoryStream memoryStream = new MemoryStream(byteArrayIn);
                bitmap = System.Drawing.Image.FromStream(memoryStream) as Bitmap;

                // Force image resolution to 300 DPI
                bitmap.SetResolution(300f, 300f);
            }

            return bitmap;
        }

        /// <summary>
        /// This function handles the image sizing when we zoom in
        /// </summary>
        /// <returns> Rectangle image after Zooming In or Out </returns>
        private Rectangle ImageScaling(Rectangle targetArea, System.Drawing.Image img)
        {
            Rectangle rec = new Rectangle(targetArea.Location,targetArea.Size);

            if (zoomFactor != 1)
            {
                if (zoomButtonClicked)
                {
                    // targetArea is the previous paintRec, so each step compounds: 400 * 1.1 =
                    // 440, then 440 * 1.1 = 484.
                    rec.Height = (int)Math.Round((double)(targetArea.Height * zoomFactor), 0, MidpointRounding.ToEven);
                    rec.Width = (int)Math.Round((double)(targetArea.Width * zoomFactor), 0, MidpointRounding.ToEven);

                    Trace.WriteLine(rec.Height + " x " + rec.Width);
                }

                // Calculate Ratio of the Zoomed image
                if (rec.Height > this.Height)
                {
                    this._imageHeight = rec.Height;
                }
                else
                {
                    this._imageHeight = this.Height;
                }

                if (rec.Width > this.Width)
                {
                    this._imageWidth = rec.Width;
                }
                else
                {
                    this._imageWidth = this.Width;
                }

                // A Fill-docked picture box is sized by layout, so docking is released once the
                // zoomed image reaches the control's size. This lets the sizes set below take
                // effect and the panel scroll.
                if (this._imageHeight == rec.Height || this._imageWidth == rec.Width)
                {
                    this.imagePictureBox.Dock = System.Windows.Forms.DockStyle.None;
                }

                this.imagePictureBox.Height = this._imageHeight;
                this.imagePictureBox.Width = this._imageWidth;


                // This centres the image when it is smaller than the picture box: a box 800 wide
                // with an image 600 wide gives X = 100. It gives 0 once the image is at least as
                // large as the box.
                rec.Y = (_imageHeight - rec.Height) / 2;
                rec.X = (_imageWidth - rec.Width) / 2;
            }
            else
            {
                // Comparing cross products picks the limiting side without float division. For a
                // 400x300 area and a 2000x3000 image: 300 * 2000 < 400 * 3000, so Width = 300 *
                // 2000 / 3000 = 200 and X = (400 - 200) / 2 = 100. Integer division truncates.
                if (rec.Height * img.Width > rec.Width * img.Height)
                {
                    rec.Height = (rec.Width * img.Height) / img.Width;
                    rec.Y = (targetArea.Height - rec.Height) / 2;
                }
                else
                {
                    rec.Width = (rec.Height * img.Width) / img.Height;
                    rec.X = (targetArea.Width - rec.Width) / 2;
                }
            }

            return rec;
        }

        public bool ZoomIn(float fZoomFactor)
        {
            // The limits are measured against the size recorded at the last BestFit paint. With a
            // fitted height of 400, zooming in is allowed until the height reaches 1200, and
            // zooming out until it drops to 200. When a limit is hit, nothing changes and false is
            // returned.
            if (paintRec.Height < (3 * this._zoomimageHeight) && paintRec.Width < (3 * this._zoomimageWidth))
            {
                PreZoomSettings();
                this.zoomFactor = fZoomFactor;
                PostZoomSettings();

                return true; // Return that we've zoomed
            }

            return false; // Return that we've not zoomed
        }

        public bool ZoomOut(float fZoomFactor)
        {
            if (paintRec.Height > (0.5 * this._zoomimageHeight) && paintRec.Width > (0.5 * this._zoomimageWidth))
            {
                PreZoomSettings();
                this.zoomFactor = fZoomFactor;
                PostZoomSettings();
                return true; // Return that we've zoomed
            }

            return false; // Return that we've not zoomed
        }

        public void ZoomToDefault()
        {
            DefaultZoomSettings();
            this.imagePictureBox.Invalidate();
        }

        /// <summary>
        /// Resets the necessary properties to be set before setting the zoom.
        /// </summary>
        private void PreZoomSettings()
        {
            this.zoomButtonClicked = true;
            this.imagePictureBox.SizeMode = PictureBoxSizeMode.Zoom;
        }

        /// <summary>
        /// Properties to be set after setting the zoom property
        /// </summary>
        private void PostZoomSettings()
        {
            this._sizeMode = ViewerSizeMode.ZoomImage;
            this.imagePictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ImagePanel.AutoScroll = true;
        }

        /// <summary>
        /// Aligns the IMageViewer's SisplayForm to its default settings
        /// </summary>
        private void DefaultZoomSettings()
        {
            this.imagePictureBox.SizeMode = PictureBoxSizeMode.Normal;
            this._sizeMode = ViewerSizeMode.BestFit;
            this.imagePictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
        }

        /// <summary>
        /// It returns the Original Image which is cropped on the basis of the Rubber Banding.
        /// Also it will reduce the Zoomed Image to actual Image. 
        /// </summary>
        /// <returns>A Rectangle that provides a byte array of cropped Image.</returns>
        public Rectangle GetCroppingRectangle()
        {
            Rectangle rectangle;
            rectangle = new Rectangle();

            // These are ratios of original pixels to painted pixels. An image 2480 wide painted
            // 620 wide gives 4, so a selection starting 50 px right of paintRec.X maps to X = 200
            // in the image.
            float fCompressFactorheight = ((float)this.imagePictureBox.Image.Height / (float)paintRec.Height);
            float fCompressFactorWidth = ((float)this.imagePictureBox.Image.Width / (float)paintRec.Width);

            rectangle.X = (int)((rcClient.X - paintRec.X) * fCompressFactorWidth);
            rectangle.Y = (int)((rcClient.Y - paintRec.Y) * fCompressFactorheight);
            rectangle.Size = new System.Drawing.Size((int)(rcClient.Width * fCompressFactorWidth), (int)(rcClient.Height * fCompressFactorheight));

            if (ptLast.X != -1)
            {
                // DrawReversibleFrame inverts the screen, so drawing the same frame again erases
                // it. Setting ptLast to -1 records that no frame is on screen.
                SetCroppingRectangle(ptOriginal, ptLast);
                ptLast.X = -1;
                ptLast.Y = -1;
            }

            return rectangle;
        }

        /// <summary>
        /// Draws The Cropping Rectangle in the Image Viewer
        /// </summary>
        /// <param name="p1">Original mouse down point on Image.</param>
        /// <param name="p2">Point when mouse moves.</param>
        private void SetCroppingRectangle(Point p1, Point p2)
        {
            // DrawReversibleFrame works in screen coordinates. The frame is built with
            // non-negative width and height whichever way the mouse was dragged.
            p1 = this.imagePictureBox.PointToScreen(p1);
            p2 = this.imagePictureBox.PointToScreen(p2);

            if (p1.X < p2.X)
            {
                this.rc.X = p1.X;
                this.rc.Width = p2.X - p1.X;
            }
            else
            {
                this.rc.X = p2.X;
                this.rc.Width = p1.X - p2.X;
            }

            if (p1.Y < p2.Y)
            {
                this.rc.Y = p1.Y;
                this.rc.Height = p2.Y - p1.Y;
            }
            else
            {
                this.rc.Y = p2.Y;
                this.rc.Height = p1.Y - p2.Y;
            }

            rcClient = this.imagePictureBox.RectangleToClient(rc);

            // The frame is drawn only when it lies strictly inside the painted image, but rcClient
            // is updated either way and is what GetCroppingRectangle uses.
            if (rcClient.X > paintRec.X && rcClient.Y > paintRec.Y && rcClient.X - paintRec.X + rcClient.Width < paintRec.Width && rcClient.Y - paintRec.Y + rcClient.Height < paintRec.Height)
            {
                ControlPaint.DrawReversibleFrame(rc, Color.Black, FrameStyle.Dashed);
            }
        }

        /// <summary>
        /// For Zooming In and Out of the Image when MouseWheel is rolled out or in.
        /// </summary>
        public void MyMouseWheel(object sender, MouseEventArgs e)
        {
            if (!this._canScroll)
            {
                return;
            }

            // A negative delta zooms out, while zero or positive zooms in. The bool results are
            // ignored, so at a limit the wheel simply does nothing.
            if (e.Delta < 0)
            {
                this.ZoomOut(ZOOM_OUT_STEP);
            }
            else
            {
                this.ZoomIn(ZOOM_IN_STEP);
            }
        }

        #region Mouse events for Drag and drop selection of the Image

        private void imagePictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (this.imagePictureBox.Image != null && this.RubberBandingEnabled)
                {
                    bHaveMouse = false;
                    DefaultZoomSettings(); // Restore the Zoom Settings to Default so that we can see the Crooping in Best Fit mode.
                }
            }
            // This forwards the event so subscribers to this control receive the picture box's
            // mouse events, with picture box coordinates.
            this.OnMouseUp(e);
        }

        private void imagePictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (this.imagePictureBox.Image != null)
                {
                    // This erases the frame left from the previous drag before a new one starts.
                    if (ptLast.X != -1)
                    {
                        SetCroppingRectangle(ptOriginal, ptLast);
                        ptLast.X = -1;
                        ptLast.Y = -1;
                    }

                    bHaveMouse = true;
                    ptOriginal.X = e.X;
                    ptOriginal.Y = e.Y;
                }
            }

            this.OnMouseDown(e);
        }

        private void imagePictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (bHaveMouse && this.imagePictureBox.Image != null && this.RubberBandingEnabled)
            {
                Point ptCurrent = new Point(e.X, e.Y);

                // ptLast is -1 when no frame is on screen, so there is nothing to erase.
                if (ptLast.X != -1)
                {
                    //Erase the last cropping rectangle
                    SetCroppingRectangle(ptOriginal, ptLast);
                }

                ptLast = ptCurrent;
                //Paint the new cropping rectangle
                SetCroppingRectangle(ptOriginal, ptCurrent);
            }
        }

        private void imagePictureBox_Paint(object sender, PaintEventArgs args)
        {
            DefaultViewerSettings(args);

            if (this.imagePictureBox.Image == null)
            {
                return;
            }

            // To eliminate overlapping of selection boxes when a new image is selected and drawn
            if (!this.Focused)
            {
                ptLast.X = -1;
                ptLast.Y = -1;
            }

            switch (this.SizeMode)
            {
                case ViewerSizeMode.BestFit:

                    // BestFit always resets the zoom and records the fitted size as the baseline
                    // for the ZoomIn and ZoomOut limits.
                    this.zoomFactor = DEFAULT_ZOOM;
                    ScaleAndPaintImage(this.ClientRectangle, args);

                    this._zoomimageHeight = paintRec.Height;
                    this._zoomimageWidth = paintRec.Width;

                    break;

                case ViewerSizeMode.ZoomImage:

                    ScaleAndPaintImage(paintRec, args);
                    // Cleared after the zoomed paint, so later repaints reuse paintRec as it is
                    // instead of multiplying it by zoomFactor again.
                    this.zoomButtonClicked = false;

                    break;

                default:

                    PaintForOtherSizeModes(args);
                    break;
            }

            // The box paints into a back buffer that is copied to the window once Paint returns.
            // Under Mono the image drawn here can still be held back in the Graphics then, and the
            // window would keep the bare background, so it is flushed into the buffer first.
            args.Graphics.Flush();
        }

        private void PaintForOtherSizeModes(PaintEventArgs args)
        {
            args.Graphics.Clear(this.BackColor);
            args.Graphics.DrawImage(this.imagePictureBox.Image, paintRec);
        }

        private void ScaleAndPaintImage(Rectangle rectangleToScale, PaintEventArgs args)
        {
            args.Graphics.Clear(this.BackColor);
            paintRec = ImageScaling(rectangleToScale, imagePictureBox.Image);
            args.Graphics.DrawImage(imagePictureBox.Image, paintRec);
            // After any scaled paint the mode becomes Normal. Further paints then go to the
            // default branch and redraw at paintRec without rescaling until SizeMode or a zoom
            // changes it.
            _sizeMode = ViewerSizeMode.Normal;
        }

        private void DefaultViewerSettings(PaintEventArgs pe)
        {
            this.imagePictureBox.SizeMode = PictureBoxSizeMode.Normal;
            pe.Graphics.CompositingQuality = CompositingQuality.HighQuality;

            // instruct the engine that we are zooming and scrolling
            pe.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            // See if any image present in the viewer or not
            if (this.Image == null)
            {
                // instruct the engine that we are dealing with Icons.
                pe.Graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
            }
            else
            {
                // instruct the engine that we are dealing with photographs
                pe.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            }
        }

        #endregion

        /// <summary>
        /// Handling the Change of Size of the picturebox.
        /// </summary>
        private void ImagePanel_SizeChanged(object sender, EventArgs e)
        {
            // At zoom 1 the image is refitted to the new client size. When zoomed and not
            // mid-step, paintRec is rescaled from itself.
            if (this.imagePictureBox.Image != null && zoomFactor == 1f)
            {
                paintRec = ImageScaling(this.ClientRectangle, imagePictureBox.Image);
            }
            else if (this.imagePictureBox.Image != null && !zoomButtonClicked)
            {
                paintRec = ImageScaling(paintRec, imagePictureBox.Image);
            }

            this.imagePictureBox.Invalidate();
        }

        /// <summary>
        /// Gets/Sets default image to be displayed in the control.
        /// If there is no image in the pictureBox (eg- If all images are deleted in pictureBox), this image will be shown in the pictureBox
        /// </summary>
        public Bitmap DefaultImage { get; set; }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Dispose.</param>
        protected override void Dispose(bool disposing)
        {
            if (imagePictureBox != null && imagePictureBox.Image != null)
            {
                imagePictureBox.Image.Dispose();
                GC.Collect();
            }

            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region windows code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel ImagePanel;
        private System.Windows.Forms.PictureBox imagePictureBox;
        private ViewerSizeMode _sizeMode;

        private float zoomFactor = DEFAULT_ZOOM;
        private Rectangle paintRec, rc, rcClient;
        /// <summary>
        /// These are static, so they are shared by every NeatPictureBox instance. The same goes for
        /// bHaveMouse.
        /// </summary>
        private static Point ptOriginal, ptLast;

        /// <summary>
        /// Set for any type of Zooming i.e. (either Zoomin or Zoomout)
        /// </summary>
        private bool zoomButtonClicked = false;
        private static bool bHaveMouse = false;
        private int _imageWidth;
        private int _imageHeight;
        private byte[] _imageBytes;
        private int _zoomimageHeight;
        private int _zoomimageWidth;
        private bool _canScroll;

        #endregion

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ImagePanel = new System.Windows.Forms.Panel();
            this.imagePictureBox = new System.Windows.Forms.PictureBox();
            this.ImagePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imagePictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // ImagePanel
            // 
            this.ImagePanel.AutoScroll = true;
            this.ImagePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(121)))), ((int)(((byte)(123)))));
            this.ImagePanel.Controls.Add(this.imagePictureBox);
            this.ImagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ImagePanel.Location = new System.Drawing.Point(0, 0);
            this.ImagePanel.Name = "ImagePanel";
            this.ImagePanel.Size = new System.Drawing.Size(241, 205);
            this.ImagePanel.TabIndex = 0;
            this.ImagePanel.SizeChanged += new System.EventHandler(this.ImagePanel_SizeChanged);
            // 
            // imagePictureBox
            // 
            this.imagePictureBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(121)))), ((int)(((byte)(123)))));
            this.imagePictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imagePictureBox.Location = new System.Drawing.Point(0, 0);
            this.imagePictureBox.Name = "imagePictureBox";
            this.imagePictureBox.Size = new System.Drawing.Size(241, 205);
            this.imagePictureBox.TabIndex = 0;
            this.imagePictureBox.TabStop = false;
            this.imagePictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.imagePictureBox_MouseMove);
            this.imagePictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imagePictureBox_MouseDown);
            this.imagePictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.imagePictureBox_Paint);
            this.imagePictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.imagePictureBox_MouseUp);
            // 
            // NeatPictureBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(121)))), ((int)(((byte)(123)))));
            this.Controls.Add(this.ImagePanel);
            this.Name = "NeatPictureBox";
            this.Size = new System.Drawing.Size(241, 205);
            this.ImagePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imagePictureBox)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
