/*
 * Shows one inbox item as a card: a page thumbnail on the left, its parsed field data in a grid on
 * the right, a page counter above, a button below, and two corner marks that page through
 * multi-page items. Page thumbnails sit in a dictionary keyed by 1-based position, and
 * _imagePosition picks the one SetThumbnail places in pnlThumbnail. Methods that add, remove or
 * reorder pages keep the keys contiguous from 1 and then refresh the counter and marks through
 * UpdateMultiPageControls. Two timers grow or shrink the corner marks a pixel per tick toward a
 * size set by the mouse state. Mouse, double-click and drag input from the child controls goes to
 * shared handlers that raise the container's own events with the item ID, current image ID and
 * document type.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ElmeRen.Inbox.Data;
using MiraTro.Components.Scanning;
using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Controls;
using System.Drawing.Imaging;

namespace ElmeRen.Inbox.Controls{
    /// <summary>
    /// A UserControl that implements IThumbnail. Construct it with an item; the constructor builds
    /// the child controls and loads the pages.
    /// </summary>
    internal class InboxItemThumbnailContainer : UserControl, IThumbnail
    {
        /// <summary>
        /// Raised with the item ID by a double-click on the card or a click on the review button.
        /// </summary>
        internal delegate void dgtInboxItemInspectorClick(Guid inboxItemID);
        /// <summary>
        /// Each event starts with an empty delegate, so the handlers can raise it with no null
        /// check.
        /// </summary>
        internal event dgtInboxItemInspectorClick InboxItemInspectorClick = delegate { };

        internal event dgtInboxItemThumbnailMouseDown InboxItemThumbnailMouseDown = delegate { };

        internal event dgtInboxItemThumbnailMouseUp InboxItemThumbnailMouseUp = delegate { };
        internal event dgtInboxItemThumbnailRightClicked InboxItemThumbnailRightClicked = delegate { };

        #region FIELDS
        private Guid _ID = Guid.Empty;
        /// <summary>
        /// 1-based key of the page on display; it is 0 only after the last page is removed.
        /// </summary>
        private int _imagePosition = 1;
        /// <summary>
        /// Keys run from 1 to Count with no gaps; RemoveImage and MoveImagePosition shift entries
        /// to keep it so.
        /// </summary>
        private readonly Dictionary<int, InboxItemThumbnail> _images = new Dictionary<int, InboxItemThumbnail>();
        private PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType _type;
        /// <summary>
        /// Target state for the left mark's timer; the left mark only uses EAR_NORMAL and
        /// EAR_PULLED.
        /// </summary>
        private int _leftEarMarkMode = EAR_NORMAL;
        private const int EAR_NORMAL = 1;
        /// <summary>
        /// The three states map to target widths in the tick handlers: normal 23, tipped 27, pulled
        /// 33 pixels.
        /// </summary>
        private const int EAR_PULLED = 3;
        private int _rightEarMarkMode = EAR_NORMAL;
        private const int EAR_TIPPED = 2;
        private System.Windows.Forms.Label lblMultiPage;
        private System.Windows.Forms.Timer timerLeftEarMark;
        private System.Windows.Forms.Timer timerRightEarMark;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlThumbnail;
        private GridDescriptorViewer gridDescriptorViewer;
        private MiraTro.Components.Controls.Buttons.StandardButton btnReviewAndFile;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private MiraTro.Components.Controls.Imaging.HighQualityPictureBox rightEarMark;
        private MiraTro.Components.Controls.Imaging.HighQualityPictureBox leftEarMark;
        private MiraTro.Components.Controls.MultiTalentedPanel gradientPanel;
        private MiraTro.Components.Controls.MultiTalentedPanel shadowPanel;
        #endregion
        #region CONSTRUCTORS
        /// <summary>
        /// Initialize must run before RefreshItem, because RefreshItem needs the child controls and
        /// reads _type when it fills the grid.
        /// </summary>
        public InboxItemThumbnailContainer(IInboxItem inboxItem) {
            this.Initialize(inboxItem.ID, inboxItem.DocumentType);
            this.RefreshItem(inboxItem);
        }
        #endregion PROPERTIES

        #region Properties
        public Dictionary<Int32, InboxItemThumbnail> Images { get { return this._images; } }
        public PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType Type { get { return this._type; } set { this._type = value; } }
        public Boolean Highlighted {
            // Highlight state is read back from the border colour, so any other code that sets the
            // orange border also makes this report true.
            get { return gradientPanel.BorderColor.Equals(Color.FromArgb(244, 121, 32)); }
            set {
                // Selected cards get an orange border and a drop shadow; others get a light grey
                // border and no shadow.
                Color clr = (value) ? Color.FromArgb(244, 121, 32) : Color.FromArgb(220, 220, 220);
                this.SuspendLayout();
                gradientPanel.BorderColor = clr;             
                shadowPanel.DropShadow = value;
                this.ResumeLayout();
            }
        }

        public Int32 ImagePosition {
            get { return this._imagePosition; }
            set { this._imagePosition = value; }
        }

        /// <summary>
        /// Throws KeyNotFoundException if no page has key _imagePosition, for example once every
        /// page is removed and the position is 0.
        /// </summary>
        public InboxItemThumbnail CurrentThumbnail { get { return this.Images[this._imagePosition]; } }

        /// <summary>
        /// Gets or sets the Inbox item's unique ID number.
        /// </summary>
        public Guid InboxItemID {
            get { return this._ID; }
            set { this._ID = value; }
        }

        /// <summary>
        /// Gets or sets the current page's image ID (NOT the same as the image position).
        /// </summary>
        public Guid ImageID {
            get { return this.Images[this._imagePosition].ImageID; }
            set { this.Images[this._imagePosition].ImageID = value; }
        }

        /// <summary>
        /// Gets or sets the current page image.
        /// </summary>
        public Image Image {
            get { return this.Images[this._imagePosition].Image; }
            set { this.Images[this._imagePosition].Image = value; }
        }
        #endregion PROPERTIES

        #region METHODS

        #region Update

        /// <summary>
        /// Reloads the card for a new item: the grid first, then a fresh set of thumbnails. The
        /// position goes back to 1 because the new item may have fewer pages than the old one.
        /// </summary>
        public void RefreshItem(IInboxItem item) {
            this.RefreshGridDescriptorViewer(item);
            // The old thumbnails are disposed and then dropped from the dictionary here.
            this.DisposeImages();
            this.Images.Clear();
            this.CreateThumbnails(item);
            this._imagePosition = 1;
            this.SetThumbnail();
            this.UpdateMultiPageControls();
        }

        public void RefreshGridDescriptorViewer(IInboxItem item) {
            // Only fields the mapper reports as parsed reach the grid; it is drawn with the
            // current _type.
            gridDescriptorViewer.SetFieldData(GetParsedFieldData(item.FieldData), this._type, true);
            gridDescriptorViewer.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gridDescriptorViewer.WriteFieldDataText(false);
            gridDescriptorViewer.Refresh();
        }

        /// <summary>
        /// Copies the fields whose keys pass IsFieldDataParsed into a new dictionary; an empty
        /// input gives an empty result.
        /// </summary>
        private static Dictionary<Int16, string> GetParsedFieldData(Dictionary<Int16, string> data) {
            Dictionary<Int16, string> parsed = new Dictionary<short, string>();
            foreach (KeyValuePair<Int16, string> field in data) {
                if (GridDescriptorParsedDataMapper.IsFieldDataParsed(field.Key)) parsed.Add(field.Key, field.Value);
            }
            return parsed;
        }
        #endregion Update

        internal void Initialize(Guid id, PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType docType) {
            // Builds the child controls first, since every other member uses them.
            this.InitializeComponent();
            this._ID = id;
            this._type = docType;
            this.Name = "Thumbnail_" + id;
        }

        public void SetMouseOverHighlight(Boolean highlighted) {
            // Hover only shows or hides the shadow on a card that is not highlighted, so moving
            // off a selected card keeps its shadow.
            if (!this.Highlighted) shadowPanel.DropShadow = highlighted;
        }

        /// <summary>
        /// New pages are added after the existing ones. Only a starting position of 1 changes the
        /// page on display; any other value leaves the current page shown and updates the counter.
        /// </summary>
        public void AddImages(IInboxItem inboxItem, Int32 startingPosition) {
            this.CreateThumbnails(inboxItem);
            if (startingPosition == 1) {
                this._imagePosition = startingPosition;
                this.SetThumbnail();
            }
            this.UpdateMultiPageControls();
        }

        public void RemoveImage(Int32 imagePosition) {
            this.RemoveImage(imagePosition, true);
        }

        /// <summary>
        /// Deletes the page and shifts the later keys down by one. For example, with pages 1–3,
        /// removing 2 leaves Count 2, and the loop moves key 3 to key 2. If the current position
        /// then exceeds Count it moves to the new last page.
        /// </summary>
        public void RemoveImage(Int32 imagePosition, Boolean dispose) {
            if (dispose) {
                this._images[imagePosition].disposeImages();
                this._images[imagePosition].Dispose();
            }
            this._images.Remove(imagePosition);
            for (Int32 i = imagePosition; i <= this._images.Count; i++) {
                this._images.Add(i, this._images[i + 1]);
                this._images.Remove(i + 1);
            }
            if (this._imagePosition > this._images.Count) this._imagePosition = this._images.Count;
            this.SetThumbnail();
            this.UpdateMultiPageControls();
        }

        /// <summary>
        /// Moves the current page to a new key and shifts the pages between down or up to fill the
        /// gap. For example, with 4 pages, moving page 1 to 3 gives the order 2, 3, 1, 4. The same
        /// thumbnail stays on display, so SetThumbnail is not needed.
        /// </summary>
        public void MoveImagePosition(Int32 imagePositionNew) {
            InboxItemThumbnail temp = this.CurrentThumbnail;
            this.Images.Remove(this.ImagePosition);
            if (imagePositionNew > this.ImagePosition) {
                for (Int32 i = this.ImagePosition + 1; i <= imagePositionNew; i++) {
                    this.Images.Add(i - 1, this.Images[i]);
                    this.Images.Remove(i);
                }
            } else if (imagePositionNew < this.ImagePosition) {
                for (Int32 i = this.ImagePosition - 1; i >= imagePositionNew; i--) {
                    this.Images.Add(i + 1, this.Images[i]);
                    this.Images.Remove(i);
                }
            }            
            this.Images.Add(imagePositionNew, temp);
            this.ImagePosition = imagePositionNew;
            this.UpdateMultiPageControls();
        }

        public void RemoveCurrentImage(){
            this.RemoveImage(this._imagePosition);
        }

        /// <summary>
        /// Shows the page at _imagePosition and updates the counter; the corner marks are left as
        /// they are.
        /// </summary>
        public void ReloadImage() {
            if (this._images.Count > 0) {
                this.lblMultiPage.Text = "[" + this._imagePosition + " / " + this._images.Count + "]";
                this.SetThumbnail();
            }
        }

        /// <summary>
        /// Disposes each thumbnail but leaves it in the dictionary; callers that reuse the
        /// dictionary clear it afterwards.
        /// </summary>
        public void DisposeImages() {
            foreach (KeyValuePair<Int32, InboxItemThumbnail> pair in _images) {
                pair.Value.disposeImages();
                _images[pair.Key].Dispose();
            }
        }
        #endregion METHODS

        /// <summary>
        /// Numbering continues from the current count. For example, with 2 pages present and 3 new
        /// ones, the keys are 3, 4 and 5. Each page image is converted, fills the panel, and sends
        /// its mouse events to the container's handlers.
        /// </summary>
        private void CreateThumbnails(IInboxItem item) {
            Int32 pagePosition = this.Images.Count;
            InboxItemThumbnail pb;
            foreach (IQuickScanPage page in item.Pages) {
                pagePosition++;
                pb = new InboxItemThumbnail(item.ID, page.PageID, PeltaBex.SynoNix.SDK.Interop.ImageProcessing.Instance.ConvertToImage(page.Thumbnail));
                pb.Dock = DockStyle.Fill;
                pb.MouseMove += new MouseEventHandler(this_MouseMove);
                pb.MouseEnter += new System.EventHandler(thumbnail_MouseEnter);
                pb.MouseLeave += new System.EventHandler(thumbnail_MouseLeave);
                pb.MouseDown += new System.Windows.Forms.MouseEventHandler(this_MouseDown);
                pb.MouseUp += new System.Windows.Forms.MouseEventHandler(this_MouseUp);
                this.Images.Add(pagePosition, pb);
            }
        }

        #region Update

        /// <summary>
        /// Takes the first thumbnail out of pnlThumbnail, leaving the corner marks there, and then
        /// adds the page at _imagePosition if that key is in range.
        /// </summary>
        private void SetThumbnail() {
            for (int i = 0; i < this.pnlThumbnail.Controls.Count; i++) {
                if (this.pnlThumbnail.Controls[i] is InboxItemThumbnail) {
                    this.pnlThumbnail.Controls.RemoveAt(i);
                    break;
                }
            }
            if (this.Images.Count > 0 && this._imagePosition <= this.Images.Count) {
                InboxItemThumbnail pb = this.Images[this._imagePosition];
                // The handler is removed before it is added, so a thumbnail shown more than once
                // still raises only one DoubleClick or MouseEnter call.
                pb.DoubleClick -= new EventHandler(this_DoubleClick);
                pb.DoubleClick += new EventHandler(this_DoubleClick);
                pb.MouseEnter -= new EventHandler(control_MouseEnter);
                pb.MouseEnter += new EventHandler(control_MouseEnter);
                this.pnlThumbnail.Controls.Add(pb);
            }
        }

      
        /// <summary>
        /// With more than one page, shows the counter (for example "[2 / 5]"), both corner marks
        /// and a single-line border on every thumbnail. With one or no page, the counter is blank
        /// and the marks and borders are hidden.
        /// </summary>
        private void UpdateMultiPageControls() {
            bool addEars = false;
            BorderStyle borderStyle = BorderStyle.None;
            if (this._images.Count > 1) {
                addEars = true;
                this.lblMultiPage.Text = "[" + this._imagePosition + " / " + this._images.Count + "]";
                borderStyle = BorderStyle.FixedSingle;
            } else this.lblMultiPage.Text = "";
            this.leftEarMark.Visible = addEars;
            this.rightEarMark.Visible = addEars;
            foreach (KeyValuePair<Int32, InboxItemThumbnail> pair in this.Images)
                pair.Value.BorderStyle = borderStyle; 
        }
        #endregion Update

        #region DISPOSE
        /// <summary>
        /// When disposing, the component container (holding both timers) is disposed, then the page
        /// thumbnails.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (this.components != null) components.Dispose();
                this.DisposeImages();
            }
            base.Dispose(disposing);
        }
        #endregion DISPOSE

        #region OTHER

        #region EAR MARK Functions
        private void StartLeftEarMarkTimer() {
            // Only starts a stopped timer; a running timer just picks up the new mode on its next
            // tick.
            if (!this.timerLeftEarMark.Enabled) {
                this.timerLeftEarMark.Enabled = true;
                this.timerLeftEarMark.Start();
            }
        }

        private void StartRightEarMarkTimer() {
            if (!this.timerRightEarMark.Enabled) {
                this.timerRightEarMark.Enabled = true;
                this.timerRightEarMark.Start();
            }
        }

        private void thumbnail_MouseLeave(object sender, EventArgs e) {
            this._rightEarMarkMode = EAR_NORMAL;
            this.StartRightEarMarkTimer();
        }

        /// <summary>
        /// Hovering the page tips the right mark to 27 pixels as a hint; leaving the page returns
        /// it to 23.
        /// </summary>
        private void thumbnail_MouseEnter(object sender, EventArgs e) {
            this._rightEarMarkMode = EAR_TIPPED;
            this.StartRightEarMarkTimer();
        }

        /// <summary>
        /// Also raises the container's MouseEnter, so hover highlighting holds while the pointer is
        /// over the mark.
        /// </summary>
        private void leftEarMark_MouseEnter(object sender, EventArgs e) {
            this.OnMouseEnter(e);
            this._leftEarMarkMode = EAR_PULLED;
            this.StartLeftEarMarkTimer();
        }

        private void leftEarMark_MouseLeave(object sender, EventArgs e) {
            this._leftEarMarkMode = EAR_NORMAL;
            this.StartLeftEarMarkTimer();
        }

        private void rightEarMark_MouseEnter(object sender, EventArgs e) {
            this.OnMouseEnter(e);
            this._rightEarMarkMode = EAR_PULLED;
            this.StartRightEarMarkTimer();
        }

        private void rightEarMark_MouseLeave(object sender, EventArgs e) {
            this._rightEarMarkMode = EAR_NORMAL;
            this.StartRightEarMarkTimer();
        }

        /// <summary>
        /// Each 50 ms tick moves the left mark one pixel toward its target. Pulled grows it from 23
        /// to 33 in 10 ticks (about half a second), and normal shrinks it back. The timer stops
        /// when the width reaches the target.
        /// </summary>
        private void timerLeftEarMark_Tick(object sender, EventArgs e) {
            if (this._leftEarMarkMode == EAR_NORMAL) {
                if (this.leftEarMark.Width > 23) {
                    this.leftEarMark.Height--;
                    this.leftEarMark.Width--;
                }
                if (this.leftEarMark.Width == 23) {
                    this.timerLeftEarMark.Enabled = false;
                    this.timerLeftEarMark.Stop();
                    return;
                }
            } else if (this._leftEarMarkMode == EAR_PULLED) {
                if (this.leftEarMark.Width < 33) {
                    this.leftEarMark.Height++;
                    this.leftEarMark.Width++;
                }
                if (this.leftEarMark.Width == 33) {
                    this.timerLeftEarMark.Enabled = false;
                    this.timerLeftEarMark.Stop();
                }
            }
        }

        /// <summary>
        /// Works like the left mark's timer, but each width change moves Left the other way, so the
        /// mark's right edge stays at the panel's right side. Tipped aims at 27 pixels from either
        /// side, so a pulled mark shrinks back to 27 when the pointer leaves for the page.
        /// </summary>
        private void timerRightEarMark_Tick(object sender, EventArgs e) {
            if (this._rightEarMarkMode == EAR_NORMAL) {
                if (this.rightEarMark.Width > 23) {
                    this.rightEarMark.Height--;
                    this.rightEarMark.Left++;
                    this.rightEarMark.Width--;
                }
                if (this.rightEarMark.Width == 23) {
                    this.timerRightEarMark.Enabled = false;
                    this.timerRightEarMark.Stop();
                    return;
                }
            } else if (this._rightEarMarkMode == EAR_TIPPED) {
                if (this.rightEarMark.Width > 27) {
                    this.rightEarMark.Height--;
                    this.rightEarMark.Left++;
                    this.rightEarMark.Width--;                
                } else if (this.rightEarMark.Width < 27) {
                    this.rightEarMark.Height++;
                    this.rightEarMark.Width++;
                    this.rightEarMark.Left--;
                }
                if (this.rightEarMark.Width == 27) {
                    this.timerRightEarMark.Enabled = false;
                    this.timerRightEarMark.Stop();
                    return;
                }
            } else if (this._rightEarMarkMode == EAR_PULLED) {
                if (this.rightEarMark.Width < 33) {
                    this.rightEarMark.Height++;
                    this.rightEarMark.Width++;
                    this.rightEarMark.Left--;
                }
                if (this.rightEarMark.Width == 33) {
                    this.timerRightEarMark.Enabled = false;
                    this.timerRightEarMark.Stop();
                }
            }
        }

        /// <summary>
        /// Builds the layout. shadowPanel pads 5 pixels right and bottom for the shadow around
        /// gradientPanel. The table puts the counter at column 0 row 0, the thumbnail panel across
        /// rows 1–2, the button across rows 3–4, and the grid in column 1 across rows 1–3. Both
        /// mark timers tick every 50 ms.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InboxItemThumbnailContainer));
            this.timerRightEarMark = new System.Windows.Forms.Timer(this.components);
            this.timerLeftEarMark = new System.Windows.Forms.Timer(this.components);
            this.shadowPanel = new MiraTro.Components.Controls.MultiTalentedPanel();
            this.gradientPanel = new MiraTro.Components.Controls.MultiTalentedPanel();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblMultiPage = new System.Windows.Forms.Label();
            this.pnlThumbnail = new System.Windows.Forms.Panel();
            this.leftEarMark = new MiraTro.Components.Controls.Imaging.HighQualityPictureBox();
            this.rightEarMark = new MiraTro.Components.Controls.Imaging.HighQualityPictureBox();
            this.btnReviewAndFile = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.gridDescriptorViewer = new GridDescriptorViewer();
            this.shadowPanel.SuspendLayout();
            this.gradientPanel.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.pnlThumbnail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.leftEarMark)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightEarMark)).BeginInit();
            this.SuspendLayout();
            // 
            // timerRightEarMark
            // 
            this.timerRightEarMark.Interval = 50;
            this.timerRightEarMark.Tick += new System.EventHandler(this.timerRightEarMark_Tick);
            // 
            // timerLeftEarMark
            // 
            this.timerLeftEarMark.Interval = 50;
            this.timerLeftEarMark.Tick += new System.EventHandler(this.timerLeftEarMark_Tick);
            // 
            // shadowPanel
            // 
            this.shadowPanel.BackColor = System.Drawing.Color.Transparent;
            this.shadowPanel.BorderColor = System.Drawing.Color.Empty;
            this.shadowPanel.BorderWidth = 0;
            this.shadowPanel.Controls.Add(this.gradientPanel);
            this.shadowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shadowPanel.GradientAngle = 0;
            this.shadowPanel.GradientColor = System.Drawing.Color.Empty;
            this.shadowPanel.Location = new System.Drawing.Point(2, 2);
            this.shadowPanel.Name = "shadowPanel";
            this.shadowPanel.Padding = new System.Windows.Forms.Padding(0, 0, 5, 5);
            this.shadowPanel.ShadowColor = System.Drawing.Color.Black;
            this.shadowPanel.ShadowCornerRadius = 2;
            this.shadowPanel.ShadowDepth = 0;
            this.shadowPanel.ShadowOffset = 5;
            this.shadowPanel.Size = new System.Drawing.Size(346, 196);
            this.shadowPanel.TabIndex = 20;
            // 
            // gradientPanel
            // 
            this.gradientPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.gradientPanel.BorderColor = System.Drawing.Color.Gainsboro;
            this.gradientPanel.BorderWidth = 2;
            this.gradientPanel.Controls.Add(this.tableLayoutPanel);
            this.gradientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel.GradientAngle = 90;
            this.gradientPanel.GradientColor = System.Drawing.Color.White;
            this.gradientPanel.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel.Name = "gradientPanel";
            this.gradientPanel.ShadowColor = System.Drawing.Color.Empty;
            this.gradientPanel.ShadowCornerRadius = 2;
            this.gradientPanel.ShadowDepth = 0;
            this.gradientPanel.ShadowOffset = 5;
            this.gradientPanel.Size = new System.Drawing.Size(341, 191);
            this.gradientPanel.TabIndex = 20;
            this.gradientPanel.UseGradient = true;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.gridDescriptorViewer, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.lblMultiPage, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.pnlThumbnail, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.btnReviewAndFile, 0, 3);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 5;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(337, 187);
            this.tableLayoutPanel.TabIndex = 20;
            this.tableLayoutPanel.DoubleClick += new System.EventHandler(this.this_DoubleClick);
            this.tableLayoutPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.this_MouseMove);
            this.tableLayoutPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.this_MouseDown);
            this.tableLayoutPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.this_MouseUp);
            this.tableLayoutPanel.MouseEnter += new System.EventHandler(this.control_MouseEnter);
            // 
            // lblMultiPage
            // 
            this.lblMultiPage.AutoSize = true;
            this.lblMultiPage.BackColor = System.Drawing.Color.Transparent;
            this.lblMultiPage.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblMultiPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMultiPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(32)))));
            this.lblMultiPage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMultiPage.Location = new System.Drawing.Point(3, 0);
            this.lblMultiPage.Name = "lblMultiPage";
            this.lblMultiPage.Size = new System.Drawing.Size(33, 13);
            this.lblMultiPage.TabIndex = 13;
            this.lblMultiPage.Text = "1 / 1";
            this.lblMultiPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMultiPage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.this_MouseMove);
            this.lblMultiPage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.this_MouseDown);
            this.lblMultiPage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.this_MouseUp);
            this.lblMultiPage.MouseEnter += new System.EventHandler(this.control_MouseEnter);
            // 
            // pnlThumbnail
            // 
            this.pnlThumbnail.BackColor = System.Drawing.Color.Transparent;
            this.pnlThumbnail.Controls.Add(this.leftEarMark);
            this.pnlThumbnail.Controls.Add(this.rightEarMark);
            this.pnlThumbnail.Location = new System.Drawing.Point(1, 14);
            this.pnlThumbnail.Margin = new System.Windows.Forms.Padding(1);
            this.pnlThumbnail.Name = "pnlThumbnail";
            this.tableLayoutPanel.SetRowSpan(this.pnlThumbnail, 2);
            this.pnlThumbnail.Size = new System.Drawing.Size(130, 146);
            this.pnlThumbnail.TabIndex = 14;
            this.pnlThumbnail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.this_MouseMove);
            this.pnlThumbnail.MouseDown += new System.Windows.Forms.MouseEventHandler(this.this_MouseDown);
            this.pnlThumbnail.MouseUp += new System.Windows.Forms.MouseEventHandler(this.this_MouseUp);
            this.pnlThumbnail.MouseEnter += new System.EventHandler(this.control_MouseEnter);
            // 
            // leftEarMark
            // 
            this.leftEarMark.Image = ((System.Drawing.Image)(resources.GetObject("leftEarMark.Image")));
            this.leftEarMark.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
            this.leftEarMark.Location = new System.Drawing.Point(0, 0);
            this.leftEarMark.Name = "leftEarMark";
            this.leftEarMark.Size = new System.Drawing.Size(23, 23);
            this.leftEarMark.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.leftEarMark.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            this.leftEarMark.TabIndex = 22;
            this.leftEarMark.TabStop = false;
            this.leftEarMark.Visible = false;
            this.leftEarMark.MouseLeave += new System.EventHandler(this.leftEarMark_MouseLeave);
            this.leftEarMark.MouseMove += new System.Windows.Forms.MouseEventHandler(this.this_MouseMove);
            this.leftEarMark.MouseClick += new System.Windows.Forms.MouseEventHandler(this.leftEarMark_MouseClick);
            this.leftEarMark.MouseDown += new System.Windows.Forms.MouseEventHandler(this.this_MouseDown);
            this.leftEarMark.MouseUp += new System.Windows.Forms.MouseEventHandler(this.this_MouseUp);
            this.leftEarMark.MouseEnter += new System.EventHandler(this.leftEarMark_MouseEnter);
            // 
            // rightEarMark
            // 
            this.rightEarMark.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rightEarMark.Image = ((System.Drawing.Image)(resources.GetObject("rightEarMark.Image")));
            this.rightEarMark.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
            this.rightEarMark.Location = new System.Drawing.Point(107, 0);
            this.rightEarMark.Name = "rightEarMark";
            this.rightEarMark.Size = new System.Drawing.Size(23, 23);
            this.rightEarMark.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.rightEarMark.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            this.rightEarMark.TabIndex = 21;
            this.rightEarMark.TabStop = false;
            this.rightEarMark.Visible = false;
            this.rightEarMark.MouseLeave += new System.EventHandler(this.rightEarMark_MouseLeave);
            this.rightEarMark.MouseMove += new System.Windows.Forms.MouseEventHandler(this.this_MouseMove);
            this.rightEarMark.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rightEarMark_MouseClick);
            this.rightEarMark.MouseDown += new System.Windows.Forms.MouseEventHandler(this.this_MouseDown);
            this.rightEarMark.MouseUp += new System.Windows.Forms.MouseEventHandler(this.this_MouseUp);
            this.rightEarMark.MouseEnter += new System.EventHandler(this.rightEarMark_MouseEnter);
            // 
            // btnReviewAndFile
            // 
            this.btnReviewAndFile.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnReviewAndFile.BackColor = System.Drawing.Color.Transparent;
            this.btnReviewAndFile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReviewAndFile.Location = new System.Drawing.Point(20, 164);
            this.btnReviewAndFile.Margin = new System.Windows.Forms.Padding(20, 3, 20, 3);
            this.btnReviewAndFile.Name = "btnReviewAndFile";
            this.tableLayoutPanel.SetRowSpan(this.btnReviewAndFile, 2);
            this.btnReviewAndFile.Size = new System.Drawing.Size(95, 22);
            this.btnReviewAndFile.TabIndex = 19;
            this.btnReviewAndFile.Text = "Review + File";
            this.btnReviewAndFile.Click += new System.EventHandler(this.btnReviewAndFile_Click);
            this.btnReviewAndFile.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnReviewAndFile_MouseDown);            
            this.btnReviewAndFile.MouseEnter += new System.EventHandler(this.control_MouseEnter);
            // 
            // gridDescriptorViewer
            // 
            this.gridDescriptorViewer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gridDescriptorViewer.AutoScroll = true;
            this.gridDescriptorViewer.AutoSize = true;
            this.gridDescriptorViewer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gridDescriptorViewer.BackColor = System.Drawing.Color.Transparent;
            this.gridDescriptorViewer.CenterDataVertically = true;
            this.gridDescriptorViewer.Location = new System.Drawing.Point(140, 16);
            this.gridDescriptorViewer.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.gridDescriptorViewer.MinimumSize = new System.Drawing.Size(80, 80);
            this.gridDescriptorViewer.Name = "gridDescriptorViewer";
            this.tableLayoutPanel.SetRowSpan(this.gridDescriptorViewer, 3);
            this.gridDescriptorViewer.Size = new System.Drawing.Size(192, 156);
            this.gridDescriptorViewer.TabIndex = 16;
            this.gridDescriptorViewer.DoubleClick += new System.EventHandler(this.this_DoubleClick);
            this.gridDescriptorViewer.MouseMove += new System.Windows.Forms.MouseEventHandler(this.this_MouseMove);
            this.gridDescriptorViewer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.this_MouseDown);
            this.gridDescriptorViewer.MouseUp += new System.Windows.Forms.MouseEventHandler(this.this_MouseUp);
            this.gridDescriptorViewer.MouseEnter += new System.EventHandler(this.control_MouseEnter);
            // 
            // InboxItemThumbnailContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.shadowPanel);
            this.Margin = new System.Windows.Forms.Padding(15);
            this.Name = "InboxItemThumbnailContainer";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(350, 200);          
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.this_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.this_MouseDown);
            this.SizeChanged += new EventHandler(this.InboxItemThumbnailContainer_SizeChanged);
            this.shadowPanel.ResumeLayout(false);
            this.gradientPanel.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.pnlThumbnail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.leftEarMark)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightEarMark)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion EAR MARK Functions

        #region EVENT HANDLERS
        private void this_MouseDown(object sender, MouseEventArgs e) {
            // Raises MouseDown for every button except a right press made with Control as the only
            // modifier key held.
            if (!e.Button.Equals(MouseButtons.Right) || !ModifierKeys.Equals(System.Windows.Forms.Keys.Control)) 
                this.InboxItemThumbnailMouseDown(this.InboxItemID, this.ImageID, this.Type, e.Button);
        }

        private void this_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            this.InboxItemThumbnailMouseUp(this.InboxItemID, this.ImageID, this.Type, e.Button);
            // A right release also raises RightClicked, with coordinates relative to the control
            // that got the event and two empty GUIDs.
            if (e.Button == MouseButtons.Right) this.InboxItemThumbnailRightClicked(sender, e.X, e.Y, Guid.Empty, Guid.Empty);
        }
       
        private void rightEarMark_MouseClick(object sender, MouseEventArgs e) {
            if (e.Button.Equals(MouseButtons.Left)) {
                // Steps forward and wraps: on the last of 3 pages, a left click goes back to page
                // 1.
                if (this._imagePosition == this._images.Count) this._imagePosition = 1;
                else this._imagePosition++;
                this.ReloadImage();
            }
        }

        private void leftEarMark_MouseClick(object sender, MouseEventArgs e) {
            if (e.Button.Equals(MouseButtons.Left)) {
                // Steps back and wraps: on page 1 of 3, a left click goes to page 3.
                if (this._imagePosition == 1) this._imagePosition = this._images.Count;
                else this._imagePosition--;
                this.ReloadImage();
            }
        }

        private void this_MouseMove(object sender, MouseEventArgs e) {
            // A move with the left button held starts a drag carrying the item ID as text;
            // DoDragDrop does not return until the drag ends.
            if (e.Button == MouseButtons.Left)
                this.DoDragDrop(this.InboxItemID.ToString(), DragDropEffects.Copy | DragDropEffects.Move);
        }
        
        private void this_DoubleClick(object sender, EventArgs e) {
            this.InboxItemInspectorClick(this.InboxItemID);
        }

        private void InboxItemThumbnailContainer_SizeChanged(object sender, EventArgs e) { 
            // Stretches the grid to the right edge, less a 7-pixel margin. For example, a
            // 350-pixel card with the grid at Left 140 gives a width of 203.
            gridDescriptorViewer.Width = this.Width - this.gridDescriptorViewer.Left - 7;
        }

        /// <summary>
        /// Child controls pass their MouseEnter to the container, so a hover anywhere on the card
        /// counts as a hover on the card.
        /// </summary>
        private void control_MouseEnter(object sender, EventArgs e) {
            this.OnMouseEnter(e);
        }

        private void btnReviewAndFile_Click(object sender, System.EventArgs e) {
            this.InboxItemInspectorClick(this.InboxItemID);
        }

        private void btnReviewAndFile_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
            // A press on the button is reported like a press anywhere else on the card.
            this.this_MouseDown(sender, e);
        }
        #endregion EVENT HANDLERS

        #endregion OTHER
    }
}
