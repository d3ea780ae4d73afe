/*
 * Runs a modal dialog that shows one inbox item page by page and edits its pages. It wires an
 * image-viewer presenter's events to paging, rotation, page deletion and reordering, all driven by
 * a 1-based _pageNumber that indexes Item.Pages. It raises events so the owner can file or delete
 * the item, move to another item, or react to closing. Closing, moving and filing go ahead only
 * when the subclass's UpdateItem returns true. SetupNeatImageViewer must run before CurrentItem is
 * assigned, because the CurrentItem setter calls the presenter. Dragging with the left button, on
 * the form or over the viewer, moves the window.
 */
using DevExpress.Utils;
using ElmeRen.Inbox.Data;
using Inbox.Forms;
using PeltaBex.SynoNix.SDK.Interop;
using MiraTro.Components.Controls.Imaging;
using MiraTro.Components.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElmeRen.Inbox.Verification
{
    [DesignerCategory("Form")]
    internal class BaseInspectorForm : BaseNeatForm, IInspectorView
    {
        /// <summary>
        /// Each event starts with an empty handler, so it can be raised without a null check even
        /// when no owner subscribed.
        /// </summary>
        public event SimpleClickDelegate FileClicked = delegate { };
        public event InboxItemDelegate InspectorClosed = delegate { };
        public event SimpleClickDelegate DeleteClicked = delegate { };
        public event SimpleClickDelegate PreviousClicked = delegate { };
        public event SimpleClickDelegate NextClicked = delegate { };

        /// <summary>
        /// Form location and cursor screen position captured on the first left-button move of a
        /// drag; OnMouseMove offsets from these.
        /// </summary>
        private Point _downLocation;
        private Point _downMousePosition;
        private bool _isMouseDown;
        protected internal IInboxItem Item { get; set; }
        protected short _currentGridDescriptorViewerDescriptorId;
        /// <summary>
        /// One-based current page; every Pages access uses _pageNumber - 1, and the presenter's
        /// filmstrip positions are zero-based.
        /// </summary>
        protected int _pageNumber = 1;
        private IImageViewerPresenter _imageViewerPresenter;
        protected com.elmeren.documents.lineitem.comment.acComment _comment = null;


        /// <summary>
        /// Each call adds another set of subscriptions to the presenter; none are ever removed.
        /// </summary>
        protected void SetupNeatImageViewer(IImageViewerPresenter imageViewerPresenter)
        {
            _imageViewerPresenter = imageViewerPresenter;
            _imageViewerPresenter.ImageRotated += ImageRotationHandler;
            _imageViewerPresenter.DeleteClicked += ImageDeleteHandler;
            _imageViewerPresenter.ReorderClicked += ReorderImages;
            _imageViewerPresenter.PageBackwardClicked += PageBackHandler;
            _imageViewerPresenter.PageForwardClicked += PageForwardHandler;
            _imageViewerPresenter.MouseMove += ViewerMouseMoveHandler;
            _imageViewerPresenter.ImageSelected += ImageSelectedHandler;
        }




        #region Keyboard Commands

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Ctrl+Alt+T is consumed here and never reaches base.OnKeyDown; every other key goes
            // through normally.
            if (HandleOcrTextKeySequence(e))
            {
                return;
            }

            base.OnKeyDown(e);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // If UpdateItem returns false the close is cancelled; otherwise InspectorClosed is
            // raised with the item before the base closing logic runs.
            if (UpdateItem())
            {
                CloseInspector();
                base.OnClosing(e);
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The base throws, so every subclass must override it; a false result cancels closing and
        /// blocks moving and filing.
        /// </summary>
        protected virtual bool UpdateItem()
        {
            throw new NotImplementedException("Subclasses must implement this independently.");
        }

        private bool HandleOcrTextKeySequence(KeyEventArgs e)
        {
            if (e.Alt && e.Control && e.KeyCode == Keys.T)
            {
                e.Handled = true;
                var ocrTextDialog = new OcrTextDialog();
                // Shows the OCR text of the page currently on screen.
                ocrTextDialog.SetText(CurrentItem.Pages[_pageNumber - 1].OcrText);
                ocrTextDialog.ShowDialog(this);
                return true;
            }

            return false;
        }
        #endregion

        #region IInspectorView
        public IInboxItem CurrentItem
        {
            get { return Item; }
            set
            {
                // The item is stored before the UI is mapped, because MapItemToUI and
                // SetupFilmstrip read Item; MapItemToUI's SetImage(1) resets _pageNumber, so the
                // filmstrip then selects position 0.
                Item = value;
                _comment = null;
                MapItemToUI();
                SetupFilmstrip();
            }
        }

        public virtual com.elmeren.containers.FolderInfo SelectedFolder
        {
            // By default there is no folder and assignments are ignored; subclasses may override.
            get { return null; }
            set { }
        }



        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual bool PreviousButtonEnabled
        {
            // Both accessors throw unless a subclass overrides them.
            get { throw new NotImplementedException("Must be implemented by child classes"); }
            set { throw new NotImplementedException("Must be implemented by child classes"); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual bool NextButtonEnabled
        {
            get { throw new NotImplementedException("Must be implemented by child classes"); }
            set { throw new NotImplementedException("Must be implemented by child classes"); }
        }

        protected virtual void MapItemToUI()
        {
            // Every newly mapped item opens on its first page.
            SetImage(1);
            UpdatePageNumbers();
        }

        protected void HandleAdjustImage()
        {
            // In design mode the editor is skipped, but the filmstrip is still rebuilt. The editor
            // receives the zero-based page index and the page's original image data.
            if (DesignMode == false)
            {
                Form imageEditor = new com.elmeren.gui.forms.ccImageEditor(
                    _pageNumber - 1,
                    Item.Pages[_pageNumber - 1].OriginalImageData,
                    _imageViewerPresenter,
                    Item,
                    ImageProcessing.Instance);
                imageEditor.ShowDialog(this);
            }
            SetupFilmstrip();
        }

        /// <summary>
        /// Sets up the thumbnails on the filmstrip
        /// </summary>
        protected void SetupFilmstrip()
        {
            // One filmstrip entry per page, built from its PageID and thumbnail, with the current
            // page passed as the zero-based selection.
            System.Collections.Generic.List<MiraTro.Components.Imaging.IImageToProcess> images = new System.Collections.Generic.List<MiraTro.Components.Imaging.IImageToProcess>();
            foreach (var image in Item.Pages)
            {
                images.Add(new MiraTro.Components.Imaging.ImageToProcess(image.PageID, image.Thumbnail));
            }
            _imageViewerPresenter.SetImages(images, _pageNumber - 1);

            //hide the filmstrip if there is only 1 page
            SetFilmstripVisibility();
        }

        private void SetFilmstripVisibility()
        {
            // The filmstrip shows only for multi-page items; a one-page item hides it.
            _imageViewerPresenter.FilmstripVisibility = Item.Pages.Count > 1;
        }


        #endregion

        protected virtual bool FileItem()
        {
            // FileClicked is raised only when the subclass validation passes; the return value
            // tells whether it was raised.
            if (ValidateItemCanBeFiled())
            {
                FileClicked();
                return true;
            }
            return false;
        }

        /// <summary>
        /// These empty hooks are called around FileItemNow so subclasses can disable and re-enable
        /// their filing controls.
        /// </summary>
        protected virtual void DisableFiling()
        {
        }

        protected virtual void EnableFiling()
        {
        }

        #region QuickScan Item Functionality

        protected void DeleteItem()
        {
            if (ConfirmItemDeletion())
            {
                DeleteClicked();
            }
        }

        protected void MoveToPreviousItem()
        {
            // The item is updated first so edits are kept before the owner switches items; a false
            // result leaves the current item showing.
            var itemUpdated = UpdateItem();
            if(itemUpdated)
            {
                PreviousClicked();
            }
        }

        protected void MoveToNextItem()
        {
            var itemUpdated = UpdateItem();
            if (itemUpdated)
            {
                NextClicked();
            }
        }

        protected void CloseInspector()
        {
            this.InspectorClosed(Item);
        }

        #endregion


        public void DisplayInspector(Form parentForm)
        {
            ShowDialog(parentForm);
        }


        protected void ImageRotationHandler(byte[] imageData, WorkflowImageRotation rotateValue)
        {
            // Stores the rotated image the presenter hands back, then rotates the thumbnail by the
            // same amount so the filmstrip matches.
            Item.Pages[_pageNumber - 1].ImageData = imageData;

            RotateThumbnail(rotateValue);
        }

        private void RotateThumbnail(WorkflowImageRotation rotateValue)
        {
            byte[] presentedImage = PeltaBex.SynoNix.SDK.Interop.ImageProcessing.Instance.Rotate(Item.Pages[_pageNumber - 1].Thumbnail, rotateValue);
            Item.Pages[_pageNumber - 1].Thumbnail = presentedImage;
        }

        protected void DeleteImage()
        {
            // The last remaining page can never be removed, and the confirmation appears only when
            // there is more than one page. Example: with 3 pages on page 3, removal leaves 2 pages
            // and _pageNumber is clamped to 2.
            if (Item.Pages.Count > 1 && ConfirmImageRemoval())
            {
                Item.Pages.Remove(Item.Pages[_pageNumber - 1]);
                if (_pageNumber > Item.Pages.Count)
                {
                    _pageNumber = Item.Pages.Count;
                }
                SetImage(_pageNumber);
                SetupFilmstrip();
                SetFilmstripVisibility();
            }
        }

        private bool ConfirmImageRemoval()
        {
            return MessageBox.Show(this, "Are you sure you wish to remove this image?", "Remove Image", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        private bool ConfirmItemDeletion()
        {
            return MessageBox.Show(this, "Are you sure you wish to permanently delete this item?", "Delete Item", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        protected void ReorderImages()
        {
            com.elmeren.gui.popupmessages.MoveImageToDialog lxMoveImageToDialog = new com.elmeren.gui.popupmessages.MoveImageToDialog(_pageNumber, Item.Pages.Count, com.elmeren.gui.popupmessages.enumMoveImageRequestingControl.Inbox);
            DialogResult lookResult = lxMoveImageToDialog.ShowDialog(this);

            if (lookResult == DialogResult.OK)
            {
                int newPosition = lxMoveImageToDialog.imagePositionNew;
                // Both positions are one-based. The displayed image is not reloaded; the current
                // page number follows the moved page, so the counters and the filmstrip selection
                // point to its new slot.
                Item.ReorderPage(_pageNumber, newPosition);
                //Display the moved image
                _pageNumber = newPosition;
                UpdatePageNumbers();
                SetupFilmstrip();
            }

        }

        protected void MovePageBackward()
        {
            // Paging wraps around: back from page 1 of a 4-page item goes to page 4.
            if (_pageNumber == 1)
            {
                _pageNumber = Item.Pages.Count;
            }
            else
            {
                _pageNumber -= 1;
            }

            SetImage(_pageNumber);
        }

        protected void MovePageForward()
        {
            // Forward from the last page wraps to page 1.
            if (_pageNumber == Item.Pages.Count)
            {
                _pageNumber = 1;
            }
            else
            {
                _pageNumber += 1;
            }

            SetImage(_pageNumber);
        }

        /// <summary>
        /// Sets the current page, shows its full image and enables the multi-page controls only
        /// when there are several pages. Callers update the page counter and filmstrip selection
        /// themselves.
        /// </summary>
        protected virtual void SetImage(int pageNumber)
        {
            _pageNumber = pageNumber;
            _imageViewerPresenter.SetImage(Item.Pages[pageNumber - 1].ImageData);

            _imageViewerPresenter.MultiPageControlsEnabled = Item.Pages.Count > 1;
        }

        protected void FileItemNow()
        {
            try
            {
                // The finally block restores the cursor and re-enables filing even if UpdateItem
                // or the validation throws.
                DisableFiling();
                Cursor = Cursors.WaitCursor;
                if (UpdateItem())
                {
                    FileItem();
                }
            }
            finally
            {
                Cursor = Cursors.Default;
                EnableFiling();
            }
        }

        private void ImageDeleteHandler()
        {
            DeleteImage();
            // The counters are refreshed whether or not a page was actually removed.
            UpdatePageNumbers();
        }

        private void PageBackHandler()
        {
            MovePageBackward();
            UpdatePageNumbers();
            UpdateFilmstripSelectedImage();
        }

        protected virtual bool ValidateItemCanBeFiled()
        {
            throw new NotImplementedException("Subclass must implement this method.");
        }

        private void PageForwardHandler()
        {
            MovePageForward();
            UpdatePageNumbers();
            UpdateFilmstripSelectedImage();
        }

        protected void UpdatePageNumbers()
        {
            _imageViewerPresenter.PageNumber = _pageNumber;
            _imageViewerPresenter.PageCount = Item.Pages.Count;
        }

        private void UpdateFilmstripSelectedImage()
        {
            _imageViewerPresenter.SelectedImagePosition = (_pageNumber - 1);
        }

        private void ViewerMouseMoveHandler(object sender, MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }

        private void ImageSelectedHandler(int imagePosition)
        {
            // imagePosition is zero-based. Negative positions and a click on the page already
            // shown are ignored; position 2 shows page 3.
            if (imagePosition >= 0 && imagePosition + 1 != _pageNumber)
            {
                SetImage(imagePosition + 1);
            }
        }

        protected void ResizeForm(float pictureBoxWidth, float pictureBoxHeight, int pictureBoxImageWidth, int pictureBoxImageHeight)
        {
            // The form width is adjusted from the scale ratios between the picture box and the
            // image. Example: box 400x300 with a 200x200 image gives ratios 2 and 1.5, so the
            // unused width is 400 - 200*1.5 = 100 and the form shrinks by 98.
            float pictureScaleWidthRatio = pictureBoxWidth / pictureBoxImageWidth;
            float pictureScaleHeightRatio = pictureBoxHeight / pictureBoxImageHeight;

            if (pictureScaleWidthRatio > pictureScaleHeightRatio)
            {
                int differenceWidth = (int)(pictureBoxWidth - (pictureBoxImageWidth * pictureScaleHeightRatio));
                Width = Width - differenceWidth + 2;
                return;
            }

            // Otherwise the unused height is added to the width. Example: box 300x400 with a
            // 200x200 image leaves 400 - 200*1.5 = 100, so the form widens by 100.
            int differenceHeight = (int)(pictureBoxHeight - (pictureBoxImageHeight * pictureScaleWidthRatio));
            Width += differenceHeight;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            lock (this)
            {
                // The first left-button move records the start; later moves shift the form by the
                // cursor's screen delta; any move without the left button ends the drag. Example:
                // form at (100,100), drag started at (500,400), cursor now at (520,390) puts the
                // form at (120,90).
                if (e.Button == MouseButtons.Left)
                {
                    if (_isMouseDown)
                    {
                        // Get the current mouse position in screen coordinates.  
                        Point currentScreenPos = MousePosition;

                        // Find the delta of the mouse position from the initial click.  
                        Point newDrag = _downLocation;
                        newDrag.X += (currentScreenPos.X - _downMousePosition.X);
                        newDrag.Y += (currentScreenPos.Y - _downMousePosition.Y);

                        Location = newDrag;
                    }
                    else
                    {
                        _downLocation = Location;
                        _downMousePosition = MousePosition;
                        _isMouseDown = true;
                    }
                }
                else
                {
                    _isMouseDown = false;
                }
                base.OnMouseMove(e);
            }
        }
    }
}
