/*
 * Coordinates a desktop scanning utility: it starts scans on the current scanner, feeds scanned
 * and imported files into a background processing queue, and keeps a scanning window, a tray icon
 * and a broker connection in step with scanner and queue state. Requests arrive as events from the
 * scanning view, the tray view, the broker and the scanner manager, and most of them end up in
 * TryScanningAPage, which retries BeginScan until it succeeds or the user gives up. Scan
 * completion, connection changes and queue-state events finish by refreshing the views through
 * UpdateViewByScannerStatus or UpdateViewProcessingQueue. SetScanningEnabled is the one place that
 * sets scanning enablement on both views, and it also broadcasts that state to the broker.
 * Canceling the item at the head of the queue can end in a restart of the whole application.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using MiraTro.Components.Branding;
using MiraTro.QuickScan.Processing;
using MiraTro.QuickScan.Views;
using MiraTro.QuickScanBroker;
using MiraTro.Components;
using MiraTro.Components.Config;
using MiraTro.Components.Export;
using MiraTro.Components.Forms;
using MiraTro.Components.Forms.Calibration;
using MiraTro.Components.IO;
using MiraTro.Components.Scanning;
using PeltaBex.SynoNix.SDK.Interop;
using PeltaBex.SynoNix.SDK.Interop.Scanning;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Devices;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Result;

namespace MiraTro.QuickScan.Presenters
{
    public class QuickScanPresenter : IDisposable
    {
        /// <summary>
        /// Free-space threshold in bytes, 100 × 1024 × 1024. BeginScan compares the scanning
        /// drive's free space against it before asking the user whether to continue.
        /// </summary>
        private const long OneHundredMegabytes = 104857600;
        /// <summary>
        /// Queue position that cannot simply be removed from the list; cancelling it goes through a
        /// queue-thread shutdown instead.
        /// </summary>
        private const int FIRST_ITEM_IN_QUEUE = 0;
        private readonly IScanningView _scanningView;
        private readonly ITrayView _trayView;
        private readonly IDiskSpaceCheck _driveCheck;
        private readonly IImageDataCompleteAction _imageDataCompleteAction;
        private readonly IFileImporter _fileImporter;
        private IProcessScanItemQueue _processScanItemQueue;
        private readonly IViewFactory _viewFactory;
        private readonly IQuickScanApplication _application;
        private readonly IQuickScanBrokerInterface _brokerInterface;
        private readonly IQuickScanProcessingChain _processingChain;
        private readonly IScannerManager _scannerManager;
        private readonly IShowQuickScanUIConfig _showQuickScanUIConfig;
        /// <summary>
        /// Running totals that feed the "Items completed" and "Blank pages removed" labels. Nothing
        /// in this class resets them.
        /// </summary>
        private int _itemsCompleted;
        private int _blankPagesRemoved;
        private bool _currentlyScanning;
        /// <summary>
        /// Set while the queue still holds items. ScanComplete uses it to keep the tray showing
        /// Processing after a successful scan.
        /// </summary>
        private bool _currentlyProcessing;
        private bool _calibrationScreenOpen;
        /// <summary>
        /// Holds the PDF choices of the last scan that started a new session. Later pages in the
        /// same session reuse these values.
        /// </summary>
        private PDFScanSettings _currentPDFScanSettings;
        private readonly string _quickScanFolder;
        /// <summary>
        /// While true, presses of the hardware scan button are ignored. It is set only while the
        /// "try again?" prompt for a missing scanner is open.
        /// </summary>
        private bool _disableHardwareResponse;

        /// <summary>
        /// Re-entrancy guard for cancelling the head item. The lock alone cannot stop a nested call
        /// on the same thread, because Monitor locks are re-entrant and the wait loop pumps
        /// messages; the flag below is what makes a second cancel return early.
        /// </summary>
        private readonly object _cancellationLock = new object();
        private bool _amCancelingFirstItem = false;

        public QuickScanPresenter(IQuickScanApplication application, IQuickScanBrokerInterface brokerInterface, IQuickScanProcessingChain processingChain,
            IScannerManager scannerManager, IDiskSpaceCheck driveCheck, IImageDataCompleteAction imageDataCompleteAction, IFileImporter pdfFileImporter,
            IProcessScanItemQueue itemQueueProcessor, IViewFactory viewFactory, string quickScanFolder, IShowQuickScanUIConfig showQuickScanUIConfig)
        {
            // The order matters: both views must exist before the scanner events and the queue
            // processor are wired, because their handlers write to the views. The status refresh
            // at the end must run after the broker is assigned, because it broadcasts through the
            // broker.
            _application = application;
            _imageDataCompleteAction = imageDataCompleteAction;
            _driveCheck = driveCheck;
            _viewFactory = viewFactory;
            _quickScanFolder = quickScanFolder;
            _processingChain = processingChain;
            _scannerManager = scannerManager;
            _processingChain.BlankPageRemoved += BlankPageRemovedHandler;
            _processingChain.NoPdfApplicationError += ShowNoPdfApplicationMessage;
            _processingChain.OnImageProcessingError += ImageProcessingErrorHandler;
            _showQuickScanUIConfig = showQuickScanUIConfig;
            _scanningView = ConfigureScanningView(viewFactory);
            _trayView = ConfigureTrayView(viewFactory);
            WireUpScanEvents();
            _fileImporter = pdfFileImporter;
            
            SetupAndStartProcessScanitemQueue(itemQueueProcessor);
            _brokerInterface = brokerInterface;
            _brokerInterface.InitiateCalibrationRequested += HandleCalibration;
            _brokerInterface.DisplayUIRequested += ShowScanningView;
            _brokerInterface.InitiatePdfScanRequested += InitiatePdfScan;
            _brokerInterface.InitiateScanRequested += StartNormalScan;
            _brokerInterface.LoadItemRequested += AddQuickScanItemToQueue;
            _brokerInterface.PDFImportRequested += DoPdfImport;
            _brokerInterface.ImageImportRequested += DoImageImport;
            _brokerInterface.RegisterWithQuickScanBroker();
            // Sets the initial status text and scanning enablement from the current connection
            // state, and broadcasts that state to the broker that has just registered.
            UpdateViewByScannerStatus();
            
        }

        /// <summary>
        /// Connection changes that arrive during a scan are ignored. ScanComplete refreshes the
        /// view anyway once the scan ends.
        /// </summary>
        private void ScannerManagerConnectionChanged()
        {
            if (ScanInProgress)
            {
                return;
            }

            UpdateViewByScannerStatus();
        }

        private bool Connected
        {
            get { return CurrentScanner != null; }
        }

        private IScanSource CurrentScanner
        {
            get { return _scannerManager.CurrentScanner; }
        }

        /// <summary>
        /// True only when a scanner is present and reports that it is in use. It is false when no
        /// scanner is present.
        /// </summary>
        private bool ScanInProgress
        {
            get { return _scannerManager.CurrentScanner != null && _scannerManager.CurrentScanner.InUse; }
        }

        /// <summary>
        /// Reports two flags to the broker: scanning is allowed only if the caller allows it and a
        /// scanner is present, and the calibration flag is false when no scanner is present.
        /// </summary>
        private void BroadcastScannerState(bool okToScan)
        {
            _brokerInterface.BroadcastScannerState(okToScan && CurrentScanner != null, _scannerManager.CurrentScanner != null && _scannerManager.CurrentScanner.IsCalibrated);
        }

        private void ImageProcessingErrorHandler(ImageProcessingError errorType, IQuickScanItem item)
        {
            _scanningView.ShowProcessingErrorMessage(errorType, item);
        }

        /// <summary>
        /// A broker PDF-scan request goes straight to the retry loop with PDF creation turned on.
        /// The open-when-done choice comes from the scanning view, and the save location comes from
        /// the request.
        /// </summary>
        private void InitiatePdfScan(string saveLocation)
        {
            TryScanningAPage(null, true, _scanningView.OpenPdfWhenDone, saveLocation);
        }

        /// <summary>
        /// Shows the window only when the configuration asks for the UI. It runs on acquire calls
        /// from the scanner manager and at the start of each import.
        /// </summary>
        private void ShowScanViewIfNotConfigured()
        {
            if (_showQuickScanUIConfig.ShowQuickScanUI)
            {
                ShowScanningView();
            }
        }

        /// <summary>
        /// The tray view's scan, import, show and exit commands go to the same handlers that the
        /// scanning view and the broker use.
        /// </summary>
        private ITrayView ConfigureTrayView(IViewFactory viewFactory)
        {
            ITrayView trayView = viewFactory.GetTrayView();
            trayView.ExitRequested += QuitApplicationHandler;
            trayView.InitiatePDFImport += InitiatePdfImportFromTray;
            trayView.InitiateImageImport += InitiateImageImportFromTray;
            trayView.ScanRequested += StartNormalScan;
            trayView.ShowSynoNix += GoToNeatWorksClicked;
            trayView.ShowUI += ShowScanningView;
            return trayView;
        }

        private void InitiateImageImportFromTray()
        {
            _scanningView.StartImageImport();
        }

        private void WireUpScanEvents()
        {
            _scannerManager.ScanComplete += ScanComplete;
            _scannerManager.ConnectionChanged += ScannerManagerConnectionChanged;
            _scannerManager.ScanRequested += ScanHardwareButtonPressed;
            _scannerManager.AcquireCalled += ShowScanViewIfNotConfigured;
        }

        /// <summary>
        /// Subscribes the presenter to the view and seeds the counter labels with zero values. The
        /// keep-minimized box is the inverse of the show-UI setting; KeepQSMinimizedChanged writes
        /// the inverse back.
        /// </summary>
        private IScanningView ConfigureScanningView(IViewFactory viewFactory)
        {
            IScanningView scanningView = viewFactory.GetScanningView();

            scanningView.ScanRequested += StartNormalScan;
            scanningView.PDFImportRequested += DoPdfImport;
            scanningView.ImageImportRequested += DoImageImport;
            scanningView.CancelAllPressed += ScanViewCancelAllPressed;
            scanningView.SingleItemCanceled += ScanViewSingleItemCancelled;
            scanningView.Shown += ScanViewShown;
            scanningView.CleanScannerClicked += ScanViewCleanClicked;
            scanningView.CalibrateScannerClicked += ScanViewCalibrateClicked;
            scanningView.SetPagesCompleted("0 Items completed");
            scanningView.SetPagesRemaining("0 Items in queue");
            scanningView.SetBlankPagesRemoved("0 Blank pages removed");
            scanningView.ShowSynoNix += GoToNeatWorksClicked;
            scanningView.KeepQSMinimized = !_showQuickScanUIConfig.ShowQuickScanUI;
            scanningView.KeepQSMinimizedChanged += KeepQSMinimizedChanged;
            return scanningView;
        }

        private void KeepQSMinimizedChanged()
        {
            _showQuickScanUIConfig.ShowQuickScanUI = !_scanningView.KeepQSMinimized;
        }

        /// <summary>
        /// Builds a singular or plural label from the running total: after the first removal it
        /// reads "1 Blank page removed", after the second "2 Blank pages removed".
        /// </summary>
        private void BlankPageRemovedHandler()
        {
            _blankPagesRemoved++;
            string blankPagesRemovedLabel;
            if (_blankPagesRemoved == 1)
                blankPagesRemovedLabel = $"{_blankPagesRemoved} Blank page removed";
            else
                blankPagesRemovedLabel = $"{_blankPagesRemoved} Blank pages removed";
            _scanningView.SetBlankPagesRemoved(blankPagesRemovedLabel);
        }

        /// <summary>
        /// Starts an executable whose path is combined from two constants. Any exception from
        /// building the path or starting the process is caught and not reported.
        /// </summary>
        public void GoToNeatWorksClicked()
        {
            try
            {
                string path = Path.Combine(ccNameFactory.PROGRAM_FILES_FOLDER,
                                                   ccNameFactory.APP_EXECUTABLE);

                Process.Start(path);
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Any other position is simply removed from the queue. The head item needs the queue
        /// thread stopped first; if the thread stops cleanly the queue is restarted, otherwise the
        /// application restarts.
        /// </summary>
        private void ScanViewSingleItemCancelled(int queuePosition)
        {
            // The early return below stops a cancel of the head item that is re-entered while one
            // is already underway, for example through the message pumping in
            // WaitForScanningToComplete.
            if (queuePosition == FIRST_ITEM_IN_QUEUE)
            {
                if (_amCancelingFirstItem)
                {
                    return;
                }

                lock (_cancellationLock)
                {
                    try
                    {
                        _amCancelingFirstItem = true;
                        DisableScanningAndShutdownQueue();

                        if (ProcessorShutdownCleanly)
                        {
                            CleanupAndResumeProcessingTheQueue();
                        }
                        else
                        {
                            // The restart path persists markers, waits for any scan and pending
                            // writes to finish, tears down the views and restarts. It returns
                            // without refreshing the queue view, while the finally block still
                            // clears the flag.
                            WriteEnvironmentVarsAndNotifyUserThatARestartIsNecessary();
                            WaitForScanningToComplete();
                            CleanupBeforeRestartOrQuit();
                            _application.Restart();
                            return;
                        }
                    }
                    finally
                    {
                        _amCancelingFirstItem = false;
                    }
                }
            }
            else
            {
                // No thread shutdown is needed here; the view is refreshed below from the updated
                // thumbnail list.
                _processScanItemQueue.RemoveItemAt(queuePosition);
            }

            UpdateViewProcessingQueue();
        }

        /// <summary>
        /// Polls once a second until no scan is running and no image writes are pending.
        /// Application.DoEvents keeps the windows responsive during the wait, but it can also
        /// dispatch other UI events into this class.
        /// </summary>
        private void WaitForScanningToComplete()
        {
            _trayView.NotifyStatus("Restart waiting for Scanning to complete");
            _scanningView.StatusText = "Restart waiting for Scanning to complete";

            while (ScanInProgress || _imageDataCompleteAction.HasPendingWrites)
            {
                Thread.Sleep(1000);
                Application.DoEvents();
            }
        }

        private void WriteEnvironmentVarsAndNotifyUserThatARestartIsNecessary()
        {
            // The variables are written at user scope, so they outlive this process. They record
            // that a restart happened and the file name of the item that was being processed.
            Environment.SetEnvironmentVariable("QUICKSCANRESTARTED", Boolean.TrueString,
                                               EnvironmentVariableTarget.User);
            Environment.SetEnvironmentVariable("CanceledItemID", _processScanItemQueue.ItemCurrentlyProcessingFileName, EnvironmentVariableTarget.User);

            // The message ends with " after scanning has finished." when a scan is running at that
            // moment, and with "." otherwise.
            string cancelMessage = "Brightline Quick Scan had a problem canceling the image being processed and " +
                                    "requires a restart to remove it. Brightline Quick Scan will now restart automatically" + (ScanInProgress
                                                                                    ? " after scanning has finished."
                                                                                    : ".");

            using (UserDialog restartRequired = new UserDialog("Restart Required", cancelMessage,
                                                                "&OK", "", "", null, null, null, 10))
            {
                restartRequired.ShowDialog();
            }
            
        }

        /// <summary>
        /// Scanning is disabled and the view is told the queue has stopped before the thread is
        /// shut down with the Restarting state. The finally block restores the cursor even if the
        /// shutdown throws.
        /// </summary>
        private void DisableScanningAndShutdownQueue()
        {
            try
            {
                _scanningView.Cursor = Cursors.WaitCursor;
                SetScanningEnabled(false);
                _scanningView.ProcessingQueueIsRunning = false;
                _processScanItemQueue.ShutdownQueueProcessorThread(ProcessScanItemQueueState.Restarting);
            }
            finally
            {
                _scanningView.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Scanning is re-enabled only when a scanner is connected, so cancelling the head item
        /// never turns scanning on without a device.
        /// </summary>
        private void CleanupAndResumeProcessingTheQueue()
        {
            if (Connected) SetScanningEnabled(true);
            _scanningView.ProcessingQueueIsRunning = true;
            _processScanItemQueue.StartQueueProcessorThread();
        }

        /// <summary>
        /// Reports how the last queue-thread shutdown ended. The head-item cancel path uses it to
        /// choose between resuming the queue and restarting the application.
        /// </summary>
        private bool ProcessorShutdownCleanly
        {
            get { return _processScanItemQueue.HadCleanShutdown; }
        }

        private void ScanViewCancelAllPressed()
        {
            _processScanItemQueue.RemoveAll();
            UpdateViewProcessingQueue();
        }

        /// <summary>
        /// Maps queue-processor events to view updates. Steps not listed here are ignored.
        /// </summary>
        private void QueueProcessorStateChanged(ImageProcessingStep step)
        {
            switch (step)
            {
                case ImageProcessingStep.AddedToProcessingQueue:
                    AddedToProcessingQueue();
                    break;

                case ImageProcessingStep.ItemProcessingComplete:
                    ItemProcessingComplete();
                    break;

                case ImageProcessingStep.ProcessingComplete:
                    ProcessingComplete();
                    break;

                case ImageProcessingStep.RemovedFromProcessingQueue:
                    RemovedFromQueue();
                    break;
            }
        }

        private void RemovedFromQueue()
        {
            UpdateViewProcessingQueue();
        }


        private void AddedToProcessingQueue()
        {
            UpdateViewProcessingQueue();
        }

        /// <summary>
        /// Refreshes the queue view and then advances the completed counter; one finished item
        /// gives "1 Item completed", two give "2 Items completed".
        /// </summary>
        private void ItemProcessingComplete()
        {
            UpdateViewProcessingQueue();
            _itemsCompleted++;
            string itemsCompletedLabel;
            if (_itemsCompleted == 1)
                itemsCompletedLabel = $"{_itemsCompleted} Item completed";
            else
                itemsCompletedLabel = $"{_itemsCompleted} Items completed";
            UpdateCancelAllButton();
            _scanningView.SetPagesCompleted(itemsCompletedLabel);

            GC.Collect();
        }

        /// <summary>
        /// Cancel-all is enabled only when the queue holds more than one item. With exactly one
        /// item the button is disabled, and that item can still be cancelled on its own.
        /// </summary>
        void UpdateCancelAllButton()
        {
            _scanningView.SetCancelAllButtonEnabled(_processScanItemQueue.ItemsInQueue > 1);
        }

        public void ShowScanningView()
        {
            _scanningView.SetVisibility(true);
        }

        /// <summary>
        /// Clears the processing state. The tray is set to Ready only when no scan is running, so a
        /// scan in progress keeps its own icon.
        /// </summary>
        private void ProcessingComplete()
        {
            _currentlyProcessing = false;
            _scanningView.ProcessingSpinnerVisible = false;
            _scanningView.StatusText = "Image processing completed ";
            _trayView.NotifyStatus("Image processing completed ");
            if (!ScanInProgress)
            {
                _trayView.TrayIcon = StatusIcon.Ready;
            }
        }

        private void ScanViewShown(object sender, EventArgs e)
        {
            UpdateViewProcessingQueue();
        }

        /// <summary>
        /// Rebuilds the thumbnail strip, resets the spinner and tray to idle, and turns them back
        /// on if items remain.
        /// </summary>
        private void UpdateViewProcessingQueue()
        {
            _scanningView.ClearQueueThumbnails();
            _scanningView.ProcessingSpinnerVisible = false;
            _trayView.TrayIcon = StatusIcon.Ready;
            int i = 0;

            foreach (Image img in _processScanItemQueue.Thumbnails)
            {
                _scanningView.SetQueueThumbnail(i++, img);
            }

            // The count shown is one less than the number of thumbnails, but never below zero. For
            // example, 3 thumbnails show "2 Items in queue", 2 show "1 Item in queue", and 0 or 1
            // show "0 Items in queue".
            i = Math.Max(0, i = i - 1);
            string itemsInQueueLabel = i != 1 ? $"{i} Items in queue" : $"{i} Item in queue";
            _scanningView.SetPagesRemaining(itemsInQueueLabel);

            // Items remain, so the spinner and the processing flag are turned on. The tray
            // switches to Processing only when no scan is using it.
            if (i > 0)
            {
                _currentlyProcessing = true;
                _scanningView.ProcessingSpinnerVisible = true;
                if (!ScanInProgress)
                {
                    _trayView.TrayIcon = StatusIcon.Processing;
                }
            }

            UpdateCancelAllButton();
        }

        /// <summary>
        /// Converts the device result code into the status enum used here. That status drives the
        /// tray icon, the status message and the calibration prompt.
        /// </summary>
        private void ScanComplete(IScanSource device, IScanResult status)
        {
            var scannerReturnStatus =
                Mapper.Convert<DeviceResultCode, NeatWorksScannerStatus>(status.Code);

            // The tray shows Processing only after a successful scan while the queue is still
            // busy; in every other case it shows the icon for the result, Ready or Error.
            if (!_currentlyProcessing || scannerReturnStatus != NeatWorksScannerStatus.Success)
            {
                _trayView.TrayIcon = GetStatusIcon(scannerReturnStatus);
            }
            else
            {
                _trayView.TrayIcon = StatusIcon.Processing;
            }
            
            _scanningView.SetScanLightOn();
            if (scannerReturnStatus != NeatWorksScannerStatus.Success)
            {
                string message = GetStatusMessage(device, scannerReturnStatus);
                // When no specific message is mapped for a failure code, the device's own
                // description is shown instead.
                if (string.IsNullOrEmpty(message)) message = status.Description;
                _trayView.NotifyStatus(message);
                _scanningView.StatusText = message;
            }
            // A missing calibration opens the calibration dialog with the window shown. The final
            // refresh afterwards sets enablement again from the connection state.
            if (scannerReturnStatus == NeatWorksScannerStatus.NoCalibrationData)
            {
                HandleCalibration(true);
                SetScanningEnabled(false);
            }
            NotifyThatScanningIsComplete();
        }

        /// <summary>
        /// Keeps calling BeginScan while the result calls for a retry. Low disk space that the user
        /// declines ends the loop without a scan, and a missing scanner asks the user whether to
        /// try again. It returns true only when a scan was actually started.
        /// </summary>
        public bool TryScanningAPage(IScanSource device, bool createPdf, bool openPdfWhenDone, string pdfSaveLocation)
        {
            bool shouldRetry = true;
            bool scanPerformed = false;

            while (shouldRetry)
            {
                switch (BeginScan(device, createPdf, openPdfWhenDone, pdfSaveLocation))
                {
                    case BeginScanResult.LowDiskSpaceUserCancelled:
                        shouldRetry = false;
                        break;
                    case BeginScanResult.NoScannerDetected:
                        // While the retry prompt is open, hardware button presses are ignored and
                        // scanning is disabled, so no second scan can start behind the dialog.
                        _disableHardwareResponse = true;
                        SetScanningEnabled(false);
                        shouldRetry = _scanningView.DoesTheUserWantToTryInitiatingScanningAgain();
                        SetScanningEnabled(true);
                        _disableHardwareResponse = false;
                        break;
                    case BeginScanResult.Success:
                        shouldRetry = false;
                        scanPerformed = true;
                        break;
                    // Any BeginScanResult value added later without a case here throws, instead of
                    // looping or being treated as success.
                    default:
                        throw new Exception("Unhandled BeginScanResult");
                }
            }

            return scanPerformed;
        }

        private void NotifyThatScanningIsComplete()
        {
            UpdateViewByScannerStatus();
        }

        /// <summary>
        /// Returns without doing anything if no scanner is present or a calibration dialog is
        /// already open. Scanning is disabled for the duration of the dialog, and the finally block
        /// clears the open flag and refreshes the status even if the dialog throws.
        /// </summary>
        public void HandleCalibration(bool showQuickScanUI)
        {
            if (CurrentScanner == null || _calibrationScreenOpen)
            {
                return;
            }
            try
            {
                _calibrationScreenOpen = true;
                SetScanningEnabled(false);
                IScannerCalibrationView view = _viewFactory.GetScannerCalibrateView();
                ScannerCalibrationPresenter presenter = new ScannerCalibrationPresenter(view, _scannerManager.CurrentScanner);
                // Sets the window's visibility from the argument before the dialog opens; callers
                // in this class pass true.
                _scanningView.SetVisibility(showQuickScanUI);
                presenter.ShowCalibrationDialog();

            }
            finally
            {
                _calibrationScreenOpen = false;
                UpdateViewByScannerStatus();
            }
        }

        /// <summary>
        /// Runs only when a scanner is present and reports that it can be cleaned. The dialog is
        /// modal and owned by the scanning view, and the finally block restores the status and
        /// enablement.
        /// </summary>
        private void HandleClean()
        {
            if (CurrentScanner == null || !CurrentScanner.CanClean)
            {
                return;
            }
            try
            {
                SetScanningEnabled(false);
                IScanSource scanner = _scannerManager.CurrentScanner;

                if (scanner != null)
                {
                    ICleanScannerView cleanScannerView = _viewFactory.GetCleanScannerView(scanner);
                    cleanScannerView.ShowDialog(_scanningView);
                }
            }
            finally
            {
                UpdateViewByScannerStatus();
            }
        }

        /// <summary>
        /// Only Success and CalibrationSuccessful map to Ready; every other status, including ones
        /// added later, maps to Error.
        /// </summary>
        private static StatusIcon GetStatusIcon(NeatWorksScannerStatus scannerReturnCode)
        {
            switch (scannerReturnCode)
            {
                case NeatWorksScannerStatus.Success:
                case NeatWorksScannerStatus.CalibrationSuccessful:
                    return StatusIcon.Ready;
               
                default:
                    return StatusIcon.Error;

            }
        }

        /// <summary>
        /// Builds user text from the status and the device name, using "scanner" when no device is
        /// given. For example, PaperJam on a device named "Desk" gives "The Desk jammed". Unmapped
        /// codes return an empty string, and ScanComplete then uses the device description instead.
        /// </summary>
        private static string GetStatusMessage(IScanSource device, NeatWorksScannerStatus scannerReturnCode)
        {
            string deviceName;

            if (device == null)
            {
                deviceName = "scanner";
            }
            else
            {
                deviceName = device.Name;
            }

            switch (scannerReturnCode)
            {
                case NeatWorksScannerStatus.NoPaper:
                    return "Insert paper in the " + deviceName;
                case NeatWorksScannerStatus.DoorOpened:
                    return "Door Opened";
                case NeatWorksScannerStatus.Busy:
                    return string.Format("The {0} is busy", deviceName);
                case NeatWorksScannerStatus.PaperJam:
                    return string.Format("The {0} jammed", deviceName);
                case NeatWorksScannerStatus.ScannerNotFound:
                    return "No Brightline Scanner has been found";
                case NeatWorksScannerStatus.DriverVersionMismatch:
                    return deviceName + " driver failed";
                case NeatWorksScannerStatus.Failure:
                case NeatWorksScannerStatus.GeneralError:
                    return string.Format("The {0} failed", deviceName);
                case NeatWorksScannerStatus.NoCalibrationData:
                    return string.Format("The {0} is not calibrated", deviceName);
                case NeatWorksScannerStatus.CalibrationFailed:
                    return string.Format("Calibration of the {0} failed", deviceName);
                case NeatWorksScannerStatus.CalibrationSuccessful:
                    return string.Format("The {0} is now calibrated", deviceName);
                case NeatWorksScannerStatus.Success:
                    return "Ready to scan. Click'SCAN' or press scan button on your scanner";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Sets the duplex and clean options from the current scanner, then sets status and
        /// enablement. When a scanner is connected, it first waits in 100 ms steps on the calling
        /// thread until no image writes are pending, so the "Ready" text appears only after they
        /// finish.
        /// </summary>
        private void UpdateViewByScannerStatus()
        {
            IScanSource scanner = _scannerManager.CurrentScanner;
            _scanningView.ScannerSupportsDuplex = scanner != null && scanner.DuplexSupported;
            _scanningView.CleanScannerVisible = scanner != null && scanner.CanClean;

            if (!Connected)
            {
                _scanningView.StatusText = "No scanner connected";
                SetScanningEnabled(false);
            }
            else
            {
                while (_imageDataCompleteAction.HasPendingWrites)
                {
                    Thread.Sleep(100);
                }
                _scanningView.StatusText = "Ready to scan. Click 'SCAN' or press scan button on your scanner.";
                SetScanningEnabled(true);
            }
        }

        /// <summary>
        /// Scan requests from the view, the tray and the broker pass a null device, which makes
        /// BeginScan use the current scanner.
        /// </summary>
        private void StartNormalScan(NeatWorksScannerButton button)
        {
            TryScanningAPage(null, button);
        }

        /// <summary>
        /// A hardware press starts a scan only if scanning is enabled or the scanner already has an
        /// active session, which lets later pages of a session go through, and only while no retry
        /// prompt is open.
        /// </summary>
        private void ScanHardwareButtonPressed(IScanSource device, NeatWorksScannerButton button)
        {
            if ((_scanningView.ScanningEnabled || _scannerManager.CurrentScanner.HasActiveSession) && !_disableHardwareResponse)
            {
                TryScanningAPage(device, button);
            }
        }

        /// <summary>
        /// Maps a scan button to a scan. RegularScan scans without creating a PDF. PDFScan first
        /// asks the user for a save location and rejects an empty choice or a file that is in use.
        /// Any other button returns false.
        /// </summary>
        public bool TryScanningAPage(IScanSource device, NeatWorksScannerButton button)
        {
            bool multipageScan = _scanningView.MultiPageScan;
            switch (button)
            {
                
                case NeatWorksScannerButton.RegularScan:
                    return TryScanningAPage(device, false, false, null);

                case NeatWorksScannerButton.PDFScan:
                    // Scanning is disabled while the save dialog is open. Each early return below
                    // calls UpdateViewByScannerStatus to undo that.
                    SetScanningEnabled(false);
                    bool wantsScannedDocAsPdf = _scanningView.OpenPdfWhenDone;
                    string pdfSaveLocation = _scanningView.GetPdfSaveLocationFromUser();

                    if (string.IsNullOrEmpty(pdfSaveLocation))
                    {
                        UpdateViewByScannerStatus(); // Current invocation of this method cancelled so undo change done inside this method
                        return false;
                    }

                    if (new FileUtilities().FileIsInUse(pdfSaveLocation))
                    {
                        UpdateViewByScannerStatus(); // Current invocation of this method cancelled so undo change done inside this method
                        _scanningView.NotifyUserThatSelectedFileIsInUse(pdfSaveLocation);
                        return false;
                    }

                    return TryScanningAPage(device, true, wantsScannedDocAsPdf, pdfSaveLocation);
            }

            return false;
        }

        /// <summary>
        /// Checks preconditions in order: a scanner must be present and, if a device is named, it
        /// must be the current scanner; then free disk space must be enough or the user must accept
        /// the low-space warning. Only after both checks does it switch the UI to scanning and
        /// start the acquisition.
        /// </summary>
        private BeginScanResult BeginScan(IScanSource device, bool createPdf, bool openPdfWhenDone, string pdfSaveLocation)
        {
            if (CurrentScanner == null ||
                (device != null && CurrentScanner.Id != device.Id))
            {
                return BeginScanResult.NoScannerDetected;
            }

            long availableSpaceLeftOnDrive = _driveCheck.GetFreeSpaceLeftOnTheScanningDrive();

            if (availableSpaceLeftOnDrive < OneHundredMegabytes
                && !_trayView.TheUserStillWantsToScanDespiteLowDiskSpace())
            {
                return BeginScanResult.LowDiskSpaceUserCancelled;
            }

            _trayView.TrayIcon = StatusIcon.Scanning;
            _scanningView.StatusText = "Scanning";
            SetScanningEnabled(false);

            _scanningView.SetScanLightBlinking();
            ScannerSettings settings = GetScannerSettings();

            // PDF options, document type and blank-page removal are captured only when a new
            // session starts. Pages added to an active session keep the settings of the scan that
            // opened it.
            if (!CurrentScanner.HasActiveSession)
            {
                _currentPDFScanSettings.CreatePDF = createPdf;
                _currentPDFScanSettings.OpenPDFWhenDone = openPdfWhenDone;
                _currentPDFScanSettings.PDFSaveLocation = pdfSaveLocation;
                _imageDataCompleteAction.DefaultDocumentType = _scanningView.ClassificationOverride;
                _imageDataCompleteAction.PDFSettings = _currentPDFScanSettings;
                _imageDataCompleteAction.RemoveBlankPages = _scanningView.RemoveBlankPages;
            }

            // Uses the stored PDF setting rather than the argument, so during an active session
            // the custom-scan flag follows the session's first scan.
            settings.IsCustomScan = _currentPDFScanSettings.CreatePDF;

            if (device == null)
            {
                _scannerManager.AcquireFromSource(CurrentScanner, settings);
            }
            else
            {
                _scannerManager.AcquireFromSource(device, settings);
            }

            return BeginScanResult.Success;
        }

        /// <summary>
        /// Reads the scan options from the scanning view's current selections. The TWAIN dialog is
        /// always turned off.
        /// </summary>
        private ScannerSettings GetScannerSettings()
        {
            ScannerSettings settings = new ScannerSettings
                                           {
                                               UseColor = _scanningView.ColorSelected,
                                               UseDuplex = _scanningView.DuplexSelected,
                                               BlankPageRemoval = _scanningView.RemoveBlankPages,
                                               MultiPageScanning = _scanningView.MultiPageScan,
                                               ShowTwainUI = false
                                           };

            return settings;
        }

        public void InitiatePdfImportFromTray()
        {
            _scanningView.StartPdfImport();
        }

        /// <summary>
        /// Each file is turned into a queue item, serialized into the quick-scan folder, and queued
        /// by the serialized file name together with its thumbnail. The image import below follows
        /// the same steps.
        /// </summary>
        public void DoPdfImport(IEnumerable<PdfFileInfo> filenames)
        {
            ShowScanViewIfNotConfigured();

            foreach (PdfFileInfo file in filenames)
            {
                IQuickScanItem item = _fileImporter.CreateQuickScanItem(file.Filename, _scanningView.ClassificationOverride, QuickScanItemSource.PDFImport);
                string ssFilename = item.Serialize(_quickScanFolder);
                _processScanItemQueue.LoadNewScanItem(ssFilename, item.QueueThumbnail, false);
            }
        }

        public void DoImageImport(IEnumerable<FileInfo> imageFiles)
        {
            ShowScanViewIfNotConfigured();
            foreach (FileInfo image in imageFiles)
            {
                IQuickScanItem item = _fileImporter.CreateQuickScanItem(image.FullName, _scanningView.ClassificationOverride, QuickScanItemSource.ImageImport);
                string ssFilename = item.Serialize(_quickScanFolder);
                _processScanItemQueue.LoadNewScanItem(ssFilename, item.QueueThumbnail, false);
            }
        }

        /// <summary>
        /// Refuses to quit while a scan is in use and tells the user through the tray. Otherwise it
        /// shuts down the queue thread with the Closing state and returns true.
        /// </summary>
        public bool Quit()
        {
            if (ScanInProgress)
            {
                _trayView.NotifyStatus("Please wait until scanning has completed to exit " + SharedComponent.ServerAppName + ".");
                return false;
            }
            _processScanItemQueue.ShutdownQueueProcessorThread(ProcessScanItemQueueState.Closing);
            return true;
        }

        /// <summary>
        /// The tray is put into its exiting state before the quit check and is taken out of it
        /// again if the quit is refused.
        /// </summary>
        private void QuitApplicationHandler()
        {
            _trayView.BeginExiting();
            if (Quit())
            {
                CleanupBeforeRestartOrQuit();
                _application.Quit();
            }
            else
            {
                _trayView.CancelExiting();
            }
        }

        /// <summary>
        /// Shared by quit and restart: disposes the tray view and hides the scanning window before
        /// the application call.
        /// </summary>
        private void CleanupBeforeRestartOrQuit()
        {
            _trayView.Dispose();
            _scanningView.SetVisibility(false);
        }

        /// <summary>
        /// Used for errors raised by the queue processor. Unlike the processing-chain handler, it
        /// also sets the tray to Error and rebuilds the queue view; that rebuild resets the tray to
        /// Ready or Processing.
        /// </summary>
        public void ShowProcessingErrorMessage(ImageProcessingError type, IQuickScanItem item)
        {
            _trayView.TrayIcon = StatusIcon.Error;
            _scanningView.ShowProcessingErrorMessage(type, item);
            UpdateViewProcessingQueue();
        }

        private void ScanViewCalibrateClicked()
        {
            HandleCalibration(true);
        }

        /// <summary>
        /// Keeps the tray view, the scanning view and the broker in agreement on whether scanning
        /// is allowed.
        /// </summary>
        public void SetScanningEnabled(bool enabled)
        {
            _trayView.ScanningEnabled = enabled;
            _scanningView.ScanningEnabled = enabled;
            BroadcastScannerState(enabled);
        }

        private void ScanViewCleanClicked()
        {
            HandleClean();
        }

        /// <summary>
        /// Broker requests pass a file that is already on disk straight to the queue, without
        /// serializing it again.
        /// </summary>
        public void AddQuickScanItemToQueue(string filename)
        {
            _processScanItemQueue.AddQuickScanItemFromDiskToQueue(filename);
        }

        public void ShowNoPdfApplicationMessage()
        {
            _scanningView.ShowNoPdfApplicationMessage();
        }

        /// <summary>
        /// Subscribes to the queue's events and marks the queue as running before its thread
        /// starts. The initial queue is then filled from the quick-scan folder.
        /// </summary>
        private void SetupAndStartProcessScanitemQueue(IProcessScanItemQueue itemQueueProcessor)
        {
            _processScanItemQueue = itemQueueProcessor;
            itemQueueProcessor.ImageProcessingError += ShowProcessingErrorMessage;
            itemQueueProcessor.ImageProcessingStateChanged += QueueProcessorStateChanged;
            _scanningView.ProcessingQueueIsRunning = true;
            itemQueueProcessor.StartQueueProcessorThread();
            itemQueueProcessor.PopulateInitialQueue(_quickScanFolder);
        }

        /// <summary>
        /// Disposes only the scanner manager. Event subscriptions and views are left as they are.
        /// </summary>
        public void Dispose()
        {
            _scannerManager.Dispose();
        }

        #region Nested type: BeginScanResult

        /// <summary>
        /// Outcome of one BeginScan attempt. TryScanningAPage turns it into stop, retry or done.
        /// </summary>
        private enum BeginScanResult
        {
            Success,
            NoScannerDetected,
            LowDiskSpaceUserCancelled
        }

        #endregion
    }
}
