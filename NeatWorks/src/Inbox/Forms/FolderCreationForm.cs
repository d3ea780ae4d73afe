/*
 * Modal dialog for the values of a new folder, driven by FolderCreationPresenter through
 * IFolderCreationView. The presenter fills the editors with SetupFields, then opens the dialog
 * through the explicit ShowDialog. Save calls back into the presenter's EnteredValuesAreValid,
 * which reads GetNewFolderInfo, may call SetEditorFocus and the message methods, and decides
 * whether the form closes with OK. After OK the presenter reads GetNewFolderInfo again to build
 * the folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElmeRen.Inbox.Properties;

namespace Inbox.Forms
{
    [DesignerCategory("Form")]
    class FolderCreationForm : MiraTro.Components.Forms.BaseNeatFormWithScaling, IFolderCreationView
    {
        private FolderCreationPresenter _presenter;
        /// <summary>
        /// Must be set before the user clicks Save, because saveButton_Click calls the presenter
        /// without a null check.
        /// </summary>
        public FolderCreationPresenter Presenter
        {
            get { return _presenter; }
            set { _presenter = value; }
        }

        private IContainer components;
        private Panel bottomPanel;
        private MiraTro.Components.Controls.Buttons.StandardButton closeButton;
        private MiraTro.Components.Controls.Buttons.StandardButton saveButton;
        private Panel mainPanel;
        private Panel topPanel;
        private Panel itemTypePanel;
        private Label itemTypeLabel;
        private Panel panel1;
        private Panel panel2;
        private ElmeRen.Inbox.Controls.GridDescriptorViewer gridDescriptorViewer;

        #region Constructors

        /// <summary>
        /// Only the designer uses this; it shows the default "Items" header.
        /// </summary>
        [Obsolete("For Designer Use Only")]
        public FolderCreationForm()
            : this("Items")
        {
        }

        /// <summary>
        /// itemTypeName replaces the designer's "Items" text in the orange header.
        /// </summary>
        public FolderCreationForm(string itemTypeName)
        {
            InitializeComponent();

            itemTypeLabel.Text = itemTypeName;

            // Defaults to Cancel, so closing by the title bar, Escape or the Close button reports
            // Cancel. Only a save that passes validation sets OK.
            DialogResult = DialogResult.Cancel;

            // A control can only take focus once it is visible, so the viewer is focused on Shown
            // rather than in the constructor.
            Shown += FolderCreationForm_Shown;
        }

        #endregion

        #region Event Handlers

        private void FolderCreationForm_Shown(object sender, EventArgs e)
        {
            gridDescriptorViewer.Focus();
        }

        /// <summary>
        /// closeButton is also the form's CancelButton and has DialogResult Cancel, so Escape runs
        /// this handler too.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            // Focus leaves the field editors before closing, as on save.
            closeButton.Focus();
            Close();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // Moving focus to the button takes it off the field editors before the presenter reads
            // their values.
            saveButton.Focus();

            // On failure the presenter has already shown a message and moved focus, so the form
            // stays open and its result stays Cancel.
            if (_presenter.EnteredValuesAreValid())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        #endregion

        #region IFolderCreationView Impelementation

        /// <summary>
        /// Explicit implementation, so the presenter shows the dialog through the view interface.
        /// The result is OK only after a validated save.
        /// </summary>
        DialogResult IFolderCreationView.ShowDialog(IWin32Window dialogOwner)
        {
            return base.ShowDialog(dialogOwner);
        }

        /// <summary>
        /// Shown when every editor is empty and no required field is missing.
        /// </summary>
        public void DisplayNoDataEnteredMessage()
        {
            MessageBox.Show("At least one of the values must be provided.",
                "No Data Provided",
                MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Expects at least one name. With an empty list the Substring length would be -2 and
        /// throw.
        /// </summary>
        public void DisplayMissingRequiredFieldsMessage(List<string> fields)
        {
            string fieldSummary = "";
            foreach (string s in fields)
            {
                fieldSummary += s + ", ";
            }
            // Drops the trailing separator: ["Name", "Date"] builds "Name, Date, " and becomes
            // "Name, Date".
            fieldSummary = fieldSummary.Substring(0, fieldSummary.Length - 2);

            MessageBox.Show("The following values are required: " + fieldSummary,
                "Missing Required Values",
                MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// fieldData is keyed by descriptor id, with null values. The presenter calls this before
        /// ShowDialog, so the editors exist when the dialog opens.
        /// </summary>
        public void SetupFields(
            Dictionary<short, string> fieldData,
            com.elmeren.utilities.enumObjectTypes folderType)
        {
            gridDescriptorViewer.SetFieldData(fieldData, folderType, true, true);
            gridDescriptorViewer.ConfigureFieldDataControls(false);
            gridDescriptorViewer.FillFieldDataControls(); 
        }

        /// <summary>
        /// Read twice per accepted dialog: once for validation and once after OK to create the
        /// folder.
        /// </summary>
        public Dictionary<com.elmeren.gui.forms.ccGridDescriptor, string> GetNewFolderInfo()
        {
            return gridDescriptorViewer.GetFieldData();
        }

        /// <summary>
        /// Used by validation to move the caret to the first missing or empty editor.
        /// </summary>
        public void SetEditorFocus(com.elmeren.gui.forms.ccGridDescriptor descriptor)
        {
            gridDescriptorViewer.SetEditorFocus(descriptor);
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docked controls are laid out in reverse of the order they are added. bottomPanel and
        /// topPanel therefore claim their edges first, and mainPanel, added first with Fill, takes
        /// the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            bottomPanel = new Panel();
            closeButton = new MiraTro.Components.Controls.Buttons.StandardButton();
            saveButton = new MiraTro.Components.Controls.Buttons.StandardButton();
            mainPanel = new Panel();
            gridDescriptorViewer = new ElmeRen.Inbox.Controls.GridDescriptorViewer();
            topPanel = new Panel();
            panel1 = new Panel();
            itemTypePanel = new Panel();
            itemTypeLabel = new Label();
            panel2 = new Panel();
            bottomPanel.SuspendLayout();
            mainPanel.SuspendLayout();
            topPanel.SuspendLayout();
            panel1.SuspendLayout();
            itemTypePanel.SuspendLayout();
            SuspendLayout();
            // 
            // bottomPanel
            // 
            bottomPanel.BackColor = Color.Transparent;
            bottomPanel.Controls.Add(closeButton);
            bottomPanel.Controls.Add(saveButton);
            bottomPanel.Dock = DockStyle.Bottom;
            bottomPanel.Location = new Point(0, 170);
            bottomPanel.Name = "bottomPanel";
            bottomPanel.Size = new Size(407, 35);
            bottomPanel.TabIndex = 0;
            // 
            // closeButton
            // 
            closeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            closeButton.DialogResult = DialogResult.Cancel;
            closeButton.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            closeButton.Location = new Point(327, 3);
            closeButton.Name = "closeButton";
            closeButton.Size = new Size(62, 23);
            closeButton.TabIndex = 1;
            closeButton.Text = "&Close";
            closeButton.Click += closeButton_Click;
            // 
            // saveButton
            // 
            saveButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            saveButton.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            saveButton.Location = new Point(248, 3);
            saveButton.Name = "saveButton";
            saveButton.Size = new Size(62, 23);
            saveButton.TabIndex = 0;
            saveButton.Text = "&Save";
            saveButton.Click += saveButton_Click;
            // 
            // mainPanel
            // 
            mainPanel.AutoSize = true;
            mainPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            mainPanel.BackColor = Color.Transparent;
            mainPanel.Controls.Add(gridDescriptorViewer);
            mainPanel.Dock = DockStyle.Fill;
            mainPanel.Location = new Point(0, 42);
            mainPanel.Name = "mainPanel";
            mainPanel.Padding = new Padding(5);
            mainPanel.Size = new Size(407, 128);
            mainPanel.TabIndex = 1;
            // 
            // gridDescriptorViewer
            // 
            gridDescriptorViewer.AutoScroll = true;
            gridDescriptorViewer.AutoSize = true;
            gridDescriptorViewer.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            gridDescriptorViewer.CenterDataVertically = false;
            gridDescriptorViewer.Dock = DockStyle.Fill;
            gridDescriptorViewer.Location = new Point(5, 5);
            gridDescriptorViewer.MinimumSize = new Size(80, 80);
            gridDescriptorViewer.Name = "gridDescriptorViewer";
            gridDescriptorViewer.Size = new Size(397, 118);
            gridDescriptorViewer.TabIndex = 0;
            // 
            // topPanel
            // 
            topPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            topPanel.BackColor = Color.Transparent;
            topPanel.Controls.Add(panel1);
            topPanel.Controls.Add(panel2);
            topPanel.Dock = DockStyle.Top;
            topPanel.Location = new Point(0, 0);
            topPanel.Name = "topPanel";
            topPanel.Size = new Size(407, 42);
            topPanel.TabIndex = 0;
            // 
            // panel1
            // 
            panel1.Controls.Add(itemTypePanel);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(0, 7);
            panel1.Name = "panel1";
            panel1.Padding = new Padding(6);
            panel1.Size = new Size(407, 32);
            panel1.TabIndex = 0;
            // 
            // itemTypePanel
            // 
            itemTypePanel.BackColor = Color.Transparent;
            itemTypePanel.BackgroundImage = Resources.InboxHeaderOrange;
            itemTypePanel.BackgroundImageLayout = ImageLayout.Stretch;
            itemTypePanel.Controls.Add(itemTypeLabel);
            itemTypePanel.Location = new Point(0, 0);
            itemTypePanel.Margin = new Padding(0);
            itemTypePanel.Name = "itemTypePanel";
            itemTypePanel.Size = new Size(160, 26);
            itemTypePanel.TabIndex = 1;
            // 
            // itemTypeLabel
            // 
            itemTypeLabel.BackColor = Color.Transparent;
            itemTypeLabel.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            itemTypeLabel.ForeColor = Color.White;
            itemTypeLabel.Location = new Point(16, 0);
            itemTypeLabel.Name = "itemTypeLabel";
            itemTypeLabel.Size = new Size(125, 22);
            itemTypeLabel.TabIndex = 0;
            itemTypeLabel.Text = "Items";
            itemTypeLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            panel2.BackColor = Color.FromArgb(244, 121, 32);
            panel2.Dock = DockStyle.Top;
            panel2.Location = new Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new Size(407, 7);
            panel2.TabIndex = 0;
            // 
            // FolderCreationForm
            // 
            AcceptButton = saveButton;
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            CancelButton = closeButton;
            ClientSize = new Size(407, 205);
            Controls.Add(mainPanel);
            Controls.Add(topPanel);
            Controls.Add(bottomPanel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FolderCreationForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Create New Folder";
            bottomPanel.ResumeLayout(false);
            mainPanel.ResumeLayout(false);
            mainPanel.PerformLayout();
            topPanel.ResumeLayout(false);
            panel1.ResumeLayout(false);
            itemTypePanel.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
