// Stand-in for DevComponents.DotNetBar: a tab control (a strip of tabs over the panel of the selected tab),
// styled panels, an expandable panel and the bar manager with its dock sites, on Windows Forms. Styles are
// kept; panels paint their first back colour and border only.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar {
    public enum eBorderType { None, SingleLine, DoubleLine, Etched, Raised, Sunken, Bump, RaisedInner }
    [Flags]
    public enum eBorderSide { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8, All = 15 }
    public enum eColorSchemePart {
        None, PanelText, PanelBorder, PanelBackground, PanelBackground2, ItemText, BarDockedBorder, BarBackground,
        BarBackground2, ItemHotBackground, ItemHotText, ItemPressedBackground
    }
    public enum eTabLayoutType { FitContainer, FixedWithNavigationBox, MultilineFixed, MultilineWithNavigationBox }
    public enum eDotNetBarStyle { OfficeXP, Office2000, Office2003, VS2005, Office2007, StyleManagerControlled }
    public enum eBackgroundImagePosition { Stretch, Center, Tile, TopLeft, TopRight, BottomLeft, BottomRight, Left, Right, Top, Bottom }
    public enum eShortcut { None, F1, F2, F3, F4, F5, CtrlA, CtrlC, CtrlV, CtrlX, CtrlZ, CtrlY, Del, Ins, ShiftDel, ShiftIns }
    public enum eEventSource { Code, Keyboard, Mouse }

    /// <summary>A colour given directly or as a part of the colour scheme.</summary>
    public class ColorEx {
        public Color Color { get; set; }
        public eColorSchemePart ColorSchemePart { get; set; }
        public int Alpha { get; set; }
    }

    public class ItemStyle {
        private readonly ColorEx backColor1 = new ColorEx(), backColor2 = new ColorEx(), borderColor = new ColorEx(), foreColor = new ColorEx();
        private eBorderSide borderSide = eBorderSide.All;

        public ColorEx BackColor1 { get { return backColor1; } }
        public ColorEx BackColor2 { get { return backColor2; } }
        public ColorEx BorderColor { get { return borderColor; } }
        public ColorEx ForeColor { get { return foreColor; } }
        public Color BackColor { get { return backColor1.Color; } set { backColor1.Color = value; } }
        public eBorderType Border { get; set; }
        public eBorderSide BorderSide { get { return borderSide; } set { borderSide = value; } }
        public int BorderWidth { get; set; }
        public int GradientAngle { get; set; }
        public StringAlignment Alignment { get; set; }
        public StringAlignment LineAlignment { get; set; }
        public Font Font { get; set; }
        public bool WordWrap { get; set; }
        public eBackgroundImagePosition BackgroundImagePosition { get; set; }
        public Image BackgroundImage { get; set; }
        public int CornerDiameter { get; set; }

        /// <summary>Paints the first back colour and the border sides on a rectangle.</summary>
        internal void Paint(Graphics g, Rectangle r) {
            // Every border type other than None is drawn here as the same one-pixel line in the
            // BorderColor pen, and BorderWidth is not applied, whereas DotNetBar draws etched,
            // raised and double borders each in its own way.
            if (!backColor1.Color.IsEmpty) using (Brush b = new SolidBrush(backColor1.Color)) g.FillRectangle(b, r);
            if (Border == eBorderType.None) return;
            using (Pen p = new Pen(borderColor.Color.IsEmpty ? SystemColors.ControlDark : borderColor.Color)) {
                if ((borderSide & eBorderSide.Left) != 0) g.DrawLine(p, r.Left, r.Top, r.Left, r.Bottom - 1);
                if ((borderSide & eBorderSide.Right) != 0) g.DrawLine(p, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
                if ((borderSide & eBorderSide.Top) != 0) g.DrawLine(p, r.Left, r.Top, r.Right - 1, r.Top);
                if ((borderSide & eBorderSide.Bottom) != 0) g.DrawLine(p, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
            }
        }
        internal void DrawString(Graphics g, string text, Rectangle r, Font defaultFont, Color defaultColor) {
            TextRenderer.DrawText(g, text, Font ?? defaultFont, r, foreColor.Color.IsEmpty ? defaultColor : foreColor.Color,
                TextFormatFlags.VerticalCenter | (Alignment == StringAlignment.Center ? TextFormatFlags.HorizontalCenter : Alignment == StringAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left) | (WordWrap ? TextFormatFlags.WordBreak : TextFormatFlags.EndEllipsis));
        }
    }

    /// <summary>A panel painted with its Style, showing its Text.</summary>
    public class PanelEx : Panel {
        private readonly ItemStyle style = new ItemStyle();

        public PanelEx() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); }
        public ItemStyle Style { get { return style; } }
        public ItemStyle StyleMouseOver { get; } = new ItemStyle();
        public ItemStyle StyleMouseDown { get; } = new ItemStyle();
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public Color CanvasColor { get; set; }
        public bool ThemeAware { get; set; }
        public bool AntiAlias { get; set; }
        public override string Text { get { return base.Text; } set { base.Text = value; Invalidate(); } }
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            style.Paint(e.Graphics, ClientRectangle);
            if (!string.IsNullOrEmpty(Text) && Controls.Count == 0) style.DrawString(e.Graphics, Text, ClientRectangle, Font, ForeColor);
        }
    }

    /// <summary>A panel under a title bar whose button collapses it to the title.</summary>
    public class ExpandablePanel : PanelEx {
        private readonly PanelEx title = new PanelEx();
        private readonly Button expandButton = new Button();
        private bool expanded = true;
        private int expandedHeight;

        public event EventHandler ExpandedChanged;

        public ExpandablePanel() {
            title.Height = 24;
            title.Dock = DockStyle.Top;
            title.Paint += delegate(object s, PaintEventArgs e) { TitleStyle.DrawString(e.Graphics, TitleText ?? "", title.ClientRectangle, Font, ForeColor); };
            expandButton.Dock = DockStyle.Right;
            expandButton.Width = 22;
            expandButton.Text = "^";
            expandButton.Click += delegate { Expanded = !Expanded; };
            title.Controls.Add(expandButton);
            Controls.Add(title);
        }
        public ItemStyle TitleStyle { get { return title.Style; } }
        public ItemStyle TitleStyleMouseOver { get; } = new ItemStyle();
        public string TitleText { get { return title.Text; } set { title.Text = value; } }
        public int TitleHeight { get { return title.Height; } set { title.Height = value; } }
        public bool ShowFocusRectangle { get; set; }
        public bool ExpandButtonVisible { get { return expandButton.Visible; } set { expandButton.Visible = value; } }
        public bool Expanded {
            get { return expanded; }
            set {
                if (expanded == value) return;
                expanded = value;
                if (!value) {
                    expandedHeight = Height;
                    Height = title.Height;
                }
                else Height = Math.Max(expandedHeight, title.Height);
                expandButton.Text = value ? "^" : "v";
                if (ExpandedChanged != null) ExpandedChanged(this, EventArgs.Empty);
            }
        }
    }

    public class TabControlPanel : PanelEx {
        public TabItem TabItem { get; set; }
    }

    public class TabItem : Component {
        private string text = "";
        private bool visible = true;
        internal TabControl Owner;

        public TabItem() {}
        public TabItem(IContainer container) { if (container != null) container.Add(this); }

        public string Name { get; set; }
        public string Text { get { return text; } set { text = value ?? ""; if (Owner != null) Owner.InvalidateStrip(); } }
        public Control AttachedControl { get; set; }
        public object Tag { get; set; }
        public Image Image { get; set; }
        public string Tooltip { get; set; }
        public bool Visible { get { return visible; } set { visible = value; if (Owner != null) Owner.OnTabsChanged(); } }
        /// <summary>Where the tab's header is on the tab strip.</summary>
        public Rectangle DisplayRectangle { get; internal set; }
        public Rectangle CloseButtonBounds { get; set; }
        public override string ToString() { return text; }
    }

    public class TabsCollection : CollectionBase {
        private readonly TabControl owner;

        internal TabsCollection(TabControl owner) { this.owner = owner; }
        public TabItem this[int index] { get { return (TabItem)List[index]; } }
        public TabItem this[string name] {
            get {
                foreach (TabItem t in List) if (t.Name == name) return t;
                return null;
            }
        }
        public int Add(TabItem tab) { return List.Add(tab); }
        public void Insert(int index, TabItem tab) { List.Insert(index, tab); }
        public void Remove(TabItem tab) { List.Remove(tab); }
        public int IndexOf(TabItem tab) { return List.IndexOf(tab); }
        public bool Contains(TabItem tab) { return List.Contains(tab); }
        protected override void OnInsertComplete(int index, object value) { ((TabItem)value).Owner = owner; owner.OnTabsChanged(); }
        protected override void OnRemoveComplete(int index, object value) { ((TabItem)value).Owner = null; owner.OnTabsChanged(); }
        protected override void OnClearComplete() { owner.OnTabsChanged(); }
    }

    public class TabStripTabChangedEventArgs : EventArgs {
        private readonly TabItem oldTab, newTab;
        private readonly eEventSource source;

        public TabStripTabChangedEventArgs(TabItem oldTab, TabItem newTab, eEventSource source) {
            this.oldTab = oldTab;
            this.newTab = newTab;
            this.source = source;
        }
        public TabItem OldTab { get { return oldTab; } }
        public TabItem NewTab { get { return newTab; } }
        public eEventSource EventSource { get { return source; } }
    }

    public class TabStripTabChangingEventArgs : EventArgs {
        private readonly TabItem oldTab, newTab;
        private readonly eEventSource source;

        public TabStripTabChangingEventArgs(TabItem oldTab, TabItem newTab, eEventSource source) {
            this.oldTab = oldTab;
            this.newTab = newTab;
            this.source = source;
        }
        public TabItem OldTab { get { return oldTab; } }
        public TabItem NewTab { get { return newTab; } }
        public eEventSource EventSource { get { return source; } }
        public bool Cancel { get; set; }
    }

    public class TabStripActionEventArgs : EventArgs {
        private readonly TabItem tab;

        public TabStripActionEventArgs(TabItem tab) { this.tab = tab; }
        public TabItem TabItem { get { return tab; } }
        public bool Cancel { get; set; }
    }

    /// <summary>The tab colours of a tab control.</summary>
    public class TabColorScheme {
        public Color TabBackground { get; set; }
        public Color TabBackground2 { get; set; }
        public Color TabItemBackground { get; set; }
        public Color TabItemBackground2 { get; set; }
        public Color TabItemHotBackground { get; set; }
        public Color TabItemHotBackground2 { get; set; }
        public Color TabItemHotText { get; set; }
        public Color TabItemSelectedBackground { get; set; }
        public Color TabItemSelectedBackground2 { get; set; }
        public Color TabItemSelectedText { get; set; }
        public Color TabItemText { get; set; }
        public Color TabPanelBackground { get; set; }
        public Color TabPanelBackground2 { get; set; }
        public Color TabBorder { get; set; }
    }

    /// <summary>The row of tab headers: a click on one selects it, on its close box closes it.</summary>
    public class TabStrip : Control {
        public delegate void SelectedTabChangedEventHandler(object sender, TabStripTabChangedEventArgs e);
        public delegate void SelectedTabChangingEventHandler(object sender, TabStripTabChangingEventArgs e);
        public delegate void UserActionEventHandler(object sender, TabStripActionEventArgs e);

        private readonly TabControl owner;
        private TabItem hot;

        internal TabStrip(TabControl owner) {
            this.owner = owner;
            Dock = DockStyle.Top;
            Height = 26;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
        }
        public eTabLayoutType TabLayoutType { get { return owner.TabLayoutType; } set { owner.TabLayoutType = value; } }
        public bool CloseButtonVisible { get { return owner.CloseButtonVisible; } set { owner.CloseButtonVisible = value; } }
        public bool AutoHideSystemBox { get; set; }
        public bool TabScrollAutoRepeat { get; set; }
        public TabsCollection Tabs { get { return owner.Tabs; } }
        public int SelectedTabIndex { get { return owner.SelectedTabIndex; } set { owner.SelectedTabIndex = value; } }

        /// <summary>
        /// Tabs are always laid out in a single row from the left, whatever TabLayoutType holds,
        /// and tabs past the right edge are neither wrapped nor scrolled to, unlike DotNetBar,
        /// which wraps them into several rows or adds a navigation box as the multiline and
        /// navigation-box layout types ask.
        /// </summary>
        internal void LayoutTabs(Graphics g) {
            int x = 2;
            foreach (TabItem tab in owner.Tabs) {
                if (!tab.Visible) { tab.DisplayRectangle = Rectangle.Empty; continue; }
                Font font = tab == owner.SelectedTab && owner.SelectedTabFont != null ? owner.SelectedTabFont : Font;
                int width = TextRenderer.MeasureText(g, tab.Text, font).Width + 16 + (owner.CloseButtonVisible ? 16 : 0);
                tab.DisplayRectangle = new Rectangle(x, 2, width, Height - 2);
                tab.CloseButtonBounds = owner.CloseButtonVisible ? new Rectangle(x + width - 16, 7, 11, 11) : Rectangle.Empty;
                x += width + 1;
            }
        }
        protected override void OnPaint(PaintEventArgs e) {
            TabColorScheme c = owner.ColorScheme;
            using (Brush b = new SolidBrush(c.TabBackground.IsEmpty ? SystemColors.Control : c.TabBackground)) e.Graphics.FillRectangle(b, ClientRectangle);
            LayoutTabs(e.Graphics);
            foreach (TabItem tab in owner.Tabs) {
                if (!tab.Visible) continue;
                bool selected = tab == owner.SelectedTab;
                Color back = selected ? c.TabItemSelectedBackground : tab == hot ? c.TabItemHotBackground : c.TabItemBackground;
                Color fore = selected ? c.TabItemSelectedText : tab == hot ? c.TabItemHotText : c.TabItemText;
                using (Brush b = new SolidBrush(back.IsEmpty ? (selected ? SystemColors.Window : SystemColors.ControlLight) : back)) e.Graphics.FillRectangle(b, tab.DisplayRectangle);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, tab.DisplayRectangle);
                Font font = selected && owner.SelectedTabFont != null ? owner.SelectedTabFont : Font;
                TextRenderer.DrawText(e.Graphics, tab.Text, font, tab.DisplayRectangle, fore.IsEmpty ? SystemColors.ControlText : fore, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                if (!tab.CloseButtonBounds.IsEmpty) TextRenderer.DrawText(e.Graphics, "x", font, tab.CloseButtonBounds, fore.IsEmpty ? SystemColors.ControlText : fore);
            }
        }
        protected override void OnMouseMove(MouseEventArgs e) {
            base.OnMouseMove(e);
            TabItem tab = TabAt(e.Location);
            if (tab != hot) { hot = tab; Invalidate(); }
        }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); hot = null; Invalidate(); }
        protected override void OnMouseDown(MouseEventArgs e) {
            base.OnMouseDown(e);
            TabItem tab = TabAt(e.Location);
            if (tab == null || e.Button != MouseButtons.Left) return;
            if (tab.CloseButtonBounds.Contains(e.Location)) owner.CloseTab(tab);
            else owner.SelectTab(tab, eEventSource.Mouse);
        }
        private TabItem TabAt(Point p) {
            foreach (TabItem tab in owner.Tabs) if (tab.Visible && tab.DisplayRectangle.Contains(p)) return tab;
            return null;
        }
    }

    /// <summary>
    /// Tabs over panels: the selected tab's AttachedControl is shown under the strip, the others are hidden.
    /// </summary>
    public class TabControl : Control, ISupportInitialize {
        private readonly TabsCollection tabs;
        private readonly TabStrip tabStrip;
        private readonly TabColorScheme colorScheme = new TabColorScheme();
        private TabItem selectedTab;
        private int selectedIndexToApply = -1;

        public event TabStrip.SelectedTabChangedEventHandler SelectedTabChanged;
        public event TabStrip.SelectedTabChangingEventHandler SelectedTabChanging;
        public event TabStrip.UserActionEventHandler TabItemClose;

        public TabControl() {
            tabs = new TabsCollection(this);
            tabStrip = new TabStrip(this);
            Controls.Add(tabStrip);
            Size = new Size(200, 100);
        }

        public TabsCollection Tabs { get { return tabs; } }
        public TabStrip TabStrip { get { return tabStrip; } }
        public TabColorScheme ColorScheme { get { return colorScheme; } }
        public eTabLayoutType TabLayoutType { get; set; }
        public eDotNetBarStyle Style { get; set; }
        /// <summary>
        /// Only stored in this stub: dragging a tab never moves it, while DotNetBar lets the user
        /// drag tabs into a new order when this is true.
        /// </summary>
        public bool CanReorderTabs { get; set; }
        public bool CloseButtonVisible { get; set; }
        public bool AutoHideSystemBox { get; set; }
        public bool ThemeAware { get; set; }
        public Font SelectedTabFont { get; set; }
        public bool TabsVisible { get { return tabStrip.Visible; } set { tabStrip.Visible = value; } }
        public TabItem SelectedTab {
            get { return selectedTab; }
            set { SelectTab(value, eEventSource.Code); }
        }
        public int SelectedTabIndex {
            get { return selectedTab == null ? -1 : tabs.IndexOf(selectedTab); }
            set {
                if (value >= 0 && value < tabs.Count) SelectTab(tabs[value], eEventSource.Code);
                else selectedIndexToApply = value;
            }
        }
        public void BeginInit() {}
        public void EndInit() { OnTabsChanged(); }

        internal void InvalidateStrip() { tabStrip.Invalidate(); }
        internal void OnTabsChanged() {
            if (selectedIndexToApply >= 0 && selectedIndexToApply < tabs.Count) {
                int index = selectedIndexToApply;
                selectedIndexToApply = -1;
                SelectTab(tabs[index], eEventSource.Code);
            }
            else if (selectedTab == null || !tabs.Contains(selectedTab) || !selectedTab.Visible) {
                selectedTab = null;
                foreach (TabItem t in tabs) if (t.Visible) { SelectTab(t, eEventSource.Code); break; }
            }
            ShowSelected();
        }
        internal void SelectTab(TabItem tab, eEventSource source) {
            if (tab == selectedTab) return;
            TabStripTabChangingEventArgs e = new TabStripTabChangingEventArgs(selectedTab, tab, source);
            if (SelectedTabChanging != null) SelectedTabChanging(this, e);
            if (e.Cancel) return;
            TabItem old = selectedTab;
            selectedTab = tab;
            ShowSelected();
            if (SelectedTabChanged != null) SelectedTabChanged(this, new TabStripTabChangedEventArgs(old, tab, source));
        }
        internal void CloseTab(TabItem tab) {
            TabStripActionEventArgs e = new TabStripActionEventArgs(tab);
            if (TabItemClose != null) TabItemClose(this, e);
            if (!e.Cancel) tab.Visible = false;
        }
        private void ShowSelected() {
            foreach (TabItem t in tabs) {
                Control c = t.AttachedControl;
                if (c == null) continue;
                if (c.Parent != this) Controls.Add(c);
                bool show = t == selectedTab && t.Visible;
                if (show) {
                    c.Dock = DockStyle.Fill;
                    c.BringToFront();
                }
                c.Visible = show;
            }
            tabStrip.SendToBack();
            tabStrip.Invalidate();
        }
        protected override void OnControlAdded(ControlEventArgs e) {
            base.OnControlAdded(e);
            if (e.Control != tabStrip) ShowSelected();
        }
    }

    public class DockSite : Control {
        public object DocumentDockContainer { get; set; }
        public bool NeedsLayout { get; set; }
        public byte BackgroundImageAlpha { get; set; }
    }

    public class ShortcutsCollection : CollectionBase {
        public int Add(eShortcut shortcut) { return List.Add(shortcut); }
    }

    /// <summary>The bar manager of a form; it holds its dock sites (there are no bars to dock).</summary>
    public class DotNetBarManager : Component {
        private readonly ShortcutsCollection autoDispatchShortcuts = new ShortcutsCollection();

        public DotNetBarManager() {}
        public DotNetBarManager(IContainer container) { if (container != null) container.Add(this); }

        public ShortcutsCollection AutoDispatchShortcuts { get { return autoDispatchShortcuts; } }
        public DockSite LeftDockSite { get; set; }
        public DockSite RightDockSite { get; set; }
        public DockSite TopDockSite { get; set; }
        public DockSite BottomDockSite { get; set; }
        public Form ParentForm { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public string LicenseKey { get; set; }
        public string DefinitionName { get; set; }
        public bool ThemeAware { get; set; }
    }
}
