/*
 * Runs the document manager form's lifecycle, find, save, delete and grid events over two linked
 * grids reached through oGridManager: a folder (container) grid on top and a document grid below
 * it, with oImageViewer showing the pages of the focused document. A find clears the screen
 * through ClearAll, which saves dirty folders first and stops if that fails. It then loads folders
 * into the top grid's filter and loads only the focused folder's documents into the bottom grid,
 * sorted with DateModified descending appended. Shared fields tie the steps together:
 * _iFolderCount and _iDigitalDocCount feed the header messages, _updateHeaderText gates the header
 * setters, and bSaveTimerOn with timerSave controls how long lblSaving stays visible.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;


using log4net;

using PeltaBex.SynoNix.SDK.Interop;

using MiraTro.Components.Interfaces;
using MiraTro.Components.Logging;


using com.elmeren.containers;
using com.elmeren.datamodel;
using com.elmeren.database;
using com.elmeren.database.factories;
using com.elmeren.documents;
using com.elmeren.documents.image;
using com.elmeren.documents.lineitem;
using com.elmeren.documents.lineitem.comment;
using com.elmeren.gui.controls;
using com.elmeren.gui.events;
using com.elmeren.gui.menus;
using com.elmeren.gui.popupmessages;
using com.elmeren.printing;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;

namespace com.elmeren.gui.forms
{
	internal partial class ccDigitalDocManagerScreen : System.Windows.Forms.Form,IImageViewerHostScreen, IManagerScreen, IPrintDocument, IMakeScreenVisible 
	{
		#region Methods
		/// <summary>
		/// Moves one page out of each selected multi-page document into a new document in the same
		/// folder. The page moved is the viewer's current page when the viewer is showing that
		/// document, otherwise position 1. If a selected document has only one image, the message
		/// is shown and the method returns, so documents handled earlier in the loop stay separated
		/// and the final reselect is skipped.
		/// </summary>
		public void DDSeparateCurrentLineHandler(object sender, EventArgs e)
		{
			try
			{
				int [] aiRows =oGridManager.DocumentGridView.GetSelectedRows();
				int iNumRows = aiRows.Length;
				if (iNumRows == 0)
				{
					MessageBox.Show(this,"Please select a Multi-Page document to separate.", "Separate Multi-Page Document");
					return;
				}
				ccCursor.WaitCursor();
				
				for (int i = 0; i < iNumRows; i++)
				{
					int iHandle = aiRows[i];
					DataRow dr = oGridManager.DocumentDataView[iHandle].Row;
					ccID oDigitalDocID = dr["nr_row_id"] as ccID;
							
					// Any exception here or later in the loop, including a lookup that yields no
					// document, ends the whole operation in the catch below, which logs it.
					ccDigitalDoc oDigitalDocToSeparate = ccObjectManager.getContainerCache(enumObjectTypes.DigitalDocContainer).getDocumentByDocID(oDigitalDocID) as ccDigitalDoc;
					int iImageCount = oDigitalDocToSeparate.DocumentImageManager.ImageCount;
					if (iImageCount > 1)
					{				
						// Only the first returned entry is used as the new document that receives
						// the page.
						ArrayList newDocuments = oGridManager.DocumentGridView.duplicateRows(oDigitalDocToSeparate,1,true,false);

						// Example: the viewer is on page 3 of document A. Separating A moves the
						// page at position 3, while separating another selected document B moves
						// the page at position 1.
						int iPosition = oImageViewer.CurrentDocumentImagePosition;
						if (!oImageViewer.CurrentDocument.ID.Equals(oDigitalDocToSeparate.ID))
						{
							iPosition = 1;
						}
						// The image data is disposed when the block ends, after it has been merged
						// into the new document and deleted from the original.
						using (IImageData oNewImageData = oDigitalDocToSeparate.DocumentImageManager.getExistingImageData(iPosition))
						{
							ccDigitalDoc oDigitalDocNew = newDocuments[0] as ccDigitalDoc;
					
							acContainer newDigitalDocContainer = ccObjectManager.getContainerCache(enumObjectTypes.DigitalDocContainer).getContainer(oDigitalDocToSeparate.ContainerID);

							// The new document joins the original document's container before it
							// receives any image data.
							newDigitalDocContainer.addDocument(oDigitalDocNew);
							
							//add the image data
                            oDigitalDocNew.DocumentImageManager.mergeImageInto(oNewImageData);
                            oDigitalDocNew.populateVisualDisplay();
                            
                            
                            //finally, delete the separated image from the original
                            oDigitalDocToSeparate.DocumentImageManager.delete(iPosition, true);
                            oDigitalDocToSeparate.DocumentImageManager.save();
						} //eof using oNewImageData
					} else
					{
						MessageBox.Show(this,"Please select a Multi-Page document to separate.", "Separate Multi-Page Document");
						return;
					}					
			    }
			    // Reselects the focused row and reloads its images so the viewer no longer shows
			    // the page that was removed.
			    oGridManager.DocumentGridView.selectRowByID(oGridManager.DocumentGridView.FocusedRowId,true);
				setImageViewerImage(oGridManager.DocumentGridView.FocusedRowId);		
			} catch (Exception ex)
			{
				ccErrorLogger.logError(sCLASSNAME,"DDSeparateCurrentLineHandler()",ex);
			} finally
			{
				ccCursor.ForceDefault();			
			}				
		}
		/// <summary>
		/// Also called by the Delete key handler with null arguments. The grid view deletes the
		/// selected documents, and the IDs it returns drive the cache and viewer cleanup.
		/// </summary>
		public void deleteDocumentsLineHandler(object sender, EventArgs e)
		{
			try
			{
				oDigitalDocGrid.Focus();
				ccCursor.WaitCursor();
				List<ccID> alDeletedIDs = oGridManager.DocumentGridView.DeleteDocuments();
				CleanUpAfterDelete(alDeletedIDs);
			}
			catch (Exception ex)
			{
				ccErrorLogger.logError(sCLASSNAME, "DDDeleteLineHandler", ex);
			}
			finally
			{
				ccCursor.Default();
			}			
		}
		/// <summary>
		/// Drops each deleted ID from the data cache, then points the viewer at whatever row the
		/// grid now focuses. If the grid no longer focuses a row, the images and document comments
		/// are cleared; the method finishes by calling Save().
		/// </summary>
		public void CleanUpAfterDelete(List<ccID> oDeletedIDs)
		{
			int iLimit = oDeletedIDs.Count;
			for(int index=0;index<iLimit; index++ )
			{
				ccObjectManager.getDataCache(enumObjectTypes.DigitalDocContainer).removeData(oDeletedIDs[index]);
			} //eof for index
			ccID focusedRowID = oGridManager.DocumentGridView.FocusedRowId;
			if (focusedRowID == null)
			{
				oImageViewer.SetImageList(null);
				DigitalDocCommentPanel.Controls.Clear();
				
			} 
			else
			{
				setImageViewerImage(focusedRowID);
			}		
			Save();
			return;
		}
		/// <summary>
		/// An exception from the setup steps is logged and base.OnLoad still runs, because it sits
		/// after the try/catch.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			try
			{
				displayLastViewedDocs();  //loadup
				timerFindMyStuffTip.Enabled = true;
				// Resets the layout when the header button plus a 15-pixel margin no longer fits
				// its panel; for example, a 40 px button in a 50 px panel gives 55 > 50.
				if (btnDigitalDoc.Height + 15 > pnlDigitalDoc.Height)
				{
					resetScreenLayout();
				}
			}
			catch (Exception ex)
			{
				ccErrorLogger.logError(sCLASSNAME, "ccDigitalDocManagerScreen_Load()", ex);
			}
            base.OnLoad(e);
		}
		/// <summary>
		/// On each activation, registers this form as the active print form, active form and active
		/// image viewer. It then picks the shared comment panel that matches the selected
		/// information tab and forces a cell set on the grid behind that tab, but only when that
		/// grid has a focused row.
		/// </summary>
		protected override void OnActivated(EventArgs e)
		{
			ccObjectManager.setActivePrintForm(this);
            //add this shell to the system will know iff we are in a shell.
            ccObjectManager.setActiveForm(this);
			ccObjectManager.setActiveImageViewer(getImageViewer());
            getImageViewer().refreshImageViewer();
			if (tabInformation.SelectedTab.Name.Equals("tabDigitalDocCommentPanel"))
			{
				acComment.CurrentCommentPanel = DigitalDocCommentPanel;
				if (GridManager.DocumentGridView.HasFocusedRow)
				{
					GridManager.DocumentGridView.forceCellSet();
				}
			} 
			else if (tabInformation.SelectedTab.Name.Equals("tabDDCommentPanel"))
			{
				acComment.CurrentCommentPanel = DDCommentPanel;  
				if (GridManager.ContainerGridView.HasFocusedRow)
				{
					GridManager.ContainerGridView.forceCellSet();
				}
			}
			base.OnActivated(e);
		}
		/// <summary>
		/// Saves without prompting before closing. saveDigitalDocContainers returns false only
		/// after catching an error, and in that case the close is cancelled and bExitOnClose goes
		/// back to false.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			try
			{
				bExitOnClose = true;
				if(!saveDigitalDocContainers(false))
				{//eof !saveDigitalDocContainers()
					e.Cancel = true;
					bExitOnClose = false;
				}//eof else !saveDigitalDocContainers()
			}
			catch (Exception ex)
			{
				ccErrorLogger.logError(sCLASSNAME,"Closing", ex);
			}
            base.OnClosing(e);
		}
		protected override void OnKeyDown(KeyEventArgs e)
		{
            // When the MDI reindex handling consumes the key, base.OnKeyDown is skipped as well.
            if (ccObjectManager.getMDI().HandleReindex(e))
            {
            	return;
			}

			// Holding Control marks both grids as control-pressed; OnKeyUp clears the mark on the
			// release of any key.
			if (e.Control)
			{
				oGridManager.ContainerGridView.setControlPressed(true);
				oGridManager.DocumentGridView.setControlPressed(true);
	
			} else
			{
				e.Handled = false;
			}
            base.OnKeyDown(e);
		}
		protected override void OnKeyUp(KeyEventArgs e)
		{			
			oGridManager.ContainerGridView.setControlPressed(false);
	        oGridManager.DocumentGridView.setControlPressed(false);
            base.OnKeyUp(e);
		}
		#endregion
		#region Properties
		public bool HasBeenShown
		{
			get { return hasBeenShown; }
		    set { hasBeenShown = value; }
		}
		#endregion
		#region Implementation of IMakeScreenVisible
		/// <summary>
		/// Shows the form, marks it as shown and has the viewer broadcast its state. It then maps
		/// each grid's selected row count to a state: 0 gives No_Doc_Selected, 1 gives Doc_Selected
		/// and anything higher gives Multiple_Doc_Selected. Example: three folders and one document
		/// selected produce Multiple_Doc_Selected_Grid1 and then Doc_Selected_Grid2.
		/// </summary>
		public void MakeScreenVisible() 
		{
			Show();
			BringToFront();
			hasBeenShown = true;
			getImageViewer().BroadcastState();  //make sure we are seen and heard.
            int iRowCount = oGridManager.ContainerGridView.SelectedRowsCount;
            switch(iRowCount)
            {
				case 0:
					EnableOrDisableControlsBasedOnNewState(AppState.No_Doc_Selected_Grid1);
					break;
				case 1:
					EnableOrDisableControlsBasedOnNewState(AppState.Doc_Selected_Grid1);
					break;
				default:
					EnableOrDisableControlsBasedOnNewState(AppState.Multiple_Doc_Selected_Grid1);
					break;
            }
            iRowCount = oGridManager.DocumentGridView.SelectedRowsCount;
            switch(iRowCount)
            {
				case 0:
					EnableOrDisableControlsBasedOnNewState(AppState.No_Doc_Selected_Grid2);
					break;
				case 1:
					EnableOrDisableControlsBasedOnNewState(AppState.Doc_Selected_Grid2);
					break;
				default:
					EnableOrDisableControlsBasedOnNewState(AppState.Multiple_Doc_Selected_Grid2);
					break;
            }
            return;
		}

        /// <summary>
        /// Does nothing when no enabling manager is registered for the DigitalDocContainer type.
        /// </summary>
        private static void EnableOrDisableControlsBasedOnNewState(AppState state)
        {
            ControlEnablingManager manager = ccObjectManager.GetControlEnablingManager(enumObjectTypes.DigitalDocContainer);
			if(manager != null) 
			{
				manager.UpdateToNewState(state);
			}
           
            return;
        }
		
        
		#endregion
        public void RefreshUserLists()
        {
			oAdvancedFindControl.RefreshUserLists();	
        }

		#region Implementation of IImageViewerHostScreen
		public void showScanWindow(bool bVisible)
		{
			oImageViewer.Visible = bVisible;
		}
		public ccImageViewer getImageViewer()
		{
			return oImageViewer;
		}
		#endregion
		#region Business Logic for Find
		/// <summary>
		/// Replaces the grids' contents with the folders loaded by the factory. It returns the
		/// folder count when eObjectType is DigitalDocContainer and the document count otherwise.
		/// It returns 0 when ClearAll fails, and returns 0 counts when every loaded folder is
		/// deleted.
		/// </summary>
		internal int processFindControlSearch(IDocumentFolderFactory factory,enumObjectTypes eObjectType)
		{
			//when searching the dbase we still dont know how many documents exists
			//we have to count the containers alone
			_iFolderCount = 0;
			// Both counters are reset before the try, so an exception further down still returns
			// whatever was counted up to that point.
			_iDigitalDocCount = 0;
			
			try
			{
				ccCursor.WaitCursor();
				
				if (!ClearAll(false))
				{
					ccCursor.Default();
					return 0;
				}
				
				List<ccDigitalDocContainer> ccDigitalDocContainers =  factory.LoadDocumentFolders();
				
			    bool bFoundContainers = false;
			    // This first pass only counts folders that are not deleted, so the insert loop
			    // below knows which insert is the last.
			    for(int i = 0; i < ccDigitalDocContainers.Count; i++)
			    {
					ccDigitalDocContainer oDigitalDocContainer = ccDigitalDocContainers[i];
					//it is possible that our search generated deleted containers
					//Get rid of these here
					//BP-7928 fix - Do not display the deleted 
					if (!oDigitalDocContainer.Deleted)
					{
						bFoundContainers = true;
						_iFolderCount++;
					}
					
				}
				// With no live folders only the header messages change; the grids stay as ClearAll
				// left them.
				if (!bFoundContainers)
				{
					SetFolderHeaderText(sBASE_MESSAGE_NO_DDCS);
					SetDocumentHeaderText(sBASE_MESSAGE_NO_DigitalDocs);
				} else
				{
					
					// Both views stay in init mode while their filters are rebuilt. The finally
					// block ends init for any view still loading if an exception interrupts this.
					oGridManager.ContainerGridView.BeginInit();
				    oGridManager.DocumentGridView.BeginInit();
				    
					oGridManager.ContainerDataView.clearAllFilters();
					oGridManager.DocumentDataView.clearAllFilters();
					oGridManager.ContainerDataView.ShowAllLines();
		
					oGridManager.ContainerDataView.sortGrid(oGridManager.ContainerGridView.getSortedColumns());
					
					GridManager.ContainerGridView.createLineNumberCallBack();
					
					ccDigitalDocContainer oDigitalDocContainer = null;
					int iInsertedFolders = 0;
				    for(int i = 0; i < ccDigitalDocContainers.Count; i++)
				    {
						oDigitalDocContainer = ccDigitalDocContainers[i];
						
						//Get rid of deleted containers
						if (!oDigitalDocContainer.Deleted)
						{
							// Example: with _iFolderCount 3, the third non-deleted folder inserted
							// makes ++iInsertedFolders equal 3, so it is the only insert flagged
							// as last.
							bool bLastContainer = (++iInsertedFolders == _iFolderCount);
							oGridManager.ContainerDataView.insertIntoFilter(oDigitalDocContainer.ID.ToString(),-1,false,bLastContainer);				
							// The document total counts visible documents across every live
							// folder, not only the folder that ends up focused.
							_iDigitalDocCount += oDigitalDocContainer.getAllVisibleDocumentIds().Count;
						}
					}
					//we need to move the grid sync up here..
					//this means that we have to select the first row manually here
					if (_iFolderCount > 0)
					{
						// The first row is selected by hand so that FocusedRowId below has a
						// folder to return.
						oGridManager.ContainerGridView.FocusedRowHandle = 0;
						oGridManager.ContainerGridView.SelectRow(0);
					}
					//get find his focused container
					ccID currentDigitalDocContainerID = oGridManager.ContainerGridView.FocusedRowId;
					if (currentDigitalDocContainerID != null)
					{
						//take the user down to the document grid
						oGridManager.ContainerGridView.refocusToColumn("row_counter");
						oDigitalDocContainer = ccObjectManager.getContainerCache(enumObjectTypes.DigitalDocContainer).getContainerByDocID(currentDigitalDocContainerID).getDocument(currentDigitalDocContainerID) as ccDigitalDocContainer;
					}
		
					if (oDigitalDocContainer != null)
					{
						// Only the focused folder's visible documents are placed into the document
						// grid's filter.
						ArrayList newFilterIDs = oDigitalDocContainer.getAllVisibleDocumentIds();
						int iLimit = newFilterIDs.Count;
						for(int i=0;i < iLimit;i++)
						{
							oGridManager.DocumentDataView.insertIntoFilter(newFilterIDs[i].ToString(),-1,false,false);
						}//eof for i
					}
		
		
					oGridManager.ContainerGridView.EndInit();
					oGridManager.DocumentGridView.EndInit();	
		
		
					// After EndInit the first folder row is focused and selected again, and the
					// current column is refocused when the container view is not the focused view.
					if (oGridManager.ContainerGridView.RowCount > 0)
					{
						oGridManager.ContainerGridView.FocusedRowHandle = 0;
						oGridManager.ContainerGridView.SelectRow(0);
					    if(!oGridManager.ContainerGridView.IsFocusedView)
			            {
							oGridManager.ContainerGridView.refocusCurrentColumn();
			            }
					}
					// Works on a clone of the document sort list and appends DateModified
					// descending unless that column is already in it. Example: [Vendor] becomes
					// [Vendor, DateModified desc], while [DateModified asc] is left as it is.
					ccSortedHashTable docSortedCols = oGridManager.DocumentGridView.getSortedColumns().Clone() as ccSortedHashTable;
					int iDocSortedColNumber = docSortedCols.Count;
					bool bModSortColFound = false;
			
					for(int i=0; i<iDocSortedColNumber; i++)
					{
						ccSortedGridColumn oCurrentDocSortedCol = (ccSortedGridColumn)docSortedCols.Get(i);
						if(oCurrentDocSortedCol.getSortColumnName().Equals("DateModified") == true)
						{
							bModSortColFound = true;
							break;
						}
					}
			
					if(bModSortColFound == false)
					{
				
						docSortedCols.Add(oGridManager.DocumentGridView.Columns["DateModified"].FieldName, 
						new ccSortedGridColumn(
							oGridManager.DocumentGridView.Columns["DateModified"].FieldName, 
							oGridManager.DocumentGridView.getGridColumnDataType(oGridManager.DocumentGridView.Columns["DateModified"].FieldName), 
							DevExpress.Data.ColumnSortOrder.Descending));	
					}
		
					oGridManager.DocumentDataView.sortGrid(docSortedCols);
		
					// Focuses the first document so its images load into the viewer; with no
					// documents, the viewer is cleared instead.
					if (oGridManager.DocumentGridView.RowCount > 0)
					{
						oGridManager.DocumentGridView.FocusedRowHandle = 0;
					    oGridManager.DocumentGridView.SelectRow(0);
					}
				
					ccID currentDigitalDocID = oGridManager.DocumentGridView.FocusedRowId;
					//This means cursor on first row!
					if (currentDigitalDocID != null)
					{
						setImageViewerImage(currentDigitalDocID);
						oGridManager.DocumentGridView.refocusToColumn("row_counter");
	
					} 
					else
					{
						//its ok if we didnt find a folder, but we should give the user the option to add a digitaldoc
						//this goes for the grid window, we dont want any remnants of a disaassociated
						//transaction to hover around		
						oImageViewer.SetImageList(null);				
					}
					// The header button takes a highlight color and shows the "Total Found" count.
					// timerRetrieve's tick later turns it white and replaces the count with the
					// visible row count.
					btnDigitalDoc.ForeColor = Color.FromArgb(255,255,128);
					
					SetFolderCountMessageInGridHeader(_iFolderCount);
					SetDocumentCountMessageInGridHeader(_iDigitalDocCount, " Total Found");
					//give the user the satisfying sound of the visbile counter changing!
					timerRetrieve.Stop();
					timerRetrieve.Start();
					
					// Focus passes through the document button and ends on the folder button.
					btnDigitalDoc.Focus();
					btnDigitalDocContainer.Focus();
				}
				ccCursor.Default();
			}
			catch (Exception ex)
			{
				ccCursor.ForceDefault();
				ccErrorLogger.logError(sCLASSNAME, "processFindControlSearch", ex);
			}
			finally
			{
				if(oGridManager.ContainerGridView.IsLoading) oGridManager.ContainerGridView.EndInit();
				if(oGridManager.DocumentGridView.IsLoading) oGridManager.DocumentGridView.EndInit();
			}
		
			if (eObjectType == enumObjectTypes.DigitalDocContainer)
			{
				return _iFolderCount;
			}
			else
			{
				return _iDigitalDocCount; //this is a global var
			}
		}
		#endregion

		#region UI Logic
		public int getPnlLeftWidth()
		{
			return pnlLeft.Width;
		}
		public int getPnlDigitalDocContainerHeight()
		{
			return pnlDigitalDocContainer.Height;
		}
		public int getPnlCommentBoxHeight()
		{
			return pnlCommentBox.Height;
		}
		/// <summary>
		/// Deletes the viewer's current page from the focused document and updates that row's Image
		/// and AttachedText columns. If nothing is selected, it selects the focused row first and
		/// returns when there is none. This method has no catch, so errors reach the caller after
		/// the finally refocuses the grid and closes the progress dialog.
		/// </summary>
		public void DeleteVisibleImage()
		{	
			try 
			{
				ccInProgressDialog.RunInProgressDialog("Deleting Image");	   
				int [] aiRows =oGridManager.DocumentGridView.GetSelectedRows();
				if (aiRows == null)
				{
					if (oGridManager.DocumentGridView.FocusedRowHandle >=0)
					{
						oGridManager.DocumentGridView.SelectRow(oGridManager.DocumentGridView.FocusedRowHandle);
						aiRows = oGridManager.DocumentGridView.GetSelectedRows();
						//bad happens if nulls get passed, pretty should get out of this
						if (aiRows == null)
						{
							return;
						}
					} else
					{
						return;
					}
				}
				ccID oDigitalDocID = oGridManager.DocumentGridView.FocusedRowId;
				// The focused row, not necessarily the first selected row, decides which document
				// loses a page.
				oCurrentDigitalDoc = ccObjectManager.getDDContainerCache().getContainerByDocID(oDigitalDocID).getDocument(oDigitalDocID) as ccDigitalDoc; 
				//gets rid of the currently viewed page of the first selected item
				oCurrentDigitalDoc.DocumentImageManager.delete(oImageViewer.CurrentPage - 1, true);
				//delete it frome the screen too
				oImageViewer.UpdateImageAfterDeletion();
				
				// The focused row handle is used as the index into the document data view.
				DataRow dr = oGridManager.DocumentDataView[oGridManager.DocumentGridView.FocusedRowHandle].Row;
				dr.BeginEdit();
				dr["Image"] = oCurrentDigitalDoc.getAttachedStatus();
				//attachedtext, because document text is something that attached status is not.
				dr["AttachedText"]	= oCurrentDigitalDoc.getAttachedText();
				dr.EndEdit();
				// Changes are accepted only for rows still attached to a table.
				if (dr.RowState != DataRowState.Detached)
				{
					dr.AcceptChanges(); //update so the cache does not freak
				}

                // The owning container's cell change handler runs with a null argument once the
                // row has been updated.
                ccDigitalDocContainer oDigitalDocContainer = ccObjectManager.getContainerCache(enumObjectTypes.DigitalDocContainer).getContainerByDocID(oGridManager.DocumentGridView.FocusedRowId) as ccDigitalDocContainer;
				oDigitalDocContainer.documentCellChangeHandler(null);
			}
			finally
			{
				oDigitalDocGrid.Focus();
				ccInProgressDialog.StopInProgressDialog();	
			}			
		} 

        /// <summary>
        /// Saves dirty folders before clearing. It returns false when the save fails or an
        /// exception is thrown, and the caller then keeps the current contents.
        /// </summary>
        public bool ClearAll(bool updateHeaderText)
        {

            try
            {
                if (!saveDigitalDocContainers(true))
                {
                    return false;
                }

                return ClearAllNow(updateHeaderText);

            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(sCLASSNAME,"clearAll",ex);
                return false;
            }
        }

        /// <summary>
        /// Clears without saving and updates the header text.
        /// </summary>
        public bool ClearAllNow()
        {
            return ClearAllNow(true);
        }
	
        /// <summary>
        /// Sets _updateHeaderText for the duration of the clear. The header setters read this flag,
        /// and the finally block sets it back to true so later header updates apply.
        /// </summary>
        private bool ClearAllNow(bool updateHeaderText) 
		{
			try 
			{
                _updateHeaderText = updateHeaderText;

				// If the saving label is visible and its timer is not yet armed, the text is
				// blanked and the timer marked armed; timerSave then hides the label on its next
				// tick.
				if (lblSaving.Visible && !bSaveTimerOn)
				{
					lblSaving.Text = "";
					Application.DoEvents();
					bSaveTimerOn = true;
				}
				timerSave.Stop();
				timerSave.Start();
				// The caches are cleared before createDDContainer builds a fresh root container.
				// After that, the grids, line items, viewer and both comment panels are reset.
				ccObjectManager.getContainerCache(enumObjectTypes.DigitalDocContainer).clearCache();
				ccObjectManager.getDataCache(enumObjectTypes.DigitalDocContainer).clearCache();
				createDDContainer();
				oGridManager.clearAll();	
				acLineItem.clearAll();
				oImageViewer.SetImageList(null);
				ccCommentFactory.clearAll();
				DigitalDocCommentPanel.Controls.Clear();
				DDCommentPanel.Controls.Clear();
                if (updateHeaderText)
                {
                    SetFolderHeaderText(sBASE_MESSAGE_NO_DDCS);
                    SetDocumentHeaderText(sBASE_MESSAGE_NO_DigitalDocs);
                }
                else
                {
                    SetFolderHeaderText("");
                    SetDocumentHeaderText("");
                }
                // Renames the pin-all context menu entry using the current container name, for
                // example "Pin All " + name + "s".
                oGridManager.ContainerGridView.getMenuContext().MenuItems[iPinAllMenuIndex].Text = "Pin All " + ccObjectManager.getContainerName() + "s";
				SetCommentBoxHeaderText("");
				return true;

			} catch (Exception ex)
			{
				ccErrorLogger.logError(sCLASSNAME,"clearAllNow",ex);
				return false;
			}
            finally
            {
                _updateHeaderText = true;
            }
        }
		#endregion		

		#region Transversal UI Functionality
		public ccID CreateNewContainer()
		{
			return CreateContainer(null).ID;
		}
		/// <summary>
		/// Focuses the folder grid and creates the folder under the root container oDDContainer. A
		/// null oContainerID is what CreateNewContainer passes.
		/// </summary>
		public acContainer CreateContainer(ccID oContainerID)
		{
			oDDCGrid.Focus();
			//the DigitalDocContainer belongs to the rootcontainer
			return oGridManager.ContainerGridView.createDocument(oDDContainer.ID, oContainerID) as ccDigitalDocContainer;
		}
		/// <summary>
		/// Unlike CreateDocument, this variant focuses the document grid before creating.
		/// </summary>
		public ccID CreateNewDocument()
		{
			oDigitalDocGrid.Focus();
			return createDocument(true).ID;
		}
		public acDocument CreateDocument()
		{
			return createDocument(true);
		}

        /// <summary>
        /// Returns true without saving when the folder grid is empty. Otherwise it forces a cell
        /// set so pending edits reach their containers, saves every visible dirty folder and
        /// restarts timerSave to hide lblSaving later. Any exception hides the label, is logged for
        /// display, and makes the method return false.
        /// </summary>
        public bool saveDigitalDocContainers(bool bPromptUser) //SAVE
        {
            bool bRetVal = true;
            try
            {	
                if(GridManager.ContainerGridView.RowCount > 0)
                {
                    ccCursor.WaitCursor();
					
                    ForceGridsCellSetToGuaranteeCellLostFocusAndDataBeingSaved();
					
                    // Only folders among the grid's visible row IDs are checked and saved.
                    foreach(ccID oContainerID in GridManager.ContainerGridView.VisibleRowIDs)
                    {
                        ccDigitalDocContainer oDigitalDocContainer = ccObjectManager.getContainerCache(enumObjectTypes.DigitalDocContainer).getContainer(oContainerID) as ccDigitalDocContainer;
                        if(oDigitalDocContainer.IsDirty)
                        {
                            lblSaving.Text = "";
                            lblSaving.Visible = true;
                            // Clearing bSaveTimerOn here makes the block after the loop blank the
                            // label and arm the timer.
                            bSaveTimerOn = false;
                            Application.DoEvents();
							
                            oDigitalDocContainer.save();	

                        }
                    }

                    if(lblSaving.Visible && !bSaveTimerOn)
                    {
                        lblSaving.Text = "";
                        Application.DoEvents();
                        bSaveTimerOn = true;
                    }
                    timerSave.Stop();
                    timerSave.Start();
                }
            }
            catch (Exception ex) 
            {
                lblSaving.Visible = false;
                bRetVal = false;
                ccErrorLogger.logError(sCLASSNAME, "saveDigitalDocContainers",ex,"",false,true); //show in PROD
            } finally 
            {
                ccCursor.Default();
            }
            return bRetVal;	
        }

		/// <summary>
		/// Forces pending cell edits through, then returns true at the first visible folder that is
		/// dirty.
		/// </summary>
		public bool DoesDirtyDataExist()
		{
			ForceGridsCellSetToGuaranteeCellLostFocusAndDataBeingSaved();
			foreach(ccID oContainerID in oGridManager.ContainerGridView.VisibleRowIDs)
			{
				acContainer oContainer = ccObjectManager.getContainerCache(enumObjectTypes.DigitalDocContainer).getContainer(oContainerID);
				if(oContainer.IsDirty)
				{
					return true;
				}
			}
			return false;
		}
		#endregion
		#region UI Events/States
		/// <summary>
		/// One-shot: hides the saving label, clears bSaveTimerOn and disables the timer until the
		/// next save restarts it.
		/// </summary>
		private void timerSave_Tick(object sender, System.EventArgs e)
		{
			lblSaving.Visible = false;
			Application.DoEvents();
			bSaveTimerOn = false;
			timerSave.Enabled = false;
		}
		/// <summary>
		/// One-shot: replaces the find total in the header with the grid's visible row count and
		/// restores the button's white color.
		/// </summary>
		private void timerRetrieve_Tick(object sender, System.EventArgs e)
		{
			SetDocumentCountMessageInGridHeader(GridManager.DocumentGridView.VisibleRowCount);
			btnDigitalDoc.ForeColor = Color.White;
			Application.DoEvents(); //Yield to the message pump so that the message will display
			timerRetrieve.Enabled = false;
		}
        /// <summary>
        /// Leaves the text unchanged while ClearAllNow runs with header updates turned off.
        /// </summary>
        private void SetDocumentHeaderText(string sText)
        {
            if (!_updateHeaderText)
            {
                return;
            }
            btnDigitalDoc.Text = sText;
        }
        private void SetFolderHeaderText(string sText)
        {
            if (!_updateHeaderText)
            {
                return;
            }
            btnDigitalDocContainer.Text = sText;
        }

		/// <summary>
		/// An empty string shows only the header prefix; any other text is shown after "Additional
		/// Field Info: ".
		/// </summary>
		private void SetCommentBoxHeaderText(string sText)
		{
			if (sText.Length == 0)
			{
				commentBoxHeader.Text = COMMENT_BOX_HEADER_PREFIX;
			} else
			{
				commentBoxHeader.Text = "Additional Field Info: " + sText;
			}
		}

		/// <summary>
		/// One-shot timer that pumps pending messages and then turns itself off.
		/// </summary>
		private void timerFindMyStuffTip_Tick(object sender, System.EventArgs e)
		{
			Application.DoEvents();
			timerFindMyStuffTip.Enabled = false;
		}

		#endregion
		#region Grid Events
		
		/// <summary>
		/// Handles focus changes in the folder grid. A cell focus change puts the selected tab's
		/// text in the comment header. A row change re-sorts the documents with DateModified
		/// descending appended, exactly as the find does, and shows the focused document's images.
		/// The sort is skipped while the document view is loading, which covers the rebuild inside
		/// processFindControlSearch.
		/// </summary>
		private void TopGridRowChangedHandler(object sender, System.EventArgs e)
		{
			try
			{
				ccHasFocus focusable = sender as ccHasFocus;
				if (focusable == null)
				{
					SetCommentBoxHeaderText(string.Empty);
					return;
				}
				if (focusable.EventType == enumEventType.CellFocusChange)
				{
					SetCommentBoxHeaderText(tabInformation.SelectedTab.Text);
					
				}
				// Cell moves within the same row stop here, so the documents are not re-sorted.
				if (!focusable.RowChanged)
				{
					return;
				}
				ccCursor.WaitCursor();
				if (oGridManager.DocumentGridView.RowCount > 0 && !oGridManager.DocumentGridView.IsLoading)
				{
					ccSortedHashTable docSortedCols = oGridManager.DocumentGridView.getSortedColumns().Clone() as ccSortedHashTable;
					int iSortedColNumber = docSortedCols.Count;
					bool bModSortColFound = false;

					for(int i=0; i<iSortedColNumber; i++)
					{
						ccSortedGridColumn oCurrentSortedCol = (ccSortedGridColumn)docSortedCols.Get(i);
						if(oCurrentSortedCol.getSortColumnName().Equals("DateModified") == true)
						{
							bModSortColFound = true;
							break;
						}
					}

					if(bModSortColFound == false)
					{
						docSortedCols.Add(oGridManager.DocumentGridView.Columns["DateModified"].FieldName, 
							new ccSortedGridColumn(
							oGridManager.DocumentGridView.Columns["DateModified"].FieldName, 
							oGridManager.DocumentGridView.getGridColumnDataType(oGridManager.DocumentGridView.Columns["DateModified"].FieldName), 
							DevExpress.Data.ColumnSortOrder.Descending));	
					}

					oGridManager.DocumentDataView.sortGrid(docSortedCols);
					ccID currentDigitalDocID = oGridManager.DocumentGridView.FocusedRowId;
					if (currentDigitalDocID == null)
					{
						oImageViewer.SetImageList(null);
				
					} else
					{
						setImageViewerImage(currentDigitalDocID);			
					}
				} else
				{
					oImageViewer.SetImageList(null);				
					DigitalDocCommentPanel.Controls.Clear();					
				}
			}
			catch (Exception ex)
			{
				ccErrorLogger.logError(sCLASSNAME, "TopGridRowChangedHandler", ex);
			}
			finally
			{
				ccCursor.Default();	
			}
		}
		/// <summary>
		/// A change to the folder grid's contents enables the viewer's Doc_Selected_Grid1 buttons.
		/// Paste becomes available only when the ExpenseReport clipboard holds documents from a CUT
		/// operation.
		/// </summary>
		private void TopGridContentsChangedHandler(object sender, System.EventArgs e)
		{
			try
			{
				//having rows automatically triggers btnDelete menu
				oImageViewer.SetButtonEnabler(AppState.Doc_Selected_Grid1,true);
				//are there any rows with pastes?
				if ((ccObjectManager.getClipBoard(enumObjectTypes.ExpenseReport).getAllDocuments().Count > 0) &&
					(ccObjectManager.getClipBoard(enumObjectTypes.ExpenseReport).getDocumentOperation() == enumDocumentOperation.CUT))
				{
					EnableOrDisableControlsBasedOnNewState(AppState.PasteRowAvailable);
				}

			}
			catch (Exception ex)
			{
				ccErrorLogger.logError(sCLASSNAME, "TopGridContentsChangedHandler", ex);
			}
		}
		#region Bottom

		/// <summary>
		/// Uses the same focus gating as the top grid, then shows images for the row ID reported by
		/// the sender.
		/// </summary>
		private void BottomGridRowChangedHandler(object sender, System.EventArgs e)
		{

			try
			{
				ccHasFocus focusable = sender as ccHasFocus;
				if (focusable == null)
				{
					SetCommentBoxHeaderText(string.Empty);
					return;
				}
				if (focusable.EventType == enumEventType.CellFocusChange)
				{
					SetCommentBoxHeaderText(tabInformation.SelectedTab.Text);
					
				}
				if (!focusable.RowChanged)
				{
					return;
				}
				
				ccID currentDigitalDocID = focusable.getRowId();
		
				setImageViewerImage(currentDigitalDocID);
				
			}
			catch (Exception ex)
			{
				ccErrorLogger.logError(sCLASSNAME, "BottomGridRowChangedHandler", ex);
			}
		}

		#endregion
		#region Common Row Handling Actions
		private void numberOfRowsChangedDelegateTop(int iCurrentNumber)
		{
			SetFolderCountMessageInGridHeader(iCurrentNumber);
		}
		private void numberOfRowsChangedDelegateBottom(int iCurrentNumber)
		{
			SetDocumentCountMessageInGridHeader(iCurrentNumber);
		}

		private void ContainerGridView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)	
		{
			// Key value 46 is the Delete key. It is marked handled and routed to the folder or
			// document delete handler with null arguments.
			if (e.KeyValue == 46)
			{
				e.Handled = true;
				DDCDeleteLineHandler(null,null);
				return;
			}
		}
		private void DocumentGridView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyValue == 46)
			{
				e.Handled = true;
				deleteDocumentsLineHandler(null,null);
				return;
			}
		}
		#endregion
		#region GotFocus Events
		/// <summary>
		/// Focusing either grid switches the information tab to match it: Folder for the top grid,
		/// DigitalDocs for the bottom grid.
		/// </summary>
		private void ContainerGridView_GotFocus(object sender, System.EventArgs e)
		{
			tabInformation.SelectedTabIndex = (int)InformationTab.Folder;
		}
		private void DocumentGridView_GotFocus(object sender, System.EventArgs e)
		{
			tabInformation.SelectedTabIndex = (int)InformationTab.DigitalDocs;
		}
		#endregion
		#endregion
		/// <summary>
		/// Pins items, then returns focus to the folder grid.
		/// </summary>
		public void cmdPin_Click(object sender, System.EventArgs e)
		{
			PinItems();   
			oDDCGrid.Focus();
		}
	}//eof main class
}
