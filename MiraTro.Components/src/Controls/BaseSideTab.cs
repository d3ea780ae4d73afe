/*
 * Draws a vertical side tab entirely by itself. OnPaint builds the tab outline twice, once as the
 * outer edge and once inset by a pixel. It fills the outline with a horizontal gradient, which
 * switches to the hot blend while the cursor is over the control, then strokes a translucent inner
 * highlight and the border. The text is turned into a glyph path, and the text and the optional
 * image are each drawn through their own 90-degree rotation and centring transform. Subclasses
 * supply their colours through SetStyling, and GetPreferredSize swaps text width into height
 * because the content is drawn rotated.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Color = System.Drawing.Color;
using Cursor = System.Windows.Forms.Cursor;
using Graphics = System.Drawing.Graphics;
using Image = System.Drawing.Image;
using Matrix = System.Drawing.Drawing2D.Matrix;

namespace MiraTro.Components.Controls {
    public abstract class BaseSideTab : Control {
        /// <summary>
        /// It is also added once to the preferred height, and in the centred layout it is the gap
        /// between the end of the text and the start of the image.
        /// </summary>
        private const int IMAGE_MARGIN = 6; // The space between the displayed image and the text.

        private Color _normalColor;
        private Color _hotColor;
        private Color _textColor;
        private Color _borderColor;
        private ImageLocation _imageLocation;
        private Image _image;

        /// <summary>
        /// Called from the base constructor, so it runs before a derived constructor's body;
        /// implementations should only assign properties.
        /// </summary>
        protected abstract void SetStyling();

        protected BaseSideTab() {
            // Set some flags that improve rendering.    
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.Opaque, false);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            SetStyling();
        }

        protected override void OnPaint(PaintEventArgs e) {
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;

            // MAGIC NUMBER ALERTS!!

            // Make the rectangle 1px less tall and wide, to hold the border.
            RectangleF bounds = ClientRectangle;
            // Example: a 100x30 control gives an outer path rectangle of (0,0,99,29).
            bounds.Height -= 1;
            bounds.Width -= 1;

            // For the same control the inner rectangle is (1,1,98,27). It is inset on the left,
            // top and bottom, but it shares the outer right edge at x 99.
            RectangleF innerBounds = bounds;
            innerBounds.Width -= 1;
            innerBounds.X += 1;
            innerBounds.Height -= 2;
            innerBounds.Y += 1;

            // The outer path is filled and stroked with BorderColor, and the inner path takes the
            // white highlight.
            GraphicsPath tabPath = CreateTabShape(bounds);
            GraphicsPath innerBorderPath = CreateTabShape(innerBounds);

            // The background is painted first so the text and image land on top of it.
            DrawBackgroundAndBorder(e.Graphics, bounds, tabPath, innerBorderPath);
            DrawTextAndImage(e.Graphics, bounds);
        }

        private void DrawBackgroundAndBorder(Graphics g, RectangleF controlBounds, GraphicsPath tabPath, GraphicsPath innerBorderPath) {
            // The two empty colours are placeholders that InterpolationColors replaces on the next
            // line; only the rectangle and the horizontal direction carry over.
            using (var backgroundGradient = new LinearGradientBrush(controlBounds, Color.Empty, Color.Empty, LinearGradientMode.Horizontal))
            using (var borderPen = new Pen(BorderColor, 1.0f))
            using (var innerBorderPen = new Pen(Color.FromArgb(75, Color.White), 1.0f)) {
                // IsHot reads the cursor position at paint time, which is why the mouse enter and
                // leave handlers only need to invalidate.
                backgroundGradient.InterpolationColors = IsHot ? GetActiveBlend(HotColor) : GetNormalBlend(NormalColor);

                g.FillPath(backgroundGradient, tabPath);

                // The highlight goes down before the dark border, so the border wins where the two
                // overlap, such as the shared right edge.
                g.DrawPath(innerBorderPen, innerBorderPath);
                g.DrawPath(borderPen, tabPath);
            }
        }

        private void DrawTextAndImage(Graphics g, RectangleF controlBounds) {
            GraphicsPath textPath = GetTextPath(g.DpiY);
            // The glyph bounds can have a nonzero X or Y offset from the origin; the transforms
            // use Y to place the text exactly.
            Rectangle textBounds = Rectangle.Round(textPath.GetBounds());

            // With no image this is a zero-size rectangle, so every layout calculation treats the
            // image as taking no space.
            Rectangle imageBounds = GetImageBounds();

            // Transform is replaced rather than combined for each drawing, and the image transform
            // stays set on the Graphics after painting.
            g.Transform = RotateAndCenterTextTransform(controlBounds, textBounds, imageBounds);
            DrawText(g, textPath);

            g.Transform = RotateAndCenterImageTransform(controlBounds, textBounds, imageBounds);
            DrawImage(g);
        }

        private void DrawImage(Graphics g) {
            if (Image != null) {
                // Drawn at the origin at its natural size; the current transform alone decides
                // where it appears.
                g.DrawImage(Image, 0, 0, Image.Width, Image.Height);
            }
        }

        private void DrawText(Graphics g, GraphicsPath textPath) {
            using (Brush textBrush = new SolidBrush(TextColor)) {
                g.FillPath(textBrush, textPath);
            }
        }

        private Rectangle GetImageBounds() {
            Rectangle imageBounds = new Rectangle();
            if (Image != null) {
                imageBounds.Size = new Size(Image.Width, Image.Height);
            }
            return imageBounds;
        }

        private GraphicsPath GetTextPath(float dpiY) {
            GraphicsPath textPath = new GraphicsPath();

            // Converts points to pixels for AddString, for example 9pt at 96 dpi gives (96*9)/72 =
            // 12.
            float fontSize = (dpiY*Font.SizeInPoints)/72f;
            // GenericTypographic leaves out the extra padding, so the path bounds hug the glyphs.
            textPath.AddString(Text, Font.FontFamily, (int) Font.Style, fontSize, Point.Empty, StringFormat.GenericTypographic);

            return textPath;
        }

        private Matrix RotateAndCenterTextTransform(RectangleF bounds, Rectangle textBounds, Rectangle imageBounds) {
            Matrix translateAndRotateMatrix = new Matrix();
            // Translate prepends, so it is applied before the rotation. A point (x,y) ends up at
            // (-(y+ty), x+tx): tx moves the content down the control and ty moves it across.
            translateAndRotateMatrix.Rotate(90);
            // The glyph rows from Y to Y+H land at x = offset to offset+H. For example, a control
            // width of 29 and a text height of 13 give offset 8, so the text spans x 8 to 21,
            // centred.
            int xTranslation = -(textBounds.Height + textBounds.Y);
            int offset = (int) Math.Round((bounds.Width - textBounds.Height)/2f);

            switch (this.ImageLocation) {
                case ImageLocation.Bottom:
                case ImageLocation.Top:
                    // The text is centred along the height alone. For example, a height of 100 and
                    // a text width of 60 start the text at 20.
                    translateAndRotateMatrix.Translate((bounds.Height - textBounds.Width)/2, xTranslation - offset);
                    break;

                default:
                    // The text and the image together are centred here, without the margin. For
                    // example, 100, 60 and 16 start the text at 12, and it ends at 72.
                    translateAndRotateMatrix.Translate((bounds.Height - textBounds.Width - imageBounds.Width)/2,
                                                       xTranslation - offset);
                    break;
            }

            // Moving by -1 in rotated y moves the content one pixel right, away from the rounded
            // left edge.
            AddExtraPaddingToCompensateForTabEdge(translateAndRotateMatrix);

            return translateAndRotateMatrix;
        }

        private Matrix RotateAndCenterImageTransform(RectangleF bounds, Rectangle textBounds, Rectangle imageBounds) {
            Matrix translateAndRotateMatrix = new Matrix();
            translateAndRotateMatrix.Rotate(90);

            int xTranslation = -(imageBounds.Height + imageBounds.Y);
            int offset = (int) Math.Round((bounds.Width - imageBounds.Height)/2f);
            // The same start as the centred text, so the image follows it at text width plus
            // IMAGE_MARGIN. With the numbers above the image sits from 78 to 94.
            float imageCenteredTranslation = ((bounds.Height - textBounds.Width - imageBounds.Width)/2f);

            switch (this.ImageLocation) {
                case ImageLocation.Bottom:
                    translateAndRotateMatrix
                        .Translate(bounds.Height - (imageBounds.Width + IMAGE_MARGIN), xTranslation - offset);
                    break;

                case ImageLocation.Top:
                    // The image starts IMAGE_MARGIN below the top, independent of where the text
                    // is.
                    translateAndRotateMatrix.Translate(IMAGE_MARGIN, xTranslation - offset);
                    break;

                default:
                    translateAndRotateMatrix.Translate(imageCenteredTranslation + textBounds.Width + IMAGE_MARGIN,
                                                       xTranslation - offset);
                    break;
            }

            AddExtraPaddingToCompensateForTabEdge(translateAndRotateMatrix);

            return translateAndRotateMatrix;
        }

        private static void AddExtraPaddingToCompensateForTabEdge(Matrix translateAndRotateMatrix) {
            translateAndRotateMatrix.Translate(0, -1);
        }

        private bool IsHot {
            get {
                // In the designer the tab always shows the normal blend, regardless of the mouse.
                if (!DesignMode) {
                    // The screen cursor is mapped into client coordinates so it can be tested
                    // against the control's area.
                    return DisplayRectangle.Contains(PointToClient(Cursor.Position));
                }
                return false;
            }
        }

        /// <summary>
        /// The top, right and bottom edges are straight. Both left corners are cut over 3 pixels by
        /// low-tension curves. The figure ends where it began, so fill and stroke both close the
        /// outline.
        /// </summary>
        private static GraphicsPath CreateTabShape(RectangleF bounds) {
            var path = new GraphicsPath();
            path.AddLine(new PointF(bounds.X + 3, bounds.Y), new PointF(bounds.X + bounds.Width, bounds.Y));
            path.AddLine(new PointF(bounds.X + bounds.Width, bounds.Y), new PointF(bounds.X + bounds.Width, bounds.Y + bounds.Height));
            path.AddLine(new PointF(bounds.X + bounds.Width, bounds.Y + bounds.Height), new PointF(bounds.X + 3, bounds.Y + bounds.Height));
            path.AddCurve(new[] {new PointF(bounds.X + 3, bounds.Y + bounds.Height), new PointF(bounds.X + 1, bounds.Y + bounds.Height - 1), new PointF(bounds.X, bounds.Y + bounds.Height - 3)}, 0.1f);
            path.AddLine(new PointF(bounds.X, bounds.Y + bounds.Height - 3), new PointF(bounds.X, bounds.Y + 3));
            path.AddCurve(new[] {new PointF(bounds.X, bounds.Y + 3), new PointF(bounds.X + 1, bounds.Y + 1), new PointF(bounds.X + 3, bounds.Y)}, 0.1f);
            return path;
        }

        /// <summary>
        /// The gradient runs left to right across the tab: it is lightest at the left edge, darkest
        /// at 20%, then lightens slightly toward the right.
        /// </summary>
        private static ColorBlend GetNormalBlend(Color color) {
            return new ColorBlend(4) {
                Colors = new[] {
                    ControlPaint.Light(color, 1.4f),
                    ControlPaint.Light(color, 0.6f),
                    ControlPaint.Light(color, 0.3f),
                    ControlPaint.Light(color, 0.7f)
                },
                Positions = new[] {0, 0.15f, 0.2f, 1}
            };
        }

        /// <summary>
        /// The plain hot colour holds from 20% to 60% of the width, between lighter bands at both
        /// edges.
        /// </summary>
        private static ColorBlend GetActiveBlend(Color color) {
            return new ColorBlend(4) {
                Colors = new[] {
                    ControlPaint.Light(color, 1.2f),
                    ControlPaint.Light(color, 0.4f),
                    color,
                    color,
                    ControlPaint.Light(color, 0.4f)
                },
                Positions = new[] {0, 0.15f, 0.2f, 0.6f, 1}
            };
        }

        protected override void OnSizeChanged(EventArgs e) {
            base.OnSizeChanged(e);
            // A resize invalidates because the tab shape and the centring both depend on the
            // client size.
            Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e) {
            base.OnMouseEnter(e);
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e) {
            base.OnMouseLeave(e);
            Invalidate();
        }

        protected override void OnTextChanged(EventArgs e) {
            base.OnTextChanged(e);

            // The size is adjusted before invalidating so the repaint uses the new bounds.
            AdjustSize();

            Invalidate();
        }

        private void AdjustSize() {
            if (AutoSize) {
                // Setting Size raises OnSizeChanged, which invalidates again.
                Size = PreferredSize;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColor {
            // Colours come from TextColor and the other colour properties instead. This getter
            // always returns Color.Empty, and the setter discards its value.
            get { return Color.Empty; }
            set { }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor {
            get { return Color.Empty; }
            set { }
        }

        /// <summary>
        /// The WinForms designer finds ShouldSerializeImage and ResetImage by name to decide
        /// whether to persist Image and how to clear it.
        /// </summary>
        public bool ShouldSerializeImage() {
            return (Image != null);
        }

        public void ResetImage() {
            Image = null;
        }

        public Color NormalColor {
            get { return _normalColor; }
            set {
                _normalColor = value;

                // Update forces the pending paint to happen at once, so the change shows without
                // waiting for the message queue.
                Invalidate();
                Update();
            }
        }

        public Color HotColor {
            get { return _hotColor; }
            set {
                _hotColor = value;

                Invalidate();
                Update();
            }
        }

        public Color TextColor {
            get { return _textColor; }
            set {
                _textColor = value;

                Invalidate();
                Update();
            }
        }

        public Color BorderColor {
            get { return _borderColor; }
            set {
                _borderColor = value;

                Invalidate();
                Update();
            }
        }

        [DefaultValue(ImageLocation.Centered)]
        public ImageLocation ImageLocation {
            get { return _imageLocation; }
            set {
                _imageLocation = value;

                Invalidate();
                Update();
            }
        }

        public override Size GetPreferredSize(Size proposedSize) {
            Rectangle textBounds;
            // Measured with the control's own Graphics so the DPI matches what OnPaint uses.
            using (Graphics graphics = CreateGraphics())
            using (GraphicsPath path = GetTextPath(graphics.DpiY)) {
                textBounds = Rectangle.Round(path.GetBounds());
            }
            Rectangle imageBounds = GetImageBounds();

            textBounds.Inflate(2, 2);
            // Inflate(2,2) adds 4 to each dimension, so a control with no image still gets a 4x4
            // image allowance.
            imageBounds.Inflate(2, 2);

            Size preferredSize = new Size();
            // The width and height are swapped because the content is drawn rotated. Example:
            // 60x13 text with no image gives a height of 64+4+6 = 74 plus the vertical padding,
            // and a width of max(17,4) = 17 plus the horizontal padding.
            preferredSize.Height = textBounds.Width + imageBounds.Width + IMAGE_MARGIN + Padding.Top + Padding.Bottom;
            preferredSize.Width = Math.Max(textBounds.Height, imageBounds.Height) + Padding.Left + Padding.Right;

            return preferredSize;
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override bool AutoSize {
            get { return base.AutoSize; }
            set {
                base.AutoSize = value;
                if (AutoSize) {
                    // Enabling AutoSize forces the centred layout, which is the arrangement
                    // GetPreferredSize measures.
                    ImageLocation = ImageLocation.Centered;
                }
            }
        }

        public Image Image {
            get { return _image; }
            set {
                _image = value;

                Invalidate();
                Update();
            }
        }
    }
}
