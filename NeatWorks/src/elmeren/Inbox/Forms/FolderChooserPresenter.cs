using System.Collections.Generic;
using System.Windows.Forms;
using com.elmeren.containers;
using com.elmeren.database.factories;
using com.elmeren.utilities.interfaces;
using PeltaBex.SynoNix.SDK.Interop;

namespace ElmeRen.Inbox.Forms
{
    /// <summary>
    /// Lets the user pick an existing folder of a document kind (or, when allowed, of another
    /// kind) in the chooser dialog.
    /// </summary>
    internal class FolderChooserPresenter
    {
        private readonly IWin32Window _parentForm;
        private readonly global::Inbox.Forms.IFolderChooserView _view;
        private readonly IFolderFactoryGenerator _factoryGenerator = new FolderFactoryGenerator();

        public FolderChooserPresenter(IWin32Window parentForm, global::Inbox.Forms.IFolderChooserView view)
        {
            _parentForm = parentForm;
            _view = view;
            _view.Presenter = this;
        }

        /// <summary>
        /// The chosen folder, or null when the user cancels.
        /// </summary>
        public FolderInfo GetSelectedFolderInfoFromUser(WorkflowDocumentType documentType, bool allowTypeChange)
        {
            _view.Configure(documentType, allowTypeChange);
            if (_view.ShowDialog(_parentForm) != DialogResult.OK)
            {
                return null;
            }
            return _view.SelectedFolderInfo;
        }

        /// <summary>
        /// The folders of a document kind; none for a kind that has no folders.
        /// </summary>
        public List<FolderInfo> GetFolders(WorkflowDocumentType documentType)
        {
            IFolderFactory factory = _factoryGenerator.GetFolderFactory(documentType);
            return factory == null ? new List<FolderInfo>() : factory.GetAllFolders();
        }

        /// <summary>
        /// The text a folder is listed with: its three describing fields.
        /// </summary>
        public string GetFolderText(FolderInfo folder)
        {
            FolderInfoFormatter formatter = FolderInfoFormatter.GetDelegate(folder.DocumentType)();
            List<string> parts = new List<string>();
            foreach (FolderInfoFieldDetail field in new[] { formatter.Field1, formatter.Field2, formatter.Field3 })
            {
                string value = field.GetDisplayValue(folder);
                if (value.Length > 0)
                {
                    parts.Add(value);
                }
            }
            return string.Join(" - ", parts.ToArray());
        }
    }
}
