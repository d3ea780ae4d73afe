/*
 * Exports the report as HTML. The shared base builds the report from the current screen and the
 * user's choices, and a null report is shown to the user as nothing to export. Otherwise the file
 * is written only when the save dialog returned a name.
 */
using System.Windows.Forms;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Export.Html;
using com.elmeren.gui.controls.printing;
using com.elmeren.utilities;

namespace com.elmeren.printing
{
	/// <summary>
	/// Writes the report to an HTML file the user names.
	/// </summary>
	internal class ccHTMLExport : acPrintPreviewExport
	{
		protected override ExportType PrintExportType
		{
			get { return ExportType.HTMLReport; }
		}

		internal override void GenerateOutput(IPrintDocument oCurrentScreen, ccPrinterUserSelectionData oUserChoices, FormType eFormType, ccImageCacheManager imageCacheManager)
		{
			ActiveReport oReport = SetupPrintReport(oCurrentScreen, oUserChoices, eFormType);
			if (oReport == null)
			{
				MessageBox.Show(NoImagesToExport, NoImageToExportTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			string sFileName = GetExportFileName("Web Document files (*.html)|*.html|All files (*.*)|*.*", "html");
			// An empty name means the dialog was cancelled, so nothing is written.
			if (sFileName.Length > 0)
			{
				HtmlExport oExport = new HtmlExport();
				// With the label "Receipt" the page title is the product name followed by
				// "Receipts".
				oExport.Title = Application.ProductName + " " + oUserChoices.sDocumentLabel + "s";
				oExport.Export(oReport.Document, sFileName);
			}
		}
	}
}
