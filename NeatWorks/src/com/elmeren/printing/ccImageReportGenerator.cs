/*
 * Supplies an ActiveReports image report with data page by page. The constructor flattens the
 * receipts into entries and registers this object with the report: one entry per image, or one
 * entry with zero images for a receipt that has none. Each FetchData call clears every display
 * slot and fills them from the next entries until the page is full or the entries run out; the
 * call after the last entry ends the report. iElRecImageCounter and iImageLineItemCounter carry
 * the next entry and the next slot from one call to the next.
 */
using System;
using System.Collections;
using DataDynamics.ActiveReports;
using com.elmeren.printing.reports;

namespace com.elmeren.printing
{
    internal class ccImageReportGenerator
    {
        /// <summary>
        /// Set once the last entry is used; the next fetch reports EOF.
        /// </summary>
        private bool bAllDone;
        private int iElRecImageCounter;
        private int iImageLineItemCounter;
        /// <summary>
        /// One page holds as many entries as the report has display slots.
        /// </summary>
        private readonly int iNumberofImagesPerPage;
        private int iPageCounter;
        private readonly int iStartPageNumber;
        private readonly ArrayList oElRecImageList = new ArrayList();
        private readonly ArrayList oElRecList;
        private readonly ArrayList oImageLineItemDisplayList;
        private readonly inImageReport oImageReport;
        private readonly TextBox oPageNumberTextBox;
        private readonly com.elmeren.gui.controls.printing.ccPrinterUserSelectionData oUserChoices;

        public ccImageReportGenerator(com.elmeren.gui.controls.printing.ccPrinterUserSelectionData oUserChoices, ArrayList oElRecList, inImageReport oImageReport, int iStartPageNumber)
        {
            this.oUserChoices = oUserChoices;
            this.oElRecList = oElRecList;
            this.oImageReport = oImageReport;
            //	Data structures to display receipt images & other line items. 
            oImageLineItemDisplayList = oImageReport.getImageLineItemDisplayList();
            //	Report Fetch data event handler. 
            this.oImageReport.setFetchDataEventHandler(this);
            iNumberofImagesPerPage = oImageLineItemDisplayList.Count;
            this.iStartPageNumber = iStartPageNumber;
            iPageCounter = this.iStartPageNumber;
            oPageNumberTextBox = oImageReport.getPageTextBox();
            //	Initialize the list of receipt img objects and set their value.
            setupElRecImageList();
            //	Set visibility of text portion of the image line item display.
            setImageTextInfoVisibility();
        }

        /// <summary>
        /// Gives callers the fetch handler as a delegate for attaching it to a report's FetchData
        /// event.
        /// </summary>
        public ActiveReport.FetchEventHandler getDelegate()
        {
            return PictureReport_FetchData;
        }

        private void setImageTextInfoVisibility()
        {
            // setElRec always fills the text; when the user wants images alone, the text boxes are
            // hidden once here instead.
            if (oUserChoices.bTextWithImage)
            {
                return;
            }

            for (int i = oImageLineItemDisplayList.Count, n = 0; n < i; n++)
            {
                var oImageLineItemDisplay = (ccImageLineItemDisplay) oImageLineItemDisplayList[n];
                oImageLineItemDisplay.setTextInformationInvisible();
            }
        }

        private void setupElRecImageList()
        {
            
            {
                for (int n = 0; n < oElRecList.Count; n++)
                {
                    var oElRec = (com.elmeren.documents.ccElRec) oElRecList[n];
                    int iNumberOfImages;

                    // A receipt without images still gets one entry, with iTotalImages 0, so it
                    // can print as a placeholder; receipts with 2, 0 and 3 images give 6 entries.
                    if (oElRec.DocumentImageManager.HasImages)
                    {
                        iNumberOfImages = oElRec.DocumentImageManager.ImageCount;
                    }
                    else
                    {
                        iNumberOfImages = 1;
                    }

                    for (int i = 0; i < iNumberOfImages; i++)
                    {
                        // iLineNumber is the receipt's 1-based position in oElRecList, shared by
                        // all its images.
                        var elRecImage = new ccElRecImage {iLineNumber = n + 1, iImageIndex = i, iTotalImages = oElRec.DocumentImageManager.ImageCount, oElRec = oElRec};
                        oElRecImageList.Add(elRecImage);
                    }
                }
            }
        }

        private void PictureReport_FetchData(object sender, ActiveReport.FetchEventArgs eArgs)
        {
            // Slots are cleared on every call, so a final page that fills fewer slots shows the
            // rest empty.
            eArgs.EOF = false;
            for (int i = 0; i < oImageLineItemDisplayList.Count; i++)
            {
                var oImageLineItemDisplay = (ccImageLineItemDisplay) oImageLineItemDisplayList[i];
                oImageLineItemDisplay.clearData();
            }

            if (bAllDone)
            {
                eArgs.EOF = true;
                return;
            }

            // Page numbers count up from iStartPageNumber, one per call that fills data.
            oPageNumberTextBox.Text = "Page " + (iPageCounter++);

            do
            {
                ccElRecImage oElRecImage = (ccElRecImage) oElRecImageList[iElRecImageCounter++];

                if (oElRecImage.iTotalImages > 0 || oUserChoices.bPrintStandInForEmptyValues)
                {
                    var oImageLineItemDisplay = (ccImageLineItemDisplay) oImageLineItemDisplayList[iImageLineItemCounter];
                    oImageLineItemDisplay.setElRec(oElRecImage.oElRec, oElRecImage.iImageIndex, oElRecImage.iLineNumber,
                                                   oElRecImage.iTotalImages);
                    iImageLineItemCounter++;
                }

                // Returning here leaves the slot counter unreset, which no longer matters because
                // the next call ends the report. With 4 slots and 6 entries: call one fills 4,
                // call two fills 2 and sets bAllDone, call three returns EOF.
                if (iElRecImageCounter == oElRecImageList.Count)
                {
                    bAllDone = true;
                    return;
                }
            } while (iImageLineItemCounter != iNumberofImagesPerPage); //	Break if page is filled. 

            // The page is full, so the next page starts at slot 0.
            iImageLineItemCounter = 0;
        }

        #region Nested type: ccElRecImage

        /// <summary>
        /// One printable entry: the receipt, its 1-based number, the image index within it and its
        /// image count.
        /// </summary>
        private class ccElRecImage
        {
            public int iImageIndex;
            public int iLineNumber;
            public int iTotalImages;
            public com.elmeren.documents.ccElRec oElRec;
        }

        #endregion
    }
}
