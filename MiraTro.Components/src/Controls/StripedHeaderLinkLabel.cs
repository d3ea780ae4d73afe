using System;
using System.Windows.Forms;

namespace MiraTro.Components.Controls
{
    /// <summary>
    /// A link in a StripedHeader; Action is the handler the header calls when the link is clicked.
    /// </summary>
    public class StripedHeaderLinkLabel : LinkLabel
    {
        public EventHandler Action { get; set; }
    }
}
