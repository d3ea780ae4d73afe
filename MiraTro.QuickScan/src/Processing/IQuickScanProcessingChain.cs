/*
 * Contract for running one scan item through processing; it exposes cancel, error,
 * missing-PDF-application and blank-page events, plus abort, page, error and user-cancel flags.
 */
using MiraTro.Components.Scanning;

namespace MiraTro.QuickScan.Processing
{
	public interface IQuickScanProcessingChain
	{
		event ShouldCancelDelegate ShouldCancel;
		event ImageProcessingErrorDelegate OnImageProcessingError;
		event NoPdfApplicationDelegate NoPdfApplicationError;
		event BlankPageRemovedDelegate BlankPageRemoved;

		bool WasThreadAborted { get; set; }
		bool ItemHasPages { get; set; }
		bool ItemHasError { get; set; }
		bool UserCancelled { get; set; }
		void Process(IQuickScanItem item);
	}
}
