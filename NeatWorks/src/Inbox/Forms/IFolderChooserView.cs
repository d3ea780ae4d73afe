/*
 * Contract for a modal folder chooser: it is configured with a document type and a type-change
 * flag, shown over an owner window, and exposes SelectedFolderInfo.
 */
using System.Windows.Forms;
using com.elmeren.containers;
using PeltaBex.SynoNix.SDK.Interop;

namespace Inbox.Forms
{
    internal interface IFolderChooserView
    {
        DialogResult ShowDialog(IWin32Window owner);

        ElmeRen.Inbox.Forms.FolderChooserPresenter Presenter { get; set; }
        
        FolderInfo SelectedFolderInfo { get; }

        void Configure(WorkflowDocumentType documentType, bool allowTypeChange);
    }
}
