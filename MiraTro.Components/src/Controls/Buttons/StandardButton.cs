/*
 * Gives a GlassButton subclass a fixed look by overriding SetStyling. It assigns a dark gray
 * palette with white Tahoma 8.25 pt text, corner values of 1, an orange glow color, a transparent
 * back color and a separate lighter set of disabled colors.
 */
using System.Drawing;

namespace MiraTro.Components.Controls.Buttons
{
    public class StandardButton : GlassButton
    {
        protected override void SetStyling()
        {
            this.BaseColor = System.Drawing.Color.FromArgb(69, 81, 83);
            this.FirstHighlightColor = System.Drawing.Color.FromArgb(147, 147, 149);
            this.SecondHighlightColor = System.Drawing.Color.FromArgb(103, 104, 106);
            this.BorderColor = System.Drawing.Color.FromArgb(40, 42, 45);
            this.CornerOffset = 1;
            this.DisplayStyle = ButtonDisplayStyle.Text;
            // The trailing byte 0 is the gdiCharSet argument of the Font constructor.
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.InnerBorderColor = Color.White;
            this.Radius = 1;
            this.TextColor = Color.White;
            // The Disabled-prefixed properties get their own gray set, lighter than the normal
            // palette. Every value here is hard-coded, so editing one changes every
            // StandardButton.
            this.DisabledBorderColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.DisabledBaseBackgroundColor = System.Drawing.Color.FromArgb(153, 154, 156);
            this.DisabledFirstHighlightBackgroundColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.DisabledSecondHighlightBackgroundColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.DisabledTextColor = System.Drawing.Color.Gainsboro;
            this.GlowColor = System.Drawing.Color.Orange;
            this.BorderAlphaOffset = 30;
            this.PressedInsetColor = System.Drawing.Color.Black;
            this.BackColor = System.Drawing.Color.Transparent;
        }

    }
}
