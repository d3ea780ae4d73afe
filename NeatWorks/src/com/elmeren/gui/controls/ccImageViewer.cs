/*
 * A WinForms user control that shows the current document's images one page at a time, keeps a
 * 1-based current page and page count in step with a filmstrip and page label, and offers a
 * context menu for zoom, rotation, paging, reordering, import, save, print and delete. Host
 * screens call SetImageList. It tracks which document is loaded, saves and drops the outgoing
 * document's image manager, and passes the image list to SetImageListAndLoadFilmstrip, which feeds
 * the presenter. Most actions change CurrentPage and then set Picture, which puts bytes into the
 * viewer and broadcasts Image_Available or No_Image_Available through the enabling manager for
 * this viewer type. Import chains file choice, fitting, cropping, a new image entry and OCR, with
 * the main window disabled until its finally block. Deletion is handed to every subscribed host
 * screen, and the list is then reloaded from the document's image manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using PeltaBex.SynoNix.SDK.Interop;

using com.elmeren.documents.image;
using com.elmeren.gui.menus;
using com.elmeren.gui.popupmessages;
using com.elmeren.ocr.textparser;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;

using MiraTro.Components;
using MiraTro.Components.Controls;
using MiraTro.Components.Controls.Imaging;
using MiraTro.Components.Export;
using MiraTro.Components.Imaging;
using MiraTro.Components.Interfaces;
using MiraTro.Components.Logging;
using com.elmeren.documents;

namespace com.elmeren.gui.controls
{
    /// <summary>
    /// Represents an image viewer (ImageViewer) and its supporting context menu. It also
    ///   handles image loading and OCR invocation.
    /// </summary>
    internal class ccImageViewer : UserControl, IImageViewer, IMakeScreenVisible
    {
        // Constants
        static byte[] noImageRM = ccImageViewer.ConvertImageToByteArray(
            Properties.Resources.DefaultImageViewerGraphic, 
            System.Drawing.Imaging.ImageFormat.Png);
        /// <summary>
        /// Used as the class name in every error-log call here and as the control's Name in
        /// InitializeComponent.
        /// </summary>
        private const string sCLASSNAME = "ccImageViewer";
        /// <summary>
        /// Snapshot of the loaded document's DateModified, taken in SetImageList.
        /// IsDocumentModified compares against it to decide whether a repeat SetImageList call for
        /// the same document can return early.
        /// </summary>
        private DateTime dtDateModified;
        /// <summary>
        /// Full-screen variant for this viewer, fixed in the constructor: FullScreen_DM for
        /// document viewers, FullScreen_CM for contact viewers, FullScreen_ER otherwise. It is
        /// readonly, so only the constructor can set it.
        /// </summary>
        private readonly enumObjectTypes eFullScreenType;

        /// <summary>
        /// Tracked zoom factor. Each ZoomIn multiplies it by 1.1 and each ZoomOut divides it by
        /// 1.1. SetDefaultZoom and shrinkImageFitInWindow put it back to 1.0, and ZoomIn reads it
        /// to cap full-screen zooming.
        /// </summary>
        private float _currentZoomLevel = 1.0f; 
        /// <summary>
        /// Width that OpenInDefaultView gives the left panel. The constructor replaces the 301 with
        /// the viewer's width after InitializeComponent, then takes 2 off for recycle-bin viewers.
        /// </summary>
        private int iIMAGE_DEFAULT_WIDTH = 301;

        /// <summary>
        /// Host screens registered through SubscribeDeleteImageEvent. DeleteImage calls
        /// DeleteVisibleImage on each, in registration order. Nothing removes entries or checks for
        /// duplicates, so a screen added twice is asked twice.
        /// </summary>
        private readonly List<IImageViewerHostScreen> _subscribedToDeleteImageEventList = 
            new List<IImageViewerHostScreen>();
        /// <summary>
        /// Loading, cropping, rotating, format conversion and saving to file all go through this
        /// service. The same instance is handed to the presenter.
        /// </summary>
        private readonly IImageProcessing _imageProcessing;
        /// <summary>
        /// Built in the constructor around imageViewer. It receives the filmstrip images through
        /// SetImages and raises the click, mouse, selection and rotation events this control
        /// handles.
        /// </summary>
        private readonly IImageViewerPresenter _imageViewerPresenter;

        /// <summary>
        /// Document whose images are shown, or null when nothing is loaded. When SetImageList
        /// switches to another document or to none, its DocumentImageManager is saved and set to
        /// null.
        /// </summary>
        private IDocumentWithImage _currentDocument;

        /// <summary>
        /// Result of the last crop in CropImageAndLoadToViewer, or the uncropped bytes when
        /// cropping throws. ImportImage stores it as the new image's buffer and passes it to OCR.
        /// </summary>
        private byte[] _croppedImageBuffer;
        /// <summary>
        /// Raw viewer bytes taken before cropping. They are held only during an import and set to
        /// null afterwards.
        /// </summary>
        private byte[] _inputImageBuffer;

        /// <summary>
        /// Images of the current document in page order, as ccImageData. Outside full screen this
        /// holds the reference passed to SetImageListAndLoadFilmstrip; in full screen it holds
        /// copies.
        /// </summary>
        private ArrayList _imageList = new ArrayList();

        private enumObjectTypes _viewerType;

        /// <summary>
        /// Page count and current page are 1-based, and 0 in either means no image is shown. Set
        /// them through TotalPages and CurrentPage so the page label and filmstrip stay in step.
        /// </summary>
        private int _totalPagesInDocument = 1;
        private int _currentPageNumber = 1;

        /// <summary>
        /// Running number appended to file names in SaveAllImages. It is reset to 1 at the start,
        /// on each name clash, and before the save loop.
        /// </summary>
        private int _nameCounter = 1;
        /// <summary>
        /// Backing field of ImageExists. Writes go through the property so that each change
        /// broadcasts Image_Available or No_Image_Available.
        /// </summary>
        private bool imageExists;

        /// <summary>
        /// Read by setComponents while the context menu is built. The constructor never sets it, so
        /// at that point it holds false.
        /// </summary>
        private bool _viewOnly;
        private WorkflowImageFormat _defaultPictureFormat = WorkflowImageFormat.NR_JPG;

        public int _lastCurrentPageNumber = -1;

        protected System.ComponentModel.IContainer components;

        //
        // Winform control properties
        public Panel ImageViewerPanel
        {
            get { return this.pnlLeft; }
            // Null assignments are ignored, so pnlLeft keeps its previous panel.
            // setControlSettings has no such check.
            set { if (value != null) this.pnlLeft = value;}
        }

        /// <summary>
        /// Setting this after construction changes IsFullScreen, IsRecycleBin and which enabling
        /// manager is used. It does not change the menu captions, the full-screen setup or
        /// FullScreenType, which the constructor fixes.
        /// </summary>
        public enumObjectTypes ViewerObjectType
        {
            get { return this._viewerType; }
            set { this._viewerType = value; }
        }

        // Winform Controls
        private Panel headerPanel;
        private Panel pnlLeft;
        private Splitter splitterImageViewerToData;
        private OpenFileDialog openFileDialog1;
        private PictureBox btnFullScreen;
        private StripedHeader stripedHeader;


        protected ContextMenu ctxMenuImageViewer;
        protected MenuItem mnuZoomIn;
        protected MenuItem mnuZoomOut;
        protected MenuItem mnuZoomDefault;
        protected MenuItem mnuRotateLeft;
        protected MenuItem mnuRotateRight;
        protected MenuItem mnuNextMultipage;
        protected MenuItem mnuPreviousMultipage;
        protected MenuItem mnuSeperator2;

        protected MenuItem mnuSaveImageAs;
        protected MenuItem mnuSaveAllImageAs;
        protected MenuItem mnuDeleteImage;
        protected MenuItem mnuSeperator3;

        protected MenuItem mnuShowInDefaultView;
        protected MenuItem mnuShowInFullView;
        protected MenuItem mnuImportImage;
        protected MenuItem mnuSeperator4;
        protected MenuItem mnuSeperator1;
        protected MenuItem mnuSeperator5;
        protected MenuItem mnuSeperator6;
        protected MenuItem mnuSeperator7;
        protected MenuItem mnuSeperator8;
        protected MenuItem mnuShowInFullScreen;
        protected MenuItem mnuPrintImages;
        protected MenuItem mnuMoveCurrentImageForward;
        protected MenuItem mnuMoveCurrentImageBackward;
        protected MenuItem mnuMoveCurrentImageTo;
        protected ToolTip toolTip1;

        private MiraTro.Components.Controls.Imaging.ImageViewer imageViewer;



        // Constructors
        public ccImageViewer(string headerText, 
                             System.Windows.Forms.Panel leftPanel, 
                             System.Windows.Forms.Splitter splitterImageViewerToData, 
                             enumObjectTypes eViewerType,  
                             IImageProcessing imageProcessing)
        {
            _imageProcessing = imageProcessing;
            // The viewer type must be set before SetupForFullScreen and SetupForRecycleBin run,
            // because both read IsFullScreen or IsRecycleBin, which are derived from it.
            _viewerType = eViewerType;
            // The host's panel and splitter are kept only so that OpenInFullView and
            // OpenInDefaultView can resize them. InitializeComponent adds just the viewer and the
            // header panel to this control.
            this.pnlLeft = leftPanel;
            this.splitterImageViewerToData = splitterImageViewerToData;

            // The designer controls, imageViewer among them, exist only after this call, so the
            // presenter and its event hookups must follow it.
            InitializeComponent();
            _imageViewerPresenter = new ImageViewerPresenter(imageViewer, _imageProcessing);
            // ImageRotated leads to SaveCurrentImage, which copies a rotated image back into the
            // current ccImageData. The other handlers route the viewer's own buttons to the same
            // paging, reorder and delete methods the context menu uses.
            _imageViewerPresenter.ImageRotated += imageViewer_ImageRotated;
            _imageViewerPresenter.DeleteClicked += viewerControls_DeleteClicked;
            _imageViewerPresenter.ReorderClicked += viewerControls_ReorderClicked;
            _imageViewerPresenter.PageForwardClicked += viewerControls_PageForwardClicked;
            _imageViewerPresenter.PageBackwardClicked += viewerControls_PageBackwardClicked;
            _imageViewerPresenter.MouseUp += _imageViewer_MouseUp;
            _imageViewerPresenter.MouseDown += _imageViewer_MouseDown;
            _imageViewerPresenter.ImageSelected += imageViewer_ImageSelected;
            // Turns off the image-adjustment area that InitializeComponent switched on.
            imageViewer.ImageAdjustmentVisible = false;

            this.stripedHeader.Text = headerText;

            // Builds the context menu. It must come before SetupMenusText below, which overwrites
            // the import and save-all captions.
            setComponents();
            
            // For full-screen types this hides the header and the full-screen button and switches
            // the viewer to best fit.
            SetupForFullScreen();

            // Taken after InitializeComponent has sized the viewer and before SetupForRecycleBin
            // adjusts it, so it overwrites the initial 301.
            this.iIMAGE_DEFAULT_WIDTH = this.imageViewer.Width; 
            SetupForRecycleBin();

            // Mapping: DigitalDocContainer or FullScreen_DM gives FullScreen_DM with "Document"
            // captions. Contact or FullScreen_CM gives FullScreen_CM with "Contact" captions. Any
            // other type keeps FullScreen_ER and the "Receipt" captions set in setComponents.
            eFullScreenType = enumObjectTypes.FullScreen_ER;
            if (this._viewerType == enumObjectTypes.DigitalDocContainer || 
                _viewerType == enumObjectTypes.FullScreen_DM)
            {
                eFullScreenType = enumObjectTypes.FullScreen_DM;
                SetupMenusText("Document");
            }
            else if (this._viewerType == enumObjectTypes.Contact || 
                     _viewerType == enumObjectTypes.FullScreen_CM)
            {
                eFullScreenType = enumObjectTypes.FullScreen_CM;
                SetupMenusText("Contact");
            }
        }

        private void imageViewer_ImageRotated(byte[] imageData, WorkflowImageRotation rotateValue)
        {
            // The handler's arguments are not used. SaveCurrentImage reads the bytes back from the
            // viewer instead.
            SaveCurrentImage();
        }

        private void imageViewer_ImageSelected(int imagePosition)
        {
            // Filmstrip positions are 0-based and pages 1-based, so position 2 opens page 3. A
            // negative position is ignored.
            if (imagePosition >= 0)
            {
                this.GotoPage(imagePosition + 1);
            }
        }

        void viewerControls_PageBackwardClicked()
        {
            // GotoPage wraps: from page 1 this asks for page 0, which GotoPage maps to the last
            // page.
            this.GotoPage(CurrentPage - 1);
        }

        void viewerControls_PageForwardClicked()
        {
            // From the last page this asks for Count+1, which GotoPage maps to page 1.
            this.GotoPage(CurrentPage + 1);
        }

        void viewerControls_ReorderClicked()
        {
            this.MoveImageTo();
        }

        void viewerControls_DeleteClicked()
        {
            this.DeleteImage();
        }

        private void SetupMenusText(string docType)
        {
            // The doubled ampersand shows as a single "&" in a WinForms menu caption instead of
            // marking a mnemonic key.
            mnuImportImage.Text = "Import && Append to Current " + docType;
            mnuSaveAllImageAs.Text = "Save All Images of Selected " + docType + " As...";
        }

        /// <summary>
        /// we don't want to display the recycle link in a Full screen view of the viewer here the work will take place
        /// </summary>
        private void SetupForFullScreen()
        {
            // IsFullScreen is true for any viewer type whose enum name contains "FullScreen".
            if (IsFullScreen)
            {
                this.stripedHeader.Visible = false;
                
                imageViewer.SizeMode = ViewerSizeMode.BestFit;

                this.btnFullScreen.Visible = false;
                ccImageViewer.ConvertImageToByteArray(Properties.Resources.DefaultImageViewerGraphic,
                                                      System.Drawing.Imaging.ImageFormat.Jpeg);
            }
        }
        /// <summary>
        /// If the viewer is in the Junk files account all the image to be displayed to the left only, since we have no setting to display the image to the right
        /// </summary>
        private void SetupForRecycleBin()
        {
            if(this.IsRecycleBin == true)
            {
                // Recycle-bin viewers get a default width 2 pixels narrower than the viewer width
                // measured in the constructor.
                this.iIMAGE_DEFAULT_WIDTH -= 2;
            }
        }

        public enumObjectTypes FullScreenType
        {
            get { return eFullScreenType; }
        }

        internal void SubscribeDeleteImageEvent(IImageViewerHostScreen imageViewerHostScreen)
        {
            _subscribedToDeleteImageEventList.Add(imageViewerHostScreen);
        }

        // Called when the main form needs to enable/disable buttons and menus.
        public void SetButtonEnabler(AppState state, bool bvalue)
        {
            // Only the Image_Available state is acted on. A call with any other state changes
            // nothing.
            if (state == AppState.Image_Available)
            {
                ChangeBottomButtonsEnabled(bvalue);
            }
        }

        private void ChangeBottomButtonsEnabled(bool bEnable)
        {
            // With no pages, or no current page, every control is turned off whatever the caller
            // asked.
            if(this.TotalPages == 0 || this.CurrentPage == 0)
            {
                bEnable = false;
            }

            btnFullScreen.Enabled = bEnable;
            
            this.imageViewer.SetViewerControlsEnabled(bEnable);

            // there is only one page don't enable certain controls
            if (bEnable && this._imageList.Count == 1)
            {
                // From here bEnable governs only reordering and paging, which a single image does
                // not need. Example: one image, not full screen, caller passes true: the
                // full-screen button and viewer controls are on, delete is on, and reorder and
                // both page buttons are off.
                bEnable = false; // which controls are enable is a function of this bool
            }  

            // Full screen never offers delete or reorder. Elsewhere, delete is switched on even
            // when bEnable is false.
            if (IsFullScreen)
            {
                this.imageViewer.DeleteEnabled = false;
                this.imageViewer.ReorderEnabled = false;
            }
            else
            {
                this.imageViewer.DeleteEnabled = true;
                this.imageViewer.ReorderEnabled = bEnable;
            }

            // Page buttons follow bEnable after the single-image adjustment, so they are off for
            // zero or one image.
            this.imageViewer.PageBackwardEnabled = bEnable;
            this.imageViewer.PageForwardEnabled = bEnable;
        }

        #region Event Handlers

        private void btnFullScreen_Click(object sender, EventArgs e)
        {
            ccObjectManager.getMDI().showFullScreen();
        }

        #endregion Event Handlers

        #region Delete image
        /// <summary>
        /// When performing the deletion we set things up so that the MainForm will display the image after deletion.
        /// There is actually 3 different plug-ins that want to be the parties to the deletion. each plug-in or image 
        /// manager knows how to do the deletion, but the main form needs to resync the Image viewer because it knows 
        /// the images contents. Once we delete, the Image Viewer will update itself to the correct view automatically,
        /// but the MainForm knows best. It knows the current directory, selected document and correct image.
        /// </summary>
        /// <returns>false if the deletion did not happen</returns>
        public bool DeleteImage()
        {
            try
            {
                // Refusals are checked in this order: sample document, recycle-bin viewer, no
                // pages, then the user's confirmation. Each one returns false without touching any
                // image.
                if (_currentDocument != null && _currentDocument.IsSample)
                {
                    MessageBox.Show(ccObjectManager.getMDI(), 
                                    "You cannot delete an image from the Sample.",
                                    "Delete Image", 
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.Stop);
                    return false;
                }

                if (IsRecycleBin)
                {
                    MessageBox.Show(ccObjectManager.getMDI(), 
                                    "You cannot delete an image while in the Deleted Items.",
                                    "Delete Image", 
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.Stop);
                    return false;
                }
                if (this.TotalPages == 0)
                {
                    MessageBox.Show(ccObjectManager.getMDI(), 
                                    "There is no image to delete.",
                                    "Delete Image", 
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.None);
                    return false;
                }
                if (!UserConfirmDeleteImage())
                    return false;

                // The chance has been given not to delete, but the user insisted.
                // Delete all by copy on all integrated handlers
                foreach (IImageViewerHostScreen imageViewerHostScreen in this._subscribedToDeleteImageEventList)
                {
                    // Each subscribed host screen performs its own deletion of the visible image.
                    // This control does not remove the image entry itself.
                    imageViewerHostScreen.DeleteVisibleImage();
                }

                // We need to update the viewer's data, but not the user interface. Since only one picture is removed,
                // we can assume the current subscript will always be where the next picture is.
            }
            catch (Exception err2)
            {
                ccErrorLogger.logError(sCLASSNAME, "DeleteImage()", err2);
                return false;
            }
            // Runs only when the try block finished without returning. The list is reloaded from
            // the document's image manager so the page count, filmstrip and label reflect the
            // removal.
            SetImageListAndLoadFilmstrip(CurrentDocument.DocumentImageManager.getImageList());
            SetFilmstripVisibility();
            return true;
        }

        public void UpdateImageAfterDeletion()
        {
            // Called by a host after an image was removed. Example: 3 pages, on page 3. TotalPages
            // becomes 2, CurrentPage is pulled back to 2, and page 2 is shown. From 1 page, both
            // counters become 0 and No_Image_Available is broadcast.
            TotalPages -= 1;
            if (CurrentPage > TotalPages)
            {
                CurrentPage = TotalPages;
            }

            if (CurrentPage > 0)
            {
                // Reads _imageList at index CurrentPage-1 without reloading the list first.
                Picture = CurrentImage.ImageBuffer;
            }
            else
            {
                SetNullPicture();
                EnableOrDisableControlsBasedOnNewState(AppState.No_Image_Available);
            }
        }

        private bool UserConfirmDeleteImage()
        {
            string message;
            // A single-image document gets a generic question. Otherwise the page number is named,
            // and the wording says "document" for DigitalDocContainer viewers and "receipt" for
            // every other type, contacts included.
            if (TotalPages == 1)
            {
                message = "Are you sure you wish to permanently remove the visible image?";
            }
            else
            {
                message = "Are you sure you wish to permanently remove image " + CurrentPage + " from the selected ";
                if (_viewerType == enumObjectTypes.DigitalDocContainer)
                {
                    message += "document?";
                }
                else
                {
                    message += "receipt?";
                }
            }

            // Only Yes confirms. Any other result returns false.
            return MessageBox.Show(ccObjectManager.getMDI(),
                                   message,
                                   "Confirm Delete",
                                   MessageBoxButtons.YesNo,
                                   MessageBoxIcon.Exclamation) == DialogResult.Yes;
        }

        #endregion Delete image

        public int TotalPages
        {
            get { return _totalPagesInDocument; }
            set
            {
                _totalPagesInDocument = value;
                // The label is refreshed with the current page on each set, so setting TotalPages
                // before or after CurrentPage both end with a correct label.
                imageViewer.SetPageNumberLabel(CurrentPage, TotalPages);
            }
        }

        public int CurrentPage
        {
            get { return _currentPageNumber; }
            set
            {
                _currentPageNumber = value;
                imageViewer.SetPageNumberLabel(value, TotalPages);
                // The filmstrip selection moves only when the filmstrip is shown, points elsewhere
                // and the page is above 0. Example: value 3 while position 1 is selected sets
                // SelectedImagePosition to 2.
                if (imageViewer.FilmstripVisibility && 
                    imageViewer.SelectedImagePosition + 1 != value && 
                    value > 0)
                {
                    imageViewer.SelectedImagePosition = value - 1;
                }
            }
        }

        public void GotoPage(int documentPage)
        {
            // Out-of-range pages wrap. With 4 images, 5 becomes 1 and 0 becomes 4. With an empty
            // list, any page above 0 becomes 1 and 0 stays 0.
            if (documentPage > _imageList.Count)
            {
                documentPage = 1;
            }
            else if (documentPage == 0)
            {
                documentPage = _imageList.Count;
            }

            // Asking for the page already shown does nothing, not even a zoom reset.
            if (documentPage != CurrentPage)
            {
                SetDefaultZoom();

                // With no images only the page number changes, and the picture is left as it is.
                if (_imageList.Count > 0)
                {
                    ccImageData image = (ccImageData)_imageList[documentPage - 1];
                    Picture = image.ImageBuffer;
                }
                // CurrentPage is set after the picture, so the label and filmstrip selection
                // follow the image just shown.
                CurrentPage = documentPage;
            }
        }

        /// <summary>
        /// Widens the viewer panel to three quarters of the form width.
        /// </summary>
        public void OpenInFullView()
        {
            // Needs the control to sit on a form; otherwise it throws InvalidOperationException.
            Form form = this.FindForm();
            if (form == null)
                throw new InvalidOperationException("Unable to determine the current form");

            if (this.IsRecycleBin == true)
            {
                //Here, we will just take the width of the form, we are not a Mdi child, so we don't have to go a level deeper
                pnlLeft.Width = form.Width - ((int)(form.Width*.25));
            }
            else   
            {
                // Other viewers are sized from the MDI parent. Example: a parent width of 1200
                // gives 1200 - 300 = 900 pixels. The (int) cast truncates the quarter before it is
                // subtracted.
                pnlLeft.Width = form.MdiParent.Width - ((int)(form.MdiParent.Width*.25));
            }

            // The splitter is moved to the panel's new right edge so the two stay together.
            this.splitterImageViewerToData.Left = pnlLeft.Width;

            imageViewer.Focus();
        }
        /// <summary>
        /// Restores the viewer panel to its default width.
        /// </summary>
        public void OpenInDefaultView()
        {
            // Width captured in the constructor, less 2 in the recycle bin.
            pnlLeft.Width = iIMAGE_DEFAULT_WIDTH;
            this.splitterImageViewerToData.Left = pnlLeft.Width;

            imageViewer.Focus();
        }

        private void ClearImageList()
        {
            // Replacing the list instead of calling Clear() leaves any list held elsewhere
            // untouched, since outside full screen _imageList holds a reference passed in by the
            // caller.
            this._imageList = null;
            this._imageList = new ArrayList();
            // Counters go to 0, and SetFilmstripVisibility then sees the empty new list and hides
            // the filmstrip.
            this.CurrentPage = 0;
            this.TotalPages = 0;
            SetFilmstripVisibility();
            this.imageViewer.ClearAllImages();
        }
        public void ResetImageList()
        {
            // Goes through SetImageList, which returns at once when this is the loaded document
            // and neither its DateModified nor its dirty bit has changed, so this reloads only
            // after a change. With no current document it passes null, which clears the viewer.
            // The explicit cast throws InvalidCastException for a non-null document that is not an
            // acDocument.
            SetImageList((acDocument)this._currentDocument);
        }

        private bool IsCurrentDocument(acNRBase document)
        {
            // Compares by ID, not by reference, so a fresh object for the same record counts as
            // current.
            return document != null && this._currentDocument != null &&
                               document.ID.Equals(this._currentDocument.ID);
        }

        private bool IsDocumentModified(acDocument document)
        {
            // Counts as modified when DateModified differs from the snapshot taken at the last
            // load, or when the document's dirty bit is set.
            return !document.DateModified.Equals(this.dtDateModified) ||
                            document.DirtyEvents.getDirtyBitStatus();
        }

        private void SetNullPicture()
        {
            // Clears the viewer and both counters. Setting ImageExists to false broadcasts
            // No_Image_Available.
            DisplayNoImage();
            this.CurrentPage = 0;
            this.TotalPages = 0;
            ImageExists = false;
            SetImageviewerBestFit();
        }

        private bool ImageExists
        {
            get
            {

                return imageExists;
            }
            set
            {
                // Every assignment broadcasts, even when the value does not change.
                imageExists = value;
                if (imageExists == true)
                    EnableOrDisableControlsBasedOnNewState(AppState.Image_Available);
                else
                    EnableOrDisableControlsBasedOnNewState(AppState.No_Image_Available);
            }
        }

        public void SetImageList(acDocument oDocument)
        {
            // Returns early when the same document is asked for again unchanged, so selecting the
            // same record again does not reload its images.
            if (IsCurrentDocument(oDocument) && !IsDocumentModified(oDocument)){
                return;
            }

            // What we do here is we discard any reference to an image if there are no more documents
            if (oDocument == null)
            {
                // There are no more images.  References need to be cleared.
                if (this._currentDocument != null)
                {
                    this._currentDocument.DocumentImageManager.save();
                    this._currentDocument.DocumentImageManager = null;
                    this._currentDocument = null;
                }
                // ClearImageList and SetNullPicture leave the counters at 0, the filmstrip hidden
                // and No_Image_Available broadcast. The bottom buttons are then turned off.
                ClearImageList();
                SetNullPicture();
                ChangeBottomButtonsEnabled(false);
                return;
            }

            // Document manager needs to be discarded if it is different since the old image buffer 
            // needs to be freed's not the same as the new
            bool isCurrentDocumentLoaded = false;
            // Same ID means the document is being reloaded, not switched. Its manager is kept, and
            // the current page may be preserved below.
            if (_currentDocument != null && oDocument.ID.Equals(this._currentDocument.ID))
            {
                isCurrentDocumentLoaded = true;
            }
            if (this._currentDocument != null && !isCurrentDocumentLoaded)
            {
                this._currentDocument.DocumentImageManager.save();
                this._currentDocument.DocumentImageManager = null;
            }

            // "as" gives null when the document does not implement IDocumentWithImage. The else
            // branch then shows no image and leaves _currentDocument null.
            this._currentDocument = oDocument as IDocumentWithImage; // From interface, does file have image manager
            // Snapshot for IsDocumentModified on the next call.
            this.dtDateModified = oDocument.DateModified;

            if (this._currentDocument != null && this._currentDocument.DocumentImageManager.HasImages)
            {
                // In the virtual card file, we want the current page to always go to the first page
                //Except when the document has not changed or the current page hasn't changed,
                //or if the page number is already set to a higher value then the only page of the document
                if (!IsFullScreen)
                {
                    // This check runs before the new list is loaded, so _imageList.Count is still
                    // the previous list's count. Example: reloading the same document while on
                    // page 3 keeps page 3, and switching documents starts at page 1. If the new
                    // list is shorter, SetImageListAndLoadFilmstrip resets to page 1.
                    if (!isCurrentDocumentLoaded || CurrentPage > _imageList.Count || CurrentPage == 0)
                    {
                        //No Need to go the first page if we know we are on the current one because that can cause more than one load
                        this.CurrentPage = 1;
                    }
                }
                
                SetImageListAndLoadFilmstrip(this._currentDocument.DocumentImageManager.getImageList());
                
                // Shows the page chosen above. Picture also fits the image and broadcasts
                // Image_Available.
                ccImageData imageData = CurrentImage;
                Picture = imageData.ImageBuffer;
                
                // Full screen sets the bottom buttons directly instead of broadcasting through the
                // enabling manager.
                if (!IsFullScreen)
                {
                    EnableOrDisableControlsBasedOnNewState(AppState.Image_Available);
                }
                else
                {
                    ChangeBottomButtonsEnabled(true);
                }
            }
            else
            {
                // No images, or no image interface: the viewer is cleared first. Then, if a
                // document is set, its own list is adopted so the counters reflect whatever it
                // holds, possibly zero.
                SetNullPicture();
                ClearImageList();
                EnableOrDisableControlsBasedOnNewState(AppState.No_Image_Available);
                if (this._currentDocument != null)
                {
                    this._imageList = this._currentDocument.DocumentImageManager.getImageList();
                    this.CurrentPage = _imageList.Count > 0 ? 1 : 0;
                    this.TotalPages = _imageList.Count;
                }
            }
        }

        /// <summary>
        /// A properly loaded picture loads it's controls.
        /// </summary>
        /// <param name="imageList"></param>
        private void SetImageListAndLoadFilmstrip(ArrayList imageList)
        {
            if (IsFullScreen)
            {
                //Don't create references to the original images, so that we don't interfere with the calling form
                //(RecycleBin)
                _imageList = new ArrayList();
                foreach (ccImageData image in imageList)
                {
                    // Each copy is a new ccImageData built with ccID(0) and an empty string. Only
                    // the position and the image bytes are carried over.
                    ccImageData newImageData = new ccImageData(new ccID(0), String.Empty);
                    newImageData.ImagePosition = image.ImagePosition;
                    newImageData.setImageBuffer(image.ImageBuffer,false);
                    _imageList.Add(newImageData);
                }
            }
            else
            {
                // Keeps a reference to the passed ArrayList rather than a copy.
                _imageList = imageList; 
            }
            // The page count follows the list, and a current page beyond it is reset to 1. A
            // current page of 0 is kept.
            TotalPages = _imageList.Count;
            if (CurrentPage > TotalPages)
            {
                CurrentPage = 1;
            }
            {
                // Filmstrip entries carry each image's ID as a Guid together with its bytes.
                List<IImageToProcess> newImages = new List<IImageToProcess>();
                foreach (ccImageData image in _imageList)
                {
                    newImages.Add(new ImageToProcess(image.ID.ToGuid(), image.ImageBuffer));
                }
                // 0-based selection for the presenter. Page 3 of 5 selects position 2; page 1,
                // page 0 or an out-of-range page all select position 0.
                int selectedPosition = 0;
                if (CurrentPage > 1 && CurrentPage <= _imageList.Count)
                {
                    selectedPosition = CurrentPage - 1;
                }

                this._imageViewerPresenter.SetImages(newImages, selectedPosition);
                this.SetFilmstripVisibility();
            }
        }

        public void BroadcastState()
        {
            // Decides by HasImage, the list holding at least one image. MakeScreenVisible decides
            // by ImageExists instead, the flag set when a picture is shown.
            if (HasImage)
            {
                EnableOrDisableControlsBasedOnNewState(AppState.Image_Available);
            }
            else
            {
                EnableOrDisableControlsBasedOnNewState(AppState.No_Image_Available);
            }
        }

        public void setControlSettings(Panel leftPanel, Splitter splitter)
        {
            // Replaces the panel and splitter that the view-size methods resize. Unlike
            // ImageViewerPanel, it accepts null.
            splitterImageViewerToData = splitter;
            pnlLeft = leftPanel;
        }

        // Moves the current image forward one position.
        public void moveImageForward()
        {
            try
            {
                // Guards in order: no image, a single image, already the last image. Each shows a
                // message and returns.
                if (TotalPages == 0)
                {
                    MessageBox.Show(ccObjectManager.getMDI(), 
                                    "There is no image to move.",
                                    "No Image To Move",
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.None);
                    return;
                }
                if (TotalPages == 1)
                {
                    MessageBox.Show(ccObjectManager.getMDI(), 
                                    "There is only one image and no other position to move it to.",
                                    "No Position To Move Image",
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.None);
                    return;
                }
                if (TotalPages == CurrentPage)
                {
                    MessageBox.Show(ccObjectManager.getMDI(), 
                                    "This is already the last image.",
                                    "No Position To Move Image",
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.None);
                    return;
                }

                // Swaps with the next image. Example: on page 2 of 4, pages 2 and 3 trade places
                // and the viewer follows to page 3.
                int iNewImagePosition = CurrentPage + 1;
                swapCurrentImage(iNewImagePosition);
            }
            catch (Exception err2)
            {
                ccErrorLogger.logError(sCLASSNAME, "moveImageForward()", err2);
            }
        }
        // Moves the current image backward one position.
        public void moveImageBackward()
        {
            try
            {
                if (TotalPages == 0)
                {
                    MessageBox.Show(ccObjectManager.getMDI(), 
                                    "There is no image to move.",
                                    "No Image To Move",
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.None);
                    return;
                }
                if (TotalPages == 1)
                {
                    MessageBox.Show(ccObjectManager.getMDI(), 
                                    "There is only one image and no other position to move it to.",
                                    "No Position To Move Image",
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.None);
                    return;
                }
                if (CurrentPage == 1)
                {
                    MessageBox.Show(ccObjectManager.getMDI(), 
                                    "This is already the first image.",
                                    "No Position To Move Image",
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.None);
                    return;
                }

                // Example: on page 3, pages 3 and 2 trade places and the viewer moves to page 2.
                int iNewImagePosition = CurrentPage - 1;
                swapCurrentImage(iNewImagePosition);
            }
            catch (Exception err2)
            {
                ccErrorLogger.logError(sCLASSNAME, "moveImageBackward()", err2);
            }
        }

        // Prompts the user for the desired position of the current image.
        public void MoveImageTo()
        {
            try
            {
                if (TotalPages == 0)
                {
                    MessageBox.Show(ccObjectManager.getMDI(), 
                                    "There is no image to move.",
                                    "No Image To Move",
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.None);
                    return;
                }
                if (TotalPages == 1)
                {
                    MessageBox.Show(ccObjectManager.getMDI(), 
                                    "There is only one image and no other position to move it to.",
                                    "No Position To Move Image",
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.None);
                    return;
                }

                // The dialog gets the current page and the count, and returns the chosen 1-based
                // position in imagePositionNew.
                MoveImageToDialog resultDialog = new MoveImageToDialog(CurrentPage,
                    TotalPages, 
                    enumMoveImageRequestingControl.OrganizerImageViewer);

                DialogResult dialogResult = resultDialog.ShowDialog(ccObjectManager.getMDI());

                if (dialogResult == DialogResult.OK)
                {
                    try
                    {
                        // The progress dialog is stopped in finally even if the reorder throws.
                        // The outer catch then logs the error.
                        ccInProgressDialog.RunInProgressDialog("Moving Image");
                        ccInProgressDialog.StepToProgressValue(95);

                        int newPosition = resultDialog.imagePositionNew;
                        // getExistingImageData takes a 0-based index, while the ImagePosition
                        // values compared below are 1-based like CurrentPage.
                        IImageData reorderImage = _currentDocument.DocumentImageManager.getExistingImageData(CurrentPage - 1);

                        int iImageCount = _currentDocument.DocumentImageManager.ImageCount;
                        for (int i = 0; i < iImageCount; i++)
                        {
                            IImageData iterationImage = _currentDocument.DocumentImageManager.getExistingImageData(i);
                            int iterationPosition = iterationImage.ImagePosition;

                            // Shifts the images between the old and new places by one. Example
                            // with 5 images, moving page 2 to 4: the images at 3 and 4 become 2
                            // and 3, and the moved image takes 4, giving old order 1,3,4,2,5.
                            // Moving page 4 to 2 instead raises 2 and 3 to 3 and 4.
                            if ((iterationPosition > CurrentPage) && (iterationPosition <= newPosition))
                            {
                                iterationImage.ImagePosition -= 1;
                            }
                            else if ((iterationPosition >= newPosition) && (iterationPosition < CurrentPage))
                            {
                                iterationImage.ImagePosition += 1;
                            }
                        }
                        // The loop leaves the moved image alone, since its position equals
                        // CurrentPage and matches neither condition. Only this line gives it the
                        // new place.
                        reorderImage.ImagePosition = newPosition;
                        // Re-sorts the manager's list using the elements' IComparable ordering
                        // after the positions change.
                        _currentDocument.DocumentImageManager.getImageList().Sort();
                        _currentDocument.DocumentImageManager.save();
                        // CurrentPage is set before the reload so the filmstrip selects the moved
                        // image.
                        CurrentPage = newPosition;
                        SetImageListAndLoadFilmstrip(_currentDocument.DocumentImageManager.getImageList());
                    }
                    finally
                    {
                        ccInProgressDialog.StopInProgressDialog();
                    }
                }
            }
            catch (Exception err2)
            {
                ccErrorLogger.logError(sCLASSNAME, "MoveImageTo()", err2);
            }
        }
   
        private void GetOpenFileDialog()
        {
            // Created on first use. Filter and title are applied again on every call.
            if (openFileDialog1 == null)
            {
                openFileDialog1 = new OpenFileDialog();
            }

            // RestoreDirectory puts the process's working directory back after the dialog closes.
            openFileDialog1.RestoreDirectory = true;

            openFileDialog1.Filter = "All Formats (*.BMP, *.GIF, *.JPEG, *.PNG, *.TIFF)|*.bmp; *.gif;*.jpg;*jpeg;*.png;*.tif;*.tiff" + 
                                     "|Windows Bitmap (*.BMP)|*.bmp" +
                                     "|CompuServe GIF (*.GIF)|*.gif" + 
                                     "|JPEG (*.JPG & *JPEG)|*.jpg;*jpeg" +
                                     "|Portable Network Graphics (*.PNG)|*.png" + 
                                     "|Tagged Image Format (*.TIFF)|*.tif;*.tiff";

            openFileDialog1.Title = "Select Image";
        }

        private static bool PromptUserTryAgainBadImage()
        {
            DialogResult result = MessageBox.Show(ccObjectManager.getMDI(), 
                                                  "This is not a valid image file. Try Again?",
                                                  "Import Image",
                                                  MessageBoxButtons.RetryCancel, 
                                                  MessageBoxIcon.Stop);
            // Retry returns true, and Cancel returns false.
            if (result == DialogResult.Retry)
            {
                return true;
            }
            return false;
        }

        private bool PromptUserForImageFile(out string fileName)
        {
            GetOpenFileDialog();
            fileName = string.Empty;
            bool bImageIsValid = false;

            // Loops until a valid file is chosen or the user gives up. Cancel in the file dialog
            // or in the retry box returns false with fileName empty.
            while (true)
            {
                // Prompt the user for an image to add
                DialogResult result = openFileDialog1.ShowDialog(ccObjectManager.getMDI());
                if (result == DialogResult.Cancel)
                {
                    return false;
                }
                if (result == DialogResult.OK)
                {
                    bImageIsValid = IsImageValid(openFileDialog1.FileName);
                }
                if (bImageIsValid == false)
                {
                    if (PromptUserTryAgainBadImage())
                    {
                        continue;
                    }
                    return false;
                }
                break;
            }
            fileName = openFileDialog1.FileName;
            return true;
        }

        private void swapCurrentImage(int iNewImagePosition)
        {
            // If the position is the same, nothing happens and no progress dialog is shown.
            if (iNewImagePosition != CurrentPage)
            {
                try
                {
                    ccInProgressDialog.RunInProgressDialog("Moving Image");
                    ccInProgressDialog.StepToProgressValue(95);
                    // Get the current image and the image at the new position


                    IImageData imageCurrent = 
                        _currentDocument.DocumentImageManager.getExistingImageData(CurrentPage - 1);

                    // Both lookups use 0-based indexes, so page 2 is index 1.
                    IImageData imageToReplace = 
                        _currentDocument.DocumentImageManager.getExistingImageData(iNewImagePosition - 1);


                    // Switch their image positions
                    imageCurrent.ImagePosition = iNewImagePosition;
                    // Only the two ImagePosition values are exchanged here. The list order changes
                    // at the Sort below.
                    imageToReplace.ImagePosition = CurrentPage;

                    // Sort our IArray List after the adjustments.
                    _currentDocument.DocumentImageManager.getImageList().Sort();

                    // CurrentPage moves with the image before the filmstrip is reloaded, so the
                    // moved image stays selected.
                    CurrentPage = iNewImagePosition;
                    SetImageListAndLoadFilmstrip(_currentDocument.DocumentImageManager.getImageList());
                }
                finally
                {
                    ccInProgressDialog.StopInProgressDialog();
                }
            }
        }

        public void ImportImage()
        {
            try
            {
                if (_currentDocument != null && _currentDocument.IsSample)
                {
                    MessageBox.Show(ccObjectManager.getMDI(), 
                                    "You cannot import an image into the Sample.",
                                    "Import Image", 
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.Stop);
                    return;
                }

                GetOpenFileDialog();
                string fileName;
                // If no document is loaded once a file is chosen, the active form is asked to
                // create one. The active form must implement IManagerScreen, or the cast throws.
                bool bImageWasSelected = PromptUserForImageFile(out fileName);
                if (!bImageWasSelected)
                {
                    return;
                }

                // If there is no file to add the image to, need to create one first
                if (_currentDocument == null)
                {
                    ((IManagerScreen)ccObjectManager.getActiveForm()).CreateNewDocument();
                }

                // The main window stays disabled while the image is processed.
                ccObjectManager.getMDI().Enabled = false;
                // Progress shows 40 until OCR has run, then 100.
                ccInProgressDialog.RunInProgressDialog("Processing Image");
                ccInProgressDialog.StepToProgressValue(40);

                //Before Ocr invocation and clipping has been done we want to give the page table
                //the correct size since it uses a different "clip" not the real image size.
                shrinkImageFitInWindow();

                // Bytes loaded from the file go straight into the viewer and are fitted again. The
                // crop below reads them back from the viewer.
                imageViewer.Image = _imageProcessing.LoadImageFromFile(fileName);
                this.shrinkImageFitInWindow();

                // clip the image 
                this.PostImportImageProcessing();

                // Add a new image to the image collection
                IImageData imageData = _currentDocument.DocumentImageManager.getNewImageData();
                // A new image entry is made in the document's image manager and given the cropped
                // bytes.
                imageData.ImageBuffer = _croppedImageBuffer;

                // Make the dataModel available
                ccObjectManager.OCRResult =
                    ParserWrapper.InvokeOCRAndParser(_croppedImageBuffer, this._currentDocument, imageData.ImagePosition - 1);
                // OCR received the cropped bytes and the new image's 0-based index (ImagePosition
                // minus 1). Its processed, rotated image replaces what the viewer shows.
                imageViewer.Image = ccObjectManager.OCRResult.ProcessedRotatedImage;

                ccInProgressDialog.SetProgressText("Completing");
                ccInProgressDialog.StepToProgressValue(100);
                // Setting ImageExists broadcasts Image_Available.
                ImageExists = true;

                _currentDocument.populateVisualDisplay();

                ChangeBottomButtonsEnabled(true);

                // The list is reloaded after the new entry exists. Both counters are then set to
                // the list count, so the last page becomes current.
                SetImageListAndLoadFilmstrip(_currentDocument.DocumentImageManager.getImageList());

                SetFilmstripVisibility();
                TotalPages = _imageList.Count;
                CurrentPage = _imageList.Count;

                EnableOrDisableControlsBasedOnNewState(AppState.Image_Available);
            }
            catch (Exception err2)
            {
                // Failures are only logged, and the user sees no message. The finally block still
                // runs.
                ccErrorLogger.logError(sCLASSNAME, "ImportImage()", err2);
                return;
            }
            finally
            {
                // Whatever happened, the main window is enabled again, progress is closed, the raw
                // buffer is dropped, and the OCR image data is flushed.
                ccObjectManager.getMDI().Enabled = true;
                ccInProgressDialog.StopInProgressDialog();
                _inputImageBuffer = null;
                ccObjectManager.FlushOcrImageData();
                // The viewer image has to be fitted again once processing is over.
                this.shrinkImageFitInWindow();
            }

        }

        private void SetFilmstripVisibility()
        {
            // The filmstrip is shown only for two or more images.
            this._imageViewerPresenter.FilmstripVisibility = (_imageList.Count > 1);
        }

        public void MakeScreenVisible()
        {
            // Broadcasts the state from ImageExists, so a re-shown screen gets its controls set
            // again.
            if (ImageExists)
            {
                EnableOrDisableControlsBasedOnNewState(AppState.Image_Available);
            }
            else
            {
                EnableOrDisableControlsBasedOnNewState(AppState.No_Image_Available);
            }
        }

        public ControlEnablingRules GetContextMenuEnablingRules()
        {   
            ControlEnablingRules rules = new ControlEnablingRules();
            // Contact viewers enable Import when a row of the first grid is selected and set no
            // rule for Print. Other viewers enable Import when a row of the second grid is
            // selected, and Print when an image is shown or several rows of the second grid are
            // selected.
            if (_viewerType == enumObjectTypes.Contact)
            {
                rules.Enable(mnuImportImage).When(AppState.Doc_Selected_Grid1);
            }
            else
            {
                rules.Enable(mnuImportImage).When(AppState.Doc_Selected_Grid2);
                rules.Enable(mnuPrintImages).When(AppState.Image_Available);
                rules.Enable(mnuPrintImages).When(AppState.Multiple_Doc_Selected_Grid2);
            }

            // The following enable items only if one row is selected or after a new image is availlable
            foreach (MenuItem item in ctxMenuImageViewer.MenuItems)
            {
                // Every other item, separators included, is enabled only in the Image_Available
                // state.
                if ( !item.Equals(mnuPrintImages) 
                   && !item.Equals(mnuImportImage) )
                {
                    rules.Enable(item).When(AppState.Image_Available);
                }
            }

            return rules;
        }

        public virtual IDocumentWithImage CurrentDocument
        {
            get { return _currentDocument; }
        }

        public bool ViewOnly
        {
            get { return _viewOnly; }
            set { _viewOnly = value; }
        }

        public bool IsFullScreen
        {
            // Derived from the enum member's name, so any type whose name contains "FullScreen"
            // counts.
            get { return _viewerType.ToString().Contains("FullScreen"); }
        }
        public bool IsRecycleBin
        {
            // Likewise, any type whose enum name contains "RecycleBin" counts.
            get { return _viewerType.ToString().Contains("RecycleBin"); }
        }

        private void EnableOrDisableControlsBasedOnNewState(AppState state)
        {
            // The enabling manager is looked up for this viewer type on each call. Without one,
            // the state change is dropped.
            ControlEnablingManager manager = ccObjectManager.GetControlEnablingManager(this._viewerType);
            if (manager != null)
            {
                manager.UpdateToNewState(state);
            }
        }

        /// <summary>
        /// New document loaded, display its button context.
        /// </summary>
        private void RefreshCurrentPage()
        {
            // Page 0 shows the no-image state, and the bottom buttons follow whether a page is
            // current.
            if (CurrentPage > 0)
            {
                ccImageData imageData = CurrentImage;
                Picture = imageData.ImageBuffer;
            }
            else
            {
                SetNullPicture();
            }

            ChangeBottomButtonsEnabled(CurrentPage > 0);
        }

        public bool HasImage
        {
            // Also false when the list is null.
            get { return this._imageList != null && this._imageList.Count > 0; }
        }

        
        private ccImageData CurrentImage
        {
            get
            {
                // Null when the list is empty. Otherwise the index is CurrentDocumentImagePosition
                // (CurrentPage-1 here), so CurrentPage must lie between 1 and the count. Page 0
                // with images present makes the ArrayList indexer throw
                // ArgumentOutOfRangeException.
                if (!HasImage)
                {
                    return null;
                }
                return _imageList[CurrentDocumentImagePosition] as ccImageData;
            }
        }

        // Post import processing: fits and crops the imported image.
        private void PostImportImageProcessing()
        {
            // Runs on the calling thread. The viewer is fitted before the crop reads its bytes.
            ccThreadManager.NameMyThread("ImageProcessing");
            shrinkImageFitInWindow();
            CropImageAndLoadToViewer();
        }

        private void CropImageAndLoadToViewer()
        {
            this._inputImageBuffer = null;
            this.CroppedImageBuffer = null;
            
            // The bytes to crop come from the viewer, not from the file, so they are whatever the
            // viewer holds after loading.
            this._inputImageBuffer = this.imageViewer.ImageFromViewerToByteArray();

            // With nothing in the viewer this returns with CroppedImageBuffer null, which
            // ImportImage then stores on the new image.
            if (_inputImageBuffer == null)
                return;
            // crop the image
            try
            {
                // Any exception from Crop falls back to the uncropped bytes. It is traced, not
                // shown to the user.
                _croppedImageBuffer = this._imageProcessing.Crop(_inputImageBuffer);
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("Crop Failed. Using full-size image.");
                this.CroppedImageBuffer = this._inputImageBuffer;
            }      
            imageViewer.Image = CroppedImageBuffer;
            this._inputImageBuffer = null;
        }

        public void ZoomIn()
        {
            if (this.TotalPages == 0)
            {
                return; // there is no image to resize
            }
            // The level grows before the cap is checked. In full screen, starting from 1.0, calls
            // 1 to 16 zoom (1.1^16 ≈ 4.59). The 17th reaches about 5.05 and does not call the
            // viewer, and the level keeps growing on later calls.
            this.CurrentZoomLevel *= 1.100f;
            if (this.IsFullScreen && this.CurrentZoomLevel >= 5.0f)
                return; // Don't zoom, since we don't want to bog out on another library call
            this.imageViewer.ZoomIn();
        }

        public void ZoomOut()
        {
            if (this.TotalPages == 0)
            {
                return; // there is no image to resize
            }
            // ZoomOut has no lower bound. Each call divides the level by 1.1 and zooms the viewer
            // out.
            this.CurrentZoomLevel *= 1.0f/1.100f;
            this.imageViewer.ZoomOut();
        }

        public void SetDefaultZoom()
        {
            this.imageViewer.ZoomToDefault();
            this.CurrentZoomLevel = 1.0f;
        }
        // Rotates the image 90 degrees counter clock-wise.
        public void RotateLeft()
        {
            try
            {
                if (TotalPages == 0)
                {
                    return; // there is no image to rotate
                }
                // Rotation is done by the presenter. Any ImageRotated event it raises reaches
                // imageViewer_ImageRotated, which stores the viewer's bytes in the current image.
                _imageViewerPresenter.RotateLeft();
            }
            catch (Exception err2)
            {
                ccErrorLogger.logError(sCLASSNAME, "RotateLeft()", err2);
            }
        }
        // Rotates the image 90 degrees clock-wise.
        public void RotateRight()
        {
            try
            {
                if (TotalPages == 0)
                {
                    return; // there is no image to rotate
                }
                _imageViewerPresenter.RotateRight();
            }
            catch (Exception err2)
            {
                ccErrorLogger.logError(sCLASSNAME, "RotateRight()", err2);
            }
        }

        public void setImageViewerFocus()
        {
            this.imageViewer.Focus();
        }

        public virtual int CurrentDocumentImagePosition
        {
            // 0-based index of the current page into _imageList, or -1 when no page is current.
            // CurrentImage reads through this property.
            get { return CurrentPage - 1; }
        }

        /// <remarks>This function is intended to be used after the image in the image viewer has been rotated or 
        /// some other non destructive function has been applied (no need to re-load it)  In such non 
        /// destructive cases we need to update the image within the document's list.</remarks>
        private void SaveCurrentImage()
        {
            try
            {
                // The viewer's current bytes, including any rotation, replace the buffer of the
                // image at CurrentPage. Errors are logged, including the case where there is no
                // current image.
                byte[] buffer = this.GetPicture();

                CurrentImage.setImageBuffer(buffer, false);
            }
            catch (Exception err2)
            {
                ccErrorLogger.logError(sCLASSNAME, "SaveCurrentImage()", err2);
            }
        }

        public void shrinkImageFitInWindow()
        {
            // Skipped while the viewer reports no image dimensions, so the tracked zoom level is
            // left as it is.
            if (imageViewer.ImageWidth == 0 || imageViewer.ImageHeight == 0)
            {
                return;
            }

            imageViewer.ZoomToDefault();
            CurrentZoomLevel = 1.0f;
        }

        public void refreshImageViewer()
        {
            if (!HasImage)
            {
                return;
            }
            // Page 0 with images present jumps to the last image before refreshing.
            if (CurrentPage == 0)
            {
                CurrentPage = _imageList.Count;
            }
            RefreshCurrentPage();
        }
        public virtual void nextImage()
        {
            try
            {
                if (TotalPages == 0)
                {
                    return;
                }
                // Wraps from the last image to the first. The Picture setter then fits the image.
                if (CurrentPage == _imageList.Count) // Last image
                {
                    CurrentPage = 1;
                }
                else // more recent image
                {
                    CurrentPage += 1;
                }
                Picture = CurrentImage.ImageBuffer;
            }
            catch (Exception err2)
            {
                ccErrorLogger.logError(sCLASSNAME, "nextImage()", err2);
            }
        }

        public virtual void previousImage()
        {
            try
            {
                if (TotalPages == 0)
                {
                    return;
                }
                // Wraps from the first image to the last.
                if (CurrentPage == 1) // first image
                {
                    CurrentPage = _imageList.Count;
                }
                else // previous
                {
                    CurrentPage -= 1;
                }
                Picture = CurrentImage.ImageBuffer;
            }
            catch (Exception err2)
            {
                ccErrorLogger.logError(sCLASSNAME, "previousImage()", err2);
            }
        }

        private void SetImageviewerBestFit()
        {
            imageViewer.SizeMode = ViewerSizeMode.BestFit;
        }

        private void DisplayNoImage()
        {
            imageViewer.Image = null;
        }

        /// <summary>
        /// Displays a picture in the image viewer.
        /// </summary>
        private byte[] Picture
        {
            set
            {
                // Null goes to SetNullPicture, which also sets both page counters to 0.
                if (value == null) // if no picture is passed in
                {
                    SetNullPicture();
                }
                else
                {
                    // Otherwise the bytes are shown, Image_Available is broadcast, and the image
                    // is fitted in best-fit mode at default zoom.
                    imageViewer.Image = value;
                    ImageExists = true;
                    SetImageviewerBestFit();
                    shrinkImageFitInWindow();
                }
            }
        }

        // Gets the image currently displayed in the viewer.
        private byte[] GetPicture()
        {
            // Reads the bytes back from the viewer, so they reflect any rotation done there.
            return imageViewer.ImageFromViewerToByteArray();
        }

      
        public WorkflowImageFormat DefaultPictureFormat
        {
            get { return _defaultPictureFormat; }
            set { _defaultPictureFormat = value; }
        }

        public void ResetImage()
        {
            // Shows the stored buffer of the current page again, replacing whatever the viewer
            // holds. Nothing happens without images or on page 0.
            if (!HasImage)
            {
                return;
            }

            if (CurrentPage > 0)
            {
                Picture = CurrentImage.ImageBuffer;
                ChangeBottomButtonsEnabled(true);
            }
        }

        // Derived viewers may override this to save their images differently.
        public virtual void SaveAllImages()
        {
            // Reset on every call so numbering starts at 1.
            this._nameCounter = 1;

            if (!HasImage)
            {
                return;
            }

            ccSaveFileDialogResult resultStruct = SaveFileDialogManager("Save All Images", false);

            // Only Cancel is checked here. The save format comes from SaveFileDialogManager, which
            // maps the chosen filter.
            if (resultStruct.dialogResult == DialogResult.Cancel) // 'Cancel'
            {
                return;
            }

            string fileName = resultStruct.fileName;
            if (fileName.Length == 0) // no selection
            {
                return;
            }
            
            
            // The extension is cut from the full name to get the base. Example: C:\out\scan.jpg
            // gives base C:\out\scan and extension .jpg.
            FileInfo objFile = new FileInfo(fileName);
            string fileExtension = objFile.Extension;

            //  Since we are allowing the user to enter any file name they please, we must treat the user
            //  selection as a full file name.
            fileName = objFile.FullName.Replace(fileExtension, "");

            bool bSearchingForName = false; // Will go true when found
            int iSuffixCounter = 0; // Will hold our needed counter
            string imageFileName;

            // Trace with three images and base scan. If scan1.jpg is free and scan2.jpg exists,
            // the clash sets the suffix to 1 and i to 0. scan11.jpg is checked next, then
            // scan12.jpg and scan13.jpg, so the files saved are scan11.jpg to scan13.jpg. With no
            // clash they are scan1.jpg to scan3.jpg.
            for (int i = 0; i < _imageList.Count; i++)
            {
                ccImageData data = _imageList[i] as ccImageData;
                if (data == null)
                    continue; // NO data, next image

                // Finds one free name pattern for all pages. A clash adds one to iSuffixCounter
                // and sets i back so the outer loop runs again with the new suffix, so every file
                // shares one suffix. _nameCounter starts again at 1 with each new suffix, and is
                // reset before saving.
                while (!bSearchingForName) // Loop until Found
                {
                    // An IOException during the check is ignored. The loop goes on with the
                    // counter already advanced.
                    try
                    {
                        if (iSuffixCounter == 0)
                        {
                            imageFileName = GetImageNameToSaveTo(fileName, _nameCounter++);
                        }
                        else
                        {
                            imageFileName = GetImageNameToSaveTo(fileName + iSuffixCounter.ToString(), _nameCounter++);
                        }

                        //Where the files are a duplicate we skip that position and check the next one.
                        if (!File.Exists(imageFileName + fileExtension))
                        {
                            bSearchingForName = true;
                        }
                        else
                        {
                            iSuffixCounter = iSuffixCounter + 1;
                            _nameCounter = 1;
                            i = 0;
                        }
                    }
                    catch (IOException)
                    {
                    }
                }
                // Reset so the while loop runs again for the next image.
                bSearchingForName = false;
            }

            //Save files to destination
            _nameCounter = 1;
            // Runs with _nameCounter back at 1 and the suffix that was found, so it produces the
            // names the search checked.
            for (int i = 0; i < _imageList.Count; i++)
            {
                ccImageData data = _imageList[i] as ccImageData;
                if (data == null)
                    continue; // NO data, next image

                if (iSuffixCounter == 0)
                {
                    imageFileName = GetImageNameToSaveTo(fileName, _nameCounter++) + fileExtension;
                }
                else
                {
                    imageFileName = GetImageNameToSaveTo(
                        fileName + iSuffixCounter.ToString(), _nameCounter++) + fileExtension;
                }

                // Each image is written in the format chosen by the dialog's filter, whatever
                // extension the user typed.
                _imageProcessing.SaveImageBufferToFile(data.ImageBuffer, resultStruct.saveFileType, imageFileName);
            }

            string s;
            // The message reads "images were" for several images and "image was" for one.
            if (_imageList.Count > 1)
            {
                s = "s were";
            }
            else
            {
                s = " was";
            }
            MessageBox.Show(ccObjectManager.getMDI(), 
                            "The image" + s + " saved successfully.",
                            "Image" + s + " Saved",
                            MessageBoxButtons.OK, 
                            MessageBoxIcon.None);
        }

        private static string GetImageNameToSaveTo(string sBaseName, int iCounterToUse)
        {
            // Example: "scan1" and 3 give "scan13".
            return sBaseName + iCounterToUse.ToString();
        }

        private void setComponents()
        {
            toolTip1 = new ToolTip();
            ctxMenuImageViewer = new ContextMenu();
            mnuZoomIn = new MenuItem();
            mnuZoomOut = new MenuItem();
            mnuZoomDefault = new MenuItem();
            mnuRotateLeft = new MenuItem();
            mnuRotateRight = new MenuItem();
            mnuNextMultipage = new MenuItem();
            mnuPreviousMultipage = new MenuItem();
            mnuSeperator2 = new MenuItem();
            mnuSeperator3 = new MenuItem();
            mnuSaveAllImageAs = new MenuItem();
            mnuSaveImageAs = new MenuItem();
            mnuDeleteImage = new MenuItem();
            mnuSeperator4 = new MenuItem();
            mnuShowInDefaultView = new MenuItem();
            mnuShowInFullView = new MenuItem();
            mnuImportImage = new MenuItem();
            mnuSeperator1 = new MenuItem();
            mnuSeperator5 = new MenuItem();
            mnuSeperator6 = new MenuItem();
            mnuSeperator7 = new MenuItem();
            mnuSeperator8 = new MenuItem();
            mnuShowInFullScreen = new MenuItem();
            mnuPrintImages = new MenuItem();
            mnuMoveCurrentImageForward = new MenuItem();
            mnuMoveCurrentImageBackward = new MenuItem();
            mnuMoveCurrentImageTo = new MenuItem();

            // Items are added in display order. The Index values set below match their places in
            // this array.
            ctxMenuImageViewer.MenuItems.AddRange(new MenuItem[]
                                                      {
                                                          mnuShowInFullScreen,
                                                          mnuSeperator1,
                                                          mnuImportImage,
                                                          mnuSeperator2,
                                                          mnuSaveImageAs,
                                                          mnuSaveAllImageAs,
                                                          mnuSeperator3,
                                                          mnuPrintImages,
                                                          mnuSeperator4,
                                                          mnuMoveCurrentImageForward,
                                                          mnuMoveCurrentImageBackward,
                                                          mnuMoveCurrentImageTo,
                                                          mnuSeperator5,
                                                          mnuPreviousMultipage,
                                                          mnuNextMultipage,
                                                          mnuSeperator6,
                                                          mnuZoomDefault,
                                                          mnuZoomOut,
                                                          mnuZoomIn,
                                                          mnuSeperator7,
                                                          mnuDeleteImage,
                                                          mnuSeperator8,
                                                          mnuRotateRight,
                                                          mnuRotateLeft
                                                      });

            mnuShowInFullScreen.Index = 0;
            mnuShowInFullScreen.Text = "Show Full Screen";
            mnuShowInFullScreen.Click += new EventHandler(mnuShowInFullScreen_Click);

            mnuSeperator1.Index = 1;
            mnuSeperator1.Text = "-";

            mnuImportImage.Index = 2;
            // The default captions say "Receipt". The constructor replaces them for document and
            // contact viewers after this method has run.
            mnuImportImage.Text = "Import && Append to Current Receipt";
            mnuImportImage.Click += new EventHandler(mnuImportImage_Click);
            // Visibility follows ViewOnly as it is read here, during construction. Setting
            // ViewOnly later does not change these items.
            mnuImportImage.Visible = !ViewOnly;

            mnuSeperator2.Index = 3;
            mnuSeperator2.Text = "-";
            mnuSeperator2.Visible = !ViewOnly;

            mnuSaveImageAs.Index = 4;
            mnuSaveImageAs.Text = "Save Current Visible Image As...";
            mnuSaveImageAs.Click += new EventHandler(mnuSaveImageAs_Click);

            mnuSaveAllImageAs.Index = 5;
            mnuSaveAllImageAs.Text = "Save All Images of Selected Receipt As...";
            mnuSaveAllImageAs.Click += new EventHandler(mnuSaveAllImageAs_Click);

            mnuSeperator3.Index = 6;
            mnuSeperator3.Text = "-";

            mnuPrintImages.Index = 7;
            mnuPrintImages.Text = "Print Images (Selected Rows)";
            mnuPrintImages.Click += new EventHandler(mnuPrintImages_Click);

            mnuSeperator4.Index = 8;
            mnuSeperator4.Text = "-";

            mnuMoveCurrentImageForward.Index = 9;
            mnuMoveCurrentImageForward.Text = "Move Current Image Forward";
            mnuMoveCurrentImageForward.Click += new EventHandler(mnuMoveCurrentImageForward_Click);
            mnuMoveCurrentImageForward.Visible = !ViewOnly;

            mnuMoveCurrentImageBackward.Index = 10;
            mnuMoveCurrentImageBackward.Text = "Move Current Image Backward";
            mnuMoveCurrentImageBackward.Click += new EventHandler(mnuMoveCurrentImageBackward_Click);
            mnuMoveCurrentImageBackward.Visible = !ViewOnly;

            mnuMoveCurrentImageTo.Index = 11;
            mnuMoveCurrentImageTo.Text = "Move Current Image To...";
            mnuMoveCurrentImageTo.Click += new EventHandler(mnuMoveCurrentImageTo_Click);
            mnuMoveCurrentImageTo.Visible = !ViewOnly;

            mnuSeperator5.Index = 12;
            mnuSeperator5.Text = "-";
            mnuSeperator5.Visible = !ViewOnly;

            mnuPreviousMultipage.Index = 13;
            mnuPreviousMultipage.Text = "Show Previous Multi-Page Image";
            mnuPreviousMultipage.Click += new EventHandler(mnuPreviousMultipage_Click);

            mnuNextMultipage.Index = 14;
            mnuNextMultipage.Text = "Show Next Multi-Page Image";
            mnuNextMultipage.Click += new EventHandler(mnuNextMultipage_Click);

            mnuSeperator6.Index = 15;
            mnuSeperator6.Text = "-";

            mnuZoomIn.Index = 16;
            mnuZoomIn.Text = "Zoom Image In";
            mnuZoomIn.Click += new EventHandler(mnuZoomIn_Click);

            mnuZoomOut.Index = 17;
            mnuZoomOut.Text = "Zoom Image Out";
            mnuZoomOut.Click += new EventHandler(mnuZoomOut_Click);

            mnuZoomDefault.Index = 18;
            mnuZoomDefault.Text = "Zoom Images to Default Size";
            mnuZoomDefault.Visible = true;
            mnuZoomDefault.Click += new EventHandler(mnuZoomDefault_Click);

            mnuSeperator7.Index = 19;
            mnuSeperator7.Text = "-";

            mnuDeleteImage.Index = 20;
            mnuDeleteImage.Text = "Delete Current Image";
            mnuDeleteImage.Click += new EventHandler(mnuDeleteImage_Click);
            mnuDeleteImage.Visible = !ViewOnly;

            mnuSeperator8.Index = 21;
            mnuSeperator8.Text = "-";

            mnuRotateRight.Index = 22;
            mnuRotateRight.Text = "Rotate Image Right";
            mnuRotateRight.Click += new EventHandler(mnuRotateRight_Click);

            mnuRotateLeft.Index = 23;
            mnuRotateLeft.Text = "Rotate Image Left";
            mnuRotateLeft.Click += new EventHandler(mnuRotateLeft_Click);

            ctxMenuImageViewer.RightToLeft = RightToLeft.No;
        }

        internal static ccSaveFileDialogResult SaveFileDialogManager(string sTitle, bool bOverWritePrompt)
        {
            // Obtain a path and filename to export the contents of the image list to
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.RestoreDirectory = true;
            //Add Extension to Filename if no Extension is selected afterwards...will not always work....
            saveFileDialog1.AddExtension = true;
            saveFileDialog1.Filter = "Windows Bitmap (*.BMP)|*.bmp" +
                                     "|CompuServe GIF (*.GIF)|*.gif" +
                                     "|JPEG (*.JPG )|*.jpg" +
                                     "|Portable Network Graphics (*.PNG)|*.png" +
                                     "|Tagged Image Format (*.TIF)|*.tif";

            saveFileDialog1.FilterIndex = 0;
            saveFileDialog1.Title = sTitle;
            saveFileDialog1.FileName = "Untitled";

            WorkflowImageFormat saveFileType = WorkflowImageFormat.NR_JPG;
            //Saving All Images Related
            DialogResult result = saveFileDialog1.ShowDialog(ccObjectManager.getMDI());
            if (result == DialogResult.OK) // 'Save'
            {
                //First set the file type
                switch (saveFileDialog1.FilterIndex)
                {
                    // Maps the 1-based filter index to a format: 1 BMP, 2 GIF, 3 JPEG, 4 PNG, 5
                    // TIF. Any other index keeps JPEG.
                    case 1:
                        saveFileType = WorkflowImageFormat.NR_BMP;
                        break;
                    case 2:
                        saveFileType = WorkflowImageFormat.NR_GIF;
                        break;
                    case 3:
                        saveFileType = WorkflowImageFormat.NR_JPG;
                        break;
                    case 4:
                        saveFileType = WorkflowImageFormat.NR_PNG;
                        break;
                    case 5:
                        saveFileType = WorkflowImageFormat.NR_TIF;
                        break;
                    default:
                        // Keep the default format
                        break;
                }
            }
            else
            {
                // A result other than OK is reported as NR_UNKNOWN, which SaveImageAs treats as
                // cancelled.
                saveFileType = WorkflowImageFormat.NR_UNKNOWN;
            }

            // The file name, format, dialog object and dialog result all go back to the caller.
            return new ccSaveFileDialogResult()
            {
                fileName = saveFileDialog1.FileName,
                saveFileType = saveFileType,
                saveFileDialog = saveFileDialog1,
                dialogResult = result
            };
        }
        
        public void SaveImageAs()
        {
            try
            {
                // Checks the backing field of ImageExists.
                if (imageExists == false)
                {
                    MessageBox.Show(ccObjectManager.getMDI(), 
                                    "There is no image to save.",
                                    "Save Image", 
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.None);
                    return;
                }

                ccSaveFileDialogResult resultStruct = SaveFileDialogManager("Save Image", true);

                if (resultStruct.saveFileType == WorkflowImageFormat.NR_UNKNOWN)
                {
                    return;
                }

                // Saves the bytes currently in the viewer, not the stored buffer of the current
                // image.
                _imageProcessing.SaveImageBufferToFile(imageViewer.ImageFromViewerToByteArray(),
                                                      resultStruct.saveFileType, 
                                                      resultStruct.fileName);

                MessageBox.Show(ccObjectManager.getMDI(), 
                                "The image was saved successfully.",
                                "Image was Saved",
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.None);
            }
            catch (Exception err2)
            {
                // Didn't save
                ccErrorLogger.logError(sCLASSNAME, "SaveImageAs()", err2);
            }
        }

        /// <summary> Auto rotate image to portrait if selected & image is landscape.</summary>
        public void RotatePortrait()
        {
            // Acts only when the user rule is on and the image is wider than tall. The rotated
            // bytes replace only the viewer image.
            if (ccObjectManager.getUserRules().AutoTopsyTurvy)
            {
                if (imageViewer.ImageWidth > imageViewer.ImageHeight) //if landscape rotate to portrait
                {
                    imageViewer.Image = _imageProcessing.Rotate(imageViewer.ImageFromViewerToByteArray(), 
                                                               WorkflowImageRotation.NR_ROTATE_90);
                }
            }
        }

        /// <summary> Auto rotate image to landscape if selected & image is portrait.</summary>
        public void RotateLandscape()
        {
            if (ccObjectManager.getUserRules().AutoTopsyTurvy)
            {
                // Same 90-degree rotation as RotatePortrait, applied when the image is taller than
                // wide.
                if (imageViewer.ImageHeight > imageViewer.ImageWidth) //if portrait rotate to landscape
                {
                    this.imageViewer.Image = _imageProcessing.Rotate(imageViewer.ImageFromViewerToByteArray(),
                                                              WorkflowImageRotation.NR_ROTATE_90);
                }
            }
        }

        private bool IsImageValid(string imageFilePath)
        {
            return ImageImportUtilities.IsValidImageFile(imageFilePath, _imageProcessing);
        }

        private void _imageViewer_MouseUp(object sender, MouseEventArgs e)
        {
            // The context menu opens only for right clicks outside recycle-bin and full-screen
            // viewers, at the click point relative to the viewer.
            if (e.Button == MouseButtons.Right && !IsRecycleBin && !IsFullScreen)
            {
                ctxMenuImageViewer.Show(this.imageViewer, new Point(e.X, e.Y));
            }
            imageViewer.Cursor = Cursors.Default;
        }

        private void _imageViewer_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                imageViewer.Cursor = Cursors.Default;
            }
        }

        #region Contextual menu event handlers

        private void mnuZoomIn_Click(object sender, EventArgs e)
        {
            ZoomIn();
        }

        private void mnuZoomOut_Click(object sender, EventArgs e)
        {
            ZoomOut();
        }

        private void mnuZoomDefault_Click(object sender, EventArgs e)
        {
            SetDefaultZoom();
        }

        private void mnuRotateLeft_Click(object sender, EventArgs e)
        {
            RotateLeft();
        }
        
        private void mnuRotateRight_Click(object sender, EventArgs e)
        {
            RotateRight();
        }

        private void mnuPreviousMultipage_Click(object sender, EventArgs e)
        {
            previousImage();
        }

        private void mnuNextMultipage_Click(object sender, EventArgs e)
        {
            nextImage();
        }

        private void mnuSaveImageAs_Click(object sender, EventArgs e)
        {
            SaveImageAs();
        }

        private void mnuSaveAllImageAs_Click(object sender, EventArgs e)
        {
            SaveAllImages();
        }

        private void mnuImportImage_Click(object sender, EventArgs e)
        {
            // Import goes through the menu manager with the active manager's object type instead
            // of calling ImportImage directly.
            ccMenuManager.importImage(ccObjectManager.getActiveManagerObjectType());
        }

        private void mnuDeleteImage_Click(object sender, EventArgs e)
        {
            DeleteImage();
        }

        private static void mnuShowInFullScreen_Click(object sender, EventArgs e)
        {
            ccObjectManager.getMDI().showFullScreen();
        }

        private static void mnuPrintImages_Click(object sender, EventArgs e)
        {
            // Reuses the MDI form's print handler, passing null for sender and arguments.
            ccObjectManager.getMDI().bbiPrintImages_ItemClick(null, null);
        }

        private void mnuMoveCurrentImageForward_Click(object sender, EventArgs e)
        {
            moveImageForward();
        }

        private void mnuMoveCurrentImageBackward_Click(object sender, EventArgs e)
        {
            moveImageBackward();
        }

        private void mnuMoveCurrentImageTo_Click(object sender, EventArgs e)
        {
            MoveImageTo();
        }

        #endregion Contextual menu event handlers


        public void LoadImageToViewerFromBuffer(byte[] imageData)
        {
            // Only the viewer image changes. The list, the page counters and ImageExists stay as
            // they are.
            this.imageViewer.Image = imageData;
        }


        public byte[] ConvertImageType(byte[] imageData, WorkflowImageFormat nrImageFormat)
        {
            return this._imageProcessing.ConvertFormatFromBuffer(imageData, nrImageFormat);
        }

        private static byte[] ConvertImageToByteArray(Image imageToConvert, System.Drawing.Imaging.ImageFormat imageFormat)
        {
            byte[] data;
            // Encodes the image into memory in the given format and returns the bytes. The stream
            // is disposed after ToArray has copied them.
            using (MemoryStream ms = new MemoryStream())
            {
                imageToConvert.Save(ms, imageFormat);
                data = ms.ToArray();
            }

            return data;
        }
        private float CurrentZoomLevel
        {
            get { return _currentZoomLevel; }
            set { this._currentZoomLevel = value; }
        }

        private byte[] CroppedImageBuffer
        {
            get { return this._croppedImageBuffer; }
            set { this._croppedImageBuffer = value; }
        }

        public void RefreshImage()
        {
            this.imageViewer.RefreshImage();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.headerPanel = new System.Windows.Forms.Panel();
            this.btnFullScreen = new System.Windows.Forms.PictureBox();
            this.stripedHeader = new MiraTro.Components.Controls.StripedHeader();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.imageViewer = new MiraTro.Components.Controls.Imaging.ImageViewer();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnFullScreen)).BeginInit();
            this.SuspendLayout();
            // 
            // headerPanel
            // 
            this.headerPanel.AutoScroll = true;
            this.headerPanel.AutoSize = true;
            this.headerPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.headerPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.headerPanel.Controls.Add(this.btnFullScreen);
            this.headerPanel.Controls.Add(this.stripedHeader);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(335, 26);
            this.headerPanel.TabIndex = 1;
            this.headerPanel.Tag = "Scanner";
            // 
            // btnFullScreen
            // 
            this.btnFullScreen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFullScreen.BackColor = System.Drawing.Color.Transparent;
            this.btnFullScreen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFullScreen.Image = global::Properties.Resources.FullScreenIcon;
            this.btnFullScreen.Location = new System.Drawing.Point(316, 7);
            this.btnFullScreen.Name = "btnFullScreen";
            this.btnFullScreen.Size = new System.Drawing.Size(16, 16);
            this.btnFullScreen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnFullScreen.TabIndex = 400;
            this.btnFullScreen.TabStop = false;
            this.btnFullScreen.Click += new System.EventHandler(this.btnFullScreen_Click);
            // 
            // stripedHeader
            // 
            this.stripedHeader.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.stripedHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.stripedHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.stripedHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.stripedHeader.ForeColor = System.Drawing.Color.White;
            this.stripedHeader.Image = global::Properties.Resources.PaperClipWhite;
            this.stripedHeader.LinksVisible = false;
            this.stripedHeader.Location = new System.Drawing.Point(0, 0);
            this.stripedHeader.Margin = new System.Windows.Forms.Padding(4);
            this.stripedHeader.Name = "stripedHeader";
            this.stripedHeader.ShowFolderImage = true;
            this.stripedHeader.Size = new System.Drawing.Size(335, 26);
            this.stripedHeader.StripeColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(32)))));
            this.stripedHeader.TabIndex = 374;
            this.stripedHeader.Text = "<HeaderText>";
            // 
            // imageViewer
            // 
            this.imageViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageViewer.ImageAdjustmentEnabled = true;
            this.imageViewer.ImageAdjustmentVisible = true;
            this.imageViewer.Location = new System.Drawing.Point(0, 26);
            this.imageViewer.Margin = new System.Windows.Forms.Padding(0);
            this.imageViewer.MinimumSize = new System.Drawing.Size(336, 250);
            this.imageViewer.Name = "imageViewer";
            this.imageViewer.PageCount = 1;
            this.imageViewer.PageNumber = 1;
            this.imageViewer.Size = new System.Drawing.Size(336, 536);
            this.imageViewer.TabIndex = 2;
            // 
            // ccImageViewer
            // 
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(295, 0);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.Controls.Add(this.imageViewer);
            this.Controls.Add(this.headerPanel);
            this.Name = ccImageViewer.sCLASSNAME;
            this.Size = new System.Drawing.Size(335, 562);
            this.headerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnFullScreen)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on explicit disposal. The base UserControl
            // then disposes its child controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
