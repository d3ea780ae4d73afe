/*
 * Contract for the scanning window, which is also an IWin32Window. It raises events for scan,
 * cancel-all, single-item cancel, PDF and image import, clean, calibrate and SynoNix requests. The
 * user's scan choices, such as duplex, color, blank-page removal and classification override, are
 * exposed as read-only properties. Settable properties and methods let callers drive the status
 * text, spinner, scan light, progress counts, queue thumbnails and the various error and
 * confirmation prompts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using PeltaBex.SynoNix.SDK.Interop;
using MiraTro.Components.Export;
using MiraTro.Components.Scanning;

namespace MiraTro.QuickScan.Views
{
	public interface IScanningView : IWin32Window
	{
		event BeginScanDelegate ScanRequested;
		event EventHandler Shown;
		event MethodInvoker CancelAllPressed;
		event CancelQueueItem SingleItemCanceled;
		event MethodInvoker ShowSynoNix;
		event MethodInvoker CleanScannerClicked;
		event MethodInvoker CalibrateScannerClicked;
		event BeginPDFImportDelegate PDFImportRequested;
		event BeginImageImportDelegate ImageImportRequested;

		bool ProcessingQueueIsRunning { get; set; }
		string StatusText { get; set; }
		Cursor Cursor { get; set; }
		void StartScan(NeatWorksScannerButton button);
		bool ProcessingSpinnerVisible { get; set; }
		bool CleanScannerVisible { get; set; }
		bool DuplexSelected { get; }
		bool ColorSelected { get; }
		WorkflowDocumentType ClassificationOverride { get; }
		Size ThumbnailSize { get; }
		bool OpenPdfWhenDone { get; }
		bool ScanningEnabled { get; set; }
		bool ScannerSupportsDuplex { get; set; }
		bool RemoveBlankPages { get; }
		bool MultiPageScan { get; }
		bool KeepQSMinimized { get; set; }

		void SetVisibility(bool visible);
		void SetCancelAllButtonEnabled(bool enabled);
		/// <summary>
		/// Progress figures arrive as preformatted strings, so callers do any number formatting
		/// before these calls.
		/// </summary>
		void SetPagesCompleted(string pagesCompleted);
		void SetBlankPagesRemoved(string pagedRemoved);
		void SetPagesRemaining(string pagesRemaining);
		void SetScanLightBlinking();
		void SetScanLightOn();
		/// <summary>
		/// Slots are addressed from zero, so the first queued item uses position 0.
		/// </summary>
		void SetQueueThumbnail(int zeroBasedPosition, Image thumbnailImage);
		void ShowProcessingErrorMessage(ImageProcessingError type, IQuickScanItem item);
		void ClearQueueThumbnails();
		void NotifyUserThatSelectedFileIsInUse(string filename);
		string GetPdfSaveLocationFromUser();
		void ShowNoPdfApplicationMessage();
		void StartPdfImport();
		void StartImageImport();
		void ShowPdfImportErrorMessage(string filename);
		bool DoesTheUserWantToTryInitiatingScanningAgain();
		/// <summary>
		/// Declared apart from the other events, this one pairs with the settable KeepQSMinimized
		/// property.
		/// </summary>
		event MethodInvoker KeepQSMinimizedChanged;
	}
}
