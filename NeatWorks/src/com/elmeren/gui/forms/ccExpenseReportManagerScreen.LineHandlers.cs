using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using com.elmeren.containers;
using com.elmeren.datamodel;
using com.elmeren.documents;
using com.elmeren.documents.lineitem.comment;
using com.elmeren.gui.controls;
using com.elmeren.gui.menus;
using com.elmeren.gui.popupmessages;
using com.elmeren.gui.utilities;
using com.elmeren.printing;
using com.elmeren.state;
using com.elmeren.utilities.export;
using DevExpress.XtraGrid;
using DevComponents.DotNetBar;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using com.elmeren.utilities.interfaces;
using DevExpress.Utils;
using com.elmeren.utilities;
using Logger = MiraTro.Components.Logging.ccErrorLogger;
using MiraTro.Components.Database;
using MiraTro.Components.Interfaces;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace com.elmeren.gui.forms
{
	/// <summary>
	/// UI Controller for Single ExpenseReports and their Receipts.
	/// </summary>
	internal partial class ccExpenseReportManagerScreen : Form, IImageViewerHostScreen, IManagerScreen, IPrintDocument, IMakeScreenVisible
	{
		private void SetupFolderGridContextMenu()
		{
			List<ccMenuItem> lstContextMenuItems = new List<ccMenuItem>();

			ccMenuItem oContextMenuItem = new ccMenuItem("New " + ccObjectManager.getContainerName(),
																									 0,
																									 new EventHandler(ERInsertLineHandler),
																									 AppState.AllStates);
			lstContextMenuItems.Add(oContextMenuItem);

			// The number given to each item or separator is its position in the menu. The order of
			// these numbers must match the position of each entry in the list.
			lstContextMenuItems.Add(ccMenuItem.GetSeparatorItem(1));

			oContextMenuItem = new ccMenuItem("Email " + ccObjectManager.getContainerName() + "(s)",
																								 2,
																								 new EventHandler(ERMailLineHandler),
																								 AppState.Multiple_Doc_Selected_Grid1);
			lstContextMenuItems.Add(oContextMenuItem);

			List<ccMenuItem> lstExportSubMenuItems = new List<ccMenuItem>();

			oContextMenuItem = new ccMenuItem("nrxExport",
																					  "Receipt Folder File (.nrx)",
																					  0,
																					  new EventHandler(ExportToNRFileHandler),
																					  AppState.Multiple_Doc_Selected_Grid1);

			lstExportSubMenuItems.Add(oContextMenuItem);

			// Add a Separator after the NRX menu items
			lstExportSubMenuItems.Add(ccMenuItem.GetSeparatorItem(1));

			SetupExportExpenseReportSubContextMenu(lstContextMenuItems, lstExportSubMenuItems);

			lstContextMenuItems.Add(ccMenuItem.GetSeparatorItem(4));

			SetupReportExpenseReportSubContextMenu(lstContextMenuItems);

			lstContextMenuItems.Add(ccMenuItem.GetSeparatorItem(9));

			oContextMenuItem = new ccMenuItem("Archive Folder(s)",
																								 5,
																								 new EventHandler(ArchiveHandler),
																								 AppState.Multiple_Doc_Selected_Grid1);
			lstContextMenuItems.Add(oContextMenuItem);

			oContextMenuItem = new ccMenuItem("Delete " + ccObjectManager.getContainerName() + "(s)",
																								 6,
																								 new EventHandler(ERDeleteLineHandler),
																								 AppState.Multiple_Doc_Selected_Grid1);

			lstContextMenuItems.Add(oContextMenuItem);

			lstContextMenuItems.Add(ccMenuItem.GetSeparatorItem(7));

			oContextMenuItem = new ccMenuItem("Print " + ccObjectManager.getContainerName(),
																								 8,
																								 new EventHandler(FolderGridPrintContextMenuClick),
																								 AppState.Doc_Selected_Grid1);
			lstContextMenuItems.Add(oContextMenuItem);

			lstContextMenuItems.Add(ccMenuItem.GetSeparatorItem(9));

			oContextMenuItem = new ccMenuItem("Pin All " +
																				ccObjectManager.getContainerName() + "s",
																				10,
																				new EventHandler(cmdPin_Click),
																				AppState.Multiple_Doc_Selected_Grid1);
			lstContextMenuItems.Add(oContextMenuItem);

			// The popup handler enables or disables the export items each time the menu opens. The
			// Popup event below updates the pin item's text each time the menu opens.
			ccContextMenu oContextMenu = new ccContextMenu(lstContextMenuItems, new EventHandler(MenuPopUpEventHandler));

			oContextMenu.Popup += new EventHandler(oContextMenu_Popup);

			oERManagerGridManager.ContainerGridView.setMenuContext(oContextMenu);
		}

		private void SetupReportExpenseReportSubContextMenu(List<ccMenuItem> lstContextMenuItems)
		{
			List<ccMenuItem> lstSubContextMenuItems = new List<ccMenuItem>();

			ccMenuItem oContextMenuItem = new ccMenuItem("PDF",
																									 2,
																									 new EventHandler(FolderGridContextExportToReportPDF_ItemClick),
																									 AppState.Multiple_Doc_Selected_Grid2);
			lstSubContextMenuItems.Add(oContextMenuItem);

			lstSubContextMenuItems.Add(ccMenuItem.GetSeparatorItem(4));

			oContextMenuItem = new ccMenuItem("Excel",
																			   5,
																			   new EventHandler(ccExportManager.ExportFoldersToXLS_ItemClick),
																			   AppState.Multiple_Doc_Selected_Grid2);
			lstSubContextMenuItems.Add(oContextMenuItem);
			oContextMenuItem = new ccMenuItem("Word (.rtf)",
																			   7,
																			   new EventHandler(FolderGridExportToRTF_ItemClick),
																			   AppState.Multiple_Doc_Selected_Grid2);
			lstSubContextMenuItems.Add(oContextMenuItem);

			oContextMenuItem = new ccMenuItem("Web Page (.html)",
																			   8,
																			   new EventHandler(FolderGridContextToHTML_ItemClick),
																			   AppState.Multiple_Doc_Selected_Grid2);
			lstSubContextMenuItems.Add(oContextMenuItem);

			// A null handler makes this a parent item. Its children are the report formats
			// collected above.
			oContextMenuItem = new ccMenuItem("folderExpenseReport",
																																   "Expense Reports",
																																   3,
																																 null,
																																 AppState.Multiple_Doc_Selected_Grid2,
																																 lstSubContextMenuItems.ToArray());
			lstContextMenuItems.Add(oContextMenuItem);
		}

		private void SetupExportExpenseReportSubContextMenu(List<ccMenuItem> lstContextMenuItems, List<ccMenuItem> lstExportSubMenuItems)
		{
			ccMenuItem oContextMenuItem = new ccMenuItem("Access/Excel (.csv)",
																										6,
																										new EventHandler(FolderGridExportToCSV_ItemClick),
																										AppState.Multiple_Doc_Selected_Grid1);
			lstExportSubMenuItems.Add(oContextMenuItem);

			lstExportSubMenuItems.Add(ccMenuItem.GetSeparatorItem(4));

			oContextMenuItem = new ccMenuItem("PDF (Searchable)",
																										3,
																					  new EventHandler(ccExportManager.ExportFoldersToPDF_ItemClick),
																					  AppState.Multiple_Doc_Selected_Grid1);
			lstExportSubMenuItems.Add(oContextMenuItem);

			lstExportSubMenuItems.Add(ccMenuItem.GetSeparatorItem(9));

			oContextMenuItem = new ccMenuItem("Quicken (.qif)",
																										10,
																										new EventHandler(ccExportManager.ExportFoldersToQIF_ItemClick),
																										AppState.Multiple_Doc_Selected_Grid1);
			lstExportSubMenuItems.Add(oContextMenuItem);

			oContextMenuItem = new ccMenuItem("QuickBooks (Direct)",
											11,
											new EventHandler(ccExportManager.ExportFoldersToQBSDK_ItemClick),
											AppState.Multiple_Doc_Selected_Grid1);
			lstExportSubMenuItems.Add(oContextMenuItem);


			oContextMenuItem = new ccMenuItem("QuickBooks (.iif)",
																										12,
																					  new EventHandler(ccExportManager.ExportFoldersToIIF_ItemClick),
																					  AppState.Multiple_Doc_Selected_Grid1);
			lstExportSubMenuItems.Add(oContextMenuItem);

			oContextMenuItem = new ccMenuItem("MS Money (.ofx)",
																				13,
																				new EventHandler(ccExportManager.ExportFoldersToOFX_ItemClick),
																				AppState.Multiple_Doc_Selected_Grid1);

			lstExportSubMenuItems.Add(oContextMenuItem);

			// The export submenu is added here, after the calling method has already put in the
			// archive-file export item and its separator.
			oContextMenuItem = new ccMenuItem("folderExport","Export " + ccObjectManager.getContainerName() + "(s) to",
																									3,
																									null,
																									AppState.Multiple_Doc_Selected_Grid1,
																									lstExportSubMenuItems.ToArray());
			lstContextMenuItems.Add(oContextMenuItem);

		}

		private void moveReceiptContextHandler(object sender, EventArgs e)
		{
			CopyOrMoveSelectedReceipts(false);
		}

		private void oContextMenu_Popup(object sender, EventArgs e)
		{
			SetPinContextMenuItemText();
		}

		///<summary>
        /// Sets up the event handlers for the Under-lying grids
		///</summary>
		private void setupEventHandler()
		{
			try
			{
				oERManagerGridManager.ContainerGridView.setFocusGainedHandler(new GridChangedDelegate(TopGridRowChangedHandler));
				oERManagerGridManager.ContainerGridView.setLineItemHandler(new RowNumberDelegate(TopGridContentsChangedHandler));

				oERManagerGridManager.DocumentGridView.setFocusGainedHandler(new GridChangedDelegate(BottomGridRowChangedHandler));
				oERManagerGridManager.DocumentGridView.setItemValidatingHandler(new GridChangedDelegate(BottomGridValidatingHandler));
			}
			catch (Exception oException)
			{
				Logger.logError(sCLASSNAME,
											"setupEventHandler",
											oException);
			}
		}
		/// <summary>
		/// Handler for clearing out any temporarily active ccMenuItems for the Export menus
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void ExportMenuPopupEventHandler(object sender, EventArgs e)
		{
			ToolStripMenuItem oExportToolStripMenuItem = (ToolStripMenuItem)sender;
			MenuHelper.EnableOrDisableExportMenuItems(oExportToolStripMenuItem, this);
		}
		/// <summary>
		/// Called by MenuPopUpEventHandlers Attached to NRContextMenus
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MenuPopUpEventHandler(object sender, EventArgs e)
		{
			ccContextMenu oContextMenu = sender as ccContextMenu;

			// This handler is only valid on a ccContextMenu sender; any other sender throws
			// instead of being ignored.
			if (oContextMenu == null)
			{
				throw new Exception("Could not cast sender to ccMenuItem in MenuPopUpEventHandler");
			}
			MenuHelper.EnableOrDisableFolderExportContextMenuItems(oContextMenu, this);
			MenuHelper.EnableOrDisableReceiptExportContextMenuItems(oContextMenu, this);
		}

		private void ERInsertLineHandler(object sender, EventArgs e)
		{
			CreateNewContainer();
		}

		private void ERInsertExpenseReportLineHandler(object sender, EventArgs e)
		{
			InsertExpenseReportLine();
		}

		/// <summary>
		/// Code to insert a new expense report.
		/// </summary>
		internal void InsertExpenseReportLine()
		{
			try
			{
				// The cabinet list's last selection is saved so the temporary override below can
				// be undone after the container is created.
				ccListItem oBackup = ccObjectManager.getListManager().getList(enumObjectTypes.CabinetNameId).LastItemSelected;

				int iNRTDefaultCabinetNameID = -2391;	//EXPENSE_REPORT

				// Fool the system into thinking that the last item selected was 
				// from the ListView that specifies Container Names
				ccObjectManager.getListManager().getList(enumObjectTypes.CabinetNameId).LastItemSelected = ccObjectManager.getListManager().getList(enumObjectTypes.CabinetNameId).GetItemById(iNRTDefaultCabinetNameID);

				CreateNewContainer();

				// Put things back.
				ccObjectManager.getListManager().getList(enumObjectTypes.CabinetNameId).LastItemSelected = oBackup;
			}
			catch (Exception oException)
			{
				Logger.logError(sCLASSNAME,
								"InsertExpenseReportLine",
								oException);
			}
		}

		/// <summary>
		/// Handler for Send Email menu item
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ERMailLineHandler(object sender, EventArgs e)
		{
			try
			{
				oERGrid.Focus();
				ccObjectManager.getMDI().mailExpenseReport();
			}
			catch (Exception oException)
			{
				Logger.logError(sCLASSNAME,
											"ERMailLineHandler",
											oException);
			}
		}

		/// <summary>
		/// Handles click events for the delete icon/menu item.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ERDeleteLineHandler(object sender, EventArgs e)
		{
			DeleteExpenseReportLine();
		}

		private static void ArchiveHandler(object sender, EventArgs e)
		{
			ccExportManager.ArchiveToNRFile();
		}

		private static void ExportToNRFileHandler(object sender, EventArgs e)
		{
			ccExportManager.ExportToNRFile();
		}
		
		/// <summary>
		/// Handles deletion of one or more expense reports
		/// </summary>
		internal void DeleteExpenseReportLine()
		{
			try
			{
				oERGrid.Focus();
				// Pending cell edits in both grids are committed first, so the values typed into a
				// row are saved and not lost when its row is removed.
				ForceGridsCellSetToGuaranteeCellLostFocusAndDataBeingSaved();
				ccCursor.WaitCursor();

				// The receipt IDs are read from the container cache after the grid delete, and
				// both the folder and its receipts are then removed from the expense report data
				// cache.
				List<ccID> oDeletedExpenseReportIDsList = oERManagerGridManager.ContainerGridView.DeleteDocuments();

				if (oDeletedExpenseReportIDsList.Count > 0)
				{
					ArrayList lstReceiptIDs = new ArrayList();

					int expenseReportCnt = oDeletedExpenseReportIDsList.Count;
					for (int indx = 0; indx < expenseReportCnt; indx++)
					{
						ccID expenseReportID = oDeletedExpenseReportIDsList[indx];

						ArrayList lstDeletedCachedReceiptIDsForSingleExpenseReport = ccObjectManager.getContainerCache(enumObjectTypes.ExpenseReport).getContainer(expenseReportID).getAllDocumentIds();
						lstReceiptIDs.AddRange(lstDeletedCachedReceiptIDsForSingleExpenseReport);

						ccObjectManager.getDataCache(enumObjectTypes.ExpenseReport).removeData(expenseReportID);
					}


					int iReceiptCnt = lstReceiptIDs.Count;

					for (int indx = 0; indx < iReceiptCnt; indx++)
					{
						ccID oReceiptID = lstReceiptIDs[indx] as ccID;
						ccObjectManager.getDataCache(enumObjectTypes.ExpenseReport).removeData(oReceiptID);
					}
				}

				// If the last folder was deleted, the screen is cleared. Otherwise the focus is
				// re-applied so the receipt grid and comment panels follow the new focused folder.
				if (oERManagerGridManager.ContainerGridView.RowCount == 0)
				{
					ClearAllNow();
				}
				else
				{
					oERManagerGridManager.ContainerGridView.refocusCurrentRow();
				}
			}
			catch (Exception oException)
			{
				Logger.logError(sCLASSNAME,
											"ERDeleteLineHandler",
											oException);

			}
			finally
			{
				ccCursor.Default();
			}
		}

		private void ForceGridsCellSetToGuaranteeCellLostFocusAndDataBeingSaved()
		{
			GridManager.ContainerGridView.forceCellSet();
			GridManager.DocumentGridView.forceCellSet();

		}

		private void RecInsertLineHandler(object sender, EventArgs e)
		{
			createNewExpenseReportAndDocument(true);
		}

		/// <summary>
		/// Creates a document in the currently selected expense report
		/// 
		/// Used by lots of places.
		/// </summary>
		/// <param name="bSetImageViewer"></param>
		/// <returns></returns>
		public acDocument createNewExpenseReportAndDocument(bool bSetImageViewer)
		{
			bool foundError = false;
			ccID oContainerID = oERManagerGridManager.ContainerGridView.FocusedRowId;
			if (oContainerID != null)
			{
				acContainer oContainer = ccObjectManager.getContainerCache(enumObjectTypes.ExpenseReport).getContainer(oContainerID);
				// A missing or sample folder counts the same as no folder selected, so a new
				// folder is created below. The in-progress dialog is hidden while the message box
				// is shown, then restored.
				if (oContainer == null || oContainer.IsSample)
				{
					ccInProgressDialog.HideInProgressDialog();
					MessageBox.Show(ccObjectManager.GetActiveDialog(), "You are trying to create an item in a sample folder.  This is not recommended.  A new folder will automatically be created.", "Scanning", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					ccInProgressDialog.UnHideInProgressDialog();
					foundError = true;
				}
			}
			else
			{
				foundError = true;
			}

			if (foundError)
			{
				CreateNewContainer();
			}

			oReceiptGrid.Focus();
			// Here the focused folder is either the one the user chose or the folder created
			// above. createReceipt still checks for null in case creation left no row focused.
			return createReceipt(bSetImageViewer);
		}

		private acDocument createReceipt(bool bSetImageViewer)
		{
			ccID oContainerID = oERManagerGridManager.ContainerGridView.FocusedRowId;
			//if no Expense Report is selected, then exit.
			if (oContainerID == null)
			{
				MessageBox.Show(this, "Please select a folder to continue.", "Insert Row", MessageBoxButtons.OK, MessageBoxIcon.None);
				// On this path the in-progress dialog is stopped, not just hidden, because no
				// receipt will be created.
				ccInProgressDialog.StopInProgressDialog();
				return null;
			}

			return CreateDocument(oContainerID, bSetImageViewer);
		}

		/// <summary>
		/// Creates a new document, and propagates it to the screen.
		/// </summary>
		/// <param name="oContainerID"></param>
		/// <param name="bSetImageViewer"></param>
		/// <returns></returns>
		public acDocument CreateDocument(ccID oContainerID, bool bSetImageViewer)
		{
			// This must run before createDocument, so that the new receipt goes into the folder
			// the caller named and not into a different focused row.
			oERManagerGridManager.ContainerGridView.ValidateFocusedRowIsRowBeingWorkedOn(oContainerID);

			acDocument oNewCreatedDocument = oERManagerGridManager.DocumentGridView.createDocument(oContainerID);

			//This needs to be the only spot where we tag a line for being toutched
			//The reason is to stop the initial commentPanel setting selected_Date toutched from
			//marking it touched.
			oNewCreatedDocument.getLineItem().DateModified = DateTime.Now;

			if (bSetImageViewer)
			{
				setImageViewerImage(oNewCreatedDocument.ID);
			}

			oNewCreatedDocument.populateVisualDisplay();

			// Only add it to the filter if the parent container is not selected.
			if (!GridManager.ContainerGridView.GetSelectedDocumentIDs().Contains(oContainerID))
			{
				GridManager.DocumentDataView.removeFromFilter(oNewCreatedDocument.ID.ToString());
			}

			return oNewCreatedDocument;
		}

		private void RecSplitTransaction(object sender, EventArgs e)
		{
			SplitTransaction();
		}

		/// <summary>
		/// Code to split a receipt into multiple receipts.
		/// 
		/// The dialog for making this happen is in ccSplitTransactionForm
		/// </summary>
		internal void SplitTransaction()
		{
			try
			{
				oReceiptGrid.Focus();
				ccID oDocumentID = oERManagerGridManager.DocumentGridView.FocusedRowId;
				ccElRec oElRec = ccObjectManager.getContainerCache(enumObjectTypes.ElRec).getContainerByDocID(oDocumentID).getDocument(oDocumentID) as ccElRec;

				decimal dTotalAmount = oElRec.getLineItem().TotalAmount;
				// Splitting a total below 1 is refused before the dialog opens. A total of 0.99,
				// for example, shows the usage message and nothing changes.
				if (dTotalAmount < 1)
				{
					acUserMessages.showUserMessage(enumMessageNames.UsageError_CheapBastard);
					return;
				}

				ccSplitTransactionForm oSplitForm = new ccSplitTransactionForm(oElRec);

				oSplitForm.ShowDialog(this);
				ccElRecAmounts oSplitAmounts = oSplitForm.getValues();

				// A null result or a null amount list means the dialog produced no split, so
				// nothing is duplicated.
				if (oSplitAmounts == null || oSplitAmounts.olstAmount == null)
				{
					return;
				}

				acContainer oContainer = ccObjectManager.getContainerCache(enumObjectTypes.ElRec).getContainerByDocID(oDocumentID);
				// The dialog returns one amount per resulting receipt, and the original is reused
				// as one of them. For a three-way split, Count - 1 = 2 copies are made, and the
				// original is added to the end of the list below.
				ArrayList lstDuplicates =
					oERManagerGridManager.DocumentGridView.duplicateRows(oElRec, (oSplitAmounts.olstAmount.Count - 1), true, true);

				string visibleSplitGroupName = ccObjectManager.getUserRules().getNextSplitGroupName();
				ccID splitGroupID = new ccID(enumObjectTypes.SplitCommentVisisbleID);

				// Because the original is added last, it takes the last entry of each amount list
				// and the highest split suffix. With a group named "A", a three-way split gives
				// to the copies and A-3 to the original.
				lstDuplicates.Add(oElRec);

				ccSplitComment oSplitItem = new ccSplitComment(null, false);
				for (int indx = 0; indx < lstDuplicates.Count; indx++)
				{
					ccElRec oModifiedElRec = lstDuplicates[indx] as ccElRec;

					// Every amount list is indexed by the same position, so the sales tax, GST and
					// PST lists must have at least as many entries as the amount list.
					oModifiedElRec.getLineItem().TotalAmount = Math.Round((decimal)oSplitAmounts.olstAmount[indx], 2);
					oModifiedElRec.getLineItem().SalesTax = Math.Round((decimal)oSplitAmounts.olstSalesTax[indx], 2);
					oModifiedElRec.getLineItem().GST = Math.Round((decimal)oSplitAmounts.olstGST[indx], 2);
					oModifiedElRec.getLineItem().PST = Math.Round((decimal)oSplitAmounts.olstPST[indx], 2);
					oModifiedElRec.getLineItem().VisibleSplitId = visibleSplitGroupName + "-" + (indx + 1);
					oModifiedElRec.getLineItem().SplitID = splitGroupID;
					// All parts share one split comment object, the original total and the part
					// count, so each part records which split it belongs to and how large it was.
					oModifiedElRec.getLineItem().setNewSplitComment(oSplitItem, dTotalAmount, lstDuplicates.Count);

					oContainer.addDocument(oModifiedElRec);
				}

				oElRec.populateVisualDisplay();
				// Sorting by the visible split ID keeps the parts of the split next to each other
				// in the receipt grid.
				oERManagerGridManager.DocumentGridView.singleColumnSort("VisibleSplitId", false);
				oERManagerGridManager.DocumentGridView.refocusCurrentRow();
			}
			catch (Exception oException)
			{
				Logger.logError(sCLASSNAME,
											"RecSplitTransaction",
											oException);
			}
		}

		private void RecCombineTransaction(object sender, EventArgs e)
		{
			CombineLine();
		}

		/// <summary>
		/// Code to combine multiple receipts into one.
		/// </summary>
		internal void CombineLine()
		{
			try
			{
				int[] aiSelectedGridRows = oERManagerGridManager.DocumentGridView.GetSelectedRows();
				int iSelectedGridRowCount = aiSelectedGridRows.Length;
				// Combining needs at least two selected rows; with zero or one selected the method
				// shows a message and returns before any dialog or transaction starts.
				if (iSelectedGridRowCount <= 1)
				{
					MessageBox.Show(this, "Please select multiple receipts to combine.", "Combine Receipts", MessageBoxButtons.OK, MessageBoxIcon.None);
					return;
				}

				bool focusedOnSelectedRow = false;
				ccMultiValueHashTable ohlstReceipts = new ccMultiValueHashTable();
				for (int iLoop = 0; iLoop < iSelectedGridRowCount; iLoop++)
				{
					int iRow = aiSelectedGridRows[iLoop];
					DataRow oRow = oERManagerGridManager.DocumentDataView[iRow].Row;
					ccID oID = (ccID)oRow[enumCommonColumnNames.nr_row_id.ToString()];
					ccElRec oReceipt = ccObjectManager.getContainerCache(enumObjectTypes.ExpenseReport).getDocumentByDocID(oID) as ccElRec;
					// Keys are grid row handles plus one, so a handle of 0 is stored under key 1.
					// The lookup of the target receipt and the skip test in the merge loop both
					// add the same 1 and must stay in step with this offset.
					ohlstReceipts.Add(aiSelectedGridRows[iLoop] + 1, oReceipt);
					if (oERManagerGridManager.DocumentGridView.FocusedRowHandle == iRow)
					{
						focusedOnSelectedRow = true;
					}
				}

				// The focused row becomes the target that the others are merged into, so it has to
				// be one of the selected rows. Otherwise the key lookup for the target would find
				// no entry.
				if (focusedOnSelectedRow == false)
				{
					MessageBox.Show(this, "The active row (indicated by an arrow) is not highlighted. Please make sure all the rows you wish to combine are highlighted.", "Combine Receipts", MessageBoxButtons.OK, MessageBoxIcon.None);
					return;
				}

				ccCombineLineItemsDialog oCombineLineItemDialog = new ccCombineLineItemsDialog(iSelectedGridRowCount, "Receipt");

				// Pushes any pending cell edit into the row before the dialog takes focus, so the
				// target receipt is saved with the value the user just typed.
				oERManagerGridManager.DocumentGridView.UpdateCurrentRow();
				DialogResult result = oCombineLineItemDialog.ShowDialog(ccObjectManager.getMDI());
				if (result == DialogResult.OK)
				{
					ccCursor.WaitCursor();
					// Everything from here to the commit runs in one database transaction. If any
					// step throws, the catch block rolls it back, and the rollback handler clears
					// the grids.
					DBConnection.StartTransaction(MDIParent.HandleRollbackWithClearGrids);

					// Example: if the focused row handle is 3, the target is the receipt stored
					// under key 4. Every other key is a source whose images move into it and whose
					// row is then deleted.
					int iTargetConsolidationIndex = oERManagerGridManager.DocumentGridView.FocusedRowHandle;
					ccElRec oTargetReceipt = (ccElRec)((ArrayList)ohlstReceipts[iTargetConsolidationIndex + 1])[0];

					IDictionaryEnumerator oEnumerator = ohlstReceipts.GetEnumerator();
					List<ccID> lstReceiptSourcesToDelete = new List<ccID>();

					// We need to iterate through all selected Documents.  In the case of the document that we are going to be combining into, 
					// we may wish to combine our images into this one.  For all others, the image list is attripted to the one we are combining to
					// and the other ones are marked for deletion.
					while (oEnumerator.MoveNext())
					{
						if ((int)oEnumerator.Key != iTargetConsolidationIndex + 1)
						{
							ccElRec oSourceReceiptImage = (ccElRec)((ArrayList)oEnumerator.Value)[0];
							lstReceiptSourcesToDelete.Add(oSourceReceiptImage.ID);																							
							oTargetReceipt.DocumentImageManager.mergeImagesInto(oSourceReceiptImage.DocumentImageManager.getImageList());
						}
					}

					// The sources are deleted before the target is saved, and both happen inside
					// the open transaction, so a failure leaves neither the deletions nor the
					// merged images committed.
					oERManagerGridManager.DocumentGridView.DeleteDocuments(lstReceiptSourcesToDelete, false, true);
					oTargetReceipt.save();
					
					DBConnection.CommitCurrentTransaction();
					oTargetReceipt.populateVisualDisplay();
					oERManagerGridManager.DocumentGridView.selectRowByID(oTargetReceipt.ID, true);
					setImageViewerImage(oTargetReceipt.ID);
					// The clipboard may still hold IDs of the receipts that were just deleted, so
					// it is cleared after the commit.
					ccNRClipBoard.clearClipBoardz(enumObjectTypes.ExpenseReport);
				}
			}
			catch (Exception oException)
			{
				// The same rollback call runs for failures that happen before the transaction was
				// started, such as an error while building the selection.
				DBConnection.RollBackCurrentTransaction();
				Logger.logError(sCLASSNAME, "CombineLine()", oException);
			}
			finally
			{
				ccCursor.ForceDefault();
			}
		}

		private void RecDeleteLineHandler(object sender, EventArgs e)
		{
			DeleteReceiptLine();
		}

		/// <summary>
		/// Code to delete multiple receipts.
		/// </summary>
		internal void DeleteReceiptLine()
		{
			try
			{
				oReceiptGrid.Focus();
				ccCursor.WaitCursor();

				List<ccID> agRecIDs = oERManagerGridManager.DocumentGridView.DeleteDocuments();
				CleanUpAfterDelete(agRecIDs);
			}
			catch (Exception oException)
			{
				Logger.logError(sCLASSNAME,
										 "DeleteReceiptLine",
										 oException);
			}
			finally
			{
				ccCursor.Default();
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			try
			{
				displayLastViewedDocs();
			}
			catch (Exception oException)
			{
				Logger.logError(sCLASSNAME,
						"ccExpenseReportManagerScreen_Load()",
						oException);
			}
			base.OnLoad(e);
		}

		protected override void OnActivated(EventArgs e)
		{
			ccObjectManager.setActivePrintForm(this);
			ccObjectManager.setActiveForm(this);
			ccObjectManager.setActiveImageViewer(getImageViewer());
			getImageViewer().refreshImageViewer();

			// Don't know if this should be in this hook or in setTabSelected, but if the go with setTabSelected then
			// then there is a problem with the Image getting updated on the front screen.
			if (tabInformation.SelectedTab.Name.Equals("tabReceiptCommentPanel"))
			{
				acComment.CurrentCommentPanel = ReceiptCommentPanel;
				if (oERManagerGridManager.DocumentGridView.HasFocusedRow)
				{
					oERManagerGridManager.DocumentGridView.forceCellSet();
				}
			}
			else if (tabInformation.SelectedTab.Name.Equals("tabERCommentPanel"))
			{
				acComment.CurrentCommentPanel = ERCommentPanel;
				if (oERManagerGridManager.ContainerGridView.HasFocusedRow)
				{
					oERManagerGridManager.ContainerGridView.forceCellSet();
				}
			}
			base.OnActivated(e);
		}

		/// <summary>
		/// Need this to flush out data and save when the screen is closing
		/// </summary>
		/// <param name="e"></param>
		protected override void OnClosing(CancelEventArgs e)
		{
			try
			{
				// Expense reports are saved before the base closing runs, and a failed save is
				// logged without cancelling the close.
				saveExpenseReports(false);
			}
			catch (Exception oException)
			{
				Logger.logError(sCLASSNAME,
										"Closing",
										oException);
			}
			base.OnClosing(e);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
				// The Control flag on both grids is cleared on every key release, not just when
				// Control itself is released.
				oERManagerGridManager.ContainerGridView.setControlPressed(false);
				oERManagerGridManager.DocumentGridView.setControlPressed(false);
			
			base.OnKeyUp(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// When the main window handles the key for reindexing, the key is consumed here and
			// the base handler is skipped.
			if (ccObjectManager.getMDI().HandleReindex(e))
				return;

			if (e.Control)
			{
				oERManagerGridManager.ContainerGridView.setControlPressed(true);
				oERManagerGridManager.DocumentGridView.setControlPressed(true);
			}
			else
			{
				e.Handled = false;
			}

			base.OnKeyDown(e);
		}

		internal void refreshUserNamesInExpenseReports()
		{
			ccDataView oPopulatedTopGridDataView = ERManagerGridManager.ContainerDataView;
			// Only rows visible in the current top grid view are refreshed, so folders that are
			// filtered out keep their old display.
			for (int indx = 0; indx < ERManagerGridManager.ContainerGridView.RowCount; indx++)
			{
				DataRow oExpenseReportRow = oPopulatedTopGridDataView[indx].Row;
				ccID oExpenseReportID = oExpenseReportRow[enumCommonColumnNames.nr_row_id.ToString()] as ccID;
				ccExpenseReport oExpenseReport = (ccExpenseReport)ccObjectManager.getContainerCache(enumObjectTypes.ExpenseReport).getContainer(oExpenseReportID);
				oExpenseReport.populateVisualDisplay();
			}
		}
	}
}
