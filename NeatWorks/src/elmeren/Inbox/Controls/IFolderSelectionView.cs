using com.elmeren.containers;
using PeltaBex.SynoNix.SDK.Interop;

namespace ElmeRen.Inbox.Controls
{
    /// <summary>
    /// The folder picker of a bin or an inspector: the folder items are filed into, for one kind
    /// of document, and the links to choose or create another.
    /// </summary>
    internal interface IFolderSelectionView
    {
        WorkflowDocumentType DocumentType { get; set; }

        /// <summary>
        /// False shows a note that a folder must be created first.
        /// </summary>
        bool FoldersAvailable { get; set; }

        bool ForSingleItem { get; set; }

        FolderInfo SelectedFolderInfo { get; set; }

        FolderInfoFormatter.GetCurrentFormatterDelegate FormatterFactory { get; set; }

        void PromptUserForNewFolder();

        void PromptUserToSelectFolder();

        void RefreshDisplayedText();
    }
}
