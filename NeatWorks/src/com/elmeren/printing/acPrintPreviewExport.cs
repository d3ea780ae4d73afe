/*
 * Shared base for printing, previewing and exporting the current screen's records as reports.
 * Subclasses supply the export type and GenerateOutput. SetupPrintReport sends business-card forms
 * to setupBCMReport and every other form to setupReport. setupReport runs a grid report, trims its
 * pages, then moves in pages from cover, comment and image reports. Every sub-report run that
 * raises ReportException is retried once with an empty printer name. Both builders drive the
 * shared in-progress dialog.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using DataDynamics.ActiveReports;
using com.elmeren.containers;
using com.elmeren.datamodel;
using com.elmeren.documents;
using com.elmeren.gui.controls.printing;
using com.elmeren.gui.forms;
using com.elmeren.gui.popupmessages;
using com.elmeren.printing.reports;
using com.elmeren.state;
using com.elmeren.utilities;

namespace com.elmeren.printing
{
    /// <summary>
    /// Base class for printing, previewing and exporting reports of the current screen.
    /// </summary>
    internal abstract class acPrintPreviewExport
    {
        /// <summary>
        /// Message text and title for reporting that the selected items hold no images.
        /// </summary>
        internal const string NoImagesToExport = "There are no images to export in the items you have selected.";
        internal const string NoImageToExportTitle = "No Images To Export";

        /// <summary>
        /// Passed into ccGridReportGenerator, so each subclass shapes the grid for its own output.
        /// </summary>
        protected abstract ExportType PrintExportType { get; }

        internal abstract void GenerateOutput(IPrintDocument oCurrentScreen, ccPrinterUserSelectionData oUserChoices, FormType eFormType, ccImageCacheManager imageCacheManager);

        /// <summary>
        /// Takes over the progress dialog only when none is running, so a caller's dialog is
        /// neither restarted nor stopped here. For ImagesOnly with no contact image it returns
        /// null; the finally block still closes a dialog it started.
        /// </summary>
        internal static ActiveReport setupBCMReport(ccContactManagerScreen oCurrentScreen, ccPrinterUserSelectionData oUserChoices)
        {
            bool allOrSelected = ccPrintManager.getAllorSelectedLines(oUserChoices);
            ArrayList contacts = oCurrentScreen.getElRecs(allOrSelected);
            ActiveReport report;
            bool dialogAlreadyRunning = ccInProgressDialog.IsInProgressDialogRunning();
            try
            {
                if (!dialogAlreadyRunning)
                {
                    ccInProgressDialog.RunInProgressDialog("Initializing");
                    ccInProgressDialog.StepToProgressValue(5);
                }

                // Contact info with images, images only, or, for any other option, contact info
                // only.
                if (oUserChoices.eBCPrintOptions == enumBCPrintOptions.FullContactsAndImages)
                {
                    report = new ccBCImageContactInfoReport(oUserChoices.bPortrait, contacts);
                }
                else if (oUserChoices.eBCPrintOptions == enumBCPrintOptions.ImagesOnly)
                {
                    if (!IsThereImageInBC(contacts))
                    {
                        return null;
                    }

                    report = new ccBCImagesReport(oUserChoices.bPortrait, contacts);
                }
                else
                {
                    report = new ccBCContactInfoReport(oUserChoices.bPortrait, contacts);
                }

                if (!dialogAlreadyRunning)
                {
                    ccInProgressDialog.SetProgressText("Generating Report");
                    ccInProgressDialog.StepToProgressValue(90);
                }

                // The report is run here, so callers get a generated document.
                report.Run();
            }
            finally
            {
                if (!dialogAlreadyRunning)
                {
                    ccInProgressDialog.StopInProgressDialog();
                    ccInProgressDialog.HideInProgressDialog();
                }
            }

            return report;
        }

        /// <summary>
        /// Returns true at the first item that is an IDocumentWithImage with HasImage. Other items
        /// are skipped, and an empty list gives false.
        /// </summary>
        private static bool IsThereImageInBC(ArrayList olstContacts)
        {
            foreach (object item in olstContacts)
            {
                IDocumentWithImage document = item as IDocumentWithImage;
                if (document != null && document.HasImage)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Always starts the progress dialog and stops it in finally. It is hidden only when an
        /// exception escapes, and the exception is then rethrown.
        /// </summary>
        private ccGridReport setupReport(IPrintDocument oCurrentScreen, ccPrinterUserSelectionData oUserChoices)
        {
            try
            {
                ccInProgressDialog.RunInProgressDialog("Initializing");
                ccInProgressDialog.StepToProgressValue(5);

                ccGridDescriptorManager gridDescriptors = oCurrentScreen.getGridDescriptorManager();
                ccGridDescriptorManager formDescriptors = oCurrentScreen.getFormDescriptorManager();
                ccGridDescriptorManager containerDescriptors = oCurrentScreen.getContainerDescriptorManager();
                acContainer container = oCurrentScreen.getFocusedContainer();
                bool allOrSelected = ccPrintManager.getAllorSelectedLines(oUserChoices);
                ccDataView dataView = oCurrentScreen.getDataView(allOrSelected);
                ArrayList elRecs = oCurrentScreen.getElRecs(allOrSelected);
                // With no records the choice is forced to GridOnly. This changes the caller's
                // oUserChoices and keeps the image steps below from running.
                if (elRecs.Count == 0)
                {
                    oUserChoices.ePrintOptions = enumPrintOptions.GridOnly;
                }

                ccGridReportGenerator generator = new ccGridReportGenerator(oUserChoices, dataView, elRecs, container,
                    containerDescriptors, formDescriptors, gridDescriptors, oCurrentScreen is ccDigitalDocManagerScreen, PrintExportType);
                ccGridReport gridReport = generator.GridReport;
                try
                {
                    // A ReportException leads to one retry with an empty printer name; a second
                    // failure propagates.
                    gridReport.Run();
                }
                catch (ReportException)
                {
                    gridReport.Document.Printer.PrinterName = "";
                    gridReport.Run();
                }

                // When the generator reports three or more items not printed, the first page is
                // dropped.
                if (generator.TotalNotPrinted >= 3)
                {
                    gridReport.Document.Pages.RemoveAt(0);
                }

                if (oUserChoices.ePrintOptions == enumPrintOptions.ImageOnly || oUserChoices.ePrintOptions == enumPrintOptions.NoImageNoGrid)
                {
                    int pageCount = gridReport.Document.Pages.Count;
                    // Removing index 0 pageCount times clears every grid page. For example, 4
                    // pages means 4 removals, which leaves an empty document for cover and image
                    // pages.
                    for (int pageIndex = 0; pageIndex < pageCount; pageIndex++)
                    {
                        gridReport.Document.Pages.RemoveAt(0);
                    }
                }

                // The cover page is inserted after the grid pages are trimmed, so it always ends
                // up first.
                if (oUserChoices.bIncludeCoverPage)
                {
                    ActiveReport coverPage = GetCoverPage(generator);
                    gridReport.Document.Pages.Insert(0, coverPage.Document.Pages[0]);
                }

                if (oUserChoices.bIncludeComments)
                {
                    if (oUserChoices.ePrintOptions == enumPrintOptions.GridOnly || oUserChoices.ePrintOptions == enumPrintOptions.ImageWithGrid)
                    {
                        // A 1-based number for the first comment page. For example, cover plus 3
                        // grid pages gives 5.
                        int startPage = gridReport.Document.Pages.Count + 1;
                        if (oUserChoices.bPrintERComments)
                        {
                            ActiveReport reportComments = GetERComments(oUserChoices, container, startPage);
                            // Comment pages are moved only when the report's DataView table has
                            // rows; the cast expects DataSource to be a DataView.
                            if (reportComments != null && ((DataView)reportComments.DataSource).Table.Rows.Count > 0)
                            {
                                // Each page is appended to the grid report and then removed from
                                // the source. The source is emptied before it is disposed.
                                while (reportComments.Document.Pages.Count > 0)
                                {
                                    gridReport.Document.Pages.Insert(gridReport.Document.Pages.Count, reportComments.Document.Pages[0]);
                                    reportComments.Document.Pages.RemoveAt(0);
                                }

                                reportComments.Dispose();
                            }
                        }

                        // Recomputed so receipt comments are numbered after any expense-report
                        // comment pages just appended.
                        startPage = gridReport.Document.Pages.Count + 1;
                        ActiveReport receiptComments = GetReceiptComments(oUserChoices, elRecs, startPage);
                        if (receiptComments != null && ((DataView)receiptComments.DataSource).Table.Rows.Count > 0)
                        {
                            while (receiptComments.Document.Pages.Count > 0)
                            {
                                gridReport.Document.Pages.Insert(gridReport.Document.Pages.Count, receiptComments.Document.Pages[0]);
                                receiptComments.Document.Pages.RemoveAt(0);
                            }

                            receiptComments.Dispose();
                        }
                    }
                }

                if (oUserChoices.ePrintOptions == enumPrintOptions.ImageWithGrid || oUserChoices.ePrintOptions == enumPrintOptions.ImageOnly)
                {
                    // Unlike the comment pages, this is a count, not a page number; GetImageReport
                    // adds 1 when page numbers are shown.
                    int startPage = gridReport.Document == null ? 0 : gridReport.Document.Pages.Count;

                    // The image total over all records with images is passed to the distributor
                    // together with a running counter.
                    int totalImages = 0;
                    foreach (object item in elRecs)
                    {
                        IDocumentWithImage document = item as IDocumentWithImage;
                        if (document != null)
                        {
                            totalImages += document.DocumentImageManager.ImageCount;
                        }
                    }

                    int imageCounter = 0;
                    ArrayList images = ccImageDistributor.Distribute(elRecs, oUserChoices.ePaperKind, oUserChoices.eImageOptions,
                        startPage, oUserChoices, ref imageCounter, totalImages, 0, false);
                    ccInProgressDialog.StopInProgressDialog();
                    ccInProgressDialog.SetProgressText("Generating Report");
                    if (images != null && images.Count > 0)
                    {
                        ccImageReport1 imageReport = GetImageReport(oUserChoices, startPage, images);
                        while (imageReport.Document.Pages.Count > 0)
                        {
                            gridReport.Document.Pages.Add(imageReport.Document.Pages[0]);
                            imageReport.Document.Pages.RemoveAt(0);
                        }

                        imageReport.Dispose();
                    }
                }

                return gridReport;
            }
            catch (Exception)
            {
                ccInProgressDialog.HideInProgressDialog();
                throw;
            }
            finally
            {
                ccInProgressDialog.StopInProgressDialog();
            }
        }

        private ActiveReport GetReceiptComments(ccPrinterUserSelectionData oUserChoices, ArrayList oElRecList, int iStartPageSubReport)
        {
            ccNR2005SupplimentalReportGenerator generator = new ccNR2005SupplimentalReportGenerator(oUserChoices, oElRecList, iStartPageSubReport);
            ActiveReport report = generator.getSupplimentalReport();
            // The preview subclass forces portrait orientation for comment pages.
            if (this is ccPreview)
            {
                report.PageSettings.Orientation = DataDynamics.ActiveReports.Document.PageOrientation.Portrait;
            }

            try
            {
                report.Run();
            }
            catch (ReportException)
            {
                report.Document.Printer.PrinterName = "";
                report.Run();
            }

            return report;
        }

        private ActiveReport GetERComments(ccPrinterUserSelectionData oUserChoices, acContainer oContainer, int iStartPageSubReport)
        {
            ccNR2005SupplimentalExpenseReportGenerator generator = new ccNR2005SupplimentalExpenseReportGenerator(oUserChoices, oContainer, iStartPageSubReport);
            ActiveReport report = generator.getSupplimentalReport();
            if (this is ccPreview)
            {
                report.PageSettings.Orientation = DataDynamics.ActiveReports.Document.PageOrientation.Portrait;
            }

            try
            {
                report.Run();
            }
            catch (ReportException)
            {
                report.Document.Printer.PrinterName = "";
                report.Run();
            }

            return report;
        }

        /// <summary>
        /// Runs the generator's cover page with the same one-retry printer fallback.
        /// </summary>
        private static ActiveReport GetCoverPage(ccGridReportGenerator oGridReportGenerator)
        {
            ActiveReport coverPage = oGridReportGenerator.CoverPage;
            try
            {
                coverPage.Run();
            }
            catch (ReportException)
            {
                coverPage.Document.Printer.PrinterName = "";
                coverPage.Run();
            }

            return coverPage;
        }

        private static ccImageReport1 GetImageReport(ccPrinterUserSelectionData oUserChoices, int iStartPage, ArrayList olstImages)
        {
            ccImageReport1 imageReport;
            if (oUserChoices.bIncludePageNumbers)
            {
                // Image pages are numbered from iStartPage + 1, or given -1 when page numbers are
                // off.
                imageReport = new ccImageReport1(olstImages, iStartPage + 1, oUserChoices);
            }
            else
            {
                imageReport = new ccImageReport1(olstImages, -1, oUserChoices);
            }

            try
            {
                imageReport.Run();
            }
            catch (ReportException)
            {
                imageReport.Document.Printer.PrinterName = "";
                imageReport.Run();
            }

            return imageReport;
        }

        /// <summary>
        /// The as-casts give null when the screen does not match the expected type for the chosen
        /// path.
        /// </summary>
        protected virtual ActiveReport SetupPrintReport(object oCurrentScreen, ccPrinterUserSelectionData oUserChoices, FormType eFormType)
        {
            ActiveReport report;
            if (eFormType == FormType.BusinessCard)
            {
                report = setupBCMReport(oCurrentScreen as ccContactManagerScreen, oUserChoices);
            }
            else
            {
                report = setupReport(oCurrentScreen as IPrintDocument, oUserChoices);
            }

            return report;
        }

        /// <summary>
        /// Asks where to write an export. Returns an empty string when the user cancels.
        /// </summary>
        protected static string GetExportFileName(string sFilter, string sDefaultExtension)
        {
            // The first filter is preselected, the default extension is appended when missing, and
            // overwriting asks for confirmation. The dialog is owned by the active form.
            using (SaveFileDialog oDialog = new SaveFileDialog())
            {
                oDialog.Filter = sFilter;
                oDialog.FilterIndex = 1;
                oDialog.DefaultExt = sDefaultExtension;
                oDialog.AddExtension = true;
                oDialog.OverwritePrompt = true;
                return oDialog.ShowDialog(ccObjectManager.getActiveForm()) == DialogResult.OK ? oDialog.FileName : "";
            }
        }

        protected acPrintPreviewExport()
        {
        }
    }
}
