/*
 * GroupBox that turns on optimized double buffering to reduce flicker while painting.
 */
using System.Windows.Forms;

namespace MiraTro.Components.Controls
{
    public class DoubleBufferedGroupBox : GroupBox
    {
        public DoubleBufferedGroupBox()
        {
            SetStyle( ControlStyles.OptimizedDoubleBuffer, true );
        }
	}
}
