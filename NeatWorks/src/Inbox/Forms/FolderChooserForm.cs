/*
 * A modal dialog that lists the folders a presenter supplies and returns the one picked. The
 * caller sets Presenter and then calls Configure, which picks the kind in the combo box and fills
 * the list through LoadFolders; LoadFolders calls the presenter without a null check, so Presenter
 * must be set first. _folders and the list box rows are filled in the same order, so
 * SelectedFolderInfo maps the selected row back to its FolderInfo by index. OK closes the dialog
 * with DialogResult.OK only while a folder is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.elmeren.containers;
using PeltaBex.SynoNix.SDK.Interop;

namespace Inbox.Forms
{
    /// <summary>
    /// Dialog listing the folders of one document kind to pick one from; when the caller allows
    /// it, the kind can be switched between receipts and documents.
    /// </summary>
    [DesignerCategory("Form")]
    class FolderChooserForm : MiraTro.Components.Forms.BaseNeatFormWithScaling, IFolderChooserView
    {
        private ElmeRen.Inbox.Forms.FolderChooserPresenter _presenter;
        private List<FolderInfo> _folders = new List<FolderInfo>();

        private Panel topPanel;
        private Label typeLabel;
        private ComboBox typeComboBox;
        private ListBox folderListBox;
        private Panel bottomPanel;
        private MiraTro.Components.Controls.Buttons.StandardButton okButton;
        private MiraTro.Components.Controls.Buttons.StandardButton cancelButton;

        #region Constructors

        public FolderChooserForm()
            : this("Choose Folder")
        {
        }

        public FolderChooserForm(string title)
        {
            InitializeComponent();
            Text = title;
            DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region IFolderChooserView

        public ElmeRen.Inbox.Forms.FolderChooserPresenter Presenter
        {
            get { return _presenter; }
            set { _presenter = value; }
        }

        public FolderInfo SelectedFolderInfo
        {
            get
            {
                int index = folderListBox.SelectedIndex;
                // No selection (index -1), or an index past the loaded folders, gives null.
                return index >= 0 && index < _folders.Count ? _folders[index] : null;
            }
        }

        public void Configure(WorkflowDocumentType documentType, bool allowTypeChange)
        {
            // Index 0 is "Receipts" and 1 is "Documents", in the order the designer adds them, so
            // every kind other than Document shows receipt folders.
            typeComboBox.SelectedIndex = documentType == WorkflowDocumentType.Document ? 1 : 0;
            typeComboBox.Enabled = allowTypeChange;
            // When the index changes, the change handler has already reloaded the list; this call
            // also covers an unchanged index, where no change event fires.
            LoadFolders();
        }

        DialogResult IFolderChooserView.ShowDialog(IWin32Window owner)
        {
            return base.ShowDialog(owner);
        }

        #endregion

        #region Event Handlers

        private void LoadFolders()
        {
            // The reverse of the mapping in Configure; it must stay in step with the combo box
            // items.
            WorkflowDocumentType documentType = typeComboBox.SelectedIndex == 1
                ? WorkflowDocumentType.Document
                : WorkflowDocumentType.Receipt;
            _folders = _presenter.GetFolders(documentType);
            folderListBox.Items.Clear();
            foreach (FolderInfo folder in _folders)
            {
                folderListBox.Items.Add(_presenter.GetFolderText(folder));
            }
            // The first folder is preselected so OK works at once; with an empty list OK is
            // disabled and SelectedFolderInfo is null.
            if (folderListBox.Items.Count > 0)
            {
                folderListBox.SelectedIndex = 0;
            }
            okButton.Enabled = folderListBox.Items.Count > 0;
        }

        private void typeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selection changes can fire before a presenter is set, and LoadFolders needs one.
            if (_presenter != null)
            {
                LoadFolders();
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Enter or a double-click with nothing selected leaves the dialog open.
            if (SelectedFolderInfo != null)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void folderListBox_DoubleClick(object sender, EventArgs e)
        {
            // A double-click takes the same path as OK, including the check for a selection.
            okButton_Click(sender, e);
        }

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            topPanel = new Panel();
            typeLabel = new Label();
            typeComboBox = new ComboBox();
            folderListBox = new ListBox();
            bottomPanel = new Panel();
            okButton = new MiraTro.Components.Controls.Buttons.StandardButton();
            cancelButton = new MiraTro.Components.Controls.Buttons.StandardButton();
            topPanel.SuspendLayout();
            bottomPanel.SuspendLayout();
            SuspendLayout();
            // 
            // topPanel
            // 
            topPanel.Controls.Add(typeComboBox);
            topPanel.Controls.Add(typeLabel);
            topPanel.Dock = DockStyle.Top;
            topPanel.Name = "topPanel";
            topPanel.Size = new Size(360, 34);
            // 
            // typeLabel
            // 
            typeLabel.AutoSize = true;
            typeLabel.Location = new Point(8, 10);
            typeLabel.Name = "typeLabel";
            typeLabel.Text = "Folders of:";
            // 
            // typeComboBox
            // 
            typeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            typeComboBox.Items.AddRange(new object[] { "Receipts", "Documents" });
            typeComboBox.Location = new Point(80, 6);
            typeComboBox.Name = "typeComboBox";
            typeComboBox.Size = new Size(150, 21);
            typeComboBox.TabIndex = 0;
            typeComboBox.SelectedIndexChanged += typeComboBox_SelectedIndexChanged;
            // 
            // folderListBox
            // 
            folderListBox.Dock = DockStyle.Fill;
            folderListBox.IntegralHeight = false;
            folderListBox.Name = "folderListBox";
            folderListBox.TabIndex = 1;
            folderListBox.DoubleClick += folderListBox_DoubleClick;
            // 
            // bottomPanel
            // 
            bottomPanel.Controls.Add(cancelButton);
            bottomPanel.Controls.Add(okButton);
            bottomPanel.Dock = DockStyle.Bottom;
            bottomPanel.Name = "bottomPanel";
            bottomPanel.Size = new Size(360, 35);
            // 
            // okButton
            // 
            okButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            okButton.Location = new Point(210, 6);
            okButton.Name = "okButton";
            okButton.Size = new Size(62, 23);
            okButton.TabIndex = 2;
            okButton.Text = "&OK";
            okButton.Click += okButton_Click;
            // 
            // cancelButton
            // 
            cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(285, 6);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(62, 23);
            cancelButton.TabIndex = 3;
            cancelButton.Text = "&Cancel";
            // 
            // FolderChooserForm
            // 
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(360, 300);
            Controls.Add(folderListBox);
            Controls.Add(topPanel);
            Controls.Add(bottomPanel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FolderChooserForm";
            StartPosition = FormStartPosition.CenterParent;
            topPanel.ResumeLayout(false);
            topPanel.PerformLayout();
            bottomPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
