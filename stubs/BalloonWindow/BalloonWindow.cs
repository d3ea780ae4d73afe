// Stand-in for Rilling.Common.UI.Forms.BalloonWindow: a borderless form shaped as a speech balloon whose
// pointer (the anchor) sits on the corner named by AnchorQuadrant, AnchorOffset pixels along that edge.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Rilling.Common.UI.Forms {
    public enum AnchorQuadrant { TopLeft, TopRight, BottomLeft, BottomRight }

    public class BalloonWindow : Form {
        private const int AnchorHeight = 12;
        private AnchorQuadrant anchorQuadrant = AnchorQuadrant.TopLeft;
        private int anchorOffset = 10, anchorMargin = 10;
        private bool shadow = true;

        public BalloonWindow() {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            BackColor = SystemColors.Info;
            Padding = new Padding(4, 4 + AnchorHeight, 4, 4);
        }

        public AnchorQuadrant AnchorQuadrant { get { return anchorQuadrant; } set { anchorQuadrant = value; UpdateShape(); } }
        public int AnchorOffset { get { return anchorOffset; } set { anchorOffset = value; UpdateShape(); } }
        public int AnchorMargin { get { return anchorMargin; } set { anchorMargin = value; UpdateShape(); } }
        public bool Shadow { get { return shadow; } set { shadow = value; } }
        /// <summary>The control the balloon points at.</summary>
        public Control TargetControl { get; set; }

        private bool AnchorOnTop { get { return anchorQuadrant == AnchorQuadrant.TopLeft || anchorQuadrant == AnchorQuadrant.TopRight; } }

        /// <summary>The balloon's outline: a rectangle without the anchor's strip, plus the anchor.</summary>
        private GraphicsPath BalloonPath() {
            GraphicsPath path = new GraphicsPath();
            int w = Width - 1, h = Height - 1;
            int top = AnchorOnTop ? AnchorHeight : 0, bottom = AnchorOnTop ? h : h - AnchorHeight;
            int x = anchorQuadrant == AnchorQuadrant.TopLeft || anchorQuadrant == AnchorQuadrant.BottomLeft ? anchorOffset : w - anchorOffset;
            x = Math.Max(2, Math.Min(w - AnchorHeight - 2, x));
            path.AddRectangle(new Rectangle(0, top, w, bottom - top));
            if (AnchorOnTop) path.AddPolygon(new[] { new Point(x, top + 1), new Point(x, 0), new Point(x + AnchorHeight, top + 1) });
            else path.AddPolygon(new[] { new Point(x, bottom - 1), new Point(x, h), new Point(x + AnchorHeight, bottom - 1) });
            return path;
        }
        private void UpdateShape() {
            Padding = AnchorOnTop ? new Padding(4, 4 + AnchorHeight, 4, 4) : new Padding(4, 4, 4, 4 + AnchorHeight);
            if (Width <= 0 || Height <= 0) return;
            using (GraphicsPath path = BalloonPath()) {
                path.FillMode = FillMode.Winding;
                Region = new Region(path);
            }
            Invalidate();
        }
        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); UpdateShape(); }
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            using (GraphicsPath path = BalloonPath()) e.Graphics.DrawPath(SystemPens.InfoText, path);
        }
    }
}
