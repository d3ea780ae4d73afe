/*
 * Gives a GlassButton one fixed look by overriding SetStyling to set its base and highlight
 * colors, borders, white Tahoma text and orange glow, plus a separate grey palette for the
 * disabled state.
 */
using System.Drawing;
using MiraTro.Components.Controls.Buttons;

namespace PeltaBex.SynoNix.SDK.Interop.Scanning.UI
{
    public class StandardButton : GlassButton
    {
        protected override void SetStyling()
        {
            BaseColor = Color.FromArgb(69, 81, 83);
            FirstHighlightColor = Color.FromArgb(147, 147, 149);
            SecondHighlightColor = Color.FromArgb(103, 104, 106);
            BorderColor = Color.FromArgb(40, 42, 45);
            CornerOffset = 1;
            DisplayStyle = ButtonDisplayStyle.Text;
            Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            InnerBorderColor = Color.White;
            Radius = 1;
            TextColor = Color.White;
            DisabledBorderColor = Color.FromArgb(160, 160, 160);
            DisabledBaseBackgroundColor = Color.FromArgb(153, 154, 156);
            DisabledFirstHighlightBackgroundColor = Color.FromArgb(185, 185, 185);
            DisabledSecondHighlightBackgroundColor = Color.FromArgb(160, 160, 160);
            DisabledTextColor = Color.Gainsboro;
            GlowColor = Color.Orange;
            BorderAlphaOffset = 30;
            PressedInsetColor = Color.Black;
            // A transparent back color lets whatever is behind the control show around the drawn
            // button shape.
            BackColor = Color.Transparent;
        }
    }
}
