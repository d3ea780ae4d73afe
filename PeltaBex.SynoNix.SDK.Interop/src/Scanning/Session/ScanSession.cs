/*
 * Turns a scanner's page callbacks into finished InputItems and one completion event. In
 * single-page mode each page's builder is completed at once. In multipage mode the builder stays
 * open, and on non-ADF scanners the shared IScanAgainView asks whether to scan another page.
 * ScanSessionIsComplete fires once, after the scan ends and every builder has delivered.
 */
using System;
using System.Collections.Generic;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Item;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Result;
using PeltaBex.SynoNix.SDK.Interop.Scanning.UI;

namespace PeltaBex.SynoNix.SDK.Interop.Scanning.Session
{
    public class ScanSession : IScanSession
    {
        /// <summary>
        /// Builders whose item has not arrived yet, including the current one; completion waits
        /// until this list is empty.
        /// </summary>
        private readonly IList<IInputItemBuilder> _itemBuilders;
        private readonly bool _adfScanner;
        private readonly bool _multiPageScanning;
        /// <summary>
        /// Builder receiving pages for the item in progress; it is null until the first page and
        /// again after each Complete.
        /// </summary>
        private IInputItemBuilder _currentBuilder;
        private int _pagesScanned;
        /// <summary>
        /// Set when the session ends, either by a result that needs no prompt or by
        /// FinalizeSession; IsActive is its negation.
        /// </summary>
        private bool _scanCompleteReceived;
        /// <summary>
        /// Ensures ScanSessionIsComplete is raised at most once.
        /// </summary>
        private bool _scanCompletePublished; 
        private readonly bool _scannerScansLastPageFirst;
        private readonly IInputItemBuilderFactory _inputItemBuilderFactory;
        private IScanResult _mostRecentResult;
        private readonly string _scanAdditionalPageMessage;
        private IScanAgainView _scanAgainView;

        public IScanResult MostRecentResult
        {
            get { return _mostRecentResult; }
        }

        #region Events - Item of type ScanSessionItemAvailableDelegate
		/// <summary>
		/// Each event starts with an empty handler, so raising it needs no null check.
		/// </summary>
		public event ScanSessionItemAvailableDelegate ProcessedItemAvailable = e => { };
		#endregion

        #region Events - Item of type ScanSessionAnotherPageScanRequestedDelegate
		public event ScanSessionAnotherPageScanRequestedDelegate AnotherPageScanRequested = () => { };
		#endregion

        #region Events - Item of type ScanSessionCompleteDelegate
		public event ScanSessionCompleteDelegate ScanSessionIsComplete = e => { };
		#endregion

        public bool IsActive
        {
            get { return !_scanCompleteReceived; }
        }

        public ScanSession(ScanSessionScannerSettings scannerSettings, bool multiPageScanning, IInputItemBuilderFactory inputItemBuilderFactory, string scanAdditionalPageMessage, IScanAgainView scanAgainView)
        {
            if (scanAgainView == null)
            {
                throw new ArgumentNullException("scanAgainView");
            }

            _pagesScanned = 0;
            _scanCompleteReceived = false;
            _itemBuilders = new List<IInputItemBuilder>();
            _currentBuilder = null;
            _adfScanner = scannerSettings.IsAdf;
            _multiPageScanning = multiPageScanning;
            _scannerScansLastPageFirst = scannerSettings.ScansLastPageFirst;
            _inputItemBuilderFactory = inputItemBuilderFactory;
            _scanAdditionalPageMessage = scanAdditionalPageMessage;
            _scanAgainView = scanAgainView;

            _scanAgainView.ScanAnother += new ScanAnother(AcquireAnotherPage);
            _scanAgainView.Done += new Done(FinalizeSession);
        }

        /// <summary>
        /// With ScansLastPageFirst the back image is added before the front. Example: three pages
        /// in single-page mode give three builders and three items, while multipage mode puts all
        /// six images in one builder.
        /// </summary>
        public void ProcessScanPageComplete(byte[] frontImage, byte[] backImage)
        {
            _pagesScanned++;

            if (_currentBuilder == null)
            {
                _currentBuilder = CreateNewItemBuilder();
            }

            if (_scannerScansLastPageFirst)
            {
                _currentBuilder.AddImage(backImage);
                _currentBuilder.AddImage(frontImage);
            }
            else
            {
                _currentBuilder.AddImage(frontImage);
                _currentBuilder.AddImage(backImage);
            }

            if (!_multiPageScanning)
            {
                TellCurrentItemBuilderToFinalizeItem();
            }
        }

        private void TellCurrentItemBuilderToFinalizeItem()
        {
            if (_currentBuilder != null)
            {
                _currentBuilder.Complete();
                _currentBuilder = null;
            }
        }

        public void ProcessScanComplete(IScanResult result)
        {
            _mostRecentResult = result;

            // A builder exists only after _pagesScanned has been incremented, so with one open,
            // the prompt depends only on multipage mode on a non-ADF scanner, even after a failed
            // scan.
            if (_currentBuilder != null && NeedToPromptForScanAdditionalPage(result.Code == DeviceResultCode.Success))
            {
                if (IsActive)
                {
                    _scanAgainView.SetUserMessage(_scanAdditionalPageMessage);
                    _scanAgainView.ScanningEnabled = true;

                    // Checked again right before showing, so the view is not shown once the
                    // session is marked complete.
                    if (IsActive)
                    {
                        _scanAgainView.ShowWithInvoke();
                    }
                }
            }
            else
            {
                // Reached in single-page mode, on ADF scanners, or when no item is open.
                _scanCompleteReceived = true;

                if (_currentBuilder != null)
                {
                    TellCurrentItemBuilderToFinalizeItem();
                }

                RaiseScanSessionIsCompleteEvent();
            }
        }

        public void AcquireAnotherPage()
        {
            SendAnotherPageScanRequestedEvent();
        }

        public void FinalizeSession()
        {
            _scanCompleteReceived = true;

            MultiPageScanSessionIsComplete();
        }

        private void MultiPageScanSessionIsComplete()
        {
            _scanAgainView.HideWithInvoke();

            TellCurrentItemBuilderToFinalizeItem();

            RaiseScanSessionIsCompleteEvent();
        }

        /// <summary>
        /// Called after finalizing and after each item delivery; publishing waits for the last of
        /// these calls. If a builder delivers inside Complete, _currentBuilder is still set at that
        /// moment, so the caller's later call is the one that publishes.
        /// </summary>
        private void RaiseScanSessionIsCompleteEvent()
        {
            if (ShouldPublishScanSessionIsComplete())
            {
                _scanCompletePublished = true;
                ScanSessionIsComplete(this);
            }

            // Handlers are detached on every call, so a finished session ignores the view that
            // ScanSessionFactory shares among sessions.
            _scanAgainView.ScanAnother -= new ScanAnother(AcquireAnotherPage);
            _scanAgainView.Done -= new Done(FinalizeSession);
        }

        private void SendAnotherPageScanRequestedEvent()
        {
            // ScanningEnabled stays off until ProcessScanComplete shows the prompt again.
            _scanAgainView.SetUserMessage("Scanning in progress, please wait...");
            _scanAgainView.ScanningEnabled = false;

            AnotherPageScanRequested();
        }

        private bool NeedToPromptForScanAdditionalPage(bool scanWasSuccessful)
        {
            // ADF scanners and single-page sessions never prompt. Otherwise a prompt follows a
            // success, or a failure once at least one page has been scanned.
            if (!_multiPageScanning || _adfScanner)
            {
                return false;
            }

            return scanWasSuccessful || _pagesScanned > 0;
        }

        private IInputItemBuilder CreateNewItemBuilder()
        {
            IInputItemBuilder newBuilder = _inputItemBuilderFactory.GetInputItemBuilder();
            newBuilder.InputItemAvailable += new BuilderInputItemAvailableDelegate(BuilderInputItemAvailable);
            _itemBuilders.Add(newBuilder);
            return newBuilder;
        }

        private void BuilderInputItemAvailable(IInputItemBuilder sender, InputItem item)
        {
            // The item is forwarded first, then completion is retried in case this was the last
            // outstanding builder.
            ProcessedItemAvailable(item);
            sender.InputItemAvailable -= new BuilderInputItemAvailableDelegate(BuilderInputItemAvailable);
            _itemBuilders.Remove(sender);

            RaiseScanSessionIsCompleteEvent();
        }

        private bool ShouldPublishScanSessionIsComplete()
        {
            return _scanCompleteReceived 
                && _itemBuilders.Count == 0 
                && _currentBuilder == null 
                && !_scanCompletePublished;
        }
    }
}
