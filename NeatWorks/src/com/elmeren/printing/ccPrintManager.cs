/*
 * Runs print and export requests started from the active manager screen. First it commits pending
 * grid edits. Then it picks a choice dialog by form type and export type and shows it modally in a
 * loop until the user presses Cancel or Continue. Any other button produces a preview and reopens
 * the dialog. One image cache is shared by every pass of the loop and is erased whenever the
 * choices change. GetPrintPreviewExport maps the ExportType to the exporter object that generates
 * the output.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Xsl;

using com.elmeren.gui.controls.printing;
using com.elmeren.gui.forms;
using com.elmeren.gui.popupmessages;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;


namespace com.elmeren.printing
{
	internal class ccPrintManager
	{
		/// <summary>
		/// Records the export type passed to the latest ImportExportPrintInitiator call.
		/// </summary>
		protected ExportType _printExportType;
		
		/// <summary>
		/// Returns true when only current or selected lines should be used and false for all lines
		/// or the entire ER. It also turns ER comments on for the whole-ER cases and off for the
		/// line cases. Any other enum value returns false and leaves the comments flag unchanged.
		/// </summary>
		public static bool getAllorSelectedLines(ccPrinterUserSelectionData oUserChoices)
		{
			bool bReturn = false;
			switch (oUserChoices.eWhichLineItems)
			{
				case enumWhichLineItems.AllLineItems:
				case enumWhichLineItems.EntireER:
					bReturn = false;
					oUserChoices.bPrintERComments = true;
					break;
				case enumWhichLineItems.CurrentLineItem:
				case enumWhichLineItems.SelectedLineItem:
					bReturn = true;
					oUserChoices.bPrintERComments = false;
					break;
			}
			return bReturn;

		}

		/// <summary>
		/// Business cards get ccBCPrinterChoiceForm, except for CSVExport. That case, and every
		/// other form type, gets ccPrinterChoiceForm.
		/// </summary>
		internal IPrinterForm GetUserChoiceDialog(FormType eFormType, ExportType ePrintExportType)
		{
			IPrinterForm oPrinterForm;
			if (eFormType==FormType.PaperMacheManager)  
				oPrinterForm = new ccPrinterChoiceForm(eFormType, ePrintExportType);
			else if (eFormType==FormType.BusinessCard)
			{
				if (ePrintExportType!=ExportType.CSVExport)
					oPrinterForm = new ccBCPrinterChoiceForm(ePrintExportType);
				else
					oPrinterForm = new ccPrinterChoiceForm(eFormType, ePrintExportType);
			}
				
			else
				oPrinterForm = new ccPrinterChoiceForm(eFormType, ePrintExportType);
			return oPrinterForm;
		}
		internal void ImportExportPrintInitiator(ExportType ePrintExportType)
		{
			// Defaults the dialog's focus to containers.
			ImportExportPrintInitiator(ePrintExportType, ExportSelectionType.Containers);
		}
		internal void ImportExportPrintInitiator(ExportType printExportType, ExportSelectionType exportSelectionType)
		{
			// The document and container grid view editors must be closed so the appropriate export check boxes are updated. Otherwise, the editor values
			// are updated when the closure event happens - after the export check boxes are already updated. Thus, export checkboxes may not reflect the correct values.
			((IManagerScreen)ccObjectManager.getActiveForm()).GridManager.ContainerGridView.forceCellSet();
			((IManagerScreen)ccObjectManager.getActiveForm()).GridManager.DocumentGridView.forceCellSet();

			object oCurrentScreen = ccObjectManager.getActivePrintForm();
			
			FormType currentFormType = ccObjectManager.getActiveFormType();

			_printExportType = printExportType;// type

			IPrinterForm oPrinterForm = GetUserChoiceDialog(currentFormType, printExportType);


			// Set the form's focus on either containers or documents - if the form supports it.
			oPrinterForm.SelectionType = exportSelectionType;
            
            // Stays null before the first dialog, so the first comparison is against freshly
            // constructed default choices.
            ccPrinterUserSelectionData oPrinterPreviousUserSelectionData = null;

			#region Image Caching
			// The cache lives across preview passes so images can be reused, and it is disposed
			// once the loop breaks.
			using (ccImageCacheManager oImageCacheManager = new ccImageCacheManager())
            {
			#endregion

				while (true)
				{
					ccPrinterUserSelectionData oPrinterUserSelectionData = new ccPrinterUserSelectionData();
					if (oPrinterPreviousUserSelectionData != null)
					{
						// Keeps a copy of the last choices so they can be compared with what the
						// dialog returns.
						oPrinterPreviousUserSelectionData.CopyTo(oPrinterUserSelectionData);
					}
                #region Image Caching
					oPrinterForm.ShowModal(oCurrentScreen as Form);
					oPrinterPreviousUserSelectionData = oPrinterForm.GetUserChoices();
					// For example, changing from all lines to the selected line makes the copies
					// differ, so cached images built for the old choices are dropped.
					if (!oPrinterPreviousUserSelectionData.Equals(oPrinterUserSelectionData))
					{
						oImageCacheManager.Erase();
					}
                  
                #endregion

                
					// Cancel the print function
					if (oPrinterPreviousUserSelectionData.eWhichButton == enumWhichButton.CancelButton)
					{
						// Completes and closes the progress dialog before leaving the loop.
						ccInProgressDialog.StepToProgressValue(100);
						ccInProgressDialog.HideInProgressDialog();
						ccInProgressDialog.StopInProgressDialog();
						oPrinterForm.Dispose();
						break;
					}

                #region Image Caching
					// Here is the main call - we send it out
					if (oPrinterPreviousUserSelectionData.eWhichButton == enumWhichButton.ContinueButton)
                #endregion
					{
						ccInProgressDialog.RunInProgressDialog("Initializing");
						acPrintPreviewExport oPrintPreviewExport = GetPrintPreviewExport(oCurrentScreen, printExportType, oPrinterPreviousUserSelectionData); 
						// The progress dialog reaches 100 before generation starts, and it is only
						// hidden here, not stopped.
						ccInProgressDialog.StepToProgressValue(100);
						oPrintPreviewExport.GenerateOutput(oCurrentScreen as IPrintDocument, oPrinterPreviousUserSelectionData, currentFormType, oImageCacheManager);
						ccInProgressDialog.HideInProgressDialog();
						oPrinterForm.Dispose();

						break;
					}
					else
					{
						// Preview the output
						ccPreview oPreview = new ccPreview();
						// Get the output type for the actual type.
						acPrintPreviewExport oActualOutputType = GetPrintPreviewExport(oCurrentScreen, printExportType, oPrinterPreviousUserSelectionData); 
						// The preview is given the exporter chosen for the real export type.
						oPreview.ActualOutputType = oActualOutputType;
						oPreview.GenerateOutput(oCurrentScreen as IPrintDocument, oPrinterPreviousUserSelectionData, currentFormType, oImageCacheManager);
					}
                #region Image Caching
				}
			}
                #endregion
		}

		
		/// <summary>
		/// PDF is the fallback for any unlisted type. Print and PrintImages share ccPrint.
		/// </summary>
		private acPrintPreviewExport GetPrintPreviewExport(object oCurrentScreen, ExportType ePrintExportType, ccPrinterUserSelectionData oUserChoices)
		{
			acPrintPreviewExport oReport;
			switch (ePrintExportType)
			{
				case ExportType.PDFReport:
					oReport = new ccPDFEXport();
					break;

				case ExportType.HTMLReport:
					oReport = new ccHTMLExport();
					break;
				case ExportType.RTFReport:
					oReport = new ccRtfExport();
					break;
				case ExportType.CSVExport:
					ArrayList oActiveRecords  = null;
					ccGridDescriptorManager oGridDescriptorManager = null;
					// If the screen is not an IPrintDocument, the CSV exporter is built with null
					// records and a null grid descriptor manager.
					if (oCurrentScreen is IPrintDocument)
					{
						// The user's line choice decides which records are fetched, and the
						// ER-comments flag in oUserChoices is set as a side effect.
						oActiveRecords = ((IPrintDocument)oCurrentScreen).getElRecs(getAllorSelectedLines(oUserChoices));
						oGridDescriptorManager = ((IPrintDocument)oCurrentScreen).getGridDescriptorManager();
					}
						oReport = new ccCSVExport(oGridDescriptorManager, oActiveRecords);
					break;
				case ExportType.Print:
				case ExportType.PrintImages:
					oReport = new ccPrint();
					break;
				case ExportType.PrintPrev:
					oReport = new ccPreview();
					break;
				default:
					oReport = new ccPDFEXport();
					break;
			}
			return oReport;

		}
	}
}
