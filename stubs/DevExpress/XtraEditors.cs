// Stand-in for DevExpress.XtraEditors: editors on Windows Forms controls. Each editor holds its value in
// EditValue, shows it in an inner Windows Forms control, and raises EditValueChanging/EditValueChanged (and
// the same events of its Properties), then TextChanged, when the value changes, by code or by the user.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors {
    public class BaseEdit : Control, ISupportInitialize {
        private RepositoryItem properties;
        private object editValue;
        private bool isModified;
        private int lockInner;
        private BorderStyles borderStyle = BorderStyles.Default;
        protected Control inner;

        public event ChangingEventHandler EditValueChanging;
        public event EventHandler EditValueChanged;
        public event ConvertEditValueEventHandler FormatEditValue, ParseEditValue;

        public BaseEdit() {
            properties = CreateRepositoryItem();
            properties.Attach(this);
            properties.PropertiesChanged += properties_Changed;
            inner = CreateInnerControl();
            if (inner != null) {
                inner.Dock = DockStyle.Fill;
                Controls.Add(inner);
                HookInner(inner);
            }
            Size = new Size(100, 20);
            ApplyProperties();
        }

        protected virtual RepositoryItem CreateRepositoryItem() { return new RepositoryItem(); }
        protected virtual Control CreateInnerControl() { return null; }

        public RepositoryItem Properties { get { return properties; } }
        public virtual object EditValue {
            get { return editValue; }
            set {
                if (Equals(editValue, value)) {
                    UpdateInner();
                    return;
                }
                ChangingEventArgs e = new ChangingEventArgs(editValue, value);
                OnEditValueChanging(e);
                if (e.Cancel) {
                    UpdateInner();
                    return;
                }
                editValue = e.NewValue;
                isModified = true;
                UpdateInner();
                OnEditValueChanged(EventArgs.Empty);
                OnTextChanged(EventArgs.Empty);
            }
        }
        public override string Text {
            get { return GetDisplayText(EditValue); }
            set { EditValue = value; }
        }
        public bool IsModified { get { return isModified; } set { isModified = value; } }
        /// <summary>Gives an in-place editor its cell's value, raising no events.</summary>
        internal virtual void InitEditValue(object value) {
            editValue = value;
            isModified = false;
            UpdateInner();
        }
        /// <summary>
        /// Only stored: no tooltip is shown here, unlike DevExpress, which shows it when the mouse
        /// rests on the editor.
        /// </summary>
        public string ToolTip { get; set; }
        /// <summary>
        /// Only stored, as is the look and feel: the border drawn is the inner Windows Forms
        /// control's own, whereas DevExpress draws the chosen style.
        /// </summary>
        public BorderStyles BorderStyle { get { return borderStyle; } set { borderStyle = value; } }
        public UserLookAndFeel LookAndFeel { get { return Properties.LookAndFeel; } }
        public bool InplaceEditor { get; internal set; }

        /// <summary>Shows the value again (after the items or the settings changed); the value stays.</summary>
        public virtual void Reset() { UpdateInner(); }
        public virtual void SelectAll() {}
        public bool DoValidate() {
            CancelEventArgs e = new CancelEventArgs();
            OnValidating(e);
            return !e.Cancel;
        }
        public void BeginInit() {}
        public void EndInit() { ApplyProperties(); }

        internal void SetProperties(RepositoryItem item) {
            properties.PropertiesChanged -= properties_Changed;
            properties = item;
            properties.Attach(this);
            properties.PropertiesChanged += properties_Changed;
            InplaceEditor = true;
            ApplyProperties();
        }

        protected virtual void OnEditValueChanging(ChangingEventArgs e) {
            if (EditValueChanging != null) EditValueChanging(this, e);
            Properties.RaiseEditValueChanging(this, e);
        }
        protected virtual void OnEditValueChanged(EventArgs e) {
            if (EditValueChanged != null) {
                foreach (EventHandler handler in EditValueChanged.GetInvocationList()) {
                    // Mono's Binding writes the value back to its source on every change, also on the one it
                    // makes itself to show the source's value (Windows Forms does not); that write, made while
                    // the source list is still updating its indexes, breaks them. A bound value is not written back.
                    if (handler.Target is Binding && ShowsBoundValue((Binding)handler.Target)) continue;
                    handler(this, e);
                }
            }
            Properties.RaiseEditValueChanged(this, e);
            OnTextChanged(EventArgs.Empty);
        }
        private bool ShowsBoundValue(Binding binding) {
            BindingManagerBase manager = binding.BindingManagerBase;
            if (manager == null || manager.Position < 0 || manager.Position >= manager.Count) return false;
            object current = manager.Current;
            PropertyDescriptor field = TypeDescriptor.GetProperties(current).Find(binding.BindingMemberInfo.BindingField, true);
            if (field == null) return false;
            object value = field.GetValue(current);
            return Equals(value == DBNull.Value ? null : value, editValue == DBNull.Value ? null : editValue);
        }

        /// <summary>Shows EditValue in the inner control.</summary>
        protected void UpdateInner() {
            if (inner == null) return;
            lockInner++;
            try { ShowValue(editValue); }
            finally { lockInner--; }
            Invalidate();
        }
        protected virtual void ShowValue(object value) { inner.Text = GetDisplayText(value); }
        /// <summary>The text shown for a value: the editor's FormatEditValue handlers, then its Properties'.</summary>
        protected string GetDisplayText(object value) {
            if (FormatEditValue != null) {
                ConvertEditValueEventArgs e = new ConvertEditValueEventArgs(value);
                FormatEditValue(this, e);
                if (e.Handled) return e.Value == null ? "" : e.Value.ToString();
            }
            return Properties.GetDisplayText(value);
        }
        /// <summary>The inner control changed by the user: takes its value as EditValue.</summary>
        protected void InnerChanged(object value) {
            if (lockInner > 0) return;
            if (Properties.ReadOnly) {
                UpdateInner();
                return;
            }
            if (ParseEditValue != null) {
                ConvertEditValueEventArgs e = new ConvertEditValueEventArgs(value);
                ParseEditValue(this, e);
                if (e.Handled) value = e.Value;
            }
            EditValue = Properties.RaiseParseEditValue(this, value);
        }
        protected bool InnerLocked { get { return lockInner > 0; } }

        private void properties_Changed(object sender, EventArgs e) { ApplyProperties(); }
        protected override void Dispose(bool disposing) {
            if (disposing) properties.PropertiesChanged -= properties_Changed;
            base.Dispose(disposing);
        }
        protected virtual void ApplyProperties() {
            if (inner != null) inner.Enabled = Properties.Enabled;
            UpdateInner();
        }

        private void HookInner(Control c) {
            c.KeyDown += delegate(object s, KeyEventArgs e) { OnKeyDown(e); };
            c.KeyUp += delegate(object s, KeyEventArgs e) { OnKeyUp(e); };
            c.KeyPress += delegate(object s, KeyPressEventArgs e) { OnKeyPress(e); };
            c.MouseDown += delegate(object s, MouseEventArgs e) { OnMouseDown(e); };
            c.MouseUp += delegate(object s, MouseEventArgs e) { OnMouseUp(e); };
            c.MouseWheel += delegate(object s, MouseEventArgs e) { OnMouseWheel(e); };
            c.Click += delegate(object s, EventArgs e) { OnClick(e); };
            c.DoubleClick += delegate(object s, EventArgs e) { OnDoubleClick(e); };
            c.GotFocus += delegate(object s, EventArgs e) { base.OnGotFocus(e); };
        }

        /// <summary>The inner control takes the focus; its GotFocus (a click or Tab into it) is the editor's.</summary>
        protected override void OnGotFocus(EventArgs e) {
            if (inner == null || !inner.CanFocus || !inner.Focus()) base.OnGotFocus(e);
        }
        protected override void OnEnter(EventArgs e) { base.OnEnter(e); Properties.RaiseEnter(this, e); }
        protected override void OnLeave(EventArgs e) { base.OnLeave(e); Properties.RaiseLeave(this, e); }
        protected override void OnValidating(CancelEventArgs e) { base.OnValidating(e); Properties.RaiseValidating(this, e); }
        protected override void OnKeyDown(KeyEventArgs e) { base.OnKeyDown(e); Properties.RaiseKeyDown(this, e); }
        protected override void OnKeyUp(KeyEventArgs e) { base.OnKeyUp(e); Properties.RaiseKeyUp(this, e); }
        protected override void OnKeyPress(KeyPressEventArgs e) { base.OnKeyPress(e); Properties.RaiseKeyPress(this, e); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); Properties.RaiseMouseDown(this, e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); Properties.RaiseMouseUp(this, e); }
        protected override void OnMouseWheel(MouseEventArgs e) { base.OnMouseWheel(e); Properties.RaiseMouseWheel(this, e); }
        protected override void OnClick(EventArgs e) { base.OnClick(e); Properties.RaiseClick(this, e); }
        protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); Properties.RaiseDoubleClick(this, e); }
    }

    /// <summary>
    /// A one-line text box. EditValue is what was set, or the typed string.
    /// </summary>
    public class TextEdit : BaseEdit {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemTextEdit(); }
        protected override Control CreateInnerControl() {
            TextBox box = new TextBox();
            box.TextChanged += delegate { InnerChanged(box.Text); };
            return box;
        }
        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }
        protected TextBox TextBox { get { return inner as TextBox; } }
        public int SelectionStart {
            get { return TextBox == null ? 0 : TextBox.SelectionStart; }
            set { if (TextBox != null) TextBox.SelectionStart = value; }
        }
        public int SelectionLength {
            get { return TextBox == null ? 0 : TextBox.SelectionLength; }
            set { if (TextBox != null) TextBox.SelectionLength = value; }
        }
        public virtual string SelectedText {
            get { return TextBox == null ? "" : TextBox.SelectedText; }
            set { if (TextBox != null) TextBox.SelectedText = value; }
        }
        public override void SelectAll() { if (TextBox != null) TextBox.SelectAll(); }
        protected override void ShowValue(object value) {
            string text = GetDisplayText(value);
            if (inner.Text != text) inner.Text = text;
        }
        protected override void ApplyProperties() {
            TextBox box = TextBox;
            if (box != null) {
                // DevExpress takes MaxLength 0 as no limit; here 0 gives the TextBox's own default
                // of 32767, so typing stops there, though text set by code is not cut.
                box.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
                box.ReadOnly = Properties.ReadOnly || TextEditorDisabled;
                box.PasswordChar = Properties.PasswordChar;
            }
            base.ApplyProperties();
        }
        protected virtual bool TextEditorDisabled { get { return false; } }
    }

    public class MemoEdit : TextEdit {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMemoEdit(); }
        protected override Control CreateInnerControl() {
            TextBox box = (TextBox)base.CreateInnerControl();
            box.Multiline = true;
            box.AcceptsReturn = true;
            return box;
        }
        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }
        protected override void ApplyProperties() {
            if (TextBox != null) TextBox.ScrollBars = Properties.ScrollBars;
            base.ApplyProperties();
        }
    }

    /// <summary>
    /// A text box with buttons at its right; a click on one raises ButtonClick.
    /// </summary>
    public class ButtonEdit : TextEdit {
        private readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel();

        public event ButtonPressedEventHandler ButtonClick;

        public ButtonEdit() {
            buttonPanel.Dock = DockStyle.Right;
            buttonPanel.AutoSize = true;
            buttonPanel.Margin = Padding.Empty;
            buttonPanel.WrapContents = false;
            Controls.Add(buttonPanel);
            BuildButtons();
        }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemButtonEdit(); }
        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }
        /// <summary>
        /// HideTextEditor acts as DisableTextEditor here: the text box stays shown and only turns
        /// read-only, whereas DevExpress hides the text part and shows only the buttons.
        /// </summary>
        protected override bool TextEditorDisabled { get { return Properties.TextEditStyle != TextEditStyles.Standard; } }
        protected override void ApplyProperties() {
            base.ApplyProperties();
            BuildButtons();
        }
        private void BuildButtons() {
            if (buttonPanel == null || !HasButtonPanel) return;
            buttonPanel.Controls.Clear();
            foreach (EditorButton b in Properties.Buttons) {
                if (!b.Visible) continue;
                EditorButton editorButton = b;
                Button button = new Button();
                // Each kind is shown as a text character on a plain button, not as DevExpress's
                // drawn glyph; kinds not named below, among them Glyph, Ellipsis, OK and the spin
                // kinds, show "..." when they have no caption.
                button.Text = b.Caption.Length > 0 ? b.Caption : ButtonText(b.Kind);
                button.Width = b.Width > 0 ? b.Width : 18;
                button.Margin = Padding.Empty;
                button.Enabled = b.Enabled;
                button.TabStop = false;
                button.Click += delegate { OnButtonClick(new ButtonPressedEventArgs(editorButton)); };
                buttonPanel.Controls.Add(button);
            }
        }
        protected virtual bool HasButtonPanel { get { return true; } }
        private static string ButtonText(ButtonPredefines kind) {
            switch (kind) {
                case ButtonPredefines.Combo: case ButtonPredefines.DropDown: case ButtonPredefines.Down: return "v";
                case ButtonPredefines.Up: return "^";
                case ButtonPredefines.Plus: return "+";
                case ButtonPredefines.Minus: return "-";
                case ButtonPredefines.Close: case ButtonPredefines.Delete: return "x";
                default: return "...";
            }
        }
        protected virtual void OnButtonClick(ButtonPressedEventArgs e) {
            if (ButtonClick != null) ButtonClick(this, e);
            Properties.RaiseButtonClick(this, e);
        }
    }

    /// <summary>
    /// A button editor with a drop-down part: ShowPopup/ClosePopup and the popup events.
    /// </summary>
    public class PopupBaseEdit : ButtonEdit {
        public event CancelEventHandler QueryPopUp;
        public event EventHandler Popup;
        public event CloseUpEventHandler CloseUp;
        public event ClosedEventHandler Closed;

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPopupBase(); }
        public new RepositoryItemPopupBase Properties { get { return (RepositoryItemPopupBase)base.Properties; } }
        public virtual bool IsPopupOpen { get { return false; } }

        public virtual void ShowPopup() {
            if (Properties.ReadOnly || IsPopupOpen) return;
            CancelEventArgs e = new CancelEventArgs();
            if (QueryPopUp != null) QueryPopUp(this, e);
            Properties.RaiseQueryPopUp(this, e);
            if (e.Cancel) return;
            OpenPopup();
            if (Popup != null) Popup(this, EventArgs.Empty);
            Properties.RaisePopup(this, EventArgs.Empty);
        }
        public virtual void ClosePopup() { DoClosePopup(PopupCloseMode.Normal); }
        public virtual void CancelPopup() { DoClosePopup(PopupCloseMode.Cancel); }

        protected virtual void OpenPopup() {}
        protected virtual void HidePopup() {}
        protected virtual object PopupValue { get { return EditValue; } }

        protected void DoClosePopup(PopupCloseMode mode) {
            if (!IsPopupOpen) return;
            HidePopup();
            OnPopupClosed(mode);
        }
        /// <summary>The popup went away: CloseUp may take its value, then Closed.</summary>
        protected void OnPopupClosed(PopupCloseMode mode) {
            CloseUpEventArgs e = new CloseUpEventArgs(PopupValue, mode != PopupCloseMode.Cancel);
            if (CloseUp != null) CloseUp(this, e);
            Properties.RaiseCloseUp(this, e);
            if (e.AcceptValue) EditValue = e.Value;
            ClosedEventArgs ce = new ClosedEventArgs(mode);
            if (Closed != null) Closed(this, ce);
            Properties.RaiseClosed(this, ce);
        }
        protected override void OnButtonClick(ButtonPressedEventArgs e) {
            base.OnButtonClick(e);
            if (IsPopupOpen) ClosePopup();
            else ShowPopup();
        }
    }

    /// <summary>
    /// A combo box: EditValue is the picked item (or the typed text); SelectedIndex/SelectedItem follow it.
    /// </summary>
    public class ComboBoxEdit : PopupBaseEdit {
        private int selectedIndex = -1;
        private ComboBoxItemCollection boundItems;

        public event EventHandler SelectedIndexChanged, SelectedValueChanged;

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemComboBox(); }
        protected override Control CreateInnerControl() {
            ComboBox box = new ComboBox();
            box.DropDownStyle = ComboBoxStyle.DropDown;
            // An item picked in the open list is taken when the list closes (CloseUp first), as DevExpress does.
            box.SelectedIndexChanged += delegate { if (box.SelectedIndex >= 0 && !popupOpen) InnerChanged(box.SelectedItem); };
            box.TextChanged += delegate { if (box.SelectedIndex < 0 && !TextEditorDisabled) InnerChanged(box.Text); };
            box.KeyPress += delegate(object s, KeyPressEventArgs e) { if (TextEditorDisabled || Properties.ReadOnly) e.Handled = true; };
            box.DropDown += delegate { if (!InnerLocked) ShowPopup(); };
            box.DropDownClosed += delegate { if (popupOpen) { popupOpen = false; OnPopupClosed(PopupCloseMode.Normal); } };
            return box;
        }
        private bool popupOpen;
        /// <summary>
        /// No button panel here: the ComboBox's own arrow opens the list, so Properties.Buttons is
        /// not shown, buttons added to it never appear and ButtonClick is never raised, unlike
        /// DevExpress, which shows every visible button of the collection.
        /// </summary>
        protected override bool HasButtonPanel { get { return false; } }
        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }
        private ComboBox Box { get { return (ComboBox)inner; } }

        public int SelectedIndex {
            get { return Properties.Items.IndexOf(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }
        public object SelectedItem {
            get { return EditValue; }
            set { EditValue = value; }
        }
        public override bool IsPopupOpen { get { return popupOpen; } }
        protected override void OpenPopup() {
            popupOpen = true;
            if (!Box.DroppedDown) Box.DroppedDown = true;
        }
        protected override void HidePopup() {
            popupOpen = false;
            if (Box.DroppedDown) Box.DroppedDown = false;
        }
        protected override object PopupValue { get { return Box.SelectedIndex >= 0 ? Box.SelectedItem : EditValue; } }
        public override void ShowPopup() {
            base.ShowPopup();
            if (!popupOpen && Box.DroppedDown) Box.DroppedDown = false;
        }

        protected override void ApplyProperties() {
            if (boundItems != Properties.Items) {
                if (boundItems != null) boundItems.CollectionChanged -= items_Changed;
                boundItems = Properties.Items;
                boundItems.CollectionChanged += items_Changed;
                FillItems();
            }
            base.ApplyProperties();
        }
        private void items_Changed(object sender, EventArgs e) {
            FillItems();
            UpdateInner();
            selectedIndex = SelectedIndex;
        }
        internal override void InitEditValue(object value) {
            base.InitEditValue(value);
            selectedIndex = SelectedIndex;
        }
        private void FillItems() {
            Box.BeginUpdate();
            try {
                Box.Items.Clear();
                foreach (object item in Properties.Items) Box.Items.Add(item);
            }
            finally { Box.EndUpdate(); }
        }
        protected override void ShowValue(object value) {
            int index = Properties.Items.IndexOf(value);
            if (index >= 0 && index < Box.Items.Count) {
                Box.SelectedIndex = index;
            }
            else {
                Box.SelectedIndex = -1;
                Box.Text = GetDisplayText(value);
            }
        }
        protected override void OnEditValueChanged(EventArgs e) {
            base.OnEditValueChanged(e);
            CheckSelectedIndex();
        }
        private void CheckSelectedIndex() {
            int index = SelectedIndex;
            if (index == selectedIndex) return;
            selectedIndex = index;
            if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
            if (SelectedValueChanged != null) SelectedValueChanged(this, EventArgs.Empty);
            Properties.RaiseSelectedIndexChanged(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// A date editor: EditValue is a DateTime, or null when cleared (shown empty).
    /// </summary>
    public class DateEdit : PopupBaseEdit {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemDateEdit(); }
        protected override Control CreateInnerControl() {
            DateTimePicker picker = new DateTimePicker();
            picker.Format = DateTimePickerFormat.Short;
            picker.ValueChanged += delegate { InnerChanged(picker.Value.Date); };
            picker.KeyDown += delegate(object s, KeyEventArgs e) {
                if ((e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back) && Properties.ShowClear && !Properties.ReadOnly) EditValue = null;
            };
            return picker;
        }
        /// <summary>
        /// As in ComboBoxEdit, no buttons are shown: the DateTimePicker's own drop-down stands for
        /// the calendar, and opening or closing it raises no Popup, CloseUp or Closed, unlike
        /// DevExpress.
        /// </summary>
        protected override bool HasButtonPanel { get { return false; } }
        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }
        private DateTimePicker Picker { get { return (DateTimePicker)inner; } }

        public DateTime DateTime {
            get { return EditValue is DateTime ? (DateTime)EditValue : Properties.NullDate is DateTime ? (DateTime)Properties.NullDate : DateTime.MinValue; }
            set { EditValue = value; }
        }
        public override object EditValue {
            get { return base.EditValue; }
            set {
                if (value is DateTime && value.Equals(Properties.NullDate)) value = null;
                else if (value is string) {
                    DateTime parsed;
                    if (DateTime.TryParse((string)value, out parsed)) value = parsed;
                    else value = Properties.DateOnError == DateOnError.Today ? (object)DateTime.Today : Properties.DateOnError == DateOnError.Undo ? base.EditValue : null;
                }
                else if (value is DBNull) value = null;
                base.EditValue = value;
            }
        }
        protected override void ShowValue(object value) {
            if (value is DateTime) {
                DateTime date = (DateTime)value;
                // The picker cannot hold dates outside its MinDate and MaxDate (1753 to 9998 by
                // default), so 1 Jan 1700 is shown as 1 Jan 1753 while EditValue keeps 1700;
                // DevExpress shows any DateTime.
                if (date < Picker.MinDate) date = Picker.MinDate;
                if (date > Picker.MaxDate) date = Picker.MaxDate;
                Picker.Format = DateTimePickerFormat.Short;
                Picker.Value = date;
            }
            else {
                // An empty value shows as a blank picker whatever NullText is, unlike DevExpress,
                // which shows NullText.
                Picker.Format = DateTimePickerFormat.Custom;
                Picker.CustomFormat = " ";
            }
        }
        protected override void ApplyProperties() {
            Picker.Enabled = Properties.Enabled && !Properties.ReadOnly;
            base.ApplyProperties();
            // Set again because base.ApplyProperties sets the inner control's Enabled from
            // Properties.Enabled alone, which would enable a read-only picker; a read-only
            // DateEdit here is greyed and takes no focus, whereas in DevExpress it stays enabled
            // and only refuses changes.
            Picker.Enabled = Properties.Enabled && !Properties.ReadOnly;
        }
    }

    /// <summary>
    /// A number editor: the typed text is read as a decimal; Value is EditValue as a decimal.
    /// </summary>
    public class CalcEdit : PopupBaseEdit {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemCalcEdit(); }
        protected override Control CreateInnerControl() {
            TextBox box = new TextBox();
            box.TextAlign = HorizontalAlignment.Right;
            box.TextChanged += delegate { if (box.Focused) InnerChanged(ParseNumber(box.Text)); };
            box.Leave += delegate { UpdateInner(); };
            return box;
        }
        /// <summary>
        /// No calculator drops down here: OpenPopup stays the empty one of PopupBaseEdit, so
        /// ShowPopup raises QueryPopUp and Popup with nothing shown, unlike DevExpress, which opens
        /// a calculator.
        /// </summary>
        protected override bool HasButtonPanel { get { return false; } }
        public new RepositoryItemCalcEdit Properties { get { return (RepositoryItemCalcEdit)base.Properties; } }

        public decimal Value {
            get { return ToDecimal(EditValue); }
            set { EditValue = value; }
        }
        internal static object ParseNumber(string text) {
            decimal d;
            if (text.Trim().Length == 0) return null;
            if (decimal.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out d)) return d;
            return text;
        }
        internal static decimal ToDecimal(object value) {
            if (value == null || value is DBNull) return 0m;
            try { return Convert.ToDecimal(value, CultureInfo.CurrentCulture); }
            catch (FormatException) { return 0m; }
        }
        protected override void ShowValue(object value) {
            if (inner.Focused) return;
            inner.Text = GetDisplayText(value);
        }
    }

    /// <summary>
    /// A spin editor on a NumericUpDown; MinValue = MaxValue = 0 means no limits.
    /// </summary>
    public class SpinEdit : ButtonEdit {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemSpinEdit(); }
        protected override Control CreateInnerControl() {
            NumericUpDown spin = new NumericUpDown();
            spin.Minimum = decimal.MinValue;
            spin.Maximum = decimal.MaxValue;
            spin.ValueChanged += delegate { InnerChanged(spin.Value); };
            // Mono's NumericUpDown does not take typed text as its Value when left: the text is read here
            spin.Leave += delegate { InnerChanged(CalcEdit.ParseNumber(spin.Text)); };
            // nor does it select its text when entered, as a TextBox does: it is selected here, so typing replaces it
            spin.GotFocus += delegate { spin.Select(0, spin.Text.Length); };
            return spin;
        }
        /// <summary>
        /// The NumericUpDown's own arrows take the place of the spin buttons, so buttons added to
        /// Properties.Buttons are not shown and ButtonClick is never raised, unlike DevExpress,
        /// which shows added buttons.
        /// </summary>
        protected override bool HasButtonPanel { get { return false; } }
        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }
        private NumericUpDown Spin { get { return (NumericUpDown)inner; } }

        public decimal Value {
            get { return CalcEdit.ToDecimal(EditValue); }
            set { EditValue = value; }
        }
        protected override void ShowValue(object value) {
            decimal d = CalcEdit.ToDecimal(value);
            Spin.Value = Math.Max(Spin.Minimum, Math.Min(Spin.Maximum, d));
        }
        protected override void ApplyProperties() {
            bool limited = Properties.MinValue != 0 || Properties.MaxValue != 0;
            Spin.Minimum = limited ? Properties.MinValue : decimal.MinValue;
            Spin.Maximum = limited ? Properties.MaxValue : decimal.MaxValue;
            Spin.Increment = Properties.Increment;
            Spin.ReadOnly = Properties.ReadOnly;
            base.ApplyProperties();
        }
    }

    /// <summary>
    /// A check box. EditValue is ValueChecked/ValueUnchecked (true/false), null is indeterminate. Check
    /// edits of one parent that share a RadioGroupIndex (>= 0) act as radio buttons.
    /// </summary>
    public class CheckEdit : BaseEdit {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemCheckEdit(); }
        protected override Control CreateInnerControl() {
            CheckBox box = new CheckBox();
            box.AutoCheck = false;
            box.Click += delegate { Toggle(); };
            return box;
        }
        public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }
        private CheckBox Box { get { return (CheckBox)inner; } }

        public event EventHandler CheckedChanged, CheckStateChanged;

        public bool Checked {
            get { return CheckState == CheckState.Checked; }
            set { EditValue = value ? Properties.ValueChecked : Properties.ValueUnchecked; }
        }
        public CheckState CheckState {
            get {
                if (Equals(EditValue, Properties.ValueChecked)) return CheckState.Checked;
                if (EditValue == null || EditValue is DBNull) return Properties.NullStyle == StyleIndeterminate.Checked ? CheckState.Checked : Properties.NullStyle == StyleIndeterminate.Unchecked ? CheckState.Unchecked : CheckState.Indeterminate;
                return CheckState.Unchecked;
            }
            set { EditValue = value == CheckState.Indeterminate ? null : value == CheckState.Checked ? Properties.ValueChecked : Properties.ValueUnchecked; }
        }
        public override string Text {
            get { return Properties.Caption; }
            set { Properties.Caption = value; }
        }
        public CheckEdit() {
            EditValue = Properties.ValueUnchecked;
            IsModified = false;
        }
        public override void Reset() {}

        private void Toggle() {
            if (Properties.ReadOnly || !Properties.Enabled) return;
            if (Properties.RadioGroupIndex >= 0 && Checked) return;
            Checked = !Checked;
        }
        protected override void ShowValue(object value) { Box.CheckState = CheckState; }
        protected override void ApplyProperties() {
            Box.Text = Properties.Caption;
            base.ApplyProperties();
        }
        protected override void OnEditValueChanged(EventArgs e) {
            base.OnEditValueChanged(e);
            if (Checked && Properties.RadioGroupIndex >= 0 && Parent != null) {
                foreach (Control c in Parent.Controls) {
                    CheckEdit other = c as CheckEdit;
                    if (other != null && other != this && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex && other.Checked) other.Checked = false;
                }
            }
            if (CheckedChanged != null) CheckedChanged(this, e);
            if (CheckStateChanged != null) CheckStateChanged(this, e);
            Properties.RaiseCheckedChanged(this, e);
        }
    }

    /// <summary>
    /// Radio buttons for Properties.Items; EditValue is the Value of the selected item.
    /// </summary>
    public class RadioGroup : BaseEdit {
        private RadioGroupItemCollection boundItems;

        public event EventHandler SelectedIndexChanged;

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemRadioGroup(); }
        protected override Control CreateInnerControl() { return new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false }; }
        public new RepositoryItemRadioGroup Properties { get { return (RepositoryItemRadioGroup)base.Properties; } }

        public int SelectedIndex {
            get { return Properties.Items.GetItemIndexByValue(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
        }
        protected override void ApplyProperties() {
            if (boundItems != Properties.Items) {
                if (boundItems != null) boundItems.CollectionChanged -= items_Changed;
                boundItems = Properties.Items;
                boundItems.CollectionChanged += items_Changed;
                BuildButtons();
            }
            base.ApplyProperties();
        }
        private void items_Changed(object sender, EventArgs e) { BuildButtons(); UpdateInner(); }
        private void BuildButtons() {
            inner.Controls.Clear();
            for (int i = 0; i < Properties.Items.Count; i++) {
                int index = i;
                RadioButton button = new RadioButton { Text = Properties.Items[i].Description, AutoSize = true, AutoCheck = false };
                button.Click += delegate { if (!Properties.ReadOnly) SelectedIndex = index; };
                inner.Controls.Add(button);
            }
        }
        protected override void ShowValue(object value) {
            int index = SelectedIndex;
            for (int i = 0; i < inner.Controls.Count; i++) ((RadioButton)inner.Controls[i]).Checked = i == index;
        }
        protected override void OnEditValueChanged(EventArgs e) {
            base.OnEditValueChanged(e);
            if (SelectedIndexChanged != null) SelectedIndexChanged(this, e);
            Properties.RaiseSelectedIndexChanged(this, e);
        }
    }

    /// <summary>
    /// Shows an image; EditValue is an Image or the bytes of one.
    /// </summary>
    public class PictureEdit : BaseEdit {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPictureEdit(); }
        protected override Control CreateInnerControl() { return new PictureBox(); }
        public new RepositoryItemPictureEdit Properties { get { return (RepositoryItemPictureEdit)base.Properties; } }

        public Image Image {
            get { return ToImage(EditValue); }
            set { EditValue = value; }
        }
        internal static Image ToImage(object value) {
            if (value is Image) return (Image)value;
            byte[] bytes = value as byte[];
            if (bytes == null || bytes.Length == 0) return null;
            try { return Image.FromStream(new System.IO.MemoryStream(bytes)); }
            catch (ArgumentException) { return null; }
        }
        protected override void ShowValue(object value) { ((PictureBox)inner).Image = ToImage(value); }
        protected override void ApplyProperties() {
            PictureBox box = (PictureBox)inner;
            switch (Properties.SizeMode) {
                case PictureSizeMode.Stretch: box.SizeMode = PictureBoxSizeMode.StretchImage; break;
                // Squeeze becomes Zoom here, so a small image is also enlarged to fill the box; in
                // DevExpress Squeeze only shrinks images larger than the editor and shows smaller
                // ones at their own size.
                case PictureSizeMode.Zoom: case PictureSizeMode.Squeeze: box.SizeMode = PictureBoxSizeMode.Zoom; break;
                default: box.SizeMode = PictureBoxSizeMode.Normal; break;
            }
            base.ApplyProperties();
        }
    }

    /// <summary>
    /// Drops down Properties.PopupControl below the editor; the popup control sets EditValue and closes it.
    /// </summary>
    public class PopupContainerEdit : PopupBaseEdit {
        private ToolStripDropDown dropDown;

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPopupContainerEdit(); }
        public new RepositoryItemPopupContainerEdit Properties { get { return (RepositoryItemPopupContainerEdit)base.Properties; } }
        public override bool IsPopupOpen { get { return dropDown != null && dropDown.Visible; } }

        protected override void OpenPopup() {
            PopupContainerControl popup = Properties.PopupControl;
            if (popup == null) return;
            popup.OwnerEdit = this;
            ToolStripControlHost host = new ToolStripControlHost(popup);
            host.AutoSize = false;
            host.Size = popup.Size;
            dropDown = new ToolStripDropDown();
            dropDown.Padding = Padding.Empty;
            dropDown.Items.Add(host);
            dropDown.Closed += delegate(object s, ToolStripDropDownClosedEventArgs e) {
                ToolStripDropDown closing = dropDown;
                dropDown = null;
                if (closing != null) {
                    closing.Items.Clear();
                    OnPopupClosed(e.CloseReason == ToolStripDropDownCloseReason.ItemClicked || e.CloseReason == ToolStripDropDownCloseReason.CloseCalled ? PopupCloseMode.Normal : PopupCloseMode.Cancel);
                }
            };
            dropDown.Show(this, new Point(0, Height));
        }
        protected override void HidePopup() {
            ToolStripDropDown closing = dropDown;
            dropDown = null;
            if (closing != null) {
                closing.Close(ToolStripDropDownCloseReason.CloseCalled);
                closing.Items.Clear();
            }
        }
    }

    public class PopupContainerControl : Panel {
        public PopupContainerEdit OwnerEdit { get; internal set; }
    }

    /// <summary>
    /// A list box; ListBoxControl is a Windows Forms ListBox.
    /// </summary>
    public class ListBoxControl : ListBox, ISupportInitialize {
        /// <summary>
        /// Style and BorderStyle2 are only stored: the list draws as a plain Windows Forms ListBox,
        /// not with DevExpress's skins.
        /// </summary>
        public ViewStyle Style { get; set; } = new ViewStyle();
        public BorderStyles BorderStyle2 { get; set; }
        public void BeginInit() {}
        public void EndInit() {}
    }

    /// <summary>
    /// A list box whose items carry a check box: Items holds CheckedListBoxItems, a click on the box part (or
    /// anywhere with CheckOnClick) toggles one and raises ItemCheck.
    /// </summary>
    public class CheckedListBoxControl : ListBoxControl {
        private readonly CheckedListBoxItemCollection items = new CheckedListBoxItemCollection();

        public event DevExpress.XtraEditors.Controls.ItemCheckEventHandler ItemCheck;

        public CheckedListBoxControl() {
            DrawMode = DrawMode.OwnerDrawFixed;
            items.CollectionChanged += delegate {
                base.Items.Clear();
                foreach (CheckedListBoxItem item in items) base.Items.Add(item);
            };
        }
        public new CheckedListBoxItemCollection Items { get { return items; } }
        public bool CheckOnClick { get; set; }

        public ArrayList CheckedItems {
            get {
                ArrayList list = new ArrayList();
                foreach (CheckedListBoxItem item in items) if (item.CheckState == CheckState.Checked) list.Add(item.Value);
                return list;
            }
        }
        public ArrayList CheckedIndices {
            get {
                ArrayList list = new ArrayList();
                for (int i = 0; i < items.Count; i++) if (items[i].CheckState == CheckState.Checked) list.Add(i);
                return list;
            }
        }
        public bool GetItemChecked(int index) { return items[index].CheckState == CheckState.Checked; }
        public CheckState GetItemCheckState(int index) { return items[index].CheckState; }
        public void SetItemChecked(int index, bool value) { SetItemCheckState(index, value ? CheckState.Checked : CheckState.Unchecked); }
        public void SetItemCheckState(int index, CheckState state) {
            if (items[index].CheckState == state) return;
            items[index].CheckState = state;
            Invalidate();
            if (ItemCheck != null) ItemCheck(this, new DevExpress.XtraEditors.Controls.ItemCheckEventArgs(index, state));
        }

        protected override void OnMouseDown(MouseEventArgs e) {
            base.OnMouseDown(e);
            int index = IndexFromPoint(e.Location);
            if (index >= 0 && (CheckOnClick || e.X < ItemHeight)) SetItemChecked(index, !GetItemChecked(index));
        }
        protected override void OnKeyPress(KeyPressEventArgs e) {
            base.OnKeyPress(e);
            if (e.KeyChar == ' ' && SelectedIndex >= 0) SetItemChecked(SelectedIndex, !GetItemChecked(SelectedIndex));
        }
        protected override void OnDrawItem(DrawItemEventArgs e) {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < items.Count) {
                int box = Math.Min(e.Bounds.Height - 2, 13);
                Rectangle r = new Rectangle(e.Bounds.X + 1, e.Bounds.Y + (e.Bounds.Height - box) / 2, box, box);
                ControlPaint.DrawCheckBox(e.Graphics, r, items[e.Index].CheckState == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal);
                TextRenderer.DrawText(e.Graphics, items[e.Index].ToString(), e.Font, new Point(r.Right + 3, e.Bounds.Y), e.ForeColor);
            }
            e.DrawFocusRectangle();
        }
    }

    public class SimpleButton : Button {
        /// <summary>
        /// Style, ButtonStyle and LookAndFeel are only stored: the button draws as a plain Windows
        /// Forms Button, whereas DevExpress paints SimpleButton with its skin or style.
        /// </summary>
        public ViewStyle Style { get; set; } = new ViewStyle();
        public BorderStyles ButtonStyle { get; set; }
        private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();
        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }
    }
}
