/*
 * Shows a sorted set of grid descriptor fields in a two-column table, either as live editors or as
 * text painted straight onto the table cells. Data enters through SetFieldData, which maps raw
 * values keyed by descriptor id into a descriptor-keyed dictionary; that dictionary's setter also
 * builds the sorted _gridDescriptorList, which sets row order everywhere else.
 * ConfigureFieldDataControls and then FillFieldDataControls build and fill the editors, and
 * GetFieldData reads them back. WriteFieldDataText instead fills parallel label and value lists,
 * which CellPaint and DisplayToolTip read by row index. Both build paths begin with Cleanup, which
 * walks _gridDescriptorList, so SetFieldData must be called first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using com.elmeren.documents.lineitem;
using com.elmeren.documents.lineitem.comment;
using com.elmeren.gui.forms;
using com.elmeren.gui.utilities;
using com.elmeren.state;
using com.elmeren.utilities;
using DevExpress.XtraEditors;
using PeltaBex.SynoNix.SDK.Interop;
using ElmeRen.Inbox.Data;
using ElmeRen.Inbox.Verification;

namespace ElmeRen.Inbox.Controls
{
    // Displays Grid Descriptor fields.
    internal class GridDescriptorViewer : UserControl
    {
        /// <summary>
        /// Shared by the focus and change notifications, which pass the descriptor id, its display
        /// name and the editor's current text at the moment of the event.
        /// </summary>
        internal delegate void FieldInfoDelegate(Int16 descriptorId, string descriptorDisplayName, string fieldValue);

        #region Variables

        /// <summary>
        /// Holds one entry per descriptor that has an editor. Only CreateFieldDataControls fills it
        /// and Cleanup empties it, so in read-only mode every lookup through GetDescriptorControl
        /// finds nothing and returns null.
        /// </summary>
        private readonly Dictionary<ccGridDescriptor, Control> _gridDescriptorControlDic =
            new Dictionary<ccGridDescriptor, Control>();

        /// <summary>
        /// Used for labels built by CreateLabel and for the labels painted in read-only mode;
        /// CellPaint derives its bold value font from it, so changing it changes both columns.
        /// </summary>
        private Font _labelFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte) (0)));
        /// <summary>
        /// Read-only mode only: entry i of each list belongs to table row i, and CellPaint and
        /// DisplayToolTip index them by row number, so both lists must be built in the same order
        /// as the row styles.
        /// </summary>
        private List<string> _labelTexts = new List<string>();
        private List<string> _values = new List<string>();

        /// <summary>
        /// Snapshot of the four contact name editors. DisplayNameRelatedControl_TextChanged
        /// rebuilds the display name from this snapshot to tell whether the display name editor
        /// still holds the generated value or text the user typed.
        /// </summary>
        private string _previousFirstName = "";
        private string _previousMiddleName = "";
        private string _previousLastName = "";
        private string _previousCompanyName = "";

        /// <summary>
        /// Both maps get an entry for every editor row, keyed by descriptor id. RefreshCommentData
        /// walks the label keys and indexes the indicator map with them, so the two must always
        /// hold the same keys. Dictionary.Add throws if an id repeats within one build.
        /// </summary>
        private readonly Dictionary<short, Label> _labelsByDescriptorId = new Dictionary<short, Label>();
        private readonly Dictionary<short, PictureBox> _commentIndicatorsByDescriptorId =
            new Dictionary<short, PictureBox>();

        /// <summary>
        /// Backing delegates for the explicit event accessors below; they stay null until a handler
        /// subscribes, and the focus and text handlers return early in that case.
        /// </summary>
        private FieldInfoDelegate _fieldGotFocus;
        private FieldInfoDelegate _fieldChanged;

        private bool _centerDataVertically;
        private Dictionary<ccGridDescriptor, string> _fieldData;
        /// <summary>
        /// Sorted copy of the FieldData keys. It sets row order in both display modes and is the
        /// list Cleanup uses to empty the editor map.
        /// </summary>
        private List<ccGridDescriptor> _gridDescriptorList;
        /// <summary>
        /// Set by the last call to ConfigureFieldDataControls (true) or WriteFieldDataText (false);
        /// the painting and tooltip code does nothing while it is true.
        /// </summary>
        private bool _editable;
        /// <summary>
        /// The first editor created in a build; it is assigned only while the field is still null.
        /// </summary>
        private Control _firstAvailableControlToFocus;

        private IContainer components;
        private TableLayoutPanel fieldsTableLayoutPanel;
        private ToolTip toolTip;
        private TableLayoutPanel centeringPanel;

        #endregion

        #region Constructors

        /// <summary>
        ///   Initializes a new instance of the GridDescriptorViewer class.
        /// </summary>
        public GridDescriptorViewer()
        {
            // Builds the designer layout; Cleanup later replaces fieldsTableLayoutPanel with a new
            // table configured the same way on every rebuild.
            InitializeComponent();
        }

        #endregion

        #region Events

        /// <summary>
        /// Event triggered when a field gets focus.
        /// </summary>
        public event FieldInfoDelegate OnFieldGotFocus
        {
            // The accessors route subscriptions into _fieldGotFocus, which control_GotFocus
            // invokes after finding the focused editor's descriptor.
            add
            {
                _fieldGotFocus += value;
            }
            remove
            {
                _fieldGotFocus -= value;
            }
        }

        /// <summary>
        /// Event triggered when a field value is changed.
        /// </summary>
        public event FieldInfoDelegate OnFieldChanged
        {
            // The accessors route subscriptions into _fieldChanged, which control_TextChanged
            // invokes for every text change on an editor, including changes made in code.
            add
            {
                _fieldChanged += value;
            }
            remove
            {
                _fieldChanged -= value;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        ///   Sets the font to be used for the field labels.
        /// </summary>
        public Font LabelFont
        {
            // Affects only labels created or painted after the assignment; labels already in the
            // table keep their font until the next rebuild.
            set => _labelFont = value;
        }

        /// <summary>
        /// Comments keyed by descriptor id. RefreshCommentData only checks whether an id maps to a
        /// non-null comment, and it does nothing while this property is null.
        /// </summary>
        public Dictionary<short, acComment> CommentData { private get; set; }

        /// <summary>
        /// Gets a value containing all of the field information.
        /// </summary>
        private Dictionary<ccGridDescriptor, string> FieldData
        {
            get => _fieldData;
            set
            {
                _fieldData = value;
                // Reading Keys means assigning null throws. Assigning new data only replaces the
                // list; existing editors and painted rows stay as they are until one of the build
                // methods runs again.
                _gridDescriptorList = new List<ccGridDescriptor>(_fieldData.Keys);
                _gridDescriptorList.Sort(new ccGridDescriptor.ccGridDescriptorSorter(enumGridDescriptor_SortTypes.BY_ORDER, true));
            }
        }

        /// <summary>
        /// Sets a value indicating if the field data should be centered vertically within the panel.
        /// </summary>
        public bool CenterDataVertically
        {
            get => _centerDataVertically;
            set
            {
                _centerDataVertically = value;

                // With only left and right anchors the table stretches horizontally but keeps its
                // own height, so the centering panel's cell places it in the middle vertically.
                if (_centerDataVertically)
                {
                    fieldsTableLayoutPanel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                }
                else
                {
                    // Not centered: the table fills its cell on all sides and scrolls, and both
                    // panels get scrolling, auto-sizing and right padding. Cleanup runs this
                    // setter again so each new table gets these settings.
                    fieldsTableLayoutPanel.AutoScroll = true;
                    fieldsTableLayoutPanel.Padding = new Padding(0, 0, 17, 0);
                    fieldsTableLayoutPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    centeringPanel.AutoScroll = true;
                    centeringPanel.AutoSize = true;
                    centeringPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                    centeringPanel.Padding = new Padding(0, 0, 2, 0);
                }

                // Repaints the centering panel so the new layout settings show at once.
                centeringPanel.Refresh();
            }
        }

        /// <summary>
        /// Returns the width of the first column of the table layout,
        /// which contains the labels.
        /// </summary>
        public int LabelColumnWidth => fieldsTableLayoutPanel.GetColumnWidths()[0];

        #endregion

        #region Methods

        #region Methods Public

        /// <summary>
        /// Assigns the data to be displayed in the grid.
        /// </summary>
        public void SetFieldData(Dictionary<Int16, string> fieldData, WorkflowDocumentType objectType,
            bool showParsedDataOnly)
        {
            // Converts the workflow document type to an object type and hands off to the overload
            // below.
            SetFieldData(fieldData, GridDescriptorParsedDataMapper.MapDocumentTypeToObjectType(objectType),
                showParsedDataOnly);
        }

        /// <summary>
        /// Assigns the data to be displayed in the grid.
        /// </summary>
        public void SetFieldData(Dictionary<Int16, string> fieldData, enumObjectTypes objectType,
            bool showParsedDataOnly)
        {
            // Fields hidden in the grid are left out by default.
            SetFieldData(fieldData, objectType, showParsedDataOnly, false);
        }

        /// <summary>
        /// Assigns the data to be displayed in the grid.
        /// </summary>
        public void SetFieldData(Dictionary<Int16, string> fieldData, enumObjectTypes objectType,
            bool showParsedDataOnly,
            bool includeFieldsHiddenInGrid)
        {
            // The mapper builds the descriptor-keyed values, and the FieldData setter sorts the
            // descriptors. No controls are created or refreshed here.
            FieldData =
                GridDescriptorParsedDataMapper.GetGridDescriptorFieldDataDic(objectType, showParsedDataOnly,
                    includeFieldsHiddenInGrid, fieldData);
        }

        /// <summary>
        /// Creates editor controls for all grid descriptor fields and assigns their values.
        /// </summary>
        public void ConfigureFieldDataControls(bool includeFieldsHiddenInGrid)
        {
            // Cleanup disposes the previous editors and table. The flag is set before the build so
            // CellPaint stays inert. Values are not filled in; FillFieldDataControls must be
            // called afterwards.
            Cleanup();
            _editable = true;
            CreateFieldDataControls(includeFieldsHiddenInGrid);
        }

        /// <summary>
        /// Displays field label and value text input as text rather than editor controls.
        /// </summary>
        public void WriteFieldDataText(bool includeFieldsHiddenInGrid)
        {
            // Read-only mode adds no child controls to the table; it only sets row styles and the
            // two string lists, and CellPaint draws the text.
            Cleanup();
            _editable = false;

            // Detached so AdjustValueLabelWidths does not run while layout is suspended; the
            // handler is attached again at the end of the method.
            fieldsTableLayoutPanel.Resize -= fieldsTableLayoutPanel_Resize;
            fieldsTableLayoutPanel.SuspendLayout(); // Improves performance.

            // Remove controls that were previously added.
            _labelTexts = new List<string>();
            _values = new List<string>();

            // Add controls.
            using (var g = this.CreateGraphics())
            {
                // Widest label measured in this build. For example, labels measuring 57.4 and 80.9
                // pixels give 80 after the cast, and the label column becomes 83 pixels wide.
                var maxLabelWidth = 0;
                var rowCount = 0;
                fieldsTableLayoutPanel.RowStyles.Clear();

                foreach (var gridDescriptor in _gridDescriptorList)
                {
                    // Rows are filtered the same way as in editable mode: visible, or hidden but
                    // included, and not ReadOnly. Unlike the editable build, this path does not
                    // skip the contact "Other" descriptor.
                    if (gridDescriptor.IsVisible || includeFieldsHiddenInGrid)
                    {
                        if (!gridDescriptor.ReadOnly)
                        {
                            _labelTexts.Add(gridDescriptor.DisplayName + ":");
                            SizeF labelSize = g.MeasureString(gridDescriptor.DisplayName + ":", _labelFont);
                            if (labelSize.Width > maxLabelWidth)
                            {
                                maxLabelWidth = (int) labelSize.Width;
                            }

                            // Formatting with editable false adds a "$" to currency values that
                            // lack one, turning "12.50" into "$12.50".
                            _values.Add(FormatValue(gridDescriptor, (FieldMapper.FieldTypes) gridDescriptor.ControlTypeId,
                                false));
                            rowCount++;
                            // Every row is a fixed 21 pixels high; DisplayToolTip adds up these
                            // heights to find the row under the mouse.
                            fieldsTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 21));
                        }
                    }
                }

                // Replaces the first column's style with an absolute width. DisplayToolTip reads
                // this width back to tell the label column from the value column.
                fieldsTableLayoutPanel.ColumnStyles[0] = new ColumnStyle(SizeType.Absolute, maxLabelWidth + 3);
                fieldsTableLayoutPanel.RowCount = rowCount;
            }

            fieldsTableLayoutPanel.ResumeLayout();
            fieldsTableLayoutPanel.Resize += fieldsTableLayoutPanel_Resize;
        }

        /// <summary>
        /// Adds one row per qualifying descriptor, with a label panel in column 0 and the editor in
        /// column 1. The row index is tabIndex, which advances only for rows actually added, so
        /// rows and tab order stay contiguous.
        /// </summary>
        private void CreateFieldDataControls(bool includeFieldsHiddenInGrid)
        {
            fieldsTableLayoutPanel.Resize -= fieldsTableLayoutPanel_Resize;
            fieldsTableLayoutPanel.SuspendLayout(); // Improves performance.

            var tabIndex = 0;

            foreach (var gridDescriptor in _gridDescriptorList)
            {
                if (gridDescriptor.IsVisible || includeFieldsHiddenInGrid)
                {
                    if (!gridDescriptor.ReadOnly)
                    {
                        // A descriptor whose id equals the Contact manager's "Other" descriptor
                        // gets no row, and tabIndex does not advance for it. The lookup runs once
                        // for each descriptor in the loop.
                        if (gridDescriptor.DescriptorId == ccObjectManager
                                .getGridDescriptorManager(enumObjectTypes.Contact).GetDescriptor("Other").DescriptorId)
                        {
                            continue;
                        }
                        // Create BTS indicator for display if contact has comments, otherwise make it 'invisible'
                        var commentIndicator = new PictureBox
                        {
                            Image = Properties.Resources.OrangePencilSmall,
                            AutoSize = true,
                            Visible = false
                        };

                        // Created hidden; RefreshCommentData at the end of the build shows it when
                        // CommentData has a comment for this id.
                        _commentIndicatorsByDescriptorId.Add(gridDescriptor.DescriptorId, commentIndicator);

                        // Label control
                        var label = CreateLabel(gridDescriptor.DisplayName + ":");
                        _labelsByDescriptorId.Add(gridDescriptor.DescriptorId, label);

                        // Value control
                        var valueEditor = GetControl(gridDescriptor);
                        // Left and right anchors stretch the editor across the value column.
                        valueEditor.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                        valueEditor.TabIndex = tabIndex;

                        var labelIndicatorPanel = BuildCommentAndLabelControl(commentIndicator, label);

                        // Add to controls

                        fieldsTableLayoutPanel.Controls.Add(labelIndicatorPanel, 0, tabIndex);
                        fieldsTableLayoutPanel.Controls.Add(valueEditor, 1, tabIndex);
                        // The indexer overwrites any existing entry instead of throwing as Add
                        // would.
                        _gridDescriptorControlDic[gridDescriptor] = valueEditor;

                        #region Set first tab to first control  N-1791

                        // Get the 1st control that should get focus.
                        // This is used to set focus on 1st control after the window is opened.
                        if (_firstAvailableControlToFocus == null)
                        {
                            _firstAvailableControlToFocus = valueEditor;
                        }

                        #endregion

                        #region Set Additional Control Event Handlers

                        // The field name is parsed case-insensitively as an enumObjectTypes
                        // member, and Enum.Parse throws if no member matches. Only the vendor and
                        // expense category lists get Validating handlers.
                        if (gridDescriptor.IsList)
                        {
                            // Find the field that is set as a list.
                            var field = (enumObjectTypes) Enum.Parse(typeof(enumObjectTypes), gridDescriptor.FieldName,
                                true);

                            // Vendor ComboBox events

                            if (field == enumObjectTypes.VendorNameId)
                            {
                                valueEditor.Validating += VendorComboBox_Validating;
                            } // Expense Category ComboBox events
                            else if (field == enumObjectTypes.ExpenseCategoryId)
                            {
                                valueEditor.Validating += ExpenseCategoryComboBox_Validating;
                            }
                        }
                        else if ( // 94 First Name
                            gridDescriptor.DescriptorId == 94 ||
                            // 95 Middle Name
                            gridDescriptor.DescriptorId == 95 ||
                            // 96 Last Name
                            gridDescriptor.DescriptorId == 96 ||
                            // 100 Company Name
                            gridDescriptor.DescriptorId == 100)
                        {
                            // Takes a fresh snapshot of all four name editors. Editors created
                            // later in this loop are not in the map yet, so their values read as
                            // empty; FillFieldDataControls takes the snapshot again once the
                            // values are set.
                            _previousFirstName = GetDescriptorControlValue(enumObjectTypes.Contact, 94);
                            _previousMiddleName = GetDescriptorControlValue(enumObjectTypes.Contact, 95);
                            _previousLastName = GetDescriptorControlValue(enumObjectTypes.Contact, 96);
                            _previousCompanyName = GetDescriptorControlValue(enumObjectTypes.Contact, 100);

                            // Uses Control.TextChanged since the base DevExpress Editor's does not expose ValueChanged and is not required.
                            valueEditor.TextChanged += DisplayNameRelatedControl_TextChanged;
                        }
                        else if ( // Display Name
                            gridDescriptor.DescriptorId == 98)
                        {
                            // Uses Control.TextChanged since the base DevExpress Editor's does not expose ValueChanged and is not required.
                            valueEditor.TextChanged += DisplayNameControl_TextChanged;
                        }

                        #endregion

                        // Advances only after a row has been added, so it equals the number of
                        // field rows when the loop ends.
                        tabIndex++;
                    }
                }
            }

            // An extra row after the last field holds a 2×2 panel in each column; its index equals
            // the number of field rows.
            var rightSide = new Panel();
            var bottomSide = new Panel();
            rightSide.Size = new Size(2, 2);
            bottomSide.Size = new Size(2, 2);
            fieldsTableLayoutPanel.Controls.Add(rightSide, 0, tabIndex);
            fieldsTableLayoutPanel.Controls.Add(bottomSide, 1, tabIndex);
            fieldsTableLayoutPanel.ResumeLayout();

            // Runs after ResumeLayout so the table width and label positions are current, then the
            // resize handler is attached again and the comment indicators are updated.
            AdjustValueLabelWidths();
            fieldsTableLayoutPanel.Resize += fieldsTableLayoutPanel_Resize;
            RefreshCommentData();
        }

        /// <summary>
        /// Assigns the field data to the editor controls.
        /// </summary>
        public void FillFieldDataControls()
        {
            // Only descriptors with an editor get a value. Setting an editor's text can raise its
            // TextChanged handlers, so OnFieldChanged subscribers and the display name handlers
            // may run during the fill.
            foreach (var gridDescriptor in _gridDescriptorList)
            {
                if (_gridDescriptorControlDic.ContainsKey(gridDescriptor))
                {
                    SetControlValue(gridDescriptor);

                    if (
                        // 94 First Name
                        gridDescriptor.DescriptorId == 94 ||
                        // 95 Middle Name
                        gridDescriptor.DescriptorId == 95 ||
                        // 96 Last Name
                        gridDescriptor.DescriptorId == 96 ||
                        // 100 Company Name
                        gridDescriptor.DescriptorId == 100)
                    {
                        // The snapshot is taken again after each name field is set, so once the
                        // loop ends it matches the filled editors and later edits are compared
                        // with loaded values.
                        _previousFirstName = GetDescriptorControlValue(enumObjectTypes.Contact, 94);
                        _previousMiddleName = GetDescriptorControlValue(enumObjectTypes.Contact, 95);
                        _previousLastName = GetDescriptorControlValue(enumObjectTypes.Contact, 96);
                        _previousCompanyName = GetDescriptorControlValue(enumObjectTypes.Contact, 100);
                    }
                }
            }
        }

        private
            // ReSharper disable once FlagArgument
            void SetControlValue(ccGridDescriptor descriptor, bool b = true)
        {
            // Throws KeyNotFoundException if the descriptor has no editor; FillFieldDataControls
            // checks this before calling.
            var control = _gridDescriptorControlDic[descriptor];
            // With editable true, currency values lose their "$" and combo box ids are turned into
            // item text before being shown.
            var value = FormatValue(descriptor, (FieldMapper.FieldTypes) descriptor.ControlTypeId, true);

            // Each cast must match the editor type FieldControlFactory created for the same
            // ControlTypeId, or it throws InvalidCastException. Spinner and PicEdit editors are
            // left as they are.
            switch ((FieldMapper.FieldTypes) descriptor.ControlTypeId)
            {
                case FieldMapper.FieldTypes.TextField:
                    var txtEditor = (TextEdit) control;
                    txtEditor.Text = value;
                    break;
                case FieldMapper.FieldTypes.ComboBox:
                    // Selected Item Value - Since comboboxes are now sorted, indexes no longer corelate to values.
                    NRListComboBoxEdit comboBox = (NRListComboBoxEdit) control;
                    // The combo box is set by display text, which FormatValue has already looked
                    // up from the stored id.
                    comboBox.Text = value;
                    break;
                case FieldMapper.FieldTypes.CheckBox:
                    var checkBox = (CheckBox) control;
                    var isChecked = false;
                    // Text that does not parse as a boolean leaves the box unchecked.
                    Boolean.TryParse(value, out isChecked);
                    checkBox.Checked = isChecked;
                    // The tag keeps "True" or "False", and GetFieldData returns this tag instead
                    // of the checkbox's text.
                    checkBox.Tag = isChecked.ToString();
                    break;
                case FieldMapper.FieldTypes.DateEdit:
                    var dateEditor = (DateEdit) control;
                    dateEditor.Text = value;
                    break;
                case FieldMapper.FieldTypes.CalcEdit:
                    var calcEditor = (CalcEdit) control;
                    calcEditor.Text = value;
                    break;
                case FieldMapper.FieldTypes.Spinner:
                    break;
                case FieldMapper.FieldTypes.PicEdit:
                    break;
                default:
                    var defaultEditor = (TextEdit) control;
                    defaultEditor.Text = value;
                    break;
            }
        }

        /// <summary>
        /// Gets the data currently contained in the editor controls,
        /// keyed by grid descriptor.
        /// </summary>
        /// <returns>A dictionary of the field values by grid descriptor.</returns>
        public Dictionary<ccGridDescriptor, string> GetFieldData()
        {
            // Returns one entry per editor. Text is trimmed, checkboxes report their tag, and
            // combo box text is turned back into its list id, so the stored ids that FormatValue
            // turned into text come back as ids.
            var data = new Dictionary<ccGridDescriptor, string>();

            foreach (var d in _gridDescriptorControlDic)
            {
                string fieldValue = d.Value.Text.Trim();
                switch ((FieldMapper.FieldTypes) d.Key.ControlTypeId)
                {
                    case FieldMapper.FieldTypes.CheckBox:
                        data.Add(d.Key, d.Value.Tag.ToString());
                        break;
                    case FieldMapper.FieldTypes.ComboBox:
                        data.Add(d.Key,
                            ccObjectManager.getListManager().getList(d.Key.FieldName).GetIDByValue(fieldValue, true)
                                .ToString());
                        break;
                    default:
                        data.Add(d.Key, fieldValue);
                        break;
                }
            }

            return data;
        }

        /// <summary>
        /// Focuses the editor associated with the given grid descriptor.
        /// </summary>
        public void SetEditorFocus(ccGridDescriptor descriptor)
        {
            // Does nothing for descriptors without an editor, which includes every descriptor in
            // read-only mode.
            if (_gridDescriptorControlDic.ContainsKey(descriptor))
            {
                _gridDescriptorControlDic[descriptor].Focus();
            }
        }

        /// <summary>
        /// Gives keyboard focus to the control that is the first in the tab index order.
        /// </summary>
        public void FocusFirstAvailableControl()
        {
            // Nothing can be focused until a build has produced at least one editor.
            if (_firstAvailableControlToFocus == null)
            {
                return;
            }

            _firstAvailableControlToFocus.Focus();
        }

        #endregion

        #region Methods Private

        /// <summary>
        /// Removes the previous field controls and rebuilds the field table.
        /// </summary>
        private void Cleanup()
        {
            // Disposes every child of the table, removes and disposes the table itself, clears the
            // maps, then builds a replacement table configured like the designer's and puts it
            // back in cell 0,0. Needs a non-null _gridDescriptorList.
            centeringPanel.SuspendLayout();

            // The children are copied to an array and the collection cleared before any disposal,
            // so the loop does not enumerate a collection that changes underneath it.
            var oldControls = new Control[fieldsTableLayoutPanel.Controls.Count];
            fieldsTableLayoutPanel.Controls.CopyTo(oldControls, 0);
            fieldsTableLayoutPanel.Controls.Clear();
            foreach (var oldControl in oldControls)
            {
                oldControl.Dispose();
            }
            centeringPanel.Controls.Remove(fieldsTableLayoutPanel);
            fieldsTableLayoutPanel.Dispose();
            _commentIndicatorsByDescriptorId.Clear();
            _labelsByDescriptorId.Clear();

            // The editors were children of the old table and were disposed above; this loop also
            // calls Dispose on them and drops their entries from the map.
            foreach (var gridDescriptor in _gridDescriptorList)
            {
                if (_gridDescriptorControlDic.ContainsKey(gridDescriptor))
                {
                    _gridDescriptorControlDic[gridDescriptor].Dispose();
                    _gridDescriptorControlDic.Remove(gridDescriptor);
                }
            }

            GC.Collect();

            // Repeats the designer's setup, including the three column styles and all event
            // subscriptions, because the old table object has been disposed.
            fieldsTableLayoutPanel = new TableLayoutPanel();
            fieldsTableLayoutPanel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            fieldsTableLayoutPanel.AutoSize = true;
            fieldsTableLayoutPanel.BackColor = Color.Transparent;
            fieldsTableLayoutPanel.ColumnCount = 2;
            fieldsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            fieldsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            fieldsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            fieldsTableLayoutPanel.Location = new Point(0, 40);
            fieldsTableLayoutPanel.Margin = new Padding(0);
            fieldsTableLayoutPanel.Name = "fieldsTableLayoutPanel";
            fieldsTableLayoutPanel.RowCount = 1;
            fieldsTableLayoutPanel.RowStyles.Add(new RowStyle());
            fieldsTableLayoutPanel.Size = new Size(80, 0);
            fieldsTableLayoutPanel.TabIndex = 0;
            fieldsTableLayoutPanel.DoubleClick += GeneralDoubleClick;
            fieldsTableLayoutPanel.CellPaint += fieldsTableLayoutPanel_CellPaint;
            fieldsTableLayoutPanel.MouseMove += fieldsTableLayoutPanel_MouseMove;
            fieldsTableLayoutPanel.MouseDown += GeneralMouseDown;
            fieldsTableLayoutPanel.Resize += fieldsTableLayoutPanel_Resize;
            fieldsTableLayoutPanel.MouseHover += fieldsTableLayoutPanel_MouseHover;
            fieldsTableLayoutPanel.MouseUp += GeneralMouseUp;
            fieldsTableLayoutPanel.MouseEnter += control_MouseEnter;

            centeringPanel.Controls.Add(fieldsTableLayoutPanel, 0, 0);
            // Assigning the property to itself runs its setter, which applies the centering or
            // scrolling settings to the new table.
            CenterDataVertically = CenterDataVertically;
            centeringPanel.ResumeLayout();
        }

        /// <summary>
        /// FieldControlFactory picks the editor type for the descriptor. Mouse events are forwarded
        /// to the viewer, and focus and text changes are reported to the event subscribers.
        /// </summary>
        private Control GetControl(ccGridDescriptor descriptor)
        {
            var control = FieldControlFactory.GetControl(descriptor);

            control.MouseEnter += control_MouseEnter;
            control.MouseDown += GeneralMouseDown;
            control.MouseUp += GeneralMouseUp;

            control.GotFocus += control_GotFocus;
            control.TextChanged += control_TextChanged;

            return control;
        }

        /// <summary>
        /// Formats the given value based on the specified field type.
        /// </summary>
        private string FormatValue(ccGridDescriptor gridDescriptor, FieldMapper.FieldTypes fieldType, bool editable)
        {
            // Do nothing if the value is empty.
            var fieldValue = FieldData[gridDescriptor];
            // A null stored value is shown as empty text.
            if (fieldValue == null)
            {
                return string.Empty;
            }

            // A value that parses as a date is cut down to the current culture's short date
            // format, dropping any time part.
            if (fieldType == FieldMapper.FieldTypes.DateEdit && IsDate(fieldValue))
            {
                DateTime.TryParse(fieldValue, out var d);
                return d.ToShortDateString();
            }

            // Currency handling depends on the mode. Read-only adds "$" when it is missing, and
            // editable removes every "$", so "$12.50" becomes "12.50". A read-only value that
            // already has "$" falls through and is returned unchanged.
            if (fieldType == FieldMapper.FieldTypes.CalcEdit && IsCurrency(fieldValue))
            {
                if (!editable && !fieldValue.Contains("$"))
                {
                    return "$" + fieldValue;
                }

                if (editable)
                {
                    return fieldValue.Replace("$", "");
                }
            }

            // Combo box values are stored as list ids; the id is looked up in the list named by
            // the field name, and an unknown id shows as empty text.
            if (fieldType == FieldMapper.FieldTypes.ComboBox)
            {
                var item = ccObjectManager.getListManager().getList(gridDescriptor.FieldName)
                    .getValueById(new ccID(fieldValue));
                return item != null ? item.ItemValue : string.Empty;
            }

            return fieldValue;
        }

        /// <summary>
        /// Returns a value indicating if the value string can be converted to a DateTime.
        /// </summary>
        public static bool IsDate(string value)
        {
            // Parses with the current culture, so whether a string counts as a date depends on the
            // user's locale.
            return DateTime.TryParse(value, out _);
        }

        /// <summary>
        /// Returns a value indicated if the value string represents a currency amount.
        /// </summary>
        public static bool IsCurrency(string value)
        {
            // NumberStyles.Currency lets the current culture's currency symbol, group separators
            // and parentheses for negatives through, so "$1,200.00" counts as currency in a
            // culture that uses "$".
            return decimal.TryParse(value, NumberStyles.Currency, CultureInfo.CurrentCulture, out _);
        }

        /// <summary>
        /// Parses the given currency string into a decimal value.
        /// Note that this function explicitly disallows currency symbols, etc. to
        /// catch potential OCR errors.
        /// </summary>
        /// <param name="value">String to parse.</param>
        /// <returns>The parsed value.</returns>
        public static decimal ParseCurrency(string value)
        {
            // Convert.ToDecimal parses with NumberStyles.Number in the current culture, so a
            // currency symbol makes it throw FormatException.
            return Convert.ToDecimal(value);
        }

        /// <summary>
        /// Builds a right-aligned, auto-sized label whose mouse events are forwarded to the viewer.
        /// </summary>
        private Label CreateLabel(string labelText)
        {
            Label label = new Label();
            if (_labelFont != null)
            {
                label.Font = _labelFont;
            }

            // Each "&" is doubled so the label shows it literally instead of treating it as a
            // mnemonic prefix, so "R&D:" displays as "R&D:".
            label.Text = labelText.Replace("&", "&&");
            label.ImageAlign = ContentAlignment.MiddleLeft;
            label.TextAlign = ContentAlignment.MiddleRight;
            label.AutoSize = true;
            label.MouseEnter += control_MouseEnter;
            label.MouseDown += GeneralMouseDown;
            label.MouseUp += GeneralMouseUp;
            label.MouseMove += GeneralMouseMove;
            label.DoubleClick += GeneralDoubleClick;
            label.Padding = new Padding(0, 2, 0, 2);
            label.Margin = new Padding(3, 3, 3, 5);
            label.Anchor = AnchorStyles.Right;
            // With AutoSize on, a 130-pixel maximum width makes longer label text wrap onto more
            // lines.
            label.MaximumSize = new Size(130, 0);
            return label;
        }

        /// <summary>
        /// The mouse and double-click handlers raise the same events on the viewer itself, passing
        /// the child's event arguments unchanged, so mouse coordinates stay relative to the child
        /// that received the event.
        /// </summary>
        private void GeneralMouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        private void GeneralMouseUp(object sender, MouseEventArgs e)
        {
            OnMouseUp(e);
        }

        private void GeneralMouseMove(object sender, MouseEventArgs e)
        {
            OnMouseMove(e);
        }

        private void GeneralDoubleClick(object sender, EventArgs e)
        {
            OnDoubleClick(e);
        }

        /// <summary>
        /// Searches the map for the focused editor and reports its descriptor id, display name and
        /// text. A control not in the map raises nothing.
        /// </summary>
        private void control_GotFocus(object sender, EventArgs e)
        {
            if (_fieldGotFocus == null) return;
            var ctrl = (Control) sender;

            foreach (var pair in _gridDescriptorControlDic)
            {
                if (pair.Value == ctrl)
                {
                    _fieldGotFocus(pair.Key.DescriptorId, pair.Key.DisplayName, pair.Value.Text);
                    break;
                }
            }
        }

        /// <summary>
        /// Uses the same search as control_GotFocus and fires on every text change, including
        /// values set in code during a fill.
        /// </summary>
        private void control_TextChanged(object sender, EventArgs e)
        {
            if (_fieldChanged == null) return;
            var ctrl = (Control) sender;

            foreach (var pair in _gridDescriptorControlDic)
            {
                if (pair.Value == ctrl)
                {
                    _fieldChanged(pair.Key.DescriptorId, pair.Key.DisplayName, pair.Value.Text);
                    break;
                }
            }
        }

        /// <summary>
        /// When the display name editor is cleared to blank or whitespace, it is refilled with the
        /// name built from the current name editors. Setting the text raises this handler again
        /// with the new value.
        /// </summary>
        private void DisplayNameControl_TextChanged(object sender, EventArgs e)
        {
            // Display Name should not be blank.

            var c = (Control) sender;

            if (c != null)
            {
                if (c.Text != null)
                {
                    if (c.Text.Trim() == string.Empty)
                    {
                        _previousFirstName = GetDescriptorControlValue(enumObjectTypes.Contact, 94);
                        _previousMiddleName = GetDescriptorControlValue(enumObjectTypes.Contact, 95);
                        _previousLastName = GetDescriptorControlValue(enumObjectTypes.Contact, 96);
                        _previousCompanyName = GetDescriptorControlValue(enumObjectTypes.Contact, 100);

                        c.Text =
                            ccContactLineItem.GetDisplayName(_previousFirstName, _previousMiddleName, _previousLastName,
                                _previousCompanyName);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the display name from the previous snapshot, takes a new snapshot, and replaces
        /// the display name only if it still equals the old generated value. A display name the
        /// user typed differently is left alone, while a generated one follows every name edit.
        /// </summary>
        private void DisplayNameRelatedControl_TextChanged(object sender, EventArgs e)
        {
            // We need the Display Name control so we determine how we should handle the display name.

            var displayNameControl = GetDescriptorControl(enumObjectTypes.Contact, 98);

            // Need to save current value so we can check if we should update the display name later.
            var oldDisplayName = ccContactLineItem.GetDisplayName(_previousFirstName, _previousMiddleName,
                _previousLastName,
                _previousCompanyName);

            _previousFirstName = GetDescriptorControlValue(enumObjectTypes.Contact, 94);
            _previousMiddleName = GetDescriptorControlValue(enumObjectTypes.Contact, 95);
            _previousLastName = GetDescriptorControlValue(enumObjectTypes.Contact, 96);
            _previousCompanyName = GetDescriptorControlValue(enumObjectTypes.Contact, 100);

            if (displayNameControl != null && displayNameControl.Text == oldDisplayName)
            {
                displayNameControl.Text =
                    ccContactLineItem.GetDisplayName(_previousFirstName, _previousMiddleName, _previousLastName,
                        _previousCompanyName);
            }
        }

        /// <summary>
        /// Returns empty text when the field has no editor, so callers cannot tell an empty editor
        /// from a missing one.
        /// </summary>
        public string GetDescriptorControlValue(enumObjectTypes descriptorManagerType, int descriptorID)
        {
            string returnValue = string.Empty;

            var control = GetDescriptorControl(descriptorManagerType, descriptorID);
            if (control != null)
            {
                returnValue = control.Text;
            }

            return returnValue;
        }

        /// <summary>
        /// The descriptor is looked up through the manager for the given object type; ContainsKey
        /// then uses ccGridDescriptor's equality, so it must match the instance the map was built
        /// with.
        /// </summary>
        public Control GetDescriptorControl(enumObjectTypes descriptorManagerType, int descriptorID)
        {
            Control returnControl = null;

            // Returns null when the field has no editor in this view, or the kind has no such
            // field. Read-only mode never has editors.
            ccGridDescriptor descriptor = ccObjectManager.getGridDescriptorManager(descriptorManagerType).GetDescriptorByID(descriptorID);
            if (descriptor != null && _gridDescriptorControlDic.ContainsKey(descriptor))
            {
                returnControl = _gridDescriptorControlDic[descriptor];
            }

            return returnControl;
        }

        /// <summary>
        /// Runs only when the combo box reports a changed value. With a non-empty editor for ElRec
        /// descriptor 32 and expense text found in the category list, both ids are passed to the
        /// link manager.
        /// </summary>
        private void ExpenseCategoryComboBox_Validating(object sender, CancelEventArgs e)
        {
            if (!((NRListComboBoxEdit) sender).ValueChanged)
            {
                return;
            }

            // Pull the vendor combo box.
            var vendorControl = GetDescriptorControl(enumObjectTypes.ElRec, 32);
            if (vendorControl != null)
            {
                if (vendorControl.Text.Length > 0)
                {
                    var expenseControl = (Control) sender;
                    if (ccObjectManager.getListManager().getList(enumObjectTypes.ExpenseCategoryId)
                            .GetIDByValue(expenseControl.Text) != null && !expenseControl.Text.Equals(""))
                    {
                        // Get the Vendor ID associated with the
                        // value in the Vendor combo box.
                        var vendorID = ccObjectManager.getListManager().getList(enumObjectTypes.VendorNameId)
                            .GetIDByValue(vendorControl.Text);

                        // Get the Expense Category ID associated
                        // with the value in the Expense Category combo box.
                        var expenseCategoryID = ccObjectManager.getListManager()
                            .getList(enumObjectTypes.ExpenseCategoryId).GetIDByValue(expenseControl.Text);

                        // Link the Vendor and Expense Catagory if possible. 
                        ccObjectManager.getVendorExpenseCategoryLinkManager()
                            .verifyVendorsExpenseCategoryLink(vendorID, expenseCategoryID);
                    }
                }
            }
        }

        /// <summary>
        /// Runs only when the combo box reports a changed value and an editor exists for ElRec
        /// descriptor 33. Vendor text not found in the vendor list does nothing.
        /// </summary>
        private void VendorComboBox_Validating(object sender, CancelEventArgs e)
        {
            if (!((NRListComboBoxEdit) sender).ValueChanged)
            {
                return;
            }

            // Pull the expense categories combo box.
            var expenseControl = GetDescriptorControl(enumObjectTypes.ElRec, 33);
            if (expenseControl != null)
            {
                // Get the Vendor ID associated with the value in the Vendor combo box.
                var vendorID = ccObjectManager.getListManager().getList(enumObjectTypes.VendorNameId)
                    .GetIDByValue(((Control) sender).Text);

                // If null, the user typed the value into the combo box.
                if (vendorID != null)
                {
                    // Get the Expense Category ID associated with the vendor.
                    var expenseCategoryID = ccObjectManager.getVendorExpenseCategoryLinkManager()
                        .getVendorsExpenseCategoryID(vendorID);

                    // If there was an Expense Category ID assigned to the vendor, use it.
                    if (expenseCategoryID != null && expenseCategoryID.ToInt() != 0)
                    {
                        // A linked category that is deleted or missing from the list is not shown,
                        // and in that case the typed category is not linked either.
                        var expenseCategoryValue =
                            ccObjectManager.getListManager().getList(enumObjectTypes.ExpenseCategoryId)
                                .getValueById(expenseCategoryID);

                        // Make sure the expense category isn't deleted.
                        if (expenseCategoryValue != null && !expenseCategoryValue.Deleted)
                        {
                            expenseControl.Text = expenseCategoryValue.ItemValue;
                        }
                    }
                    else if (expenseControl.Text.Length > 0)
                    {
                        // Get the expense category ID associated with the value
                        // in the expense combo box.
                        expenseCategoryID = ccObjectManager.getListManager()
                            .getList(enumObjectTypes.ExpenseCategoryId).GetIDByValue(expenseControl.Text);

                        // The vendor has no linked category, so the category already in its editor
                        // is passed to the link manager together with the vendor id.
                        ccObjectManager.getVendorExpenseCategoryLinkManager()
                            .verifyVendorsExpenseCategoryLink(vendorID, expenseCategoryID);
                    }
                }
            }
        }

        /// <summary>
        /// Caps each Label found at an odd child index to the table width minus its left edge minus
        /// 7. For example, a 300-pixel table and a label at Left 90 give a maximum width of 203.
        /// </summary>
        private void AdjustValueLabelWidths()
        {
            fieldsTableLayoutPanel.SuspendLayout();

            // Loop through the controls...
            for (var i = 0; i < fieldsTableLayoutPanel.Controls.Count; i++)
            {
                // Only change the label width of the ODD indexes which are the labels with text.
                if ((i % 2) == 1)
                {
                    if (fieldsTableLayoutPanel.Controls[i] is Label label)
                    {
                        label.MaximumSize = new Size(fieldsTableLayoutPanel.Width - label.Left - 7, label.Height);
                    }
                }
            }

            fieldsTableLayoutPanel.ResumeLayout();
        }

        /// <summary>
        /// Runs after each table resize so the caps follow the new width; the build methods detach
        /// it while they rebuild.
        /// </summary>
        private void fieldsTableLayoutPanel_Resize(object sender, EventArgs e)
        {
            AdjustValueLabelWidths();
        }

        private void control_MouseEnter(object sender, EventArgs e)
        {
            OnMouseEnter(e);
        }

        /// <summary>
        /// Updates the tooltip for the row under the pointer and then forwards the move to the
        /// viewer's MouseMove.
        /// </summary>
        private void fieldsTableLayoutPanel_MouseMove(object sender, MouseEventArgs e)
        {
            DisplayToolTip();
            GeneralMouseMove(sender, e);
        }

        #endregion

        #region Methods for Read Only Display

        /// <summary>
        /// Allow each field to be truncated with ...
        /// </summary>
        private void fieldsTableLayoutPanel_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {
            // Check if we are editing the fields.
            if (_editable)
            {
                return;
            }

            // This will make each field's individual label and text actually get truncated.
            e.Graphics.Clip = new Region(e.CellBounds);

            // Check if this is the label.
            if (e.Column == 0)
            {
                // Column 0 draws the row's label text at the bottom of the cell, and the clip set
                // above keeps long text inside the cell.
                TextRenderer.DrawText(e.Graphics, _labelTexts[e.Row], _labelFont, e.CellBounds, SystemColors.ControlText,
                    TextFormatFlags.Bottom);
            }
            else // Value.
            {
                // Draws the value in bold on one line, with "&" shown literally and an ellipsis
                // where the text does not fit the cell.
                if (_values.Count > 0)
                {
                    var valueFont = new Font(_labelFont, FontStyle.Bold);
                    TextRenderer.DrawText(e.Graphics, _values[e.Row], valueFont, e.CellBounds, SystemColors.ControlText,
                        TextFormatFlags.Bottom | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix |
                        TextFormatFlags.SingleLine);
                }
            }
        }

        /// <summary>
        /// Display the tooltip on-mouse-over for truncated text
        /// </summary>
        private void fieldsTableLayoutPanel_MouseHover(object sender, EventArgs e)
        {
            // Hovering uses the same row lookup as mouse movement.
            DisplayToolTip();
        }

        private void DisplayToolTip()
        {
            // Check if we are editing the fields.
            if (_editable)
            {
                return;
            }

            // Converts the screen cursor position to table coordinates.
            var mousePosition = fieldsTableLayoutPanel.PointToClient(Cursor.Position);

            // We only care about the value column, so determine if we're over the value column.
            if (mousePosition.X > fieldsTableLayoutPanel.ColumnStyles[0].Width)
            {
                var rowHeight = 0;
                for (var i = 0; i < fieldsTableLayoutPanel.RowCount; i++)
                {
                    // Walks the fixed row heights. With 21-pixel rows, Y = 50 misses 0–21 and
                    // 21–42, then falls in 42–63 and shows _values[2]. Points exactly on a row
                    // boundary, such as Y = 21, match no row.
                    if (mousePosition.Y > rowHeight && mousePosition.Y < fieldsTableLayoutPanel.RowStyles[i].Height + rowHeight)
                    {
                        // Set the tool tip.
                        toolTip.SetToolTip(fieldsTableLayoutPanel, _values[i]);
                        return;
                    }

                    // Add the height of the last row.
                    rowHeight += (int) fieldsTableLayoutPanel.RowStyles[i].Height;
                }
            }
            else
            {
                // Over the label column, every tooltip on the table is removed.
                toolTip.RemoveAll();
            }
        }

        #endregion

        /// <summary>
        /// Used to update the alert next to the Name/Contact field indicating there are comments for the selected contact
        /// </summary>
        public void RefreshCommentData()
        {
            // While no comment data is set, the indicators keep whatever visibility they had.
            if (CommentData == null) return;
            foreach (var pair in _labelsByDescriptorId)
            {
                CommentData.TryGetValue(pair.Key, out var acComment);
                // Shows the indicator for each labeled field that has a non-null comment and hides
                // the others.
                _commentIndicatorsByDescriptorId[pair.Key].Visible = acComment != null;
            }
        }

        public Control GetControlFromGridDescriptorId(ccGridDescriptor descriptor)
        {
            // Unlike GetDescriptorControl, this throws KeyNotFoundException when the descriptor
            // has no editor.
            return _gridDescriptorControlDic[descriptor];
        }

        private static TableLayoutPanel BuildCommentAndLabelControl(PictureBox commentIndicator, Label label)
        {
            // A two-cell row: the stretching first column gets the indicator and the auto-sized
            // second column gets the label, because controls added without a position fill cells
            // from left to right.
            var labelIndicatorPanel = new TableLayoutPanel { ColumnCount = 2 };
            labelIndicatorPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            labelIndicatorPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            labelIndicatorPanel.AutoSize = true;
            labelIndicatorPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            labelIndicatorPanel.Dock = DockStyle.Fill;

            // Anchored right, the indicator sits at the inner edge of its stretching cell, right
            // next to the label.
            commentIndicator.Anchor = AnchorStyles.Right;

            labelIndicatorPanel.Controls.Add(commentIndicator);
            labelIndicatorPanel.Controls.Add(label);

            return labelIndicatorPanel;
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container owns the tooltip; the child controls are disposed by the
            // base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout: centeringPanel fills the viewer and holds
        /// fieldsTableLayoutPanel in cell 0,0, and both panels forward their mouse events to the
        /// viewer.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.fieldsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.centeringPanel = new System.Windows.Forms.TableLayoutPanel();
            this.centeringPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // fieldsTableLayoutPanel
            // 
            this.fieldsTableLayoutPanel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.fieldsTableLayoutPanel.AutoSize = true;
            this.fieldsTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.fieldsTableLayoutPanel.ColumnCount = 2;
            this.fieldsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.fieldsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.fieldsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.fieldsTableLayoutPanel.Location = new System.Drawing.Point(0, 40);
            this.fieldsTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.fieldsTableLayoutPanel.Name = "fieldsTableLayoutPanel";
            this.fieldsTableLayoutPanel.RowCount = 1;
            this.fieldsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.fieldsTableLayoutPanel.Size = new System.Drawing.Size(80, 0);
            this.fieldsTableLayoutPanel.TabIndex = 0;
            this.fieldsTableLayoutPanel.DoubleClick += new System.EventHandler(this.GeneralDoubleClick);
            this.fieldsTableLayoutPanel.CellPaint += new System.Windows.Forms.TableLayoutCellPaintEventHandler(this.fieldsTableLayoutPanel_CellPaint);
            this.fieldsTableLayoutPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.fieldsTableLayoutPanel_MouseMove);
            this.fieldsTableLayoutPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GeneralMouseDown);
            this.fieldsTableLayoutPanel.Resize += new System.EventHandler(this.fieldsTableLayoutPanel_Resize);
            this.fieldsTableLayoutPanel.MouseHover += new System.EventHandler(this.fieldsTableLayoutPanel_MouseHover);
            this.fieldsTableLayoutPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GeneralMouseUp);
            this.fieldsTableLayoutPanel.MouseEnter += new System.EventHandler(this.control_MouseEnter);
            // 
            // centeringPanel
            // 
            this.centeringPanel.ColumnCount = 1;
            this.centeringPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.centeringPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.centeringPanel.Controls.Add(this.fieldsTableLayoutPanel, 0, 0);
            this.centeringPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.centeringPanel.Location = new System.Drawing.Point(0, 0);
            this.centeringPanel.Margin = new System.Windows.Forms.Padding(0);
            this.centeringPanel.Name = "centeringPanel";
            this.centeringPanel.RowCount = 1;
            this.centeringPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.centeringPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.centeringPanel.Size = new System.Drawing.Size(80, 80);
            this.centeringPanel.TabIndex = 0;
            this.centeringPanel.DoubleClick += new System.EventHandler(this.GeneralDoubleClick);
            this.centeringPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GeneralMouseMove);
            this.centeringPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GeneralMouseDown);
            this.centeringPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GeneralMouseUp);
            this.centeringPanel.MouseEnter += new System.EventHandler(this.control_MouseEnter);
            // 
            // GridDescriptorViewer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.centeringPanel);
            this.MinimumSize = new System.Drawing.Size(80, 80);
            this.Name = "GridDescriptorViewer";
            this.Size = new System.Drawing.Size(80, 80);
            this.centeringPanel.ResumeLayout(false);
            this.centeringPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
