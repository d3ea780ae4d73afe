/*
 * Mutable state handed to IProcessor.Execute: the scan item, plus error, exception, cancel, abort
 * and notification flags, and the generated PDF file names.
 */
using System;

using MiraTro.Components.Scanning;

namespace MiraTro.QuickScan.Processing
{
	public interface IProcessingItem
	{
		bool NotificationHandled { get; set; }
		Exception CaughtException { get; set; }
		ImageProcessingError ProcessingError { get; set; }
		bool UserCancelled { get; set; }
		bool WasThreadAborted { get; set; }
		bool HasError { get; set; }
		string[] PdfFilesGenerated { get; set; }
		IQuickScanItem QuickScanItem { get; set; }
	}
}
