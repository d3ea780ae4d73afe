/*
 * A WinForms user control lets the user choose or create the folder an inbox item is filed in. A
 * small presenter decides whether any folders exist. Setting DocumentType passes the type to the
 * embedded folder display, subscribes the control to data-store container events for receipts or
 * documents, and asks the presenter to refresh availability. Each later container event triggers
 * the same refresh. The presenter looks up a folder factory for the current type and pushes
 * FoldersAvailable, and a null SelectedFolderInfo when there are none, back into the view. The
 * Choose and New links open dialogs, and a non-null result becomes the selected folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.elmeren.database.factories;
using com.elmeren.containers;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;
using com.elmeren.io.datasource;
using ElmeRen.Inbox.Forms;
using PeltaBex.SynoNix.SDK.Interop;

namespace ElmeRen.Inbox.Controls
{
    class FolderSelectionControl : UserControl, IFolderSelectionView, IDataStoreSubscriber
    {
        #region Private Member Variables
        
        private bool _forSingleItem = true;
        private WorkflowDocumentType _documentType;
        /// <summary>
        /// Kept here and forwarded to the folder display, and also handed to the folder-creation
        /// presenter when a new folder is made.
        /// </summary>
        private FolderInfoFormatter.GetCurrentFormatterDelegate _formatterFactory;

        private FolderSelectionPresenter _presenter;

        private IContainer components;
        private Label fileItemsLabel;
        private LinkLabel chooseLink;
        private LinkLabel newLink;
        private ToolTip toolTip;
        private TableLayoutPanel tableLayoutPanel1;
        private SimpleFolder selectedFolder;
        private Panel panel1;
        private Label noFoldersAvailableLabel;
        
        #endregion

        public FolderSelectionControl()
        {
            InitializeComponent();

            // Every resize re-fits the folder text to the new width.
            this.SizeChanged += new EventHandler(FolderSelectionControl_SizeChanged);

            toolTip.SetToolTip(chooseLink, "Choose a different folder");
            toolTip.SetToolTip(newLink, "Create a new folder");

            // The presenter only stores the view here; it reads DocumentType back from the view
            // whenever availability is refreshed.
            _presenter = new FolderSelectionPresenter(this, new FolderFactoryGenerator());
        }

        #region Control Events and Related Handler Methods

        void FolderSelectionControl_SizeChanged(object sender, EventArgs e)
        {
            AutoSizeEverythingToFit();
        }

        #endregion Control Events and Handler Methods

        #region Public Interface

        #region IFolderSelectionView Interface
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WorkflowDocumentType DocumentType
        {
            get { return _documentType; }
            // The order matters: the folder display and the field get the new type before the
            // refresh, because the presenter picks its factory from the view's DocumentType.
            set
            {
                _documentType = value;
                selectedFolder.DocumentType = value;
                WireUpNotificationEventBasedOnType(value);
                _presenter.UpdateViewWithFolderAvailability();
            }
        }

        void WireUpNotificationEventBasedOnType(WorkflowDocumentType _documentType)
        {
            // Only receipts and documents get a subscription, so for cards and other types
            // availability is refreshed only when DocumentType is set.
            switch (_documentType)
            {
                case WorkflowDocumentType.wfDocumentReceipt:
                    acDataStoreFactory.SubscribeToContainerEvents(enumObjectTypes.ExpenseReport, this);
                    break;

                case WorkflowDocumentType.wfDocumentDocument:
                    acDataStoreFactory.SubscribeToContainerEvents(enumObjectTypes.DigitalDocContainer, this);
                    break;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool FoldersAvailable
        {
            // The enabled state of the Choose link doubles as the stored value of this property.
            get { return chooseLink.Enabled; }
            set 
            { 
                chooseLink.Enabled = value;
                // The folder display shows only when folders exist and one is selected. For
                // example, false disables Choose, hides the display and the "File in:" label, and
                // shows the no-folders message, while New stays usable.
                selectedFolder.Visible = value && SelectedFolderInfo != null;
                fileItemsLabel.Visible = value;
                noFoldersAvailableLabel.Visible = !value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ForSingleItem
        {
            get { return _forSingleItem; }
            set { _forSingleItem = value; }
        }

       
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FolderInfo SelectedFolderInfo
        {
            get { return selectedFolder.FolderInfo; }
            set
            {
                // A null folder hides the display. Any change re-fits the text because the folder
                // name length may differ.
                selectedFolder.FolderInfo = value;
                selectedFolder.Visible = value != null;

                AutoSizeEverythingToFit();
            }
        }

        public void PromptUserForNewFolder()
        {
            // For a receipt this gives "Receipt Folder", the default name offered in the creation
            // form.
            string folderName = GetDocumentTypeLabel(_documentType, true) + " Folder";

            global::Inbox.Forms.FolderCreationForm form = new global::Inbox.Forms.FolderCreationForm(folderName);
            FolderFactoryGenerator factoryGenerator = new FolderFactoryGenerator();
            IFolderFactory factory = factoryGenerator.GetFolderFactory(_documentType);

            global::Inbox.Forms.FolderCreationPresenter presenter = new global::Inbox.Forms.FolderCreationPresenter(this, form, factory, _formatterFactory);

            FolderInfo newFolderInfo = presenter.GetNewFolderInfoFromUser();
            // A null result leaves the current selection untouched.
            if (newFolderInfo != null)
            {
                SelectedFolderInfo = newFolderInfo;
            }            
        }

        public void PromptUserToSelectFolder()
        {
            FolderChooserPresenter folderChooserPresenter = 
                new FolderChooserPresenter(ParentForm, new global::Inbox.Forms.FolderChooserForm());

            FolderInfo newFolderInfo = folderChooserPresenter.GetSelectedFolderInfoFromUser(
                DocumentType, false);
            // As with folder creation, a null result keeps the existing selection.
            if (newFolderInfo != null)
            {
                SelectedFolderInfo = newFolderInfo;
            }
        }
            
        public void RefreshDisplayedText()
        {
            selectedFolder.RefreshFolderInfo();
            AutoSizeEverythingToFit();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FolderInfoFormatter.GetCurrentFormatterDelegate FormatterFactory
        {
            get { return _formatterFactory; }
            set 
            { 
                _formatterFactory = value;
                selectedFolder.FormatterFactory = value;
            }
        }

        #endregion IFolderFormat Interface

        #region Public Methods

        /// <summary>
        /// Any type not listed, including a future one, falls back to "Other"/"other".
        /// </summary>
        public static string GetDocumentTypeLabel(WorkflowDocumentType type, bool capitalize)
        {
            switch (type)
            {
                case WorkflowDocumentType.wfDocumentCard:
                    return capitalize ? "Business Card" : "business card";

                case WorkflowDocumentType.wfDocumentReceipt:
                    return capitalize ? "Receipt" : "receipt";

                case WorkflowDocumentType.wfDocumentDocument:
                    return capitalize ? "Document" : "document";

                default:
                    return capitalize ? "Other" : "other";
            }
        }

        #endregion Public Methods

        #endregion Public Interface

        #region Private Methods

        /// <summary>
        /// Hides the folder display while it adjusts, and turns AutoSize off so its size stays
        /// fixed while AdjustTextToFit runs. It then re-enables AutoSize. The finally block
        /// restores the earlier visibility even if the adjustment throws, so a display that was
        /// hidden stays hidden.
        /// </summary>
        private void AutoSizeEverythingToFit()
        {
            bool wasVisible = selectedFolder.Visible;
            try
            {
                selectedFolder.Visible = false;
                selectedFolder.AutoSize = false;
                selectedFolder.AdjustTextToFit();
                selectedFolder.AutoSize = true;
            }
            finally
            {
                selectedFolder.Visible = wasVisible;
            }
        }
        
        #endregion Private Methods

        #region Event Handlers

        private void chooseLink_LinkClicked(object sender,
            LinkLabelLinkClickedEventArgs e)
        {
            PromptUserToSelectFolder();
        }

        private void newLink_LinkClicked(object sender,
            LinkLabelLinkClickedEventArgs e)
        {
            PromptUserForNewFolder();
        }

        private void control_MouseDown(object sender, MouseEventArgs e)
        {
            // The label, the table panel and the folder display all route MouseDown here, so a
            // press on any of them surfaces as this control's own MouseDown.
            OnMouseDown(e); // pass the mouse down event up to this control's parent
        }
        #endregion Event Handlers

        #region IDataStoreSubscriber Members

        /// <summary>
        /// The arguments are ignored; any container change re-queries every folder for the current
        /// type.
        /// </summary>
        public void ContainerEvent(WorkflowDocumentType containerDocType, ContainerAction action, Guid updatedFolderID)
        {
            _presenter.UpdateViewWithFolderAvailability();            
        }

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The control is pinned to 50 px high by equal minimum and maximum sizes. A three-column
        /// table puts the label on the left, a stretching panel in the middle and the two links
        /// stacked on the right. The no-folders label and the folder display both fill that panel,
        /// and FoldersAvailable decides which one shows.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.fileItemsLabel = new Label();
            this.chooseLink = new LinkLabel();
            this.newLink = new LinkLabel();
            this.toolTip = new ToolTip(this.components);
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.panel1 = new Panel();
            this.noFoldersAvailableLabel = new Label();
            this.selectedFolder = new SimpleFolder();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // fileItemsLabel
            // 
            this.fileItemsLabel.AutoSize = true;
            this.fileItemsLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.fileItemsLabel.Location = new Point(0, 3);
            this.fileItemsLabel.Margin = new Padding(0, 3, 0, 0);
            this.fileItemsLabel.Name = "fileItemsLabel";
            this.tableLayoutPanel1.SetRowSpan(this.fileItemsLabel, 2);
            this.fileItemsLabel.Size = new Size(45, 13);
            this.fileItemsLabel.TabIndex = 12;
            this.fileItemsLabel.Text = "File in:";
            this.fileItemsLabel.TextAlign = ContentAlignment.TopRight;
            this.fileItemsLabel.MouseDown += new MouseEventHandler(this.control_MouseDown);
            // 
            // chooseLink
            // 
            this.chooseLink.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chooseLink.AutoSize = true;
            this.chooseLink.LinkBehavior = LinkBehavior.HoverUnderline;
            this.chooseLink.LinkColor = Color.FromArgb(0, 149, 211);
            this.chooseLink.Location = new Point(-57, 3);
            this.chooseLink.Margin = new Padding(3, 3, 3, 0);
            this.chooseLink.Name = "chooseLink";
            this.chooseLink.Size = new Size(55, 13);
            this.chooseLink.TabIndex = 13;
            this.chooseLink.TabStop = true;
            this.chooseLink.Text = "Choose...";
            this.chooseLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.chooseLink_LinkClicked);
            // 
            // newLink
            // 
            this.newLink.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.newLink.AutoSize = true;
            this.newLink.LinkBehavior = LinkBehavior.HoverUnderline;
            this.newLink.LinkColor = Color.FromArgb(0, 149, 211);
            this.newLink.Location = new Point(-42, 19);
            this.newLink.Margin = new Padding(3, 3, 3, 0);
            this.newLink.Name = "newLink";
            this.newLink.Size = new Size(40, 13);
            this.newLink.TabIndex = 14;
            this.newLink.TabStop = true;
            this.newLink.Text = "New...";
            this.newLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.newLink_LinkClicked);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.newLink, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.fileItemsLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chooseLink, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.Size = new Size(0, 50);
            this.tableLayoutPanel1.TabIndex = 18;
            this.tableLayoutPanel1.MouseDown += new MouseEventHandler(this.control_MouseDown);
            // 
            // panel1
            // 
            this.panel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panel1.Controls.Add(this.noFoldersAvailableLabel);
            this.panel1.Controls.Add(this.selectedFolder);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(48, 3);
            this.panel1.Name = "panel1";
            this.tableLayoutPanel1.SetRowSpan(this.panel1, 2);
            this.panel1.Size = new Size(1, 44);
            this.panel1.TabIndex = 17;
            // 
            // noFoldersAvailableLabel
            // 
            this.noFoldersAvailableLabel.Dock = DockStyle.Fill;
            this.noFoldersAvailableLabel.Location = new Point(0, 0);
            this.noFoldersAvailableLabel.Name = "noFoldersAvailableLabel";
            this.noFoldersAvailableLabel.Size = new Size(1, 44);
            this.noFoldersAvailableLabel.TabIndex = 16;
            this.noFoldersAvailableLabel.Text = "No folders were found. Please create a new one before filing.";
            // 
            // selectedFolder
            // 
            this.selectedFolder.AutoSize = true;
            this.selectedFolder.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.selectedFolder.BackColor = Color.Transparent;
            this.selectedFolder.BackgroundImageLayout = ImageLayout.Stretch;
            this.selectedFolder.Cursor = Cursors.Default;
            this.selectedFolder.Dock = DockStyle.Fill;
            this.selectedFolder.DocumentType = WorkflowDocumentType.wfDocumentCard;
            this.selectedFolder.FormatterFactory = null;
            this.selectedFolder.Location = new Point(0, 0);
            this.selectedFolder.Margin = new Padding(3, 0, 3, 3);
            this.selectedFolder.Name = "selectedFolder";
            this.selectedFolder.Size = new Size(1, 44);
            this.selectedFolder.TabIndex = 15;
            this.selectedFolder.TabStop = false;
            this.selectedFolder.MouseDown += new MouseEventHandler(this.control_MouseDown);
            // 
            // FolderSelectionControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximumSize = new Size(0, 50);
            this.MinimumSize = new Size(0, 50);
            this.Name = "FolderSelectionControl";
            this.Size = new Size(0, 50);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

    #region Presenter

    /// <summary>
    /// Holds no state of its own beyond the view and the factory generator; each refresh reads
    /// everything fresh from them.
    /// </summary>
    class FolderSelectionPresenter
    {
        private readonly IFolderSelectionView _view;
        private readonly IFolderFactoryGenerator _factoryGenerator;

        internal FolderSelectionPresenter(IFolderSelectionView view, IFolderFactoryGenerator factory)
        {
            _view = view;
            _factoryGenerator = factory;
        }

        /// <summary>
        /// Evaluated on every access, so it always matches the view's current DocumentType;
        /// UpdateViewWithFolderAvailability fetches it twice per call.
        /// </summary>
        IFolderFactory FolderFactory
        {
            get
            {
                return _factoryGenerator.GetFolderFactory(_view.DocumentType);
            }
        }

        /// <summary>
        /// A missing factory counts the same as zero folders. With at least one folder, only the
        /// flag is set and the existing selection is kept. With none, the selection is cleared
        /// first and then the flag is set to false, which shows the no-folders message.
        /// </summary>
        public void UpdateViewWithFolderAvailability()
        {
            if (FolderFactory == null)
            {
                _view.SelectedFolderInfo = null;
                _view.FoldersAvailable = false;
                return;
            }

            List<FolderInfo> folderInfo = FolderFactory.GetAllFolders();
            if (folderInfo.Count > 0)
            {
                _view.FoldersAvailable = true;
            }
            else
            {
                _view.SelectedFolderInfo = null;
                _view.FoldersAvailable = false;
            }
        }
    }
    #endregion Presenter
}
