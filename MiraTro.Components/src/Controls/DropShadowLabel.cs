/*
 * Draws the label text as a filled path with an offset shadow when the drop shadow is enabled, and
 * uses normal label painting otherwise. The shadow is one solid copy of the text shifted by
 * ShadowOffset, plus four translucent copies one pixel around it that soften the edge; the
 * unshifted text is filled last, on top. The three properties each store a field and then repaint
 * at once, so every change is visible straight away.
 */
namespace MiraTro.Components.Controls
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;
    using System.Windows.Forms;

    public class DropShadowLabel : Label
    {
        private int _shadowOffset;
        private Color _shadowColor;
        private bool _dropShadowEnabled;
        
        public DropShadowLabel()
        {
            // UserPaint makes OnPaint handle drawing, and the double-buffering styles keep the six
            // separate fills from flickering as they are drawn.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.Opaque, false);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            if (_dropShadowEnabled)
            {
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;

                g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

                // Create path for text drawing later
                GraphicsPath drawingText = new GraphicsPath();
                // The path starts at (0,0) with GenericTypographic, so TextAlign and Padding do
                // not affect where the shadowed text is placed. Font.Size is given in the font's
                // own unit, which the PageUnit switch below matches.
                drawingText.AddString(
                    Text, Font.FontFamily, (int) Font.Style, Font.Size, new Point(0, 0), StringFormat.GenericTypographic);
                // A copy used for fill later
                GraphicsPath textToFill = (GraphicsPath) drawingText.Clone();

                // Paint the background
                using (Brush brush = new SolidBrush(BackColor))
                {
                    // The background is filled before PageUnit changes, so ClientRectangle is
                    // still measured in pixels here.
                    g.FillRectangle(brush, ClientRectangle);
                }

                // Set unit to pixels
                g.PageUnit = Font.Unit == GraphicsUnit.Pixel ? GraphicsUnit.Pixel : GraphicsUnit.Point;

                // Paint the text
                using (Brush textBrush = new SolidBrush(ForeColor))
                {
                    // Create a brush for the shadow
                    using (Brush shadowColor = new SolidBrush(ShadowColor))
                    {
                        // Create a more translucent version of the shadow color and brush for the blur
                        using (Brush softShadowColor = new SolidBrush(Color.FromArgb(50, ShadowColor)))
                        {
                            // The translations add up because they all act on the same path. With
                            // ShadowOffset 2 the path sits at (2,2) for the solid shadow, then
                            // (1,2), (2,1), (3,2) and (2,3): left of, above, right of and below
                            // the shadow.
                            Matrix m = new Matrix();

                            // Draw the main part of the shadow                    
                            m.Translate(ShadowOffset, ShadowOffset);
                            drawingText.Transform(m);

                            // Fills the solid shadow with the full ShadowColor, before any
                            // translucent copies are drawn.
                            g.FillPath(shadowColor, drawingText);

                            // Draw left translucent text
                            m.Reset();
                            m.Translate(-1, 0);
                            drawingText.Transform(m);
                            g.FillPath(softShadowColor, drawingText);

                            // Draw upper translucent text
                            m.Reset();
                            m.Translate(1, -1);
                            drawingText.Transform(m);
                            g.FillPath(softShadowColor, drawingText);

                            // Draw right translucent text
                            m.Reset();
                            m.Translate(1, 1);
                            drawingText.Transform(m);
                            g.FillPath(softShadowColor, drawingText);

                            // Draw bottom translucent text
                            m.Reset();
                            m.Translate(-1, 1);
                            drawingText.Transform(m);
                            g.FillPath(softShadowColor, drawingText);

                            // Draw the original text                    
                            g.FillPath(textBrush, textToFill);
                        }
                    }
                }
            }
            else
            {
                // With the shadow off, the stock Label painting runs, including alignment and
                // padding.
                base.OnPaint(e);
            }
        }

        /// <summary>
        /// The designer treats false as the default and does not serialize it.
        /// </summary>
        [DefaultValue(false)]
        public bool DropShadowEnabled
        {
            get
            {
                return _dropShadowEnabled;
            }
            set
            {
                _dropShadowEnabled = value;
                // Update forces the invalidated area to repaint now, rather than waiting for the
                // next paint message.
                Invalidate();
                Update();
            }
        }
        
        /// <summary>
        /// Until this is set, the field holds default(Color).
        /// </summary>
        public Color ShadowColor
        {
            get
            {
                return _shadowColor;
            }
            set
            {
                _shadowColor = value;
                Invalidate();
                Update();
            }
        }

        /// <summary>
        /// Offset is in the same units as PageUnit during painting. A value of 0 puts the solid
        /// shadow straight under the text.
        /// </summary>
        public int ShadowOffset
        {
            get
            {
                return _shadowOffset;
            }
            set
            {
                _shadowOffset = value;
                Invalidate();
                Update();
            }
        }
    }
}
