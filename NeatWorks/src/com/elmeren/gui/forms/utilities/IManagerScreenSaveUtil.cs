using com.elmeren.gui.forms;
using com.elmeren.utilities;

namespace com.elmeren.gui.forms.utilities
{
    /// <summary>
    /// Defines what is save for each of the Manager Screens.
    /// </summary>
    internal interface IManagerScreenSaveUtil
    {
        /// <summary>
        /// Each call saves one part of the state of a manager screen, and ManagerScreenType tells
        /// which screen that is.
        /// </summary>
        void SaveLastViewedDocs();
        void SaveGridColumnWidthPositionAndVisibility();
        void SaveGridSort();
        /// <summary>
        /// Saves the size of the image viewer and the position of the splitter
        /// on the main form.
        /// </summary>
        void SavePanelPositions();
        void SaveLastLookupValues();
        enumObjectTypes ManagerScreenType { get; }
    }
}
