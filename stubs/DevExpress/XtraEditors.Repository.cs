// Stand-in for DevExpress.XtraEditors.Repository: the settings and events of an editor. A standalone editor
// keeps its own item in Properties; a grid column's item (ColumnEdit) makes the in-place editor of its cells,
// which shares the item, so handlers on the item get the editor as sender.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository {
    public class RepositoryItem : Component, ISupportInitialize {
        private string name = "";
        private bool readOnly, enabled = true, autoHeight = true;
        private BorderStyles borderStyle = BorderStyles.Default;
        private readonly FormatInfo displayFormat = new FormatInfo(), editFormat = new FormatInfo();
        private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();
        private string nullText = "";
        private BaseEdit ownerEdit;

        public event EventHandler EditValueChanged, Enter, Leave, Click, DoubleClick;
        public event ChangingEventHandler EditValueChanging;
        public event CancelEventHandler Validating;
        public event KeyEventHandler KeyDown, KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event MouseEventHandler MouseDown, MouseUp, MouseWheel;
        public event ConvertEditValueEventHandler FormatEditValue, ParseEditValue;
        internal event EventHandler PropertiesChanged;

        public string Name { get { return name; } set { name = value; } }
        public object Tag { get; set; }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; OnPropertiesChanged(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; OnPropertiesChanged(); } }
        /// <summary>
        /// Only stored in this stub: no editor here reads it and setting it raises no
        /// PropertiesChanged, whereas in DevExpress AutoHeight makes an editor take its height from
        /// its font.
        /// </summary>
        public bool AutoHeight { get { return autoHeight; } set { autoHeight = value; } }
        public BorderStyles BorderStyle { get { return borderStyle; } set { borderStyle = value; } }
        public FormatInfo DisplayFormat { get { return displayFormat; } }
        public FormatInfo EditFormat { get { return editFormat; } }
        public string NullText { get { return nullText; } set { nullText = value ?? ""; OnPropertiesChanged(); } }
        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }
        public ViewStyle Style { get; set; } = new ViewStyle();
        public ViewStyle StyleDisabled { get; set; } = new ViewStyle();
        public ViewStyle StyleFocused { get; set; } = new ViewStyle();
        public ViewStyle StyleReadOnly { get; set; } = new ViewStyle();
        public ViewStyle StyleBorder { get; set; } = new ViewStyle();
        /// <summary>The editor that last used this item.</summary>
        public BaseEdit OwnerEdit { get { return ownerEdit; } }

        /// <summary>
        /// Empty here: setters called between BeginInit and EndInit still raise PropertiesChanged
        /// one by one, and EndInit raises it once more; DevExpress holds these updates until
        /// EndInit.
        /// </summary>
        public void BeginInit() {}
        public void EndInit() { OnPropertiesChanged(); }

        /// <summary>
        /// A new editor of this item's kind that uses this item as its Properties.
        /// </summary>
        public virtual BaseEdit CreateEditor() {
            BaseEdit edit = CreateEditorCore();
            edit.SetProperties(this);
            return edit;
        }
        protected virtual BaseEdit CreateEditorCore() { return new TextEdit(); }

        /// <summary>
        /// The text shown for a value: FormatEditValue handlers first, then DisplayFormat.
        /// </summary>
        public virtual string GetDisplayText(object value) {
            if (FormatEditValue != null) {
                ConvertEditValueEventArgs e = new ConvertEditValueEventArgs(value);
                FormatEditValue(ownerEdit ?? (object)this, e);
                if (e.Handled) return e.Value == null ? "" : e.Value.ToString();
            }
            if (value == null || value is DBNull) return NullText;
            return DisplayFormat.GetDisplayText(value);
        }

        internal object RaiseParseEditValue(BaseEdit edit, object value) {
            if (ParseEditValue == null) return value;
            ConvertEditValueEventArgs e = new ConvertEditValueEventArgs(value);
            ParseEditValue(edit, e);
            return e.Handled ? e.Value : value;
        }

        internal void Attach(BaseEdit edit) { ownerEdit = edit; }
        protected void OnPropertiesChanged() { if (PropertiesChanged != null) PropertiesChanged(this, EventArgs.Empty); }

        internal void RaiseEditValueChanged(BaseEdit edit, EventArgs e) { if (EditValueChanged != null) EditValueChanged(edit, e); }
        internal void RaiseEditValueChanging(BaseEdit edit, ChangingEventArgs e) { if (EditValueChanging != null) EditValueChanging(edit, e); }
        internal void RaiseValidating(BaseEdit edit, CancelEventArgs e) { if (Validating != null) Validating(edit, e); }
        internal void RaiseEnter(BaseEdit edit, EventArgs e) { if (Enter != null) Enter(edit, e); }
        internal void RaiseLeave(BaseEdit edit, EventArgs e) { if (Leave != null) Leave(edit, e); }
        internal void RaiseClick(BaseEdit edit, EventArgs e) { if (Click != null) Click(edit, e); }
        internal void RaiseDoubleClick(BaseEdit edit, EventArgs e) { if (DoubleClick != null) DoubleClick(edit, e); }
        internal void RaiseKeyDown(BaseEdit edit, KeyEventArgs e) { if (KeyDown != null) KeyDown(edit, e); }
        internal void RaiseKeyUp(BaseEdit edit, KeyEventArgs e) { if (KeyUp != null) KeyUp(edit, e); }
        internal void RaiseKeyPress(BaseEdit edit, KeyPressEventArgs e) { if (KeyPress != null) KeyPress(edit, e); }
        internal void RaiseMouseDown(BaseEdit edit, MouseEventArgs e) { if (MouseDown != null) MouseDown(edit, e); }
        internal void RaiseMouseUp(BaseEdit edit, MouseEventArgs e) { if (MouseUp != null) MouseUp(edit, e); }
        internal void RaiseMouseWheel(BaseEdit edit, MouseEventArgs e) { if (MouseWheel != null) MouseWheel(edit, e); }
    }

    public class RepositoryItemTextEdit : RepositoryItem {
        private int maxLength;
        private char passwordChar;
        private readonly MaskData maskData = new MaskData();

        public int MaxLength { get { return maxLength; } set { maxLength = value; OnPropertiesChanged(); } }
        public char PasswordChar { get { return passwordChar; } set { passwordChar = value; OnPropertiesChanged(); } }
        /// <summary>
        /// Only stored: pressing Enter in an editor here does not validate, unlike DevExpress,
        /// where true makes Enter validate the value.
        /// </summary>
        public bool ValidateOnEnterKey { get; set; }
        public MaskData MaskData { get { return maskData; } }
        protected override BaseEdit CreateEditorCore() { return new TextEdit(); }
    }

    public class MaskData {
        public bool BeepOnError { get; set; }
        /// <summary>
        /// The mask is only stored: no editor here limits typing to it or checks the text against
        /// it, unlike DevExpress, which does both.
        /// </summary>
        public string EditMask { get; set; }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit {
        private ScrollBars scrollBars = ScrollBars.Vertical;

        public ScrollBars ScrollBars { get { return scrollBars; } set { scrollBars = value; OnPropertiesChanged(); } }
        protected override BaseEdit CreateEditorCore() { return new MemoEdit(); }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit {
        private readonly EditorButtonCollection buttons = new EditorButtonCollection();
        private TextEditStyles textEditStyle = TextEditStyles.Standard;

        public event ButtonPressedEventHandler ButtonClick;

        public RepositoryItemButtonEdit() { buttons.Add(new EditorButton(DefaultButtonKind)); }
        protected virtual ButtonPredefines DefaultButtonKind { get { return ButtonPredefines.Ellipsis; } }
        public EditorButtonCollection Buttons { get { return buttons; } }
        public BorderStyles ButtonsStyle { get; set; }
        public TextEditStyles TextEditStyle { get { return textEditStyle; } set { textEditStyle = value; OnPropertiesChanged(); } }
        internal void RaiseButtonClick(BaseEdit edit, ButtonPressedEventArgs e) { if (ButtonClick != null) ButtonClick(edit, e); }
        protected override BaseEdit CreateEditorCore() { return new ButtonEdit(); }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit {
        public event CancelEventHandler QueryPopUp;
        public event EventHandler Popup;
        public event CloseUpEventHandler CloseUp;
        public event ClosedEventHandler Closed;

        protected override ButtonPredefines DefaultButtonKind { get { return ButtonPredefines.Combo; } }
        public PopupBorderStyles PopupBorderStyle { get; set; }
        public bool PopupSizeable { get; set; }
        public ShowDropDown ShowDropDown { get; set; }

        internal void RaiseQueryPopUp(BaseEdit edit, CancelEventArgs e) { if (QueryPopUp != null) QueryPopUp(edit, e); }
        internal void RaisePopup(BaseEdit edit, EventArgs e) { if (Popup != null) Popup(edit, e); }
        internal void RaiseCloseUp(BaseEdit edit, CloseUpEventArgs e) { if (CloseUp != null) CloseUp(edit, e); }
        internal void RaiseClosed(BaseEdit edit, ClosedEventArgs e) { if (Closed != null) Closed(edit, e); }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase {
        private readonly ComboBoxItemCollection items = new ComboBoxItemCollection();

        public event EventHandler SelectedIndexChanged, SelectedValueChanged;

        public ComboBoxItemCollection Items { get { return items; } }
        public bool AutoComplete { get; set; }
        internal void RaiseSelectedIndexChanged(BaseEdit edit, EventArgs e) {
            if (SelectedIndexChanged != null) SelectedIndexChanged(edit, e);
            if (SelectedValueChanged != null) SelectedValueChanged(edit, e);
        }
        protected override BaseEdit CreateEditorCore() { return new ComboBoxEdit(); }
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase {
        public PopupContainerControl PopupControl { get; set; }
        protected override BaseEdit CreateEditorCore() { return new PopupContainerEdit(); }
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase {
        private object nullDate = DateTime.MinValue;

        public RepositoryItemDateEdit() { DisplayFormat.FormatType = FormatType.DateTime; DisplayFormat.FormatString = "d"; }
        public bool ShowClear { get; set; }
        public object NullDate { get { return nullDate; } set { nullDate = value; } }
        public DateOnError DateOnError { get; set; }
        protected override BaseEdit CreateEditorCore() { return new DateEdit(); }
    }

    public class RepositoryItemCalcEdit : RepositoryItemPopupBase {
        private int precision = 6;

        public int Precision { get { return precision; } set { precision = value; } }
        protected override BaseEdit CreateEditorCore() { return new CalcEdit(); }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit {
        private decimal minValue, maxValue, increment = 1;

        public decimal MinValue { get { return minValue; } set { minValue = value; OnPropertiesChanged(); } }
        public decimal MaxValue { get { return maxValue; } set { maxValue = value; OnPropertiesChanged(); } }
        public decimal Increment { get { return increment; } set { increment = value; OnPropertiesChanged(); } }
        /// <summary>
        /// Only stored: in DevExpress IsFloatValue false keeps the value to whole numbers, but here
        /// it changes nothing.
        /// </summary>
        public bool IsFloatValue { get; set; }
        public bool UseCtrlIncrement { get; set; }
        protected override BaseEdit CreateEditorCore() { return new SpinEdit(); }
    }

    public class RepositoryItemCheckEdit : RepositoryItem {
        private string caption = "";
        private CheckStyles checkStyle = CheckStyles.Standard;
        private int radioGroupIndex = -1;
        private object valueChecked = true, valueUnchecked = false;

        public event EventHandler CheckedChanged, CheckStateChanged;

        public string Caption { get { return caption; } set { caption = value ?? ""; OnPropertiesChanged(); } }
        public CheckStyles CheckStyle { get { return checkStyle; } set { checkStyle = value; } }
        public int RadioGroupIndex { get { return radioGroupIndex; } set { radioGroupIndex = value; } }
        public StyleIndeterminate NullStyle { get; set; }
        public Image PictureChecked { get; set; }
        public Image PictureUnchecked { get; set; }
        public object ValueChecked { get { return valueChecked; } set { valueChecked = value; } }
        public object ValueUnchecked { get { return valueUnchecked; } set { valueUnchecked = value; } }

        internal void RaiseCheckedChanged(BaseEdit edit, EventArgs e) {
            if (CheckedChanged != null) CheckedChanged(edit, e);
            if (CheckStateChanged != null) CheckStateChanged(edit, e);
        }
        public override string GetDisplayText(object value) { return ""; }
        protected override BaseEdit CreateEditorCore() { return new CheckEdit(); }
    }

    public class RepositoryItemRadioGroup : RepositoryItem {
        private readonly RadioGroupItemCollection items = new RadioGroupItemCollection();

        public event EventHandler SelectedIndexChanged;

        public RadioGroupItemCollection Items { get { return items; } }
        internal void RaiseSelectedIndexChanged(BaseEdit edit, EventArgs e) { if (SelectedIndexChanged != null) SelectedIndexChanged(edit, e); }
        protected override BaseEdit CreateEditorCore() { return new RadioGroup(); }
    }

    public class RepositoryItemPictureEdit : RepositoryItem {
        private PictureSizeMode sizeMode = PictureSizeMode.Clip;

        public PictureSizeMode SizeMode { get { return sizeMode; } set { sizeMode = value; OnPropertiesChanged(); } }
        public override string GetDisplayText(object value) { return ""; }
        protected override BaseEdit CreateEditorCore() { return new PictureEdit(); }
    }

    /// <summary>
    /// The repository items of a grid control.
    /// </summary>
    public class RepositoryItemCollection : CollectionBase {
        public RepositoryItem this[int index] { get { return (RepositoryItem)List[index]; } }
        public int Add(RepositoryItem item) { return List.Add(item); }
        public void AddRange(RepositoryItem[] items) { foreach (RepositoryItem item in items) List.Add(item); }
    }
}
