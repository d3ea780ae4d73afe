using com.elmeren.utilities;
using PeltaBex.SynoNix.SDK.Interop;

namespace com.elmeren.gui.controls
{
    /// <summary>
    /// A control tied to a grid descriptor, with a display name and a visibility preference.
    /// </summary>
    internal interface inGridDescriptorControl
    {
        /// <summary>
        /// Sets the name shown for the field.
        /// </summary>
        void SetVisibleName( string sVisibleName );

        /// <summary>
        /// This function sets whether the control is visible (preference) in an ccFindControl or if the field is available 
        /// to be found by the ccSearchScreen class.  As long as the data is correct, the ccSearchScreen class will pick up this control and
        /// allow the user to search by this field.
        /// </summary>
        /// <param name="bIsVisible">Set this to true if you want the find control to display or false if you don't</param>
        void SetIsVisible( bool bIsVisible );
    }
}
