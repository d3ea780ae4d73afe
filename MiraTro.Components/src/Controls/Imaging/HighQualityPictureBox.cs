/*
 * Sets the smoothing and interpolation modes on each paint's Graphics before PictureBox draws, so
 * the image is drawn at the chosen quality; defaults are HighQuality smoothing and
 * HighQualityBilinear interpolation.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MiraTro.Components.Controls.Imaging
{
    /// <summary>
    /// This PictureBox utilizes a very high quality method of painting the image
    /// using the specified interpolation mode.
    /// </summary>
    public class HighQualityPictureBox : PictureBox
    {
        private InterpolationMode _interpolationMode = InterpolationMode.HighQualityBilinear;

        public SmoothingMode SmoothingMode
        {
            get { return _smoothingMode; }
            set { _smoothingMode = value; }
        }

        public InterpolationMode InterpolationMode
        {
            get { return _interpolationMode; }
            set { _interpolationMode = value; }
        }

        private SmoothingMode _smoothingMode = SmoothingMode.HighQuality;
        private readonly object _paintLock = new object();


        /// <summary>
        /// The modes must be set before base.OnPaint, which draws the image with this same
        /// Graphics; they affect only this paint call.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            lock (_paintLock)
            {
                e.Graphics.SmoothingMode = _smoothingMode;
                e.Graphics.InterpolationMode = _interpolationMode;
            }
            base.OnPaint(e);
        }

        public void SetBackgroundColor(Color newColor)
        {
            this.BackColor = newColor;
        }
    }
}
