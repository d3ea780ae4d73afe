/*
 * Contract for a modal folder creation form: SetupFields loads short-keyed text for a folder type,
 * GetNewFolderInfo returns entries keyed by ccGridDescriptor, and the other methods report empty
 * or missing required input or focus one editor.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using com.elmeren.gui.forms;
using com.elmeren.gui.utilities;
using com.elmeren.utilities;

namespace Inbox.Forms
{
    internal interface IFolderCreationView
    {
        DialogResult ShowDialog(IWin32Window owner);

        FolderCreationPresenter Presenter { get; set; }

        Dictionary<ccGridDescriptor, string> GetNewFolderInfo();

        void DisplayNoDataEnteredMessage();

        void DisplayMissingRequiredFieldsMessage(List<string> fields);

        void SetupFields(Dictionary<short, string> fieldData, enumObjectTypes folderType);

        void SetEditorFocus(ccGridDescriptor descriptor);
    }
}
