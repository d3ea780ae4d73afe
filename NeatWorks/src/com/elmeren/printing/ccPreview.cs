using System.Windows.Forms;
using DataDynamics.ActiveReports;
using com.elmeren.gui.controls.printing;
using com.elmeren.gui.forms;
using com.elmeren.utilities;

namespace com.elmeren.printing
{
	/// <summary>
	/// Shows the report on screen. With an actual output type (the print/export dialog's preview)
	/// the page preview offers that output; without one (plain print preview) the report viewer
	/// offers printing.
	/// </summary>
	internal class ccPreview : acPrintPreviewExport
	{
		private acPrintPreviewExport oActualOutputType;

		/// <summary>
		/// The output the previewed report goes to when the user prints or exports from the preview.
		/// </summary>
		public acPrintPreviewExport ActualOutputType
		{
			get { return this.oActualOutputType; }
			set { this.oActualOutputType = value; }
		}

		protected override ExportType PrintExportType
		{
			get { return ExportType.PrintPrev; }
		}

		internal override void GenerateOutput(IPrintDocument oCurrentScreen, ccPrinterUserSelectionData oUserChoices, FormType eFormType, ccImageCacheManager imageCacheManager)
		{
			ActiveReport oReport = SetupPrintReport(oCurrentScreen, oUserChoices, eFormType);
			if (oReport == null)
			{
				MessageBox.Show(NoImagesToExport, NoImageToExportTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			if (this.oActualOutputType == null)
			{
				using (ccPrintExportPreviewForm oForm = new ccPrintExportPreviewForm())
				{
					oForm.setReport(oReport);
					oForm.ShowDialog();
				}
			}
			else
			{
				using (ccPreviewForm oForm = new ccPreviewForm(imageCacheManager, oReport, this.oActualOutputType, oCurrentScreen, oUserChoices, eFormType))
				{
					oForm.ShowDialog();
				}
			}
		}
	}
}
