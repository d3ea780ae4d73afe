// Stand-in for DevExpress.XtraGrid: GridControl shows its MainView (a GridView) in a Windows Forms DataGridView
// in virtual mode. The view's rows, row handles, sorting and selection come from DevExpress.Data's own DevExpress.Data
// DataManager/DataController over the DataSource (DataTable, DataView or list); cells are edited by the
// columns' repository-item editors shown over the cell.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid {
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public class SelectionChangedEventArgs : EventArgs {
        private readonly CollectionChangeAction action;
        private readonly int controllerRow;

        public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow) {
            this.action = action;
            this.controllerRow = controllerRow;
        }
        public CollectionChangeAction Action { get { return action; } }
        public int ControllerRow { get { return controllerRow; } }
    }

    public class GridControl : Control, ISupportInitialize {
        private readonly DataGridView grid;
        private readonly RepositoryItemCollection repositoryItems = new RepositoryItemCollection();
        private readonly StyleCollection styles = new StyleCollection();
        private BaseView mainView;
        private object dataSource;

        public GridControl() {
            grid = new GridDataGridView();
            grid.Dock = DockStyle.Fill;
            grid.MouseDown += delegate(object s, MouseEventArgs e) { OnMouseDown(Translate(e)); };
            grid.MouseUp += delegate(object s, MouseEventArgs e) { OnMouseUp(Translate(e)); };
            grid.MouseMove += delegate(object s, MouseEventArgs e) { OnMouseMove(Translate(e)); };
            grid.Click += delegate(object s, EventArgs e) { OnClick(e); };
            grid.DoubleClick += delegate(object s, EventArgs e) { OnDoubleClick(e); };
            grid.KeyDown += delegate(object s, KeyEventArgs e) { OnKeyDown(e); };
            grid.Paint += delegate(object s, PaintEventArgs e) { OnPaint(e); };
            Controls.Add(grid);
            Size = new Size(400, 200);
        }

        internal DataGridView Grid { get { return grid; } }
        public BaseView MainView {
            get {
                if (mainView == null) MainView = new GridView();
                return mainView;
            }
            set {
                if (mainView == value) return;
                if (mainView != null) mainView.SetGridControl(null);
                mainView = value;
                if (mainView != null) {
                    mainView.SetGridControl(this);
                    mainView.SetDataSource(dataSource);
                }
            }
        }
        public BaseView DefaultView { get { return MainView; } }
        public object DataSource {
            get { return dataSource; }
            set {
                dataSource = value;
                MainView.SetDataSource(value);
            }
        }
        public RepositoryItemCollection RepositoryItems { get { return repositoryItems; } }
        public StyleCollection Styles { get { return styles; } }
        public bool IsFocused { get { return ContainsFocus; } }
        /// <summary>
        /// Stored only; neither GridControl.BorderStyle nor BaseView.BorderStyle is read, so the
        /// border never changes in this stub, unlike DevExpress, where these set the control's and
        /// view's border.
        /// </summary>
        public BorderStyles BorderStyle { get; set; }

        public void BeginInit() {}
        public void EndInit() {}
        public new bool Focus() { return grid.Focus(); }
        public void RefreshDataSource() { if (mainView != null) mainView.RefreshData(); }

        private MouseEventArgs Translate(MouseEventArgs e) { return new MouseEventArgs(e.Button, e.Clicks, e.X + grid.Left, e.Y + grid.Top, e.Delta); }
        protected override void OnPaint(PaintEventArgs e) { base.OnPaint(e); }
    }

    /// <summary>A DataGridView that lets the view see the keys it handles itself.</summary>
    internal class GridDataGridView : DataGridView {
        internal Func<Keys, bool> ProcessKey;
        internal Action<bool> Rebinding;

        public GridDataGridView() {
            VirtualMode = true;
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            AllowUserToOrderColumns = true;
            RowHeadersWidth = 24;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            BackgroundColor = SystemColors.Window;
            DoubleBuffered = true;
        }
        /// <summary>Mono's grid moves its current cell to the first one when it rebinds; the view puts it back.</summary>
        protected override void OnBindingContextChanged(EventArgs e) {
            if (Rebinding != null) Rebinding(true);
            try { base.OnBindingContextChanged(e); }
            finally { if (Rebinding != null) Rebinding(false); }
        }
        protected override bool ProcessDataGridViewKey(KeyEventArgs e) {
            if (ProcessKey != null && ProcessKey(e.KeyData)) return true;
            return base.ProcessDataGridViewKey(e);
        }
        /// <summary>Return in the view's editor is the editor's key (its KeyDown posts and closes it), not the grid's move down.</summary>
        protected override bool ProcessDialogKey(Keys keyData) {
            return keyData == Keys.Enter && ContainsFocus && !Focused ? false : base.ProcessDialogKey(keyData);
        }
    }
}

namespace DevExpress.XtraGrid.Columns {
    [Flags]
    public enum ColumnOptions {
        None = 0, CanFocused = 1, CanResized = 2, CanMoved = 4, CanSorted = 8, CanGrouped = 16, CanFiltered = 32,
        ReadOnly = 64, NonEditable = 128, ShowInCustomizationForm = 256, FixedWidth = 512, Sorted = 1024, CanFilter = 2048
    }

    public class GridColumn {
        private GridColumnCollection owner;
        private string fieldName = "", caption = "", name = "";
        private int visibleIndex = -1, width = 75, minWidth = 20, imageIndex = -1;
        private ColumnSortOrder sortOrder = ColumnSortOrder.None;
        private ColumnOptions options = ColumnOptions.CanFocused | ColumnOptions.CanResized | ColumnOptions.CanMoved | ColumnOptions.CanSorted | ColumnOptions.CanGrouped | ColumnOptions.CanFiltered | ColumnOptions.ShowInCustomizationForm;
        private RepositoryItem columnEdit;
        private readonly FormatInfo displayFormat = new FormatInfo();

        public GridColumn() {}

        public string FieldName { get { return fieldName; } set { fieldName = value ?? ""; Changed(); } }
        public string Name { get { return name; } set { name = value ?? ""; } }
        public string Caption { get { return caption.Length > 0 ? caption : fieldName; } set { caption = value ?? ""; Changed(); } }
        public int VisibleIndex { get { return visibleIndex; } set { visibleIndex = value < 0 ? -1 : value; Changed(); } }
        public bool Visible { get { return visibleIndex >= 0; } set { if (value != Visible) VisibleIndex = value ? int.MaxValue : -1; } }
        public int Width { get { return width; } set { width = Math.Max(value, 1); if (View != null) View.OnColumnWidthChanged(this); } }
        public int MinWidth { get { return minWidth; } set { minWidth = value; } }
        public ColumnOptions Options { get { return options; } set { options = value; } }
        public RepositoryItem ColumnEdit { get { return columnEdit; } set { columnEdit = value; Changed(); } }
        public FormatInfo DisplayFormat { get { return displayFormat; } }
        public string HeaderStyleName { get; set; }
        public StringAlignment ImageAlignment { get; set; }
        public int ImageIndex { get { return imageIndex; } set { imageIndex = value; if (View != null) View.InvalidateHeaders(); } }
        public object Tag { get; set; }
        public int AbsoluteIndex { get { return owner == null ? -1 : owner.IndexOf(this); } }
        public GridView View { get { return owner == null ? null : owner.View; } }
        public ColumnSortOrder SortOrder {
            get { return sortOrder; }
            set {
                sortOrder = value;
                if (View != null) View.ApplySorting();
            }
        }
        public bool ReadOnly {
            get { return (options & (ColumnOptions.ReadOnly | ColumnOptions.NonEditable)) != 0; }
        }

        /// <summary>Sets Width to fit the caption and the shown cell texts.</summary>
        public void BestFit() { if (View != null) Width = Math.Max(MinWidth, View.CalcBestWidth(this)); }

        /// <summary>The text shown for a value: DisplayFormat of the column, else its editor's.</summary>
        public string GetDisplayText(object value) {
            if (displayFormat.FormatType != FormatType.None && displayFormat.FormatString.Length > 0) return displayFormat.GetDisplayText(value);
            if (columnEdit != null) return columnEdit.GetDisplayText(value);
            return value == null || value is DBNull ? "" : value.ToString();
        }

        internal void SetOwner(GridColumnCollection owner) { this.owner = owner; }
        internal void SetVisibleIndexCore(int index) { visibleIndex = index; }
        internal void SetWidthCore(int value) { width = value; }
        private void Changed() { if (View != null) View.OnColumnsChanged(); }
        public override string ToString() { return Caption; }
    }

    public class GridColumnReadOnlyCollection : ReadOnlyCollectionBase {
        internal GridColumnReadOnlyCollection(ICollection columns) { InnerList.AddRange(columns); }
        public GridColumn this[int index] { get { return (GridColumn)InnerList[index]; } }
    }

    public class GridColumnCollection : CollectionBase {
        private readonly GridView view;

        public GridColumnCollection(GridView view) { this.view = view; }
        public GridView View { get { return view; } }

        public GridColumn this[int index] { get { return (GridColumn)List[index]; } }
        /// <summary>The column bound to the field (or, failing that, so named); null if none.</summary>
        public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName) ?? ColumnByName(fieldName); } }
        public GridColumn ColumnByFieldName(string fieldName) {
            foreach (GridColumn c in List) if (c.FieldName == fieldName) return c;
            return null;
        }
        public GridColumn ColumnByName(string name) {
            foreach (GridColumn c in List) if (c.Name == name) return c;
            return null;
        }
        public int Add(GridColumn column) { return List.Add(column); }
        public GridColumn AddField(string fieldName) {
            GridColumn column = new GridColumn();
            column.FieldName = fieldName;
            Add(column);
            return column;
        }
        public void AddRange(GridColumn[] columns) { foreach (GridColumn c in columns) List.Add(c); }
        public void Remove(GridColumn column) { List.Remove(column); }
        public int IndexOf(GridColumn column) { return List.IndexOf(column); }
        public bool Contains(GridColumn column) { return List.Contains(column); }

        protected override void OnInsertComplete(int index, object value) { ((GridColumn)value).SetOwner(this); view.OnColumnsChanged(); }
        protected override void OnRemoveComplete(int index, object value) { ((GridColumn)value).SetOwner(null); view.OnColumnsChanged(); }
        protected override void OnClear() { foreach (GridColumn c in List) c.SetOwner(null); }
        protected override void OnClearComplete() { view.OnColumnsChanged(); }
    }
}

namespace DevExpress.XtraGrid.Views.Base {
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);
    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);
    public delegate void InvalidValueExceptionEventHandler(object sender, InvalidValueExceptionEventArgs e);

    public enum ExceptionMode { DisplayError, ThrowException, NoAction, Ignore }
    public enum ScrollVisibility { Never, Always, Auto }

    public class CellValueChangedEventArgs : EventArgs {
        private readonly int rowHandle;
        private readonly GridColumn column;
        private readonly object value;

        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) {
            this.rowHandle = rowHandle;
            this.column = column;
            this.value = value;
        }
        public int RowHandle { get { return rowHandle; } }
        public GridColumn Column { get { return column; } }
        public object Value { get { return value; } }
    }

    public class FocusedRowChangedEventArgs : EventArgs {
        private readonly int prevFocusedRowHandle, focusedRowHandle;

        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) {
            this.prevFocusedRowHandle = prevFocusedRowHandle;
            this.focusedRowHandle = focusedRowHandle;
        }
        public int PrevFocusedRowHandle { get { return prevFocusedRowHandle; } }
        public int FocusedRowHandle { get { return focusedRowHandle; } }
    }

    public class FocusedColumnChangedEventArgs : EventArgs {
        private readonly GridColumn prevFocusedColumn, focusedColumn;

        public FocusedColumnChangedEventArgs(GridColumn prevFocusedColumn, GridColumn focusedColumn) {
            this.prevFocusedColumn = prevFocusedColumn;
            this.focusedColumn = focusedColumn;
        }
        public GridColumn PrevFocusedColumn { get { return prevFocusedColumn; } }
        public GridColumn FocusedColumn { get { return focusedColumn; } }
    }

    public class BaseContainerValidateEditorEventArgs : EventArgs {
        private object value;
        private bool valid = true;
        private string errorText = "Invalid value";

        public BaseContainerValidateEditorEventArgs(object value) { this.value = value; }
        public object Value { get { return value; } set { this.value = value; } }
        public bool Valid { get { return valid; } set { valid = value; } }
        public string ErrorText { get { return errorText; } set { errorText = value; } }
    }

    public class InvalidValueExceptionEventArgs : EventArgs {
        private string errorText;
        private readonly Exception exception;
        private ExceptionMode exceptionMode = ExceptionMode.DisplayError;

        public InvalidValueExceptionEventArgs(string errorText, Exception exception) {
            this.errorText = errorText;
            this.exception = exception;
        }
        public string ErrorText { get { return errorText; } set { errorText = value; } }
        public Exception Exception { get { return exception; } }
        public ExceptionMode ExceptionMode { get { return exceptionMode; } set { exceptionMode = value; } }
    }

    /// <summary>
    /// A view of a grid control: its data, focus, selection and the events of these.
    /// </summary>
    public abstract class BaseView : Component, ISupportInitialize {
        private GridControl gridControl;
        private int lockUpdate, lockInit;

        public event KeyEventHandler KeyDown;
        public event MouseEventHandler MouseDown, MouseUp;
        public event EventHandler GotFocus, LostFocus, Click, DoubleClick;

        public GridControl GridControl {
            get { return gridControl; }
            set { if (value != null) value.MainView = this; else SetGridControl(null); }
        }
        public string Name { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public bool IsFocusedView { get { return gridControl != null && gridControl.IsFocused; } }
        public bool IsLoading { get { return lockInit > 0; } }
        protected bool IsLockUpdate { get { return lockUpdate > 0 || lockInit > 0; } }

        public virtual void BeginUpdate() { lockUpdate++; }
        public virtual void EndUpdate() {
            if (lockUpdate > 0) lockUpdate--;
            if (lockUpdate == 0) LayoutChanged();
        }
        public void BeginInit() { lockInit++; }
        public void EndInit() {
            if (lockInit > 0) lockInit--;
            if (lockInit == 0) LayoutChanged();
        }
        public virtual void LayoutChanged() {}
        public virtual void RefreshData() {}
        public void Invalidate() { if (gridControl != null) gridControl.Grid.Invalidate(); }

        internal virtual void SetGridControl(GridControl control) {
            if (gridControl != null) UnhookGrid(gridControl.Grid);
            gridControl = control;
            if (gridControl != null) HookGrid(gridControl.Grid);
        }
        internal abstract void SetDataSource(object dataSource);
        protected virtual void HookGrid(DataGridView grid) {
            GridControl control = gridControl;
            grid.KeyDown += grid_KeyDown;
            control.MouseDown += control_MouseDown;
            control.MouseUp += control_MouseUp;
            control.Click += control_Click;
            control.DoubleClick += control_DoubleClick;
            grid.GotFocus += grid_GotFocus;
            grid.LostFocus += grid_LostFocus;
        }
        protected virtual void UnhookGrid(DataGridView grid) {
            GridControl control = (GridControl)grid.Parent;
            grid.KeyDown -= grid_KeyDown;
            control.MouseDown -= control_MouseDown;
            control.MouseUp -= control_MouseUp;
            control.Click -= control_Click;
            control.DoubleClick -= control_DoubleClick;
            grid.GotFocus -= grid_GotFocus;
            grid.LostFocus -= grid_LostFocus;
        }
        private void grid_KeyDown(object sender, KeyEventArgs e) { if (KeyDown != null) KeyDown(this, e); }
        private void control_MouseDown(object sender, MouseEventArgs e) { if (MouseDown != null) MouseDown(this, e); }
        private void control_MouseUp(object sender, MouseEventArgs e) { if (MouseUp != null) MouseUp(this, e); }
        private void control_Click(object sender, EventArgs e) { if (Click != null) Click(this, e); }
        private void control_DoubleClick(object sender, EventArgs e) { if (DoubleClick != null) DoubleClick(this, e); }
        private void grid_GotFocus(object sender, EventArgs e) { if (GotFocus != null) GotFocus(this, e); }
        private void grid_LostFocus(object sender, EventArgs e) { if (LostFocus != null) LostFocus(this, e); }
    }
}

namespace DevExpress.XtraGrid.Views.Grid {
    [Flags]
    public enum ScrollStyleFlags { None = 0, LiveVertScroll = 1, LiveHorzScroll = 2 }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs {
        private readonly int rowHandle;
        private readonly GridColumn column;
        private readonly Graphics graphics;
        private readonly Rectangle bounds;
        private readonly ViewStyle style;
        private string displayText;

        public RowCellCustomDrawEventArgs(Graphics graphics, Rectangle bounds, ViewStyle style, int rowHandle, GridColumn column, string displayText) {
            this.graphics = graphics;
            this.bounds = bounds;
            this.style = style;
            this.rowHandle = rowHandle;
            this.column = column;
            this.displayText = displayText;
        }
        public int RowHandle { get { return rowHandle; } }
        public GridColumn Column { get { return column; } }
        public Graphics Graphics { get { return graphics; } }
        public Rectangle Bounds { get { return bounds; } }
        public CellStyle Style { get { return new CellStyle(style); } }
        public string DisplayText { get { return displayText; } set { displayText = value; } }
        public bool Handled { get; set; }
    }

    /// <summary>The style of a cell being drawn; DrawString draws text in it.</summary>
    public class CellStyle {
        private readonly ViewStyle style;

        internal CellStyle(ViewStyle style) { this.style = style; }
        public void DrawString(Graphics graphics, string text, Rectangle bounds) {
            Font font = style != null && style.Font != null ? style.Font : Control.DefaultFont;
            Color color = style != null && !style.ForeColor.IsEmpty ? style.ForeColor : SystemColors.ControlText;
            TextRenderer.DrawText(graphics, text, font, bounds, color, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.Left);
        }
    }

    /// <summary>
    /// Only ShowIndicator and ColumnAutoWidth reach the grid (in BuildGrid); the other flags are
    /// stored and never read, so no group panel, filter panel, footer or new-item row is shown and
    /// grid lines stay as they are, unlike DevExpress, where these flags show or hide those parts.
    /// </summary>
    public class GridViewOptionsView {
        public bool ColumnAutoWidth { get; set; }
        public bool ShowFilterPanel { get; set; }
        public bool ShowGroupPanel { get; set; }
        public bool ShowIndicator { get; set; }
        public bool ShowHorzLines { get; set; }
        public bool ShowVertLines { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowNewItemRow { get; set; }
        public bool RowAutoHeight { get; set; }
    }

    public class GridViewStyles {
        private readonly ViewStyle row = new ViewStyle("Row"), focusedRow = new ViewStyle("FocusedRow");

        public ViewStyle Row { get { return row; } }
        public ViewStyle FocusedRow { get { return focusedRow; } }
    }

    /// <summary>
    /// Editable and AutoSelectAllInEditor are used; AllowIncrementalSearch is stored and never
    /// read, so typing on a cell opens its editor (grid_KeyPress) instead of searching the column,
    /// unlike DevExpress's incremental search.
    /// </summary>
    public class GridViewOptionsBehavior {
        public bool Editable { get; set; }
        public bool AutoSelectAllInEditor { get; set; }
        public bool AllowIncrementalSearch { get; set; }
    }

    /// <summary>
    /// EnableAppearanceFocusedCell is stored and never read: the focused cell is drawn like the
    /// rest of its selected row.
    /// </summary>
    public class GridViewOptionsSelection {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; }
    }

    /// <summary>
    /// Only AllowSort (header clicks) and AllowColumnMoving are applied; AllowGroup, AllowFilter
    /// and AllowColumnResizing are stored and never read, so there is no grouping or filtering and
    /// resizing follows each column's CanResized option alone, unlike DevExpress, where these
    /// switches govern those actions.
    /// </summary>
    public class GridViewOptionsCustomization {
        public bool AllowGroup { get; set; }
        public bool AllowSort { get; set; }
        public bool AllowFilter { get; set; }
        public bool AllowColumnMoving { get; set; }
        public bool AllowColumnResizing { get; set; }
    }

    /// <summary>
    /// Stored and never read: no column, group panel or footer menu is ever shown, unlike
    /// DevExpress, which shows its header context menu when EnableColumnMenu is set.
    /// </summary>
    public class GridViewOptionsMenu {
        public bool EnableColumnMenu { get; set; }
        public bool EnableGroupPanelMenu { get; set; }
        public bool EnableFooterMenu { get; set; }
    }

    /// <summary>
    /// Both flags are stored and never read: Enter opens the focused cell's editor (ProcessGridKey)
    /// or posts and closes the open one (editor_KeyDown), and focus does not move to the next
    /// column or row, unlike DevExpress, where EnterMoveNextColumn moves focus on Enter.
    /// </summary>
    public class GridViewOptionsNavigation {
        public bool EnterMoveNextColumn { get; set; }
        public bool AutoMoveRowFocus { get; set; }
    }

    public class ScrollBarInfo {
        private readonly Func<int> width;

        internal ScrollBarInfo(Func<int> width) { this.width = width; }
        public int Width { get { return width(); } }
    }

    public class GridScrollInfo {
        private readonly ScrollBarInfo vScroll, hScroll;

        internal GridScrollInfo(ScrollBarInfo vScroll, ScrollBarInfo hScroll) {
            this.vScroll = vScroll;
            this.hScroll = hScroll;
        }
        public ScrollBarInfo VScroll { get { return vScroll; } }
        public ScrollBarInfo HScroll { get { return hScroll; } }
    }

    /// <summary>
    /// The grid view: rows of the data source by row handle (the DataController's), the columns shown,
    /// the focused row and column, the selected rows, in-place editing and sorting.
    /// </summary>
    public class GridView : BaseView {
        public const int InvalidRowHandle = CustomDataController.InvalidRowHandle;

        private readonly GridColumnCollection columns;
        private readonly DataManager dataManager = new DataManager();
        private readonly GridViewOptionsView optionsView = new GridViewOptionsView { ShowIndicator = true, ShowHorzLines = true, ShowVertLines = true, ShowGroupPanel = true };
        private readonly GridViewOptionsBehavior optionsBehavior = new GridViewOptionsBehavior { Editable = true };
        private readonly GridViewOptionsSelection optionsSelection = new GridViewOptionsSelection();
        private readonly GridViewOptionsCustomization optionsCustomization = new GridViewOptionsCustomization { AllowGroup = true, AllowSort = true, AllowFilter = true, AllowColumnMoving = true, AllowColumnResizing = true };
        private readonly GridViewOptionsMenu optionsMenu = new GridViewOptionsMenu();
        private readonly GridViewOptionsNavigation optionsNavigation = new GridViewOptionsNavigation { EnterMoveNextColumn = true };
        private readonly GridViewStyles viewStyles = new GridViewStyles();
        private int focusedRowHandle = InvalidRowHandle;
        private GridColumn focusedColumn;
        private BaseEdit activeEditor;
        private GridColumn editingColumn;
        private int editingRowHandle = InvalidRowHandle;
        private int lockGrid;
        private bool cellWasFocused, posting;

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event CellValueChangedEventHandler CellValueChanged, CellValueChanging;
        public event SelectionChangedEventHandler SelectionChanged;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event InvalidValueExceptionEventHandler InvalidValueException;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event EventHandler ShownEditor, HiddenEditor;

        public GridView() {
            columns = new GridColumnCollection(this);
            dataManager.DataSourceChanged += delegate { OnDataChanged(true); };
            dataManager.Reset += delegate { OnDataChanged(false); };
            dataManager.VisibleListChanged += delegate { OnDataChanged(false); };
            dataManager.ListChanged += delegate { OnDataChanged(false); };
        }
        public GridView(GridControl gridControl) : this() { gridControl.MainView = this; }

        #region Properties
        public GridColumnCollection Columns { get { return columns; } }
        public GridViewOptionsView OptionsView { get { return optionsView; } }
        public GridViewOptionsBehavior OptionsBehavior { get { return optionsBehavior; } }
        public GridViewOptionsSelection OptionsSelection { get { return optionsSelection; } }
        public GridViewOptionsCustomization OptionsCustomization { get { return optionsCustomization; } }
        public GridViewOptionsMenu OptionsMenu { get { return optionsMenu; } }
        public GridViewOptionsNavigation OptionsNavigation { get { return optionsNavigation; } }
        public ScrollStyleFlags ScrollStyle { get; set; }
        public ScrollVisibility HorzScrollVisibility { get; set; }
        public ScrollVisibility VertScrollVisibility { get; set; }
        public ImageList Images { get; set; }
        public string VertScrollTipFieldName { get; set; }
        public GridViewStyles ViewStylesInfo { get { return viewStyles; } }
        public object DataSource { get { return dataManager.DataSource; } }
        public CustomDataController DataController { get { return dataManager.DataController; } }
        public int RowCount { get { return IsReady ? DataController.VisibleRowCount : 0; } }
        public int DataRowCount { get { return IsReady ? DataController.RealDataRowCount : 0; } }
        public int SelectedRowsCount { get { return dataManager.SelectedRowsCount; } }
        public BaseEdit ActiveEditor { get { return activeEditor; } }
        public bool IsEditing { get { return activeEditor != null; } }
        public Rectangle ViewRect { get { return GridControl == null ? Rectangle.Empty : GridControl.ClientRectangle; } }
        public GridScrollInfo ScrollInfo {
            get {
                return new GridScrollInfo(
                    new ScrollBarInfo(() => GridControl != null && GridControl.Grid.DisplayedRowCount(false) < RowCount ? SystemInformation.VerticalScrollBarWidth : 0),
                    new ScrollBarInfo(() => SystemInformation.HorizontalScrollBarHeight));
            }
        }
        public GridColumnReadOnlyCollection VisibleColumns {
            get {
                ArrayList list = new ArrayList();
                foreach (GridColumn c in columns) if (c.VisibleIndex >= 0) list.Add(c);
                list.Sort(new VisibleIndexComparer());
                return new GridColumnReadOnlyCollection(list);
            }
        }
        private bool IsReady { get { return DataController != null && DataController.IsReady; } }
        #endregion

        #region Focus
        public int FocusedRowHandle {
            get { return focusedRowHandle; }
            set {
                if (!IsValidRowHandle(value)) value = RowCount > 0 ? DataController.GetVisibleRowHandle(0) : InvalidRowHandle;
                if (value == focusedRowHandle) return;
                CloseEditor();
                int prev = focusedRowHandle;
                focusedRowHandle = value;
                if (IsReady && value >= 0) dataManager.InternalSetCurrentRow(value);
                SyncCurrentCell();
                if (FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs(prev, value));
            }
        }
        public GridColumn FocusedColumn {
            get { return focusedColumn; }
            set {
                if (value == focusedColumn) return;
                CloseEditor();
                GridColumn prev = focusedColumn;
                focusedColumn = value;
                SyncCurrentCell();
                if (FocusedColumnChanged != null) FocusedColumnChanged(this, new FocusedColumnChangedEventArgs(prev, value));
            }
        }
        public object FocusedValue { get { return GetRowCellValue(FocusedRowHandle, FocusedColumn); } }
        public bool IsValidRowHandle(int rowHandle) { return IsReady && DataController.IsValidRowHandle(rowHandle); }
        public int GetVisibleRowHandle(int visibleIndex) { return IsReady ? DataController.GetVisibleRowHandle(visibleIndex) : InvalidRowHandle; }
        public int GetVisibleIndex(int rowHandle) { return IsReady ? DataController.RowHandle2VisibleIndex(rowHandle) : -1; }
        public int GetDataSourceRowIndex(int rowHandle) { return IsReady ? DataController.DataAdapter.GetRowHandle(rowHandle) : -1; }
        /// <summary>
        /// The invalidate argument is ignored, and a shown row is always scrolled to the top of the
        /// grid, even when it is already in view; DevExpress scrolls only when the row is out of
        /// view.
        /// </summary>
        public void MakeRowVisible(int rowHandle, bool invalidate) {
            int index = GetVisibleIndex(rowHandle);
            if (GridControl != null && index >= 0 && index < GridControl.Grid.RowCount) GridControl.Grid.FirstDisplayedScrollingRowIndex = index;
        }
        public void MoveFirst() { FocusedRowHandle = GetVisibleRowHandle(0); }
        public void MoveLast() { FocusedRowHandle = GetVisibleRowHandle(RowCount - 1); }
        public void MoveNext() { FocusedRowHandle = GetVisibleRowHandle(Math.Min(GetVisibleIndex(FocusedRowHandle) + 1, RowCount - 1)); }
        public void MovePrev() { FocusedRowHandle = GetVisibleRowHandle(Math.Max(GetVisibleIndex(FocusedRowHandle) - 1, 0)); }
        protected void RaiseFocusedColumnChanged(GridColumn prevFocused, GridColumn focused) {
            if (FocusedColumnChanged != null) FocusedColumnChanged(this, new FocusedColumnChangedEventArgs(prevFocused, focused));
        }
        protected void RaiseCellValueChanged(CellValueChangedEventArgs e) {
            if (CellValueChanged != null) CellValueChanged(this, e);
        }
        #endregion

        #region Selection
        public void SelectRow(int rowHandle) {
            if (!IsValidRowHandle(rowHandle) || dataManager.IsRowSelected(rowHandle)) return;
            if (!optionsSelection.MultiSelect) ClearSelectionCore();
            dataManager.AddSelected(rowHandle);
            ShowSelection();
            RaiseSelectionChanged(CollectionChangeAction.Add, rowHandle);
        }
        public void UnselectRow(int rowHandle) {
            if (!dataManager.IsRowSelected(rowHandle)) return;
            dataManager.RemoveSelected(rowHandle);
            ShowSelection();
            RaiseSelectionChanged(CollectionChangeAction.Remove, rowHandle);
        }
        public bool IsRowSelected(int rowHandle) { return dataManager.IsRowSelected(rowHandle); }
        /// <summary>The selected row handles, or null when none is selected.</summary>
        public int[] GetSelectedRows() {
            int[] rows = dataManager.GetSelectedRows();
            if (rows != null) Array.Sort(rows);
            return rows;
        }
        public void ClearSelection() {
            if (SelectedRowsCount == 0) return;
            ClearSelectionCore();
            ShowSelection();
            RaiseSelectionChanged(CollectionChangeAction.Refresh, InvalidRowHandle);
        }
        public void SelectAll() {
            if (!IsReady) return;
            dataManager.SelectAll();
            ShowSelection();
            RaiseSelectionChanged(CollectionChangeAction.Refresh, InvalidRowHandle);
        }
        private void ClearSelectionCore() {
            int[] rows = dataManager.GetSelectedRows();
            if (rows != null) foreach (int row in rows) dataManager.RemoveSelected(row);
        }
        private void RaiseSelectionChanged(CollectionChangeAction action, int row) {
            if (SelectionChanged != null) SelectionChanged(this, new SelectionChangedEventArgs(action, row));
        }
        #endregion

        #region Values
        public object GetRow(int rowHandle) { return IsReady && rowHandle >= 0 ? DataController.GetRow(rowHandle) : null; }
        public DataRow GetDataRow(int rowHandle) {
            DataRowView view = GetRow(rowHandle) as DataRowView;
            return view == null ? null : view.Row;
        }
        public object GetRowCellValue(int rowHandle, GridColumn column) {
            if (column == null) return null;
            return GetRowCellValue(rowHandle, column.FieldName);
        }
        public object GetRowCellValue(int rowHandle, string fieldName) {
            int columnHandle = ColumnHandle(fieldName);
            if (columnHandle < 0 || !IsValidRowHandle(rowHandle)) return null;
            return DataController.GetRowValue(rowHandle, columnHandle);
        }
        public string GetRowCellDisplayText(int rowHandle, GridColumn column) {
            return column == null ? "" : column.GetDisplayText(GetRowCellValue(rowHandle, column));
        }
        public void SetRowCellValue(int rowHandle, GridColumn column, object value) {
            if (column == null) return;
            int columnHandle = ColumnHandle(column.FieldName);
            if (columnHandle < 0 || !IsValidRowHandle(rowHandle)) return;
            if (CellValueChanging != null) CellValueChanging(this, new CellValueChangedEventArgs(rowHandle, column, value));
            DataController.SetRowValue(rowHandle, columnHandle, ConvertValue(value, DataController.Columns[columnHandle].Type));
            InvalidateRows();
            RaiseCellValueChanged(new CellValueChangedEventArgs(rowHandle, column, GetRowCellValue(rowHandle, column)));
        }
        public void SetRowCellValue(int rowHandle, string fieldName, object value) { SetRowCellValue(rowHandle, columns[fieldName], value); }
        public void DeleteRow(int rowHandle) { if (IsValidRowHandle(rowHandle)) DataController.DeleteRow(rowHandle); }
        /// <summary>Posts the open editor and ends the edit of the focused row.</summary>
        public bool UpdateCurrentRow() {
            if (!CloseEditor()) return false;
            DataRowView row = GetRow(FocusedRowHandle) as DataRowView;
            if (row != null && row.IsEdit) row.EndEdit();
            return true;
        }
        public void UpdateSummary() { if (IsReady) DataController.CalcTotalSummary(); }
        public override void RefreshData() { OnDataChanged(false); }
        /// <summary>
        /// The handle and flag are ignored in this stub; the whole grid is repainted instead of
        /// just the given row, which DevExpress refreshes on its own.
        /// </summary>
        public void RefreshRow(int rowHandle) { InvalidateRows(); }
        public void RefreshRows(bool all) { InvalidateRows(); }
        public void ClearSorting() {
            foreach (GridColumn c in columns) c.SortOrder = ColumnSortOrder.None;
        }

        private int ColumnHandle(string fieldName) { return IsReady ? DataController.Columns.GetColumnHandle(fieldName) : -1; }
        private static object ConvertValue(object value, Type type) {
            if (value == null || value is DBNull || type == null || type == typeof(object) || type.IsInstanceOfType(value)) return value;
            if (value is string && ((string)value).Length == 0 && type != typeof(string)) return null;
            if (type == typeof(string)) return value.ToString();  // as a DataTable's text column takes any value
            return Convert.ChangeType(value, Nullable.GetUnderlyingType(type) ?? type, System.Globalization.CultureInfo.CurrentCulture);
        }
        #endregion

        #region Editing
        /// <summary>Opens the editor of the focused cell over it, holding the cell's value.</summary>
        public void ShowEditor() {
            if (activeEditor != null || GridControl == null || !optionsBehavior.Editable) return;
            GridColumn column = focusedColumn;
            int rowHandle = focusedRowHandle;
            if (column == null || column.ReadOnly || !IsValidRowHandle(rowHandle)) return;
            int columnHandle = ColumnHandle(column.FieldName);
            if (columnHandle < 0 || DataController.Columns[columnHandle].ReadOnly) return;
            DataGridView grid = GridControl.Grid;
            int gridColumn = GridColumnIndex(column), gridRow = GetVisibleIndex(rowHandle);
            if (gridColumn < 0 || gridRow < 0) return;
            // A column with no ColumnEdit always gets a text editor in this stub, whatever the
            // field's type; DevExpress picks a default editor from the column's data type, such as
            // a check editor for a Boolean field.
            RepositoryItem item = column.ColumnEdit ?? new RepositoryItemTextEdit();
            BaseEdit editor = item.CreateEditor();
            editor.InitEditValue(GetRowCellValue(rowHandle, column));
            editor.Bounds = grid.GetCellDisplayRectangle(gridColumn, gridRow, false);
            editor.KeyDown += editor_KeyDown;
            editor.Leave += editor_Leave;
            activeEditor = editor;
            editingColumn = column;
            editingRowHandle = rowHandle;
            OnRebinding(true);
            try { grid.Controls.Add(editor); }
            finally { OnRebinding(false); }
            editor.Focus();
            if (optionsBehavior.AutoSelectAllInEditor) editor.SelectAll();
            if (ShownEditor != null) ShownEditor(this, EventArgs.Empty);
        }
        /// <summary>Posts the editor's value to the cell and closes it; false when the value was refused. A call made
        /// while the value is being posted (the editor's Leave, when a ValidatingEditor handler moves the focus) leaves it to that post.</summary>
        public bool CloseEditor() {
            if (activeEditor == null || posting) return true;
            posting = true;
            try { if (!PostEditor()) return false; }
            finally { posting = false; }
            HideEditor();
            return true;
        }
        /// <summary>Validates the editor's value (ValidatingEditor, InvalidValueException) and writes it to the cell.</summary>
        public bool PostEditor() {
            BaseEdit editor = activeEditor;
            if (editor == null || !editor.IsModified) return true;
            BaseContainerValidateEditorEventArgs e = new BaseContainerValidateEditorEventArgs(editor.EditValue);
            if (ValidatingEditor != null) ValidatingEditor(this, e);
            Exception error = null;
            if (e.Valid) {
                try {
                    SetRowCellValue(editingRowHandle, editingColumn, e.Value);
                    editor.IsModified = false;
                    return true;
                }
                catch (Exception ex) {
                    if (ex is FormatException || ex is InvalidCastException || ex is ArgumentException || ex is OverflowException) error = ex;
                    else throw;
                }
            }
            InvalidValueExceptionEventArgs ie = new InvalidValueExceptionEventArgs(error != null ? error.Message : e.ErrorText, error);
            if (InvalidValueException != null) InvalidValueException(this, ie);
            switch (ie.ExceptionMode) {
                case ExceptionMode.Ignore:
                    editor.IsModified = false;
                    return true;
                case ExceptionMode.ThrowException:
                    throw error ?? new ArgumentException(ie.ErrorText);
                case ExceptionMode.DisplayError:
                    MessageBox.Show(GridControl, ie.ErrorText);
                    break;
            }
            return false;
        }
        /// <summary>Closes the editor without posting its value.</summary>
        public void HideEditor() {
            BaseEdit editor = activeEditor;
            if (editor == null) return;
            activeEditor = null;
            editor.Leave -= editor_Leave;
            editor.KeyDown -= editor_KeyDown;
            bool hadFocus = editor.ContainsFocus;
            if (editor.Parent != null) editor.Parent.Controls.Remove(editor);
            if (hadFocus && GridControl != null) GridControl.Grid.Focus();
            editor.Dispose();
            InvalidateRows();
            if (HiddenEditor != null) HiddenEditor(this, EventArgs.Empty);
        }
        private void editor_Leave(object sender, EventArgs e) {
            if (sender == activeEditor && !CloseEditor()) ((Control)sender).Focus();
        }
        private void editor_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Enter && !(sender is MemoEdit)) {
                CloseEditor();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape) {
                HideEditor();
                e.Handled = true;
            }
        }
        #endregion

        #region Grid (the DataGridView that shows the view)
        internal override void SetDataSource(object dataSource) {
            HideEditor();
            dataManager.DataSource = dataSource;
        }
        internal override void SetGridControl(GridControl control) {
            base.SetGridControl(control);
            BuildGrid();
        }
        protected override void HookGrid(DataGridView grid) {
            base.HookGrid(grid);
            grid.CellValueNeeded += grid_CellValueNeeded;
            grid.CurrentCellChanged += grid_CurrentCellChanged;
            grid.SelectionChanged += grid_SelectionChanged;
            grid.MouseDown += grid_MouseDown;
            grid.CellMouseClick += grid_CellMouseClick;
            grid.CellDoubleClick += grid_CellDoubleClick;
            grid.CellPainting += grid_CellPainting;
            grid.ColumnWidthChanged += grid_ColumnWidthChanged;
            grid.ColumnDisplayIndexChanged += grid_ColumnDisplayIndexChanged;
            grid.ColumnHeaderMouseClick += grid_ColumnHeaderMouseClick;
            grid.Scroll += grid_Scroll;
            grid.KeyPress += grid_KeyPress;
            ((GridDataGridView)grid).ProcessKey = ProcessGridKey;
            ((GridDataGridView)grid).Rebinding = OnRebinding;
        }
        protected override void UnhookGrid(DataGridView grid) {
            base.UnhookGrid(grid);
            grid.CellValueNeeded -= grid_CellValueNeeded;
            grid.CurrentCellChanged -= grid_CurrentCellChanged;
            grid.SelectionChanged -= grid_SelectionChanged;
            grid.MouseDown -= grid_MouseDown;
            grid.CellMouseClick -= grid_CellMouseClick;
            grid.CellDoubleClick -= grid_CellDoubleClick;
            grid.CellPainting -= grid_CellPainting;
            grid.ColumnWidthChanged -= grid_ColumnWidthChanged;
            grid.ColumnDisplayIndexChanged -= grid_ColumnDisplayIndexChanged;
            grid.ColumnHeaderMouseClick -= grid_ColumnHeaderMouseClick;
            grid.Scroll -= grid_Scroll;
            grid.KeyPress -= grid_KeyPress;
            ((GridDataGridView)grid).ProcessKey = null;
            ((GridDataGridView)grid).Rebinding = null;
        }
        public override void LayoutChanged() { BuildGrid(); }

        internal void OnColumnsChanged() { if (!IsLockUpdate) BuildGrid(); }
        internal void OnColumnWidthChanged(GridColumn column) {
            int index = GridColumnIndex(column);
            if (index >= 0 && lockGrid == 0) {
                lockGrid++;
                try { GridControl.Grid.Columns[index].Width = column.Width; }
                finally { lockGrid--; }
            }
        }
        internal void InvalidateHeaders() { if (GridControl != null) GridControl.Grid.Invalidate(); }
        internal void ApplySorting() {
            if (!IsReady) return;
            foreach (GridColumn c in columns) {
                int handle = ColumnHandle(c.FieldName);
                if (handle < 0) continue;
                if (DataController.GetColumnSortOrder(handle) != c.SortOrder) DataController.SortByColumn(handle, c.SortOrder);
            }
            OnDataChanged(false);
        }
        internal int CalcBestWidth(GridColumn column) {
            Font font = GridControl != null ? GridControl.Grid.Font : Control.DefaultFont;
            int width = TextRenderer.MeasureText(column.Caption, font).Width + 16 + (column.ImageIndex >= 0 && Images != null ? Images.ImageSize.Width : 0);
            // Best fit here measures at most the first 500 visible rows, so a wider text further
            // down is cut off; with DevExpress's default settings all rows are measured.
            int count = Math.Min(RowCount, 500);
            for (int i = 0; i < count; i++) width = Math.Max(width, TextRenderer.MeasureText(GetRowCellDisplayText(GetVisibleRowHandle(i), column), font).Width + 8);
            return width;
        }

        private void OnDataChanged(bool newSource) {
            if (newSource) {
                ClearSelectionCore();
                foreach (GridColumn c in columns) if (c.SortOrder != ColumnSortOrder.None) { ApplySorting(); break; }
            }
            if (activeEditor != null && !IsValidRowHandle(editingRowHandle)) HideEditor();
            int prev = focusedRowHandle;
            if (!IsValidRowHandle(focusedRowHandle)) focusedRowHandle = RowCount > 0 ? GetVisibleRowHandle(0) : InvalidRowHandle;
            if (GridControl != null && !IsLockUpdate) {
                DataGridView grid = GridControl.Grid;
                lockGrid++;
                try {
                    int rows = grid.Columns.Count > 0 ? RowCount : 0;
                    if (grid.RowCount != rows) grid.RowCount = rows;
                    grid.Invalidate();
                }
                finally { lockGrid--; }
                SyncCurrentCell();
            }
            if (prev != focusedRowHandle && FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs(prev, focusedRowHandle));
        }

        private void BuildGrid() {
            if (GridControl == null || IsLockUpdate) return;
            HideEditor();
            DataGridView grid = GridControl.Grid;
            lockGrid++;
            try {
                grid.MultiSelect = optionsSelection.MultiSelect;
                grid.RowHeadersVisible = optionsView.ShowIndicator;
                grid.AllowUserToOrderColumns = optionsCustomization.AllowColumnMoving;
                grid.AutoSizeColumnsMode = optionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                GridColumnReadOnlyCollection visible = VisibleColumns;
                // Columns shown already are kept: new ones would lose the grid's current cell (a click on a row
                // lays the view out again while the grid still handles the click).
                bool same = grid.Columns.Count == visible.Count;
                for (int i = 0; same && i < visible.Count; i++) same = grid.Columns[i].Tag == visible[i] && grid.Columns[i] is DataGridViewCheckBoxColumn == visible[i].ColumnEdit is RepositoryItemCheckEdit && grid.Columns[i] is DataGridViewImageColumn == visible[i].ColumnEdit is RepositoryItemPictureEdit;
                if (!same) grid.Columns.Clear();
                for (int i = 0; i < visible.Count; i++) {
                    GridColumn column = visible[i];
                    column.SetVisibleIndexCore(i);
                    DataGridViewColumn gc;
                    // Only a ColumnEdit of RepositoryItemCheckEdit or RepositoryItemPictureEdit
                    // gives a check box or picture column; a Boolean or image field without such
                    // an editor is shown as text, unlike DevExpress, which chooses the cell editor
                    // from the field's type.
                    if (same) gc = grid.Columns[i];
                    else if (column.ColumnEdit is RepositoryItemCheckEdit) gc = new DataGridViewCheckBoxColumn { ThreeState = true };
                    else if (column.ColumnEdit is RepositoryItemPictureEdit) gc = new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Zoom };
                    else gc = new DataGridViewTextBoxColumn();
                    gc.HeaderText = column.Caption;
                    gc.Name = column.FieldName;
                    gc.MinimumWidth = Math.Max(2, column.MinWidth);
                    gc.Width = Math.Max(gc.MinimumWidth, column.Width);
                    gc.SortMode = DataGridViewColumnSortMode.NotSortable;
                    gc.Resizable = (column.Options & ColumnOptions.CanResized) != 0 ? DataGridViewTriState.True : DataGridViewTriState.False;
                    gc.Tag = column;
                    if (!same) grid.Columns.Add(gc);
                }
                grid.RowCount = grid.Columns.Count > 0 ? RowCount : 0;
            }
            finally { lockGrid--; }
            if (focusedColumn == null || focusedColumn.VisibleIndex < 0 || !columns.Contains(focusedColumn)) focusedColumn = visible0();
            SyncCurrentCell();
        }
        private GridColumn visible0() {
            GridColumnReadOnlyCollection visible = VisibleColumns;
            return visible.Count > 0 ? visible[0] : focusedColumn;
        }
        private int GridColumnIndex(GridColumn column) {
            if (GridControl == null || column == null) return -1;
            DataGridView grid = GridControl.Grid;
            for (int i = 0; i < grid.Columns.Count; i++) if (grid.Columns[i].Tag == column) return i;
            return -1;
        }
        private GridColumn ColumnOf(int gridColumn) {
            DataGridView grid = GridControl.Grid;
            return gridColumn >= 0 && gridColumn < grid.Columns.Count ? grid.Columns[gridColumn].Tag as GridColumn : null;
        }
        private void OnRebinding(bool starting) {
            if (starting) lockGrid++;
            else {
                lockGrid--;
                SyncCurrentCell();
            }
        }
        private void InvalidateRows() { if (GridControl != null) GridControl.Grid.Invalidate(); }

        /// <summary>Puts the grid's current cell and selected rows where the view has them.</summary>
        private void SyncCurrentCell() {
            if (GridControl == null || lockGrid > 0) return;
            DataGridView grid = GridControl.Grid;
            lockGrid++;
            try {
                int row = GetVisibleIndex(focusedRowHandle), column = GridColumnIndex(focusedColumn);
                if (column < 0 && grid.Columns.Count > 0) column = 0;
                if (row >= 0 && row < grid.RowCount && column >= 0) {
                    if (grid.CurrentCell == null || grid.CurrentCell.RowIndex != row || grid.CurrentCell.ColumnIndex != column) grid.CurrentCell = grid.Rows[row].Cells[column];
                }
                else if (grid.CurrentCell != null && row < 0) grid.CurrentCell = null;
            }
            catch (InvalidOperationException) {}
            finally { lockGrid--; }
            ShowSelection();
        }
        private void ShowSelection() {
            if (GridControl == null || lockGrid > 0) return;
            DataGridView grid = GridControl.Grid;
            lockGrid++;
            try {
                grid.ClearSelection();
                int[] rows = dataManager.GetSelectedRows();
                if (rows != null) foreach (int handle in rows) {
                    int index = GetVisibleIndex(handle);
                    if (index >= 0 && index < grid.RowCount) grid.Rows[index].Selected = true;
                }
            }
            finally { lockGrid--; }
        }

        private void grid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e) {
            GridColumn column = ColumnOf(e.ColumnIndex);
            int rowHandle = GetVisibleRowHandle(e.RowIndex);
            object value = GetRowCellValue(rowHandle, column);
            if (column == null) return;
            if (column.ColumnEdit is RepositoryItemCheckEdit) e.Value = value == null || value is DBNull ? (object)CheckState.Indeterminate : Equals(value, ((RepositoryItemCheckEdit)column.ColumnEdit).ValueChecked) || true.Equals(value) ? CheckState.Checked : CheckState.Unchecked;
            else if (column.ColumnEdit is RepositoryItemPictureEdit) e.Value = PictureEdit.ToImage(value);
            else e.Value = column.GetDisplayText(value);
        }
        /// <summary>The user moved the grid's current cell: the view's focus follows, selection too.</summary>
        private void grid_CurrentCellChanged(object sender, EventArgs e) {
            if (lockGrid > 0) return;
            DataGridViewCell cell = GridControl.Grid.CurrentCell;
            if (cell == null) return;
            lockGrid++;
            try {
                FocusedRowHandle = GetVisibleRowHandle(cell.RowIndex);
                GridColumn column = ColumnOf(cell.ColumnIndex);
                if (column != null) FocusedColumn = column;
            }
            finally { lockGrid--; }
        }
        /// <summary>The user selected rows in the grid: the view's selection follows.</summary>
        private void grid_SelectionChanged(object sender, EventArgs e) {
            if (lockGrid > 0) return;
            DataGridView grid = GridControl.Grid;
            Hashtable selected = new Hashtable();
            foreach (DataGridViewRow row in grid.SelectedRows) selected[GetVisibleRowHandle(row.Index)] = true;
            bool changed = false;
            int[] rows = dataManager.GetSelectedRows();
            if (rows != null) foreach (int handle in rows) if (!selected.ContainsKey(handle)) { dataManager.RemoveSelected(handle); changed = true; }
            foreach (int handle in selected.Keys) if (!dataManager.IsRowSelected(handle)) { dataManager.AddSelected(handle); changed = true; }
            if (changed) RaiseSelectionChanged(CollectionChangeAction.Refresh, InvalidRowHandle);
        }
        /// <summary>Mono's grid moves its current cell to the clicked one before CellMouseDown: the click is seen first.</summary>
        private void grid_MouseDown(object sender, MouseEventArgs e) {
            DataGridView.HitTestInfo hit = GridControl.Grid.HitTest(e.X, e.Y);
            DataGridViewCell cell = GridControl.Grid.CurrentCell;
            cellWasFocused = cell != null && cell.RowIndex == hit.RowIndex && cell.ColumnIndex == hit.ColumnIndex;
        }
        private void grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.Button != MouseButtons.Left || Control.ModifierKeys != Keys.None) return;
            GridColumn column = ColumnOf(e.ColumnIndex);
            if (column == null) return;
            if (column.ColumnEdit is RepositoryItemCheckEdit) {
                ShowEditor();
                CheckEdit check = activeEditor as CheckEdit;
                if (check != null) {
                    check.Checked = !check.Checked;
                    CloseEditor();
                }
            }
            else if (cellWasFocused) ShowEditor();
        }
        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e) { if (e.RowIndex >= 0) ShowEditor(); }
        private bool ProcessGridKey(Keys keys) {
            if (keys == Keys.F2 || keys == Keys.Enter && activeEditor == null && optionsBehavior.Editable) {
                ShowEditor();
                return activeEditor != null;
            }
            return false;
        }
        /// <summary>Typing on a cell opens its editor with the typed character.</summary>
        private void grid_KeyPress(object sender, KeyPressEventArgs e) {
            if (activeEditor != null || char.IsControl(e.KeyChar)) return;
            ShowEditor();
            TextEdit text = activeEditor as TextEdit;
            if (text != null && !text.Properties.ReadOnly && !(text is ComboBoxEdit) && (!(text is PopupBaseEdit) || text is CalcEdit)) {
                // the key replaces the text in the editor's box, which reads it as the editor does a typed one
                text.SelectAll();
                text.SelectedText = e.KeyChar.ToString();
                e.Handled = true;
            }
        }
        private void grid_Scroll(object sender, ScrollEventArgs e) { CloseEditor(); }
        private void grid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e) {
            GridColumn column = e.Column.Tag as GridColumn;
            if (column != null && lockGrid == 0) column.SetWidthCore(e.Column.Width);
        }
        private void grid_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e) {
            if (lockGrid > 0) return;
            foreach (DataGridViewColumn gc in GridControl.Grid.Columns) {
                GridColumn column = gc.Tag as GridColumn;
                if (column != null) column.SetVisibleIndexCore(gc.DisplayIndex);
            }
        }
        /// <summary>A header click sorts by the column when the view lets the user sort.</summary>
        private void grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
            GridColumn column = ColumnOf(e.ColumnIndex);
            if (column == null || e.Button != MouseButtons.Left || !optionsCustomization.AllowSort || (column.Options & ColumnOptions.CanSorted) == 0) return;
            ColumnSortOrder order = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            BeginUpdate();
            // Holding Ctrl keeps the other columns' sort orders and adds this one; DevExpress
            // instead adds a sort column with Shift and clears the clicked column's sorting with
            // Ctrl.
            foreach (GridColumn c in columns) if (c != column && (Control.ModifierKeys & Keys.Control) == 0) c.SortOrder = ColumnSortOrder.None;
            EndUpdate();
            column.SortOrder = order;
        }
        private void grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
            GridColumn column = ColumnOf(e.ColumnIndex);
            if (column == null) return;
            if (e.RowIndex < 0) {
                if (Images == null || column.ImageIndex < 0 || column.ImageIndex >= Images.Images.Count) return;
                e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
                Image image = Images.Images[column.ImageIndex];
                int x = column.ImageAlignment == StringAlignment.Near ? e.CellBounds.Left + 2 : column.ImageAlignment == StringAlignment.Center ? e.CellBounds.Left + (e.CellBounds.Width - image.Width) / 2 : e.CellBounds.Right - image.Width - 2;
                e.Graphics.DrawImage(image, x, e.CellBounds.Top + (e.CellBounds.Height - image.Height) / 2, image.Width, image.Height);
                e.Handled = true;
                return;
            }
            // CustomDrawCell is raised only for data cells, only when a handler is attached, and
            // never for check box or picture columns; DevExpress raises it for every cell it
            // draws.
            if (CustomDrawCell == null || column.ColumnEdit is RepositoryItemCheckEdit || column.ColumnEdit is RepositoryItemPictureEdit) return;
            int rowHandle = GetVisibleRowHandle(e.RowIndex);
            e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.SelectionBackground | DataGridViewPaintParts.Focus);
            bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
            ViewStyle style = new ViewStyle("Row", null, e.CellStyle.Font, "", StyleOptions.StyleEnabled, false, false, false, HorzAlignment.Default, VertAlignment.Center, null, selected ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor, selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor);
            RowCellCustomDrawEventArgs args = new RowCellCustomDrawEventArgs(e.Graphics, e.CellBounds, style, rowHandle, column, Convert.ToString(e.FormattedValue));
            CustomDrawCell(this, args);
            if (!args.Handled) args.Style.DrawString(e.Graphics, args.DisplayText, e.CellBounds);
            e.Handled = true;
        }
        #endregion

        #region Hit test
        /// <summary>What is at a point of the grid control: header, header edge, cell, indicator or nothing.</summary>
        public ViewInfo.GridHitInfo CalcHitInfo(Point pt) {
            ViewInfo.GridHitInfo info = new ViewInfo.GridHitInfo();
            if (GridControl == null) return info;
            DataGridView grid = GridControl.Grid;
            DataGridView.HitTestInfo hit = grid.HitTest(pt.X - grid.Left, pt.Y - grid.Top);
            GridColumn column = ColumnOf(hit.ColumnIndex);
            switch (hit.Type) {
                case DataGridViewHitTestType.ColumnHeader:
                    Rectangle r = grid.GetCellDisplayRectangle(hit.ColumnIndex, -1, false);
                    bool edge = pt.X - grid.Left >= r.Right - 3;
                    info.Set(edge ? ViewInfo.GridHitTest.ColumnEdge : ViewInfo.GridHitTest.Column, InvalidRowHandle, column);
                    break;
                case DataGridViewHitTestType.TopLeftHeader:
                    info.Set(ViewInfo.GridHitTest.ColumnPanel, InvalidRowHandle, null);
                    break;
                case DataGridViewHitTestType.Cell:
                    info.Set(ViewInfo.GridHitTest.RowCell, GetVisibleRowHandle(hit.RowIndex), column);
                    break;
                case DataGridViewHitTestType.RowHeader:
                    info.Set(ViewInfo.GridHitTest.RowIndicator, GetVisibleRowHandle(hit.RowIndex), null);
                    break;
                default:
                    info.Set(pt.Y - grid.Top < grid.ColumnHeadersHeight && grid.ColumnHeadersVisible ? ViewInfo.GridHitTest.ColumnPanel : ViewInfo.GridHitTest.EmptyRow, InvalidRowHandle, null);
                    break;
            }
            return info;
        }
        #endregion

        private class VisibleIndexComparer : IComparer {
            public int Compare(object x, object y) {
                GridColumn a = (GridColumn)x, b = (GridColumn)y;
                int c = a.VisibleIndex.CompareTo(b.VisibleIndex);
                return c != 0 ? c : a.AbsoluteIndex.CompareTo(b.AbsoluteIndex);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo {
    public enum GridHitTest { None, Column, ColumnEdge, ColumnPanel, RowCell, Row, RowIndicator, EmptyRow }

    public class GridHitInfo {
        private GridHitTest hitTest = GridHitTest.None;
        private int rowHandle = GridView.InvalidRowHandle;
        private GridColumn column;

        internal void Set(GridHitTest hitTest, int rowHandle, GridColumn column) {
            this.hitTest = hitTest;
            this.rowHandle = rowHandle;
            this.column = column;
        }
        public GridHitTest HitTest { get { return hitTest; } }
        public int RowHandle { get { return rowHandle; } }
        public GridColumn Column { get { return column; } }
        public bool InColumn { get { return hitTest == GridHitTest.Column || hitTest == GridHitTest.ColumnEdge; } }
        public bool InColumnPanel { get { return InColumn || hitTest == GridHitTest.ColumnPanel; } }
        public bool InRow { get { return hitTest == GridHitTest.RowCell || hitTest == GridHitTest.Row || hitTest == GridHitTest.RowIndicator; } }
        public bool InRowCell { get { return hitTest == GridHitTest.RowCell; } }
    }
}
