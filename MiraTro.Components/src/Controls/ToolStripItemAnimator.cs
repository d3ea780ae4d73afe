/*
 * Fades an Alpha value between 0 and 255 for one ToolStripItem. Two 20 ms timers step it by 30 and
 * invalidate the item after each step so it repaints. AnimateIn and AnimateOut stop one timer and
 * start the other, so a fade can reverse midway from the current Alpha.
 */
using System;
using System.Windows.Forms;

namespace MiraTro.Components.Controls
{
    class ToolStripItemAnimator : IDisposable
    {
        public int Alpha { get; private set; }

        readonly ToolStripItem _item;

        readonly Timer _fadeInTimer;
        readonly Timer _fadeOutTimer;

        public ToolStripItemAnimator(ToolStripItem item)
        {
            _item = item;

            _fadeInTimer = new Timer();
            _fadeInTimer.Interval = 20;

            _fadeOutTimer = new Timer();
            _fadeOutTimer.Interval = 20;

            _fadeInTimer.Tick += fadeInTimer_Tick;
            _fadeOutTimer.Tick += fadeOutTimer_Tick;
        }

        public void AnimateIn()
        {
            _fadeOutTimer.Stop();
            _fadeInTimer.Start();
        }

        public void AnimateOut()
        {
            _fadeOutTimer.Start();
            _fadeInTimer.Stop();
        }

        void fadeOutTimer_Tick(object sender, EventArgs e)
        {
            if (Alpha - 30 <= 0)
            {
                Alpha = 0;
                _fadeOutTimer.Stop();
            }
            else
            {
                Alpha -= 30;
            }
            _item.Invalidate();
        }

        void fadeInTimer_Tick(object sender, EventArgs e)
        {
            // Alpha starts at 0, so a full fade-in goes 30, 60 … 240 and clamps to 255 on the
            // ninth tick, about 180 ms. A fade-out from 255 likewise reaches 15 and then clamps to
            // 0, so neither direction leaves the 0–255 range.
            if (Alpha + 30 >= 255)
            {
                Alpha = 255;
                _fadeInTimer.Stop();
            }
            else
            {
                Alpha += 30;
            }
            _item.Invalidate();
        }

        public void Dispose()
        {
            if (_fadeInTimer != null)
            {
                _fadeInTimer.Stop();
                _fadeInTimer.Dispose();
            }
            if (_fadeOutTimer != null)
            {
                _fadeOutTimer.Stop();
                _fadeOutTimer.Dispose();
            }
        }
    }
}
