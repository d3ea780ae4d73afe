/*
 * A label that draws a sunken horizontal rule from the end of its text to the right edge, centred
 * vertically, and then draws the text over it.
 */
namespace MiraTro.Components.Controls
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;
    using System.Windows.Forms;

    public class LabelWithHorizontalDivider : Label
    {
        public LabelWithHorizontalDivider()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.Opaque, false);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

        protected override Size DefaultMinimumSize
        {
            get
            {
                // The minimum height is the measured text height, truncated to whole pixels; the
                // minimum width is 0.
                int height = (int)CreateGraphics().MeasureString(Text, Font).Height;
                return new Size(0, height);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

            // PreferredWidth is the width the text needs, so the rule starts just after the text.
            // With Width as its length, the part past the right edge is clipped.
            Point origin = new Point(PreferredWidth, Height / 2);
            Rectangle rect = new Rectangle(origin, new Size(Width, 2));

            ControlPaint.DrawBorder3D(g, rect, Border3DStyle.SunkenInner);

            // Base painting runs last, so the text appears on top of the rule.
            base.OnPaint(e);
        }
    }
}
