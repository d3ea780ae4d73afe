// Stand-in for DevExpress.XtraEditors.Controls: editor enums, buttons, item collections and event arguments.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls {
    public enum ButtonPredefines { Ellipsis, Close, Right, Left, Up, Down, OK, Plus, Minus, Undo, Redo, Delete, Glyph, Combo, DropDown, SpinUp, SpinDown, SpinRight, SpinLeft }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum CheckStyles {
        Standard, Radio, UserDefined, Style1, Style2, Style3, Style4, Style5, Style6, Style7, Style8, Style9, Style10,
        Radio01, Radio01O, Radio02, Radio02O, Radio03, Radio03O, Radio04, Radio05, Radio06, Radio07, Radio08, Radio09,
        Radio10, Radio11, Radio12, Radio12U, Radio13, Radio13U, Radio14
    }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum StyleIndeterminate { Unchecked, Checked, Grayed, Inactive }
    public enum DateOnError { Null, Today, Undo, ReturnValue }
    public enum PopupBorderStyles { Default, Simple, Flat, Style3D, NoBorder }
    public enum ShowDropDown { SingleClick, DoubleClick, Never }
    public enum PopupCloseMode { Normal, Cancel, Immediate, ButtonClick, CloseUpKey }
    public enum PictureSizeMode { Clip, Stretch, Zoom, Squeeze }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);
    public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);
    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);
    public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);
    public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ChangingEventArgs : CancelEventArgs {
        private readonly object oldValue;
        private object newValue;

        public ChangingEventArgs(object oldValue, object newValue) {
            this.oldValue = oldValue;
            this.newValue = newValue;
        }
        public object OldValue { get { return oldValue; } }
        public object NewValue { get { return newValue; } set { newValue = value; } }
    }

    public class ItemCheckEventArgs : EventArgs {
        private readonly int index;
        private readonly CheckState state;

        public ItemCheckEventArgs(int index, CheckState state) {
            this.index = index;
            this.state = state;
        }
        public int Index { get { return index; } }
        public CheckState State { get { return state; } }
    }

    public class ClosedEventArgs : EventArgs {
        private readonly PopupCloseMode closeMode;

        public ClosedEventArgs(PopupCloseMode closeMode) { this.closeMode = closeMode; }
        public PopupCloseMode CloseMode { get { return closeMode; } }
    }

    public class CloseUpEventArgs : EventArgs {
        private object value;
        private bool acceptValue;

        public CloseUpEventArgs(object value, bool acceptValue) {
            this.value = value;
            this.acceptValue = acceptValue;
        }
        public object Value { get { return value; } set { this.value = value; } }
        public bool AcceptValue { get { return acceptValue; } set { acceptValue = value; } }
    }

    public class ConvertEditValueEventArgs : EventArgs {
        private object value;
        private bool handled;

        public ConvertEditValueEventArgs(object value) { this.value = value; }
        public object Value { get { return value; } set { this.value = value; } }
        public bool Handled { get { return handled; } set { handled = value; } }
    }

    public class ButtonPressedEventArgs : EventArgs {
        private readonly EditorButton button;

        public ButtonPressedEventArgs(EditorButton button) { this.button = button; }
        public EditorButton Button { get { return button; } }
    }

    /// <summary>
    /// A button at the right of a button editor.
    /// </summary>
    public class EditorButton {
        private ButtonPredefines kind = ButtonPredefines.Ellipsis;
        private string caption = "";
        private int width = -1;
        private bool enabled = true, visible = true;
        private object tag;

        public EditorButton() {}
        public EditorButton(ButtonPredefines kind) { this.kind = kind; }
        /// <summary>
        /// isLeft, imageAlignment, image and style are ignored in this stub, so every button sits
        /// at the right and shows only text; DevExpress keeps them, and a button made with isLeft
        /// true sits at the left of the editor.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, HorzAlignment imageAlignment, System.Drawing.Image image, ViewStyle style) {
            this.kind = kind;
            this.caption = caption;
            this.width = width;
            this.enabled = enabled;
            this.visible = visible;
        }

        public ButtonPredefines Kind { get { return kind; } set { kind = value; } }
        public string Caption { get { return caption; } set { caption = value; } }
        public int Width { get { return width; } set { width = value; } }
        public bool Enabled { get { return enabled; } set { enabled = value; } }
        public bool Visible { get { return visible; } set { visible = value; } }
        public object Tag { get { return tag; } set { tag = value; } }
    }

    public class EditorButtonCollection : CollectionBase {
        public EditorButton this[int index] { get { return (EditorButton)List[index]; } }
        /// <summary>
        /// Adding a button here raises no change event, so an editor already built shows it only
        /// when its settings are applied again (EndInit or a setting that raises
        /// PropertiesChanged); in DevExpress the editor shows the new button at once.
        /// </summary>
        public int Add(EditorButton button) { return List.Add(button); }
        public void AddRange(EditorButton[] buttons) { foreach (EditorButton b in buttons) List.Add(b); }
    }

    /// <summary>
    /// The items of a combo box; tells its owner editors when it changes.
    /// </summary>
    public class ComboBoxItemCollection : CollectionBase {
        public event EventHandler CollectionChanged;

        public object this[int index] { get { return List[index]; } set { List[index] = value; } }
        public int Add(object item) { return List.Add(item); }
        public void AddRange(object[] items) { InnerList.AddRange(items); OnChanged(); }
        public void Insert(int index, object item) { List.Insert(index, item); }
        public void Remove(object item) { List.Remove(item); }
        public int IndexOf(object item) { return List.IndexOf(item); }
        public bool Contains(object item) { return List.Contains(item); }
        /// <summary>
        /// Empty in this stub: each Add, Insert or Remove between BeginUpdate and EndUpdate still
        /// raises CollectionChanged at once, and EndUpdate raises it once more; in DevExpress the
        /// notices wait until EndUpdate.
        /// </summary>
        public void BeginUpdate() {}
        public void EndUpdate() { OnChanged(); }
        protected override void OnClearComplete() { OnChanged(); }
        protected override void OnInsertComplete(int index, object value) { OnChanged(); }
        protected override void OnRemoveComplete(int index, object value) { OnChanged(); }
        protected override void OnSetComplete(int index, object oldValue, object newValue) { OnChanged(); }
        private void OnChanged() { if (CollectionChanged != null) CollectionChanged(this, EventArgs.Empty); }
    }

    public class RadioGroupItem {
        private object value;
        private string description;

        public RadioGroupItem() {}
        public RadioGroupItem(object value, string description) {
            this.value = value;
            this.description = description;
        }
        public object Value { get { return value; } set { this.value = value; } }
        public string Description { get { return description; } set { description = value; } }
        public override string ToString() { return description; }
    }

    public class RadioGroupItemCollection : CollectionBase {
        public event EventHandler CollectionChanged;

        public RadioGroupItem this[int index] { get { return (RadioGroupItem)List[index]; } }
        public int Add(RadioGroupItem item) { return List.Add(item); }
        public void AddRange(RadioGroupItem[] items) { InnerList.AddRange(items); OnChanged(); }
        public int GetItemIndexByValue(object value) {
            for (int i = 0; i < Count; i++) if (Equals(this[i].Value, value)) return i;
            return -1;
        }
        protected override void OnClearComplete() { OnChanged(); }
        protected override void OnInsertComplete(int index, object value) { OnChanged(); }
        protected override void OnRemoveComplete(int index, object value) { OnChanged(); }
        private void OnChanged() { if (CollectionChanged != null) CollectionChanged(this, EventArgs.Empty); }
    }

    public class CheckedListBoxItem {
        private object value;
        private string description;
        private CheckState checkState;

        public CheckedListBoxItem() {}
        public CheckedListBoxItem(object value) : this(value, CheckState.Unchecked) {}
        public CheckedListBoxItem(object value, bool isChecked) : this(value, isChecked ? CheckState.Checked : CheckState.Unchecked) {}
        public CheckedListBoxItem(object value, CheckState checkState) {
            this.value = value;
            this.checkState = checkState;
        }
        public CheckedListBoxItem(object value, string description, CheckState checkState) : this(value, checkState) {
            this.description = description;
        }

        public object Value { get { return value; } set { this.value = value; } }
        public string Description { get { return description; } set { description = value; } }
        public CheckState CheckState { get { return checkState; } set { checkState = value; } }
        public override string ToString() { return description ?? (value == null ? "" : value.ToString()); }
    }

    /// <summary>
    /// The items of a checked list box; a box shows the items of its collection.
    /// </summary>
    public class CheckedListBoxItemCollection : CollectionBase {
        public event EventHandler CollectionChanged;

        public CheckedListBoxItem this[int index] { get { return (CheckedListBoxItem)List[index]; } }
        public int Add(CheckedListBoxItem item) { return List.Add(item); }
        public int Add(object value) { return List.Add(value as CheckedListBoxItem ?? new CheckedListBoxItem(value)); }
        public int Add(object value, bool isChecked) { return List.Add(new CheckedListBoxItem(value, isChecked)); }
        public void AddRange(CheckedListBoxItem[] items) { InnerList.AddRange(items); OnChanged(); }
        public int IndexOf(object item) { return List.IndexOf(item); }
        protected override void OnClearComplete() { OnChanged(); }
        protected override void OnInsertComplete(int index, object value) { OnChanged(); }
        protected override void OnRemoveComplete(int index, object value) { OnChanged(); }
        private void OnChanged() { if (CollectionChanged != null) CollectionChanged(this, EventArgs.Empty); }
    }
}
