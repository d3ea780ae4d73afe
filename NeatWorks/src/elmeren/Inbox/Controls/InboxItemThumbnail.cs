/*
 * Wraps an image as a thumbnail that also carries two Guid identifiers: one for the containing
 * inbox item and one for the image itself. Each constructor hands the image to the base Thumbnail
 * and then sets both IDs. The sized overload then applies Width and Height. The explicit
 * IThumbnail.Image maps onto the inherited Image property.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MiraTro.Components.Controls.Imaging;
using PeltaBex.SynoNix.SDK.Interop;

namespace ElmeRen.Inbox.Controls
{
    /// <summary>
    /// An image cell that contains an inbox item thumbnail.
    /// </summary>
    [DesignerCategory("UserControl")]
    public class InboxItemThumbnail : Thumbnail, IThumbnail, ICloneable
    {
        #region Variables

        /// <summary>
        /// Both IDs start as Guid.Empty, and every constructor overwrites them.
        /// </summary>
        private Guid _containerID = Guid.Empty;
        private Guid _imageID = Guid.Empty;

        #endregion

        public InboxItemThumbnail(Guid containerID, Guid imageID, Image image) : base(image)
        {
            InboxItemID = containerID;
            ImageID = imageID;
        }

        /// <summary>
        /// Chains to the three-argument constructor first, so the image and IDs are set before
        /// Width and Height.
        /// </summary>
        public InboxItemThumbnail(Guid containerID, Guid imageID, Image image, int width, int height)
            : this(containerID, imageID, image)
        {
            Width = width;
            Height = height;
        }

        /// <summary>
        /// The copy gets its own Image.Clone() bitmap, so the two thumbnails never share one Image
        /// object.
        /// </summary>
        public object Clone()
        {
            return new InboxItemThumbnail(InboxItemID, ImageID, (Image) Image.Clone());
        }

        #region Properties

        public Guid InboxItemID
        {
            get { return _containerID; }
            set { _containerID = value; }
        }

        public Guid ImageID
        {
            get { return _imageID; }
            set { _imageID = value; }
        }

        #endregion
        #region Component Designer generated code

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(96, 96);
            BorderColor = SystemColors.Control;
            Name = "InboxItemThumbnail";
            MouseEnter += control_MouseEnter;
            ResumeLayout(false);
        }

        #endregion

        #region Delegates and Events

        /// <summary>
        /// Starting with an empty delegate gives the event a handler at all times, so raising it
        /// needs no null check.
        /// </summary>
        internal event dgtInboxItemThumbnailMouseDown Activated = delegate
        {
        };

        internal event dgtInboxItemThumbnailRightClicked RightClicked = delegate
        {
        };

        #endregion

        #region Event Handlers

        private void control_MouseEnter(object sender, EventArgs e)
        {
            OnMouseEnter(e);
        }

        #endregion

        Image IThumbnail.Image
        {
            get { return Image; }
            set { Image = value; }
        }
    }
}
