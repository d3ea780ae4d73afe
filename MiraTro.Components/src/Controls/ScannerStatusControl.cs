/*
 * Draws a status light as a shape with notched, curved corners, filled with a vertical three-stop
 * gradient and outlined in BorderColor, and can make it blink between two color pairs. Painting
 * always uses _currentBaseColor and _currentHighlightColor. OnPaint refreshes them from BaseColor
 * and HighlightColor whenever the timer is not running, and blinkTimer_Tick swaps them between the
 * normal and Blink colors while it runs. StartBlinking only starts the timer; StopBlinking stops
 * it and puts the normal colors back.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MiraTro.Components.Controls
{
    class ScannerStatusControl : Control
    {
        #region Fields

        private int _leftCornersRadius = 2;
        private int _rightCornersRadius = 2;
        int _millisecondsOn = 200;
        int _millisecondsOff = 500;
        Color _highlightColor;
        Color _baseColor;
        Color _blinkHighlightColor;
        Color _blinkBaseColor;
        Color _borderColor;
        Color _currentBaseColor = Color.Empty;
        Color _currentHighlightColor = Color.Empty;
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread and can change the current colors
        /// and call Invalidate directly.
        /// </summary>
        Timer blinkTimer = new Timer();
        /// <summary>
        /// Tells which phase the next tick shows: false shows the normal colors, true shows the
        /// Blink colors.
        /// </summary>
        bool _statusLightIsOn = false;
        #endregion

        #region properties
        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.DefaultValue(500)]
        [System.ComponentModel.Description("Milliseconds to show the light in the off position.")]
        public int MillisecondsOff
        {
            get { return _millisecondsOff; }
            // Both durations are read only when a tick reassigns blinkTimer.Interval, so a change
            // made during blinking applies from the next phase, not the wait already running.
            set { _millisecondsOff = value; }
        }
        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.DefaultValue(200)]
        [System.ComponentModel.Description("Milliseconds to show the light in the on position.")]
        public int MillisecondsOn
        {
            get { return _millisecondsOn; }
            set { _millisecondsOn = value; }
        }
        [System.ComponentModel.Category("Appearance")]
        public Color HighlightColor
        {
            get { return _highlightColor; }
            // Unlike most appearance setters this one also calls Update, so the repaint finishes
            // before the setter returns. While blinking, OnPaint keeps the current colors, and the
            // new value shows at the next normal phase.
            set { _highlightColor = value; Invalidate(); Update(); }
        }
        [System.ComponentModel.Category("Appearance")]
        public Color BaseColor
        {
            get { return _baseColor; }
            set { _baseColor = value; Invalidate(); Update(); }
        }
        [System.ComponentModel.Category("Appearance")]
        public Color BlinkHighlightColor
        {
            get { return _blinkHighlightColor; }
            set { _blinkHighlightColor = value; Invalidate(); }
        }
        [System.ComponentModel.Category("Appearance")]
        public Color BlinkBaseColor
        {
            get { return _blinkBaseColor; }
            set { _blinkBaseColor = value; Invalidate(); }
        }
        [System.ComponentModel.Category("Appearance")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; Invalidate(); }
        }
        [System.ComponentModel.Category("Appearance")]
        public int LeftCornersRadius
        {
            get { return _leftCornersRadius; }
            set { _leftCornersRadius = value; Invalidate(); }
        }
        [System.ComponentModel.Category("Appearance")]
        public int RightCornersRadius
        {
            get { return _rightCornersRadius; }
            set { _rightCornersRadius = value; Invalidate(); }
        }
        #endregion

        public ScannerStatusControl()
        {
            // UserPaint, AllPaintingInWmPaint and double buffering make OnPaint draw everything
            // off-screen. ResizeRedraw repaints on each size change because the shape and gradient
            // depend on the client size.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            blinkTimer.Tick += new EventHandler(blinkTimer_Tick);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rect = ClientRectangle;
            // Shrinking by one pixel keeps the right and bottom border lines inside the client
            // area; a path drawn at Width or Height would fall just outside it.
            rect.Width -= 1;
            rect.Height -= 1;
            // Color.Empty marks "not yet painted", so the first paint, and any paint while not
            // blinking, picks up whatever BaseColor and HighlightColor hold at that moment.
            if (_currentBaseColor == Color.Empty || !blinkTimer.Enabled)
            {
                _currentBaseColor = BaseColor;
            }
            if (_currentHighlightColor == Color.Empty || !blinkTimer.Enabled)
            {
                _currentHighlightColor = HighlightColor;
            }
            GraphicsPath path = BuildButtonShape(rect);
            DrawBackground(_currentBaseColor, _currentHighlightColor, e.Graphics, path);
        }

        private void DrawBackground(Color baseColor, Color highlightColor, Graphics graphics, GraphicsPath path)
        {
            // At 90 degrees the gradient runs top to bottom across the whole client rectangle. The
            // Empty end colors are placeholders that InterpolationColors replaces.
            using (LinearGradientBrush backgroundBrush = new LinearGradientBrush(ClientRectangle, Color.Empty, Color.Empty, 90f))
            {
                backgroundBrush.InterpolationColors = GetBlend(baseColor, highlightColor);
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.FillPath(backgroundBrush, path);
                using (Pen innerBorderPen = new Pen(BorderColor, 1))
                {
                    graphics.DrawPath(innerBorderPen, path);
                }
            }
        }

        private ColorBlend GetBlend(Color baseColor, Color highlightColor)
        {
            ColorBlend blend = new ColorBlend();
            blend.Colors = new Color[3] { baseColor, highlightColor, baseColor };
            // Base color at the top, highlight peaking 30% of the way down, base again at the
            // bottom. For a 20-pixel-high control the brightest band sits about 6 pixels from the
            // top.
            blend.Positions = new float[3] { 0, 0.30f, 1.00f };
            return blend;
        }

        #region Graphics Methods
        private GraphicsPath BuildButtonShape(Rectangle rect)
        {
            GraphicsPath path = new GraphicsPath();
            // Each corner curve starts and ends this many pixels from the corner along both edges.
            // With a radius of 2 the offset is 6, so the top-left curve runs from (0,6) through
            // (2,2) to (6,0). The straight sides keep a positive length only while width and
            // height exceed the sum of the offsets, for example 12 pixels with both radii at 2.
            int LeftNotchOffset = LeftCornersRadius * 3;
            int RightNotchOffset = RightCornersRadius * 3;

            // The outline runs clockwise on screen from the lower left: left side, top-left curve,
            // top, top-right curve, right side, bottom-right curve, bottom, bottom-left curve.
            // Each segment starts where the previous one ended.
            path.AddLine(new Point(rect.X, rect.Y + rect.Height - LeftNotchOffset), new Point(rect.X, rect.Y + LeftNotchOffset));
            path.AddCurve(new Point[] { new Point(rect.X, rect.Y + LeftNotchOffset), new Point(rect.X + LeftCornersRadius, rect.Y + LeftCornersRadius), new Point(rect.X + LeftNotchOffset, rect.Y) }, 1f);
            path.AddLine(new Point(rect.X + LeftNotchOffset, rect.Y), new Point(rect.X + rect.Width - RightNotchOffset, rect.Y));
            path.AddCurve(new Point[] { new Point(rect.X + rect.Width - RightNotchOffset, rect.Y), new Point(rect.X + rect.Width - RightCornersRadius, rect.Y + RightCornersRadius), new Point(rect.X + rect.Width, rect.Y + RightNotchOffset) }, 1f);
            path.AddLine(new Point(rect.X + rect.Width, rect.Y + RightNotchOffset), new Point(rect.X + rect.Width, rect.Y + rect.Height - RightNotchOffset));
            path.AddCurve(new Point[] { new Point(rect.X + rect.Width, rect.Y + rect.Height - RightNotchOffset), new Point(rect.X + rect.Width - RightCornersRadius, rect.Y + rect.Height - RightCornersRadius), new Point(rect.X + rect.Width - RightNotchOffset, rect.Y + rect.Height) }, 1f);
            path.AddLine(new Point(rect.X + rect.Width - RightNotchOffset, rect.Y + rect.Height), new Point(rect.X + LeftNotchOffset, rect.Y + rect.Height));
            path.AddCurve(new Point[] { new Point(rect.X + LeftNotchOffset, rect.Y + rect.Height), new Point(rect.X + LeftCornersRadius, rect.Y + rect.Height - LeftCornersRadius), new Point(rect.X, rect.Y + rect.Height - LeftNotchOffset) }, 1f);
            return path;
        }
        #endregion

        void blinkTimer_Tick(object sender, EventArgs e)
        {
            // The flag is read before it flips. A tick with the flag false shows the normal
            // colors, sets the flag and waits MillisecondsOff; the next shows the Blink colors and
            // waits MillisecondsOn. With the defaults the Blink colors show for 200 ms and the
            // normal colors for 500 ms.
            _currentBaseColor = _statusLightIsOn ? _blinkBaseColor : _baseColor;
            _currentHighlightColor = _statusLightIsOn ? _blinkHighlightColor : _highlightColor;
            Invalidate();
            _statusLightIsOn = !_statusLightIsOn;
            blinkTimer.Interval = _statusLightIsOn ? _millisecondsOff : _millisecondsOn;
        }

        public void StartBlinking()
        {
            // The first tick comes after whatever Interval the timer already holds, since the
            // interval is only set inside the tick handler.
            blinkTimer.Start();
        }
        public void StopBlinking()
        {
            blinkTimer.Stop();
            // Clearing the flag makes a later StartBlinking begin with a normal phase; the
            // Interval left by the last tick is kept.
            _currentBaseColor = _baseColor;
            _currentHighlightColor = _highlightColor;
            _statusLightIsOn = false;
            Invalidate();
        }
        protected override void Dispose(bool disposing)
        {
            // The timer is created by this control and not placed in a container, so it is stopped
            // and released here whatever the disposing flag says.
            if (blinkTimer != null)
            {
                blinkTimer.Stop();
                blinkTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
