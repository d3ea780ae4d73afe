/*
 * Draws a header bar: a thin colored stripe across the top, with an optional icon, bold text and
 * an optional folder background image below it, and a right-aligned row of clickable text links.
 * The control's Text, Font and ForeColor are passed straight through to an inner label. Links are
 * added at run time through AddLink, which wraps each caller handler in a link label. Shared
 * static handlers forward each click back to that handler. Paired Reset and ShouldSerialize
 * methods tell the designer when the colors differ from their defaults.
 */
namespace MiraTro.Components.Controls {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using MiraTro.Components.Properties;

    using Control = System.Windows.Forms.Control;

    /// <summary>
    /// User control that displays a colored stripe with an associated back image and text.
    /// </summary>
    public class StripedHeader : UserControl {
        /// <summary>
        /// Defaults shared by the designer Reset and ShouldSerialize methods and by every link and
        /// separator that AddLink creates.
        /// </summary>
        private static readonly Color DEFAULT_STRIPE_COLOR = Color.FromArgb(244, 121, 31);
        private static readonly Color DEFAULT_BACK_COLOR = Color.DimGray;
        private static readonly Color DEFAULT_LINK_ENABLED_COLOR = Color.WhiteSmoke;
        private static readonly Color DEFAULT_LINK_DISABLED_COLOR = Color.DarkGray;
        /// <summary>
        /// One static font instance is assigned to every link and separator of every header, rather
        /// than one per control.
        /// </summary>
        private static readonly Font DEFAULT_LINK_FONT = new Font("Tahoma", 8F, FontStyle.Regular, GraphicsUnit.Point, 0);

        /// <summary>
        /// Backing field for ShowFolderImage; the folder panel itself does not keep this flag.
        /// </summary>
        private bool _showFolderImage;
        private IContainer components;
        private Panel stripePanel;
        private Label headerTextLabel;
        private TableLayoutPanel tableLayoutPanel;
        private PictureBox headerPictureBox;
        private Panel folderImagePanel;
        /// <summary>
        /// Holds links and separators in one non-wrapping row; it stays hidden until the first
        /// AddLink call.
        /// </summary>
        private FlowLayoutPanel linksPanel;
        private TableLayoutPanel parentTableLayoutPanel;

        /// <summary>
        /// The links panel is hidden after designer setup, so a header with no links shows no link
        /// area.
        /// </summary>
        public StripedHeader() {
            InitializeComponent();
            this.linksPanel.Visible = false;
        }

        /// <summary>
        /// Picks a fixed height from the scale dimensions: 32 pixels when they are not 96,
        /// otherwise 26. This runs before base.OnLoad, so Load handlers already see the final
        /// height.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            if (this.AutoScaleDimensions.Height != 96F) {
                this.Height = 32;
            }
            else {
                this.Height = 26;
            }
            base.OnLoad(e);
        }
        /// <summary>
        /// Adds a link to the linksPanel.
        /// </summary>
        public StripedHeaderLinkLabel AddLink(string text, EventHandler handler) {
            // A separator goes in only before the second and later links. For example, three calls
            // leave link, separator, link, separator, link: five controls.
            if (this.linksPanel.Controls.Count > 0) {
                Label sep = CreateNewSeparator();
                this.linksPanel.Controls.Add(sep);
            }

            StripedHeaderLinkLabel ll = CreateNewLink(text, handler);
            this.linksPanel.Controls.Add(ll);
            // Adding a link always shows the panel again, even if LinksVisible had been set to
            // false.
            this.linksPanel.Visible = true;
            return ll;
        }

        /// <summary>
        /// Separators take the default stripe color, not the current StripeColor, so a changed
        /// stripe color does not change existing or new separators.
        /// </summary>
        private static Label CreateNewSeparator() {
            return new Label {                                 Text = " | ",
                                                               Font = DEFAULT_LINK_FONT,
                                                               ForeColor = DEFAULT_STRIPE_COLOR,
                                                               AutoSize = true,
                                                               Margin = new Padding(0),
                                                               Padding = new Padding(0)
                             };
        }

        // default link properties
        private static StripedHeaderLinkLabel CreateNewLink(string text, EventHandler handler) {
            // All enabled colors are the same, so a link keeps its color when hovered, clicked or
            // visited. Only a disabled link changes color.
            var newLink = new StripedHeaderLinkLabel { Text = text,
                                                       AutoSize = true,
                                                       Font = DEFAULT_LINK_FONT,
                                                       LinkBehavior = LinkBehavior.HoverUnderline,
                                                       Padding = new Padding(0),
                                                       Margin = new Padding(0),
                                                       ForeColor = DEFAULT_LINK_ENABLED_COLOR,
                                                       LinkColor = DEFAULT_LINK_ENABLED_COLOR,
                                                       ActiveLinkColor = DEFAULT_LINK_ENABLED_COLOR,
                                                       VisitedLinkColor = DEFAULT_LINK_ENABLED_COLOR,
                                                       DisabledLinkColor = DEFAULT_LINK_DISABLED_COLOR,
                                                       Action = handler
                                                     };
            // The handlers are static and shared by all links; each one finds its link through the
            // sender.
            newLink.LinkClicked += link_LinkClicked;
            newLink.MouseEnter += link_MouseEnter;
            return newLink;
        }

        /// <summary>
        /// Setting this to true when no link has been added shows an empty panel.
        /// </summary>
        public bool LinksVisible {
            get { return this.linksPanel.Visible; }
            set { this.linksPanel.Visible = value; }
        }

        /// <summary>
        /// Only the first link area's Enabled flag is checked. A disabled link gets no hover
        /// underline, so it does not look clickable.
        /// </summary>
        private static void link_MouseEnter(object sender, EventArgs e) {
            var link = sender as StripedHeaderLinkLabel;
            if (link == null || link.Links.Count == 0) {
                return;
            }
            // gray out disabled links behavior
            link.LinkBehavior = link.Links[0].Enabled ? LinkBehavior.HoverUnderline : LinkBehavior.NeverUnderline;
        }

      /// <summary>
      /// This event handler is used to delegate the event
      /// to the client passed action.
      /// </summary>
        private static void link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // Forwards the click to the link's own Action with the original sender and arguments;
            // a link without an Action does nothing.
            var link = sender as StripedHeaderLinkLabel;
            if (link == null) {
                return;
            }
            if(link.Action == null)
            {
                return;
            }
            link.Action.Invoke(sender, e);
        }
        #region Control Public Properties

        /// <summary>
        /// Color of the text displayed by the Label control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public override Color ForeColor {
            // ForeColor, Text and Font read and write the inner label, not the UserControl's own
            // values.
            get { return this.headerTextLabel.ForeColor; }
            set { this.headerTextLabel.ForeColor = value; }
        }

        /// <summary>
        /// Text associated with the Label control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public override string Text {
            get { return this.headerTextLabel.Text; }
            set { this.headerTextLabel.Text = value; }
        }

        /// <summary>
        /// Font of the text displayed by the control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public override Font Font {
            get { return this.headerTextLabel.Font; }
            set { this.headerTextLabel.Font = value; }
        }

        /// <summary>
        /// Title-Bar image associated with the Label control.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Image Image {
            get { return this.headerPictureBox.Image; }
            set {
                // The picture box is shown only while an image is set, so a null image leaves no
                // empty box.
                this.headerPictureBox.Visible = value != null;
                this.headerPictureBox.Image = value;
            }
        }

        /// <summary>
        /// Show Folder Image on a StripedHeader
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowFolderImage {
            get { return _showFolderImage; }
            // Turning the image on caps the panel's width at its 200-pixel minimum. Turning it off
            // sets the cap to 0 by 0, which puts no limit on the size.
            set {
                this._showFolderImage = value;
                if (this._showFolderImage) {
                    this.folderImagePanel.BackgroundImage = Resources.InboxFolderOrange;
                    this.folderImagePanel.MaximumSize = new Size(200, 0);
                }
                else {
                    this.folderImagePanel.BackgroundImage = null;
                    this.folderImagePanel.MaximumSize = new Size(0, 0);
                }

                // Invalidate followed by Update repaints right away instead of waiting for the
                // next paint message.
                this.Invalidate();
                this.Update();
            }
        }

        /// <summary>
        /// Hide Back Image property on StripedHeader
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Image BackgroundImage {
            // Still works as the base property; the attributes only hide it from the designer and
            // from code completion.
            get { return base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }

        [Category("Appearance")]
        public Color StripeColor {
            get { return this.stripePanel.BackColor; }
            set { this.stripePanel.BackColor = value; }
        }

        /// <summary>
        /// Designer convention: the designer calls ResetStripeColor to restore the default, and
        /// writes StripeColor only while ShouldSerializeStripeColor returns true.
        /// </summary>
        public void ResetStripeColor() {
            this.StripeColor = DEFAULT_STRIPE_COLOR;
        }

        public bool ShouldSerializeStripeColor() {
            return this.StripeColor != DEFAULT_STRIPE_COLOR;
        }

        /// <summary>
        /// Same pattern for BackColor, against DimGray.
        /// </summary>
        public bool ShouldSerializeBackColor() {
            return !this.BackColor.Equals(DEFAULT_BACK_COLOR);
        }

        public override void ResetBackColor() {
            this.BackColor = DEFAULT_BACK_COLOR;
        }

        /// <summary>
        /// Always true, so the designer always writes ForeColor, which lives on the inner label.
        /// </summary>
        public bool ShouldSerializeForeColor() {
            return true;
        }

        #endregion

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {
            // Only an explicit Dispose call, with disposing true, releases the components
            // container.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The stripe is docked to the top at 3 pixels high. A fill table below it gives column 0
        /// (folder panel, icon and text) the remaining width and column 1 (links) its auto size.
        /// The fill panel is added before the stripe because WinForms docks in reverse z-order: the
        /// stripe takes the top first and the table fills the rest. Layout is suspended while
        /// everything is built.
        /// </summary>
        private void InitializeComponent() {
            this.stripePanel = new Panel();
            this.headerTextLabel = new Label();
            this.tableLayoutPanel = new TableLayoutPanel();
            this.headerPictureBox = new PictureBox();
            this.folderImagePanel = new Panel();
            this.linksPanel = new FlowLayoutPanel();
            this.parentTableLayoutPanel = new TableLayoutPanel();
            this.tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)(this.headerPictureBox)).BeginInit();
            this.folderImagePanel.SuspendLayout();
            this.parentTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // stripePanel
            //
            this.stripePanel.BackColor = Color.FromArgb(244, 121, 32);
            this.stripePanel.Dock = DockStyle.Top;
            this.stripePanel.Location = new Point(0, 0);
            this.stripePanel.Margin = new Padding(0);
            this.stripePanel.Name = "stripePanel";
            this.stripePanel.Size = new Size(368, 3);
            this.stripePanel.TabIndex = 0;
            //
            // headerTextLabel
            //
            this.headerTextLabel.AutoSize = true;
            this.headerTextLabel.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.headerTextLabel.ForeColor = Color.White;
            this.headerTextLabel.Location = new Point(25, 3);
            this.headerTextLabel.Margin = new Padding(3, 3, 3, 0);
            this.headerTextLabel.Name = "headerTextLabel";
            this.headerTextLabel.Size = new Size(223, 14);
            this.headerTextLabel.TabIndex = 0;
            this.headerTextLabel.Text = "<HeaderText> asdfaararart af long";
            this.headerTextLabel.TextAlign = ContentAlignment.MiddleLeft;
            //
            // tableLayoutPanel
            //
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel.BackColor = Color.Transparent;
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel.Controls.Add(this.headerTextLabel, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.headerPictureBox, 0, 0);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;
            this.tableLayoutPanel.Location = new Point(0, 0);
            this.tableLayoutPanel.Margin = new Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.Size = new Size(362, 16);
            this.tableLayoutPanel.TabIndex = 2;
            //
            // headerPictureBox
            //
            this.headerPictureBox.Location = new Point(3, 3);
            this.headerPictureBox.Name = "headerPictureBox";
            this.headerPictureBox.Size = new Size(16, 16);
            this.headerPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.headerPictureBox.TabIndex = 2;
            this.headerPictureBox.TabStop = false;
            //
            // folderImagePanel
            //
            this.folderImagePanel.AutoSize = true;
            this.folderImagePanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.folderImagePanel.BackgroundImageLayout = ImageLayout.Stretch;
            this.folderImagePanel.Controls.Add(this.tableLayoutPanel);
            this.folderImagePanel.Dock = DockStyle.Fill;
            this.folderImagePanel.Location = new Point(0, 0);
            this.folderImagePanel.Margin = new Padding(0);
            this.folderImagePanel.MinimumSize = new Size(200, 0);
            this.folderImagePanel.Name = "folderImagePanel";
            this.folderImagePanel.Size = new Size(362, 16);
            this.folderImagePanel.TabIndex = 4;
            //
            // linksPanel
            //
            this.linksPanel.Anchor = AnchorStyles.Right;
            this.linksPanel.AutoSize = true;
            this.linksPanel.BackColor = Color.Transparent;
            this.linksPanel.Location = new Point(366, 8);
            this.linksPanel.Name = "linksPanel";
            this.linksPanel.Size = new Size(0, 0);
            this.linksPanel.TabIndex = 3;
            this.linksPanel.WrapContents = false;
            //
            // parentTableLayoutPanel
            //
            this.parentTableLayoutPanel.ColumnCount = 2;
            this.parentTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.parentTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.parentTableLayoutPanel.Controls.Add(this.linksPanel, 1, 0);
            this.parentTableLayoutPanel.Controls.Add(this.folderImagePanel, 0, 0);
            this.parentTableLayoutPanel.Dock = DockStyle.Fill;
            this.parentTableLayoutPanel.Location = new Point(0, 3);
            this.parentTableLayoutPanel.Name = "parentTableLayoutPanel";
            this.parentTableLayoutPanel.RowCount = 1;
            this.parentTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.parentTableLayoutPanel.Size = new Size(368, 16);
            this.parentTableLayoutPanel.TabIndex = 5;
            //
            // StripedHeader
            //
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            base.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.DimGray;
            this.Controls.Add(this.parentTableLayoutPanel);
            this.Controls.Add(this.stripePanel);
            this.DoubleBuffered = true;
            this.Name = "StripedHeader";
            this.Size = new Size(368, 19);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((ISupportInitialize)(this.headerPictureBox)).EndInit();
            this.folderImagePanel.ResumeLayout(false);
            this.folderImagePanel.PerformLayout();
            this.parentTableLayoutPanel.ResumeLayout(false);
            this.parentTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
