/*
 * Gives the side tab its default colours and centred image through SetStyling, and attaches
 * SideTabDesigner for design-time support.
 */
using System.ComponentModel;
using System.Drawing;
using Color = System.Drawing.Color;

namespace MiraTro.Components.Controls {
    [Designer(typeof (SideTabDesigner))]
    public class SideTab : BaseSideTab {
        protected override void SetStyling() {
            NormalColor = Color.DarkGray;
            HotColor = Color.FromArgb(244, 121, 32);
            TextColor = Color.Black;
            BorderColor = Color.FromArgb(75, 75, 75);
            ImageLocation = ImageLocation.Centered;
        }
    }
}
