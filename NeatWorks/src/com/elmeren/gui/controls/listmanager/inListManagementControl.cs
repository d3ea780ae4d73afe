using System.Windows.Forms;
using com.elmeren.utilities;

namespace com.elmeren.gui.controls.listmanager
{
    /// <summary>
    /// C# Conversion of original  Java Classes.
    /// </summary>
    internal interface inListManagementControl
    {
        /// <summary>
        /// The list being managed.
        /// </summary>
        ccList List { set; get; }
    }
}
