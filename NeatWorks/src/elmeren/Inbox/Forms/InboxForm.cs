/*
 * Hosts the inbox window: three bins for receipts, business cards and documents sit in a
 * three-column table, and side tabs appear when one bin is maximized. Items reach the bins from
 * the inbox item manager at construction and later from a batch image processor held in a static
 * field, which every form instance replaces and counts. The loaded-item handler keeps the three
 * bins together under MAXIMUMINBOXITEMS and parks any overflow in the manager's pending list,
 * which LoadPendingItemsToInbox drains when room frees up. Toolbar buttons and keys act on the
 * active bin, and each bin's statistics event keeps button states, tab labels and the
 * ItemCountChanged total in step. Dropping onto a bin or a side tab combines, separates or
 * reclassifies items through Quick Scan. Folder choices and the maximized layout are read from the
 * user session on load and written back on closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using PeltaBex.SynoNix.SDK.Interop;
using MiraTro.Components.Controls;
using MiraTro.Components.Help;
using MiraTro.Components.Interfaces;
using MiraTro.Components.Logging;
using MiraTro.Components.Utilities;
using com.elmeren.containers;
using com.elmeren.gui;
using com.elmeren.gui.forms;
using com.elmeren.gui.forms.tips;
using com.elmeren.gui.menus;
using com.elmeren.gui.popupmessages;
using com.elmeren.io;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;
using Point=System.Drawing.Point;
using Size=System.Drawing.Size;
using ElmeRen.Inbox.Controls;
using ElmeRen.Inbox.Verification;
using Timer=System.Windows.Forms.Timer;
using MiraTro.Components.Forms;
using MiraTro.Components.Scanning;
using System.Diagnostics;
using ElmeRen.Inbox.Data;
using ElmeRen.Inbox.Processor;


namespace ElmeRen.Inbox.Forms
{
  /// <summary>
  /// Implements IMakeScreenVisible through MakeScreenVisible and IDataStoreSubscriber through
  /// ContainerEvent, which reacts when a folder is renamed or deleted.
  /// </summary>
  [DesignerCategory("Form")]
  internal class InboxForm : BaseNeatFormWithScaling, IMakeScreenVisible, IDataStoreSubscriber
  {
    /// <summary>
    /// These strings are both the text the toolbar button shows and the values
    /// selectAllToolStripButton_Click compares against, so the designer's initial "Select All" must
    /// equal SELECT_ALL_ITEMS_TEXT.
    /// </summary>
    public const string SELECT_ALL_ITEMS_TEXT = "Select All";
    public const string UNSELECT_ALL_ITEMS_TEXT = "Unselect All";

    private const string CLASS_NAME = "InboxForm";
    /// <summary>
    /// Layout codes kept in the user session's InboxBinState. SaveInboxBinState writes the literals
    /// 0 to 3 rather than these names, so the two must stay equal.
    /// </summary>
    private const int BINDEFAULTVIEW = 0;
    private const int RECEIPTBINMAXIMIZED = 1;
    private const int BUSINESSCARDBINMAXIMIZED = 2;
    private const int DOCUMENTBINMAXIMIZED = 3;
    /// <summary>
    /// Cap on the items shown across all three bins together; SetupLogging also passes this value
    /// to the error logger at startup.
    /// </summary>
    public const int MAXIMUMINBOXITEMS = 300;
    /// <summary>
    /// Used both as the window title and inside the constructor's error message.
    /// </summary>
    public static string FORM_NAME = "Inbox";
    private bool _maximumItemsMessageShown;

    /// <summary>
    /// Holds the processor created by the most recently constructed form; PauseProcessing and
    /// ResumeProcessing act on this one, not on _ownBatchImageProcessor.
    /// </summary>
    internal static BatchImageProcessor _batchImageProcessor;

    /// <summary>
    /// Counts forms whose constructor got as far as creating a processor and that have not yet been
    /// disposed; Dispose releases the shared processor when this reaches zero.
    /// </summary>
    private static int _liveProcessorFormCount;

    /// <summary>
    /// The processor this instance created. It stays null if the constructor failed before that
    /// step, and Dispose then skips the count and the unhooking.
    /// </summary>
    private BatchImageProcessor _ownBatchImageProcessor;

    /// <summary>
    /// Signature used to re-post AddInboxItemToBin to the UI thread with BeginInvoke.
    /// </summary>
    private delegate void InboxItemEventCallback(IInboxItem item);

    internal delegate void ItemCountChangedDelegate(int count);

    internal delegate void ItemDeletedDelegate(IInboxItem item);

    /// <summary>
    /// Backing field for ItemCountChanged; NotifyThatItemCountHasChanged raises it with the sum of
    /// all three bins.
    /// </summary>
    private event ItemCountChangedDelegate _itemCountChanged;

    public event ItemCountChangedDelegate ItemCountChanged
    {
      add { _itemCountChanged += value; }
      remove { _itemCountChanged -= value; }
    }

    /// <summary>
    /// The bin that toolbar buttons, Delete and Ctrl+A act on; it is null until the constructor
    /// sets it to receiptBin.
    /// </summary>
    private IInboxItemBin _activeBin;

    private IInboxItemBin ActiveBin
    {
      get { return _activeBin; }
      // Switching bins clears the old bin's selection and marks it inactive; setting the same bin
      // again leaves its selection untouched. A null value would throw at the IsActive assignment.
      set
      {
        if (_activeBin != null && _activeBin != value)
        {
          _activeBin.ClearSelection();
          _activeBin.IsActive = false;
        }
        if ((_activeBin != value))
        {
          _activeBin = value;
          _activeBin.IsActive = true;
          _activeBin.ClearSelection();
        }
      }
    }

    /// <summary>
    /// Passes null folder factories, so the receipt and document bins get no FolderFactory and
    /// SetInitialSelectedFolder always clears their selection.
    /// </summary>
    public InboxForm() : this(null, null)
    {
    }

    public InboxForm(IFolderFactory receiptFolderFactory, IFolderFactory documentFolderFactory)
    {
      // Errors during setup are logged rather than thrown, so the form can still be created with
      // some bins or the batch processor left unset.
      try
      {
        SetupLogging();
        InitializeComponent();
        toolStrip.Renderer = new AwesomeToolStripRenderer();
        menuStrip.Visible = false;

        ccObjectManager.getMDI().SetHelpTopicForF1Key(this, HelpTopic.Inbox);

        // The enabling manager is stored on the shared object manager, so the most recently
        // constructed inbox form's manager is the one in effect.
        ccObjectManager.InboxControlEnablingManager = new ControlEnablingManager(GetControlEnablingRules(), enumObjectTypes.Contact);

        Text = FORM_NAME;
        // Each bin gets an inspector factory for its own document type; only the receipt and
        // document bins get a folder factory, and the business-card bin's is null.
        receiptBin.InspectorFactory = new InspectorFactory(WorkflowDocumentType.eElRec, receiptFolderFactory, 
          "Receipt", enumObjectTypes.ElRec, InboxItemManager.Instance);
        receiptBin.FolderFactory = receiptFolderFactory;
        businessCardBin.InspectorFactory = new InspectorFactory(WorkflowDocumentType.eContact, null, 
          "Contact", enumObjectTypes.Contact, InboxItemManager.Instance);
        documentBin.InspectorFactory = new InspectorFactory(WorkflowDocumentType.eDigitalDoc,
          documentFolderFactory, "Document", enumObjectTypes.DigitalDoc, InboxItemManager.Instance);
        documentBin.FolderFactory = documentFolderFactory;

        // The failure handler is attached before loading so errors raised by the initial load are
        // reported.
        InboxItemManager.Instance.InboxItemLoadingFailed += Instance_InboxItemLoadingFailed;
        InboxItemManager.Instance.LoadAllInboxItems();

        // RefreshBins runs after LoadAllInboxItems, so the refresh follows the manager's load.
        RefreshBins();
        // The receipt bin starts active, which matches its IsActive = true in the designer setup.
        ActiveBin = receiptBin;
        // The toolbar starts from the receipt bin's statistics because it is the active bin at
        // this point.
        SetMenuEnabledDisabledState(ActiveBin.GetBinItemStatistics());
        // The processor is stored in a static field, so a second InboxForm replaces the first
        // one's processor; the shared instance is disposed only when no form still uses it.
        _batchImageProcessor = new BatchImageProcessor();
        _ownBatchImageProcessor = _batchImageProcessor;
        _liveProcessorFormCount++;
        // Dispose unhooks these same three handlers from _ownBatchImageProcessor, so any handler
        // added here needs a matching removal there.
        _batchImageProcessor.ProcessingErrorEvent += _batchImageProcessor_ProcessingErrorEvent;
        _batchImageProcessor.InboxItemLoadedEvent += ImageProcessor_InboxItemLoadedEvent;
        _batchImageProcessor.InboxItemLoadingErrorEvent += _batchImageProcessor_InboxItemLoadingError;
      }
      catch (Exception ex)
      {
        ccErrorLogger.logError(this, CLASS_NAME, "InboxForm(IFolderFactory, IFolderFactory)", ex, "There was a problem initializing " + FORM_NAME + ".");
      }
      finally
      {
        // Runs on success and failure alike, so a construction error never leaves a wait cursor
        // behind.
        Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// Raised by the processor when an item cannot be loaded; the box is owned by this form and
    /// blocks until closed.
    /// </summary>
    private void _batchImageProcessor_InboxItemLoadingError(string msg, string caption)
    {
      MessageBox.Show(this, msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
    }

    /// <summary>
    /// The message box is owned by a hidden form from FormUtilities, which is disposed once the box
    /// closes, so the box has an owner even if this form is not shown yet.
    /// </summary>
    private void Instance_InboxItemLoadingFailed()
    {
      var msg = string.Format("{0} encountered an error while opening an inbox item.\n\nThe item could not be recovered.\n\nDouble-check the items in your inbox and re-scan or re-import any missing ones if necessary.", Application.ProductName);
      using (var owner=FormUtilities.GetInvisibleForm())
      {
        MessageBox.Show(owner, msg, "Error loading Inbox item", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);  
      }
      
    }

    /// <summary>
    /// Processing errors are only logged; no message is shown from here.
    /// </summary>
    private void _batchImageProcessor_ProcessingErrorEvent(IInboxItem item, Exception ex, string message)
    {
      ccErrorLogger.logError(this, CLASS_NAME, "BatchImageProcessor.ProcessingErrorEvent", ex, message);
    }

    private static void SetInitialSelectedFolder(IInboxItemBin bin)
    {
      // Reads back the ID that SaveSelectedFolderID stored for this bin's document type on the
      // last close.
      Guid selectedFolderID = ccObjectManager.getUserSession().GetSelectedFolderID(bin.DocumentType);
      // An empty ID means no folder was saved; the business-card bin is never passed here because
      // it has no folder factory.
      if (selectedFolderID != Guid.Empty && bin.FolderFactory != null)
      {
        bin.SelectedFolderInfo = bin.FolderFactory.GetFolder( selectedFolderID);
      }
      else
      {
        bin.SelectedFolderInfo = null;
      }
    }

    /// <summary>
    /// Merges the main window's shared menu rules into a new rule set, which the constructor hands
    /// to the control enabling manager.
    /// </summary>
    private static ControlEnablingRules GetControlEnablingRules()
    {
      var rules = new ControlEnablingRules();
      rules.Merge(ccObjectManager.getMDI().SharedMenusEnablingRules);
      return rules;
    }

    protected override void OnLoad(EventArgs e)
    {
      // Tab labels take each bin's count text first, then ItemCountChanged subscribers receive the
      // combined total.
      receiptsTab.Text = receiptBin.ItemCountText;
      businessCardTab.Text = businessCardBin.ItemCountText;
      documentTab.Text = documentBin.ItemCountText;
      NotifyThatItemCountHasChanged();

      // Saved folders and the saved bin layout are restored only on load, after the item counts
      // are shown on the side tabs.
      SetInitialSelectedFolder(receiptBin);
      SetInitialSelectedFolder(documentBin);
      SetInboxBinState();
      // base.OnLoad raises the Load event, so Load handlers already see the restored folders and
      // layout.
      base.OnLoad(e);
    }

    protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
    {
      // Folders and layout are saved on closing so the next form load restores them.
      SaveSelectedFolderID(receiptBin);
      SaveSelectedFolderID(documentBin);
      SaveInboxBinState();
      // The state is saved before base.OnClosing raises Closing, so it is saved even if a Closing
      // handler then cancels the close.
      base.OnClosing(e);
    }

    protected override void  OnActivated(EventArgs e)
    {
      // Registers this form with the object manager each time it gains focus.
      ccObjectManager.setActiveForm(this);
      base.OnActivated(e);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
      // Keys go first to the shared reindex handler, then Ctrl+A, then Delete; KeyPreview is on,
      // so these fire even when a child control has focus.
      if (ccObjectManager.getMDI().HandleReindex(e))
      {
        return;

      }
      if (HandleSelectAll(e))
      {
        return;
      }
      if (HandleDelete(e))
      {
        return;
      }
      base.OnKeyDown(e);
    }

    private bool HandleDelete(KeyEventArgs e)
    {
      // No modifier check is made, so Delete with Shift or Ctrl held also deletes the active bin's
      // selection.
      if (e.KeyCode == Keys.Delete)
      {
        _activeBin.DeleteItems();
        e.Handled = true;
        return true;
      }
      return false;
    }

    private bool HandleSelectAll(KeyEventArgs e)
    {
      if (e.Control && e.KeyCode == Keys.A)
      {
        // Ctrl+A always selects all, unlike the toolbar button, which toggles by its current text.
        _activeBin.SelectUnselectAllItems(true);
        e.Handled = true;
        return true;
      }
      return false;
    }

    private static void SetupLogging()
    {
      // Called first in the constructor, so logging is running before InitializeComponent and the
      // rest of setup, whose errors the catch block logs.
      ccErrorLogger.startLogging(false, true, true, MAXIMUMINBOXITEMS, Debugger.IsAttached);
      ccMessageLogger.startLogging(ccMessageLogger.ALL);
    }

    public void MakeScreenVisible()
    {
      // Show then BringToFront, so a hidden or covered inbox ends up visible on top.
      Show();
      BringToFront();
    }

    private void AddInboxItemToBin(IInboxItem item)
    {
      // Items may arrive from the batch processor off the UI thread; the call is re-posted to the
      // UI thread, and a null item is dropped there instead of being posted.
      if (InvokeRequired)
      {
        if (item != null)
        {
          var callback = new InboxItemEventCallback(AddInboxItemToBin);
          BeginInvoke(callback, new object[] {item});
        }
      }
      else
      {
        try
        {
          // On the UI thread a null item fails at item.DocumentType, and an unmapped type throws
          // in GetBinForItemType; both end in the catch below and the item is not added.
          IInboxItemBin bin = GetBinForItemType(item.DocumentType);
          bin.AddInboxItem(item);
        }
        catch (Exception ex)
        {
          ccErrorLogger.logError(this, CLASS_NAME, "AddInboxItemToBin(IInboxItem)", ex, "There was a problem adding the item to a bin.", false, false);
        }
      }
    }

    private IInboxItemBin GetBinForItemType(WorkflowDocumentType docType)
    {
      // Three document types share the document bin, so a bin's DocumentType cannot be turned back
      // into an item's original type.
      switch (docType)
      {
        case WorkflowDocumentType.eElRec:
          return receiptBin;
        case WorkflowDocumentType.eContact:
          return businessCardBin;
        case WorkflowDocumentType.eDigitalDoc:
        case WorkflowDocumentType.eNonElRec:
        case WorkflowDocumentType.eDocTypeOther:
          return documentBin;
        default:
          // Any document type outside the five listed has no bin; callers inside try blocks log
          // this, and ContainerEvent lets it escape.
          throw new ArgumentException("The document type passed in does not have a bin associated with it.", "docType");
      }
    }

    public void RefreshBins()
    {
      try
      {
        // Walks the table's child controls rather than the three bin fields. An exception from one
        // bin ends the loop, so the bins after it are not refreshed.
        foreach (Control ctrl in binTableLayout.Controls)
        {
          if (ctrl is IInboxItemBin)
          {
            ((IInboxItemBin)ctrl).RefreshBin(true);
          }
        }
      }
      catch (Exception ex)
      {
        ccErrorLogger.logError(this, CLASS_NAME, "RefreshBins()", ex, "There was a problem refreshing the contents of the bins.");
      }
    }

    public void RefreshInboxItemBinsFieldData()
    {
      try
      {
        // Same walk as RefreshBins, but it refreshes only the items' field data; the first failing
        // bin again stops the loop.
        foreach (Control ctrl in binTableLayout.Controls)
        {
          if (ctrl is IInboxItemBin)
          {
            ((IInboxItemBin)ctrl).RefreshAllItemsFieldData();
          }
        }
      }
      catch (Exception ex)
      {
        ccErrorLogger.logError(this, CLASS_NAME, "RefreshInboxItemBinsFieldData()", ex, "There was a problem refreshing the contents of the bins.");
      }
    }

    private void ImageProcessor_InboxItemLoadedEvent(IInboxItem item)
    {
      try
      {
        // The limit counts items across all three bins; item 300 and later go to the pending list
        // instead of a bin. Example: 120 + 80 + 100 = 300, so the next loaded item is held back.
        int itemCount = receiptBin.Items.Count + businessCardBin.Items.Count + documentBin.Items.Count;
        if (itemCount < MAXIMUMINBOXITEMS)
        {
          AddInboxItemToBin(item);
        }
        else
        {
          // The message comes first and blocks until closed, after which the item is parked in the
          // pending list.
          DisplayMaximumItemReachedMessage();
          InboxItemManager.Instance.AddToPendingList(item);
        }
      }
      catch (Exception ex)
      {
        ccErrorLogger.logError(this, CLASS_NAME, "batchImageProcessor_ProcessingStepEvent", ex, "There was a problem processing the image item.", false, false);
      }
    }

    public void DisplayMaximumItemReachedMessage()
    {
      // The limit message is shown at most once for the life of this form, however many items
      // overflow.
      if (!_maximumItemsMessageShown)
      {
        // The flag is set only after the box closes, because MessageBox.Show blocks until then.
        using (var owner = FormUtilities.GetInvisibleForm())
        {
          MessageBox.Show(owner, "You have more than " + MAXIMUMINBOXITEMS + " items in the Inbox. Only " + MAXIMUMINBOXITEMS + " items can be viewed at a time. The additional items will become available once you file, delete or combine items.", "More than " + MAXIMUMINBOXITEMS + " Items");
          _maximumItemsMessageShown = true;
        }
      }
    }

    private void SetMenuEnabledDisabledState(BinItemStatistics stats)
    {

      // Example: a bin with 5 items and 3 selected gets Select All, with Combine, Export and
      // Delete enabled; with 5 of 5 selected the text becomes Unselect All. isMenuEnabled gates
      // only the Select All button.
      bool isMenuEnabled = (stats.ItemCount > 0);
      bool isContextEnabled = (stats.ActivatedItemCount > 0);
      // The button reads Unselect All only when every item is selected and there is at least one;
      // an empty bin shows Select All.
      if (stats.ActivatedItemCount != stats.ItemCount || stats.ActivatedItemCount == 0)
      {
        selectAllToolStripButton.Text = SELECT_ALL_ITEMS_TEXT;
      }
      else
      {
        selectAllToolStripButton.Text = UNSELECT_ALL_ITEMS_TEXT;
      }
      // Combining needs at least two selected items.
      combineToolStripButton.Enabled = (stats.ActivatedItemCount > 1);
      // Separate is enabled only when the bin reports a selected item with more than one page.
      separateToolStripButton.Enabled = stats.HasMultiPageActivatedItem;
      selectAllToolStripButton.Enabled = isMenuEnabled;
      exportToolStripButton.Enabled = isContextEnabled;
      deleteToolStripButton.Enabled = isContextEnabled;
    }

    public void PauseProcessing()
    {
      // Acts on the static processor, which belongs to the most recently constructed form when
      // several exist.
      _batchImageProcessor.Pause();
    }

    public void ResumeProcessing()
    {
      _batchImageProcessor.Resume();
    }

    private void bin_Enter(object sender, System.EventArgs e)
    {
      // Focus entering a bin makes it active; the setter clears the previous bin's selection, and
      // the statistics read next drive the toolbar.
      ActiveBin = (IInboxItemBin)sender;
      BinItemStatistics stats = ActiveBin.GetBinItemStatistics();
      SetMenuEnabledDisabledState(stats);
    }

    private void combineToolStripButton_Click(object sender, System.EventArgs e)
    {
      // Combine, Separate, Export and Delete all act on ActiveBin; their Enabled state from
      // SetMenuEnabledDisabledState is the only gate before the call.
      ActiveBin.CombineItems();
    }

    private void separateToolStripButton_Click(object sender, System.EventArgs e)
    {
      ActiveBin.SeparateItems();
    }

    private void selectAllToolStripButton_Click(object sender, System.EventArgs e)
    {
      // The button's text decides the action, so SetMenuEnabledDisabledState must keep the text in
      // step with the selection.
      ActiveBin.SelectUnselectAllItems(selectAllToolStripButton.Text.Equals(SELECT_ALL_ITEMS_TEXT));
    }


    private void exportToolStripButton_Click(object sender, System.EventArgs e)
    {
      ActiveBin.ExportItemsToPDF();
    }

    private void deleteToolStripButton_Click(object sender, System.EventArgs e)
    {
      ActiveBin.DeleteItems();
    }

    public void ContainerEvent(WorkflowDocumentType containerDocType, ContainerAction action,
      Guid updatedFolderID)
    {
      // For business cards SelectedFolderInfo starts null in the designer and this form does not
      // set it, so the check below stops before FolderFactory is used.
      IInboxItemBin containerBin = GetBinForItemType(containerDocType);
      FolderInfo selectedFolder = containerBin.SelectedFolderInfo;
      // Only a change to the folder currently selected in that bin matters; a renamed folder is
      // fetched again so the new name shows, and a deleted one clears the selection.
      if (selectedFolder != null && selectedFolder.ID.Equals(updatedFolderID))
      {
        if (action == ContainerAction.Rename)
        {
          containerBin.SelectedFolderInfo = containerBin.FolderFactory.GetFolder(updatedFolderID) ;
        }
        else if (action == ContainerAction.Delete)
        {
          containerBin.SelectedFolderInfo = null;
        }
      }
    }

    private void bin_DragDrop(object sender, DragEventArgs e)
    {
      // Called both by the bins' own DragDrop events and by tab_DragDrop, which passes the tab's
      // bin as sender; other senders are ignored.
      IInboxItemBin binToDropOn = sender as IInboxItemBin;
      if (binToDropOn != null)
      {
        try
        {
          Cursor = Cursors.WaitCursor;

          // The drag payload is the dragged item's ID as text; a payload that is not a GUID string
          // throws here and is handled by the catch below, which refreshes the target bin.
          var id = new Guid(e.Data.GetData(DataFormats.Text).ToString());
          var draggedItem = InboxItemManager.Instance.GetInboxItem(id);

          // The source bin is found from the item's document type, not from the drag source
          // control, so an item whose type maps to the document bin (eDigitalDoc, eNonElRec or
          // eDocTypeOther) always counts as coming from the document bin.
          IInboxItemBin originalBin = GetBinForItemType(draggedItem.DocumentType);
          InboxItemThumbnailContainer draggedContainer = originalBin.GetThumbnailContainerForItem(draggedItem.ID);

          // A null container means the item is not shown in the bin its type maps to, and the drop
          // does nothing.
          if (draggedContainer != null)
          {
            if (binToDropOn.Equals(originalBin))
            {
              Point pointRelativeToBin;
              // DragEventArgs gives screen coordinates; they are converted to the thumbnail area's
              // coordinates so they can be compared with the containers' bounds.
              pointRelativeToBin = binToDropOn.GetPointToThumbnailBin(new Point(e.X, e.Y));
              
              // Dropping a thumbnail onto itself is a no-op; without this check the loop below
              // would reach the dragged container's own bounds first and do nothing anyway, but
              // the separate step after the loop would still run for multi-page items.
              if (draggedContainer.Bounds.Contains(pointRelativeToBin))
              {
                return;
              }

              List<InboxItemThumbnailContainer> binItems = binToDropOn.Items;
              for (int index = 0; index < binItems.Count; index++)
              {
                  InboxItemThumbnailContainer container = binItems[index];
                  // The edges are inclusive, so a point exactly on a shared border between two
                  // thumbnails matches whichever comes first in Items.
                  if (pointRelativeToBin.X >= container.Left
                      && pointRelativeToBin.X <= container.Left + container.Width
                      && pointRelativeToBin.Y >= container.Top
                      && pointRelativeToBin.Y <= container.Top + container.Height)
                  {
                      if (!container.InboxItemID.Equals(draggedContainer.InboxItemID))
                      {
                          // The drop target is added to the bin's selection so CombineItems merges
                          // it with the already selected dragged item; a target that is already
                          // selected is not added twice.
                          if (!binToDropOn.ActivatedItems.Contains(container))
                          {
                              binToDropOn.AddToActivatedItemList(ref container);
                          }
                          binToDropOn.CombineItems();
                          return;
                      }
                  }
              }
              //If we are dragging a multi page item over a position of the same type that is a part of a single item then we need to separate the item.
              if(draggedContainer.Images.Count>1)
              {
                  binToDropOn.SeparateItems();
              }
            }
            else
            {
              // A drop on a different bin reclassifies every selected item of the source bin, not
              // just the one that was dragged.
              MoveItemsBetweenBins(originalBin, binToDropOn);
            }
          }
        }
        catch (Exception ex)
        {
          // After logging, the target bin is refreshed so its display is rebuilt after a drop that
          // failed partway.
          ccErrorLogger.logError(ParentForm, CLASS_NAME, "bin_DragDrop", ex, "There was a problem performing the drag and drop.");
          binToDropOn.RefreshBin(false);
        }
        finally
        {
          // Runs on every path, including the early returns for a drop on itself and after a
          // combine.
          Cursor = Cursors.Default;
        }
      }
    }

    private static void MoveItemsBetweenBins(IInboxItemBin originalBin, IInboxItemBin newBin)
    {
      // A copy is taken because RemoveItem below changes the source bin's selection while the loop
      // runs over it.
      var activatedItemList = new List<InboxItemThumbnailContainer>(originalBin.ActivatedItems);
      //Pop reclassification dialog here.
      var formTipForm = new ccFormTipForm("RECLASSIFICATION"); 
      // The tip dialog is shown, if needed, before the progress dialog starts, so it is not
      // covered by the progress dialog.
      formTipForm.showTheDialogIfNeeded(ccObjectManager.getMDI());


      ccInProgressDialog.RunInProgressDialog("Sending to Quick Scan...");
      try
      {
        //Add items in activated item list to quick scan.
        IList<IInboxItem> itemsToBePersisted = new List<IInboxItem>();
        // Each item gets its new type and leaves the source bin before anything is sent, so a
        // failure partway needs the rollback below to put the items back.
        foreach (InboxItemThumbnailContainer container in activatedItemList)
        {
          var item = InboxItemManager.Instance.GetInboxItem(container.InboxItemID);
          item.DocumentType = newBin.DocumentType;
          originalBin.RemoveItem(item);
          itemsToBePersisted.Add(item);
        }

        IList<IQuickScanItem> scan;
        try
        {
            // Conversion and sending share one try, so a failure in either one returns every item
            // to the source bin.
            scan = QuickScanConverter.ConvertInboxItemsForSendingToQuickScan(itemsToBePersisted, QuickScanItemSource.SendToQuickScan, true);
            QuickScanConverter.SendToQuickScan(scan);
        }
        catch (Exception e)
        {
            //Add items back to inbox
            foreach (IInboxItem item in itemsToBePersisted)
            {
                // The restored type is the source bin's DocumentType; for the document bin that is
                // eDigitalDoc, even for an item that was eNonElRec or eDocTypeOther before the
                // move.
                item.DocumentType = originalBin.DocumentType;
                originalBin.AddInboxItem(item);
            }
            
            // The error is logged first, then the user is told the items went back.
            ccErrorLogger.logError(CLASS_NAME, "MoveItemsBetweenBins", e, "Error occurred sending an item to Quick Scan", false, true);
            MessageBox.Show("An error occurred sending an item to Quick Scan for reclassification.  The item was returned to its original location.  \n\nIf the problem persists, please contact technical support.", "Reclassification Error", MessageBoxButtons.OK,
              MessageBoxIcon.Error);
          return;
        }

        //Delete items from the bin and db.
        foreach (IInboxItem item in itemsToBePersisted)
        {
          // Reached only after a successful send; the items already left the source bin in the
          // first loop, so here they are removed from the manager.
          InboxItemManager.Instance.DeleteInboxItem(item);
        }
      }
      finally
      {
        // The progress dialog is stopped on every path, including the early return after a failed
        // send.
        ccInProgressDialog.StopInProgressDialog(true);
      }
    }

    private void helpToolStripButton_Click(object sender, EventArgs e)
    {
      // Opens the same Inbox help topic that the constructor registers for the F1 key.
      HelpPresenter.ShowHelpTopic(this, MiraTro.Components.Help.HelpTopic.Inbox);
    }

    private void bin_MaximizeRestoreStateChanged(object sender, bool showBin)
    {
      var selectedItemBin = sender as IInboxItemBin;
      if (selectedItemBin == null)
      {
        return;
      }
      // Layout is suspended so the scroll size, tab visibility and column widths change in a
      // single layout pass at ResumeLayout.
      binTableLayout.SuspendLayout();
      // A maximized bin needs only its own minimum width before scrolling; the restored view needs
      // the sum of all three.
      if (selectedItemBin.Maximized)
      {
        binTableLayout.AutoScrollMinSize = new Size(selectedItemBin.MinimumSize.Width, 0);
        ShowHideSideTabs(true, selectedItemBin.DocumentType);
        //Update the table layout panel accordingly.
        SetBinMaximized(selectedItemBin.DocumentType);
        // The maximized bin becomes active, which clears the previous bin's selection if it was a
        // different one.
        ActiveBin = selectedItemBin;
      }
      else
      {
        // Example: three 200-pixel minimums give 600, the same AutoScrollMinSize the designer
        // starts with.
        binTableLayout.AutoScrollMinSize = new Size(receiptBin.MinimumSize.Width + documentBin.MinimumSize.Width + businessCardBin.MinimumSize.Width, 0);
        ShowHideSideTabs(false, selectedItemBin.DocumentType);
        SetDefaultTableLayOutPanelColumnSize();
      }
      binTableLayout.ResumeLayout();

    }

    /// <summary>
    /// Shows or hides the side tabs appropriately based on the selected bin.
    /// </summary>
    /// <param name="bVisible">Shows or hide the side tabs controls.</param>
    /// <param name="documentType">The bin type selected in the inbox.</param>
    private void ShowHideSideTabs(bool bVisible, WorkflowDocumentType documentType)
    {
      // Hiding the panel leaves each tab's own Visible value unchanged for the next time it is
      // shown.
      if (!bVisible)
      {
        sideTabsPanel.Visible = false;
        return;
      }
      sideTabsPanel.Visible = true;

      // Only the three bin types have side tabs; the tab of the maximized bin is hidden, leaving
      // the tabs for the other two bins.
      switch (documentType)
      {
        case WorkflowDocumentType.eElRec:
          receiptsTab.Visible = false;
          businessCardTab.Visible = true;
          documentTab.Visible = true;
          break;
        case WorkflowDocumentType.eContact:
          receiptsTab.Visible = true;
          businessCardTab.Visible = false;
          documentTab.Visible = true;
          break;
        case WorkflowDocumentType.eDigitalDoc:
          receiptsTab.Visible = true;
          businessCardTab.Visible = true;
          documentTab.Visible = false;
          break;
        default:
          // Only reached when tabs are being shown; bin_MaximizeRestoreStateChanged passes a bin's
          // DocumentType, and the three bins use exactly the three listed types.
          throw new Exception("Not implemented doctype");
     
      }
    }

    /// <summary>
    /// This resets the inbox to its default view.
    /// </summary>
    public void SetDefaultView()
    {

      // Example: at a DPI factor of 1.5 each 200-pixel minimum becomes 300, and the total of 900
      // is cast to int after the sum.
      receiptBin.Maximized = false;
      businessCardBin.Maximized = false;
      documentBin.Maximized = false;
      // Unlike the restore path in bin_MaximizeRestoreStateChanged, this minimum width is scaled
      // by the DPI factor.
      binTableLayout.AutoScrollMinSize = new Size((int)(receiptBin.MinimumSize.Width * ccDPIUtil.getDPIfactor() + documentBin.MinimumSize.Width * ccDPIUtil.getDPIfactor() + businessCardBin.MinimumSize.Width*ccDPIUtil.getDPIfactor()), 0);


    }

    /// <summary>
    /// Column indexes follow the designer layout: 0 receipts, 1 business cards, 2 documents.
    /// </summary>
    private void SetDefaultTableLayOutPanelColumnSize()
    {
      // Each column is set back to Percent with an equal share because SetBinMaximized leaves
      // widths of 100 and 0.
      binTableLayout.ColumnStyles[0].SizeType = SizeType.Percent;
      binTableLayout.ColumnStyles[0].Width = 33.33f;

      binTableLayout.ColumnStyles[1].SizeType = SizeType.Percent;
      binTableLayout.ColumnStyles[1].Width = 33.33f;

      binTableLayout.ColumnStyles[2].SizeType = SizeType.Percent;
      binTableLayout.ColumnStyles[2].Width = 33.33f;
    }

    /// <summary>
    /// The maximized bin's column takes 100 percent and the others drop to 0, which hides them
    /// without removing them from the table.
    /// </summary>
    private void SetBinMaximized(WorkflowDocumentType documentType)
    {
      // The cases are the three bins' own DocumentType values; the document bin is reached through
      // eDigitalDoc only.
      switch (documentType)
      {
        case WorkflowDocumentType.eElRec:
          binTableLayout.ColumnStyles[0].SizeType = SizeType.Percent;
          binTableLayout.ColumnStyles[0].Width = 100f;

          binTableLayout.ColumnStyles[1].SizeType = SizeType.Percent;
          binTableLayout.ColumnStyles[1].Width = 0f;

          binTableLayout.ColumnStyles[2].SizeType = SizeType.Percent;
          binTableLayout.ColumnStyles[2].Width = 0f;

          break;
        case WorkflowDocumentType.eContact:
          binTableLayout.ColumnStyles[0].SizeType = SizeType.Percent;
          binTableLayout.ColumnStyles[0].Width = 0f;

          binTableLayout.ColumnStyles[1].SizeType = SizeType.Percent;
          binTableLayout.ColumnStyles[1].Width = 100f;

          binTableLayout.ColumnStyles[2].SizeType = SizeType.Percent;
          binTableLayout.ColumnStyles[2].Width = 0f;

          break;
        case WorkflowDocumentType.eDigitalDoc:
          binTableLayout.ColumnStyles[0].SizeType = SizeType.Percent;
          binTableLayout.ColumnStyles[0].Width = 0f;

          binTableLayout.ColumnStyles[1].SizeType = SizeType.Percent;
          binTableLayout.ColumnStyles[1].Width = 0f;

          binTableLayout.ColumnStyles[2].SizeType = SizeType.Percent;
          binTableLayout.ColumnStyles[2].Width = 100f;

          break;
        default:
          throw new ArgumentException("Invalid Doctype");
      }
    }

    private void NotifyThatItemCountHasChanged()
    {
      // Same total as TotalCount; with no subscribers the field is null and nothing is raised.
      int itemCount = receiptBin.Items.Count + businessCardBin.Items.Count + documentBin.Items.Count;
      if (_itemCountChanged != null)
      {
        _itemCountChanged(itemCount);
      }
    }

    private bool IsActiveBinType(WorkflowDocumentType targetType)
    {
      // False until a bin is active, so statistics events that arrive before then leave the
      // toolbar alone.
      return _activeBin != null && _activeBin.DocumentType == targetType;
    }
    
    private void receiptsbin_BinItemsChanged(BinItemStatistics stats)
    {
      // Toolbar state follows only the active bin, while the tab label and the total are updated
      // for every bin's change.
      if (IsActiveBinType(WorkflowDocumentType.eElRec))
      {
        SetMenuEnabledDisabledState(stats);
      }
      receiptsTab.Text = receiptBin.ItemCountText;
      NotifyThatItemCountHasChanged();
    }

    private void bizcardbin_BinItemsChanged(BinItemStatistics stats)
    {
      if (IsActiveBinType(WorkflowDocumentType.eContact))
      {
        SetMenuEnabledDisabledState(stats);
      }
      businessCardTab.Text = businessCardBin.ItemCountText;
      NotifyThatItemCountHasChanged();
    }

    private void documentsbin_BinItemsChanged(BinItemStatistics stats)
    {
      // The document bin's DocumentType is eDigitalDoc, so this check matches it whichever type
      // the changed items had.
      if (IsActiveBinType(WorkflowDocumentType.eDigitalDoc))
      {
        SetMenuEnabledDisabledState(stats);
      }

      documentTab.Text = documentBin.ItemCountText;
      NotifyThatItemCountHasChanged();
    }

    private void SetInboxBinState()
    {
      //Get the position of the inbox binstate persisted.
      int welcomeScreenState = ccObjectManager.getUserSession().InboxBinState;

      // The saved value uses the same numbers SaveInboxBinState writes: 0 default, 1 receipts, 2
      // business cards, 3 documents; anything unknown falls back to the default view.
      switch (welcomeScreenState)
      {
        case BINDEFAULTVIEW:
          SetDefaultView();
          break;
        case RECEIPTBINMAXIMIZED:
          receiptBin.Maximized = true;
          break;
        case BUSINESSCARDBINMAXIMIZED:
          businessCardBin.Maximized = true;
          break;
        case DOCUMENTBINMAXIMIZED:
          documentBin.Maximized = true;
          break;
        default:
          SetDefaultView();
          break;

      }
      
    }

    private void tab_DragDrop(object sender, DragEventArgs e)
    {
      var tab = sender as SideTab;
      if (tab != null)
      {
        // Show All has no drop handler in the designer, so only the three bin tabs reach this and
        // each maps to a bin.
        IInboxItemBin targetBin = GetBinForSideTab(tab);
        if (targetBin != null)
        {
          bin_DragDrop(targetBin, e);
        }
      }
    }

    private IInboxItemBin GetBinForSideTab(SideTab tab)
    {
      // Returns null for Show All or any other tab, which tab_Click reads as a request to restore
      // every bin.
      IInboxItemBin targetBin = null;

      if (tab.Equals(receiptsTab))
      {
        targetBin = receiptBin;
      }
      else if (tab.Equals(businessCardTab))
      {
        targetBin = businessCardBin;
      }
      else if (tab.Equals(documentTab))
      {
        targetBin = documentBin;
      }

      return targetBin;
    }
    
    private void tab_Click(object sender, EventArgs e)
    {
      var tab = sender as SideTab;

      if (tab != null)
      {
        binTableLayout.SuspendLayout();

        IInboxItemBin targetBin = GetBinForSideTab(tab);
        IInboxItemBin selectedBin = null;
        // The Show All tab maps to no bin, so targetBin is null and every bin is restored;
        // otherwise all but the chosen bin are restored before it is maximized.
        foreach (Control ctrl in binTableLayout.Controls)
        {
          var tempBin = ctrl as IInboxItemBin;
          if (tempBin != null)
          {
            // Bins are matched by DocumentType, not by reference.
            if (targetBin != null && targetBin.DocumentType.Equals(tempBin.DocumentType))
            {
              selectedBin = tempBin;
            }
            else
            {
              tempBin.Maximized = false;
            }
          }
        }
        if (selectedBin != null)
        {
          // The chosen bin is maximized only after the loop has restored all the others.
          selectedBin.Maximized = true;
        }
        binTableLayout.ResumeLayout();
      }
    }

    private void tab_DragEnter(object sender, DragEventArgs e)
    {
      // Only text payloads are accepted, matching the GUID text that bin_DragDrop reads.
      e.Effect = e.Data.GetDataPresent(DataFormats.Text) ? DragDropEffects.Move : DragDropEffects.None;
    }

    private static void SaveSelectedFolderID(IInboxItemBin bin)
    {
      // A null selection is stored as Guid.Empty, which SetInitialSelectedFolder reads back as no
      // folder.
      Guid folderID = bin.SelectedFolderInfo == null ? Guid.Empty : bin.SelectedFolderInfo.ID;
      ccObjectManager.getUserSession().SetSelectedFolderID(bin.DocumentType, folderID);
    }

    private void SaveInboxBinState()
    {
      // Only one bin is expected to be maximized; if several were, receipts wins, then business
      // cards.
      int binState = 0;
      if (receiptBin.Maximized)
      {
        binState = 1;
      }
      else if (businessCardBin.Maximized)
      {
        binState = 2;
      }
      else if (documentBin.Maximized)
      {
        binState = 3;
      }
      // The values 1 to 3 written here are the same numbers as RECEIPTBINMAXIMIZED,
      // BUSINESSCARDBINMAXIMIZED and DOCUMENTBINMAXIMIZED, which SetInboxBinState reads back.
      ccObjectManager.getUserSession().InboxBinState = binState;
    }

    public int TotalCount
    {
      get
      {
        // Sum of the three bins' items; LoadPendingItemsToInbox checks it before each add.
        return receiptBin.Items.Count + businessCardBin.Items.Count + documentBin.Items.Count;
      }
    }

    public void LoadPendingItemsToInbox()
    {
      // Items are taken from the pending list until the three bins together reach 300 or the list
      // is empty, so freeing 5 places loads at most 5 items.
      while (TotalCount < MAXIMUMINBOXITEMS && InboxItemManager.Instance.IsPendingItem)
      {
        IInboxItem item = InboxItemManager.Instance.GetItemFromPendingList();
        // The loop counts on each add completing before TotalCount is read again, which holds when
        // this runs on the UI thread, where AddInboxItemToBin adds directly.
        AddInboxItemToBin(item);
      }
    }

    private void ImportPDFToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // Import is handed to the main window; new items arrive later through the processor's
        // loaded-item event.
        ccObjectManager.getMDI().DoPdfImport();
    }

    private void ImportImageToolStripMenuItem_Click(object sender, EventArgs e)
    {
        ccObjectManager.getMDI().DoImageImport();
    }


    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Designer components are disposed before the processor logic below runs.
      if (disposing && (components != null)) { components.Dispose(); }
      // This form's processor is released unless it is still the shared one used by another
      // live form; the last form to close releases the shared one.
      if (disposing && _ownBatchImageProcessor != null)
      {
        _liveProcessorFormCount--;
        _ownBatchImageProcessor.ProcessingErrorEvent -= _batchImageProcessor_ProcessingErrorEvent;
        _ownBatchImageProcessor.InboxItemLoadedEvent -= ImageProcessor_InboxItemLoadedEvent;
        _ownBatchImageProcessor.InboxItemLoadingErrorEvent -= _batchImageProcessor_InboxItemLoadingError;
        if (_ownBatchImageProcessor != _batchImageProcessor)
        {
          _ownBatchImageProcessor.Dispose();
        }
        if (_liveProcessorFormCount == 0)
        {
          _batchImageProcessor.Dispose();
        }
        // Clearing the field makes a second Dispose(true) skip this block, so the live form count
        // is not decremented twice.
        _ownBatchImageProcessor = null;
      }
      base.Dispose(disposing);
    }

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ToolStrip toolStrip;
    private System.Windows.Forms.ToolStripButton combineToolStripButton;
    private System.Windows.Forms.ToolStripButton separateToolStripButton;
    private System.Windows.Forms.ToolStripButton selectAllToolStripButton;
    private System.Windows.Forms.ToolStripButton deleteToolStripButton;
    private System.Windows.Forms.ToolStripButton helpToolStripButton;
    private ElmeRen.Inbox.Controls.InboxItemBin receiptBin;
    private ElmeRen.Inbox.Controls.InboxItemBin documentBin;
    private ElmeRen.Inbox.Controls.InboxItemBin businessCardBin;
    private System.Windows.Forms.MenuStrip menuStrip;
    private System.Windows.Forms.ToolStripMenuItem imageToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
    private System.Windows.Forms.TableLayoutPanel binTableLayout;
    private System.Windows.Forms.FlowLayoutPanel sideTabsPanel;
    private MiraTro.Components.Controls.SideTab receiptsTab;
    private MiraTro.Components.Controls.SideTab businessCardTab;
    private MiraTro.Components.Controls.SideTab documentTab;
    private MiraTro.Components.Controls.MultiTalentedPanel pnlBinsAndTabs;
    private MiraTro.Components.Controls.SideTab showAllTabControl;
    private System.Windows.Forms.ToolStripButton exportToolStripButton;
    private System.Windows.Forms.Panel topBorderPanel;
    private System.Windows.Forms.ToolStripDropDownButton importToolStripDropdownButton;
    private System.Windows.Forms.ToolStripMenuItem ImportPDFToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ImportImageToolStripMenuItem;

    /// <summary>
    /// Builds the toolbar, the hidden merge menu strip, the three-column bin table and the side-tab
    /// panel, and wires the bin and tab events to the handlers above. receiptBin starts active,
    /// sideTabsPanel starts hidden, and KeyPreview is on so OnKeyDown sees keys first.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InboxForm));
      this.toolStrip = new System.Windows.Forms.ToolStrip();
      this.combineToolStripButton = new System.Windows.Forms.ToolStripButton();
      this.separateToolStripButton = new System.Windows.Forms.ToolStripButton();
      this.selectAllToolStripButton = new System.Windows.Forms.ToolStripButton();
      this.importToolStripDropdownButton = new System.Windows.Forms.ToolStripDropDownButton();
      this.ImportPDFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ImportImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.exportToolStripButton = new System.Windows.Forms.ToolStripButton();
      this.deleteToolStripButton = new System.Windows.Forms.ToolStripButton();
      this.helpToolStripButton = new System.Windows.Forms.ToolStripButton();
      this.menuStrip = new System.Windows.Forms.MenuStrip();
      this.imageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.topBorderPanel = new System.Windows.Forms.Panel();
      this.pnlBinsAndTabs = new MiraTro.Components.Controls.MultiTalentedPanel();
      this.binTableLayout = new System.Windows.Forms.TableLayoutPanel();
      this.sideTabsPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.showAllTabControl = new MiraTro.Components.Controls.SideTab();
      this.receiptsTab = new MiraTro.Components.Controls.SideTab();
      this.businessCardTab = new MiraTro.Components.Controls.SideTab();
      this.documentTab = new MiraTro.Components.Controls.SideTab();
      this.documentBin = new ElmeRen.Inbox.Controls.InboxItemBin();
      this.businessCardBin = new ElmeRen.Inbox.Controls.InboxItemBin();
      this.receiptBin = new ElmeRen.Inbox.Controls.InboxItemBin();
      this.toolStrip.SuspendLayout();
      this.menuStrip.SuspendLayout();
      this.pnlBinsAndTabs.SuspendLayout();
      this.binTableLayout.SuspendLayout();
      this.sideTabsPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolStrip
      // 
      this.toolStrip.AutoSize = false;
      this.toolStrip.BackColor = System.Drawing.Color.Gray;
      this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
      this.toolStrip.Items.AddRange(new ToolStripItem[] {
            this.combineToolStripButton,
            this.separateToolStripButton,
            this.selectAllToolStripButton,
            this.importToolStripDropdownButton,
            this.exportToolStripButton,
            this.deleteToolStripButton,
            this.helpToolStripButton});
      this.toolStrip.Location = new System.Drawing.Point(0, 24);
      this.toolStrip.Name = "toolStrip";
      this.toolStrip.Padding = new System.Windows.Forms.Padding(10, 3, 10, 3);
      this.toolStrip.RenderMode = ToolStripRenderMode.System;
      this.toolStrip.Size = new System.Drawing.Size(875, 40);
      this.toolStrip.TabIndex = 23;
      this.toolStrip.TabStop = true;
      this.toolStrip.Text = "toolStrip1";
      // 
      // combineToolStripButton
      // 
      this.combineToolStripButton.AutoToolTip = false;
      this.combineToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("combineToolStripButton.Image")));
      this.combineToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.combineToolStripButton.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
      this.combineToolStripButton.Name = "combineToolStripButton";
      this.combineToolStripButton.Padding = new System.Windows.Forms.Padding(7);
      this.combineToolStripButton.Size = new System.Drawing.Size(88, 34);
      this.combineToolStripButton.Text = "Combine";
      this.combineToolStripButton.Click += new System.EventHandler(this.combineToolStripButton_Click);
      // 
      // separateToolStripButton
      // 
      this.separateToolStripButton.AutoToolTip = false;
      this.separateToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("separateToolStripButton.Image")));
      this.separateToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.separateToolStripButton.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
      this.separateToolStripButton.Name = "separateToolStripButton";
      this.separateToolStripButton.Padding = new System.Windows.Forms.Padding(7);
      this.separateToolStripButton.Size = new System.Drawing.Size(86, 34);
      this.separateToolStripButton.Text = "Separate";
      this.separateToolStripButton.Click += new System.EventHandler(this.separateToolStripButton_Click);
      // 
      // selectAllToolStripButton
      // 
      this.selectAllToolStripButton.AutoToolTip = false;
      this.selectAllToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("selectAllToolStripButton.Image")));
      this.selectAllToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.selectAllToolStripButton.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
      this.selectAllToolStripButton.Name = "selectAllToolStripButton";
      this.selectAllToolStripButton.Padding = new System.Windows.Forms.Padding(7);
      this.selectAllToolStripButton.Size = new System.Drawing.Size(87, 34);
      this.selectAllToolStripButton.Text = "Select All";
      this.selectAllToolStripButton.Click += new System.EventHandler(this.selectAllToolStripButton_Click);
      // 
      // importToolStripDropdownButton
      // 
      this.importToolStripDropdownButton.AutoToolTip = false;
      this.importToolStripDropdownButton.DropDownItems.AddRange(new ToolStripItem[] {
            this.ImportPDFToolStripMenuItem,
            this.ImportImageToolStripMenuItem});
      this.importToolStripDropdownButton.Image = com.elmeren.gui.forms.ToolBarIcons.ImportButtonIcon;
      this.importToolStripDropdownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.importToolStripDropdownButton.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
      this.importToolStripDropdownButton.Name = "importToolStripDropdownButton";
      this.importToolStripDropdownButton.Padding = new System.Windows.Forms.Padding(7);
      this.importToolStripDropdownButton.Size = new System.Drawing.Size(85, 34);
      this.importToolStripDropdownButton.Text = "&Import";
      // 
      // ImportPDFToolStripMenuItem
      // 
      this.ImportPDFToolStripMenuItem.Name = "ImportPDFToolStripMenuItem";
      this.ImportPDFToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
      this.ImportPDFToolStripMenuItem.Text = "&PDF";
      this.ImportPDFToolStripMenuItem.Click += new System.EventHandler(this.ImportPDFToolStripMenuItem_Click);
      // 
      // ImportImageToolStripMenuItem
      // 
      this.ImportImageToolStripMenuItem.Name = "ImportImageToolStripMenuItem";
      this.ImportImageToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
      this.ImportImageToolStripMenuItem.Text = "&Image";
      this.ImportImageToolStripMenuItem.Click += new System.EventHandler(this.ImportImageToolStripMenuItem_Click);
      // 
      // exportToolStripButton
      // 
      this.exportToolStripButton.AutoToolTip = false;
      this.exportToolStripButton.Image = ToolBarIcons.ExportButtonIcon;
      this.exportToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.exportToolStripButton.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
      this.exportToolStripButton.Name = "exportToolStripButton";
      this.exportToolStripButton.Padding = new System.Windows.Forms.Padding(7);
      this.exportToolStripButton.Size = new System.Drawing.Size(99, 34);
      this.exportToolStripButton.Text = "PDF Export";
      this.exportToolStripButton.Click += new System.EventHandler(this.exportToolStripButton_Click);
      // 
      // deleteToolStripButton
      // 
      this.deleteToolStripButton.AutoToolTip = false;
      this.deleteToolStripButton.Image = ToolBarIcons.DeleteButtonIcon;
      this.deleteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.deleteToolStripButton.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
      this.deleteToolStripButton.Name = "deleteToolStripButton";
      this.deleteToolStripButton.Padding = new System.Windows.Forms.Padding(7);
      this.deleteToolStripButton.Size = new System.Drawing.Size(74, 34);
      this.deleteToolStripButton.Text = "Delete";
      this.deleteToolStripButton.Click += new System.EventHandler(this.deleteToolStripButton_Click);
      // 
      // helpToolStripButton
      // 
      this.helpToolStripButton.AutoToolTip = false;
      this.helpToolStripButton.Image = ToolBarIcons.HelpButtonIcon;
      this.helpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.helpToolStripButton.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
      this.helpToolStripButton.Name = "helpToolStripButton";
      this.helpToolStripButton.Padding = new System.Windows.Forms.Padding(7);
      this.helpToolStripButton.Size = new System.Drawing.Size(65, 34);
      this.helpToolStripButton.Text = "Help";
      this.helpToolStripButton.Click += new System.EventHandler(this.helpToolStripButton_Click);
      // 
      // menuStrip
      // 
      this.menuStrip.Items.AddRange(new ToolStripItem[] {
            this.imageToolStripMenuItem,
            this.editToolStripMenuItem});
      this.menuStrip.Location = new System.Drawing.Point(0, 0);
      this.menuStrip.Name = "menuStrip";
      this.menuStrip.Size = new System.Drawing.Size(875, 24);
      this.menuStrip.TabIndex = 20;
      this.menuStrip.Text = "menuStrip1";
      // 
      // imageToolStripMenuItem
      // 
      this.imageToolStripMenuItem.MergeAction = MergeAction.Replace;
      this.imageToolStripMenuItem.Name = "imageToolStripMenuItem";
      this.imageToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
      this.imageToolStripMenuItem.Text = "&Image";
      this.imageToolStripMenuItem.Visible = false;
      // 
      // editToolStripMenuItem
      // 
      this.editToolStripMenuItem.MergeAction = MergeAction.Replace;
      this.editToolStripMenuItem.Name = "editToolStripMenuItem";
      this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
      this.editToolStripMenuItem.Text = "&Edit";
      this.editToolStripMenuItem.Visible = false;
      // 
      // topBorderPanel
      // 
      this.topBorderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
      this.topBorderPanel.Dock = System.Windows.Forms.DockStyle.Top;
      this.topBorderPanel.Location = new System.Drawing.Point(0, 64);
      this.topBorderPanel.Margin = new System.Windows.Forms.Padding(0);
      this.topBorderPanel.Name = "topBorderPanel";
      this.topBorderPanel.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
      this.topBorderPanel.Size = new System.Drawing.Size(875, 1);
      this.topBorderPanel.TabIndex = 23;
      // 
      // pnlBinsAndTabs
      // 
      this.pnlBinsAndTabs.AutoScroll = true;
      this.pnlBinsAndTabs.AutoScrollMargin = new System.Drawing.Size(968, 587);
      this.pnlBinsAndTabs.BackColor = System.Drawing.Color.DimGray;
      this.pnlBinsAndTabs.BorderColor = System.Drawing.Color.Empty;
      this.pnlBinsAndTabs.BorderWidth = 0;
      this.pnlBinsAndTabs.Controls.Add(this.binTableLayout);
      this.pnlBinsAndTabs.Controls.Add(this.sideTabsPanel);
      this.pnlBinsAndTabs.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlBinsAndTabs.GradientAngle = 90;
      this.pnlBinsAndTabs.GradientColor = System.Drawing.Color.DimGray;
      this.pnlBinsAndTabs.Location = new System.Drawing.Point(0, 65);
      this.pnlBinsAndTabs.Name = "pnlBinsAndTabs";
      this.pnlBinsAndTabs.ShadowColor = System.Drawing.Color.Empty;
      this.pnlBinsAndTabs.ShadowCornerRadius = 2;
      this.pnlBinsAndTabs.ShadowDepth = 0;
      this.pnlBinsAndTabs.ShadowOffset = 5;
      this.pnlBinsAndTabs.Size = new System.Drawing.Size(875, 567);
      this.pnlBinsAndTabs.TabIndex = 22;
      // 
      // binTableLayout
      // 
      this.binTableLayout.AutoScroll = true;
      this.binTableLayout.AutoScrollMinSize = new System.Drawing.Size(600, 0);
      this.binTableLayout.BackColor = System.Drawing.Color.Transparent;
      this.binTableLayout.ColumnCount = 3;
      this.binTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
      this.binTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
      this.binTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
      this.binTableLayout.Controls.Add(this.documentBin, 2, 0);
      this.binTableLayout.Controls.Add(this.businessCardBin, 1, 0);
      this.binTableLayout.Controls.Add(this.receiptBin, 0, 0);
      this.binTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
      this.binTableLayout.Location = new System.Drawing.Point(0, 0);
      this.binTableLayout.Margin = new System.Windows.Forms.Padding(0);
      this.binTableLayout.Name = "binTableLayout";
      this.binTableLayout.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
      this.binTableLayout.RowCount = 1;
      this.binTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.binTableLayout.Size = new System.Drawing.Size(820, 567);
      this.binTableLayout.TabIndex = 0;
      // 
      // sideTabsPanel
      // 
      this.sideTabsPanel.AutoScroll = true;
      this.sideTabsPanel.BackColor = System.Drawing.Color.Transparent;
      this.sideTabsPanel.Controls.Add(this.showAllTabControl);
      this.sideTabsPanel.Controls.Add(this.receiptsTab);
      this.sideTabsPanel.Controls.Add(this.businessCardTab);
      this.sideTabsPanel.Controls.Add(this.documentTab);
      this.sideTabsPanel.Dock = System.Windows.Forms.DockStyle.Right;
      this.sideTabsPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
      this.sideTabsPanel.Location = new System.Drawing.Point(820, 0);
      this.sideTabsPanel.Margin = new System.Windows.Forms.Padding(0);
      this.sideTabsPanel.Name = "sideTabsPanel";
      this.sideTabsPanel.Size = new System.Drawing.Size(55, 567);
      this.sideTabsPanel.TabIndex = 20;
      this.sideTabsPanel.Visible = false;
      // 
      // showAllTabControl
      // 
      this.showAllTabControl.AutoSize = true;
      this.showAllTabControl.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
      this.showAllTabControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.showAllTabControl.HotColor = System.Drawing.Color.DarkGray;
      this.showAllTabControl.Image = ((System.Drawing.Image)(resources.GetObject("showAllTabControl.Image")));
      this.showAllTabControl.Location = new System.Drawing.Point(21, 20);
      this.showAllTabControl.Margin = new System.Windows.Forms.Padding(0, 20, 0, 0);
      this.showAllTabControl.Name = "showAllTabControl";
      this.showAllTabControl.NormalColor = System.Drawing.Color.DarkGray;
      this.showAllTabControl.Padding = new System.Windows.Forms.Padding(10, 10, 0, 0);
      this.showAllTabControl.Size = new System.Drawing.Size(34, 91);
      this.showAllTabControl.TabIndex = 7;
      this.showAllTabControl.Text = "Show All";
      this.showAllTabControl.TextColor = System.Drawing.Color.Black;
      this.showAllTabControl.Click += new System.EventHandler(this.tab_Click);
      // 
      // receiptsTab
      // 
      this.receiptsTab.AllowDrop = true;
      this.receiptsTab.AutoSize = true;
      this.receiptsTab.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
      this.receiptsTab.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.receiptsTab.HotColor = System.Drawing.Color.DarkGray;
      this.receiptsTab.Image = ((System.Drawing.Image)(resources.GetObject("receiptsTab.Image")));
      this.receiptsTab.Location = new System.Drawing.Point(21, 131);
      this.receiptsTab.Margin = new System.Windows.Forms.Padding(0, 20, 0, 0);
      this.receiptsTab.Name = "receiptsTab";
      this.receiptsTab.NormalColor = System.Drawing.Color.DarkGray;
      this.receiptsTab.Padding = new System.Windows.Forms.Padding(10, 10, 0, 0);
      this.receiptsTab.Size = new System.Drawing.Size(34, 91);
      this.receiptsTab.TabIndex = 4;
      this.receiptsTab.Text = "Receipts";
      this.receiptsTab.TextColor = System.Drawing.Color.Black;
      this.receiptsTab.Click += new System.EventHandler(this.tab_Click);
      this.receiptsTab.DragDrop += new DragEventHandler(this.tab_DragDrop);
      this.receiptsTab.DragEnter += new DragEventHandler(this.tab_DragEnter);
      // 
      // businessCardTab
      // 
      this.businessCardTab.AllowDrop = true;
      this.businessCardTab.AutoSize = true;
      this.businessCardTab.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
      this.businessCardTab.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.businessCardTab.HotColor = System.Drawing.Color.DarkGray;
      this.businessCardTab.Image = ((System.Drawing.Image)(resources.GetObject("businessCardTab.Image")));
      this.businessCardTab.Location = new System.Drawing.Point(21, 242);
      this.businessCardTab.Margin = new System.Windows.Forms.Padding(0, 20, 0, 0);
      this.businessCardTab.Name = "businessCardTab";
      this.businessCardTab.NormalColor = System.Drawing.Color.DarkGray;
      this.businessCardTab.Padding = new System.Windows.Forms.Padding(10, 10, 0, 0);
      this.businessCardTab.Size = new System.Drawing.Size(34, 130);
      this.businessCardTab.TabIndex = 5;
      this.businessCardTab.Text = "Business Cards";
      this.businessCardTab.TextColor = System.Drawing.Color.Black;
      this.businessCardTab.Click += new System.EventHandler(this.tab_Click);
      this.businessCardTab.DragDrop += new DragEventHandler(this.tab_DragDrop);
      this.businessCardTab.DragEnter += new DragEventHandler(this.tab_DragEnter);
      // 
      // documentTab
      // 
      this.documentTab.AllowDrop = true;
      this.documentTab.AutoSize = true;
      this.documentTab.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
      this.documentTab.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.documentTab.HotColor = System.Drawing.Color.DarkGray;
      this.documentTab.Image = ((System.Drawing.Image)(resources.GetObject("documentTab.Image")));
      this.documentTab.Location = new System.Drawing.Point(21, 392);
      this.documentTab.Margin = new System.Windows.Forms.Padding(0, 20, 0, 0);
      this.documentTab.Name = "documentTab";
      this.documentTab.NormalColor = System.Drawing.Color.DarkGray;
      this.documentTab.Padding = new System.Windows.Forms.Padding(10, 10, 0, 0);
      this.documentTab.Size = new System.Drawing.Size(34, 105);
      this.documentTab.TabIndex = 6;
      this.documentTab.Text = "Documents";
      this.documentTab.TextColor = System.Drawing.Color.Black;
      this.documentTab.Click += new System.EventHandler(this.tab_Click);
      this.documentTab.DragDrop += new DragEventHandler(this.tab_DragDrop);
      this.documentTab.DragEnter += new DragEventHandler(this.tab_DragEnter);
      // 
      // documentBin
      // 
      this.documentBin.AllowDrop = true;
      this.documentBin.BackColor = System.Drawing.Color.DimGray;
      this.documentBin.Dock = System.Windows.Forms.DockStyle.Fill;
      this.documentBin.DocumentType = PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType.eDigitalDoc;
      this.documentBin.IsActive = false;
      this.documentBin.Location = new System.Drawing.Point(551, 0);
      this.documentBin.Margin = new System.Windows.Forms.Padding(0);
      this.documentBin.Maximized = false;
      this.documentBin.MinimumSize = new System.Drawing.Size(200, 0);
      this.documentBin.Name = "documentBin";
      this.documentBin.SelectedFolderInfo = null;
      this.documentBin.ShowFolderSelection = true;
      this.documentBin.Size = new System.Drawing.Size(269, 567);
      this.documentBin.TabIndex = 17;
      this.documentBin.MaximizeRestoreStateChanged += new ElmeRen.Inbox.Controls.InboxItemBin.MaximizeRestoreStateChangedDelegate(this.bin_MaximizeRestoreStateChanged);
      this.documentBin.DragDrop += new System.Windows.Forms.DragEventHandler(this.bin_DragDrop);
      this.documentBin.Enter += new System.EventHandler(this.bin_Enter);
      this.documentBin.BinItemStatisticsChanged += new ElmeRen.Inbox.Controls.InboxItemBin.BinItemStatisticsChangedDelegate(this.documentsbin_BinItemsChanged);
      // 
      // businessCardBin
      // 
      this.businessCardBin.AllowDrop = true;
      this.businessCardBin.BackColor = System.Drawing.Color.DimGray;
      this.businessCardBin.Dock = System.Windows.Forms.DockStyle.Fill;
      this.businessCardBin.DocumentType = PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType.eContact;
      this.businessCardBin.IsActive = false;
      this.businessCardBin.Location = new System.Drawing.Point(283, 0);
      this.businessCardBin.Margin = new System.Windows.Forms.Padding(0);
      this.businessCardBin.Maximized = false;
      this.businessCardBin.MinimumSize = new System.Drawing.Size(200, 0);
      this.businessCardBin.Name = "businessCardBin";
      this.businessCardBin.SelectedFolderInfo = null;
      this.businessCardBin.ShowFolderSelection = false;
      this.businessCardBin.Size = new System.Drawing.Size(268, 567);
      this.businessCardBin.TabIndex = 19;
      this.businessCardBin.MaximizeRestoreStateChanged += new ElmeRen.Inbox.Controls.InboxItemBin.MaximizeRestoreStateChangedDelegate(this.bin_MaximizeRestoreStateChanged);
      this.businessCardBin.DragDrop += new System.Windows.Forms.DragEventHandler(this.bin_DragDrop);
      this.businessCardBin.Enter += new System.EventHandler(this.bin_Enter);
      this.businessCardBin.BinItemStatisticsChanged += new ElmeRen.Inbox.Controls.InboxItemBin.BinItemStatisticsChangedDelegate(this.bizcardbin_BinItemsChanged);
      // 
      // receiptBin
      // 
      this.receiptBin.AllowDrop = true;
      this.receiptBin.BackColor = System.Drawing.Color.DimGray;
      this.receiptBin.Dock = System.Windows.Forms.DockStyle.Fill;
      this.receiptBin.DocumentType = PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType.eElRec;
      this.receiptBin.IsActive = true;
      this.receiptBin.Location = new System.Drawing.Point(15, 0);
      this.receiptBin.Margin = new System.Windows.Forms.Padding(0);
      this.receiptBin.Maximized = false;
      this.receiptBin.MinimumSize = new System.Drawing.Size(200, 0);
      this.receiptBin.Name = "receiptBin";
      this.receiptBin.SelectedFolderInfo = null;
      this.receiptBin.ShowFolderSelection = true;
      this.receiptBin.Size = new System.Drawing.Size(268, 567);
      this.receiptBin.TabIndex = 13;
      this.receiptBin.MaximizeRestoreStateChanged += new ElmeRen.Inbox.Controls.InboxItemBin.MaximizeRestoreStateChangedDelegate(this.bin_MaximizeRestoreStateChanged);
      this.receiptBin.DragDrop += new System.Windows.Forms.DragEventHandler(this.bin_DragDrop);
      this.receiptBin.Enter += new System.EventHandler(this.bin_Enter);
      this.receiptBin.BinItemStatisticsChanged += new ElmeRen.Inbox.Controls.InboxItemBin.BinItemStatisticsChangedDelegate(this.receiptsbin_BinItemsChanged);
      // 
      // InboxForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(875, 632);
      this.Controls.Add(this.pnlBinsAndTabs);
      this.Controls.Add(this.topBorderPanel);
      this.Controls.Add(this.toolStrip);
      this.Controls.Add(this.menuStrip);
      this.DoubleBuffered = true;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.KeyPreview = true;
      this.MainMenuStrip = this.menuStrip;
      this.MinimizeBox = false;
      this.Name = "InboxForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Inbox";
      this.toolStrip.ResumeLayout(false);
      this.toolStrip.PerformLayout();
      this.menuStrip.ResumeLayout(false);
      this.menuStrip.PerformLayout();
      this.pnlBinsAndTabs.ResumeLayout(false);
      this.binTableLayout.ResumeLayout(false);
      this.sideTabsPanel.ResumeLayout(false);
      this.sideTabsPanel.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

  }
}
