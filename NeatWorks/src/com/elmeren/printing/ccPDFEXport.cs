/*
 * Exports the report as PDF in the same way as the other exports: build the report, tell the user
 * when there is nothing to export, ask for a .pdf file name, and write the file only when a name
 * was given.
 */
using System.Windows.Forms;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Export.Pdf;
using com.elmeren.gui.controls.printing;
using com.elmeren.utilities;

namespace com.elmeren.printing
{
	/// <summary>
	/// Writes the report to a PDF file the user names.
	/// </summary>
	internal class ccPDFEXport : acPrintPreviewExport
	{
		protected override ExportType PrintExportType
		{
			get { return ExportType.PDFReport; }
		}

		internal override void GenerateOutput(IPrintDocument oCurrentScreen, ccPrinterUserSelectionData oUserChoices, FormType eFormType, ccImageCacheManager imageCacheManager)
		{
			ActiveReport oReport = SetupPrintReport(oCurrentScreen, oUserChoices, eFormType);
			if (oReport == null)
			{
				MessageBox.Show(NoImagesToExport, NoImageToExportTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			string sFileName = GetExportFileName("Adobe PDF files (*.pdf)|*.pdf|All files (*.*)|*.*", "pdf");
			// An empty name means the dialog was cancelled, so nothing is written.
			if (sFileName.Length > 0)
			{
				new PdfExport().Export(oReport.Document, sFileName);
			}
		}
	}
}
