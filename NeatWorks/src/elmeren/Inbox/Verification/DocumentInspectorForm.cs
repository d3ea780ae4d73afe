/*
 * Implements a review-and-file window for a single workflow item: a page image viewer on the left
 * and, on the right, a field grid, a comment area, a folder picker and filing buttons. MapItemToUI
 * fills the grid and comment panel from Item. After that, grid focus and change events (wired only
 * for ElRec items) go through SetCommentPanel. SetCommentPanel saves the open comment and
 * activates one for the new field. _comment and _currentGridDescriptorViewerDescriptorId hold the
 * open comment and its field id between these calls. UpdateItem writes grid values and the open
 * comment back into Item, and ValidateItemCanBeFiled requires a folder before filing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ElmeRen.Inbox.Controls;
using PeltaBex.SynoNix.SDK.Interop;
using MiraTro.Components.Controls;
using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Controls.Imaging;
using com.elmeren.containers;
using com.elmeren.documents.lineitem.comment;
using com.elmeren.gui.events;
using com.elmeren.gui.forms;
using com.elmeren.gui.forms.tips;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;

namespace ElmeRen.Inbox.Verification
{
    /// <summary>
    /// This attribute makes Visual Studio open the class in the form designer rather than the code
    /// view.
    /// </summary>
    [System.ComponentModel.DesignerCategory("Form")]
    internal class DocumentInspectorForm : BaseInspectorForm
    {
        /// <summary>
        /// Each comment header starts with this text. The setter adds one more space after it, so
        /// the header has two spaces before the field name.
        /// </summary>
        private const string ADDITIONAL_FIELD_INFO = "Additional Field Info: ";

        private readonly IImageViewerPresenter _imageViewerPresenter;
        /// <summary>
        /// Used for the folder control's document type and formatter, the grid's field set and the
        /// choice of tip form.
        /// </summary>
        private readonly WorkflowDocumentType _itemType;
        /// <summary>
        /// Shown in the window title, the delete tooltip, the File Now tooltip and the
        /// missing-folder message.
        /// </summary>
        private readonly string _itemTypeName;
        /// <summary>
        /// Controls whether the grid handlers are hooked (ElRec) and whether the comment panel
        /// opens at once (DigitalDoc). It is also passed to the comment factory and to ccHasFocus.
        /// </summary>
        private readonly enumObjectTypes _objectType;
        /// <summary>
        /// Held here until OnLoad applies it to the folder control.
        /// </summary>
        private readonly FolderInfo _defaultFolder;

        public DocumentInspectorForm(WorkflowDocumentType itemType, IFolderFactory folderFactory, FolderInfo defaultFolder, 
                                        string itemTypeName, enumObjectTypes objectType)
        {
            _itemType = itemType;
            _itemTypeName = itemTypeName;
            _objectType = objectType;

            // Must come before the hook-ups and property settings below, because it creates
            // gridDescriptorViewer, toolStrip1 and the other controls they use.
            InitializeComponent();
            HookUpGotFocusAndChangedEventsToGridDescriptorViewer();
            // Replaces the designer's renderer. Dispose releases it.
            toolStrip1.Renderer = new AwesomeToolStripRenderer();

            folderSelectionControl.DocumentType = _itemType;
            _defaultFolder = defaultFolder;
            // The formatter is chosen from the item type, so the folder list shows entries in that
            // type's format.
            folderSelectionControl.FormatterFactory = FolderInfoFormatter.GetDelegate(_itemType);

            // For example, itemTypeName "Receipt" gives the title "Review + File Receipt",
            // replacing the designer's "Review + File Document".
            Text = "Review + File " + itemTypeName;
            deleteToolStripButton.ToolTipText = "Delete this entire " + itemTypeName;
            tTip.SetToolTip(fileNowButton, "File " + itemTypeName + " to the selected Folder");

            // The viewer presenter is built only at run time, so the designer can open the form
            // without image processing. _imageViewerPresenter stays null in design mode.
            if (!DesignMode)
            {
                _imageViewerPresenter = new ImageViewerPresenter(neatImageViewer, ImageProcessing.Instance);
                SetupNeatImageViewer(_imageViewerPresenter);
            }

        }

        /// <summary>
        /// For non-ElRec object types, both calls leave the grid without handlers.
        /// </summary>
        private void HookUpGotFocusAndChangedEventsToGridDescriptorViewer()
        {
            HookUpGotFocusEventToGridDescriptorViewer();
            HookUpFieldChangedEventToGridDescriptorViewer();
        }

        private void HookUpGotFocusEventToGridDescriptorViewer()
        {
            // Comment tracking per field is wired only for ElRec items. Other object types get no
            // focus or change handlers.
            if (_objectType == enumObjectTypes.ElRec)
                gridDescriptorViewer.OnFieldGotFocus += gridDescriptorViewer_OnFieldGotFocus;
        }
        
        /// <summary>
        /// Runs once from the constructor and again after each fill. Because each fill unhooks
        /// first, the handler stays subscribed once, not twice.
        /// </summary>
        private void HookUpFieldChangedEventToGridDescriptorViewer()
        {
            if (_objectType == enumObjectTypes.ElRec)
                gridDescriptorViewer.OnFieldChanged += gridDescriptorViewer_OnFieldChanged;
        }

        /// <summary>
        /// Removing a delegate that was never added is a no-op in C#, so this is harmless before
        /// the first hook.
        /// </summary>
        private void UnHookFieldChangedEventFromGridDescriptorViewer()
        {
            if (_objectType == enumObjectTypes.ElRec)
                gridDescriptorViewer.OnFieldChanged -= gridDescriptorViewer_OnFieldChanged;
        }

        protected override void OnLoad(EventArgs e)
        {
            // The default folder is applied on load rather than in the constructor, after the
            // control has its DocumentType and formatter.
            folderSelectionControl.SelectedFolderInfo = _defaultFolder;
            base.OnLoad(e);
        }

        /// <summary>
        /// The base mapping runs last, after the grid and comment panel already reflect Item.
        /// </summary>
        protected override void MapItemToUI()
        {
            // The field controls and comments are filled before the base mapping runs.
            SetupGridDescriptorViewer(Item.FieldData);
            SetupCommentPanel();
            base.MapItemToUI();
        }

        /// <summary>
        /// The comment controls are placed inside commentPanel from here on.
        /// </summary>
        private void SetupCommentPanel()
        {
            acComment.CurrentCommentPanel = commentPanel;
            // DigitalDoc items have no per-field handlers, so the panel is opened once under
            // descriptor id 0 with an empty value.
            if (_objectType == enumObjectTypes.DigitalDoc)
            {
                SetCommentPanel(0, "");
            }
        }

        /// <summary>
        /// Item must already be set, because its CommentData is read here alongside the passed
        /// field values.
        /// </summary>
        public void SetupGridDescriptorViewer(Dictionary<short, string> fieldData)
        {
            // The comment data is attached and refreshed before the controls are filled, so the
            // comment markers match the loaded item.
            gridDescriptorViewer.SetFieldData(fieldData, _itemType, false);
            gridDescriptorViewer.CommentData = Item.CommentData;
            gridDescriptorViewer.RefreshCommentData();
            // When the viewer is hidden its field controls are configured here explicitly before
            // they are filled.
            if (!gridDescriptorViewer.Visible)
            {
                gridDescriptorViewer.ConfigureFieldDataControls(false);
            }

            // The fill happens last, once the field data, comment data and control setup are all
            // in place.
            FillFieldDataControlsInGridDescriptorViewer();
        }

        private void FillFieldDataControlsInGridDescriptorViewer()
        {
            // The changed handler is detached while the controls are filled, so loading values
            // does not fire OnFieldChanged and wipe the stored comments for the category or tax
            // schedule fields.
            UnHookFieldChangedEventFromGridDescriptorViewer();
            gridDescriptorViewer.FillFieldDataControls();
            gridDescriptorViewer.FocusFirstAvailableControl();
            HookUpFieldChangedEventToGridDescriptorViewer();
        }

        /// <summary>
        /// Hooked only for ElRec items. Both descriptor ids are looked up again on every change,
        /// and changes to any other field do nothing.
        /// </summary>
        void gridDescriptorViewer_OnFieldChanged(short descriptorId, string descriptorDisplayName, string fieldValue)
        {
            if (descriptorId == ccObjectManager
                .getGridDescriptorManager(enumObjectTypes.ElRec)
                .GetDescriptor(enumObjectTypes.ExpenseCategoryId.ToString()).DescriptorId
                || descriptorId == ccObjectManager
                    .getGridDescriptorManager(enumObjectTypes.ElRec)
                    .GetDescriptor(enumObjectTypes.TaxScheduleId.ToString()).DescriptorId)
            {
                // A change to the expense category or tax schedule drops that field's stored
                // comment. Clearing _comment stops SaveCommentData from writing the old comment
                // back under this id, and the comment control is then rebuilt for the new value.
                Item.CommentData.Remove(descriptorId);
                _comment = null;
                // With _comment now null, SaveCommentData in SetCommentPanel returns at once.
                // Because the stored entry was removed, a new comment is built from the new field
                // value.
                gridDescriptorViewer_OnFieldGotFocus(descriptorId, descriptorDisplayName, fieldValue);
            }
        }

        /// <summary>
        /// Each focus change, and each category or tax schedule change, arrives here and refreshes
        /// both the panel and its header.
        /// </summary>
        void gridDescriptorViewer_OnFieldGotFocus(short descriptorId, string descriptorDisplayName, string fieldValue)
        {
            SetCommentPanelAndHeader(descriptorId, fieldValue, descriptorDisplayName);
        }

        /// <summary>
        /// The panel is set before the header, so the comment for the new field is active by the
        /// time the header names it.
        /// </summary>
        private void SetCommentPanelAndHeader(short descriptorId, string fieldValue, string descriptorDisplayName)
        {
            SetCommentPanel(descriptorId, fieldValue);
            SetCommentHeader(descriptorId, descriptorDisplayName, fieldValue);
        }

        /// <summary>
        /// The header text always ends with the display name, and optionally with the value.
        /// </summary>
        private void SetCommentHeader(short descriptorId, string descriptorDisplayName, string fieldValue)
        {
            // The field value is added to the header only for descriptors 172 and 33, and only
            // when it is not empty. For example, display name "Category" and value "A&B" give
            // "Additional Field Info:  Category: A&&B".
            if (descriptorId == 172 || descriptorId == 33)
            {
                if (!String.IsNullOrEmpty(fieldValue))
                {
                    // A single "&" in a label text is read as a mnemonic prefix, so it is doubled
                    // to show it literally.
                    lblCommentAreaHeader.Text = ADDITIONAL_FIELD_INFO + " " + descriptorDisplayName + ": " +
                                                fieldValue.Replace("&", "&&");
                }
                else
                {
                    lblCommentAreaHeader.Text = ADDITIONAL_FIELD_INFO + " " + descriptorDisplayName;                    
                }                
            }
            else
            {
                lblCommentAreaHeader.Text = ADDITIONAL_FIELD_INFO + " " + descriptorDisplayName;
            }                
        }

        private void SetCommentPanel(short descriptorId, string fieldValue)
        {
            // Order matters here. The comment being edited is saved under the previous
            // _currentGridDescriptorViewerDescriptorId before that id is replaced in the last
            // step. If the id were set first, the old text would be filed under the new field.
            SaveCommentData();
            // The refresh comes after the save, so the grid's comment markers include the comment
            // just stored or removed.
            gridDescriptorViewer.RefreshCommentData();
            SetupCommentDataAndDisplayCommentControl(descriptorId, fieldValue);
            _currentGridDescriptorViewerDescriptorId = descriptorId;

        }

        /// <summary>
        /// Writes under _currentGridDescriptorViewerDescriptorId, which still names the field being
        /// left because SetCommentPanel updates it only afterwards.
        /// </summary>
        private void SaveCommentData()
        {
            if (_comment == null)
                return;

            // The control's contents are copied into the comment object before it is checked, so a
            // comment the user has just cleared counts as empty and is removed rather than stored.
            _comment.MyControl.populateCommentObject(_comment);
            // Empty comments are never kept in Item.CommentData. Removing a missing key is
            // skipped, so an empty comment on an uncommented field changes nothing.
            if (_comment.isEmpty())
            {
                if (Item.CommentData.ContainsKey(_currentGridDescriptorViewerDescriptorId))
                    Item.CommentData.Remove(_currentGridDescriptorViewerDescriptorId);
            }
            else
                Item.CommentData[_currentGridDescriptorViewerDescriptorId] = _comment;
        }

        /// <summary>
        /// If the focused descriptor's DescriptorID equals the open comment's, the freshly
        /// looked-up or factory-built object is discarded and _comment is kept.
        /// </summary>
        private void SetupCommentDataAndDisplayCommentControl(short descriptorId, string fieldvalue)
        {
            // A stored comment for this descriptor is reused. Otherwise the factory builds a new
            // one from the current field value.
            var comment = Item.CommentData.ContainsKey(descriptorId) ? Item.CommentData[descriptorId] 
                : ccCommentFactory.getComment(_objectType, descriptorId, fieldvalue, null);
            
            // A comment object is activated only when the focused descriptor differs from the
            // current one. Focusing the same field again keeps the control and its unsaved edits.
            if (_comment == null || !comment.DescriptorID.Equals(_comment.DescriptorID))
            {
                _comment = comment;
                // For ElRec items the comment receives the current expense and payment date
                // values, and only for dates whose control exists in the grid. Other object types
                // get an empty dictionary.
                var oRelatedColDateList = GenerateTaxCommentRelatedDateDictionary();
                // commentCallBackDelegate is passed to activate, so the comment control can push
                // an amount back into the grid.
                _comment.activate(commentCallBackDelegate, new ccHasFocus(_objectType, oRelatedColDateList));
            }
        }

        /// <summary>
        /// Returns at most two entries, keyed by the ExpenseDate and PaymentDate descriptor ids.
        /// The values are the controls' current text, not the saved Item.FieldData.
        /// </summary>
        private Dictionary<short, string> GenerateTaxCommentRelatedDateDictionary()
        {
            var oRelatedColDateList = new Dictionary<short, string>();

            if (_objectType == enumObjectTypes.ElRec)
            {
                if (gridDescriptorViewer.GetDescriptorControl(_objectType, (short) enumElRecDescriptors.ExpenseDate) !=
                    null)
                    oRelatedColDateList[(short) enumElRecDescriptors.ExpenseDate] =
                        gridDescriptorViewer.GetDescriptorControlValue(_objectType,
                                                                       (short) enumElRecDescriptors.ExpenseDate);

                if (gridDescriptorViewer.GetDescriptorControl(_objectType,
                                                              (short) enumElRecDescriptors.PaymentDate) != null)
                    oRelatedColDateList[(short) enumElRecDescriptors.PaymentDate] =
                        gridDescriptorViewer.GetDescriptorControlValue(_objectType,
                                                                       (short) enumElRecDescriptors.PaymentDate);
            }
            return oRelatedColDateList;
        }

        /// <summary>
        /// The comment control calls back with a value that is written to the ElRec TotalAmount
        /// control. Convert.ToDecimal throws when that value is not numeric text, and it returns 0
        /// for null.
        /// </summary>
        void commentCallBackDelegate(ccHasFocus oFocusMePlease)
        {
            // Parsing uses the current culture. For example, "12.50" becomes 12.50m, and ToString
            // writes "12.50" back, keeping the two decimal places.
            var amount = Convert.ToDecimal(oFocusMePlease.getFieldValue());
            // The TotalAmount descriptor is always looked up in the ElRec descriptor manager,
            // whatever this form's object type is.
            gridDescriptorViewer.GetControlFromGridDescriptorId(
                ccObjectManager.getGridDescriptorManager(enumObjectTypes.ElRec).GetDescriptor("TotalAmount")).Text =
                amount.ToString();
        }

        /// <summary>
        /// Reads and writes go straight to the folder control, so a null here means no folder is
        /// selected.
        /// </summary>
        public override FolderInfo SelectedFolder
        {
            get { return folderSelectionControl.SelectedFolderInfo; }
            set { folderSelectionControl.SelectedFolderInfo = value; }
        }

        private void fileNowButton_Click(object sender, EventArgs e)
        {
            // The checks and the actual filing are done by the base FileItemNow. UpdateItem and
            // ValidateItemCanBeFiled below are its hooks.
            FileItemNow();
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            DeleteItem();
        }

        /// <summary>
        /// Forwards grid mouse moves, so handlers on the form's MouseMove also see movement over
        /// the grid.
        /// </summary>
        private void gridDescriptorViewer_MouseMove(object sender, MouseEventArgs e)
        {
            OnMouseMove(e);
        }

        private void fileLaterButton_Click(object sender, EventArgs e)
        {
            // This button is also the form's CancelButton, so pressing Esc closes the form the
            // same way.
            Close();
        }

        /// <summary>
        /// Always returns true. Failures come only from exceptions thrown by the calls inside.
        /// </summary>
        protected override bool UpdateItem()
        {
            // Focus is moved off the grid first, presumably so an editor that is still open
            // commits its value before GetFieldData is read.
            fileLaterButton.Focus();
            // Values are added or overwritten by descriptor id. Ids absent from GetFieldData keep
            // their earlier values in Item.FieldData.
            foreach (KeyValuePair<ccGridDescriptor, string> kvp in gridDescriptorViewer.GetFieldData())
                Item.FieldData[kvp.Key.DescriptorId] = kvp.Value;
            // The open comment is saved too, so edits in the comment panel are kept without the
            // user leaving the field.
            SaveCommentData();
            return true;
        }

        protected override bool ValidateItemCanBeFiled()
        {
            // When folders exist but none is selected, filing is refused with a message. When no
            // folder exists at all, the user is asked to create one, and filing goes ahead only if
            // that leaves a folder selected.
            if (SelectedFolder == null)  //No Folder is selected
            {
                if (folderSelectionControl.FoldersAvailable)
                {
                    // The type name is lowercased for the sentence. For example, "Receipt" gives
                    // "Please select a folder to file your receipt to."
                    MessageBox.Show(ParentForm, "Please select a folder to file your " + _itemTypeName.ToLowerInvariant() +
                                    " to.", "Folder Selection Required", MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                    return false;
                }
                // After this prompt, the result depends only on whether the control now has a
                // selected folder.
                folderSelectionControl.PromptUserForNewFolder();
                if (folderSelectionControl.SelectedFolderInfo == null)
                    return false;
            }

            return true;
        }

        private void previousToolStripButton_Click(object sender, EventArgs e)
        {
            MoveToPreviousItem();
        }

        private void nextToolStripButton_Click(object sender, EventArgs e)
        {
            MoveToNextItem();
        }

        /// <summary>
        /// Exposes the toolbar button's state, so the base class can enable or disable
        /// previous-item navigation.
        /// </summary>
        public override bool PreviousButtonEnabled
        {
            get
            {
                return previousToolStripButton.Enabled;
            } 
            set
            {
                previousToolStripButton.Enabled = value;
            } 
        }

        /// <summary>
        /// Does the same for next-item navigation.
        /// </summary>
        public override bool NextButtonEnabled
        {
            get
            {
                return nextToolStripButton.Enabled;
            }
            set
            {
                nextToolStripButton.Enabled = value;
            }
        }

        /// <summary>
        /// Only the File Now button is toggled. Close and the toolbar buttons are unaffected.
        /// </summary>
        protected override void DisableFiling()
        {
            fileNowButton.Enabled = false;
        }

        protected override void EnableFiling()
        {
            fileNowButton.Enabled = true;
        }

        /// <summary>
        /// Runs on Shown rather than Load, so any tip dialog opens over a form that is already
        /// visible.
        /// </summary>
        private void DocumentInspectorForm_Shown(object sender, EventArgs e)
        {
            // Receipts and all other document types use separate tip forms. Either way the grid
            // gets focus, after any tip dialog has closed.
            string formCode = _itemType == WorkflowDocumentType.WDT_RECEIPT ? "RECEIPT_INSPECTOR" : "DOCUMENT_INSPECTOR";
		    // The tip form is keyed by formCode. displayMe decides whether showTheDialogIfNeeded
		    // is called at all.
		    var oTip = new ccFormTipForm(formCode);
		    if ((oTip.displayMe()))
		    {
		      oTip.showTheDialogIfNeeded(this);
                  gridDescriptorViewer.Focus();
		    }
		    else
		    {
		       gridDescriptorViewer.Focus();
		    }
        }

        /// <summary>
        /// The renderer is disposed whatever the value of disposing is, and before the designer
        /// components and the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The custom renderer set in the constructor is disposed here together with the form.
            if (toolStrip1 != null && toolStrip1.Renderer != null && 
                toolStrip1.Renderer is IDisposable)
                ((IDisposable)toolStrip1.Renderer).Dispose();
            // components holds tTip, so the tooltip is disposed here when disposing is true.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region VisualStudioGeneratedCode

        /// <summary>
        /// Container for non-visual components. Only the tooltip is added to it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Shows the item's fields. Its focus and change events drive the comment panel.
        /// </summary>
        private GridDescriptorViewer gridDescriptorViewer;
        private TableLayoutPanel tableLayoutPanel;
        private StandardButton fileLaterButton;
        private StandardButton fileNowButton;
        private ToolTip tTip;
        private FolderSelectionControl folderSelectionControl;
        private ToolStrip toolStrip1;
        private ToolStripButton nextToolStripButton;
        private ToolStripButton previousToolStripButton;
        private ToolStripButton deleteToolStripButton;
        private Label borderLabel;
        private MultiTalentedPanel backgroundPanel;
        private ImageViewer neatImageViewer;
        private Panel commentAreaPanel;
        /// <summary>
        /// Tagged "Inspector" and hands its area to acComment as the comment host.
        /// </summary>
        private Panel commentPanel;
        private TableLayoutPanel tableLayoutPanelCommentArea;
        private System.Windows.Forms.Label lblCommentSeparatorTop;
        private System.Windows.Forms.Label lblCommentSeparatorBottom;
        private System.Windows.Forms.PictureBox pbCommentAreaIcon;
        private System.Windows.Forms.Label lblCommentAreaHeader;

        /// <summary>
        /// Lays out a three-column, four-row table: the image viewer sits in column 0 across all
        /// four rows. On the right are the grid (row 0), the comment area (row 1), the folder
        /// picker (row 2) and the File Now and Close buttons (row 3). The toolbar and border label
        /// are docked above this table.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentInspectorForm));
            this.fileLaterButton = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.fileNowButton = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.gridDescriptorViewer = new ElmeRen.Inbox.Controls.GridDescriptorViewer();
            this.neatImageViewer = new MiraTro.Components.Controls.Imaging.ImageViewer();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.folderSelectionControl = new ElmeRen.Inbox.Controls.FolderSelectionControl();
            this.commentAreaPanel = new System.Windows.Forms.Panel();
            this.tableLayoutPanelCommentArea = new System.Windows.Forms.TableLayoutPanel();
            this.lblCommentSeparatorBottom = new System.Windows.Forms.Label();
            this.commentPanel = new System.Windows.Forms.Panel();
            this.lblCommentSeparatorTop = new System.Windows.Forms.Label();
            this.pbCommentAreaIcon = new System.Windows.Forms.PictureBox();
            this.lblCommentAreaHeader = new System.Windows.Forms.Label();
            this.tTip = new System.Windows.Forms.ToolTip(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.previousToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.nextToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.deleteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.borderLabel = new System.Windows.Forms.Label();
            this.backgroundPanel = new MiraTro.Components.Controls.MultiTalentedPanel();
            this.tableLayoutPanel.SuspendLayout();
            this.commentAreaPanel.SuspendLayout();
            this.tableLayoutPanelCommentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCommentAreaIcon)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.backgroundPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // fileLaterButton
            // 
            this.fileLaterButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.fileLaterButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.fileLaterButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fileLaterButton.Location = new System.Drawing.Point(828, 528);
            this.fileLaterButton.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.fileLaterButton.Name = "fileLaterButton";
            this.fileLaterButton.Size = new System.Drawing.Size(92, 23);
            this.fileLaterButton.TabIndex = 6;
            this.fileLaterButton.Text = "&Close";
            this.fileLaterButton.Click += new System.EventHandler(this.fileLaterButton_Click);
            // 
            // fileNowButton
            // 
            this.fileNowButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.fileNowButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fileNowButton.Location = new System.Drawing.Point(730, 528);
            this.fileNowButton.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.fileNowButton.Name = "fileNowButton";
            this.fileNowButton.Size = new System.Drawing.Size(92, 23);
            this.fileNowButton.TabIndex = 5;
            this.fileNowButton.Text = "&File Now";
            this.fileNowButton.Click += new System.EventHandler(this.fileNowButton_Click);
            // 
            // gridDescriptorViewer
            // 
            this.gridDescriptorViewer.AutoScroll = true;
            this.gridDescriptorViewer.AutoSize = true;
            this.gridDescriptorViewer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gridDescriptorViewer.CenterDataVertically = false;
            this.tableLayoutPanel.SetColumnSpan(this.gridDescriptorViewer, 2);
            this.gridDescriptorViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDescriptorViewer.Location = new System.Drawing.Point(460, 20);
            this.gridDescriptorViewer.Margin = new System.Windows.Forms.Padding(10, 0, 0, 20);
            this.gridDescriptorViewer.MinimumSize = new System.Drawing.Size(80, 80);
            this.gridDescriptorViewer.Name = "gridDescriptorViewer";
            this.gridDescriptorViewer.Size = new System.Drawing.Size(460, 246);
            this.gridDescriptorViewer.TabIndex = 1;
            this.gridDescriptorViewer.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridDescriptorViewer_MouseMove);
            // 
            // neatImageViewer
            // 
            this.neatImageViewer.BackColor = System.Drawing.Color.LightGray;
            this.neatImageViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.neatImageViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neatImageViewer.ImageAdjustmentEnabled = true;
            this.neatImageViewer.ImageAdjustmentVisible = true;
            this.neatImageViewer.Location = new System.Drawing.Point(20, 23);
            this.neatImageViewer.Margin = new System.Windows.Forms.Padding(0, 3, 10, 0);
            this.neatImageViewer.MinimumSize = new System.Drawing.Size(336, 250);
            this.neatImageViewer.Name = "neatImageViewer";
            this.neatImageViewer.PageCount = 1;
            this.neatImageViewer.PageNumber = 1;
            this.tableLayoutPanel.SetRowSpan(this.neatImageViewer, 4);
            this.neatImageViewer.Size = new System.Drawing.Size(420, 528);
            this.neatImageViewer.TabIndex = 0;
            this.neatImageViewer.AdjustImageClicked += new MiraTro.Components.Controls.Imaging.ImageViewerControls.ButtonClickDelegate(this.HandleAdjustImage);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoScroll = true;
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.fileNowButton, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.fileLaterButton, 2, 3);
            this.tableLayoutPanel.Controls.Add(this.neatImageViewer, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.gridDescriptorViewer, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.folderSelectionControl, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.commentAreaPanel, 1, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(1, 1);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.Padding = new System.Windows.Forms.Padding(20, 20, 20, 15);
            this.tableLayoutPanel.RowCount = 4;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(940, 566);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // folderSelectionControl
            // 
            this.folderSelectionControl.AutoSize = true;
            this.folderSelectionControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.folderSelectionControl.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel.SetColumnSpan(this.folderSelectionControl, 2);
            this.folderSelectionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.folderSelectionControl.DocumentType = PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType.WDT_INVOICE;
            this.folderSelectionControl.ForSingleItem = true;
            this.folderSelectionControl.Location = new System.Drawing.Point(460, 467);
            this.folderSelectionControl.Margin = new System.Windows.Forms.Padding(10);
            this.folderSelectionControl.Name = "folderSelectionControl";
            this.folderSelectionControl.Size = new System.Drawing.Size(450, 48);
            this.folderSelectionControl.TabIndex = 3;
            // 
            // commentAreaPanel
            // 
            this.commentAreaPanel.AutoScroll = true;
            this.tableLayoutPanel.SetColumnSpan(this.commentAreaPanel, 2);
            this.commentAreaPanel.Controls.Add(this.tableLayoutPanelCommentArea);
            this.commentAreaPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.commentAreaPanel.Location = new System.Drawing.Point(453, 289);
            this.commentAreaPanel.Name = "commentAreaPanel";
            this.commentAreaPanel.Size = new System.Drawing.Size(464, 165);
            this.commentAreaPanel.TabIndex = 1;
            this.commentAreaPanel.Tag = "";
            // 
            // tableLayoutPanelCommentArea
            // 
            this.tableLayoutPanelCommentArea.ColumnCount = 2;
            this.tableLayoutPanelCommentArea.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelCommentArea.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelCommentArea.Controls.Add(this.lblCommentSeparatorBottom, 0, 3);
            this.tableLayoutPanelCommentArea.Controls.Add(this.commentPanel, 0, 2);
            this.tableLayoutPanelCommentArea.Controls.Add(this.lblCommentSeparatorTop, 0, 0);
            this.tableLayoutPanelCommentArea.Controls.Add(this.pbCommentAreaIcon, 0, 1);
            this.tableLayoutPanelCommentArea.Controls.Add(this.lblCommentAreaHeader, 1, 1);
            this.tableLayoutPanelCommentArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelCommentArea.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelCommentArea.Name = "tableLayoutPanelCommentArea";
            this.tableLayoutPanelCommentArea.RowCount = 4;
            this.tableLayoutPanelCommentArea.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCommentArea.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCommentArea.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelCommentArea.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCommentArea.Size = new System.Drawing.Size(464, 165);
            this.tableLayoutPanelCommentArea.TabIndex = 2;
            // 
            // lblCommentSeparatorBottom
            // 
            this.lblCommentSeparatorBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCommentSeparatorBottom.BackColor = System.Drawing.Color.LightGray;
            this.lblCommentSeparatorBottom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tableLayoutPanelCommentArea.SetColumnSpan(this.lblCommentSeparatorBottom, 2);
            this.lblCommentSeparatorBottom.Location = new System.Drawing.Point(3, 163);
            this.lblCommentSeparatorBottom.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblCommentSeparatorBottom.Name = "lblCommentSeparatorBottom";
            this.lblCommentSeparatorBottom.Size = new System.Drawing.Size(458, 2);
            this.lblCommentSeparatorBottom.TabIndex = 1;
            // 
            // commentPanel
            // 
            this.tableLayoutPanelCommentArea.SetColumnSpan(this.commentPanel, 2);
            this.commentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.commentPanel.Location = new System.Drawing.Point(3, 32);
            this.commentPanel.Name = "commentPanel";
            this.commentPanel.Size = new System.Drawing.Size(458, 123);
            this.commentPanel.TabIndex = 2;
            this.commentPanel.Tag = "Inspector";
            // 
            // lblCommentSeparatorTop
            // 
            this.lblCommentSeparatorTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCommentSeparatorTop.BackColor = System.Drawing.Color.LightGray;
            this.lblCommentSeparatorTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tableLayoutPanelCommentArea.SetColumnSpan(this.lblCommentSeparatorTop, 2);
            this.lblCommentSeparatorTop.Location = new System.Drawing.Point(3, 0);
            this.lblCommentSeparatorTop.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this.lblCommentSeparatorTop.Name = "lblCommentSeparatorTop";
            this.lblCommentSeparatorTop.Size = new System.Drawing.Size(458, 2);
            this.lblCommentSeparatorTop.TabIndex = 0;
            // 
            // pbCommentAreaIcon
            // 
            this.pbCommentAreaIcon.Image = global::ElmeRen.Inbox.Properties.Resources.CommentIndicator;
            this.pbCommentAreaIcon.Location = new System.Drawing.Point(3, 10);
            this.pbCommentAreaIcon.Name = "pbCommentAreaIcon";
            this.pbCommentAreaIcon.Size = new System.Drawing.Size(16, 16);
            this.pbCommentAreaIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbCommentAreaIcon.TabIndex = 2;
            this.pbCommentAreaIcon.TabStop = false;
            // 
            // lblCommentAreaHeader
            // 
            this.lblCommentAreaHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCommentAreaHeader.AutoEllipsis = true;
            this.lblCommentAreaHeader.Location = new System.Drawing.Point(25, 7);
            this.lblCommentAreaHeader.Name = "lblCommentAreaHeader";
            this.lblCommentAreaHeader.Size = new System.Drawing.Size(436, 22);
            this.lblCommentAreaHeader.TabIndex = 3;
            this.lblCommentAreaHeader.Text = "Additional Field Info: Document";
            this.lblCommentAreaHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.previousToolStripButton,
            this.nextToolStripButton,
            this.deleteToolStripButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(942, 37);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // previousToolStripButton
            // 
            this.previousToolStripButton.Image = global::ElmeRen.Inbox.Properties.Resources.PreviousIcon;
            this.previousToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.previousToolStripButton.Name = "previousToolStripButton";
            this.previousToolStripButton.Padding = new System.Windows.Forms.Padding(7);
            this.previousToolStripButton.Size = new System.Drawing.Size(107, 34);
            this.previousToolStripButton.Text = "&Previous Item";
            this.previousToolStripButton.Click += new System.EventHandler(this.previousToolStripButton_Click);
            // 
            // nextToolStripButton
            // 
            this.nextToolStripButton.Image = global::ElmeRen.Inbox.Properties.Resources.NextIcon;
            this.nextToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.nextToolStripButton.Name = "nextToolStripButton";
            this.nextToolStripButton.Padding = new System.Windows.Forms.Padding(7);
            this.nextToolStripButton.Size = new System.Drawing.Size(89, 34);
            this.nextToolStripButton.Text = "&Next Item";
            this.nextToolStripButton.Click += new System.EventHandler(this.nextToolStripButton_Click);
            // 
            // deleteToolStripButton
            // 
            this.deleteToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("deleteToolStripButton.Image")));
            this.deleteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteToolStripButton.Name = "deleteToolStripButton";
            this.deleteToolStripButton.Padding = new System.Windows.Forms.Padding(7);
            this.deleteToolStripButton.Size = new System.Drawing.Size(72, 34);
            this.deleteToolStripButton.Text = "&Delete";
            this.deleteToolStripButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // borderLabel
            // 
            this.borderLabel.BackColor = System.Drawing.SystemColors.Control;
            this.borderLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.borderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.borderLabel.Location = new System.Drawing.Point(0, 37);
            this.borderLabel.Name = "borderLabel";
            this.borderLabel.Size = new System.Drawing.Size(942, 2);
            this.borderLabel.TabIndex = 13;
            this.borderLabel.Text = "label1";
            // 
            // backgroundPanel
            // 
            this.backgroundPanel.BackColor = System.Drawing.Color.Gainsboro;
            this.backgroundPanel.BorderColor = System.Drawing.Color.Empty;
            this.backgroundPanel.BorderWidth = 1;
            this.backgroundPanel.Controls.Add(this.tableLayoutPanel);
            this.backgroundPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backgroundPanel.GradientAngle = 90;
            this.backgroundPanel.GradientColor = System.Drawing.Color.White;
            this.backgroundPanel.Location = new System.Drawing.Point(0, 39);
            this.backgroundPanel.Name = "backgroundPanel";
            this.backgroundPanel.ShadowColor = System.Drawing.Color.Empty;
            this.backgroundPanel.ShadowCornerRadius = 2;
            this.backgroundPanel.ShadowDepth = 0;
            this.backgroundPanel.ShadowOffset = 5;
            this.backgroundPanel.Size = new System.Drawing.Size(942, 568);
            this.backgroundPanel.TabIndex = 0;
            this.backgroundPanel.UseGradient = true;
            // 
            // DocumentInspectorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.fileLaterButton;
            this.ClientSize = new System.Drawing.Size(942, 607);
            this.Controls.Add(this.backgroundPanel);
            this.Controls.Add(this.borderLabel);
            this.Controls.Add(this.toolStrip1);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 634);
            this.Name = "DocumentInspectorForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Review + File Document";
            this.Shown += new System.EventHandler(this.DocumentInspectorForm_Shown);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.commentAreaPanel.ResumeLayout(false);
            this.tableLayoutPanelCommentArea.ResumeLayout(false);
            this.tableLayoutPanelCommentArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCommentAreaIcon)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.backgroundPanel.ResumeLayout(false);
            this.backgroundPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
