using System.Windows.Forms;
using com.elmeren.gui.forms;

namespace com.elmeren.gui.forms.utilities
{
    /// <summary>
    /// Encapsulates the methods needed to save the application a
    /// user has worked in.
    /// </summary>
    internal interface IApplicationExitUtil
    {
        /// <summary>
        /// Saves the application state when it exits.
        /// </summary>
        void Save();
    }   
}
