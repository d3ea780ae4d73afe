/*
 * Stops a flow layout panel from scrolling with the mouse wheel while a button pressed on the
 * panel is still held. Mouse down sets _hasMouse, mouse up clears it, and the wheel handler checks
 * it.
 */
using System.Windows.Forms;

namespace ElmeRen.Inbox.Controls
{
    internal class MouseTrackingFlowLayoutPanel : FlowLayoutPanel
    {
        private bool _hasMouse;

        #region Properties

        public bool HasMouse
        {
            get { return _hasMouse; }
        }

        #endregion

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _hasMouse = true;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _hasMouse = false;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Skipping the base call drops the wheel event, so the panel does not scroll.
            if (!_hasMouse)
            {
                base.OnMouseWheel(e);
            }
        }
    }
}
