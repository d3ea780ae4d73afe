/*
 * Drives the contact manager screen's menus and events: it loads search results into the contact
 * grid and its related document grid, clears caches and grids between searches, and keeps the
 * image viewer, notes panel and info-panel field toggles in step with the focused contact.
 * ProcessFindControlSearch calls ClearAllData first. It then filters the container grid to the
 * non-deleted contact IDs, focuses row zero and fills the document grid from that contact's
 * visible documents. Context menus and buttons are tied to AppState values, and
 * GetControlEnablingRules merges these into one rule set. Control-key state is pushed into both
 * grid views on key down and cleared on any key up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraNavBar;

using com.elmeren.state;

using com.elmeren.utilities;
using com.elmeren.utilities.export;
using com.elmeren.utilities.interfaces;

using com.elmeren.gui.controls;
using com.elmeren.gui.controls.printing;
using com.elmeren.gui.forms.tips;
using com.elmeren.gui.menus;
using com.elmeren.gui.events;

using com.elmeren.documents.lineitem;
using com.elmeren.documents.lineitem.comment;

using com.elmeren.containers;
using com.elmeren.database.factories;


using com.elmeren.printing;


using MiraTro.Components.Logging;
using ExportType = com.elmeren.printing.ExportType;

namespace com.elmeren.gui.forms
{
  internal partial class ccContactManagerScreen : System.Windows.Forms.Form, IImageViewerHostScreen, MiraTro.Components.Interfaces.IMakeScreenVisible, com.elmeren.printing.IPrintDocument, IManagerScreen
  {
    /// <summary>
    /// Clears the quick contact (Favorite) flag on the focused contact in three places: the cached
    /// data row through populateFavorite, the grid's DataRow, and the cached line item's Favorite
    /// property. Nothing happens when no row is focused or the row is not flagged. With bPrompt
    /// true, the user is also told which information is missing.
    /// </summary>
    private void RemoveQuickContactFlag(bool bPrompt)
    {
      ccID id = _gridManager.ContainerGridView.FocusedRowId;
      if (id != null) {
        DataRow row = _gridManager.ContainerGridView.GetDataRow(_gridManager.ContainerGridView.FocusedRowHandle);
        // The unboxing cast requires the Favorite column to hold a boolean; a DBNull value throws
        // here.
        if (row != null && (bool)row["Favorite"]) {
          ((com.elmeren.datamodel.ccContactDataRow)ccObjectManager.getContactContainerCache().getContainer(id).getLineItem().TableDataRow).populateFavorite(false);
          // AcceptChanges marks the grid row as unchanged, so the flag change is not left as a
          // pending row edit.
          row.AcceptChanges();
          ((com.elmeren.documents.lineitem.ccContactLineItem)ccObjectManager.getContactContainerCache().getContainer(id).getLineItem()).Favorite = false;
          this.ForceGridsCellSetToGuaranteeCellLostFocusAndDataBeingSaved();                    
          oGridControl.Focus();
          
          if(bPrompt)
          {
            System.Windows.Forms.MessageBox.Show(
              ccObjectManager.getMDI(), 
              "The contact must have either a display name, first name or last name, and an email address entered in order to be a quick contact."
                + "\n\n"
                + "If you wish for this contact to be a quick contact, please enter the missing information" +
                  " and re-check the quick contact checkbox."
              ,
              "Missing Required Information", 
              System.Windows.Forms.MessageBoxButtons.OK,
              System.Windows.Forms.MessageBoxIcon.Hand
            );
            // Focus is given back to the grid again, because the modal message box takes focus
            // while it is shown.
            oGridControl.Focus();    
          }
        }
      }
    } // function RemoveQuickContactFlag
    
    /// <summary>
    /// The flag is removed only when IsQuickContactValid returns false; a contact that passes keeps
    /// its flag and no prompt appears.
    /// </summary>
    private void ValidateContactCanBeQuickContact(bool bPrompt)
    {
      
      if(!this.IsQuickContactValid())
        RemoveQuickContactFlag(bPrompt);
    } // function ValidateContactCanBeQuickContact
    
    protected override void OnKeyDown(KeyEventArgs e)
    {
      // If the MDI parent consumes the key as a reindex shortcut, the method returns at once:
      // neither grid gets the control state, and the base class does not raise KeyDown.
      if (ccObjectManager.getMDI().HandleReindex(e))
        return;       
      // to turn off our custom functionality in here, we want to 
      // add and subtract the control key events we are interested in
      // to determine that it's active or not @ any given time.
      if( e.Control )
      {
        // Both grid views are told that Control is down; OnKeyUp clears this state again.
        _gridManager.ContainerGridView.setControlPressed(true);
        _gridManager.DocumentGridView.setControlPressed(true);     
      }      
      else
        e.Handled = false;      
      base.OnKeyDown (e);
    }
    
    protected override void OnKeyUp(KeyEventArgs e)
    {
      // Any key release clears the control state, even a non-Control key while Control is still
      // held. The next KeyDown with Control sets it again.
      _gridManager.ContainerGridView.setControlPressed(false);
      _gridManager.DocumentGridView.setControlPressed(false); 
      base.OnKeyUp (e);
    }
    
    /// <summary>
    /// Row-count callback; it forwards the new count to the header text of the contact grid.
    /// </summary>
    private void CMNumberOfRowsChangedDelegate(int iCurrentNumber)
    {
      this.SetContactCountMessageInGridHeader(iCurrentNumber);
    }
    
    /// <summary>
    /// iItemIndex must be the same position in the descriptor manager, in the info panel's context
    /// menu and in the bar dropdown, because all three are updated together by index. An index that
    /// is out of range in any of them throws.
    /// </summary>
    private void ToggleInfoPanelFieldVisibility(int iItemIndex, bool bVisible)
    {
      ccGridDescriptor descriptor = _cmInfoDescriptorManager.GetMenuItemAssociation(iItemIndex);
      descriptor.IsVisible = bVisible;
      this.pnlCMInformation.ContextMenu.MenuItems[iItemIndex].Checked = bVisible;
      ToolStripMenuItem barItem = (ToolStripMenuItem)this.bsiContactInformationFields.DropDownItems[iItemIndex];
      barItem.Checked = bVisible;
    }
       
    /// <summary>
    /// Shows the sync menu item with a label for the session's sync type, or hides it when the type
    /// is None. A value not listed leaves the item unchanged.
    /// </summary>
    private void DoSyncSetup()
    {
      switch(ccObjectManager.getUserSession().ContactSyncType)
      {
        case ContactSyncType.Outlook:
        {
          syncWithServiceToolStripMenuItem.Visible = true;
          syncWithServiceToolStripMenuItem.Text = "Sync with Outlook";
          break;
        }
        case ContactSyncType.Plaxo:
        {
          syncWithServiceToolStripMenuItem.Visible = true;
          syncWithServiceToolStripMenuItem.Text = "Sync with Plaxo";
          break;
        }
        case ContactSyncType.None:
        {
          syncWithServiceToolStripMenuItem.Visible = false;
          break;
        }  
      }
    }
    
	
    /// <summary>
    /// Clears all data and refreshes the info panels' enabled state. Any exception is logged and
    /// returned as false rather than passed to the caller.
    /// </summary>
    public bool ClearAllNow()
    {
      try
      {
        return ClearAllData(true);
      }
      catch(Exception e)
      {
        ccErrorLogger.logError(
          "ccDigitalDocManagerScreen",
          "clearAllNow",
          e
        );
        return false;
      }
    }
       
    /// <summary>
    /// The order matters: the current container is saved before the contact caches are dropped, so
    /// its changes are written before the cache is gone. A fresh container then replaces it, and
    /// the grids, line-item cache, image list and comments are emptied. The shown code only returns
    /// true, and exceptions propagate. Passing false skips the panel refresh, for callers that
    /// reload the grid at once.
    /// </summary>
    internal bool ClearAllData(bool bRefreshInfoPanelsEnabledState)
    {      
      // the first search of the screen finds no container yet
      if (ContactContainer != null)
        ContactContainer.save();
      // clear out the cache
      ccObjectManager.getContainerCache(enumObjectTypes.Contact).clearCache();
      ccObjectManager.getDataCache(enumObjectTypes.Contact).clearCache();    
      // createContactContainer also stores the new container in the static _contactContainer
      // field.
      createContactContainer();
 
      this._gridManager.clearAll(); // clears out the rows of the grid
      acLineItem.clearAll();    // clears the line item cach of all lists.
      _contactImageViewer.SetImageList(null);       
	     
      ccCommentFactory.clearAll(); // clears comments for container and documents
      if (bRefreshInfoPanelsEnabledState)
        EnableDisableIntelligentPanels( _gridManager.ContainerGridView.RowCount > 0);
      this.pnlxContactNotes.Controls.Clear();
      // The header and the notes tab text go back to their empty-state values.
      SetContactHeaderText(sBASE_MESSAGE_NO_CONTACTS);
      this.tiNotes.Text = "Notes";

      
      return true;
    }//ClearAllData
    
    /// <summary>
    /// Runs the factory's search and loads the results. It returns the number of contacts the
    /// factory gave back, deleted ones included, although only non-deleted ones are shown. For
    /// example, 5 loaded contacts with 1 deleted return 5 while the grid shows 4. The count is kept
    /// in _contactsFound, which is returned unchanged if clearing fails.
    /// </summary>
    internal int ProcessFindControlSearch(IContactFactory factory)
    {
      try
      {
        // Pending cell edits are committed before ClearAllData saves the container and empties the
        // caches.
        this.ForceGridsCellSetToGuaranteeCellLostFocusAndDataBeingSaved();
        ccCursor.WaitCursor();
        
        // clear out the cache
        if(!ClearAllData(false))
        {
          ccCursor.Default();
          return _contactsFound;
        }
        
        // Every element must be a ccContact, because the foreach below casts each item and throws
        // on any other type.
        ArrayList al = factory.LoadContacts();
        _contactsFound = al.Count;
        
        if (_contactsFound > 0)
        {
              
          // do the containers first
          this._gridManager.ContainerGridView.BeginInit();
          
          // Old filters are removed so that only the newly loaded IDs fill the contact grid.
          this._gridManager.ContainerDataView.clearAllFilters(); // clears out the filter from the grid
          List<ccID> contactIDs = new List<ccID>();
          foreach(ccContact contact in al)
          {
            if (contact.Deleted == false)
              contactIDs.Add(contact.ID);
          }
          // contactIDs holds only non-deleted contacts, so deleted ones never reach the grid.
          this._gridManager.ContainerDataView.insertIntoFilter(contactIDs, -1, false, false);
          
          this._gridManager.ContainerGridView.EndInit();

          // Sorting and focusing happen only when rows exist. A result where every contact is
          // deleted leaves the grid empty with no focused row.
          if (this._gridManager.ContainerGridView.RowCount > 0)
          {
            this._gridManager.ContainerDataView.sortGrid( this._gridManager.ContainerGridView.getSortedColumns() );
            this._gridManager.ContainerGridView.FocusedRowHandle = 0;
            this._gridManager.ContainerGridView.SelectRow(0);  // need this to fire the selection change for nondebug mode
            this._gridManager.ContainerGridView.refocusCurrentColumn(); // in case user selects a link label from info panel, viewer colors need to be active
          }

          // When a contact is focused, its image goes to the viewer and its visible document IDs
          // fill the document grid, inside a BeginInit/EndInit pair. When none is focused, the
          // viewer is cleared.
          ccID id = this._gridManager.ContainerGridView.FocusedRowId;
          if (id != null)
          {
            this._gridManager.DocumentGridView.BeginInit();
            setImageViewerImage(id);
            this._gridManager.ContainerGridView.refocusToColumn( "Image" );
            // The focused ID is looked up in the contact container cache that was just refilled by
            // LoadContacts.
            ccContact contact = (ccContact)ccObjectManager.getContainerCache(enumObjectTypes.Contact).getContainer( id );
            if ( _gridManager.ContainerGridView.IsFocusedView == false )
              this._gridManager.ContainerGridView.refocusCurrentColumn(); // in case user selects a link label from info panel, viewer colors need to be active
              
            this._gridManager.DocumentDataView.insertIntoFilter(contact.VisibleDocumentIDs, -1, false, false);
            this._gridManager.DocumentGridView.EndInit();
          }
          else
            _contactImageViewer.SetImageList(null);
                              
          if (this._gridManager.ContainerGridView.RowCount > 0)
          {
            _gridManager.ContainerGridView.FocusedRowHandle = 0;
            _gridManager.ContainerGridView.SelectRow(0);
            if (_gridManager.ContainerGridView.IsFocusedView == false)
              this._gridManager.ContainerGridView.refocusCurrentColumn(); // keeps a consistent gray or whatever in the highlight..
          }
          
          // The document grid gets the same treatment as the contact grid: it is sorted by its
          // current sort columns and its first row is focused and selected.
          if (this._gridManager.DocumentGridView.RowCount > 0)
          {
            this._gridManager.DocumentDataView.sortGrid( this._gridManager.DocumentGridView.getSortedColumns() );
            _gridManager.DocumentGridView.FocusedRowHandle = 0;
            _gridManager.DocumentGridView.SelectRow(0);
          }
          
          // Both date editors are reset after each non-empty load.
          this.teDateCreated.Reset();
          this.teDateModified.Reset();
        }
        else
          this.SetContactHeaderText(sBASE_MESSAGE_NO_CONTACTS);
        
        // The info panels are enabled only when at least one contact is visible.
        EnableDisableIntelligentPanels( _gridManager.ContainerGridView.RowCount > 0);
        
        // On the first search that finds nothing, the row-count callback runs once to set the
        // header. bFirstTime is then cleared, so later empty searches skip this step.
        if (bFirstTime && _gridManager.ContainerGridView.RowCount == 0)
        {
          this.CMNumberOfRowsChangedDelegate(_gridManager.ContainerGridView.RowCount);
          bFirstTime = false;
        }
		  
        ccCursor.Default();
      }
      finally
      {
        // This block also runs after an exception: the cursor is forced back to default, and a
        // container grid still left in its BeginInit state is closed with EndInit. The exception
        // still reaches the caller.
        ccCursor.ForceDefault();
        // cleanup in case of embedded error.
        if (_gridManager.ContainerGridView.IsLoading)
          _gridManager.ContainerGridView.EndInit();       
      }     
      return _contactsFound;
    }
       
    /// <summary>
    /// Static, so the new container replaces the one in the static _contactContainer field for the
    /// whole class, not just for one screen.
    /// </summary>
    internal static ccContactContainer createContactContainer()
    {
      ccContactContainer container = new ccContactContainer(enumObjectTypes.ContactContainer);
      
      _contactContainer = container;
      return container;
    }
    
    /// <summary>
    /// Finds the container that holds the document with this ID, then the contact document inside
    /// it, and hands that contact to the viewer. Any failure, such as an ID missing from the cache
    /// or a cast that does not fit, is logged, and the viewer keeps its previous images.
    /// </summary>
    public void setImageViewerImage(ccID oContactID)
    {
      try
      {
        ccContactContainer container = (ccContactContainer)ccObjectManager.getContactContainerCache().getContainerByDocID(oContactID);
        ccContact contact = (ccContact)container.getDocument(oContactID);
        this._contactImageViewer.SetImageList ( contact );
      }
      catch(Exception e)
      {
			  ccErrorLogger.logError(sCLASS_NAME, "setImageViewerImage", e);
      }
    }

    internal int GetPnlMainLeftWidth()
    {
      return pnlMainLeft.Width;
    }
    
    internal int GetPnlCMGridHeight()
    {
      return this.pnlCMGrid.Height;
    }
    
    internal int GetPnlCMCommentsHeight()
    {
      return this.pnlCMComments.Height;
    }
    

    #region grid menu items

    /// <summary>
    /// Builds the context menus of both grid views. _gridManager must exist first, since each menu
    /// is attached to one of its views.
    /// </summary>
    internal void SetupMenuItems()
    {
      ConfigureBaseContextMenu();
      ConfigureInfoPanelContextMenu();
    }

    /// <summary>
    /// Each export item is a plain item with no submenu. The parent "Export
    /// Contact(s) To" item gets the full list.
    /// </summary>
    private void ConfigureBaseContextMenu()
    {      
		  string sContainerText = ccObjectManager.getContainerName();
		  // Export submenu: the integer is each item's position, with position 2 a separator
		  // between the contact file formats and the report formats. Every entry needs the
		  // Multiple_Doc_Selected_Grid1 state.
		  List<ccMenuItem> aoExportMI = new List<ccMenuItem>();
		  aoExportMI.Add(new ccMenuItem("Contact File (.nrt)", 0, new EventHandler(ExportContactFileClickHandler), AppState.Multiple_Doc_Selected_Grid1, null));
		  aoExportMI.Add(new ccMenuItem("vCard File (.vcf)", 1, new EventHandler(ExportVCFClickHandler), AppState.Multiple_Doc_Selected_Grid1, null));
		  aoExportMI.Add(ccMenuItem.GetSeparatorItem(2));
		  aoExportMI.Add(new ccMenuItem("PDF (Report)", 3, new EventHandler(ContactGridExportPDFReportClickHandler), AppState.Multiple_Doc_Selected_Grid1, null));
		  aoExportMI.Add(new ccMenuItem("PDF (Searchable)", 4, new EventHandler(ccExportManager.ExportFoldersToPDF_ItemClick), AppState.Multiple_Doc_Selected_Grid1, null));
		  aoExportMI.Add(new ccMenuItem("Word (.rtf)", 5, new EventHandler(ContextMenuExportRTFClickHandler), AppState.Multiple_Doc_Selected_Grid1, null));
		  aoExportMI.Add(new ccMenuItem("Text (.csv)", 6, new EventHandler(ContextMenuExportCSVClickHandler), AppState.Multiple_Doc_Selected_Grid1, null));

		  // Generic context menu
		  List<ccMenuItem> aoMenuItems = new List<ccMenuItem>();
		  // Each main menu item carries its position, its handler, the AppState in which it is
		  // enabled, and optional subitems. New Contact uses AllStates, so it stays available even
		  // when nothing is selected.
		  aoMenuItems.Add(new ccMenuItem("New Contact", 0,
		                                 new EventHandler(CTInsertLineHandler),
		                                 AppState.AllStates, null));
		  aoMenuItems.Add(new ccMenuItem("Import Image to Selected Contact", 1,
		                                 new EventHandler(imageToCurrentContactToolStripMenuItem_Click),
		                                 AppState.Doc_Selected_Grid1, null));
		  aoMenuItems.Add(ccMenuItem.GetSeparatorItem(2));
		  aoMenuItems.Add(new ccMenuItem("Send Email To...", 3, 
		                                 new EventHandler(CTMailLineHandler), 
		                                 AppState.Doc_Selected_Grid1, null));
		  // The export parent has no handler of its own; it only opens the submenu built above.
		  aoMenuItems.Add(new ccMenuItem("Export Contact(s) To", 4,
		                                 null, 
		                                 AppState.Multiple_Doc_Selected_Grid1,
		                                 aoExportMI.ToArray()));
		  aoMenuItems.Add(new ccMenuItem("Print Contact(s)...", 5,
		                                 new EventHandler(GridContextMenuPrintContactsClickHandler),
		                                 AppState.Multiple_Doc_Selected_Grid1, null));
		  aoMenuItems.Add(ccMenuItem.GetSeparatorItem(6));
		  aoMenuItems.Add(new ccMenuItem("Delete Contact(s)", 7,
		                                 new EventHandler(CTDeleteLineHandler),
		                                 AppState.Multiple_Doc_Selected_Grid1, null));

		  // add them to the grid and associate them with the grid.
		  ccContextMenu oMenu = new ccContextMenu( aoMenuItems, new System.EventHandler(MenuPopUpEventHandler));
		  // The menu is stored on the container grid view, and GetControlEnablingRules later reads
		  // its enabling rules from there.
		  _gridManager.ContainerGridView.setMenuContext( oMenu );
      
    }
    
    private void MenuPopUpEventHandler(object sender, EventArgs e)
    {
    }


    private void ConfigureInfoPanelContextMenu()
    {
		  // These are parallel arrays: the text, handler and state at index i describe one item,
		  // so all of them must keep the same length and order. abFlags holds two false values by
		  // default. Adding needs a single selection in grid 1, and deleting needs a selection in
		  // grid 2.
		  string[] asMenuText = new string[] { "New Action Item", "Delete Selected Action Item(s)" };
		  bool[] abFlags = new bool[2];
		  EventHandler[] aoHandlers = new EventHandler[]
		                              {
		                                new EventHandler(ActionItemInsertLineHandler),
		                                new EventHandler(ActionItemDeleteLineHandler)
		                              };
		  AppState[] aoStates = new AppState[] { AppState.Doc_Selected_Grid1, AppState.Multiple_Doc_Selected_Grid2 };
		  // add them to the grid and associate them with the grid.
		  ccContextMenu oMenu = new ccContextMenu( asMenuText, abFlags, aoHandlers, new System.EventHandler(MenuPopUpEventHandler), aoStates);
		  _gridManager.DocumentGridView.setMenuContext( oMenu );
    } // ConfigureInfoPanelContextMenu
	  
    #endregion //grid menu items

    /// <summary>
    /// Builds one rule set that ties controls to the AppState values in which they are enabled. It
    /// is merged from the MDI's shared menus, the image viewer, both grid context menus and this
    /// screen's own buttons. Call it after SetupMenuItems, because the grid views' menu contexts
    /// are read here.
    /// </summary>
    private ControlEnablingRules GetControlEnablingRules()
    {
      ControlEnablingRules e = new ControlEnablingRules();
                                
      e.Merge(ccObjectManager.getMDI().SharedMenusEnablingRules);

      // The image viewer is registered under four states in all; the fourth,
      // No_Doc_Selected_Grid1, is added near the end.
      e.Enable( _contactImageViewer).When(AppState.Image_Available);
      e.Enable( _contactImageViewer).When(AppState.Doc_Selected_Grid1);
      e.Enable( _contactImageViewer).When(AppState.Special_Image_Event );
      e.Merge (_contactImageViewer.GetContextMenuEnablingRules() );
      
      e.Enable(this.imageToCurrentContactToolStripMenuItem).When(AppState.Doc_Selected_Grid1);
   
      e.Merge(this._gridManager.ContainerGridView.getMenuContext().ControlEnablingRules);
      e.Merge(this._gridManager.DocumentGridView.getMenuContext().ControlEnablingRules);
      
      e.Enable(this.exportPdfToolStripButton ).When(AppState.Multiple_Doc_Selected_Grid1);
      e.Enable(this.printToolStripButton).When(AppState.Multiple_Doc_Selected_Grid1);

      e.Enable(this.bbiClearGrid ).When(AppState.Multiple_Doc_Selected_Grid1);       
      e.Enable(this.bbiSortContacts ).When(AppState.Multiple_Doc_Selected_Grid1);       

      e.Enable(this.newContactToolStripButton).When(AppState.AllStates);
      e.Enable(this.emailToolStripButton).When(AppState.Doc_Selected_Grid1);
      
      e.Enable(this._actionItemAdd).When(AppState.Doc_Selected_Grid1);
      e.Enable(this._actionItemOrNoteDelete).When(AppState.Multiple_Doc_Selected_Grid2);
      e.Enable(this._contactDelete).When(AppState.Multiple_Doc_Selected_Grid1);
      
      e.Enable(this._contactImageViewer).When(AppState.No_Doc_Selected_Grid1);
      
      return e;                    
    }
    
    /// <summary>
    /// Pointing acComment at this screen's notes panel prepares it for the next comment load.
    /// </summary>
    internal void ActivateCommentPanel()
    {
      acComment.CurrentCommentPanel = this.pnlxContactNotes; // this causes it to set up for a new load.
    }
    
    /// <summary>
    /// The delete button is enabled only while the notes panel reports a comment length other than
    /// zero.
    /// </summary>
    internal void ContactCommentPanel_CommentsChangedEvent(object sender,  int commentLength)
    {
      if(commentLength == 0)
        this._actionItemOrNoteDelete.Enabled = false;
      else
        this._actionItemOrNoteDelete.Enabled = true;
    }
    
    
    
    /// <summary>
    /// Applies the final contact filter again and sorts by the current sort columns. When a last
    /// contact is given, its ID string is added to the document filter and the panels are
    /// re-enabled by row count. A null contact only refreshes the contact grid.
    /// </summary>
    internal void refreshGrid( ccContact oLastContact )
    {
      GridManager.ContainerDataView.setFinalFilter();
      GridManager.ContainerDataView.sortGrid( GridManager.ContainerGridView.getSortedColumns() );
      if (oLastContact != null)
      {
        GridManager.DocumentDataView.insertIntoFilter( oLastContact.ID.ToString(), true );
        GridManager.DocumentDataView.setFinalFilter();
        EnableDisableIntelligentPanels( GridManager.ContainerGridView.RowCount > 0 );
      }
    }

    #region event handlers

    /// <summary>
    /// When the screen is activated, it registers itself as the active print form, the active form
    /// and the active image viewer source. It also reinitializes both grid views' lists and points
    /// the comment panel at its notes. If a row is focused, the cell is forced again. The base
    /// class raises Activated last.
    /// </summary>
    protected override void OnActivated(EventArgs e)
    {
      ccObjectManager.setActivePrintForm( this );
      ccObjectManager.setActiveForm(this); // set's this as the active form for this particular object type..
      ccObjectManager.setActiveImageViewer( this.getImageViewer() );
      
      if( getImageViewer() != null )
        getImageViewer().refreshImageViewer();
      
      if ( GridManager != null )
      {
        this.GridManager.ContainerGridView.reinitializeLists();
        this.GridManager.DocumentGridView.reinitializeLists();
      }


      this.ActivateCommentPanel();

      if (this.GridManager != null && GridManager.ContainerGridView.HasFocusedRow)
        this.GridManager.ContainerGridView.forceCellSet();
      
      base.OnActivated(e);
    }


    /// <summary>
    /// The buttons toggle the sub-field group boxes open and closed, while clicking the text
    /// editors only ever opens them.
    /// </summary>
    private void sbtnFullName_Click(object sender, EventArgs e)
    {
      this.ToggleNameSubFields(!gbxFullNameFields.Visible);
    }

    private void sbtnFullAddress_Click(object sender, EventArgs e)
    {
      this.ToggleAddressSubFields(!gbxAddressFields.Visible);
    }

    private void teFullName_Click(object sender, EventArgs e)
    {
      this.ToggleNameSubFields(true);
    }

    private void teFullAddress_Click(object sender, EventArgs e)
    {
      this.ToggleAddressSubFields(true);
    }

    /// <summary>
    /// The visibility passed on is the negated Checked value: a checked item hides its field and an
    /// unchecked one shows it. The menu item's Index serves as the descriptor index.
    /// </summary>
    private void oInfoPanelContextMenuItem_Click(object sender, EventArgs e)
    {
      MenuItem menuItem = (MenuItem)sender;
      this.ToggleInfoPanelFieldVisibility( menuItem.Index, !menuItem.Checked);
    }

    /// <summary>
    /// The bar item's index is its position among its owner's items, and it must match the
    /// descriptor and context menu positions.
    /// </summary>
    private void oInfoPanelBarCheckItem_CheckedChanged(object sender, EventArgs e)
    {
      ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
      int index = menuItem.Owner.Items.IndexOf(menuItem);
      this.ToggleInfoPanelFieldVisibility(index, !menuItem.Checked);
    }

    /// <summary>
    /// Any change in grid contents turns on the viewer buttons for the single-selection state.
    /// </summary>
    private void GridContentsChangedHandler(object sender, EventArgs e)
    {
      _contactImageViewer.SetButtonEnabler(AppState.Doc_Selected_Grid1, true);

    }

    /// <summary>
    /// Acts only when the sender is a ccHasFocus that reports a real row change. Unless a grid is
    /// loading, it reloads the viewer for the newly focused contact and sorts the document grid
    /// again so new documents land in sort order. Errors are logged, and the cursor is always
    /// restored.
    /// </summary>
    private void GridRowChangedHandler(object sender, EventArgs e)
    {
      try
      {
        ccHasFocus oHasFocus = sender as ccHasFocus;
        if (oHasFocus == null)
          return;
        if (oHasFocus.RowChanged == false)
          return;
        
        ccCursor.WaitCursor();
        
        if(this._gridManager.ContainerGridView.RowCount > 0 &&
          _gridManager.ContainerGridView.IsLoading == false )
        {                
          ccID id = _gridManager.ContainerGridView.FocusedRowId;            
          if(id == null)
            this._contactImageViewer.SetImageList(null);
          else
            setImageViewerImage(id);
        }
        if(this._gridManager.DocumentGridView.RowCount > 0 &&
          _gridManager.DocumentGridView.IsLoading == false )
        {
             // sort the document grid so new docs get placed correctly
           this._gridManager.DocumentDataView.sortGrid( this._gridManager.DocumentGridView.getSortedColumns() );
        }
      }
      catch(Exception e2)
      {
        ccErrorLogger.logError(
          sCLASS_NAME,
          "GridRowChangedHandler",
          e2
        );
      }
      finally
      {
        ccCursor.Default();            
      }
    }

    private void GridView_KeyDown(object sender, KeyEventArgs e)
    {
      // The key is marked handled so the grid does not process Delete itself, and the contact
      // delete handler runs with null arguments.
      if (e.KeyValue == 46) // delete key
      {
        e.Handled = true;
        this.CTDeleteLineHandler(null, null);
      }
    }

    private void ActionItemGridView_KeyDown(object sender, KeyEventArgs e)
    {
      // delete the grid data too..         
      if (e.KeyValue == 46) // delete key
      {
        e.Handled = true;
        // Same routing for the action item grid, which goes to the action item delete handler.
        this.ActionItemDeleteLineHandler(null, null);
      }
    }

    private void nbcCMInformation_GroupExpanded(object sender, NavBarGroupEventArgs e)
    {
		  // The handler detaches itself while it forces the matching group open, so any
		  // GroupExpanded raised by setting Expanded here does not run it again. It reattaches
		  // afterward. Group names not listed only get the BeginUpdate/EndUpdate pair.
		  this.nbcCMInformation.GroupExpanded -= new DevExpress.XtraNavBar.NavBarGroupEventHandler(this.nbcCMInformation_GroupExpanded);
      nbcCMInformation.BeginUpdate();
      switch(e.Group.Name)
      {
        case "nbgNameAddress":
        {
          this.nbgNameAddress.Expanded = true;
          break;
        }
        case "nbgPhoneInternet":
        {
          this.nbgPhoneInternet.Expanded = true;
          break;
        }
        case "nbgSupplemental":
        {
          this.nbgSupplemental.Expanded = true;
          break;
        }
      }
      nbcCMInformation.EndUpdate();
      this.nbcCMInformation.GroupExpanded += new DevExpress.XtraNavBar.NavBarGroupEventHandler(this.nbcCMInformation_GroupExpanded);      
    }
    
    private void ImportVCFClickHandler(object sender, EventArgs e)
    {
			  // The tip form keyed IMPORT_VCARD is offered before the import starts.
			  ccFormTipForm oForm = new ccFormTipForm("IMPORT_VCARD");
			  oForm.showTheDialogIfNeeded(this); 

			  ImportContactsFromVCard(); 
    }
    
    private void ImportContactFileClickHandler(object sender, EventArgs e)
    {
			  this.ReceiveContactsFromNRFile(); 
    }
    
    /// <summary>
    /// Exports the selected contacts to vCard. With more than one selected, a choice dialog decides
    /// between one combined file and separate files, and cancelling it stops the export. A single
    /// contact skips the choice and is written as one combined file. Cancelling the save or folder
    /// dialog writes nothing, and exceptions are logged.
    /// </summary>
    private void ExportVCFClickHandler(object sender, System.EventArgs e)
    {
      try
      {
			  ccFormTipForm oForm = new ccFormTipForm("EXPORT_VCARD");
			  oForm.showTheDialogIfNeeded(this); 

        bool bCombine = true;
        
        // Get a list of contacts (containers) only
        ArrayList alDocuments = _gridManager.ContainerGridView.getSelectedDocuments();
        
        if(alDocuments.Count > 1)
        {
          ccVCardExportChoice oExportChoice = new ccVCardExportChoice();
          if(oExportChoice.ShowDialog(this) == DialogResult.OK)
            bCombine = oExportChoice.SingleFile;
          else
            return;
        }
         
        // So you are exporting one contact or multiple contacts to vcf...
        
        

        if(bCombine)
        {
          SaveFileDialog dlgSaveExport = new SaveFileDialog();
          dlgSaveExport.Filter = "vCard files (*.vcf)|*.vcf|All files (*.*)|*.*";
          dlgSaveExport.FilterIndex = 1;
          dlgSaveExport.RestoreDirectory = true;
          dlgSaveExport.OverwritePrompt = true;
          // The combined export goes to the path chosen in the save dialog, which asks before
          // overwriting.
          if (dlgSaveExport.ShowDialog(this) == DialogResult.OK)
          {
            //Export the actual file
            ccVCardManager.writeVCards ( alDocuments, dlgSaveExport.FileName, bCombine );
				System.Windows.Forms.MessageBox.Show(
					ccObjectManager.getMDI(), 
					"Your request has completed successfully.",
					"Request Complete", 
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.None
				);
          }
        }
        else
        {
          FolderBrowserDialog dlgFolder = new FolderBrowserDialog();
          // The folder dialog starts in the user's Personal (Documents) folder.
          dlgFolder.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
          if(dlgFolder.ShowDialog(this) == DialogResult.OK)
          {
            //Export the actual file
            ccVCardManager.writeVCards( alDocuments, dlgFolder.SelectedPath+"\\NRContact.vcf", bCombine );
				System.Windows.Forms.MessageBox.Show(
					ccObjectManager.getMDI(), 
					"Your request has completed successfully.",
					"Request Complete", 
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.None
				);
          }
        }
      }
      catch(Exception ex)
      {        
        ccErrorLogger.logError(sCLASS_NAME, "ExportVCFClickHandler", ex);
      }      
    }

    /// <summary>
    /// The toolbar export handlers pass only an export type to a new print manager.
    /// </summary>
    private void ExportPDFReportClickHandler(object sender, System.EventArgs e)
    {
      ccPrintManager oPrintManager = new ccPrintManager();
      oPrintManager.ImportExportPrintInitiator(ExportType.PDFReport);                  
    }

    /// <summary>
    /// The context-menu variants also pass ExportSelectionType.Items, so the export covers the
    /// selected grid items.
    /// </summary>
    private void ContactGridExportPDFReportClickHandler(object sender, EventArgs e)
    {
      ccPrintManager oPrintManager = new ccPrintManager();
      oPrintManager.ImportExportPrintInitiator(ExportType.PDFReport, ExportSelectionType.Items);                  
    }
    
    private void ExportPDFSearchableClickHandler(object sender, EventArgs e)
    {
      ccExportManager.ExportToPdf();
    }  
    
    private void ExportRTFClickHandler(object sender, System.EventArgs e)
    {
      ccPrintManager oPrintManager = new ccPrintManager();
      oPrintManager.ImportExportPrintInitiator(ExportType.RTFReport);                  
    }
    
    private void ExportCSVClickHandler(object sender, System.EventArgs e)
    {
      ccPrintManager oPrintManager = new ccPrintManager();
      oPrintManager.ImportExportPrintInitiator(ExportType.CSVExport);                  
    }

    private void ContextMenuExportRTFClickHandler(object sender, System.EventArgs e)
    {
      ccPrintManager oPrintManager = new ccPrintManager();
      oPrintManager.ImportExportPrintInitiator(ExportType.RTFReport, ExportSelectionType.Items);                  
    }
    
    private void ContextMenuExportCSVClickHandler(object sender, System.EventArgs e)
    {
      ccPrintManager oPrintManager = new ccPrintManager();
      oPrintManager.ImportExportPrintInitiator(ExportType.CSVExport, ExportSelectionType.Items);                  
    }

    /// <summary>
    /// The toolbar print passes ExportSelectionType.Containers, while the grid context menu print
    /// below passes Items.
    /// </summary>
    private void PrintContactsClickHandler(object sender, EventArgs e)
    {
      ccPrintManager oPrintManager = new ccPrintManager();
      oPrintManager.ImportExportPrintInitiator(ExportType.Print, ExportSelectionType.Containers);                  
    }

    private void GridContextMenuPrintContactsClickHandler(object sender, EventArgs e)
    {
      ccPrintManager oPrintManager = new ccPrintManager();
      oPrintManager.ImportExportPrintInitiator(ExportType.Print, ExportSelectionType.Items);                  
    }

    #endregion //event handlers
  } // class ccContactManagerScreen 
}// namespace 
