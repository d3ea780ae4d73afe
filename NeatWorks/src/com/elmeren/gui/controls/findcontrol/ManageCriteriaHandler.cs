using System.Windows.Forms;
using com.elmeren.utilities;

namespace com.elmeren.gui.controls.findcontrol
{
    /// <summary>
    /// C# Conversion of original  Java Classes.
    /// </summary>
    internal delegate void ManageCriteriaHandler( object sender, ManageCriteriaArgs e );

}
