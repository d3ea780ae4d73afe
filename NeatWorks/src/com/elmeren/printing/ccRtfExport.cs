/*
 * Exports the report as Rich Text in the same way as the other exports: build the report, tell the
 * user when there is nothing to export, ask for an .rtf file name, and write the file only when a
 * name was given.
 */
using System.Windows.Forms;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Export.Rtf;
using com.elmeren.gui.controls.printing;
using com.elmeren.utilities;

namespace com.elmeren.printing
{
	/// <summary>
	/// Writes the report to a Rich Text file the user names.
	/// </summary>
	internal class ccRtfExport : acPrintPreviewExport
	{
		protected override ExportType PrintExportType
		{
			get { return ExportType.RTFReport; }
		}

		internal override void GenerateOutput(IPrintDocument oCurrentScreen, ccPrinterUserSelectionData oUserChoices, FormType eFormType, ccImageCacheManager imageCacheManager)
		{
			ActiveReport oReport = SetupPrintReport(oCurrentScreen, oUserChoices, eFormType);
			if (oReport == null)
			{
				MessageBox.Show(NoImagesToExport, NoImageToExportTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			string sFileName = GetExportFileName("Rich Text files (*.rtf)|*.rtf|All files (*.*)|*.*", "rtf");
			// An empty name means the dialog was cancelled, so nothing is written.
			if (sFileName.Length > 0)
			{
				new RtfExport().Export(oReport.Document, sFileName);
			}
		}
	}
}
