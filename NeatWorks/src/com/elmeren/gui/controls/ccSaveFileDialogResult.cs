/*
 * Carries a save dialog's outcome as a struct of public fields; copies share the one
 * SaveFileDialog reference.
 */
using System.Windows.Forms;
using PeltaBex.SynoNix.SDK.Interop;

namespace com.elmeren.gui.controls
{
    /// <summary>
    /// Reports a selection change with its GridSelectionSource.
    /// </summary>
    internal delegate void SelectionChangedHandler( object sender, com.elmeren.utilities.GridSelectionSource eGridSelectionSource );

    public struct ccSaveFileDialogResult
    {
        public WorkflowImageFormat saveFileType;
        public string fileName;
        public SaveFileDialog saveFileDialog;
        public DialogResult dialogResult;
    }
}
