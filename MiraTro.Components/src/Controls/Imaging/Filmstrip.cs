/*
 * Shows a row of square thumbnail controls between two scroll buttons and does no paging itself:
 * it builds, adds and removes thumbnails on request and turns loading, resizing, scroll-button
 * clicks and thumbnail clicks into events (FilmstripLoaded, FilmstripResized, ScrollRequested,
 * ThumbnailClicked) for a listener. Thumbnail size comes from the panel's height and the number
 * that fits comes from its width, so a listener can recompute both after FilmstripResized. Each
 * added thumbnail takes the right button's tab index and pushes the button one step later, and
 * removal steps it back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Properties;

namespace MiraTro.Components.Controls.Imaging
{
    /// <summary>
    /// Represents a collection of thumbnails for an image.
    /// </summary>
    [ToolboxItem(true)]
    public partial class Filmstrip : UserControl, IFilmstripView
    {
        #region Type Declarations and Constants

        #region Event Handlers
        /// <summary>
        /// Each event starts with an empty delegate, so raising it needs no null check even when
        /// nothing has subscribed.
        /// </summary>
        public event ScrollDelegate ScrollRequested = delegate {};
        public event EventHandler FilmstripResized = delegate {};
        public event EventHandler FilmstripLoaded = delegate {};
        public event ThumbnailSelectedDelegate ThumbnailClicked = delegate { };
        #endregion

        #region Constants

        /// <summary>
        /// The name to assign to thumbnail images.
        /// </summary>
        internal const string THUMBNAIL_NAME = "Thumbnail";

        /// <summary>
        /// The width of the margin for the thumbnails.
        /// </summary>
        internal const int _thumbnailMargin = 2;
        #endregion

        #endregion


        #region Properties
        /// <summary>
        /// Changes the controls backcolor
        /// </summary>
        public void SetControlBackgroundColor(Color color)
        {
            BackColor = color;
            btnScrollLeft.BackColor = color;
            btnScrollRight.BackColor = color;
            tableLayoutPanel.BackColor = color;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Filmstrip"/> class.
        /// </summary>
        public Filmstrip()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the buttons given tooltips are created
            // there.
            SetTooltips();
        }

        private void Filmstrip_Load(object sender, EventArgs e)
        {
            FilmstripLoaded(sender, e);
        }

        private void Filmstrip_Resize(object sender, EventArgs e)
        {
            FilmstripResized(sender, e);
        }

        private void SetTooltips()
        {
            _toolTip = new ToolTip();
            _toolTip.SetToolTip(btnScrollLeft, "Scroll left");
            _toolTip.SetToolTip(btnScrollRight, "Scroll right");
        }

        #endregion

        #region Methods

        public int ThumbnailSize
        {
            // Subtracts 6 from the panel height and truncates to int; for example a 137-pixel
            // panel gives 131-pixel thumbnails.
            get { return (int)(pnlThumbnails.Height - 6 * 1f); }
        }

        public void ClearThumbnailControls()
        {
            pnlThumbnails.Controls.Clear();
        }

        public void AddThumbnailToControl(FilmstripThumbnail thumbnail)
        {
            pnlThumbnails.Controls.Add(thumbnail);
        }

        public FilmstripThumbnail AddNewThumbnailControl(int thumbnailIndex, Color numberLabelColor)
        {
            FilmstripThumbnail pbxThumbnail = new FilmstripThumbnail();
            pbxThumbnail.Name = THUMBNAIL_NAME + thumbnailIndex;
            // Thumbnails are square and sized from ThumbnailSize when created, so thumbnails added
            // before a resize keep their old size here.
            pbxThumbnail.Height = ThumbnailSize;
            pbxThumbnail.Width = pbxThumbnail.Height;
            pbxThumbnail.Margin = new Padding(_thumbnailMargin);
            pbxThumbnail.Click += Thumbnail_Click;
            // The new thumbnail takes the right button's current tab index and the button then
            // moves up by one, so tabbing reaches the thumbnails in the order they were added
            // before the right button.
            pbxThumbnail.TabIndex = btnScrollRight.TabIndex;
            pbxThumbnail.NumberLabelColor = numberLabelColor;
            pbxThumbnail.Visible = true;
            // A loading placeholder is shown until a caller sets the real image.
            pbxThumbnail.Image = Resources.ThumnailLoading;
            // Position is the value reported through ThumbnailClicked, so it carries the caller's
            // thumbnailIndex.
            pbxThumbnail.Position = thumbnailIndex;
            btnScrollRight.TabIndex = btnScrollRight.TabIndex + 1;
            AddThumbnailToControl(pbxThumbnail);
            return pbxThumbnail;
        }

        private void Thumbnail_Click(object sender, EventArgs e)
        {
            // Only a FilmstripThumbnail sender raises ThumbnailClicked; any other sender is
            // ignored.
            FilmstripThumbnail thumbnail = sender as FilmstripThumbnail;
            if (thumbnail != null)
            {
                ThumbnailClicked(thumbnail.Position);
            }
        }

        /// <summary>
        /// Removes the last control from a flow control layout panel, For
        /// internal use only.
        /// </summary>
        public void RemoveLastThumbnailFromControl()
        {
            // Removes the most recently added thumbnail; callers must ensure at least one exists,
            // since an empty panel gives an index of -1.
            pnlThumbnails.Controls.RemoveAt(pnlThumbnails.Controls.Count - 1);
            // Undoes the tab index step made in AddNewThumbnailControl.
            btnScrollRight.TabIndex = btnScrollRight.TabIndex - 1;
        }

        /// <summary>
        /// Gets the number of thumbnail allowed based on the available width of the control.
        /// </summary>
        /// <value>The number of thumbnails based on available width.</value>
        public int NumberOfThumbnailsBasedOnAvailableWidth
        {
            get
            {
                // Each slot is ThumbnailSize plus the 2-pixel margin on both sides; for example a
                // 276-wide, 137-high panel gives 276 / (131 + 4) = 2, as integer division drops
                // the partial slot.
                return pnlThumbnails.Width / (ThumbnailSize + _thumbnailMargin * 2 * 1);
            }
        }

        /// <summary>
        /// Sets the enabled state of the btnScrollLeft button
        /// </summary>
        /// <param name="enabled"></param>
        public void SetBtnScrollLeftEnabled(bool enabled)
        {
            btnScrollLeft.Enabled = enabled;
        }

        /// <summary>
        /// Sets the enabled state of the btnScrollRight button
        /// </summary>
        /// <param name="enabled"></param>
        public void SetBtnScrollRightEnabled(bool enabled)
        {
            btnScrollRight.Enabled = enabled;
        }

        private void btnScrollLeft_Click(object sender, EventArgs e)
        {
            // The control does not move thumbnails itself; the listener decides what a scroll
            // means.
            ScrollRequested(ScrollDirection.Left);
        }

        private void btnScrollRight_Click(object sender, EventArgs e)
        {
            ScrollRequested(ScrollDirection.Right);
        }
        #endregion


        #region IFilmstripView Members

        /// <summary>
        /// These explicit members are reachable only through an IFilmstripView reference and
        /// forward to the inherited control properties; all are set-only except Visible, which can
        /// also be read.
        /// </summary>
        Point IFilmstripView.Location
        {
            set
            {
                Location = value;
            }
        }

        Padding IFilmstripView.Margin
        {
            set
            {
                Margin = value;
            }
        }

        string IFilmstripView.Name
        {
            set
            {
                Name = value;
            }
        }

        Size IFilmstripView.Size
        {
            set
            {
                Size = value;
            }
        }

        int IFilmstripView.TabIndex
        {
            set
            {
                TabIndex = value;
            }
        }

        bool IFilmstripView.Visible
        {
            get
            {
                return Visible;
            }
            set
            {
                Visible = value;
            }
        }

        #endregion
    }
}
