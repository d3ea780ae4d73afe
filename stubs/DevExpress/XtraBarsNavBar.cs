// Stand-in for DevExpress.XtraBars (bar items and dock controls) and DevExpress.XtraNavBar (a navigation bar of
// groups that expand and collapse their control containers), on Windows Forms.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraBars {
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs {
        private readonly BarItem item;

        public ItemClickEventArgs(BarItem item) { this.item = item; }
        public BarItem Item { get { return item; } }
    }

    public class AppearanceOptions {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
    }

    public class AppearanceObject {
        private readonly AppearanceOptions options = new AppearanceOptions();

        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public AppearanceOptions Options { get { return options; } }
    }

    public class BarItem : Component {
        public event ItemClickEventHandler ItemClick;

        public int Id { get; set; }
        public string Name { get; set; }
        public string Caption { get; set; }
        public void PerformClick() { if (ItemClick != null) ItemClick(this, new ItemClickEventArgs(this)); }
    }

    public class BarLinkContainerItem : BarItem {}

    /// <summary>The docking area of bars at one side of a form; it holds no bar here and takes no room.</summary>
    public class BarDockControl : Control {
        private readonly AppearanceObject appearance = new AppearanceObject();

        public BarDockControl() { Size = Size.Empty; }
        public AppearanceObject Appearance { get { return appearance; } }
    }
}

namespace DevExpress.XtraNavBar {
    public enum NavBarGroupStyle { Default, LargeIconsText, SmallIconsText, ControlContainer }

    public delegate void NavBarGroupEventHandler(object sender, NavBarGroupEventArgs e);

    public class NavBarGroupEventArgs : EventArgs {
        private readonly NavBarGroup group;

        public NavBarGroupEventArgs(NavBarGroup group) { this.group = group; }
        public NavBarGroup Group { get { return group; } }
    }

    public class NavBarGroupControlContainer : Panel {}

    public class NavBarGroup : Component {
        private NavBarControl owner;
        private bool expanded;
        private int groupClientHeight = 100;
        private string caption = "";
        internal readonly Label Header = new Label();

        public NavBarGroup() {
            Header.Height = 22;
            Header.TextAlign = ContentAlignment.MiddleLeft;
            Header.BackColor = Color.LightGray;
            Header.Font = new Font(Control.DefaultFont, FontStyle.Bold);
            Header.Click += delegate { Expanded = !Expanded; };
        }

        public string Name { get; set; }
        public string Caption { get { return caption; } set { caption = value ?? ""; Header.Text = caption; } }
        public NavBarGroupStyle GroupStyle { get; set; }
        public NavBarGroupControlContainer ControlContainer { get; set; }
        public int GroupClientHeight { get { return groupClientHeight; } set { groupClientHeight = value; Changed(); } }
        public bool Expanded {
            get { return expanded; }
            set {
                if (expanded == value) return;
                expanded = value;
                Changed();
                if (owner != null) owner.OnGroupExpandedChanged(this);
            }
        }
        internal void SetOwner(NavBarControl owner) { this.owner = owner; }
        private void Changed() { if (owner != null) owner.PerformLayout(); }
    }

    public class NavBarGroupCollection : CollectionBase {
        private readonly NavBarControl owner;

        internal NavBarGroupCollection(NavBarControl owner) { this.owner = owner; }
        public NavBarGroup this[int index] { get { return (NavBarGroup)List[index]; } }
        public int Add(NavBarGroup group) { return List.Add(group); }
        public void AddRange(NavBarGroup[] groups) { foreach (NavBarGroup g in groups) List.Add(g); }
        protected override void OnInsertComplete(int index, object value) { owner.OnGroupAdded((NavBarGroup)value); }
        protected override void OnRemoveComplete(int index, object value) { owner.OnGroupRemoved((NavBarGroup)value); }
    }

    /// <summary>
    /// The groups one under another, each a header that expands or collapses the group's control container.
    /// </summary>
    public class NavBarControl : Panel, ISupportInitialize {
        private readonly NavBarGroupCollection groups;
        private readonly StyleCollection styles = new StyleCollection();
        private int lockUpdate;

        public event NavBarGroupEventHandler GroupExpanded, GroupCollapsed;

        public NavBarControl() {
            groups = new NavBarGroupCollection(this);
            AutoScroll = true;
        }

        public NavBarGroupCollection Groups { get { return groups; } }
        public StyleCollection Styles { get { return styles; } }
        public NavBarGroup ActiveGroup { get; set; }
        public new BorderStyles BorderStyle { get; set; }
        /// <summary>
        /// View, BorderStyle and Styles are only stored in this stub and never change how it draws:
        /// it always lays out plain grey headers. The DevExpress control paints in the chosen view
        /// and border style.
        /// </summary>
        public ViewInfo.BaseViewInfoRegistrator View { get; set; }

        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }
        public void BeginUpdate() { lockUpdate++; SuspendLayout(); }
        public void EndUpdate() {
            lockUpdate--;
            ResumeLayout(true);
        }

        internal void OnGroupAdded(NavBarGroup group) {
            group.SetOwner(this);
            Controls.Add(group.Header);
            PerformLayout();
        }
        internal void OnGroupRemoved(NavBarGroup group) {
            group.SetOwner(null);
            Controls.Remove(group.Header);
            PerformLayout();
        }
        internal void OnGroupExpandedChanged(NavBarGroup group) {
            NavBarGroupEventHandler handler = group.Expanded ? GroupExpanded : GroupCollapsed;
            if (handler != null) handler(this, new NavBarGroupEventArgs(group));
        }
        protected override void OnLayout(LayoutEventArgs e) {
            base.OnLayout(e);
            int y = AutoScrollPosition.Y;
            int width = ClientSize.Width;
            foreach (NavBarGroup group in groups) {
                group.Header.SetBounds(0, y, width, group.Header.Height);
                y += group.Header.Height;
                // This stub places and shows a group's control container whatever its GroupStyle
                // is; the DevExpress NavBarControl shows the container only for groups whose
                // GroupStyle is ControlContainer.
                NavBarGroupControlContainer container = group.ControlContainer;
                if (container == null) continue;
                if (container.Parent != this) Controls.Add(container);
                container.Visible = group.Expanded;
                if (group.Expanded) {
                    container.SetBounds(0, y, width, group.GroupClientHeight);
                    y += group.GroupClientHeight;
                }
            }
        }
    }
}

namespace DevExpress.XtraNavBar.ViewInfo {
    public class BaseViewInfoRegistrator {}

    public class AdvExplorerBarViewInfoRegistrator : BaseViewInfoRegistrator {}
}
