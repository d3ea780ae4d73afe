/*
 * Removes pages that the image service flags as blank, in two passes: the first collects the blank
 * pages, the second removes them and raises BlankPageRemoved for each. Before each page, either
 * pass may stop early through ShouldCancel, which also marks the item as user-cancelled.
 */
using System.Collections.Generic;
using PeltaBex.SynoNix.SDK.Interop;

namespace MiraTro.QuickScan.Processing
{
    internal class BlankPageProcessor : ICancellableProcessor
    {
        private readonly IImageProcessing _imageProcessing;
        public event ShouldCancelDelegate ShouldCancel;
        public event BlankPageRemovedDelegate BlankPageRemoved;

        public BlankPageProcessor(IImageProcessing imageProcessing)
        {
            _imageProcessing = imageProcessing;
        }

        public void Execute(IProcessingItem item)
        {
            if (item.HasError || item.UserCancelled) return;
            if (!item.QuickScanItem.DetectBlankPages) { return; }

            // Pages are gathered first so that Pages is not changed while it is being enumerated.
            var blankPages = new List<MiraTro.Components.Scanning.IQuickScanPage>();

            foreach (var qsp in item.QuickScanItem.Pages)
            {
                if (CheckForItemCancelation((item))) return;
                if (_imageProcessing.DetectBlankPage(qsp.ImageData))
                {
                    blankPages.Add(qsp);
                }
            }

            foreach (var qsp in blankPages)
            {
                if (CheckForItemCancelation((item))) return;
                item.QuickScanItem.RemovePage(qsp);
                // Raised once for each page, right after it is removed.
                BlankPageRemoved();
            }
        }

        private bool CheckForItemCancelation(IProcessingItem processingItem)
        {
            if (ShouldCancel())
            {
                // Setting this flag makes a later Execute on the same item return at once.
                processingItem.UserCancelled = true;
                return true;
            }
            return false;
        }

    }
}
