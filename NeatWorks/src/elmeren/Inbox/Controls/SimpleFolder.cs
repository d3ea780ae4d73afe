/*
 * Shows one folder as a clickable tile, either a small icon beside three text lines or a large
 * background image behind them. Text comes from the folder info through a formatter that the
 * supplied delegate returns; each of the three formatter fields fills one label and its tooltip.
 * Two flags, selected and active, drive the look: the public select methods set the first, focus
 * events set the second, and every change re-runs DisplayViewStyle. Clicks and double-clicks on
 * the child controls are passed on as this control's own events, so callers only need to subscribe
 * to the tile itself.
 */
using System;
using System.Windows.Forms;
using PeltaBex.SynoNix.SDK.Interop;
using System.ComponentModel;
using System.Drawing;
using com.elmeren.utilities;
using com.elmeren.containers;

namespace ElmeRen.Inbox.Controls {
    #pragma warning disable 1591

    /// <summary>
    /// A user control that displays simple folder info
    /// </summary>
    internal partial class SimpleFolder : UserControl{
        /// <summary>
        /// Uses the small-icon style with no formatter and no folder info; DisplayFolderInfo then
        /// does nothing, so the labels keep their designer text.
        /// </summary>
        public SimpleFolder() : this(ViewStyle.LittleImage, null, null) {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="viewStyle">The style to display the folder info in</param>
        /// <param name="folderInfo">The folder information</param>
        public SimpleFolder(ViewStyle viewStyle, FolderInfoFormatter.GetCurrentFormatterDelegate formatterFactory, FolderInfo folderInfo) {
            // Must run first: the labels, tooltip and panels used below exist only after this
            // call.
            InitializeComponent();

            Enter += new EventHandler(SimpleFolder_Enter);
            LostFocus += new EventHandler(SimpleFolder_LostFocus);
            Load +=new EventHandler(SimpleFolder_Load);

            this._selected = false;

            this._viewStyle = viewStyle;
            this._getCurrentFormatter = formatterFactory;
            this._folderInfo = folderInfo;
            
            // In the large-image style DisplayViewStyle sets this size again when Load fires.
            this.Size = SimpleFolder.GetDefaultControlSize(_viewStyle);
            
            this.DisplayFolderInfo();
        }

        /// <summary>
        /// Styling waits for Load, so calls to the select methods before then only set the flag
        /// until the control loads.
        /// </summary>
        private void SimpleFolder_Load(object sender, EventArgs e) {
            DisplayViewStyle();
        }

        /// <summary>
        /// Re-applies every style-dependent property from the current view style and flags, so it
        /// can be called repeatedly after any flag change.
        /// </summary>
        private void DisplayViewStyle() {
            switch (_viewStyle) {
                case ViewStyle.BigImage:
                    iconPanel.Visible = false;
                    this.BorderStyle = BorderStyle.None;

                    // Selected takes priority over active, and active over the plain image.
                    Bitmap image;
                    if (_selected)
                    {
                        image = Properties.Resources.SelectedFolder;
                    }
                    else if (_active)
                    {
                        image = Properties.Resources.UnselectedActiveFolder;
                    }
                    else
                    {
                        image = Properties.Resources.UnselectedFolder;
                    }

                    this.BackgroundImage = image;
                    this.Size = SimpleFolder.GetDefaultControlSize(ViewStyle.BigImage);

                    this.folderLabel1.ForeColor = _selected ? Color.White : Color.Black;
                    this.folderLabel2.ForeColor = _selected ? Color.White : Color.Black;
                    this.folderLabel3.ForeColor = _selected ? Color.White : Color.Black;

                    // Top padding that centres the three label rows vertically; e.g. a height of
                    // 100 with 14-pixel labels gives 50 - 21 = 29.
                    int padding =
                        (this.Height / 2) - ((this.folderLabel1.Height * 3) / 2);
                    this.tableLayoutPanel.Padding = new Padding(0, padding, 0, 0);

                    this.Cursor = Cursors.Hand;

                    break;

                case ViewStyle.LittleImage:
                    iconPanel.Visible = true;
                    // In the small-icon style selection appears only as a single-line border, and
                    // active state changes nothing visible.
                    this.BorderStyle = (_selected ? BorderStyle.FixedSingle : BorderStyle.None);
                    this.BackgroundImage = null;
                    this.folderLabel1.ForeColor = Color.Black;
                    this.folderLabel2.ForeColor = Color.Black;
                    this.folderLabel3.ForeColor = Color.Black;
                    this.tableLayoutPanel.Padding = new Padding(0, 0, 0, 0);

                    this.Cursor = Cursors.Default;
                    break;

                default:
                    throw new ArgumentException("Unhandled view style type");
            }
        }

        /// <summary>
        /// Only controls that take part in tab order become active; others ignore focus.
        /// </summary>
        private void SetAsActive() {
            if (this.TabStop) {
                _active = true;
                this.DisplayViewStyle();
            }
        }

        /// <summary>
        /// Redraws only when the state actually changes.
        /// </summary>
        private void SetAsInactive() {
            if (_active) {
                _active = false;
                this.DisplayViewStyle();
            }
        }

        public void DisplayAsSelected() {
            _selected = true;
            this.DisplayViewStyle();
        }

        public void DisplayAsUnselected() {
            _selected = false;
            this.DisplayViewStyle();
        }

        void SimpleFolder_LostFocus(object sender, EventArgs e) {
            this.SetAsInactive();
        }

        void SimpleFolder_Enter(object sender, EventArgs e) {
            this.SetAsActive();
        }

        /// <summary>
        /// Replacing the delegate does not refresh the labels; call RefreshFolderInfo afterwards.
        /// </summary>
        public FolderInfoFormatter.GetCurrentFormatterDelegate FormatterFactory {
            get { return _getCurrentFormatter; }
            set { _getCurrentFormatter = value; }
        }
        
        public WorkflowDocumentType DocumentType {
            get { return _docType; }
            set { _docType = value; }
        }

        /// <summary>
        /// Gets or sets the folder info being displayed
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FolderInfo FolderInfo {
            get {
                return _folderInfo;
            }
            set {
                // Setting the folder info refreshes the labels at once.
                _folderInfo = value;
                this.DisplayFolderInfo();
            }            
        }

        public void RefreshFolderInfo() {
            this.DisplayFolderInfo();
        }
        
        /// <summary>
        /// Null folder info leaves the labels untouched. With folder info present a formatter
        /// delegate must be set, since it is invoked on every refresh to get the current formatter.
        /// </summary>
        private void DisplayFolderInfo() {
            if (_folderInfo != null) {
                this.DocumentType = _folderInfo.DocumentType;

                FolderInfoFormatter formatter = this._getCurrentFormatter();
                this.SetTextValue(formatter.Field1, folderLabel1);
                this.SetTextValue(formatter.Field2, folderLabel2);
                this.SetTextValue(formatter.Field3, folderLabel3);                
            }
        }

        private void SetTextValue(FolderInfoFieldDetail fieldDetail, Label labelControl) {
            string displayValue = fieldDetail.GetDisplayValue(this._folderInfo);
            // Fields set to None keep an empty text, while a real field with no value shows
            // "<Blank>".
            if (fieldDetail.Field != FolderInfoField.None && string.IsNullOrEmpty(displayValue)) {
                displayValue = "<Blank>";
            }

            labelControl.Text = displayValue;
            // The tooltip mirrors the label so text cut short by ellipsis can still be read.
            toolTip.SetToolTip(labelControl, displayValue);
        }
        
        private void control_Click(object sender, EventArgs e) {
            // Focus can raise Enter and mark the tile active before the click is raised as this
            // control's own Click.
            this.Focus();
            this.OnClick(e);
        }

        private void control_DoubleClick(object sender, EventArgs e) {
            this.OnDoubleClick(e);
        }

        /// <summary>
        /// Static, so callers can lay out tiles before creating them.
        /// </summary>
        public static Size GetDefaultControlSize(ViewStyle style) {
            switch (style) {
                case ViewStyle.BigImage:
                    Size size = Properties.Resources.SelectedFolder.Size;
                    double dpiFactor = ccDPIUtil.getDPIfactor();
                    // The folder image size scaled by the DPI factor; e.g. a 100x80 image at
                    // factor 1.25 gives 125x100.
                    return new Size((int)(size.Width * dpiFactor), (int)(size.Height * dpiFactor));
                case ViewStyle.LittleImage:
                    // Fixed size that is not scaled by the DPI factor.
                    return new Size(184, 50);
                default:
                    throw new ArgumentException("Unhandled view style type");
            }
        }
        
        /// <summary>
        /// Re-applying the style recomputes size and label padding.
        /// </summary>
        public void AdjustTextToFit() {
            DisplayViewStyle();
        }

        #region Private fields

        private PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType _docType;
        private FolderInfo _folderInfo;
        /// <summary>
        /// Fixed for the life of the control; only the constructor sets it.
        /// </summary>
        private readonly ViewStyle _viewStyle;

        bool _selected;
        bool _active;
        FolderInfoFormatter.GetCurrentFormatterDelegate _getCurrentFormatter;

        #endregion
    }

    #pragma warning restore 1591
}
