/*
 * Runs the export and archive commands for documents selected on the active organizer screen. The
 * outputs are the native file (archive or export), PDF through a quick-scan hand-off, QIF, IIF,
 * OFX, XLS, CSV and TXF. Most public entry points are menu click handlers that pass a
 * GridSelectionSource to a private worker. That worker takes the active IManagerScreen (saving it
 * first in most paths), collects its selected documents, lets the user drop previously exported
 * ones, shows a setup dialog and builds the output. QIF, IIF and OFX share one pipeline: a named
 * mapping group maps the documents, a converter fills a StringBuilder and returns the rejected
 * mappings, and GenerateExportFile saves the text and records history only for accepted documents.
 * The static ccInProgressDialog is shared by every step, so workers hide it before modal dialogs
 * and stop it in finally blocks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using PeltaBex.SynoNix.SDK.Interop;
using MiraTro.Components.IO;
using MiraTro.Components.Logging;
using com.elmeren.database;
using com.elmeren.database.sql;
using com.elmeren.database.utilities;
using com.elmeren.datamodel;
using com.elmeren.documents;
using com.elmeren.gui.forms;
using com.elmeren.gui.forms.quickbooks;
using com.elmeren.gui.forms.tips;
using com.elmeren.gui.popupmessages;
using com.elmeren.gui.popupmessages.export;
using com.elmeren.gui.utilities;
using com.elmeren.io;
using com.elmeren.state;
using com.elmeren.user;
using com.elmeren.utilities.exceptions;
using com.elmeren.utilities.interfaces;
using MiraTro.Components.Export;
using MiraTro.Components.Scanning;
using ElmeRen.Inbox.Data;

namespace com.elmeren.utilities.export
{
	/// <summary>
	/// Nearly everything is static. Only csvExport, its helpers and sanitizeOFXValue are instance
	/// members, because the CSV helpers share the column list held in _oAvailableDescriptorsList.
	/// </summary>
	internal class ccExportManager
	{

		#region Constants

		/// <summary>
		/// Passed to ccErrorLogger.logError as the class tag for every logged failure in this
		/// class.
		/// </summary>
		private const string sCLASS_NAME = "ccExportManager";

		/// <summary>
		/// The three extensions below serve three purposes: the save-dialog filter, the uppercased
		/// progress text (for example "Converting To QIF"), and the extension appended when the
		/// user types a file name without one.
		/// </summary>
		private const string sQUICKEN_EXTENSION = "qif";
		private const string sQUICKBOOKS_EXTENSION = "iif";
		private const string sMONEY_EXTENSION = "ofx";

		#endregion

		#region Member Variables

		/// <summary>
		/// Descriptor IDs that extractDiscriptors leaves out of CSV columns. The field is static so
		/// that the instance list below can be seeded from it during field initialisation.
		/// </summary>
		private static readonly int[] _aiDescriptorID = new int[]{91,10,29}; 
		/// <summary>
		/// Holds boxed ints. extractDiscriptors looks these up with a value cast to int, and a
		/// boxed int only equals another boxed int, so the elements must stay of type int.
		/// </summary>
		private readonly ArrayList _oAvoidDescriptorIDList = new ArrayList(_aiDescriptorID);

		/// <summary>
		/// csvExport fills this at its start; createHeader and createRows then read it. It must
		/// therefore be set before either helper runs, and it stays as the last export left it.
		/// </summary>
		private ArrayList _oAvailableDescriptorsList;

		#endregion

		#region NRFile Archive/Export

		/// <summary>
		/// Archives the selected documents to the native format with a success message. It returns
		/// the written path, or an empty string when the save, selection check or file dialog stops
		/// the operation.
		/// </summary>
		public static string ArchiveToNRFile()
		{
			// Needed because User may select records and activate window in 1 step then archive
			ccFormTipForm oTipForm = new ccFormTipForm("ARCHIVING");
			oTipForm.showTheDialogIfNeeded(ccObjectManager.getMDI());

			enumObjectTypes eGridType = GetExportFormType();

			string filePath = SaveDocumentsToNRFile(NativeFileOperation.Archive, false, eGridType, true);

			return filePath;
		}

		/// <summary>
		/// Exports a permanent native file (ExportDocuments receives true as its third argument)
		/// and reports success to the user.
		/// </summary>
		public static string ExportToNRFile()
		{
			enumObjectTypes eGridType = GetExportFormType();
			string filePath = SaveDocumentsToNRFile(NativeFileOperation.Export, false, eGridType, true);

			return filePath;
		}

		/// <summary>
		/// Exports for mail attachment. Because isTempFile is true, ExportDocuments receives false
		/// as its third argument, and no success box is shown; the caller only gets the path.
		/// </summary>
		public static string ExportToNRFileForEmail()
		{
			enumObjectTypes eGridType = GetExportFormType();
			string filePath = SaveDocumentsToNRFile(NativeFileOperation.Export, true, eGridType, false);

			return filePath;
		}

		/// <summary>
		/// Special case for top-level forms - Make sure we always pass iERContainer form to get a good grid.
		/// </summary>
		/// <returns></returns>
		private static enumObjectTypes GetExportFormType()
		{
			// Example: an ERContainer form yields ExpenseReport; every other form type is returned
			// unchanged and used to look up the grid.
			enumObjectTypes eGridType = ccObjectManager.getActiveFormObjectType();
			if (eGridType == enumObjectTypes.ERContainer) 
			{
				// Make sure we always pass iERContainer form to get a good grid.
				eGridType = enumObjectTypes.ExpenseReport;
			}
			return eGridType;
		}

		/// <summary>
		/// Shared worker for the three native-file entry points. The order is: save the active
		/// screen, check the grid and its selection, archive or export, refresh the screen, then
		/// optionally report success. Returns that stop early inside the try skip both the refresh
		/// and the messages.
		/// </summary>
		private static string SaveDocumentsToNRFile(NativeFileOperation operation, bool isTempFile, enumObjectTypes eGridType, bool displaySuccessMessage)
		{
			string filePath = "";

			try
			{
				// A direct cast, so a non-manager active form throws InvalidCastException. The
				// catch below turns that into a logged error and the failure message box.
				IManagerScreen oManagerScreen = (IManagerScreen)ccObjectManager.getActiveForm();

				// When the screen refuses to save, the method returns before any file work,
				// refresh or message.
				if (!oManagerScreen.Save())
					return "";

				ccGridView oGrid = ccGridManager.getGridView(eGridType);

				if (oGrid == null)
				{
					MessageBox.Show(ccObjectManager.getMDI(), "Please select a grid to continue.");
					return "";
				}

				// Both checks are needed: an empty grid, or a populated grid with nothing
				// selected, each stops the operation with the same prompt.
				if (oGrid.DataView.Count <= 0 || oGrid.GetSelectedDocumentIDs().Count <= 0)
				{
					MessageBox.Show(ccObjectManager.getMDI(), "There are no selected items.  Please select one or more items to continue.", "No Selected Items");
					return "";
				}

				switch (operation)
				{
					case NativeFileOperation.Archive:
						filePath = NativeFileFormatManager.ArchiveDocuments(oGrid.getObjectType(), oGrid.GetSelectedDocumentIDs());
						break;
					case NativeFileOperation.Export:
						// The file is kept unless it is a mail temporary, which is why the flag is
						// inverted here.
						filePath = NativeFileFormatManager.ExportDocuments(oGrid.getObjectType(), oGrid.GetSelectedDocumentIDs(), !isTempFile);
						break;
					default:
						throw new ArgumentOutOfRangeException("operation", operation, "Unhandled operation type"); 
				}

				if (filePath == "")
				{
					// The user cancelled the file save dialog.  
					return "";
				}
			}
			catch (Exception scException)
			{
				// After a failure the success message is suppressed, but control still falls
				// through to the refresh. The method then returns filePath as it stood when the
				// exception was thrown.
				ccErrorLogger.logError(sCLASS_NAME, "SaveDocumentsToNRFile(bool isArchive, bool isTempFile, enumObjectTypes eGridType, bool displaySuccessMessage)", scException, scException.Message, false, true);
				DisplayNRFileOperationErrorMessage(operation);
				displaySuccessMessage = false;
			}

			// The refresh runs after both a success and a caught failure, so the grid reflects
			// whatever the operation changed.
			RefreshTheCurrentScreen(operation);

			if (displaySuccessMessage)
			{
				DisplayNRFileOperationSuccessMessage(operation);
			}

			return filePath;
		}

		/// <summary>
		/// Refreshes the screen after doing an archive or export.
		/// </summary>
		private static void RefreshTheCurrentScreen(NativeFileOperation operation)
		{
			// The as-cast makes a non-manager active form a silent no-op, unlike the hard cast in
			// SaveDocumentsToNRFile.
			IManagerScreen oManagerScreen = ccObjectManager.getActiveForm() as IManagerScreen;
			if (oManagerScreen == null)
				return;
			try
			{
				// The finally block below stops this dialog on every exit path.
				ccInProgressDialog.RunInProgressDialog("Refreshing the screen");

				// When rows remain, the focused row is reselected and the image viewer list is
				// rebuilt. When none remain, the whole screen is cleared.
				if (oManagerScreen.GridManager.ContainerGridView.VisibleRowCount > 0) 
				{
					if (operation == NativeFileOperation.Archive)
					{
						// Line numbers are rebuilt only after an archive; an export takes the
						// remaining steps without this call.
						oManagerScreen.GridManager.ContainerGridView.createLineNumberCallBack();        
					}
					oManagerScreen.GridManager.ContainerGridView.selectRowByID(oManagerScreen.GridManager.ContainerGridView.FocusedRowId, true);
					oManagerScreen.GridManager.ContainerGridView.refocusCurrentRow();
					
					ccObjectManager.getActiveImageViewer().ResetImageList();
				}
				else 
				{
					oManagerScreen.ClearAllNow();
				}
			}
			catch (Exception scException)
			{
				// The progress dialog is stopped before the modal warning so the warning is not
				// covered. The finally block then stops it a second time.
				ccInProgressDialog.StopInProgressDialog();
				ccErrorLogger.logError(sCLASS_NAME, "RefreshTheCurrentScreen(bool isArchive, bool isTempFile, enumObjectTypes eGridType, bool displaySuccessMessage)", scException, scException.Message, false, true);
				DisplayNRFilePostOperationErrorMessage(operation);
				// Clearing the screen here matches the warning text, which tells the user that all
				// data will be removed from the screen.
				oManagerScreen.ClearAllNow();
			}
			finally
			{
				ccInProgressDialog.StopInProgressDialog();
			}
		}

		/// <summary>
		/// Every NativeFileOperation value needs a case here, in the two message methods below and
		/// in SaveDocumentsToNRFile. Otherwise this throw, which runs inside that method's catch
		/// block, propagates to the caller.
		/// </summary>
		private static void DisplayNRFileOperationErrorMessage(NativeFileOperation operation)
		{
			string message;
			string caption;

			switch (operation)
			{
				case NativeFileOperation.Archive:
					// Only the archive text promises that no data changed; the export text makes
					// no such claim.
					message = "There was an error archiving your data.  No changes have been made to your data.  Please try again.  If the problem persists, please contact technical support for assistance.";
					caption = "Archive Failed";
					break;
				case NativeFileOperation.Export:
					message = "There was an error exporting your data.  Please try again.  If the problem persists, please contact technical support for assistance.";
					caption = "Export Failed";
					break;
				default:
					throw new ArgumentOutOfRangeException("operation", operation, "Unhandled operation type"); 
			}

			MessageBox.Show(ccObjectManager.getMDI(),
							message,
							caption,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
		}

		/// <summary>
		/// Shown when the operation itself succeeded but the screen refresh failed. Both cases use
		/// the same caption and a warning icon.
		/// </summary>
		private static void DisplayNRFilePostOperationErrorMessage(NativeFileOperation operation)
		{
			string message;
			string caption;

			switch (operation)
			{
				case NativeFileOperation.Archive:
					message = "Your archive was successful, but there was an error refreshing the screen after the archive was completed.  All data will be removed from the screen.";
					caption = "Screen Refresh Failed";
					break;
				case NativeFileOperation.Export:
					message = "Your export was successful, but there was an error refreshing the screen after the export was completed.  All data will be removed from the screen.";
					caption = "Screen Refresh Failed";
					break;
				default:
					throw new ArgumentOutOfRangeException("operation", operation, "Unhandled operation type");
			}

			MessageBox.Show(ccObjectManager.getMDI(),
							message,
							caption,
							MessageBoxButtons.OK,
							MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Also reused by GenerateTXFExport, which passes Export to get the generic "export
		/// completed" wording.
		/// </summary>
		private static void DisplayNRFileOperationSuccessMessage(NativeFileOperation operation)
		{
			string message;
			string caption;

			switch (operation)
			{
				case NativeFileOperation.Archive:
					message = "The archive completed successfully.";
					caption = "Archive Complete";
					break;
				case NativeFileOperation.Export:
					message = "The export completed successfully.";
					caption = "Export Complete";
					break;
				default:
					throw new ArgumentOutOfRangeException("operation", operation, "Unhandled operation type");
			}

			MessageBox.Show(ccObjectManager.getMDI(),
							message,
							caption,
							MessageBoxButtons.OK,
							MessageBoxIcon.Information);
		}

		#endregion

		#region PDF Export

		/// <summary>
		/// Passes Undefined, so the screen's GetSelectedDocuments decides which grid the selection
		/// comes from.
		/// </summary>
		public static void ExportToPdf()
		{
			ExportToPDF(GridSelectionSource.Undefined);
		}

		public static void ExportFoldersToPDF_ItemClick(object sender, EventArgs e)
		{
			ExportToPDF(GridSelectionSource.ContainerGrid);
		}

		public static void ExportReceiptsToPDF_ItemClick(object sender, EventArgs e)
		{
			ExportToPDF(GridSelectionSource.DocumentGrid);
		}

		/// <summary>
		/// Takes the documents, checks the page limit for the screen's document type, and asks for
		/// and checks a save location. It then hands one combined quick-scan item to the converter,
		/// which produces the PDF; this method writes no file itself.
		/// </summary>
		private static void ExportToPDF(GridSelectionSource eSource)
		{
			List<acDocument> selectedDocuments = GetSelectedDocumentsFromActiveOrganizer(eSource);
			// Empty when there is no manager screen or its save failed. The method then returns
			// silently.
			if(selectedDocuments.Count == 0)
				return;

			// Documents came from a manager screen, so this normally returns that screen's type
			// rather than DOCUMENTTYPE_UNKNOWN.
			WorkflowDocumentType docType = GetDocumentTypeFromActiveOrganizer();

			// Counts every image of every document. Example: two documents with 3 and 4 images
			// give 7, which is checked against the type's page limit.
			int imageCount = GetImageCount(selectedDocuments);
			bool itemsAreOkToExport = VerifySelectedItemsAreOkToExport(docType, imageCount);
			if(itemsAreOkToExport == false)
				return;

			string saveLocation = PdfExportUtilities.GetPdfSaveLocationFromUser();

			bool pdfSaveLocationIsOk = VerifySelectedPdfLocationIsOk(saveLocation);
			if(pdfSaveLocationIsOk == false)
				return;

			// The whole selection becomes one item, so one PDF location applies to all of it.
			IQuickScanItem item = QuickScanConverter.ExportDocumentsToQuickScanItem(docType, selectedDocuments);
			item.PdfSaveLocation = saveLocation;
			QuickScanConverter.SendToQuickScan(item);

			ShowPdfExportFormTip();
		}

		private static void ShowPdfExportFormTip()
		{
			ccFormTipForm oTipForm = new ccFormTipForm("PDF_EXPORT");
			oTipForm.showTheDialogIfNeeded(ccObjectManager.getMDI());
		}

		/// <summary>
		/// Inbox version of the PDF export. The first item's DocumentType sets the page limit and
		/// message wording for the whole list, and each converted item gets the same save location.
		/// </summary>
		public static void ExportToPDF(List<IInboxItem> inboxItems)
		{
			if(inboxItems.Count == 0)
				return;

			// Indexing is safe only because the count check above returns on an empty list.
			WorkflowDocumentType docType = inboxItems[0].DocumentType;

			int imageCount = GetImageCount(inboxItems);
			bool itemsAreOkToExport = VerifySelectedItemsAreOkToExport(docType, imageCount);
			if(itemsAreOkToExport == false)
				return;

			string saveLocation = PdfExportUtilities.GetPdfSaveLocationFromUser();

			bool pdfSaveLocationIsOk = VerifySelectedPdfLocationIsOk(saveLocation);
			if(pdfSaveLocationIsOk == false)
				return;

			IList<IQuickScanItem> itemList = QuickScanConverter.ConvertInboxItemsForSendingToQuickScan(inboxItems, QuickScanItemSource.MobileCapture, false);
			foreach(IQuickScanItem item in itemList)
			{
				item.PdfSaveLocation = saveLocation;
			}

			QuickScanConverter.SendToQuickScan(itemList);
			ShowPdfExportFormTip();
		}

		/// <summary>
		/// A null or empty location returns false without a message. A location held open by
		/// another process shows an error box and returns false.
		/// </summary>
		private static bool VerifySelectedPdfLocationIsOk(string pdfSaveLocation)
		{
			if(string.IsNullOrEmpty(pdfSaveLocation))
				return false;

			FileUtilities fileUtility = new FileUtilities();
			if(fileUtility.FileIsInUse(pdfSaveLocation))
			{
				MessageBox.Show(ccObjectManager.getMDI(),
					"The file is currently in use. Please close the file or select a different save location.", 
					"File In Use", 
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);				
				return false;
			}

			return true;
		}

		/// <summary>
		/// The limit check runs before the zero check. Example: with a limit of 50, 51 images show
		/// "Too Many Images", 0 images show "No Images Found", and 1 to 50 images pass.
		/// </summary>
		private static bool VerifySelectedItemsAreOkToExport(WorkflowDocumentType docType, int pageCount)
		{
			int maxPages = PdfCreator.GetPageCountLimit(docType);

			if(pageCount > maxPages)
			{
				// The type word carries its own trailing space, so an unknown type produces "...
				// up to 50 images" with no double space.
				MessageBox.Show(ccObjectManager.getMDI(),
					String.Format("{0} only supports exporting up to {1} {2}images at a time.\n\nPlease select fewer images and try again.", Application.ProductName, maxPages, GetSingularStringFromDocType(docType)),
					"Too Many Images",
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				return false;
			}

			if(pageCount == 0)
			{
				MessageBox.Show(ccObjectManager.getMDI(),
					"The items you selected for export do not contain any images.  The export will not continue.",
					"No Images Found",
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Each word ends with a space so it can sit directly before "images" in the message.
		/// Unlisted types return an empty string.
		/// </summary>
		private static string GetSingularStringFromDocType(WorkflowDocumentType documentType)
		{
			switch(documentType)
			{
				case WorkflowDocumentType.DOCUMENTTYPE_BUSINESSCARD:
					return "business card ";
				case WorkflowDocumentType.DOCUMENTTYPE_RECEIPT:
					return "receipt ";
				case WorkflowDocumentType.DOCUMENTTYPE_GENERIC:
					return "document ";
				default:
					return "";
			}
		}

		/// <summary>
		/// Saving first makes the returned documents include pending edits. A missing screen or a
		/// refused save yields an empty list rather than null.
		/// </summary>
		private static List<acDocument> GetSelectedDocumentsFromActiveOrganizer(GridSelectionSource eSource)
		{
			IManagerScreen oManagerScreen = ccObjectManager.getActiveForm() as IManagerScreen;

			List<acDocument> selectedDocuments;
			if(oManagerScreen != null && oManagerScreen.Save())
			{
				selectedDocuments = oManagerScreen.GetSelectedDocuments(eSource, true);
			}
			else
			{
				selectedDocuments = new List<acDocument>();
			}

			return selectedDocuments;
		}

		private static WorkflowDocumentType GetDocumentTypeFromActiveOrganizer()
		{
			IManagerScreen oManagerScreen = ccObjectManager.getActiveForm() as IManagerScreen;

			if(oManagerScreen != null)
				return oManagerScreen.DocumentType;

			return WorkflowDocumentType.DOCUMENTTYPE_UNKNOWN;
		}

		/// <summary>
		/// Sums each inbox item's page count. An empty sequence gives 0, which the caller rejects
		/// as having no images.
		/// </summary>
		private static int GetImageCount(IEnumerable<IInboxItem> items)
		{
			int count = 0;

			foreach(IInboxItem item in items)
			{
				count += item.Pages.Count;
			}

			return count;
		}

		/// <summary>
		/// Each document is resolved through the active screen's cache, and only the length of its
		/// image list is read.
		/// </summary>
		private static int GetImageCount(IEnumerable<acDocument> documents)
		{
			int count = 0;

			IManagerScreen oManagerScreen = ccObjectManager.getActiveForm() as IManagerScreen;

			foreach (acDocument document in documents)
			{
				IDocumentWithImage oActDoc = GetDocumentWithImage(oManagerScreen, document.ID);

				// Since we aren't going to filter pages, just get the count - faster
				System.Collections.ArrayList oImageList = oActDoc.DocumentImageManager.getImageList();
				count += oImageList.Count;
			};

			return count;
		}

		/// <summary>
		/// Get the document that contains the image for the specified document ID (used instead of oManagerScreen.ContainerCache.getDocument)
		/// </summary>
		/// <param name="oManagerScreen"></param>
		/// <param name="oID"></param>
		/// <returns></returns>
		public static IDocumentWithImage GetDocumentWithImage(IManagerScreen oManagerScreen, ccID oID)
		{
			// Contact manager screens look the ID up as a container; all other screens look it up
			// as a document ID. The result is null when the cached object does not implement
			// IDocumentWithImage.
			if (oManagerScreen is ccContactManagerScreen)
				return oManagerScreen.ContainerCache.getContainer(oID) as IDocumentWithImage;
			else
				return oManagerScreen.ContainerCache.getDocumentByDocID(oID) as IDocumentWithImage;
		}

		#endregion

		#region Quicken Related Code

		public static void ExportUndefinedToQIF_ItemClick(object sender, EventArgs e)
		{
			ExportToQIF(GridSelectionSource.Undefined);
		}

		public static void ExportFoldersToQIF_ItemClick(object sender, EventArgs e)
		{
			ExportToQIF(GridSelectionSource.ContainerGrid);
		}

		public static void ExportReceiptsToQIF_ItemClick(object sender, EventArgs e)
		{
			ExportToQIF(GridSelectionSource.DocumentGrid);
		}

		/// <summary>
		/// QIF worker: the selection is filtered against QIF export history, the setup dialog asks
		/// for the account, and then the data is converted and written. An empty selection does
		/// nothing.
		/// </summary>
		private static void ExportToQIF(GridSelectionSource eSource)
		{
			IManagerScreen oManagerScreen = (IManagerScreen)ccObjectManager.getActiveForm();
			List<acDocument> lstDocumentsReadyForExport = oManagerScreen.GetSelectedDocuments(eSource, true);

			if (lstDocumentsReadyForExport.Count > 0)
			{
				// This may shrink the list to only new documents, or empty it when the user
				// cancels the history dialog. An empty result ends the export.
				lstDocumentsReadyForExport = FilterOutAlreadyExportedDocuments(lstDocumentsReadyForExport, ExportType.QUICKEN, "Quicken");
				if (lstDocumentsReadyForExport.Count == 0)
					return;

				ccExportSetupDialog oDialog = new ccExportSetupDialog(enumExportOutputType.QIF, lstDocumentsReadyForExport);
				if (!ShowExportDialogAndAskToContinue(oDialog))
					return;

				ConvertDataAndGenerateExportFile(lstDocumentsReadyForExport, oDialog.SelectedQuickenAccountID);
			}
		}

		#endregion

		#region QuickBooks Related Code

		public static void ExportUndefinedToQBSDK_ItemClick(object sender, EventArgs e)
		{
			ExportToQBSDK(GridSelectionSource.Undefined);
		}

		public static void ExportFoldersToQBSDK_ItemClick(object sender, EventArgs e)
		{
			ExportToQBSDK(GridSelectionSource.ContainerGrid);
		}

		public static void ExportReceiptsToQBSDK_ItemClick(object sender, EventArgs e)
		{
			ExportToQBSDK(GridSelectionSource.DocumentGrid);
		}

		/// <summary>
		/// QBSDK worker: after the history filter, every document must pass the core-information
		/// check before ccQBExportForm takes over the export.
		/// </summary>
		private static void ExportToQBSDK(GridSelectionSource eSource)
		{
			IManagerScreen oManagerScreen = ccObjectManager.getActiveForm() as IManagerScreen;

			if (oManagerScreen != null && oManagerScreen.Save())
			{
				List<acDocument> lstDocumentsReadyForExport = oManagerScreen.GetSelectedDocuments(eSource, true);

				if (lstDocumentsReadyForExport.Count > 0)
				{
					lstDocumentsReadyForExport = FilterOutAlreadyExportedDocuments(lstDocumentsReadyForExport, ExportType.QUICKBOOKS, "QuickBooks");
					if (lstDocumentsReadyForExport.Count == 0)
						return;

					// Check to see if the Expense Report qualifies for Quickbooks Export (has Expense Report Lines, etc.)
					bool bPassed = true;
					// The foreach casts each acDocument to ccElRec, so the list must hold only
					// that type.
					foreach (ccElRec oElRec in lstDocumentsReadyForExport)
					{
						// The first document missing core data stops the loop, and the whole batch
						// is then refused rather than only that document.
						if (oElRec.IsMissingCoreInformation())
						{
							bPassed = false;
							break; // From foreach
						}
					}

					// if all records passed do normal export otherwise - display message, highlight error elements
					if (bPassed)
					{
						// The form receives the filtered list and the original selection source;
						// the using block disposes it after the modal dialog closes.
						using (ccQBExportForm oQBExportForm = new ccQBExportForm())
						{
							oQBExportForm.SelectionSource = eSource;
							oQBExportForm.SelectedDocuments = lstDocumentsReadyForExport;
							oQBExportForm.ShowDialog();
						}
					}
					else // missing necessary info
					{
						// Reads the grid's display captions so the message names the vendor and
						// date columns as the user sees them.
						string sVendorDisplayName = ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager).GetDescriptor(enumObjectTypes.VendorNameId.ToString()).DisplayName;
						string sDateDisplayName = ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager).GetDescriptor("DocDate").DisplayName;

						MessageBox.Show("One or more Receipts being exported are missing required information.  Please review the selected Receipts to ensure that each Receipt has values for '" + sVendorDisplayName + "' and '" + sDateDisplayName + "'.", "Missing Required Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		#endregion

		#region IIF Export

		public static void ExportUndefinedToIIF_ItemClick(object sender, EventArgs e)
		{
			ExportToIIF(GridSelectionSource.Undefined);
		}

		public static void ExportFoldersToIIF_ItemClick(object sender, EventArgs e)
		{
			ExportToIIF(GridSelectionSource.ContainerGrid);
		}

		public static void ExportReceiptsToIIF_ItemClick(object sender, EventArgs e)
		{
			ExportToIIF(GridSelectionSource.DocumentGrid);
		}

		/// <summary>
		/// IIF worker. The setup dialog returns its values by position: index 0 is the debit
		/// account, 1 the credit account, and 2 the invoice flag.
		/// </summary>
		private static void ExportToIIF(GridSelectionSource eSource)
		{
			IManagerScreen oManagerScreen = (IManagerScreen)ccObjectManager.getActiveForm();
			List<acDocument> lstDocumentsReadyForExport = oManagerScreen.GetSelectedDocuments(eSource, true);

			if (lstDocumentsReadyForExport.Count > 0)
			{
				lstDocumentsReadyForExport = FilterOutAlreadyExportedDocuments(lstDocumentsReadyForExport, ExportType.QUICKBOOKS, "QuickBooks");
				if (lstDocumentsReadyForExport.Count == 0)
					return;

				ccExportSetupDialog oDialog = new ccExportSetupDialog(enumExportOutputType.IIF, lstDocumentsReadyForExport);
				if (!ShowExportDialogAndAskToContinue(oDialog))
					return;

				string debitAccount = (string)oDialog.ExportSetupData[0];
				string creditAccount = (string)oDialog.ExportSetupData[1];
				bool isInvoice = (bool)oDialog.ExportSetupData[2];

				// Both accounts must be non-empty and different before any conversion starts;
				// either failure shows a message and writes nothing.
				if (debitAccount != "" && creditAccount != "")
				{
					if (debitAccount.Equals(creditAccount))
					{
						MessageBox.Show("The Debit and Credit Accounts must be different.  Please select different Accounts and try again.", "Error: Accounts Must Be Different");
						return;
					}

					try
					{
						ccInProgressDialog.RunInProgressDialog("Converting To " + sQUICKBOOKS_EXTENSION.ToUpper());

						QBIIF qbiif = new QBIIF();

						// If the DEFAULT_IIF mapping group is missing, nothing is written and no
						// message appears; only the progress dialog is stopped.
						ccFinancialSoftwareExportMappingGroup mappingGroup = ccObjectManager.getExportMappingManager().MasterExportMappingTable["DEFAULT_IIF"] as ccFinancialSoftwareExportMappingGroup;
						if (mappingGroup != null)
						{
							List<ccElRecMap> mappedList = mappingGroup.mapElRecs(lstDocumentsReadyForExport, ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager));

							ccFinancialSoftwareExportMappingXMLInfo mappedQBInfo = new ccFinancialSoftwareExportMappingXMLInfo(enumExportOutputType.IIF, enumDestinationProduct.QuickBooks, "", "", mappedList);

							StringBuilder qbiifString = new StringBuilder();
							// ExportData fills qbiifString and returns the mappings it rejected.
							// GenerateExportFile reports those and leaves them out of the history.
							ccFinancialSoftwareExportMappingXMLInfo badQBInfo = qbiif.ExportData(mappedQBInfo, debitAccount, creditAccount, isInvoice, ref qbiifString);

							// Stored with each history record so the history dialog can show which
							// accounts a past export used.
							string exportDocumentHistoryNote = "Debit Account: " + debitAccount + "  Credit Account: " + creditAccount;

							GenerateExportFile(qbiifString, sQUICKBOOKS_EXTENSION, ExportType.QUICKBOOKS, mappedQBInfo, badQBInfo, qbiif.GetLastErrors, exportDocumentHistoryNote);
						}
					}
					finally 
					{
						// This runs even after GenerateExportFile has hidden or force-stopped the
						// dialog, so the stop call must tolerate those states.
						ccInProgressDialog.StopInProgressDialog(true);
					}
				}
				else
				{
					MessageBox.Show("Specify both a Debit and Credit Account to continue.", "Error: Missing Account");
				}
			}
		}

		#endregion

		#region OFX Export

		public static void ExportUndefinedToOFX_ItemClick(object sender, EventArgs e)
		{
			ExportToOFX(GridSelectionSource.Undefined);
		}

		public static void ExportFoldersToOFX_ItemClick(object sender, EventArgs e)
		{
			ExportToOFX(GridSelectionSource.ContainerGrid);
		}

		public static void ExportReceiptsToOFX_ItemClick(object sender, EventArgs e)
		{
			ExportToOFX(GridSelectionSource.DocumentGrid);
		}

		/// <summary>
		/// OFX worker. It follows the same save, history-filter and dialog steps as the IIF worker;
		/// its setup values are, by position, account type, currency and account number.
		/// </summary>
		private static void ExportToOFX(GridSelectionSource eSource)
		{
			IManagerScreen oManagerScreen = ccObjectManager.getActiveForm() as IManagerScreen;

			if (oManagerScreen != null && oManagerScreen.Save())
			{
				List<acDocument> lstDocumentsReadyForExport = oManagerScreen.GetSelectedDocuments(eSource, true);

				if (lstDocumentsReadyForExport.Count > 0)
				{
					lstDocumentsReadyForExport = FilterOutAlreadyExportedDocuments(lstDocumentsReadyForExport, ExportType.MONEY, "MS Money");
					if (lstDocumentsReadyForExport.Count == 0)
						return;

					ccExportSetupDialog oDialog = new ccExportSetupDialog(enumExportOutputType.OFX, lstDocumentsReadyForExport);
					if (!ShowExportDialogAndAskToContinue(oDialog))
						return;

					// ToString is called on each entry, so the dialog must place non-null values
					// at all three positions.
					string accounttype = oDialog.ExportSetupData[0].ToString();
					string currency = oDialog.ExportSetupData[1].ToString();
					string accountnumber = oDialog.ExportSetupData[2].ToString();

					// All three values must be non-empty; otherwise only a prompt is shown.
					if (!currency.Equals("") && !accounttype.Equals("") && !accountnumber.Equals(""))
					{
						try
						{
							ccInProgressDialog.RunInProgressDialog("Converting To " + sMONEY_EXTENSION.ToUpper());

							MSMoney msmoney = new MSMoney();

							ccFinancialSoftwareExportMappingGroup oGroup = ccObjectManager.getExportMappingManager().MasterExportMappingTable["DEFAULT_OFX"] as ccFinancialSoftwareExportMappingGroup;

							if (oGroup != null)
							{
								List<ccElRecMap> mappedList = oGroup.mapElRecs(lstDocumentsReadyForExport, ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager));

								ccFinancialSoftwareExportMappingXMLInfo mappedMoneyInfo = new ccFinancialSoftwareExportMappingXMLInfo(enumExportOutputType.OFX, enumDestinationProduct.MSMoney, "", "", mappedList);

								// Setting output values in msmoney object
								msmoney.AccountType = accounttype;
								msmoney.Currency = currency;
								msmoney.AccountNumber = accountnumber;

								// Doing Export
								StringBuilder msmoneyString = new StringBuilder();
								ccFinancialSoftwareExportMappingXMLInfo badMoneyInfo = msmoney.ExportData(mappedMoneyInfo, ref msmoneyString);

								string exportDocumentHistoryNote = "Account Type: " + accounttype + "  Currency: " + currency + "  Account/Card #: " + accountnumber;

								// The history note records the account type, currency and account
								// number entered for this export.
								GenerateExportFile(msmoneyString, sMONEY_EXTENSION, ExportType.MONEY, mappedMoneyInfo, badMoneyInfo, msmoney.GetLastErrors, exportDocumentHistoryNote);
							}
						}
						finally
						{
							ccInProgressDialog.StopInProgressDialog(true);
						}
					}
					else
					{
						MessageBox.Show("Specify account type, currency, account or credit card.");
					}
				}
			}
		}

		// OFX specific sanitize so the value is XML valid
		public object sanitizeOFXValue( object oValue)
		{
			string temp;
			if (oValue is string)
			{
				temp = oValue.ToString();
				temp = temp.Replace("&","&amp;");
				temp = temp.Replace("<","&lt;");
				temp = temp.Replace(">","&gt;");
				oValue = temp;
			}
			return oValue;
		}

		#endregion

		#region Excel Export

		public static void ExportUndefinedToXLS_ItemClick(object sender, EventArgs e)
		{
			ExportToXLS(GridSelectionSource.Undefined);
		}

		public static void ExportFoldersToXLS_ItemClick(object sender, EventArgs e)
		{
			ExportToXLS(GridSelectionSource.ContainerGrid);
		}

		public static void ExportReceiptsToXLS_ItemClick(object sender, EventArgs e)
		{
			ExportToXLS(GridSelectionSource.DocumentGrid);
		}

		/// <summary>
		/// XLS worker. It has no history filter; the setup dialog's first entry is a ccExcelMap, or
		/// null. A ccExcelExportException thrown inside is caught only after the inner finally has
		/// stopped the progress dialog.
		/// </summary>
		private static void ExportToXLS(GridSelectionSource eSource)
		{
			IManagerScreen oManagerScreen = ccObjectManager.getActiveForm() as IManagerScreen;

			if (oManagerScreen != null && oManagerScreen.Save())
			{
				List<acDocument> lstDocumentsReadyForExport = oManagerScreen.GetSelectedDocuments(eSource, true);

				if (lstDocumentsReadyForExport.Count > 0)
				{
					try
					{
						ccExportSetupDialog oDialog = new ccExportSetupDialog(enumExportOutputType.XLS, lstDocumentsReadyForExport);
						if (!ShowExportDialogAndAskToContinue(oDialog))
							return;

						// *not* List<ccElRecMap> 
						ccExcelMap oMappedExcelInfo = oDialog.ExportSetupData[0] as ccExcelMap;
						// A non-null map gets its full mapping group by its GroupName. The as-cast
						// leaves MappingGroup null when the table has no matching spreadsheet
						// group.
						if (oMappedExcelInfo != null) 
						{
							// Get full mapping from pre-loaded export manager mapping table
							ccExportMappingManager oExportMappingManager = new ccExportMappingManager();
							oMappedExcelInfo.MappingGroup = oExportMappingManager.MasterExportMappingTable[oMappedExcelInfo.GroupName] as ccExcelExportMappingGroup;
						}

						try 
						{
							ccInProgressDialog.RunInProgressDialog("Exporting To Excel");

							using (ccExcelUtility gExcel = new ccExcelUtility()) 
							{
								// The form and container descriptor managers and the focused
								// container always come from ExpenseReportManagerScreen, whatever
								// screen is active.
								gExcel.doExport(
									ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager),
									lstDocumentsReadyForExport,
									ccObjectManager.ExpenseReportManagerScreen.getFormDescriptorManager(),
									ccObjectManager.ExpenseReportManagerScreen.getContainerDescriptorManager(),
									ccObjectManager.ExpenseReportManagerScreen.getFocusedContainer(),
									oMappedExcelInfo);
							}
						}
						finally 
						{
							ccInProgressDialog.StopInProgressDialog();
						}
						
					}
					catch (ccExcelExportException x)
					{
						acUserMessages.showUserMessage(enumMessageNames.IOError_ExcelError, x.Message);
					}
				}
			}
		}

		#endregion

		#region CSV Export
		/// <summary>
		/// Writes the selected records as CSV. Columns are chosen first, the header and rows are
		/// built into one string, and that string is encoded as ASCII, so non-ASCII characters
		/// become "?". FileMode.Create replaces any existing file. Only IOException is caught, and
		/// the stream is closed in every case.
		/// </summary>
		public void csvExport(ccGridDescriptorManager oGridDescriptorManager, ArrayList oElRecList, bool bExportHeader, string sFullPathName)
		{
			FileStream oFileStream = null;
			try
			{
				_oAvailableDescriptorsList = extractDiscriptors(oGridDescriptorManager);

				string sCSVString = createHeader(bExportHeader);
				sCSVString += createRows(oElRecList);

				ASCIIEncoding oASCIIEncoding = new ASCIIEncoding();
				byte[] aByteArray = oASCIIEncoding.GetBytes(sCSVString);

				oFileStream = new FileStream(sFullPathName, System.IO.FileMode.Create);
				oFileStream.Write(aByteArray, 0, aByteArray.Length);
				oFileStream.Flush();

				// The progress dialog is stopped before the success box so it does not cover the
				// box.
				ccInProgressDialog.StopInProgressDialog(true);

				System.Windows.Forms.MessageBox.Show(ccObjectManager.getMDI(), "Your request has completed successfully.", "Request Complete");
			}
			catch (IOException)
			{
				acUserMessages.showUserMessage(enumMessageNames.IOError_CannotWriteToFile, sFullPathName);
			}
			finally
			{
				if (oFileStream != null)
					oFileStream.Close();
			}
		}

		/// <summary>
		/// Joins the display names of the chosen columns. Example: columns A, B and C give
		/// "A,B,C\r\n". With the header off, the method returns an empty string and the file starts
		/// directly with data rows.
		/// </summary>
		private string createHeader(bool bExportHeader)
		{
			string sTargetString = "";

			if (bExportHeader)
			{
				int iLastIndex = _oAvailableDescriptorsList.Count-1;
				for (int i=0; i<=iLastIndex; i++)
				{
					ccGridDescriptor oGridDescriptor = _oAvailableDescriptorsList[i] as ccGridDescriptor;
					if (oGridDescriptor != null) 
					{
						string sRawData = cleanField(oGridDescriptor.DisplayName);
						// Passes the column count as the total, so only the last column gets no
						// trailing comma.
						sRawData = createNewField(sRawData, i, iLastIndex+1);
						sTargetString += sRawData;
					}
				}
				sTargetString = createNewRecord(sTargetString);
			}

			return sTargetString;
		}

		/// <summary>
		/// Builds one CSV line for each acDocument and skips entries of any other type. A null
		/// field value becomes an empty field. A field with a named list is replaced by the list
		/// item's text. Example: a stored ID of 7 is written as item 7's ItemValue.
		/// </summary>
		private string createRows(IList oElRecList)
		{
			int iDescriptorSize = _oAvailableDescriptorsList.Count;
			string sCSVEntry = "";
			for (int e=0; e<oElRecList.Count; e++)
			{				
				acDocument oDoc = oElRecList[e] as acDocument;
				if (oDoc != null) 
				{
					string sRecord = "";
					for (int i=0; i<iDescriptorSize; i++)
					{
						ccGridDescriptor oGridDescriptor = _oAvailableDescriptorsList[i] as ccGridDescriptor;
						if (oGridDescriptor != null) 
						{
							object oRawData = oDoc.getValue(oGridDescriptor.FieldName) ?? "";
							ccList list = ccObjectManager.getListManager().getList(oGridDescriptor.FieldName);
							if (list != null)
							{
								oRawData = list.getValueById(new ccID(oRawData.ToString())).ItemValue;
							}
							string sData = cleanField(oRawData);
							sData = createNewField(sData, i, iDescriptorSize);
							sRecord += sData;
						}
					}
					sCSVEntry += createNewRecord(sRecord);
				}
			}
			return sCSVEntry;
		}

		/// <summary>
		/// Appends a separator to every field except the last. Example: with a total of 3, indexes
		/// 0 and 1 get a comma and index 2 does not.
		/// </summary>
		private static string createNewField(string sRawData, int iCurrent, int iTotalSize)
		{
			if (iCurrent >= iTotalSize-1)							// at the end...
				return sRawData;
			return sRawData + ",";
		}

		/// <summary>
		/// Every record, the header included, ends with CRLF.
		/// </summary>
		private static string createNewRecord(string sRecord)
		{
			return sRecord + "\r\n";
		}

		/// <summary>
		/// Formats a value for one CSV field. Decimals use the current culture's currency format
		/// and DateTimes use the short date. Other values are tried as date strings and reformatted
		/// to a short date when parsing succeeds; otherwise they are kept as text. The result is
		/// trimmed and then escaped.
		/// </summary>
		private static string cleanField(object oValue)
		{
			string sRetVal;

			if( (oValue is decimal) )
			{
				// The currency format can contain a comma; for example, 1234.5 may become
				// "$1,234.50". The comma check below then wraps that field in quotes.
				sRetVal = ((decimal)oValue).ToString("c");
			}
			else if ((oValue is DateTime))
			{
				DateTime oDateTime = (DateTime) oValue;
				sRetVal = oDateTime.ToShortDateString();
			}
			else
			{ 
				// Do date / short-date conversion on raw data
				try
				{
					oValue = DateTime.Parse(oValue.ToString()).ToShortDateString();
				}
				catch(System.FormatException)
				{
					// catching here because application could have passed a date that is invalid
				}
				catch(System.ArgumentOutOfRangeException)
				{
					// catching here because application could have passed a date that is invalid
				}
				sRetVal = oValue.ToString();
			}
			
			sRetVal = sRetVal.Trim();
			// Embedded quotes are doubled every time, but only a comma causes the field to be
			// wrapped in quotes.
			sRetVal = sRetVal.Replace("\"", "\"\"");					// make double quotes two double quotes per CSV standards
			if (sRetVal.IndexOf(",", 0) > -1)					// contains a comma - wrap in quotes.
				sRetVal = "\"" + sRetVal + "\"";
			// Line breaks are handled after the quoting, and each LF becomes a space. Example:
			// "a\r\nb" becomes "a b", so one field can never split a record.
			sRetVal = sRetVal.Replace("\r", "");						// don't allow ascii characters, this also will ensure
			sRetVal = sRetVal.Replace("\n", " ");						// that \n\r sequences are treated as new line segments
			return sRetVal;
		}

				
		/// <summary>
		/// Walks the visible descriptors in display order and keeps those that are neither system
		/// descriptors nor listed in _oAvoidDescriptorIDList. The result sets both the columns and
		/// their order for the header and the rows.
		/// </summary>
		private ArrayList extractDiscriptors(ccGridDescriptorManager oGridDescriptorManager)
		{			
			ArrayList aGridDescriptorsList = new ArrayList();
			int iSize = oGridDescriptorManager.VisibleCount;
			for (int i=0; i<iSize; i++)
			{
				ccGridDescriptor oGridDescriptor = oGridDescriptorManager.GetVisibleDescriptor(i);
				if ((!_oAvoidDescriptorIDList.Contains((int)oGridDescriptor.DescriptorId)) && (!oGridDescriptor.IsSystem))
				{
					aGridDescriptorsList.Add(oGridDescriptor);
				}
			}
			return aGridDescriptorsList;
		}

		#endregion

		#region TXF Export

		/// <summary>
		/// Generates a TXF file from report, date-range and folder-type conditions. The date
		/// condition's ValueList must hold the start date at index 0 and the end date at index 1.
		/// The finally block stops the progress dialog and restores the cursor on every path.
		/// </summary>
		public static void GenerateTXFExport(ccSearchConditionCriteria oReportCondition, ccSearchConditionCriteria oDateCondition, ccSearchConditionCriteria oFolderTypeCondition)
		{
			try
			{
				ccCursor.WaitCursor();
				ccInProgressDialog.RunInProgressDialog("Generating TXF Export");

				List<int> reportIDList = ConvertArrayListOfccIDsToListOfInts(oReportCondition.ValueList);
				List<int> folderTypeIDList = ConvertArrayListOfccIDsToListOfInts(oFolderTypeCondition.ValueList);				

				// Open Save Dialog and set some defaults
				SaveFileDialog oSaveFileDialog = new SaveFileDialog();
				ArrayList aDatesList = oDateCondition.ValueList;
				DateTime startDate = (DateTime)aDatesList[0];
				DateTime endDate = (DateTime)aDatesList[1];

				// Each date becomes an eight-digit, zero-padded year-month-day string for the
				// suggested file name.
				string sStartDate = startDate.Year.ToString("0000") + startDate.Month.ToString("00") + startDate.Day.ToString("00");
				string sEndDate = endDate.Year.ToString("0000") + endDate.Month.ToString("00") + endDate.Day.ToString("00");
				
				ccUserProfile utpDef = ccObjectManager.getUserManager().GetDefaultUserProfile();
				// The suggested name combines the default profile's last and first names with the
				// two dates.
				oSaveFileDialog.FileName = utpDef.LastName + "_" + utpDef.FirstName + "_" + sStartDate + "_" + sEndDate + ".txf";
				oSaveFileDialog.Filter = "TurboTax Export Format (*.txf)|*.txf";

				// The progress dialog is hidden while the modal save dialog is open and shown
				// again only when the user accepts.
				ccInProgressDialog.HideInProgressDialog();
				DialogResult result = oSaveFileDialog.ShowDialog();

				// Any result other than Yes or OK, such as Cancel, matches no case, so nothing is
				// written and only the finally cleanup runs.
				switch (result)
				{
					case DialogResult.Yes:
					case DialogResult.OK:
						ccInProgressDialog.UnHideInProgressDialog();

						// Get the filename
						string sExportFile = oSaveFileDialog.FileName;
	
						int iRecordsExported = 0;
						int iRecordsNotExported = 0;

						ccTaxUtil.CreateTXFExport(reportIDList, folderTypeIDList, startDate, endDate, sExportFile, out iRecordsExported, out iRecordsNotExported);

						// Close Progress Bar
						ccInProgressDialog.SetProgressText("Completing");
						ccInProgressDialog.StepToProgressValue(100);
						ccInProgressDialog.StopInProgressDialog();

						// A run that exports zero records shows a warning; any other count shows
						// the shared export success message.
						if (iRecordsExported == 0)
						{
							MessageBox.Show ("No exportable records matched your selected criteria.\nAn export file was not created!\n\nNOTE: Not all Tax Category values are currently exportable to TXF, please consult the help for a list of values which are not exportable.",
								"Warning", MessageBoxButtons.OK);
						}
						else
						{
							DisplayNRFileOperationSuccessMessage(NativeFileOperation.Export);
						}

						break;
				}
			}
			finally
			{
				ccInProgressDialog.StopInProgressDialog();
				ccCursor.Default();
			}
		}

		/// <summary>
		/// The foreach casts each element to ccID, so the condition's ValueList must contain only
		/// ccID values.
		/// </summary>
		private static List<int> ConvertArrayListOfccIDsToListOfInts(ArrayList ccID_array_list)
		{
			List<int> int_list = new List<int>();
			foreach(ccID current_id in ccID_array_list)
				int_list.Add(current_id.ToInt());

			return int_list;
		}

		#endregion

		#region Export Helpers

		/// <summary>
		/// Reports the rejected documents first. When there is output, it asks for a file name,
		/// writes the text with File.CreateText (UTF-8), records history for the documents that
		/// were not rejected, and confirms. Empty output skips the dialog entirely.
		/// </summary>
		private static void GenerateExportFile(StringBuilder strData, string fileExtension, ExportType exportType, acExportMappingXMLInfo goodQBInfo, acExportMappingXMLInfo badQBInfo, string errorsForExport, string exportDocumentHistoryNote)
		{
			CheckForBadDataAndDisplayMessageIfBadDataExists(badQBInfo, errorsForExport);

			if (strData.Length != 0)
			{
				// Open Save Dialog and set some defaults
				SaveFileDialog oSaveFileDialog = new SaveFileDialog();
				// Example: the extension "qif" gives the filter "QIF|*.qif".
				oSaveFileDialog.Filter = fileExtension.ToUpper() + "|*." + fileExtension;
				ccInProgressDialog.HideInProgressDialog();

				DialogResult result = oSaveFileDialog.ShowDialog(ccObjectManager.getMDI());

				if (result == DialogResult.OK)
				{
					ccInProgressDialog.ShowInProgressDialog();
					ccInProgressDialog.SetProgressText("Writing " + fileExtension.ToUpper() + " File");

					// Get the filename
					string filename = oSaveFileDialog.FileName;
					// A name with no extension gets one added; for example, "report" becomes
					// "report.qif". A name that already has any extension is kept as typed.
					if (Path.GetExtension(filename) == "")
					{
						filename = filename + "." + fileExtension;
					}

					// Write file
					using (StreamWriter streamWriter = File.CreateText(filename))
					{
						streamWriter.Write(strData.ToString());
						streamWriter.Close();
					}
					// History is saved only after the file has been written, so a failed write
					// leaves no history records.
					SaveExportDocumentHistory(goodQBInfo, badQBInfo, exportType, exportDocumentHistoryNote);

					ccInProgressDialog.HideInProgressDialog();
					MessageBox.Show(ccObjectManager.getMDI(), "Your request has completed successfully.", "Request Complete", MessageBoxButtons.OK, MessageBoxIcon.None);
				}
				else
				{
					// Cancelling the save dialog force-stops the progress dialog; the caller's
					// finally block then stops it again.
					ccInProgressDialog.ForceStopInProgressDialog(true);
				}
			}
		}

		private static void CheckForBadDataAndDisplayMessageIfBadDataExists(acExportMappingXMLInfo badQBInfo, string errorsForExport)
		{
			// A null result or an empty rejection list shows nothing. Example wording: 1 rejection
			// reads "1 receipt will not be exported", and 3 read "3 receipts ...".
			if (badQBInfo != null && badQBInfo.ElRecMappings.Count > 0)
			{
				ccInProgressDialog.HideInProgressDialog();

				string sTempString = "";

				if (badQBInfo.ElRecMappings.Count > 1)
				{
					sTempString = "s";
				}
				MessageBox.Show(string.Format("{0} receipt" + sTempString + " will not be exported. See errors below:\r\n{1}", badQBInfo.ElRecMappings.Count, errorsForExport), "Export Error");
			}
		}

		/// <summary>
		/// If any documents to export have been previously exported, display the export history dialog and allow the user to decide what to export.
		/// </summary>
		/// <param name="documentsList"></param>
		/// <param name="exportType"></param>
		/// <param name="exportTypeDescription"></param>
		/// <returns></returns>
		private static List<acDocument> FilterOutAlreadyExportedDocuments(List<acDocument> documentsList, ExportType exportType, string exportTypeDescription)
		{
			Dictionary<acDocument, List<ccExportDocumentHistory>> exportDocumentHistoryDictionary = new Dictionary<acDocument, List<ccExportDocumentHistory>>();
			List<acDocument> allNotPreviouslyExportedDocumentList = new List<acDocument>();

			foreach (acDocument oDoc in documentsList)
			{
				List<ccExportDocumentHistory> exportDocumentHistoryListForDoc = ccExportDocumentHistoryUtil.GetExportDocumentHistory(oDoc.ID);

				bool bExportMatchFound = false;
				// One history entry of the requested export type is enough to treat the document
				// as already exported.
				foreach (ccExportDocumentHistory exportDocumentHistory in exportDocumentHistoryListForDoc)
				{
					if (exportDocumentHistory.ExportType == exportType)
					{
						exportDocumentHistoryDictionary.Add(oDoc, exportDocumentHistoryListForDoc);
						bExportMatchFound = true;
						break;
					}
				}

				if (!bExportMatchFound)
				{
					allNotPreviouslyExportedDocumentList.Add(oDoc);
				}
			}

			if (exportDocumentHistoryDictionary.Count > 0)
			{
				string defaultMessage = "";
				string sPluralSuffix = "";
				string sSecondString = "";

				// Wording follows the number of previously exported documents. Example: 2 of 5
				// gives "2 of the 5 selected Receipts have already been previously exported".
				if (exportDocumentHistoryDictionary.Count == 1)
				{
					sSecondString = "has";
				}
				else
				{
					sSecondString = "have";
					sPluralSuffix = "s";
				}

				ExportDocumentHistoryUserDialog exportDocumentHistoryUserDialog;

				// When every selected document was already exported, the dialog's middle button
				// has an empty label, unlike the partial case, which offers separate all and new
				// choices.
				if (documentsList.Count == exportDocumentHistoryDictionary.Count)
				{
					defaultMessage = "WARNING: The selected Receipt" + sPluralSuffix + " " + sSecondString + " already been exported to " + exportTypeDescription + ". Do you wish to continue and export the Receipt" + sPluralSuffix + " again?";
					if (exportType.Equals(ExportType.QUICKBOOKS))
					{
						defaultMessage += "  NOTE: If you choose to continue, older out of date transactions will need to be manually voided from within QuickBooks.";
					}

					exportDocumentHistoryUserDialog = new ExportDocumentHistoryUserDialog("Export History", defaultMessage, "C&ontinue", "", "&Cancel");
				}
				else
				{
					defaultMessage = "WARNING: " + exportDocumentHistoryDictionary.Count + " of the " + documentsList.Count + " selected Receipts " + sSecondString + " already been previously exported to " + exportTypeDescription + ". Do you wish to export All Receipts or only the New Receipt" + sPluralSuffix + " (not previously exported)?";

					if (exportType.Equals(ExportType.QUICKBOOKS))
					{
						defaultMessage += "  NOTE: If you choose to export only New Receipts they will be entered into QuickBooks as a new transaction.  If you choose to export All Receipts, older out of date transactions will need to be manually voided from within QuickBooks.";
					}

					exportDocumentHistoryUserDialog = new ExportDocumentHistoryUserDialog("Export History", defaultMessage, "&All Receipts", "&New Receipt" + sPluralSuffix, "&Cancel");
				}

				exportDocumentHistoryUserDialog.SetExportDocumentHistoryListView(exportDocumentHistoryDictionary, allNotPreviouslyExportedDocumentList, exportType);

				DialogResult dialogResult = exportDocumentHistoryUserDialog.ShowDialog(ccObjectManager.getMDI());

				if (dialogResult == DialogResult.Ignore)
				{
					foreach (acDocument acDoc in exportDocumentHistoryDictionary.Keys)
					{
						documentsList.Remove(acDoc);
					}
				}
				else if (dialogResult == DialogResult.Cancel)
				{
					documentsList.Clear();
				}
			}

			return documentsList;
		}

		/// <summary>
		/// Starts from all mapped documents and removes the rejected ones. It then saves one
		/// history record per remaining document, stamped with the current time, the receipt type,
		/// the export type and the note.
		/// </summary>
		private static void SaveExportDocumentHistory(acExportMappingXMLInfo oMappingXMLInfoToBeExported, acExportMappingXMLInfo oMappingXMLInfoWithErrors, ExportType exportType, string exportDocumentHistoryNote)
		{
			List<ccElRecMap> successfullyExportedElRecMap = new List<ccElRecMap>();
			foreach (ccElRecMap oElRecMapToBeExported in oMappingXMLInfoToBeExported.ElRecMappings)
			{
				successfullyExportedElRecMap.Add(oElRecMapToBeExported);
			}
			foreach (ccElRecMap oElRecMapWithErrors in oMappingXMLInfoWithErrors.ElRecMappings)
			{
				successfullyExportedElRecMap.Remove(oElRecMapWithErrors);
			}

			foreach (ccElRecMap oElRecMap in successfullyExportedElRecMap)
			{
				ccExportDocumentHistory exportDocumentHistory = new ccExportDocumentHistory(
					new ccID(enumObjectTypes.ExportDocumentHistory),
					new ccID(oElRecMap.DocumentID),
					DocumentType.iRECEIPT,
					exportType,
					DateTime.Now,
					exportDocumentHistoryNote);
		
				exportDocumentHistory.save(); 
			}
		}

		// Shows the export dialog and returns false if "CANCEL" was pressed.
		private static bool ShowExportDialogAndAskToContinue(ccExportSetupDialog oDialog)
		{
			if (oDialog == null) throw new ArgumentNullException("oDialog");

			ccInProgressDialog.HideInProgressDialog();
			var result = oDialog.ShowDialog(ccObjectManager.getMDI());

			if (result.Equals(DialogResult.Cancel))
			{
				return false;
			}
			return true;
		}

		// Runs the export progress dialog while the conversion and export write occurs.  When done, always stops the progress dialog.
		private static void ConvertDataAndGenerateExportFile(List<acDocument> lstDocumentsReadyForExport, int iSelectedQuickenAccountId)
		{
			try
			{
				ccInProgressDialog.RunInProgressDialog("Converting To " + sQUICKEN_EXTENSION.ToUpper());

				QuickenExportManager qif = new QuickenExportManager();

				ccFinancialSoftwareExportMappingGroup mappingGroup = ccObjectManager.getExportMappingManager().MasterExportMappingTable["DEFAULT_QIF"] as ccFinancialSoftwareExportMappingGroup;
				if (mappingGroup != null)
				{
					List<ccElRecMap> mappedList = mappingGroup.mapElRecs(lstDocumentsReadyForExport, ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager));

					ccFinancialSoftwareExportMappingXMLInfo mappedQuickenInfo = new ccFinancialSoftwareExportMappingXMLInfo(enumExportOutputType.QIF, enumDestinationProduct.Quicken, "", "", mappedList);

					StringBuilder qifString = new StringBuilder();
					ccFinancialSoftwareExportMappingXMLInfo badQuickenInfo = qif.FormatAsQIF(mappedQuickenInfo, ref qifString, iSelectedQuickenAccountId);

					// The note records the chosen account's display text, looked up in the account
					// list by its ID.
					string exportDocumentHistoryNote = "Exported to " + ccObjectManager.getListManager().getList(enumObjectTypes.QuickenAccountId).getValueById(new ccID(iSelectedQuickenAccountId)).ItemValue;

					GenerateExportFile(qifString, sQUICKEN_EXTENSION, ExportType.QUICKEN, mappedQuickenInfo, badQuickenInfo, qif.GetLastErrors, exportDocumentHistoryNote);
				}
			}
			finally
			{
				ccInProgressDialog.StopInProgressDialog(true);
			}
		}

		#endregion
	}
}
