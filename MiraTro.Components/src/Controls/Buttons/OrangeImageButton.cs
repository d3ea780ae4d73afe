using System.Drawing;

namespace MiraTro.Components.Controls.Buttons
{
    /// <summary>
    /// Small gradient button for an image, dark grey at rest and orange under the mouse or while
    /// pressed.
    /// </summary>
    public class OrangeImageButton : GradientButton
    {
        public OrangeImageButton()
        {
            NormalBaseColor = Color.FromArgb(90, 92, 95);
            NormalHighlightColor = Color.FromArgb(130, 132, 135);
            NormalTextColor = Color.White;
            HotTrackBaseColor = Color.FromArgb(244, 121, 32);
            HotTrackHighlightColor = Color.FromArgb(250, 170, 100);
            HotTrackBorderColor = Color.FromArgb(200, 90, 20);
            HotTrackTextColor = Color.White;
            PressedBaseColor = Color.FromArgb(215, 95, 20);
            PressedHighlightColor = Color.FromArgb(244, 121, 32);
            PressedBorderColor = Color.FromArgb(170, 75, 15);
            PressedTextColor = Color.White;
        }
    }
}
