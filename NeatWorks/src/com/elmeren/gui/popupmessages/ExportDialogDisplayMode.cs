/*
 * Modes for the export dialog: filename selection only, export or archive.
 */
namespace com.elmeren.gui.popupmessages
{
    public enum ExportDialogDisplayMode
    {
        FilenameSelectionOnly,
        Export,
        Archive
    };
} 
