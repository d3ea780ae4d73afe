/*
 * While IsProcessing is true, draws a copier-style scan over the picture: a white band moves down
 * with a fading trail above it and nothing below. A 30 ms timer moves the band 0.01 of the height
 * per tick, so it reaches the bottom after 100 ticks. It then lowers the band's alpha by 2 per
 * tick, from 100 to 0 over 50 ticks, and starts again from the top.
 */
namespace MiraTro.Components.Controls
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.ComponentModel;
    using MiraTro.Components.Controls.Imaging;
    using System.Windows.Forms;

    public class ProcessingPictureBox : HighQualityPictureBox
    {
        /// <summary>
        /// The band's starting alpha, out of 255.
        /// </summary>
        private const int DEFAULT_ALPHA_OFFSET = 100;
        private const int DEFAULT_OFFSET = 0;
        
        private bool _isProcessing;

        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread, the same thread that paints.
        /// </summary>
        private readonly Timer _processingAnimation;
        /// <summary>
        /// The band's position, from 0 at the top to 1 at the bottom, used as a gradient position.
        /// </summary>
        private float _offset;
        private int _bottomAlphaOffset;
        private readonly object _paintLock = new object();

        public ProcessingPictureBox()
            : base()
        {
            _processingAnimation = new Timer();
            _processingAnimation.Interval = 30;
            _processingAnimation.Tick += _processingAnimation_Tick;

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Opaque, false);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        protected override void Dispose(bool disposing)
        {
            // The timer is stopped and disposed whatever the value of disposing.
            if (_processingAnimation != null)
            {
                _processingAnimation.Stop();
                _processingAnimation.Dispose();
            }

            base.Dispose(disposing);
        }

        void _processingAnimation_Tick(object sender, EventArgs e)
        {
            // Clamped so the gradient positions never go past 1.
            _offset = Math.Min(_offset + 0.01f, 1f);

            // After the sweep reaches the bottom, the offset stays at 1 while the alpha falls, so
            // the blend positions never exceed 1.
            if (_offset >= 1f)
            {
                _bottomAlphaOffset -= 2;
            }

            // Once the alpha reaches 0 (50 ticks after reaching the bottom), the sweep restarts at
            // the top at full alpha.
            if (_bottomAlphaOffset <= 0)
            {
                _offset = 0f;
                _bottomAlphaOffset = DEFAULT_ALPHA_OFFSET;
            }

            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs args)
        {
            // The base picture is drawn first, so the overlay sits on top of the image.
            base.OnPaint(args);
            
            lock (_paintLock)
            {
                args.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                args.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;

                if (IsProcessing)
                {
                    // The 90-degree angle runs the gradient from top to bottom. The two
                    // transparent colours are replaced by the blend.
                    using (var blend = new LinearGradientBrush(DisplayRectangle, Color.Transparent, Color.Transparent, 90))
                    {
                        blend.InterpolationColors = GetXeroxMachineBlend();
                        args.Graphics.FillRectangle(blend, DisplayRectangle);
                    }
                }
            }
        }

        private ColorBlend GetXeroxMachineBlend()
        {
            // Position 0 fades from transparent to the band colour at _offset, then cuts sharply
            // to transparent at the same position. At offset 0 the positions are 0,0,0,1 and
            // nothing is visible.
            ColorBlend blend = new ColorBlend();
            blend.Colors = new[]{
                    Color.Transparent,
                    Color.FromArgb(_bottomAlphaOffset,Color.White),
                    Color.Transparent,
                    Color.Transparent
                };

            blend.Positions = new[]{
                    0f,
                    _offset,
                    _offset,
                    1f
                };
            return blend;
        }

        [DefaultValue(false)]
        public bool IsProcessing
        {
            get
            {
                return _isProcessing;
            }
            set
            {
                _isProcessing = value;
                // Starts or stops the timer, and resets the values so each run begins at the top.
                _processingAnimation.Enabled = value;
                ResetAnimationValues();
                Invalidate();
            }
        }

        private void ResetAnimationValues()
        {
            _offset = DEFAULT_OFFSET;
            _bottomAlphaOffset = DEFAULT_ALPHA_OFFSET;
        }
    }
}
