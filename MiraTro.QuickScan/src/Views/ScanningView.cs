/*
 * Shows the quick-scan window as a passive view. User actions (scan and PDF buttons, import menu
 * items, maintenance links, per-item cancels, Clear Queue and the minimize checkbox) become events
 * for whoever drives the window, and that caller pushes state back through setters and methods.
 * Most setters check InvokeRequired and re-enter themselves through a synchronous Invoke, so a
 * worker-thread caller waits until the UI thread has applied the change. Scan options are read
 * straight from the settings control, and the document-type override is translated between enum
 * values and display labels through one dictionary. Queue progress is drawn into a current-item
 * box plus a six-slot row of thumbnails. Prompts go through a static helper that parents each
 * message box to an invisible topmost form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PeltaBex.SynoNix.SDK.Interop;
using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Export;
using MiraTro.Components.Forms;
using MiraTro.Components.Scanning;
using MiraTro.QuickScan.Controls;
using Application = System.Windows.Forms.Application;

namespace MiraTro.QuickScan.Views
{
    /// <summary>
    /// Main window of the quick-scan utility. Every public setter and method may be called from a
    /// worker thread; each marshals itself onto the UI thread with a synchronous Invoke before
    /// touching controls.
    /// </summary>
    public class ScanningView : BaseNeatFormWithScaling, IScanningView
    {
        /// <summary>
        /// Set by the caller through ProcessingQueueIsRunning and read only in SetQueueThumbnail,
        /// where it decides whether a thumbnail update also moves the processing marker.
        /// </summary>
        private bool _processingQueueIsRunning;
        /// <summary>
        /// Starts false, matching the designer's DuplexSupported = false on the settings control.
        /// It stays local until SetScanButtonsEnabled copies it across.
        /// </summary>
        private bool _scannerSupportsDuplex = false;
        /// <summary>
        /// Three methods share this dictionary. Its values fill the settings control's options,
        /// SetClassification looks up a label by key, and GetClassification searches the values to
        /// get the key back. Any document type that can be set must have an entry here, and labels
        /// must stay distinct.
        /// </summary>
        private readonly IDictionary<WorkflowDocumentType, string> _classificationOverrideLabels = new Dictionary<WorkflowDocumentType, string>
           { 
               { WorkflowDocumentType.AutoDetect, "Auto Detect" },
               { WorkflowDocumentType.BusinessCard, "Business Card" },
               { WorkflowDocumentType.Document, "Document" },
               { WorkflowDocumentType.Receipt, "Receipt" },
           };

        /// <summary>
        /// Every event starts with an empty handler, so raising it with no subscribers never throws
        /// a NullReferenceException.
        /// </summary>
        public event BeginScanDelegate ScanRequested = (button) => { };

        public event MethodInvoker GoToSynoNixClicked = () => { };

        /// <summary>
        /// Raised by CancelAllClickHandler only after the user answers Yes to the confirmation
        /// prompt.
        /// </summary>
        public event MethodInvoker CancelAllPressed = () => { };

        /// <summary>
        /// Carries the QueuePosition of the box whose cancel was clicked. That is 0 for the
        /// current-item box and 1 to 6 for the queue slots, as assigned in the designer.
        /// </summary>
        public event CancelQueueItem SingleItemCanceled = (queuePosition) => { };

        /// <summary>
        /// Raised from the Clean link handler, which then returns focus to the link.
        /// </summary>
        public event MethodInvoker CleanScannerClicked = () => { };

        /// <summary>
        /// Raised from the Calibrate link handler, which then returns focus to the link.
        /// </summary>
        public event MethodInvoker CalibrateScannerClicked = () => { };

        /// <summary>
        /// Raised by SynoNixLaunchClickHandler when the Open link at the bottom right is clicked.
        /// </summary>
        public event MethodInvoker ShowSynoNix = () => { };

        /// <summary>
        /// Receives only a non-null, non-empty list, because StartPdfImport returns early
        /// otherwise.
        /// </summary>
        public event BeginPDFImportDelegate PDFImportRequested = (_) => { };

        /// <summary>
        /// Receives only a non-null, non-empty list, because StartImageImport returns early
        /// otherwise.
        /// </summary>
        public event BeginImageImportDelegate ImageImportRequested = (_) => { };

        /// <summary>
        /// Explicit interface implementation that forwards to Form.Shown, so listeners through
        /// IScanningView get the form's own Shown event.
        /// </summary>
        event EventHandler IScanningView.Shown
        {
            add { Shown += value; }
            remove { Shown -= value; }
        }

        #region Not supposed to be here

        /// <summary>
        /// Read straight from the settings control, whose designer default is true.
        /// </summary>
        public bool OpenPdfWhenDone
        {
            get { return scanSettingsControl.OpenPdfWhenDone; }
        }

        /// <summary>
        /// The designer default is false, so single-page scanning is in effect until the user
        /// changes it.
        /// </summary>
        public bool MultiPageScan
        {
            get { return scanSettingsControl.MultiPageScanSelected; }
        }

        private delegate void SetVisibilityDelegate(bool value);
        public void SetVisibility(bool value)
        {
            if (InvokeRequired)
            {
                // Re-enters this same method through Invoke, so the else branch always runs on the
                // UI thread. The worker caller blocks until it has finished. Most setters below
                // repeat this pattern.
                SetVisibilityDelegate invoker = SetVisibility;
                Invoke(invoker, new object[] { value });
            }
            else
            {
                Visible = value;
                // Only a window that is being shown is restored and raised. Hiding leaves
                // WindowState as it is.
                if (Visible)
                {
                    // Restores the window's normal state before activating it, so a minimized
                    // window actually appears.
                    WindowState = FormWindowState.Normal;
                    Activate();
                    BringToFront();
                    // Setting TopMost true and then false forces the window above other
                    // applications' windows without leaving it always-on-top.
                    TopMost = true;
                    TopMost = false;
                }
            }
        }

        /// <summary>
        /// One delegate type serves SetPagesCompleted, SetPagesRemaining and SetBlankPagesRemoved,
        /// since each takes a single string.
        /// </summary>
        private delegate void SetItemsCountDelegate(string pages);
        /// <summary>
        /// Takes ready-formatted text, such as the designer's "0 Items completed", and writes it to
        /// the label unchanged. No counting happens here.
        /// </summary>
        public void SetPagesCompleted(string pagesCompleted)
        {
            if (InvokeRequired)
            {
                SetItemsCountDelegate invoker = SetPagesCompleted;
                Invoke(invoker, new object[] { pagesCompleted });
            }
            else
            {
                completedLabel.Text = pagesCompleted;
            }
        }

        /// <summary>
        /// Same pattern as SetPagesCompleted, for the "Items in queue" label.
        /// </summary>
        public void SetPagesRemaining(string pagesRemaining)
        {
            if (InvokeRequired)
            {
                SetItemsCountDelegate invoker = SetPagesRemaining;
                Invoke(invoker, new object[] { pagesRemaining });
            }
            else
            {
                remainingLabel.Text = pagesRemaining;
            }
        }

        /// <summary>
        /// Same pattern as SetPagesCompleted, for the blank-pages label.
        /// </summary>
        public void SetBlankPagesRemoved(string pagesRemoved)
        {
            if (InvokeRequired)
            {
                SetItemsCountDelegate invoker = SetBlankPagesRemoved;
                Invoke(invoker, new object[] { pagesRemoved });
            }
            else
            {
                blanksRemovedLabel.Text = pagesRemoved;
            }
        }

        /// <summary>
        /// The designer default is true, so blank pages are removed unless the user unticks the
        /// option.
        /// </summary>
        public bool RemoveBlankPages
        {
            get { return scanSettingsControl.RemoveBlankPages; }
        }
        #endregion //Not supposed to be here


        #region View related stuff belongs here.

        public ScanningView()
        {
            InitializeComponent();

            // The designer text is "Open {0}", so this fills in the program name once; calling it
            // again would find no placeholder.
            openAppLinkLabel.Text = string.Format(openAppLinkLabel.Text, "SynoNix");

            // Must run after InitializeComponent, because the thumbnail controls do not exist
            // before it.
            SubscribeToThumbnailEvents();

            FillClassificationOverrideComboBox();
            // Options must be filled first. SetClassification looks up a label that the settings
            // control has to already offer.
            ClassificationOverride = WorkflowDocumentType.AutoDetect;


            // Both on-screen buttons route through StartScan, so a click and an outside call reach
            // ScanRequested the same way.
            scanButtons.ScanButton.Click += ScanButtonClickHandler;
            scanButtons.PdfButton.Click += PDFButtonClickHandler;
        }

        /// <summary>
        /// All seven boxes (the current-item box and six queue slots) share ItemCancelClickHandler,
        /// which tells them apart by the position each reports.
        /// </summary>
        void SubscribeToThumbnailEvents()
        {
            currentlyProcessingPictureBox.ItemCancelled += ItemCancelClickHandler;

            // The cast assumes every control in the queue panel is a CancelPictureBox; any other
            // child would throw InvalidCastException here.
            foreach (CancelPictureBox thumbnailPictureBox in queueTableLayoutPanel.Controls)
            {
                thumbnailPictureBox.ItemCancelled += ItemCancelClickHandler;
            }
        }

        void ItemCancelClickHandler(int queuePosition)
        {
            // Position 0 is the currently processing item, so its busy state is cleared before
            // listeners are told of the cancel.
            if (queuePosition == 0)
            {
                currentlyProcessingPictureBox.IsProcessing = false;
            }

            // Only the notice is raised here. Removing the item and refreshing the thumbnails is
            // left to SingleItemCanceled's subscribers.
            SingleItemCanceled(queuePosition);
        }

        void FillClassificationOverrideComboBox()
        {
            // Only the labels are passed. The control never sees the enum values, which is why
            // GetClassification has to map back by text.
            scanSettingsControl.SetClassificationOverrideOptions(_classificationOverrideLabels.Values);
        }

        /// <summary>
        /// Both directions run on the UI thread, and both can throw: the setter for a type with no
        /// label, and the getter when the control shows an unknown label.
        /// </summary>
        public WorkflowDocumentType ClassificationOverride
        {
            get
            {
                return GetClassification();
            }
            set
            {
                SetClassification(value);
            }
        }

        private delegate void SetClassificationdelgeate(WorkflowDocumentType docType);
        /// <summary>
        /// Throws KeyNotFoundException for a document type that has no entry in
        /// _classificationOverrideLabels.
        /// </summary>
        void SetClassification(WorkflowDocumentType docType)
        {
            if (InvokeRequired)
            {
                SetClassificationdelgeate invoker = SetClassification;
                Invoke(invoker, new object[] { docType });
            }
            else
            {
                // Writes the display label, e.g. Receipt becomes "Receipt" and AutoDetect becomes
                // "Auto Detect".
                scanSettingsControl.ClassificationOverride = _classificationOverrideLabels[docType];
            }
        }

        private delegate WorkflowDocumentType GetClassificationdelegate();
        /// <summary>
        /// Maps the label shown in the settings control back to its enum key. Labels must stay
        /// unique, or the first matching key wins.
        /// </summary>
        WorkflowDocumentType GetClassification()
        {
            if (InvokeRequired)
            {
                GetClassificationdelegate invoker = GetClassification;
                // Invoke returns object, so the result is unboxed back to the enum.
                return (WorkflowDocumentType)Invoke(invoker);
            }

            foreach (WorkflowDocumentType key in _classificationOverrideLabels.Keys)
            {
                string o = scanSettingsControl.ClassificationOverride;
                // String == is an ordinal, case-sensitive comparison, so a label that differs only
                // in case or spacing matches no key.
                if (o == _classificationOverrideLabels[key])
                {
                    return key;
                }
            }

            // Reached when the control shows no label from the dictionary, e.g. its designer
            // default of null.
            throw new InvalidOperationException("Unable to determine the classification override value");
        }

        /// <summary>
        /// Hides the form instead of closing it when the user closes it.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            CloseReason reason = e.CloseReason;
            // Only the title-bar close is turned into a hide. Shutdown, task manager or
            // Application.Exit still close the form.
            if (reason != CloseReason.UserClosing)//If its not the x in the forms window then we just return.
                return;

            // Cancelling keeps the form and its state alive, so SetVisibility(true) can show it
            // again.
            e.Cancel = true;
            Hide();
        }

        private delegate void StringInvoker(string stringValue);
        /// <summary>
        /// The getter reads the label directly. Its designer text is the ready-to-scan prompt shown
        /// before any status is set.
        /// </summary>
        public string StatusText
        {
            get { return scanningStatusLabel.Text; }
            set
            {
                if (InvokeRequired)
                {
                    // Invoke passes value as the lambda's only argument, so the label receives
                    // exactly the text given to the setter.
                    Invoke(new StringInvoker((textValue) => { scanningStatusLabel.Text = textValue; }), value);
                }
                else
                {
                    scanningStatusLabel.Text = value;
                }
            }
        }

        /// <summary>
        /// The getter reports only the Scan button, which SetScanButtonsEnabled keeps in step with
        /// the PDF button and both maintenance links.
        /// </summary>
        public bool ScanningEnabled
        {
            get { return scanButtons.ScanButton.Enabled; }
            set { SetScanButtonsEnabled(value); }
        }

        private delegate void BooleanInvoker(bool boolValue);
        /// <summary>
        /// Duplex support is pushed to the settings control only here, so a change to
        /// ScannerSupportsDuplex takes effect on the next call to this method.
        /// </summary>
        void SetScanButtonsEnabled(bool enabled)
        {
            if (InvokeRequired)
            {
                BooleanInvoker invoker = SetScanButtonsEnabled;
                Invoke(invoker, new object[] { enabled });
            }
            else
            {
                // One flag drives both scan buttons, both maintenance links and the settings
                // options together. The Import button is not touched.
                scanButtons.ScanButton.Enabled = enabled;
                scanButtons.PdfButton.Enabled = enabled;
                calibrateScannerLinkLabel.Enabled = enabled;
                cleanScannerLinkLabel.Enabled = enabled;
                scanSettingsControl.DuplexSupported = _scannerSupportsDuplex;
                scanSettingsControl.SetScanningOptionEnabled(enabled);
            }
        }
        
        /// <summary>
        /// The designer starts the spinner hidden.
        /// </summary>
        public bool ProcessingSpinnerVisible
        {
            get { return spinnerPictureBox.Visible; }
            set { SetProcessingSpinnerVisible(value); }
        }

        void SetProcessingSpinnerVisible(bool visible)
        {
            if (InvokeRequired)
            {
                BooleanInvoker invoker = SetProcessingSpinnerVisible;
                Invoke(invoker, new object[] { visible });
            }
            else
            {
                spinnerPictureBox.Visible = visible;
            }
        }

        /// <summary>
        /// Disabling this button also blocks the confirmation prompt, since CancelAllClickHandler
        /// is reached only through its Click.
        /// </summary>
        public void SetCancelAllButtonEnabled(bool enabled)
        {
            if (InvokeRequired)
            {
                BooleanInvoker invoker = SetCancelAllButtonEnabled;
                Invoke(invoker, new object[] { enabled });
            }
            else
            {
                cancelAllButton.Enabled = enabled;
            }
        }

        /// <summary>
        /// Button clicks arrive on the UI thread, so StartScan takes its direct branch.
        /// </summary>
        private void ScanButtonClickHandler(object sender, EventArgs e)
        {
            StartScan(NeatWorksScannerButton.Scan);
        }

        private void PDFButtonClickHandler(object sender, EventArgs e)
        {
            StartScan(NeatWorksScannerButton.Pdf);
        }

        /// <summary>
        /// Opens the picker on the calling thread with no Invoke, and raises ImageImportRequested
        /// on that same thread.
        /// </summary>
        public void StartImageImport()
        {
            List<FileInfo> imageFileLocationsSelectedByUser = ImageImportUtilities.GetImageFileLocationsFromUser(ImageProcessing.Instance);
            // Null means the user cancelled the picker; an empty list means nothing was chosen. In
            // both cases no import event is raised.
            if (imageFileLocationsSelectedByUser == null || imageFileLocationsSelectedByUser.Count == 0)//Null means canceled, zero means nothing to do
            {
                return;
            }

            ImageImportRequested(imageFileLocationsSelectedByUser);
        }

        /// <summary>
        /// Same flow as StartImageImport, using PdfFileInfo entries and PDFImportRequested.
        /// </summary>
        public void StartPdfImport()
        {
            List<PdfFileInfo> pdfFileLocationsSelectedByUser = PdfImportUtilities.GetPdfFileLocationsFromUser();
            if (pdfFileLocationsSelectedByUser == null || pdfFileLocationsSelectedByUser.Count == 0)//Null means canceled, zero means nothing to do
            {
                return;
            }

            PDFImportRequested(pdfFileLocationsSelectedByUser);
        }

        /// <summary>
        /// Public so that callers on any thread can start a scan with a given button value. Both
        /// on-screen buttons also call it.
        /// </summary>
        public void StartScan(NeatWorksScannerButton button)
        {
            if (InvokeRequired)
            {
                // Invoking the event delegate itself runs every subscriber on the UI thread.
                var invoker = ScanRequested;
                Invoke(invoker, new object[] { button });
            }
            else
            {
                // On the UI thread the subscribers run inline and finish before the click handler
                // returns.
                ScanRequested(button);
            }
        }

        /// <summary>
        /// The designer default is false. Whether duplex can be chosen at all follows
        /// DuplexSupported, which SetScanButtonsEnabled sets.
        /// </summary>
        public bool DuplexSelected
        {
            get { return scanSettingsControl.DuplexSelected; }
        }

        /// <summary>
        /// The designer default is false.
        /// </summary>
        public bool ColorSelected
        {
            get { return scanSettingsControl.ColorSelected; }
        }

        /// <summary>
        /// Queue thumbnails share one size, so the first box stands for all of them.
        /// </summary>
        public Size ThumbnailSize { get { return cancelPictureBox1.Size; } }

        private delegate void AddToQueueInvoker(int position, Image image);
        /// <summary>
        /// Position 0 is the large "current item" box. Positions 1 to 6 map to columns 0 to 5 of
        /// the queue panel, e.g. position 3 goes to column 2.
        /// </summary>
        public void SetQueueThumbnail(int zeroBasedPosition, Image thumbnailImage)
        {
            // Both arguments travel in the object array and come back as this method's parameters
            // on the UI thread.
            if (InvokeRequired)
            {
                AddToQueueInvoker invoker = SetQueueThumbnail;
                Invoke(invoker, new object[] { zeroBasedPosition, thumbnailImage });
            } 
            else
            {
                CancelPictureBox ctrl;

                if (zeroBasedPosition == 0)
                {
                    ctrl = currentlyProcessingPictureBox;
                }
                else
                {
                    // Positions past the sixth column return null from GetControlFromPosition and
                    // are silently ignored below.
                    ctrl = (CancelPictureBox)queueTableLayoutPanel.GetControlFromPosition(zeroBasedPosition - 1, 0);
                }

                if (ctrl != null)
                {
                    // An empty slot takes the form's background colour; a filled slot gets a grey
                    // frame behind the image.
                    ctrl.ImageBackColor = thumbnailImage == null ? BackColor : Color.Gray;
                    ctrl.Image = thumbnailImage;
                    // The processing marker is only changed while the queue runs, and only slot 0
                    // is ever marked as processing.
                    if (ProcessingQueueIsRunning)
                    {
                        // Example: with the queue running, setting position 0 marks the current
                        // box as busy, and setting position 2 clears the marker on the second
                        // slot. With the queue stopped, markers stay as they were.
                        ctrl.IsProcessing = (zeroBasedPosition == 0);
                    }
                }
            }
        }

        private delegate void VoidInvoker();
        /// <summary>
        /// Leaves IsProcessing untouched on every box. A busy marker stays until SetQueueThumbnail
        /// or a cancel of item 0 clears it.
        /// </summary>
        public void ClearQueueThumbnails()
        {
            if (InvokeRequired)
            {
                VoidInvoker invoker = ClearQueueThumbnails;
                Invoke(invoker);
            }
            else
            {
                // Clears all six queue slots and the current-item box back to the empty look used
                // by SetQueueThumbnail for a null image.
                foreach (CancelPictureBox ctrl in queueTableLayoutPanel.Controls)
                {
                    if (ctrl != null)
                    {
                        ctrl.ImageBackColor = BackColor;
                        ctrl.Image = null;
                    }
                }

                // The current-item box sits outside the queue panel, so the loop above does not
                // reach it and it is cleared separately.
                currentlyProcessingPictureBox.ImageBackColor = BackColor;
                currentlyProcessingPictureBox.Image = null;
            }
        }
        
        private delegate void ShowPdfImportErrorMessageDelegate(string filename);
        public void ShowPdfImportErrorMessage(string filename)
        {
            if (InvokeRequired)
            {
                ShowPdfImportErrorMessageDelegate invoker = ShowPdfImportErrorMessage;
                Invoke(invoker, new object[] { filename });
            } 
            else
            {
                // The file name goes at the end after a blank line. A null name is formatted as
                // empty, giving "File: .".
                var message = string.Format("An unexpected error occurred while importing a PDF file.  If this problem persists, please contact Technical Support.\n\nFile: {0}.", filename);
                // Modal, so the UI thread and the worker waiting in Invoke are both held until the
                // user presses OK.
                ShowMessageBox(message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private delegate void ShowProcessingErrorMessageDelegate(ImageProcessingError type, IQuickScanItem item);
        /// <summary>
        /// The dialog runs on the UI thread and the method returns only after it closes, so work on
        /// the calling thread pauses meanwhile. The OutOfMemory text relies on this when it asks
        /// the user to press OK to continue.
        /// </summary>
        public void ShowProcessingErrorMessage(ImageProcessingError type, IQuickScanItem item)
        {
            if (InvokeRequired)
            {
                ShowProcessingErrorMessageDelegate invoker = ShowProcessingErrorMessage;
                Invoke(invoker, new object[] { type, item });
            }
            else switch (type)
            {
                case ImageProcessingError.OutOfMemory:
                    ShowMessageBox("Your system appears to be running low on available memory.  Please close any unnecessary programs and press OK to continue processing.",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;

                case ImageProcessingError.Unexpected:
                    // Unexpected errors get wording that depends on where the item came from, e.g.
                    // an item from the scanner says it must be scanned again.
                    var message = GetItemProcessingErrorMessage(item);
                    ShowErrorDialogWithImageIfPossible(item, message);
                    break;

                // The fixed text applies whatever the item's source. The item is used only to find
                // an image to show.
                case ImageProcessingError.FileInUse:
                    ShowErrorDialogWithImageIfPossible(item,
                        "Unable to save this item to PDF.  It appears the file specified is in use.  Please close the file or select a different save location and try again.");
                    break;

                default:
                    // Any other enum value throws on the UI thread, and Control.Invoke rethrows
                    // the exception to the worker that called.
                    throw new ArgumentOutOfRangeException("type", type, "Unhandled error type");
            }
        }

        /// <summary>
        /// The messages share the same first sentence and differ only in what the user must do to
        /// get the item back.
        /// </summary>
        private static string GetItemProcessingErrorMessage(IQuickScanItem item)
        {
            // A null item is treated as an unknown source and gets the generic message.
            var source = item != null ? item.Source : QuickScanItemSource.Unknown;
            switch (source)
            {
                case QuickScanItemSource.Scanner:
                    return "An unexpected error occurred while processing an item.  This item will be deleted and will need to be scanned again.";
                case QuickScanItemSource.PdfExport:
                    return "An unexpected error occurred while processing an item.  This item will be deleted and will need to be exported again.";
                case QuickScanItemSource.ImageImport:
                    return "An unexpected error occurred while processing an item.  This item will be deleted and will need to be imported again.";
                case QuickScanItemSource.StateManagement:
                    return "An unexpected error occurred while processing an item.  This item will be deleted and will need to be reloaded into the system.";
                default:
                    // Covers Unknown, a null item and any source not listed above.
                    return "An unexpected error occurred while processing an item.  This item will be deleted.";
            }
        }

        /// <summary>
        /// Runs on the UI thread, because its only callers are inside ShowProcessingErrorMessage's
        /// UI branch.
        /// </summary>
        private static void ShowErrorDialogWithImageIfPossible(IQuickScanItem item, string messageText)
        {
            byte[] imageData = null;
            if (item != null && item.FrontPage != null)
            {
                // The original image is preferred over the processed one when both exist.
                imageData = item.FrontPage.OriginalImageData ?? item.FrontPage.ImageData;
            }
            // A null imageData passes through as a null image, so an item without a front page
            // also falls back to the plain message box.
            var image = ConvertByteArrayToImage(imageData);
            // When no image can be decoded, a plain error box is shown instead of the image
            // dialog.
            if (image != null)
            {
                // ShowDialog is given no owner here, unlike the message boxes, which get an
                // invisible topmost owner.
                using (var dialog = new ErrorView())
                {
                    dialog.ErrorImage = image;
                    dialog.ErrorText = messageText;
                    dialog.ShowDialog();
                }
            }
            else
            {
                ShowMessageBox(messageText, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns null for null input and for any data Image.FromStream cannot decode, so callers
        /// only need a null check.
        /// </summary>
        private static Image ConvertByteArrayToImage(byte[] bytes)
        {
            if (bytes == null) return null;
            
            try
            {
                // The stream stays open for the lifetime of the image, as Image.FromStream requires.
                return Image.FromStream(new MemoryStream(bytes));
            }
            catch (Exception)
            {
                /*NOOP*/
            }
            // Reached only when decoding threw. An empty array also ends up here, because
            // Image.FromStream rejects it.
            return null;
        }

        /// <summary>
        /// LinkClicked arrives on the UI thread, so the Invoke branch matters only if this handler
        /// is called from elsewhere.
        /// </summary>
        private void CleanScannerClickHandler(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (InvokeRequired)
            {
                // This branch calls the event delegate through Invoke and skips the Focus step
                // below.
                Invoke(CleanScannerClicked);
            }
            else
            {
                CleanScannerClicked();
                // Focus goes back to the link after the handler runs, so keyboard users keep their
                // place.
                cleanScannerLinkLabel.Focus();
            }
        }

        /// <summary>
        /// Mirrors the Clean handler and returns focus to the Calibrate link.
        /// </summary>
        private void CalibrateScannerClickHandler(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(CalibrateScannerClicked);
            }
            else
            {
                CalibrateScannerClicked();
                calibrateScannerLinkLabel.Focus();
            }
        }

        public bool ScannerSupportsDuplex
        {
            get { return _scannerSupportsDuplex; }
            set { _scannerSupportsDuplex = value; }
        }

        /// <summary>
        /// Plain field access with no marshalling. Its current value is read at each
        /// SetQueueThumbnail call.
        /// </summary>
        public bool ProcessingQueueIsRunning
        {
            get { return _processingQueueIsRunning; }
            set { _processingQueueIsRunning = value; }
        }

        /// <summary>
        /// The getter reads the Clean link alone, which SetCleanScannerLinkVisible keeps in step
        /// with the separator.
        /// </summary>
        public bool CleanScannerVisible
        {
            get { return cleanScannerLinkLabel.Visible; }
            set { SetCleanScannerLinkVisible(value); }
        }

        void SetCleanScannerLinkVisible(bool value)
        {
            if (this.InvokeRequired)
            {
                BooleanInvoker invoker = SetCleanScannerLinkVisible;
                Invoke(invoker, new object[] { value });
            }
            else
            {
                // The pipe separates Calibrate from Clean, so it is hidden together with the Clean
                // link.
                cleanScannerLinkLabel.Visible = value;
                separatorPipeLabel.Visible = value;
            }
        }

        public void SetScanLightBlinking()
        {
            // Invoke is used unconditionally; it runs the call synchronously on the UI thread from
            // any thread.
            Invoke((MethodInvoker)(() => this.scanButtons.StartBlinking()));
        }

        /// <summary>
        /// Stops the blinking started by SetScanLightBlinking and, like it, always goes through
        /// Invoke.
        /// </summary>
        public void SetScanLightOn()
        {
            Invoke((MethodInvoker)(() => this.scanButtons.StopBlinking()));
        }

        private delegate string GetPdfSaveLocationFromUserInvoker();
        public string GetPdfSaveLocationFromUser()
        {
            if (InvokeRequired)
            {
                // The save dialog must be opened on the UI thread, so the chosen path is returned
                // through Invoke.
                GetPdfSaveLocationFromUserInvoker invoker = GetPdfSaveLocationFromUser;
                return (string)Invoke(invoker);
            }

            // Whatever the export helper returns is passed back to the caller unchanged, with no
            // check here.
            return PdfExportUtilities.GetPdfSaveLocationFromUser();
        }

        private delegate bool GetShouldScanAdditionalPageInvoker();
        public bool DoesTheUserWantToTryInitiatingScanningAgain()
        {
            if (InvokeRequired)
            {
                GetShouldScanAdditionalPageInvoker invoker = DoesTheUserWantToTryInitiatingScanningAgain;
                // Invoke returns object, so the answer is unboxed to bool.
                return (bool)Invoke(invoker);
            }

            var result = ShowMessageBox(
                "Unable to initiate scanning.  Please check your scanner connection.\n\nWould you like to try again?",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            // OK means retry; Cancel or closing the box means give up.
            return (result == DialogResult.OK);
        }

        private delegate bool GetShouldScanAfterErrorInvoker(string message);

        public void ShowNoPdfApplicationMessage()
        {
            if (InvokeRequired)
            {
                VoidInvoker invoker = ShowNoPdfApplicationMessage;
                Invoke(invoker);
            }
            else
            {
                // An invisible owner form keeps the dialog modal and in front even while this
                // window is hidden.
                using (var form = FormUtilities.GetInvisibleForm())
                {
                    using (var dialog = new NoPDFApplicationDialog())
                    {
                        // Nested using blocks dispose the dialog first and then its invisible
                        // owner, both as soon as the dialog closes.
                        dialog.ShowDialog(form);
                    }
                }
            }
        }

        /// <summary>
        /// Button2 makes No the default, so pressing Enter keeps the queue, and only an explicit
        /// Yes returns true. This method has no Invoke of its own; its caller here,
        /// CancelAllClickHandler, runs on the UI thread.
        /// </summary>
        public bool UserDefinitelyWantsToCancelAllImages()
        {
            var result = ShowMessageBox("This will delete all images waiting to be processed.\n\nAre you sure you want to do this?",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            return result == DialogResult.Yes;
        }

        /// <summary>
        /// The filename is used only to carry the call across threads. The message text does not
        /// include it.
        /// </summary>
        public void NotifyUserThatSelectedFileIsInUse(string filename)
        {
            if (InvokeRequired)
            {
                StringInvoker invoker = NotifyUserThatSelectedFileIsInUse;
                Invoke(invoker, new object[] { filename });
            }
            else
            {
                ShowMessageBox("The file you have selected is currently in use.  Please close the application that is using the file or choose a different filename.",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void CancelAllClickHandler(object sender, EventArgs e)
        {
            // The queue is cleared only after explicit confirmation.
            if (UserDefinitelyWantsToCancelAllImages())
            {
                CancelAllPressed();
            }
        }

        /// <summary>
        /// Raises ShowSynoNix, the event tied to the Open link.
        /// </summary>
        private void SynoNixLaunchClickHandler(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowSynoNix();
        }

        /// <summary>
        /// Defaults to the first button, matching MessageBox's own default.
        /// </summary>
        private static DialogResult ShowMessageBox(string message, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return ShowMessageBox(message, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Static and owned by a topmost invisible form, so messages show above other windows
        /// whether or not this form is visible. The box is titled with the product name.
        /// </summary>
        private static DialogResult ShowMessageBox(string message, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            // Each call gets its own owner form, which is disposed as soon as the box closes.
            using (var form = FormUtilities.GetInvisibleForm())
            {
                form.TopMost = true;
                form.Focus();
                return MessageBox.Show(form, message, Application.ProductName, buttons, icon, defaultButton);
            }
        }
        #endregion //View related stuff belongs here.

        /// <summary>
        /// Menu clicks arrive on the UI thread, so the image picker opens there.
        /// </summary>
        private void toolStripMenuItemImage_Click(object sender, EventArgs e)
        {
            StartImageImport();
        }

        /// <summary>
        /// Menu clicks arrive on the UI thread, so the PDF picker opens there.
        /// </summary>
        private void toolStripMenuItemPDF_Click(object sender, EventArgs e)
        {
            StartPdfImport();
        }

        /// <summary>
        /// Fires whenever Checked actually changes, including when the caller sets KeepQSMinimized
        /// to a different value.
        /// </summary>
        private void KeepQSMinimizedCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            KeepQSMinimizedChanged();
        }

        /// <summary>
        /// Reads and writes the checkbox directly. The setter has no Invoke, so it belongs on the
        /// UI thread.
        /// </summary>
        public bool KeepQSMinimized
        {
            get { return KeepQSMinimizedCheckBox.Checked; }
            set { KeepQSMinimizedCheckBox.Checked = value; }
        }

        public event MethodInvoker KeepQSMinimizedChanged = () => { };

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created items such as the context menu and is disposed
            // only on an explicit Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs for both values of disposing, so the base form always performs its own cleanup.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScanningView));
            this.importImageContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemPDF = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemImage = new System.Windows.Forms.ToolStripMenuItem();
            this.backgroundPanel = new MiraTro.Components.Controls.MultiTalentedPanel();
            this.mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.scanTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.importButton = new MiraTro.Components.Controls.Buttons.DropDownButton();
            this.scanButtons = new MiraTro.Components.Controls.Buttons.ScanButtonsControl();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.scanningStatusLabel = new System.Windows.Forms.Label();
            this.processingGroupBox = new MiraTro.Components.Controls.DoubleBufferedGroupBox();
            this.processingTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.queueTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.cancelPictureBox1 = new MiraTro.QuickScan.Controls.CancelPictureBox();
            this.cancelPictureBox2 = new MiraTro.QuickScan.Controls.CancelPictureBox();
            this.cancelPictureBox3 = new MiraTro.QuickScan.Controls.CancelPictureBox();
            this.cancelPictureBox4 = new MiraTro.QuickScan.Controls.CancelPictureBox();
            this.cancelPictureBox5 = new MiraTro.QuickScan.Controls.CancelPictureBox();
            this.cancelPictureBox6 = new MiraTro.QuickScan.Controls.CancelPictureBox();
            this.blanksRemovedLabel = new System.Windows.Forms.Label();
            this.cancelAllButton = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.remainingLabel = new System.Windows.Forms.Label();
            this.spinnerPictureBox = new System.Windows.Forms.PictureBox();
            this.completedLabel = new System.Windows.Forms.Label();
            this.currentlyProcessingPictureBox = new MiraTro.QuickScan.Controls.CancelPictureBox();
            this.bottomTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.linkLabel1 = new System.Windows.Forms.PictureBox();
            this.openAppLinkLabel = new System.Windows.Forms.LinkLabel();
            this.separatorPipeLabel = new System.Windows.Forms.Label();
            this.scannerMaintenanceLabel = new System.Windows.Forms.Label();
            this.calibrateScannerLinkLabel = new System.Windows.Forms.LinkLabel();
            this.cleanScannerLinkLabel = new System.Windows.Forms.LinkLabel();
            this.KeepQSMinimizedCheckBox = new System.Windows.Forms.CheckBox();
            this.scanSettingsControl = new MiraTro.QuickScan.Controls.ScanSettingsControl();
            this.importImageContextMenuStrip.SuspendLayout();
            this.backgroundPanel.SuspendLayout();
            this.mainTableLayoutPanel.SuspendLayout();
            this.scanTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.processingGroupBox.SuspendLayout();
            this.processingTableLayoutPanel.SuspendLayout();
            this.queueTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinnerPictureBox)).BeginInit();
            this.bottomTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.linkLabel1)).BeginInit();
            this.SuspendLayout();
            // 
            // importImageContextMenuStrip
            // 
            this.importImageContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemPDF,
            this.toolStripMenuItemImage});
            this.importImageContextMenuStrip.Name = "importImageContextMenuStrip";
            this.importImageContextMenuStrip.Size = new System.Drawing.Size(116, 48);
            // 
            // toolStripMenuItemPDF
            // 
            this.toolStripMenuItemPDF.Name = "toolStripMenuItemPDF";
            this.toolStripMenuItemPDF.Size = new System.Drawing.Size(115, 22);
            this.toolStripMenuItemPDF.Text = "&PDF";
            this.toolStripMenuItemPDF.Click += new System.EventHandler(this.toolStripMenuItemPDF_Click);
            // 
            // toolStripMenuItemImage
            // 
            this.toolStripMenuItemImage.Name = "toolStripMenuItemImage";
            this.toolStripMenuItemImage.Size = new System.Drawing.Size(115, 22);
            this.toolStripMenuItemImage.Text = "&Image";
            this.toolStripMenuItemImage.Click += new System.EventHandler(this.toolStripMenuItemImage_Click);
            // 
            // backgroundPanel
            // 
            this.backgroundPanel.AutoSize = true;
            this.backgroundPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.backgroundPanel.BackColor = System.Drawing.Color.White;
            this.backgroundPanel.BorderColor = System.Drawing.Color.Empty;
            this.backgroundPanel.BorderWidth = 1;
            this.backgroundPanel.Controls.Add(this.mainTableLayoutPanel);
            this.backgroundPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backgroundPanel.GradientAngle = 90;
            this.backgroundPanel.GradientColor = System.Drawing.Color.Gainsboro;
            this.backgroundPanel.Location = new System.Drawing.Point(0, 0);
            this.backgroundPanel.Margin = new System.Windows.Forms.Padding(0);
            this.backgroundPanel.Name = "backgroundPanel";
            this.backgroundPanel.Padding = new System.Windows.Forms.Padding(10);
            this.backgroundPanel.ShadowColor = System.Drawing.Color.Empty;
            this.backgroundPanel.ShadowCornerRadius = 2;
            this.backgroundPanel.ShadowDepth = 0;
            this.backgroundPanel.ShadowOffset = 5;
            this.backgroundPanel.Size = new System.Drawing.Size(588, 369);
            this.backgroundPanel.TabIndex = 0;
            this.backgroundPanel.UseGradient = true;
            // 
            // mainTableLayoutPanel
            // 
            this.mainTableLayoutPanel.AutoSize = true;
            this.mainTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mainTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.mainTableLayoutPanel.ColumnCount = 1;
            this.mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.mainTableLayoutPanel.Controls.Add(this.scanTableLayoutPanel, 0, 0);
            this.mainTableLayoutPanel.Controls.Add(this.scanSettingsControl, 0, 1);
            this.mainTableLayoutPanel.Controls.Add(this.processingGroupBox, 0, 2);
            this.mainTableLayoutPanel.Controls.Add(this.bottomTableLayoutPanel, 0, 3);
            this.mainTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTableLayoutPanel.Location = new System.Drawing.Point(10, 10);
            this.mainTableLayoutPanel.Margin = new System.Windows.Forms.Padding(10, 10, 10, 5);
            this.mainTableLayoutPanel.Name = "mainTableLayoutPanel";
            this.mainTableLayoutPanel.RowCount = 4;
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.mainTableLayoutPanel.Size = new System.Drawing.Size(568, 349);
            this.mainTableLayoutPanel.TabIndex = 0;
            // 
            // scanTableLayoutPanel
            // 
            this.scanTableLayoutPanel.AutoSize = true;
            this.scanTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.scanTableLayoutPanel.ColumnCount = 2;
            this.scanTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.scanTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.scanTableLayoutPanel.Controls.Add(this.importButton, 1, 1);
            this.scanTableLayoutPanel.Controls.Add(this.scanButtons, 1, 0);
            this.scanTableLayoutPanel.Controls.Add(this.logoPictureBox, 0, 0);
            this.scanTableLayoutPanel.Controls.Add(this.scanningStatusLabel, 0, 1);
            this.scanTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.scanTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scanTableLayoutPanel.Location = new System.Drawing.Point(3, 3);
            this.scanTableLayoutPanel.Name = "scanTableLayoutPanel";
            this.scanTableLayoutPanel.RowCount = 2;
            this.scanTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.scanTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.scanTableLayoutPanel.Size = new System.Drawing.Size(564, 74);
            this.scanTableLayoutPanel.TabIndex = 0;
            // 
            // importButton
            // 
            this.importButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.importButton.BorderColor = System.Drawing.Color.DimGray;
            this.importButton.ContextMenuStrip = this.importImageContextMenuStrip;
            this.importButton.Font = new System.Drawing.Font("Tahoma", 8F);
            this.importButton.HotTrackBaseColor = System.Drawing.Color.Gainsboro;
            this.importButton.HotTrackBorderColor = System.Drawing.Color.Gray;
            this.importButton.HotTrackHighlightColor = System.Drawing.Color.DarkGray;
            this.importButton.HotTrackTextColor = System.Drawing.Color.Black;
            this.importButton.Image = global::MiraTro.QuickScan.Properties.Resources.OrangeImportIcon2;
            this.importButton.InsideBorderColor = System.Drawing.Color.Silver;
            this.importButton.LeftCornersRadius = 1;
            this.importButton.Location = new System.Drawing.Point(469, 49);
            this.importButton.Margin = new System.Windows.Forms.Padding(0);
            this.importButton.Name = "importButton";
            this.importButton.NormalBaseColor = System.Drawing.Color.White;
            this.importButton.NormalHighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.importButton.NormalTextColor = System.Drawing.SystemColors.ControlText;
            this.importButton.PressedBaseColor = System.Drawing.Color.LightGray;
            this.importButton.PressedBorderColor = System.Drawing.Color.Gray;
            this.importButton.PressedHighlightColor = System.Drawing.Color.DarkGray;
            this.importButton.PressedTextColor = System.Drawing.Color.Black;
            this.importButton.RightCornersRadius = 1;
            this.importButton.Size = new System.Drawing.Size(95, 25);
            this.importButton.TabIndex = 1;
            this.importButton.Text = "&Import";
            // 
            // scanButtons
            // 
            this.scanButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.scanButtons.AutoSize = true;
            this.scanButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.scanButtons.Location = new System.Drawing.Point(432, 5);
            this.scanButtons.Margin = new System.Windows.Forms.Padding(3, 5, 0, 3);
            this.scanButtons.Name = "scanButtons";
            this.scanButtons.Size = new System.Drawing.Size(132, 35);
            this.scanButtons.TabIndex = 0;
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.logoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("logoPictureBox.Image")));
            this.logoPictureBox.Location = new System.Drawing.Point(3, 3);
            this.logoPictureBox.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.Size = new System.Drawing.Size(272, 36);
            this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.logoPictureBox.TabIndex = 17;
            this.logoPictureBox.TabStop = false;
            // 
            // scanningStatusLabel
            // 
            this.scanningStatusLabel.AutoSize = true;
            this.scanningStatusLabel.Location = new System.Drawing.Point(3, 52);
            this.scanningStatusLabel.Margin = new System.Windows.Forms.Padding(3);
            this.scanningStatusLabel.Name = "scanningStatusLabel";
            this.scanningStatusLabel.Size = new System.Drawing.Size(322, 13);
            this.scanningStatusLabel.TabIndex = 1;
            this.scanningStatusLabel.Text = "Ready to scan. Click \'SCAN\' or press scan button on your scanner.";
            // 
            // processingGroupBox
            // 
            this.processingGroupBox.AutoSize = false;
            this.processingGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.processingGroupBox.Controls.Add(this.processingTableLayoutPanel);
            this.processingGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.processingGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.processingGroupBox.Location = new System.Drawing.Point(3, 158);
            this.processingGroupBox.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.processingGroupBox.Name = "processingGroupBox";
            this.processingGroupBox.Padding = new System.Windows.Forms.Padding(15, 8, 10, 12);
            this.processingGroupBox.Size = new System.Drawing.Size(564, 165);
            this.processingGroupBox.TabIndex = 5;
            this.processingGroupBox.TabStop = false;
            this.processingGroupBox.Text = "Item Processing";
            // 
            // processingTableLayoutPanel
            // 
            this.processingTableLayoutPanel.AutoSize = true;
            this.processingTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.processingTableLayoutPanel.ColumnCount = 4;
            this.processingTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.processingTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.processingTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.processingTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.processingTableLayoutPanel.Controls.Add(this.label2, 0, 0);
            this.processingTableLayoutPanel.Controls.Add(this.label1, 1, 0);
            this.processingTableLayoutPanel.Controls.Add(this.queueTableLayoutPanel, 1, 1);
            this.processingTableLayoutPanel.Controls.Add(this.blanksRemovedLabel, 1, 4);
            this.processingTableLayoutPanel.Controls.Add(this.cancelAllButton, 3, 2);
            this.processingTableLayoutPanel.Controls.Add(this.remainingLabel, 1, 2);
            this.processingTableLayoutPanel.Controls.Add(this.spinnerPictureBox, 2, 2);
            this.processingTableLayoutPanel.Controls.Add(this.completedLabel, 1, 3);
            this.processingTableLayoutPanel.Controls.Add(this.currentlyProcessingPictureBox, 0, 1);
            this.processingTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.processingTableLayoutPanel.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.processingTableLayoutPanel.Location = new System.Drawing.Point(15, 21);
            this.processingTableLayoutPanel.Name = "processingTableLayoutPanel";
            this.processingTableLayoutPanel.RowCount = 5;
            this.processingTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.processingTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.processingTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.processingTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.processingTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.processingTableLayoutPanel.Size = new System.Drawing.Size(539, 132);
            this.processingTableLayoutPanel.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 13);
            this.label2.TabIndex = 15;
            this.label2.Text = "Current Item:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(125, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Item Queue:";
            // 
            // queueTableLayoutPanel
            // 
            this.queueTableLayoutPanel.AutoSize = true;
            this.queueTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.queueTableLayoutPanel.ColumnCount = 6;
            this.processingTableLayoutPanel.SetColumnSpan(this.queueTableLayoutPanel, 3);
            this.queueTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.queueTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.queueTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.queueTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.queueTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.queueTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.queueTableLayoutPanel.Controls.Add(this.cancelPictureBox1, 0, 0);
            this.queueTableLayoutPanel.Controls.Add(this.cancelPictureBox2, 1, 0);
            this.queueTableLayoutPanel.Controls.Add(this.cancelPictureBox3, 2, 0);
            this.queueTableLayoutPanel.Controls.Add(this.cancelPictureBox4, 3, 0);
            this.queueTableLayoutPanel.Controls.Add(this.cancelPictureBox5, 4, 0);
            this.queueTableLayoutPanel.Controls.Add(this.cancelPictureBox6, 5, 0);
            this.queueTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.queueTableLayoutPanel.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.queueTableLayoutPanel.Location = new System.Drawing.Point(120, 13);
            this.queueTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.queueTableLayoutPanel.Name = "queueTableLayoutPanel";
            this.queueTableLayoutPanel.RowCount = 1;
            this.queueTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.queueTableLayoutPanel.Size = new System.Drawing.Size(419, 54);
            this.queueTableLayoutPanel.TabIndex = 1;
            // 
            // cancelPictureBox1
            // 
            this.cancelPictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cancelPictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.cancelPictureBox1.CanCancel = false;
            this.cancelPictureBox1.Image = null;
            this.cancelPictureBox1.ImageBackColor = System.Drawing.Color.WhiteSmoke;
            this.cancelPictureBox1.Location = new System.Drawing.Point(5, 3);
            this.cancelPictureBox1.Name = "cancelPictureBox1";
            this.cancelPictureBox1.QueuePosition = 1;
            this.cancelPictureBox1.Size = new System.Drawing.Size(59, 48);
            this.cancelPictureBox1.TabIndex = 8;
            // 
            // cancelPictureBox2
            // 
            this.cancelPictureBox2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cancelPictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.cancelPictureBox2.CanCancel = false;
            this.cancelPictureBox2.Image = null;
            this.cancelPictureBox2.ImageBackColor = System.Drawing.Color.WhiteSmoke;
            this.cancelPictureBox2.Location = new System.Drawing.Point(74, 3);
            this.cancelPictureBox2.Name = "cancelPictureBox2";
            this.cancelPictureBox2.QueuePosition = 2;
            this.cancelPictureBox2.Size = new System.Drawing.Size(59, 48);
            this.cancelPictureBox2.TabIndex = 9;
            // 
            // cancelPictureBox3
            // 
            this.cancelPictureBox3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cancelPictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.cancelPictureBox3.CanCancel = false;
            this.cancelPictureBox3.Image = null;
            this.cancelPictureBox3.ImageBackColor = System.Drawing.Color.WhiteSmoke;
            this.cancelPictureBox3.Location = new System.Drawing.Point(143, 3);
            this.cancelPictureBox3.Name = "cancelPictureBox3";
            this.cancelPictureBox3.QueuePosition = 3;
            this.cancelPictureBox3.Size = new System.Drawing.Size(59, 48);
            this.cancelPictureBox3.TabIndex = 10;
            // 
            // cancelPictureBox4
            // 
            this.cancelPictureBox4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cancelPictureBox4.BackColor = System.Drawing.Color.Transparent;
            this.cancelPictureBox4.CanCancel = false;
            this.cancelPictureBox4.Image = null;
            this.cancelPictureBox4.ImageBackColor = System.Drawing.Color.WhiteSmoke;
            this.cancelPictureBox4.Location = new System.Drawing.Point(212, 3);
            this.cancelPictureBox4.Name = "cancelPictureBox4";
            this.cancelPictureBox4.QueuePosition = 4;
            this.cancelPictureBox4.Size = new System.Drawing.Size(59, 48);
            this.cancelPictureBox4.TabIndex = 11;
            // 
            // cancelPictureBox5
            // 
            this.cancelPictureBox5.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cancelPictureBox5.BackColor = System.Drawing.Color.Transparent;
            this.cancelPictureBox5.CanCancel = false;
            this.cancelPictureBox5.Image = null;
            this.cancelPictureBox5.ImageBackColor = System.Drawing.Color.WhiteSmoke;
            this.cancelPictureBox5.Location = new System.Drawing.Point(281, 3);
            this.cancelPictureBox5.Name = "cancelPictureBox5";
            this.cancelPictureBox5.QueuePosition = 5;
            this.cancelPictureBox5.Size = new System.Drawing.Size(59, 48);
            this.cancelPictureBox5.TabIndex = 12;
            // 
            // cancelPictureBox6
            // 
            this.cancelPictureBox6.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cancelPictureBox6.BackColor = System.Drawing.Color.Transparent;
            this.cancelPictureBox6.CanCancel = false;
            this.cancelPictureBox6.Image = null;
            this.cancelPictureBox6.ImageBackColor = System.Drawing.Color.WhiteSmoke;
            this.cancelPictureBox6.Location = new System.Drawing.Point(352, 3);
            this.cancelPictureBox6.Name = "cancelPictureBox6";
            this.cancelPictureBox6.QueuePosition = 6;
            this.cancelPictureBox6.Size = new System.Drawing.Size(60, 48);
            this.cancelPictureBox6.TabIndex = 13;
            // 
            // blanksRemovedLabel
            // 
            this.blanksRemovedLabel.AutoSize = true;
            this.blanksRemovedLabel.Location = new System.Drawing.Point(127, 112);
            this.blanksRemovedLabel.Margin = new System.Windows.Forms.Padding(7, 5, 3, 0);
            this.blanksRemovedLabel.Name = "blanksRemovedLabel";
            this.blanksRemovedLabel.Size = new System.Drawing.Size(119, 13);
            this.blanksRemovedLabel.TabIndex = 4;
            this.blanksRemovedLabel.Text = "0 Blank pages removed";
            // 
            // cancelAllButton
            // 
            this.cancelAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelAllButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cancelAllButton.Location = new System.Drawing.Point(450, 78);
            this.cancelAllButton.Margin = new System.Windows.Forms.Padding(0, 5, 7, 3);
            this.cancelAllButton.Name = "cancelAllButton";
            this.processingTableLayoutPanel.SetRowSpan(this.cancelAllButton, 2);
            this.cancelAllButton.Size = new System.Drawing.Size(82, 26);
            this.cancelAllButton.TabIndex = 3;
            this.cancelAllButton.Text = "Clear &Queue";
            this.cancelAllButton.Click += new System.EventHandler(this.CancelAllClickHandler);
            // 
            // remainingLabel
            // 
            this.remainingLabel.AutoSize = true;
            this.remainingLabel.Location = new System.Drawing.Point(127, 76);
            this.remainingLabel.Margin = new System.Windows.Forms.Padding(7, 3, 3, 0);
            this.remainingLabel.Name = "remainingLabel";
            this.remainingLabel.Size = new System.Drawing.Size(85, 13);
            this.remainingLabel.TabIndex = 2;
            this.remainingLabel.Text = "0 Items in queue";
            // 
            // spinnerPictureBox
            // 
            this.spinnerPictureBox.Image = global::MiraTro.QuickScan.Properties.Resources.waitspinner;
            this.spinnerPictureBox.Location = new System.Drawing.Point(413, 73);
            this.spinnerPictureBox.Margin = new System.Windows.Forms.Padding(3, 0, 0, 3);
            this.spinnerPictureBox.Name = "spinnerPictureBox";
            this.processingTableLayoutPanel.SetRowSpan(this.spinnerPictureBox, 2);
            this.spinnerPictureBox.Size = new System.Drawing.Size(37, 31);
            this.spinnerPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.spinnerPictureBox.TabIndex = 1;
            this.spinnerPictureBox.TabStop = false;
            this.spinnerPictureBox.Visible = false;
            // 
            // completedLabel
            // 
            this.completedLabel.AutoSize = true;
            this.completedLabel.Location = new System.Drawing.Point(127, 94);
            this.completedLabel.Margin = new System.Windows.Forms.Padding(7, 5, 3, 0);
            this.completedLabel.Name = "completedLabel";
            this.completedLabel.Size = new System.Drawing.Size(93, 13);
            this.completedLabel.TabIndex = 0;
            this.completedLabel.Text = "0 Items completed";
            // 
            // currentlyProcessingPictureBox
            // 
            this.currentlyProcessingPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.currentlyProcessingPictureBox.CanCancel = false;
            this.currentlyProcessingPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.currentlyProcessingPictureBox.Image = null;
            this.currentlyProcessingPictureBox.ImageBackColor = System.Drawing.Color.WhiteSmoke;
            this.currentlyProcessingPictureBox.Location = new System.Drawing.Point(0, 16);
            this.currentlyProcessingPictureBox.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.currentlyProcessingPictureBox.Name = "currentlyProcessingPictureBox";
            this.currentlyProcessingPictureBox.QueuePosition = 0;
            this.processingTableLayoutPanel.SetRowSpan(this.currentlyProcessingPictureBox, 4);
            this.currentlyProcessingPictureBox.Size = new System.Drawing.Size(117, 113);
            this.currentlyProcessingPictureBox.TabIndex = 14;
            // 
            // bottomTableLayoutPanel
            // 
            this.bottomTableLayoutPanel.AutoSize = true;
            this.bottomTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.bottomTableLayoutPanel.ColumnCount = 7;
            this.bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bottomTableLayoutPanel.Controls.Add(this.linkLabel1, 7, 0);
            this.bottomTableLayoutPanel.Controls.Add(this.openAppLinkLabel, 5, 0);
            this.bottomTableLayoutPanel.Controls.Add(this.separatorPipeLabel, 2, 0);
            this.bottomTableLayoutPanel.Controls.Add(this.scannerMaintenanceLabel, 0, 0);
            this.bottomTableLayoutPanel.Controls.Add(this.calibrateScannerLinkLabel, 1, 0);
            this.bottomTableLayoutPanel.Controls.Add(this.cleanScannerLinkLabel, 3, 0);
            this.bottomTableLayoutPanel.Controls.Add(this.KeepQSMinimizedCheckBox, 4, 0);
            this.bottomTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomTableLayoutPanel.Location = new System.Drawing.Point(0, 332);
            this.bottomTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.bottomTableLayoutPanel.Name = "bottomTableLayoutPanel";
            this.bottomTableLayoutPanel.RowCount = 1;
            this.bottomTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bottomTableLayoutPanel.Size = new System.Drawing.Size(570, 17);
            this.bottomTableLayoutPanel.TabIndex = 6;
            // 
            // linkLabel1
            // 
            this.linkLabel1.Image = global::MiraTro.QuickScan.Properties.Resources.GotoShortcutsHS1;
            this.linkLabel1.Location = new System.Drawing.Point(554, 0);
            this.linkLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(16, 16);
            this.linkLabel1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.linkLabel1.TabIndex = 6;
            this.linkLabel1.TabStop = false;
            // 
            // openAppLinkLabel
            // 
            this.openAppLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.openAppLinkLabel.AutoSize = true;
            this.openAppLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.openAppLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(211)))));
            this.openAppLinkLabel.Location = new System.Drawing.Point(504, 0);
            this.openAppLinkLabel.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.openAppLinkLabel.Name = "openAppLinkLabel";
            this.openAppLinkLabel.Size = new System.Drawing.Size(50, 13);
            this.openAppLinkLabel.TabIndex = 5;
            this.openAppLinkLabel.TabStop = true;
            this.openAppLinkLabel.Text = "Open {0}";
            this.openAppLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.openAppLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SynoNixLaunchClickHandler);
            // 
            // separatorPipeLabel
            // 
            this.separatorPipeLabel.AutoSize = true;
            this.separatorPipeLabel.Location = new System.Drawing.Point(166, 0);
            this.separatorPipeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.separatorPipeLabel.Name = "separatorPipeLabel";
            this.separatorPipeLabel.Size = new System.Drawing.Size(9, 13);
            this.separatorPipeLabel.TabIndex = 3;
            this.separatorPipeLabel.Text = "|";
            this.separatorPipeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // scannerMaintenanceLabel
            // 
            this.scannerMaintenanceLabel.AutoSize = true;
            this.scannerMaintenanceLabel.Location = new System.Drawing.Point(0, 0);
            this.scannerMaintenanceLabel.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.scannerMaintenanceLabel.Name = "scannerMaintenanceLabel";
            this.scannerMaintenanceLabel.Size = new System.Drawing.Size(115, 13);
            this.scannerMaintenanceLabel.TabIndex = 1;
            this.scannerMaintenanceLabel.Text = "Scanner Maintenance:";
            this.scannerMaintenanceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // calibrateScannerLinkLabel
            // 
            this.calibrateScannerLinkLabel.AutoSize = true;
            this.calibrateScannerLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.calibrateScannerLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(211)))));
            this.calibrateScannerLinkLabel.Location = new System.Drawing.Point(118, 0);
            this.calibrateScannerLinkLabel.Margin = new System.Windows.Forms.Padding(0);
            this.calibrateScannerLinkLabel.Name = "calibrateScannerLinkLabel";
            this.calibrateScannerLinkLabel.Size = new System.Drawing.Size(48, 13);
            this.calibrateScannerLinkLabel.TabIndex = 2;
            this.calibrateScannerLinkLabel.TabStop = true;
            this.calibrateScannerLinkLabel.Text = "Calibrate";
            this.calibrateScannerLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.calibrateScannerLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CalibrateScannerClickHandler);
            // 
            // cleanScannerLinkLabel
            // 
            this.cleanScannerLinkLabel.AutoSize = true;
            this.cleanScannerLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.cleanScannerLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(211)))));
            this.cleanScannerLinkLabel.Location = new System.Drawing.Point(175, 0);
            this.cleanScannerLinkLabel.Margin = new System.Windows.Forms.Padding(0);
            this.cleanScannerLinkLabel.Name = "cleanScannerLinkLabel";
            this.cleanScannerLinkLabel.Size = new System.Drawing.Size(34, 13);
            this.cleanScannerLinkLabel.TabIndex = 4;
            this.cleanScannerLinkLabel.TabStop = true;
            this.cleanScannerLinkLabel.Text = "Clean";
            this.cleanScannerLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cleanScannerLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CleanScannerClickHandler);
            // 
            // KeepQSMinimizedCheckBox
            // 
            this.KeepQSMinimizedCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.KeepQSMinimizedCheckBox.AutoSize = true;
            this.KeepQSMinimizedCheckBox.Location = new System.Drawing.Point(249, 0);
            this.KeepQSMinimizedCheckBox.Margin = new System.Windows.Forms.Padding(40, 0, 0, 0);
            this.KeepQSMinimizedCheckBox.Name = "KeepQSMinimizedCheckBox";
            this.KeepQSMinimizedCheckBox.Size = new System.Drawing.Size(252, 17);
            this.KeepQSMinimizedCheckBox.TabIndex = 7;
            this.KeepQSMinimizedCheckBox.Text = "Keep Quick Scan minimized";
            this.KeepQSMinimizedCheckBox.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.KeepQSMinimizedCheckBox.UseVisualStyleBackColor = true;
            this.KeepQSMinimizedCheckBox.CheckedChanged += new System.EventHandler(this.KeepQSMinimizedCheckBox_CheckedChanged);
            // 
            // scanSettingsControl
            // 
            this.scanSettingsControl.AutoSize = true;
            this.scanSettingsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.scanSettingsControl.ClassificationOverride = null;
            this.scanSettingsControl.ColorSelected = false;
            this.scanSettingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scanSettingsControl.DuplexSelected = false;
            this.scanSettingsControl.DuplexSupported = false;
            this.scanSettingsControl.Location = new System.Drawing.Point(3, 83);
            this.scanSettingsControl.MultiPageScanSelected = false;
            this.scanSettingsControl.Name = "scanSettingsControl";
            this.scanSettingsControl.OpenPdfWhenDone = true;
            this.scanSettingsControl.RemoveBlankPages = true;
            this.scanSettingsControl.Size = new System.Drawing.Size(564, 66);
            this.scanSettingsControl.TabIndex = 5;
            // 
            // ScanningView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = false;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(588, 369);
            this.Controls.Add(this.backgroundPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScanningView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Neat Quick Scan";
            this.importImageContextMenuStrip.ResumeLayout(false);
            this.backgroundPanel.ResumeLayout(false);
            this.backgroundPanel.PerformLayout();
            this.mainTableLayoutPanel.ResumeLayout(false);
            this.mainTableLayoutPanel.PerformLayout();
            this.scanTableLayoutPanel.ResumeLayout(false);
            this.scanTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.processingGroupBox.ResumeLayout(false);
            this.processingGroupBox.PerformLayout();
            this.processingTableLayoutPanel.ResumeLayout(false);
            this.processingTableLayoutPanel.PerformLayout();
            this.queueTableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinnerPictureBox)).EndInit();
            this.bottomTableLayoutPanel.ResumeLayout(false);
            this.bottomTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.linkLabel1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        } 
        #endregion

        /// <summary>
        /// The fields below are created and laid out in InitializeComponent. Any method above that
        /// touches them must run after it.
        /// </summary>
        private System.Windows.Forms.Label scanningStatusLabel;
        private System.Windows.Forms.TableLayoutPanel mainTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel scanTableLayoutPanel;
        private System.Windows.Forms.PictureBox logoPictureBox;
        private MiraTro.Components.Controls.MultiTalentedPanel backgroundPanel;
        private MiraTro.Components.Controls.Buttons.DropDownButton importButton;
        /// <summary>
        /// Hosts the Scan and PDF buttons and the scan light that SetScanLightBlinking and
        /// SetScanLightOn drive.
        /// </summary>
        private MiraTro.Components.Controls.Buttons.ScanButtonsControl scanButtons;
        private MiraTro.Components.Controls.DoubleBufferedGroupBox processingGroupBox;
        private System.Windows.Forms.TableLayoutPanel processingTableLayoutPanel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Holds exactly six CancelPictureBox slots in one row. SubscribeToThumbnailEvents and
        /// ClearQueueThumbnails cast every child to that type.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel queueTableLayoutPanel;
        /// <summary>
        /// Queue position 1, in column 0. Its size is what ThumbnailSize reports for all slots.
        /// </summary>
        private MiraTro.QuickScan.Controls.CancelPictureBox cancelPictureBox1;
        private MiraTro.QuickScan.Controls.CancelPictureBox cancelPictureBox2;
        private MiraTro.QuickScan.Controls.CancelPictureBox cancelPictureBox3;
        private MiraTro.QuickScan.Controls.CancelPictureBox cancelPictureBox4;
        private MiraTro.QuickScan.Controls.CancelPictureBox cancelPictureBox5;
        /// <summary>
        /// Queue position 6, in column 5, the furthest slot SetQueueThumbnail can reach.
        /// </summary>
        private MiraTro.QuickScan.Controls.CancelPictureBox cancelPictureBox6;
        private System.Windows.Forms.Label blanksRemovedLabel;
        /// <summary>
        /// The Clear Queue button. Its Click goes through the Yes/No confirmation before
        /// CancelAllPressed is raised.
        /// </summary>
        private MiraTro.Components.Controls.Buttons.StandardButton cancelAllButton;
        private System.Windows.Forms.Label remainingLabel;
        /// <summary>
        /// Spans two rows beside the counters. Only SetProcessingSpinnerVisible changes its
        /// visibility.
        /// </summary>
        private System.Windows.Forms.PictureBox spinnerPictureBox;
        private System.Windows.Forms.Label completedLabel;
        /// <summary>
        /// Queue position 0. It spans four rows to the left of the queue and is the only box ever
        /// marked as processing.
        /// </summary>
        private MiraTro.QuickScan.Controls.CancelPictureBox currentlyProcessingPictureBox;
        private System.Windows.Forms.ContextMenuStrip importImageContextMenuStrip;
        /// <summary>
        /// Holds designer components such as the import context menu, and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPDF;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemImage;
        /// <summary>
        /// Owns every scan option read by the getters above, plus the classification labels and the
        /// duplex-support flag.
        /// </summary>
        private MiraTro.QuickScan.Controls.ScanSettingsControl scanSettingsControl;
        private System.Windows.Forms.TableLayoutPanel bottomTableLayoutPanel;
        private System.Windows.Forms.PictureBox linkLabel1;
        private System.Windows.Forms.LinkLabel openAppLinkLabel;
        private System.Windows.Forms.Label separatorPipeLabel;
        private System.Windows.Forms.Label scannerMaintenanceLabel;
        private System.Windows.Forms.LinkLabel calibrateScannerLinkLabel;
        private System.Windows.Forms.LinkLabel cleanScannerLinkLabel;
        /// <summary>
        /// Its Checked state is exposed as KeepQSMinimized, and each change raises
        /// KeepQSMinimizedChanged.
        /// </summary>
        private System.Windows.Forms.CheckBox KeepQSMinimizedCheckBox;
    }
}
