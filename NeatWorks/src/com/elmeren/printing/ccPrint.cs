/*
 * Prints the report through a ccPrintDocument, which also receives the names of the cached images.
 * The report's printer and the user's paper kind are set on the document before the print dialog
 * opens, so the dialog starts from them. Printing happens only when the user confirms, and both
 * the document and the dialog are disposed afterwards.
 */
using System.Collections;
using System.Drawing.Printing;
using System.Windows.Forms;
using DataDynamics.ActiveReports;
using com.elmeren.gui.controls.printing;
using com.elmeren.gui.forms;
using com.elmeren.state;
using com.elmeren.utilities;

namespace com.elmeren.printing
{
	/// <summary>
	/// Prints the report, followed by any images in the image cache, on the printer the user picks.
	/// </summary>
	internal class ccPrint : acPrintPreviewExport
	{
		protected override ExportType PrintExportType
		{
			get { return ExportType.Print; }
		}

		internal override void GenerateOutput(IPrintDocument oCurrentScreen, ccPrinterUserSelectionData oUserChoices, FormType eFormType, ccImageCacheManager imageCacheManager)
		{
			ActiveReport oReport = SetupPrintReport(oCurrentScreen, oUserChoices, eFormType);
			if (oReport == null)
			{
				MessageBox.Show(NoImagesToExport, NoImageToExportTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			ArrayList olstImageNames = new ArrayList();
			// Copies the cache manager's entries by index into the ArrayList that the print
			// document's constructor takes.
			for (int i = 0; i < imageCacheManager.Count; i++)
			{
				olstImageNames.Add(imageCacheManager[i]);
			}

			using (ccPrintDocument oPrintDocument = new ccPrintDocument(olstImageNames))
			using (PrintDialog oPrintDialog = new PrintDialog())
			{
				oPrintDocument.oGridReport = oReport;
				// The label "Receipt" gives the job name "Receipts"; an empty label gives
				// "Report".
				oPrintDocument.DocumentName = oUserChoices.sDocumentLabel.Length > 0 ? oUserChoices.sDocumentLabel + "s" : "Report";
				// An empty printer name on the report leaves the document on the default printer.
				if (oReport.Document.Printer.PrinterName.Length > 0)
				{
					oPrintDocument.PrinterSettings.PrinterName = oReport.Document.Printer.PrinterName;
				}
				// StandardPrintController prints without the status dialog that a PrintDocument
				// shows by default.
				oPrintDocument.PrintController = new StandardPrintController();
				// When the printer offers no paper of the chosen kind, nothing matches and the
				// printer's default paper size stays.
				foreach (PaperSize oPaperSize in oPrintDocument.PrinterSettings.PaperSizes)
				{
					if (oPaperSize.Kind == oUserChoices.ePaperKind)
					{
						oPrintDocument.DefaultPageSettings.PaperSize = oPaperSize;
						break;
					}
				}

				oPrintDialog.Document = oPrintDocument;
				oPrintDialog.UseEXDialog = true;
				if (oPrintDialog.ShowDialog(ccObjectManager.getActiveForm()) == DialogResult.OK)
				{
					oPrintDocument.Print();
				}
			}
		}
	}
}
