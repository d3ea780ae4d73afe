/*
 * Shows the inbox items of one WorkflowDocumentType as thumbnail containers in a scrolling flow
 * panel. The user selects them by click, Ctrl-click, Shift-click or a dragged lasso, then files,
 * combines, separates, exports or deletes the selection. State is shared by three collections:
 * _itemContainers maps item IDs to containers, _orderedBinItemIDs holds the display order kept in
 * step with thumbnailBin.Controls, and _activatedItems holds the selection in the order items were
 * selected. Most selection or membership changes end in UpdateBinItemStatistics, which refreshes
 * the count label, the File Selected button, BinItemStatisticsChanged subscribers and the context
 * menu. Item data itself lives in the InboxItemManager singleton; the bin follows its ItemUpdated
 * and ItemFiled events and, after removals, asks the parent InboxForm to pull in pending items up
 * to its limit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

using PeltaBex.SynoNix.SDK.Interop;

using MiraTro.Components.Controls;
using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Forms;
using MiraTro.Components.Logging;

using com.elmeren.containers;
using com.elmeren.gui.popupmessages;
using com.elmeren.utilities;
using com.elmeren.utilities.export;
using com.elmeren.utilities.interfaces;

using ElmeRen.Inbox.Data;
using ElmeRen.Inbox.Verification;
using ElmeRen.Inbox.Forms;

namespace ElmeRen.Inbox.Controls
{
	internal class InboxItemBin : UserControl, IInboxItemBin
    {
        #region Constants
        /// <summary>
        /// Class name passed to ccErrorLogger so logged errors can be traced to this control.
        /// </summary>
        private const string CLASS_NAME = "InboxItemBin";
        /// <summary>
        /// These positions must match the order in which SetupContextMenu adds items: 0 File, 1
        /// separator, 2 Combine, 3 Separate, 4 separator, 5 Select All, 6 separator, 7 Export, 8
        /// separator, 9 Delete. Adding or removing a menu item means shifting these values.
        /// </summary>
        private const int FILE_ITEMS_INDEX = 0;
        private const int COMBINE_ITEMS_INDEX = 2;
        private const int SEPARATE_ITEMS_INDEX = 3;
        private const int SELECT_ALL_ITEMS_INDEX = 5;
        private const int EXPORT_ITEMS_PDF_INDEX = 7;
        private const int DELETE_ITEMS_INDEX = 9;
     
        #endregion

        #region Enum/Delegate/Events

        /// <summary>
        /// Subscribers receive the totals, selection count and multi-page flag each time
        /// UpdateBinItemStatistics runs.
        /// </summary>
        public delegate void BinItemStatisticsChangedDelegate(BinItemStatistics stats);

        /// <summary>
        /// Initialized with an empty delegate so it can be invoked without a null check even when
        /// nobody has subscribed.
        /// </summary>
        private event BinItemStatisticsChangedDelegate _binItemStatisticsChanged = delegate{};
        public event BinItemStatisticsChangedDelegate BinItemStatisticsChanged
        {
            add { _binItemStatisticsChanged += value; }
            remove { _binItemStatisticsChanged -= value; }
        }

        /// <summary>
        /// Raised only when Maximized actually changes value, with the new state as showBin.
        /// </summary>
        public delegate void MaximizeRestoreStateChangedDelegate(object sender, bool showBin);
        private event MaximizeRestoreStateChangedDelegate _maximizeRestoreStateChanged = delegate{};
        public event MaximizeRestoreStateChangedDelegate MaximizeRestoreStateChanged
        {
            add { _maximizeRestoreStateChanged += value; }
            remove { _maximizeRestoreStateChanged -= value; }
        }

        /// <summary>
        /// Pass-through to the folder picker; the bin keeps no folder state of its own.
        /// </summary>
        public FolderInfo SelectedFolderInfo
        {
            get
            {
                return folderSelectionControl.SelectedFolderInfo;
            }
            set
            {
                folderSelectionControl.SelectedFolderInfo = value;
            }
        }
        /// <summary>
        /// Folder that filing targets; when folder selection is hidden it yields ccID.Empty, so
        /// items are filed without a chosen folder.
        /// </summary>
        private ccID SelectedFolderID
        {
            get
            {
                if( ShowFolderSelection && folderSelectionControl != null )
                {
                    return new ccID( folderSelectionControl.SelectedFolderInfo.ID.ToString() );
                }
                else
                {
                    return ccID.Empty;
                }
            }
        }

        private bool _maximized = false;
        /// <summary>
        /// Setting the same value is a no-op, so the icon swap and the event fire only on a real
        /// change. Maximizing also moves focus into the thumbnail panel.
        /// </summary>
        public bool Maximized
        {
            get
            {
                return _maximized;
            }
            set
            {
                if( _maximized != value )
                {
                    _maximized = value;
                    if (_maximized)
                    {
                        maximizeRestoreButton.Image = Properties.Resources.MinimizeIconTransparent;
                        thumbnailBin.Focus();
                    }
                    else
                    {
                        maximizeRestoreButton.Image = Properties.Resources.MaximizeIconTransparent;
                    }
                    _maximizeRestoreStateChanged(this, _maximized);
                    thumbnailBin.AutoScroll = true;
                }
            }
        }

        #endregion
 
        #region Privates
 
        #region Bin Variables
        private bool _showFolderSelection = true;
        private WorkflowDocumentType _documentType;
        /// <summary>
        /// Lookup of every container in the bin by its inbox item ID; an ID is in this dictionary
        /// exactly while its container is shown.
        /// </summary>
        private readonly Dictionary<Guid, InboxItemThumbnailContainer> _itemContainers = new Dictionary<Guid, InboxItemThumbnailContainer>();
        /// <summary>
        /// Display order of the items, used for Shift range selection, next/previous navigation in
        /// the inspector and insertion points for separated items.
        /// </summary>
        private readonly List<Guid> _orderedBinItemIDs = new List<Guid>();

        private IInspectorFactory _inspectorFactory;
        /// <summary>
        /// Current selection, in the order the containers were selected; CombineItems uses its
        /// first entry as the item that receives the others.
        /// </summary>
        private readonly List<InboxItemThumbnailContainer> _activatedItems = new List<InboxItemThumbnailContainer>();

        protected ContextMenu _ctxBinMenu;
        private bool _isActive;

        /// <summary>
        /// Lasso start point in thumbnailBin coordinates; -1 in X means no lasso is in progress.
        /// </summary>
        private Point _originalPoint = Point.Empty;
        /// <summary>
        /// Last corner drawn for the lasso frame; X of -1 means no frame is currently on screen, so
        /// nothing needs erasing.
        /// </summary>
        private Point _previousPoint = Point.Empty;

        /// <summary>
        /// Item currently showing the mouse-over highlight, so only one item is highlighted at a
        /// time.
        /// </summary>
        private Guid _lastMouseEnterItemID = Guid.Empty;
        /// <summary>
        /// Item that was just added to the selection by a Ctrl mouse-down; the matching mouse-up
        /// must not toggle it straight back off.
        /// </summary>
        private Guid previousHightlightedWithCtrlItemID = Guid.Empty;
        /// <summary>
        /// Anchor of Shift range selection: the last item clicked without Shift.
        /// </summary>
        private Guid previousMouseDownWithNoShiftItemID = Guid.Empty;

        private IFolderFactory _folderFactory;
        #endregion
 
        #endregion

        #region Constructors/Deconstructors

        /// <summary>
        /// Subscribes to the singleton manager before building the controls; Dispose removes these
        /// handlers, otherwise the manager would keep this control alive and keep calling into it.
        /// </summary>
        public InboxItemBin()
		{
            InboxItemManager.Instance.ItemUpdated += new InboxItemDelegate( InboxItemManager_ItemUpdated );
            InboxItemManager.Instance.ItemFiled += new InboxItemDelegate( InboxItemManager_ItemFiled );
            
			InitializeComponent();

            SetupLogging();
            SetupContextMenu();

            // At this point _documentType still has its default value; the DocumentType setter
            // installs the right formatter later.
            folderSelectionControl.FormatterFactory = FolderInfoFormatter.GetDelegate( _documentType );
		}

        /// <summary>
        /// Filed items leave the inbox, so the container is dropped and the form may refill the
        /// freed slot from its pending list.
        /// </summary>
        void InboxItemManager_ItemFiled( IInboxItem item )
        {
            RemoveItem( item );
            InboxForm.LoadPendingItemsToInbox();
        }

        void InboxItemManager_ItemUpdated( IInboxItem item )
        {
            RefreshItem( item );
        }

        #endregion

        #region Properties

        /// <summary>
        /// Inactive bins lose their selection and switch header, strip and border to gray; active
        /// bins use the orange theme and white header text.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return _isActive;
            }
            set
            {
                _isActive = value;
                if( !_isActive )
                {
                    ClearActivatedItemsList();
                    itemCountPanel.BackgroundImage = Properties.Resources.InboxHeaderGray;
                    topOrangePictureBox.BackColor = Color.FromArgb( 200, 200, 200 );
                    borderPanel.BorderColor = Color.FromArgb( 200, 200, 200 );
                    itemCountLabel.ForeColor = Color.Black;
                }
                else
                {
                    itemCountPanel.BackgroundImage = Properties.Resources.InboxHeaderOrange;
                    topOrangePictureBox.BackColor = Color.FromArgb( 244, 121, 32 );
                    borderPanel.BorderColor = Color.FromArgb( 244, 121, 32 );
                    itemCountLabel.ForeColor = Color.White;
                }
            }
        }
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public IFolderFactory FolderFactory
        {
            get { return _folderFactory; }
            // Null values are ignored, and so is any value while folder selection is hidden,
            // leaving the previous factory in place.
            set
            {
                if( value != null && _showFolderSelection )
                {
                    _folderFactory = value;
                    this.folderSelectionControl.FormatterFactory = FolderInfoFormatter.GetDelegate( _documentType );
                }
            }
        }
        /// <summary>
        /// Converts a screen point into thumbnailBin client coordinates, the same space used by the
        /// container bounds.
        /// </summary>
        public Point GetPointToThumbnailBin( Point point )
        {
            return thumbnailBin.PointToClient( point );
        }
        public WorkflowDocumentType DocumentType
        {
            get
            {
                return _documentType;
            }
            // Changing the type also updates the folder picker, its formatter and the count label,
            // e.g. "Receipts (0)".
            set
            {
                _documentType = value;
                this.folderSelectionControl.DocumentType = value;
                this.folderSelectionControl.FormatterFactory = FolderInfoFormatter.GetDelegate( _documentType );
                this.UpdateBinItemStatistics();
            }
        }

        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public IInspectorFactory InspectorFactory
        {
            get
            {
                return _inspectorFactory;
            }
            set
            {
                _inspectorFactory = value;
            }
        }
        /// <summary>
        /// Folder picker and explanatory label are mutually exclusive: exactly one of the two is
        /// visible.
        /// </summary>
        public bool ShowFolderSelection
        {
            get
            {
                return _showFolderSelection;
            }
            set
            {
                _showFolderSelection = value;
                SetFileItemsLabel();
                folderSelectionControl.Visible = _showFolderSelection;
                fileItemsLabel.Visible = !_showFolderSelection;
            }
        }
        private void SetFileItemsLabel()
        {
            // For a receipt bin this produces "Receipts will be filed directly into the Receipt
            // Organizer."
            fileItemsLabel.Text = GetDocumentTypeLabel(_documentType, true) + "s will be filed directly into the " + GetDocumentTypeLabel(_documentType, true) + " Organizer.";
        }
	
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public List<InboxItemThumbnailContainer> Items
        {
            // Returns a new list each time, so callers can remove items from the bin while looping
            // over the result; the order follows the dictionary and not the display order.
            get
            {
                return new List<InboxItemThumbnailContainer>( _itemContainers.Values );
            }
        }

        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public List<InboxItemThumbnailContainer> ActivatedItems
        {
            // Returns the live selection list; changes made through it bypass the statistics
            // update.
            get
            {
                return _activatedItems;
            }
        }
 
        /// <summary>
        /// Any type other than the three named ones is labelled "Other"/"other".
        /// </summary>
        public static string GetDocumentTypeLabel(WorkflowDocumentType type, bool capitalize )
        {
            switch( type )
            {
                case WorkflowDocumentType.BusinessCard:
                {
                    return  ( capitalize ) ? "Business Card" : "business card";
                }
                case WorkflowDocumentType.Document:
                {
                    return ( capitalize ) ? "Document" : "document";
                }
                case WorkflowDocumentType.Receipt:
                {
                    return ( capitalize ) ? "Receipt" : "receipt";
                }
                default:
                {
                    return  ( capitalize ) ? "Other" : "other";
                }
            }
        }

        #endregion

        #region Setup
        /// <summary>
        /// The order of the Add calls decides the positions that the *_INDEX constants refer to;
        /// the menu is built once and only its enabled state and Select All text change afterwards.
        /// </summary>
        private void SetupContextMenu()
        {
            _ctxBinMenu = new ContextMenu();
            _ctxBinMenu.RightToLeft = RightToLeft.No;

            MenuItem mi = new MenuItem();
            mi.Index = 0;
            mi.Text = "File Selected Items";
            mi.Click += new EventHandler(this.fileSelectedButton_Click);
            _ctxBinMenu.MenuItems.Add( mi );

            mi = new MenuItem();
            mi.Index = 1;
            mi.Text = "-";
            _ctxBinMenu.MenuItems.Add( mi );

            mi = new MenuItem();
            mi.Index = 2;
            mi.Text = "Combine Selected Items";
            mi.Click += new EventHandler(this.combineMenuItem_Click);
            _ctxBinMenu.MenuItems.Add( mi );

            mi = new MenuItem();
            mi.Index = 3;
            mi.Text = "Separate Selected Item(s)";
            mi.Click += new EventHandler(this.separateMenuItem_Click);
            _ctxBinMenu.MenuItems.Add( mi );

            mi = new MenuItem();
            mi.Index = 2;
            mi.Text = "-";
            _ctxBinMenu.MenuItems.Add( mi );

            mi = new MenuItem();
            mi.Index = 5;
            mi.Text = "Select All";
            mi.Click += new EventHandler(this.selectAllMenuItem_Click);
            _ctxBinMenu.MenuItems.Add( mi );

            mi = new MenuItem();
            mi.Index = 4;
            mi.Text = "-";
            _ctxBinMenu.MenuItems.Add( mi );

            mi = new MenuItem();
            mi.Index = 7;
            mi.Text = "Export Selected Item(s) To PDF (Searchable)";
            mi.Click += new EventHandler(this.exportPDFMenuItem_Click);
            _ctxBinMenu.MenuItems.Add( mi );

            mi = new MenuItem();
            mi.Index = 6;
            mi.Text = "-";
            _ctxBinMenu.MenuItems.Add( mi );

            mi = new MenuItem();
            mi.Index = 9;
            mi.Text = "Delete Selected Item(s)";
            mi.Click += new EventHandler(this.deleteMenuItem_Click);
            _ctxBinMenu.MenuItems.Add( mi );
        }

        #endregion

        #region IInboxItemBin Implementation

        /// <summary>
        /// Raised after every AddInboxItem call, including when the item was already present; an
        /// open inspector listens to it to update its previous/next buttons.
        /// </summary>
        private event SimpleClickDelegate ItemAdded = delegate{};

        /// <summary>
        /// Appends the item at the end of the bin.
        /// </summary>
        public InboxItemThumbnailContainer AddInboxItem(IInboxItem item)
        {
            return this.AddInboxItem(item, -1);
        }

        /// <summary>
        /// An index of -1 appends and refreshes the statistics; any other index inserts at that
        /// position in both _orderedBinItemIDs and thumbnailBin.Controls so the two orders stay
        /// aligned. A duplicate ID returns the existing container without re-adding it.
        /// </summary>
        private InboxItemThumbnailContainer AddInboxItem(IInboxItem item, int index)
        {
            InboxItemThumbnailContainer itemContainer;

            if (_itemContainers.ContainsKey(item.ID))
				itemContainer = _itemContainers[item.ID];
            else
            {
                try
                {
                    itemContainer = new InboxItemThumbnailContainer(item);
                    itemContainer.MouseEnter += new EventHandler( itemContainer_MouseEnter );
                    itemContainer.InboxItemThumbnailMouseDown += new dgtInboxItemThumbnailMouseDown(itemContainer_InboxItemThumbnailMouseDown);
                    itemContainer.InboxItemThumbnailMouseUp += new dgtInboxItemThumbnailMouseUp( itemContainer_InboxItemThumbnailMouseUp );
                    itemContainer.InboxItemThumbnailRightClicked += new dgtInboxItemThumbnailRightClicked(InboxItemThumbnailContainer_RightClicked);
                    itemContainer.InboxItemInspectorClick += new InboxItemThumbnailContainer.dgtInboxItemInspectorClick( itemContainer_InboxItemInspectorClick );

                    _itemContainers.Add(item.ID, itemContainer);
                    if (index == -1)
                    {
                        this._orderedBinItemIDs.Add( itemContainer.InboxItemID );
                        thumbnailBin.Controls.Add(itemContainer);
                        this.UpdateBinItemStatistics();
                    }
                    else
                    {
                        // Layout is suspended so the panel does not lay out twice, once for the
                        // add at the end and again for the move to the index.
                        thumbnailBin.SuspendLayout();
                        _orderedBinItemIDs.Insert( index, itemContainer.InboxItemID );
                        thumbnailBin.Controls.Add( itemContainer );
                        thumbnailBin.Controls.SetChildIndex( itemContainer, index );
                        thumbnailBin.ResumeLayout();
                    }

                    // Business cards and receipts get 350-pixel-wide thumbnails and documents 250;
                    // other types keep the container's own width.
                    switch( item.DocumentType )
                    {
                        case WorkflowDocumentType.BusinessCard:
                        case WorkflowDocumentType.Receipt:
                            itemContainer.Width = 350;
                            break;
                        case WorkflowDocumentType.Document:
                            itemContainer.Width = 250;
                            break;
                    }
                }
                catch (OutOfMemoryException)
                {
                    return null;
                }
            }
            ItemAdded();
            return itemContainer;
        }

        /// <summary>
        /// Moves the mouse-over highlight to the entered container and clears it from the
        /// previously hovered one.
        /// </summary>
        private void itemContainer_MouseEnter( object sender, EventArgs e )
        {
            InboxItemThumbnailContainer container = (InboxItemThumbnailContainer)sender;
            if( container.InboxItemID != this._lastMouseEnterItemID )
            {
                DeselectLastMouseEnterItem();
                this._lastMouseEnterItemID = container.InboxItemID;
                container.SetMouseOverHighlight( true );
            }
        }
        #region WIP

        /// <summary>
        /// Linear search over a copy of the containers; returns null when the ID is not in the bin.
        /// </summary>
        public InboxItemThumbnailContainer GetThumbnailContainerForItem( Guid itemID )
        {
            foreach( InboxItemThumbnailContainer container in this.Items )
            {
                if( container.InboxItemID.Equals( itemID ) )
                {
                    return container;
                }
            }
            return null;
        }

        /// <summary>
        /// Uses display order: with order [A, B, C], GetNextItem(B) returns C, while GetNextItem(C)
        /// and an unknown ID return null.
        /// </summary>
        private IInboxItem GetNextItem( Guid referenceId )
        {
            if( !_orderedBinItemIDs.Contains( referenceId ) )
            {
                return null;
            }
            int index = _orderedBinItemIDs.FindIndex( delegate( Guid guid )
                                        {
                                            return guid == referenceId;
                                        } );
            if( index == _orderedBinItemIDs.Count - 1 )
            {
                return null;
            }
            return InboxItemManager.Instance.GetInboxItem( _orderedBinItemIDs[index + 1] );
        }

        /// <summary>
        /// Mirror of GetNextItem: with order [A, B, C], GetPreviousItem(B) returns A and
        /// GetPreviousItem(A) returns null.
        /// </summary>
        private IInboxItem GetPreviousItem( Guid referenceId )
        {
            if( !_orderedBinItemIDs.Contains( referenceId ) )
            {
                return null;
            }
            int index = _orderedBinItemIDs.FindIndex( delegate( Guid guid )
                                        {
                                            return guid == referenceId;
                                        } );
            if( index == 0 )
            {
                return null;
            }
            return InboxItemManager.Instance.GetInboxItem( _orderedBinItemIDs[index - 1] );
        }

        /// <summary>
        /// Opens the inspector on the clicked item with the bin's order for next/previous
        /// navigation. The ItemAdded hookup is removed as soon as DisplayInspector returns, and the
        /// using block disposes the presenter.
        /// </summary>
        private void itemContainer_InboxItemInspectorClick( Guid inboxItemID )
        {
            using( IInspectorPresenter p = _inspectorFactory.GetNewInspectorPresenter( this.folderSelectionControl.SelectedFolderInfo ) )
            {
                // Deleting from the inspector must also drop the container here and let the form
                // refill from its pending list.
                p.ItemDeleted += delegate( IInboxItem item )
                {
                    this.RemoveItem( item );
                    InboxForm.LoadPendingItemsToInbox();
                };
                p.NextItemDelegate = GetNextItem;
                p.PreviousItemDelegate = GetPreviousItem;
                this.ItemAdded += p.RefreshPreviousNextButtonsEnabledState;

                p.DisplayInspector( InboxItemManager.Instance.GetInboxItem( inboxItemID ), this.ParentForm );
                this.ItemAdded -= p.RefreshPreviousNextButtonsEnabledState;
            }

        }

        #endregion

        /// <summary>
        /// Computes fresh statistics, notifies subscribers and then updates the context menu from
        /// the same values.
        /// </summary>
        private void FireBinItemStatisticsChangedEvent()
        {
            BinItemStatistics stats = this.GetBinItemStatistics();
            _binItemStatisticsChanged( stats );
            this.SetContextMenuEnabledDisabledState( stats );
        }

        /// <summary>
        /// noItemsSelected is true when at least one item is selected and drives File, Export and
        /// Delete. Combine needs two or more selected, Separate needs a selected item with several
        /// images, and Select All needs any item in the bin.
        /// </summary>
        private void SetContextMenuEnabledDisabledState( BinItemStatistics stats )
        {
            bool thereAreItems = stats.ItemCount > 0;
            bool noItemsSelected = stats.ActivatedItemCount > 0;
            this._ctxBinMenu.MenuItems[FILE_ITEMS_INDEX].Enabled = noItemsSelected;

            // The label reads "Unselect All" only when every item is selected and there is at
            // least one, e.g. 3 of 3; 2 of 3 or 0 of 0 keep "Select All". selectAllMenuItem_Click
            // relies on this text to pick the action.
            if( stats.ActivatedItemCount != stats.ItemCount ||
                stats.ActivatedItemCount == 0 )
            {
                _ctxBinMenu.MenuItems[SELECT_ALL_ITEMS_INDEX].Text = "Select All";
            }
            else
            {
                _ctxBinMenu.MenuItems[SELECT_ALL_ITEMS_INDEX].Text = "Unselect All";
            }
            _ctxBinMenu.MenuItems[COMBINE_ITEMS_INDEX].Enabled = stats.ActivatedItemCount > 1;
            _ctxBinMenu.MenuItems[SEPARATE_ITEMS_INDEX].Enabled = stats.HasMultiPageActivatedItem;
            _ctxBinMenu.MenuItems[SELECT_ALL_ITEMS_INDEX].Enabled = thereAreItems;
            _ctxBinMenu.MenuItems[EXPORT_ITEMS_PDF_INDEX].Enabled = noItemsSelected;
            _ctxBinMenu.MenuItems[DELETE_ITEMS_INDEX].Enabled = noItemsSelected;
        }

        /// <summary>
        /// An item counts as multi-page when its container holds more than one image; the scan
        /// stops at the first such item.
        /// </summary>
        public BinItemStatistics GetBinItemStatistics()
        {
            bool hasMultiPageActivatedItem = false;
            foreach( InboxItemThumbnailContainer item in this.ActivatedItems )
            {
                if( item.Images.Count > 1 )
                {
                    hasMultiPageActivatedItem = true;
                    break;
                }
            }
            return new BinItemStatistics( this.Items.Count, this.ActivatedItems.Count, hasMultiPageActivatedItem );
        }

        /// <summary>
        /// Refreshes the header text, e.g. "Documents (4)", and enables File Selected only when
        /// something is selected, then raises the statistics event.
        /// </summary>
        private void UpdateBinItemStatistics()
        {
            this.itemCountLabel.Text = GetDocumentTypeLabel( this._documentType, true ) + "s (" + _itemContainers.Count + ")";
            this.fileSelectedButton.Enabled = _activatedItems.Count > 0;
            this.FireBinItemStatisticsChangedEvent();
        }

        /// <summary>
        /// Rebuilds the bin from the manager. Items beyond InboxForm.MAXIMUMINBOXITEMS are not
        /// shown; they go to the pending list only when changePendingList is true, and the limit
        /// message is shown once for each such item.
        /// </summary>
        public void RefreshBin( bool changePendingList )
        {
            ClearBin();
            List<IInboxItem> items = InboxItemManager.Instance.GetInboxItemsOfType( this.DocumentType );
            foreach( IInboxItem item in items )
            {
                if( InboxForm.TotalCount < InboxForm.MAXIMUMINBOXITEMS )
                {
                    AddInboxItem( item );
                }
                else
                {
                    if( changePendingList )
                    {
                        InboxItemManager.Instance.AddToPendingList( item );
                    }
                    InboxForm.DisplayMaximumItemReachedMessage();
                }
            }
        }

        /// <summary>
        /// Keys are copied into an array first because RemoveItem removes entries from
        /// _itemContainers, which cannot change while it is being enumerated.
        /// </summary>
        private void ClearBin()
        {
            Guid[] inboxItemIDs = new Guid[_itemContainers.Count];
            _itemContainers.Keys.CopyTo( inboxItemIDs, 0 );
            foreach( Guid id in inboxItemIDs )
            {
                this.RemoveItem( id );
            }
        }

        /// <summary>
        /// Default refresh reloads the thumbnails as well as the field data.
        /// </summary>
        public void RefreshItem( IInboxItem item )
        {
            this.RefreshItem( item, true );
        }

        /// <summary>
        /// Items not in this bin are ignored. With refreshImages false only the field grid is
        /// updated, which is what RefreshAllItemsFieldData uses to avoid reloading images.
        /// </summary>
        public void RefreshItem( IInboxItem item, bool refreshImages )
        {
            if (!this._itemContainers.ContainsKey(item.ID))
            {
                return;
            }

            this.thumbnailBin.SuspendLayout();
            if (refreshImages)
                _itemContainers[item.ID].RefreshItem(item);
            else
                _itemContainers[item.ID].RefreshGridDescriptorViewer(item);

            this.thumbnailBin.ResumeLayout();
        }

        public void RefreshAllItemsFieldData()
        {
            List<IInboxItem> items = InboxItemManager.Instance.GetInboxItemsOfType(this.DocumentType); 
            foreach( IInboxItem item in items )
            {
                RefreshItem( item, false );
            }
        }
 
        #endregion

        #region Item Manipulation (Combine, Separate, Export, Delete)

        /// <summary>
        /// Merges every selected item into the first one selected, removes the merged items from
        /// the bin and leaves only the receiving item selected. On failure the error is logged, the
        /// selection cleared and the bin rebuilt without touching the pending list.
        /// </summary>
        public void CombineItems()
        {
            try
            {
                if( _activatedItems.Count < 2 )
                {
                    MessageBox.Show( this.ParentForm, "Please select more than one item to combine.", "Combine Items", MessageBoxButtons.OK, MessageBoxIcon.Error );
                    return;
                }

                if( this.ParentForm != null )
                {
                    this.ParentForm.Cursor = Cursors.WaitCursor;
                }

                InboxItemThumbnailContainer itemContainerReceivingList = _itemContainers[_activatedItems[0].InboxItemID];
                IInboxItem itemReceivingList = InboxItemManager.Instance.GetInboxItem(itemContainerReceivingList.InboxItemID);

                // Merged items are collected and removed after the loop because RemoveItem also
                // removes them from _activatedItems, which the loop indexes.
                List<IInboxItem> dontAddItemsTheseItems = new List<IInboxItem>();
                for( int i = 1; i < _activatedItems.Count; i++ )
                {
                    InboxItemThumbnailContainer itemContainer = _itemContainers[_activatedItems[i].InboxItemID];
                    IInboxItem item = InboxItemManager.Instance.GetInboxItem( itemContainer.InboxItemID );

                    if( item != null )
                    {
                        dontAddItemsTheseItems.Add( item );
                        InboxItemManager.Instance.CombineItems( itemReceivingList, item );
                    }
                }
                foreach( IInboxItem item in dontAddItemsTheseItems )
                {
                    this.RemoveItem( item );
                }

                this.ClearActivatedItemsList();

                // The container is looked up again by ID so the selection uses whatever container
                // the bin now holds for the receiving item.
                itemContainerReceivingList = this.GetThumbnailContainerForItem( itemReceivingList.ID );
                AddToActivatedItemList( ref itemContainerReceivingList );
                InboxForm.LoadPendingItemsToInbox();
            }
            catch (Exception error)
            {
                ccErrorLogger.logError(this.ParentForm, CLASS_NAME, "btnCombine_Click", error, "There was a problem combining the selected items.");
                ClearActivatedItemsList();
                RefreshBin( false );
            }
            finally
            {
                if( this.ParentForm != null )
                {
                    this.ParentForm.Cursor = Cursors.Default;
                }
            }
        }
		
		/// <summary>
		/// Asks whether to split all images or only the visible one, then separates each selected
		/// multi-image item. A null answer means the user cancelled, and nothing changes.
		/// </summary>
		public void SeparateItems()
        {
            try
            {
                if (_activatedItems.Count == 0)
                {
                    ShowNoItemsSelectedError();
                    return;
                }
                
                bool? separateAllThumbnails = ShouldWeSeparateAllThumbnails();
                if( separateAllThumbnails == null )
                {
                    return;
                }
                DoSeparation( (bool)separateAllThumbnails );
            }
            catch( Exception error )
            {
                ccErrorLogger.logError( this.ParentForm, CLASS_NAME, "SeparateItems()", error, "There was a problem separating the item." );
                this.RefreshBin( false );
            }
            finally
            {
                // Runs on every exit, including the early returns, so the wait cursor set in
                // DoSeparation is always cleared.
                InboxForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The inner SeparateItems returns false when no selected item had more than one image,
        /// which is reported to the user as an error.
        /// </summary>
        private void DoSeparation( bool separateAllThumbnails )
        {
            InboxForm.Cursor = Cursors.WaitCursor;
            bool thisItemHasNoMultipleImages = !this.SeparateItems( separateAllThumbnails );
            if( thisItemHasNoMultipleImages )
            {
                ShowNoMultipleImagesError();
            }
        }

        private void ShowNoMultipleImagesError()
        {
            MessageBox.Show( this.ParentForm, ( _activatedItems.Count == 1 ) ? "The selected item does not have multiple images." : "The selected items do not have multiple images.", "Separate Items", MessageBoxButtons.OK, MessageBoxIcon.Error );
        }

        private void ShowNoItemsSelectedError()
        {
            MessageBox.Show( this.ParentForm, "Please select an item to separate.", "Separate Items", MessageBoxButtons.OK, MessageBoxIcon.Error );
        }

        /// <summary>
        /// Decides the split mode. One selected item with exactly 2 images splits only the current
        /// one without asking. One item with more than 2, or several items where any has more than
        /// 2, prompts the user. All other cases split all images. Ignore from the dialog is taken
        /// as the "Current" choice and Cancel as null.
        /// </summary>
        private bool? ShouldWeSeparateAllThumbnails()
        {
            bool separateAllThumbnails = true;
            if( _activatedItems.Count == 1 && ( _itemContainers[_activatedItems[0].InboxItemID].Images.Count == 2 ) )
            {
                separateAllThumbnails = false;
            }
            else if( _activatedItems.Count == 1 && _itemContainers[_activatedItems[0].InboxItemID].Images.Count > 2 )
            {
                UserDialog SaveMyDataConfirmation = new UserDialog( "Separate Item", "Do you wish to separate All images in the selected item or only the Current visible image?", "&All", "C&urrent", "&Cancel", null, null, null );
                DialogResult promptResult = SaveMyDataConfirmation.ShowDialog( this.ParentForm );
                if( promptResult == DialogResult.Ignore )
                    separateAllThumbnails = false;
                else if( promptResult == DialogResult.Cancel )
                    return null;
            }
            else if( _activatedItems.Count > 1 )
            {
                bool askBasedOnManyItems = false;
                foreach( InboxItemThumbnailContainer c in this._activatedItems )
                {
                    if( c.Images.Count > 2 )
                    {
                        askBasedOnManyItems = true;
                        break;
                    }
                }
                if( askBasedOnManyItems )
                {
                    UserDialog SaveMyDataConfirmation = new UserDialog( "Separate Items", "Do you wish to separate out all images or just the current visible image for all selected items?", "&All", "C&urrent", "&Cancel", null, null, null );
                    DialogResult promptResult = SaveMyDataConfirmation.ShowDialog( this.ParentForm );
                    if( promptResult == DialogResult.Ignore )
                        separateAllThumbnails = false;
                    else if( promptResult == DialogResult.Cancel )
                        return null;
                }
            }
            return separateAllThumbnails;
         }

        /// <summary>
        /// Count is re-read on each pass, so containers that separation appends to the selection
        /// are visited too; items with one image are skipped. Returns true if at least one item was
        /// split.
        /// </summary>
        private bool SeparateItems( bool separateAllThumbnails )
        {
            bool shouldWeProceed = false;

            for (int i = 0; i < _activatedItems.Count; i++)
            {
                InboxItemThumbnailContainer itemContainer = _itemContainers[_activatedItems[i].InboxItemID];
                if (itemContainer.Images.Count > 1)
                {
                    IInboxItem itemToSplit = InboxItemManager.Instance.GetInboxItem(itemContainer.InboxItemID);

                    if (separateAllThumbnails)
                    {
                        SeparateAllThumbnails(itemContainer, itemToSplit);
                    }
                    else
                    {
                        SeparateSingleThumbnail(itemContainer, itemToSplit);
                    }
                    shouldWeProceed = true;
                }
            }
            return shouldWeProceed;
        }

        /// <summary>
        /// Null when the bin is not hosted directly on an InboxForm; many actions here dereference
        /// it.
        /// </summary>
        public InboxForm InboxForm
        {
            get
            {
                return this.ParentForm as InboxForm;
            }
        }

        /// <summary>
        /// Separates the a thumbnail from its multipage item.
        /// </summary>
        /// <param name="thumbnailContainer">The thumbnail to be separated, placed into its own item.</param>
        /// <param name="itemToSplit">The inbox item containing the thumbnail to separate.</param>
        private void SeparateSingleThumbnail(InboxItemThumbnailContainer thumbnailContainer, IInboxItem itemToSplit )
        {
            // The new item is inserted at the source item's position, which pushes the source one
            // place to the right.
            int indexToAddAt = _orderedBinItemIDs.IndexOf( thumbnailContainer.InboxItemID );

            // ImagePosition is passed less one, so an image shown at position 3 is requested as 2.
            IInboxItem newlySeparatedItem = InboxItemManager.Instance.SeperateInboxItemImage(itemToSplit, thumbnailContainer.ImagePosition - 1);
            AddNewlySeparatedItemToInbox( newlySeparatedItem, indexToAddAt );
        }

        private void SeparateAllThumbnails( IThumbnail thumbnailContainer, IInboxItem itemToSplit )
        {
            int indexToAddAt = _orderedBinItemIDs.IndexOf( thumbnailContainer.InboxItemID );

            List<IInboxItem> newlySeparatedItems = InboxItemManager.Instance.SeperateInboxItemImages(itemToSplit);
            // Walks the results backwards and inserts each at the same index, so they end up in
            // list order. Inserting Z, then Y, then X at index 4 leaves X, Y, Z at 4, 5 and 6.
            for( int i = newlySeparatedItems.Count; i > 0; i-- )
            {
                AddNewlySeparatedItemToInbox( newlySeparatedItems[i - 1], indexToAddAt );
            }
        }

        /// <summary>
        /// Under the inbox limit the new item is shown and selected; at the limit it goes to the
        /// pending list and the limit message is shown.
        /// </summary>
        private void AddNewlySeparatedItemToInbox( IInboxItem newlySeparatedItem, int indexToAddAt )
        {
            if( InboxForm.TotalCount < InboxForm.MAXIMUMINBOXITEMS )
            {
                InboxItemThumbnailContainer container = AddInboxItem( newlySeparatedItem, indexToAddAt );
                AddToActivatedItemList( ref container );
            }
            else
            {
                InboxItemManager.Instance.AddToPendingList( newlySeparatedItem );
                InboxForm.DisplayMaximumItemReachedMessage();
            }
        }

        public void ExportItemsToPDF()
        {
            if( _activatedItems.Count == 0 )
            {
                MessageBox.Show( this.ParentForm, "Please select an item to export.", "Export Items to PDF", MessageBoxButtons.OK, MessageBoxIcon.Error );
                return;
            }
            // Items are exported in on-screen order, not in the order they were selected.
            List<IInboxItem> itemsToExport = this.GetItemsToExport();
            ccExportManager.ExportToPDF( itemsToExport );
        }

        /// <summary>
        /// Walks thumbnailBin.Controls, which follows display order, and keeps only selected
        /// containers.
        /// </summary>
        private List<IInboxItem> GetItemsToExport()
        {
            List<IInboxItem> itemsToExport = new List<IInboxItem>();
            foreach( Control c in thumbnailBin.Controls )
            {
                InboxItemThumbnailContainer container = c as InboxItemThumbnailContainer;
                if( container != null && this._activatedItems.Contains( container ))
                {
                    itemsToExport.Add( InboxItemManager.Instance.GetInboxItem( container.InboxItemID ) );
                }
            }
            return itemsToExport;
        }

        /// <summary>
        /// Deletes the selected inbox items.
        /// </summary>
        public void DeleteItems()
        {
            try
            {
                // An empty bin returns without any message.
                if (_itemContainers.Count == 0)
                {
                    return;
                }

                if (_activatedItems.Count == 0)
                {
                    MessageBox.Show(this.ParentForm, "Please select an item to delete.", "Delete Items", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                string doItMulti = "";
                // Uses the plural wording when several items are selected or the single item has
                // several images.
                if (_activatedItems.Count > 1 || _itemContainers[_activatedItems[0].InboxItemID].Images.Count > 1) doItMulti = "s";
                if (MessageBox.Show(this.ParentForm, "Are you sure you wish to permanently delete the selected item" + doItMulti + "?", "Delete Item" + doItMulti, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                InboxForm.Cursor = Cursors.WaitCursor;

                InboxItemThumbnailContainer itemToBeRemoved;

                // Works on a copy because RemoveItem takes each container out of _activatedItems
                // while the loop runs. Each container is removed from the bin before the manager
                // deletes the item.
                List<InboxItemThumbnailContainer> itemsToBeRemoved = new List<InboxItemThumbnailContainer>( _activatedItems );
                for (int i = 0; i < itemsToBeRemoved.Count; i++)
                {
                    itemToBeRemoved = _itemContainers[itemsToBeRemoved[i].InboxItemID];
                    IInboxItem itemToDelete = InboxItemManager.Instance.GetInboxItem( itemToBeRemoved.InboxItemID );

                    this.RemoveItem( itemToDelete );
                    InboxItemManager.Instance.DeleteInboxItem(itemToDelete);
                }

                ClearActivatedItemsList();

                // Freed slots may be filled from the form's pending list.
                this.InboxForm.LoadPendingItemsToInbox();
            }
            catch ( Exception error )
            {
                ccErrorLogger.logError(this.ParentForm, CLASS_NAME, "DeleteItem", error, "There was a problem deleting the selected image(s).");
                this.RefreshBin( false );
            }
            finally
            {
                InboxForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Unknown IDs are ignored. The scroll position is saved and put back after the container
        /// is disposed, so removing an item does not make the view jump.
        /// </summary>
        private void RemoveItem(Guid itemId)
        {
            if ( _itemContainers.ContainsKey( itemId ) )
            {
                InboxItemThumbnailContainer item = this._itemContainers[itemId];
                if( item != null )
                {
                    _itemContainers.Remove( item.InboxItemID );

                    Point currentPoint = thumbnailBin.AutoScrollPosition;

                    _orderedBinItemIDs.Remove(itemId);

                    RemoveFromActivatedThumbnailContainerToList(item);

                    // Images are released explicitly before the container itself is disposed.
                    item.DisposeImages();
                    item.Dispose();
                    thumbnailBin.Invalidate();

                    // AutoScrollPosition reads back negative offsets but is set with positive
                    // ones, so a view scrolled 240 pixels down reads (0, -240) and is restored
                    // with (0, 240).
                    thumbnailBin.AutoScrollPosition = new Point( -currentPoint.X, -currentPoint.Y );
                }
                this.UpdateBinItemStatistics();
            }
        }
        /// <summary>
        /// Removes by the item's ID; the manager's copy of the item is not touched.
        /// </summary>
        public void RemoveItem(IInboxItem item)
        {
            this.RemoveItem( item.ID );
        }

        /// <summary>
        /// True selects every container in the bin; false unhighlights the current selection and
        /// then clears it.
        /// </summary>
        public void SelectUnselectAllItems( bool selectAll )
        {
            try
            {
                InboxForm.Cursor = Cursors.WaitCursor;
                if( selectAll )
                {
                    foreach( KeyValuePair<Guid, InboxItemThumbnailContainer> kvp in this._itemContainers )
                    {
                        InboxItemThumbnailContainer container = kvp.Value;
                        AddToActivatedItemList( ref container );
                    }
                }
                else
                {
                    for (int i = 0; i < _activatedItems.Count; i++)
                    {
                        _itemContainers[_activatedItems[i].InboxItemID].Highlighted = false;
                    }
                    ClearActivatedItemsList();
                }
            }
            catch (Exception error)
            {
                ccErrorLogger.logError(this.ParentForm, CLASS_NAME, "SelectUnselectAll", error, "There was a problem selecting the items.");
            }
            finally
            {
                InboxForm.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Public entry for clearing the selection from outside the bin.
        /// </summary>
        public void ClearSelection()
        {
            this.ClearActivatedItemsList();
        }
        #endregion

        #region Item Selection

        /// <summary>
        /// Shows the bin menu at the click point, relative to the container that was right-clicked.
        /// </summary>
        void InboxItemThumbnailContainer_RightClicked( object sender, int iX, int iY, Guid containerID, Guid imageID)
        {
            ShowContextMenu( (Control)sender, new Point( iX, iY  ) );
        }

        /// <summary>
        /// Handles selection on a thumbnail press. Right-clicks ignore modifiers so the menu acts
        /// on the current selection. A plain press on an unselected item replaces the selection,
        /// while a plain press on a selected one keeps it so a right-click or drag can act on the
        /// whole group; mouse-up narrows it afterwards.
        /// </summary>
        void itemContainer_InboxItemThumbnailMouseDown(Guid containerID, Guid imageID, WorkflowDocumentType docType, MouseButtons button)
        {
            try
            {
                // Raises Enter on the bin so its host can mark it active.
                this.OnEnter( null );
                bool isControlPressed = false;
                bool isShiftPressed = false;
                if( !button.Equals( MouseButtons.Right ) )
                {
                    // Equals(Keys.Control) holds only for Ctrl alone; Ctrl with Shift counts as
                    // neither Ctrl nor Shift.
                    isControlPressed = Control.ModifierKeys.Equals( Keys.Control );
                    isShiftPressed = Control.ModifierKeys.Equals( Keys.Shift );
                }
                Guid id = containerID;
                if( _itemContainers.ContainsKey( id ) )
                {
                    if( !isShiftPressed )
                    {
                        previousMouseDownWithNoShiftItemID = id;
                    }
                    InboxItemThumbnailContainer container = _itemContainers[id];
                    if( !isControlPressed && !isShiftPressed && !_activatedItems.Contains( container ) )
                    {
                        this.ClearActivatedItemsList();
                    }
                    // Remembers an item just added with Ctrl so the following mouse-up does not
                    // treat the same click as a Ctrl toggle-off.
                    if( isControlPressed && !container.Highlighted )
                    {
                        previousHightlightedWithCtrlItemID = id;
                    }
                    else
                    {
                        previousHightlightedWithCtrlItemID = Guid.Empty;
                    }
                    this.AddToActivatedItemList( ref container );


                    // Range selection: walking the display order, everything from the anchor to
                    // the clicked item, inclusive, is selected and everything outside is
                    // deselected. With order [A, B, C, D, E], anchor B and a Shift-click on D, B
                    // to D end up selected and A and E not.
                    if( isShiftPressed && _orderedBinItemIDs.Count > 0 )
                    {
                        this.thumbnailBin.SuspendLayout();
                        bool hasFirstItemBeenReached = false;
                        bool hasSecondItemBeenReached = false;
                        foreach( Guid binID in _orderedBinItemIDs )
                        {
                            InboxItemThumbnailContainer c = _itemContainers[binID];
                            if( binID.Equals( previousMouseDownWithNoShiftItemID ) || binID.Equals( id ) )
                            {
                                if( !c.Highlighted )
                                {
                                    this.AddToActivatedItemList( ref c );
                                }
                                if( !hasFirstItemBeenReached )
                                {
                                    hasFirstItemBeenReached = true;
                                }
                                else
                                {
                                    hasSecondItemBeenReached = true;
                                }

                            }
                            else if( hasFirstItemBeenReached && !hasSecondItemBeenReached )
                            {

                                if( !c.Highlighted )
                                {
                                    this.AddToActivatedItemList( ref c );
                                }
                            }
                            else
                            {
                                if( c.Highlighted )
                                {
                                    RemoveFromActivatedThumbnailContainerToList( c );
                                }
                            }
                        }
                        this.thumbnailBin.ResumeLayout();
                    }
                }
            }
            catch( Exception error )
            {
                ccErrorLogger.logError( this.ParentForm, CLASS_NAME, "InboxItemThumbnailContainer_MouseDown(object, InboxItemThumbnailActivatedEventArgs)", error, "There was a problem processing the MouseDown event on the thumbnail." );
            }
        }

        /// <summary>
        /// Completes a click. A Ctrl press on an item that was already selected toggles it off
        /// here. A plain left click leaves only the clicked item selected.
        /// </summary>
        void itemContainer_InboxItemThumbnailMouseUp(Guid containerID, Guid imageID, WorkflowDocumentType docType, MouseButtons button)
        {
            try
            {
                bool isControlPressed = false;
                bool isShiftPressed = false;
                if( !button.Equals( MouseButtons.Right ) )
                {
                    isControlPressed = Control.ModifierKeys.Equals( Keys.Control );
                    isShiftPressed = Control.ModifierKeys.Equals( Keys.Shift );
                }

                Guid id = containerID;
                if( _itemContainers.ContainsKey( id ) )
                {
                    if( isControlPressed && _itemContainers[id].Highlighted )
                    {
                        if( !previousHightlightedWithCtrlItemID.Equals( id ) )
                        {
                            this.RemoveFromActivatedThumbnailContainerToList( _itemContainers[id] );
                        }
                    }
                    if( !isControlPressed && !isShiftPressed && !button.Equals( MouseButtons.Right ) )
                    {
                        this.thumbnailBin.SuspendLayout();
                        foreach( Guid binID in _orderedBinItemIDs )
                        {
                            InboxItemThumbnailContainer c = _itemContainers[binID];
                            if( !binID.Equals( id ) && c.Highlighted )
                            {
                                this.RemoveFromActivatedThumbnailContainerToList( c );
                            }
                        }
                        this.thumbnailBin.ResumeLayout();
                    }
                }
            }
            catch( Exception error )
            {
                ccErrorLogger.logError( this.ParentForm, CLASS_NAME, "InboxItemThumbnailContainer_MouseUp(object, InboxItemThumbnailActivatedEventArgs)", error, "There was a problem processing a MouseUp event on the thumbnail." );
            }
        }

        /// <summary>
        /// Statistics are refreshed only when the container is actually new to the selection, but
        /// it is always highlighted.
        /// </summary>
        public void AddToActivatedItemList(ref InboxItemThumbnailContainer container)
        {
            if (!_activatedItems.Contains(container))
            {
                _activatedItems.Add(container);
                this.UpdateBinItemStatistics();
            }
            container.Highlighted = true;
        }

        /// <summary>
        /// Mirror of AddToActivatedItemList: statistics change only on a real removal, and the
        /// highlight is always cleared.
        /// </summary>
        private void RemoveFromActivatedThumbnailContainerToList(InboxItemThumbnailContainer container)
        {
            if (_activatedItems.Contains(container))
            {
                _activatedItems.Remove(container);
                this.UpdateBinItemStatistics();
            }
            container.Highlighted = false; 
        }

        /// <summary>
        /// Only containers still in the bin are unhighlighted, because removed ones have been
        /// disposed. The statistics are always refreshed, even when nothing was selected.
        /// </summary>
        private void ClearActivatedItemsList()
        {
            for (int i = 0; i < _activatedItems.Count; i++)
            {
                if (_itemContainers.ContainsKey(_activatedItems[i].InboxItemID))
                    _itemContainers[_activatedItems[i].InboxItemID].Highlighted = false;
            }
            _activatedItems.Clear();
            this.UpdateBinItemStatistics();
        }

        #endregion


        #region Events

        /// <summary>
        /// Starts the shared error and message loggers; this runs each time a bin is constructed.
        /// </summary>
        private static void SetupLogging()
        {
            ccErrorLogger.startLogging(false, true, true, 300, Debugger.IsAttached);
            ccMessageLogger.startLogging(ccMessageLogger.ALL);
        }

        #region Context Menu Show/Click Events

        private void ShowContextMenu(Control sender, Point point)
        {
            _ctxBinMenu.Show(sender, point);
        }

        private void exportPDFMenuItem_Click(object sender, System.EventArgs e)
        {
            ExportItemsToPDF();
        }

        private void deleteMenuItem_Click(object sender, System.EventArgs e)
        {
            this.DeleteItems();
        }
        /// <summary>
        /// The menu text set by SetContextMenuEnabledDisabledState decides the action: "Select All"
        /// selects everything and "Unselect All" clears.
        /// </summary>
        private void selectAllMenuItem_Click( object sender, EventArgs e )
        {
            this.SelectUnselectAllItems( _ctxBinMenu.MenuItems[SELECT_ALL_ITEMS_INDEX].Text.Equals( "Select All" ) );
        }
        private void separateMenuItem_Click( object sender, EventArgs e )
        {
            this.SeparateItems();
        }
        private void combineMenuItem_Click( object sender, EventArgs e )
        {
            this.CombineItems();
        }

        #endregion

        /// <summary>
        /// Finishes a lasso drag. The frame still on screen is drawn again to erase it, every
        /// container whose bounds overlap the rectangle from the press point to the release point
        /// is added to the selection, and the lasso state is reset to -1.
        /// </summary>
        private void thumbnailBin_MouseUp(object sender, MouseEventArgs e)
        {
            if( this._previousPoint.X != -1 )
                this.DrawMouseLasso(this._originalPoint, this._previousPoint, sender);

            List<InboxItemThumbnailContainer> containers = this.Items;
            
            for (int i = 0; i < containers.Count; i++)
            {
                InboxItemThumbnailContainer container = containers[i];
                Rectangle rectangleOfMouseLasso = new Rectangle(new Point(Math.Min(e.X, _originalPoint.X), Math.Min(e.Y, _originalPoint.Y)), new Size(Math.Abs(e.X - _originalPoint.X), Math.Abs(e.Y - _originalPoint.Y)));
                if( container.Bounds.IntersectsWith( rectangleOfMouseLasso ) )
                {
                    this.AddToActivatedItemList( ref container );
                }
            }

            _previousPoint.X = -1;
            _previousPoint.Y = -1;
            _originalPoint.X = -1;
            _originalPoint.Y = -1;
            if (e.Button == MouseButtons.Right)
            {
                this.ShowContextMenu((Control)sender, new Point(e.X, e.Y));
            }

            this.Invalidate();
        }

        /// <summary>
        /// Files each selected item into the chosen folder behind a progress dialog while the
        /// form's processing is paused. The button is disabled during the work and re-enabled in
        /// finally on every exit.
        /// </summary>
        private void fileSelectedButton_Click(object sender, EventArgs e)
        {
            try
            {
                fileSelectedButton.Enabled = false;

                // Works on a copy because filed items are removed from the bin, and so from
                // _activatedItems, through the ItemFiled handler.
                List<InboxItemThumbnailContainer> itemsToFile = new List<InboxItemThumbnailContainer>( _activatedItems );
                if( itemsToFile.Count == 0 )
                {
                    return;
                }

                // With folder selection shown, a folder is required. If folders exist the user is
                // told to pick one; if none exist the user is asked to create one, and filing
                // stops if none is chosen.
                if (ShowFolderSelection && this.folderSelectionControl.SelectedFolderInfo == null)
                {
                    if( this.folderSelectionControl.FoldersAvailable )
                    {
                        MessageBox.Show( this.ParentForm, "Please choose a folder or create a new folder to file your " + GetDocumentTypeLabel( this.DocumentType, false ) + ( ( itemsToFile.Count > 1 ) ? "s" : "" ) + " to.", "Folder Selection Required", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                        return;
                    }
                    else
                    {
                        folderSelectionControl.PromptUserForNewFolder();
                        if( folderSelectionControl.SelectedFolderInfo == null )
                        {
                            return;
                        }
                    }
                }

                InboxForm.PauseProcessing();
                this.Cursor = Cursors.WaitCursor;
                ccInProgressDialog.RunInProgressDialog( "Filing Items" );

                int itemCounter = 0;
                foreach( InboxItemThumbnailContainer c in itemsToFile )
                {
                    itemCounter++;
                    ccInProgressDialog.SetMessageLine1Text("Item " + itemCounter + " of " + itemsToFile.Count);
                    InboxItemManager.Instance.FileInboxItem( c.InboxItemID, SelectedFolderID );
                }
            }
            finally
            {
                ccInProgressDialog.StopInProgressDialog();
                this.Cursor = Cursors.Default;
                InboxForm.ResumeProcessing();
                fileSelectedButton.Enabled = true;
            }
        }

        #region Original Bin Stuff

        /// <summary>
        /// Starts a lasso. Without Ctrl the selection is cleared first, and with Ctrl the lasso
        /// adds to the selection. Any frame left on screen is erased before the new press point is
        /// recorded.
        /// </summary>
        private void thumbnailBin_MouseDown(object sender, MouseEventArgs e)
        {
            thumbnailBin.Focus();
            bool isControlPressed = Control.ModifierKeys.Equals(Keys.Control);
            if( !isControlPressed )
            {
                this.ClearActivatedItemsList();
            }
 
            this.OnEnter(null);
            this.OnMouseDown(e);

            if (this._previousPoint.X != -1)
            {
                this.DrawMouseLasso(this._originalPoint, this._previousPoint, sender);
            }
 
            this._originalPoint.X = e.X;
            this._originalPoint.Y = e.Y;
            this._previousPoint.X = -1;
            this._previousPoint.Y = -1;
        }

        /// <summary>
        /// While thumbnailBin.HasMouse is true, erases the previous frame and draws one to the
        /// current point, so exactly one frame is visible during the drag.
        /// </summary>
        private void thumbnailBin_MouseMove(object sender, MouseEventArgs e)
        {
            Point currentPoint = new Point(e.X, e.Y);

            if (thumbnailBin.HasMouse)
            {
                if (this._previousPoint.X != -1)
                {
                    this.DrawMouseLasso(this._originalPoint, this._previousPoint, sender);
                }
                this._previousPoint = currentPoint;
                this.DrawMouseLasso(this._originalPoint, currentPoint, sender);
            }
        }

        /// <summary>
        /// The points are thumbnailBin coordinates, but they are converted with this control's
        /// PointToScreen, so the Y offset of the panel inside its two ancestors is added. With the
        /// designer layout that is 217 + 20 + 0 = 237 pixels. DrawReversibleFrame inverts screen
        /// pixels, so drawing the same rectangle twice erases it.
        /// </summary>
        private void DrawMouseLasso(Point p1, Point p2, object sender)
        {
            int adjustY = 0;

            if (sender is Panel)
            {
                Panel p = (Panel)sender;
                adjustY = (p.Top + p.Parent.Top + p.Parent.Parent.Top);
            }

            Rectangle rectangleOfMouseLasso;
            rectangleOfMouseLasso = new Rectangle();

            p1 = this.PointToScreen(p1);
            p2 = this.PointToScreen(p2);

            if (p1.X < p2.X)
            {
                rectangleOfMouseLasso.X = p1.X;
                rectangleOfMouseLasso.Width = (p2.X - p1.X);
            }
            else
            {
                rectangleOfMouseLasso.X = p2.X;
                rectangleOfMouseLasso.Width = (p1.X - p2.X);
            }

            if (p1.Y < p2.Y)
            {
                rectangleOfMouseLasso.Y = p1.Y + adjustY;
                rectangleOfMouseLasso.Height = (p2.Y - p1.Y); 
            }
            else
            {
                rectangleOfMouseLasso.Y = p2.Y + adjustY;
                rectangleOfMouseLasso.Height = (p1.Y - p2.Y);
            }

            ControlPaint.DrawReversibleFrame(rectangleOfMouseLasso, Color.FromArgb(244, 121, 32), System.Windows.Forms.FrameStyle.Dashed);
        }

        /// <summary>
        /// Accepts only text payloads, as a move.
        /// </summary>
        private void thumbnailBin_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent( DataFormats.Text ) ? DragDropEffects.Move : DragDropEffects.None;
        }

        /// <summary>
        /// Re-raises the drop as this control's own DragDrop event for its host to handle.
        /// </summary>
        private void thumbnailBin_DragDrop(object sender, DragEventArgs e)
        {
            this.OnDragDrop( e );
        }


        #endregion
        #endregion

        #region Paint Events

        /// <summary>
        /// Fills the separator with a vertical white-gray-white gradient. The border is drawn one
        /// pixel smaller so its right and bottom edges fall inside the client area.
        /// </summary>
        private void DrawGradientPictureBox(Graphics graphics)
        {
            using (LinearGradientBrush brush = new LinearGradientBrush(separatorPictureBox.ClientRectangle, Color.Empty, Color.Empty, LinearGradientMode.Vertical))
            {
                brush.InterpolationColors = GetBlend(Color.White, Color.FromArgb(223, 223, 223));
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.FillRectangle(brush, separatorPictureBox.ClientRectangle);
                Rectangle r = separatorPictureBox.ClientRectangle;
                r.Width -= 1;r.Height -= 1;
                using (Pen pen = new Pen(Color.FromArgb(223, 223, 223), 1))
                {
                    graphics.DrawRectangle(pen, r);
                }
            }
        }

        /// <summary>
        /// The highlight color sits 30% of the way down, with the base color at both ends.
        /// </summary>
        private static ColorBlend GetBlend(Color baseColor, Color highlightColor)
        {
            ColorBlend blend = new ColorBlend();
            blend.Colors = new Color[3] { baseColor, highlightColor, baseColor };
            blend.Positions = new float[3] { 0, .3f, 1 };
            return blend;
        }

        #endregion


        #region Maximize Minimize Buttons

        private void separatorPictureBox_Paint(object sender, PaintEventArgs e)
        {
            DrawGradientPictureBox(e.Graphics);
        }

        /// <summary>
        /// Each click toggles the state; the Maximized setter swaps the icon and raises
        /// MaximizeRestoreStateChanged.
        /// </summary>
        private void maximizeRestoreButton_Click(object sender, EventArgs e)
        {
            Maximized = !Maximized;
        }

        #endregion

        public string ItemCountText
        {
          get
          {
              return itemCountLabel.Text;
          }
        }

        #region Scroll and Focus Events
        /// <summary>
        /// Scrolling counts as using the bin, so it takes focus and raises Enter like a click.
        /// </summary>
        private void thumbnailBin_Scroll(object sender, ScrollEventArgs e)
        {
            thumbnailBin.Focus();
            this.OnEnter(null);
        }

        /// <summary>
        /// Presses on the header, label and separator give focus to the thumbnail panel and are
        /// reported as mouse-downs on the bin.
        /// </summary>
        private void staticControl_MouseDown( object sender, MouseEventArgs e )
        {
            thumbnailBin.Focus();
            this.OnMouseDown( e );
        }

        /// <summary>
        /// Forces a repaint so the gradient is rebuilt at the new size.
        /// </summary>
        private void separatorPictureBox_Resize( object sender, EventArgs e )
        {
            this.separatorPictureBox.Invalidate();
        }

        private void control_Enter( object sender, EventArgs e )
        {
            this.OnEnter( e );
        }
        #endregion

        #region Mouse Events
        /// <summary>
        /// Entering the empty panel area clears any leftover mouse-over highlight on a thumbnail.
        /// </summary>
        private void thumbnailBin_MouseEnter( object sender, EventArgs e )
        {
            this.DeselectLastMouseEnterItem();
        }
        /// <summary>
        /// Does nothing when the hovered item has already left the bin.
        /// </summary>
        private void DeselectLastMouseEnterItem()
        {
            if( this._itemContainers.ContainsKey( this._lastMouseEnterItemID ) )
            {
                this._itemContainers[this._lastMouseEnterItemID].SetMouseOverHighlight( false );
                this._lastMouseEnterItemID = Guid.Empty;
            }
        }
        #endregion

        /// <summary>
        /// Unsubscribing with new delegate instances works because delegates for the same target
        /// and method compare equal.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                InboxItemManager.Instance.ItemUpdated -= new InboxItemDelegate( InboxItemManager_ItemUpdated );
                InboxItemManager.Instance.ItemFiled -= new InboxItemDelegate( InboxItemManager_ItemFiled );
            }
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

		/// <summary>
		/// Builds a three-row layout inside the shadowed border panel: a header table, the gradient
		/// separator and the thumbnail panel filling the rest. The header rows hold the orange
		/// strip, the count label with the maximize button, the folder picker, the filing label and
		/// the File Selected button.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InboxItemBin));
			this.borderPanel = new MiraTro.Components.Controls.MultiTalentedPanel();
			this.binTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.topTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.topOrangePictureBox = new System.Windows.Forms.PictureBox();
			this.itemCountPanel = new System.Windows.Forms.Panel();
			this.itemCountLabel = new System.Windows.Forms.Label();
			this.maximizeRestoreButton = new MiraTro.Components.Controls.Buttons.OrangeImageButton();
			this.fileItemsLabel = new System.Windows.Forms.Label();
			this.fileSelectedButton = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.separatorPictureBox = new System.Windows.Forms.PictureBox();
			this.folderSelectionControl = new ElmeRen.Inbox.Controls.FolderSelectionControl();
			this.thumbnailBin = new ElmeRen.Inbox.Controls.MouseTrackingFlowLayoutPanel();
			this.borderPanel.SuspendLayout();
			this.binTableLayoutPanel.SuspendLayout();
			this.topTableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.topOrangePictureBox)).BeginInit();
			this.itemCountPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.separatorPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// borderPanel
			// 
			this.borderPanel.BackColor = System.Drawing.Color.DimGray;
			this.borderPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.borderPanel.BorderWidth = 2;
			this.borderPanel.Controls.Add(this.binTableLayoutPanel);
			this.borderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.borderPanel.DropShadow = true;
			this.borderPanel.GradientAngle = 0;
			this.borderPanel.GradientColor = System.Drawing.Color.Empty;
			this.borderPanel.Location = new System.Drawing.Point(0, 0);
			this.borderPanel.Name = "borderPanel";
			this.borderPanel.Padding = new System.Windows.Forms.Padding(5, 20, 15, 20);
			this.borderPanel.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
			this.borderPanel.ShadowCornerRadius = 3;
			this.borderPanel.ShadowDepth = 10;
			this.borderPanel.ShadowOffset = 4;
			this.borderPanel.Size = new System.Drawing.Size(358, 542);
			this.borderPanel.TabIndex = 0;
			// 
			// binTableLayoutPanel
			// 
			this.binTableLayoutPanel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.binTableLayoutPanel.ColumnCount = 1;
			this.binTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.binTableLayoutPanel.Controls.Add(this.topTableLayoutPanel, 0, 0);
			this.binTableLayoutPanel.Controls.Add(this.thumbnailBin, 0, 2);
			this.binTableLayoutPanel.Controls.Add(this.separatorPictureBox, 0, 1);
			this.binTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.binTableLayoutPanel.Location = new System.Drawing.Point(5, 20);
			this.binTableLayoutPanel.Name = "binTableLayoutPanel";
			this.binTableLayoutPanel.RowCount = 3;
			this.binTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.binTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.binTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.binTableLayoutPanel.Size = new System.Drawing.Size(338, 502);
			this.binTableLayoutPanel.TabIndex = 2;
			// 
			// topTableLayoutPanel
			// 
			this.topTableLayoutPanel.AutoSize = true;
			this.topTableLayoutPanel.BackColor = System.Drawing.Color.White;
			this.topTableLayoutPanel.ColumnCount = 3;
			this.topTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.topTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.topTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.topTableLayoutPanel.Controls.Add(this.topOrangePictureBox, 0, 0);
			this.topTableLayoutPanel.Controls.Add(this.folderSelectionControl, 0, 2);
			this.topTableLayoutPanel.Controls.Add(this.itemCountPanel, 0, 1);
			this.topTableLayoutPanel.Controls.Add(this.maximizeRestoreButton, 2, 1);
			this.topTableLayoutPanel.Controls.Add(this.fileItemsLabel, 0, 3);
			this.topTableLayoutPanel.Controls.Add(this.fileSelectedButton, 0, 4);
			this.topTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.topTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.topTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.topTableLayoutPanel.MinimumSize = new System.Drawing.Size(0, 120);
			this.topTableLayoutPanel.Name = "topTableLayoutPanel";
			this.topTableLayoutPanel.RowCount = 5;
			this.topTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.topTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.topTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.topTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.topTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.topTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.topTableLayoutPanel.Size = new System.Drawing.Size(338, 197);
			this.topTableLayoutPanel.TabIndex = 16;
			this.topTableLayoutPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.staticControl_MouseDown);
			// 
			// topOrangePictureBox
			// 
			this.topOrangePictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.topOrangePictureBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(32)))));
			this.topTableLayoutPanel.SetColumnSpan(this.topOrangePictureBox, 3);
			this.topOrangePictureBox.Location = new System.Drawing.Point(0, 0);
			this.topOrangePictureBox.Margin = new System.Windows.Forms.Padding(0);
			this.topOrangePictureBox.Name = "topOrangePictureBox";
			this.topOrangePictureBox.Size = new System.Drawing.Size(338, 7);
			this.topOrangePictureBox.TabIndex = 9;
			this.topOrangePictureBox.TabStop = false;
			this.topOrangePictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.staticControl_MouseDown);
			// 
			// itemCountPanel
			// 
			this.itemCountPanel.BackColor = System.Drawing.Color.Transparent;
			this.itemCountPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("itemCountPanel.BackgroundImage")));
			this.itemCountPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.topTableLayoutPanel.SetColumnSpan(this.itemCountPanel, 2);
			this.itemCountPanel.Controls.Add(this.itemCountLabel);
			this.itemCountPanel.Location = new System.Drawing.Point(0, 7);
			this.itemCountPanel.Margin = new System.Windows.Forms.Padding(0);
			this.itemCountPanel.MinimumSize = new System.Drawing.Size(200, 0);
			this.itemCountPanel.Name = "itemCountPanel";
			this.itemCountPanel.Size = new System.Drawing.Size(243, 25);
			this.itemCountPanel.TabIndex = 12;
			this.itemCountPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.staticControl_MouseDown);
			// 
			// itemCountLabel
			// 
			this.itemCountLabel.AutoSize = true;
			this.itemCountLabel.BackColor = System.Drawing.Color.Transparent;
			this.itemCountLabel.Font = new System.Drawing.Font("Tahoma", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.itemCountLabel.ForeColor = System.Drawing.Color.White;
			this.itemCountLabel.Location = new System.Drawing.Point(2, 2);
			this.itemCountLabel.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.itemCountLabel.Name = "itemCountLabel";
			this.itemCountLabel.Size = new System.Drawing.Size(67, 16);
			this.itemCountLabel.TabIndex = 7;
			this.itemCountLabel.Text = "items (0)";
			this.itemCountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.itemCountLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.staticControl_MouseDown);
			// 
			// maximizeRestoreButton
			// 
			this.maximizeRestoreButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.maximizeRestoreButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
			this.maximizeRestoreButton.Image = global::ElmeRen.Inbox.Properties.Resources.MaximizeIconTransparent;
			this.maximizeRestoreButton.Location = new System.Drawing.Point(314, 13);
			this.maximizeRestoreButton.Margin = new System.Windows.Forms.Padding(3, 6, 6, 3);
			this.maximizeRestoreButton.Name = "maximizeRestoreButton";
			this.maximizeRestoreButton.Size = new System.Drawing.Size(18, 18);
			this.maximizeRestoreButton.TabIndex = 1;
			this.maximizeRestoreButton.TabStop = false;
			this.maximizeRestoreButton.Click += new System.EventHandler(this.maximizeRestoreButton_Click);
			// 
			// fileItemsLabel
			// 
			this.fileItemsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.fileItemsLabel.AutoSize = true;
			this.topTableLayoutPanel.SetColumnSpan(this.fileItemsLabel, 3);
			this.fileItemsLabel.Location = new System.Drawing.Point(3, 107);
			this.fileItemsLabel.Margin = new System.Windows.Forms.Padding(3, 10, 20, 3);
			this.fileItemsLabel.MinimumSize = new System.Drawing.Size(0, 50);
			this.fileItemsLabel.Name = "fileItemsLabel";
			this.fileItemsLabel.Padding = new System.Windows.Forms.Padding(5, 5, 0, 5);
			this.fileItemsLabel.Size = new System.Drawing.Size(315, 50);
			this.fileItemsLabel.TabIndex = 15;
			this.fileItemsLabel.Text = "Items will be filed into the Item Organizer.";
			this.fileItemsLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.fileItemsLabel.Visible = false;
			this.fileItemsLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.staticControl_MouseDown);
			// 
			// fileSelectedButton
			// 
			this.fileSelectedButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.topTableLayoutPanel.SetColumnSpan(this.fileSelectedButton, 3);
			this.fileSelectedButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.fileSelectedButton.Location = new System.Drawing.Point(218, 163);
			this.fileSelectedButton.Margin = new System.Windows.Forms.Padding(3, 3, 10, 10);
			this.fileSelectedButton.MinimumSize = new System.Drawing.Size(75, 20);
			this.fileSelectedButton.Name = "fileSelectedButton";
			this.fileSelectedButton.Size = new System.Drawing.Size(100, 24);
			this.fileSelectedButton.TabIndex = 13;
			this.fileSelectedButton.Text = "File Selected";
			this.fileSelectedButton.Click += new System.EventHandler(this.fileSelectedButton_Click);
			this.fileSelectedButton.Enter += new System.EventHandler(this.control_Enter);
			// 
			// separatorPictureBox
			// 
			this.separatorPictureBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
			this.separatorPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.separatorPictureBox.Location = new System.Drawing.Point(0, 197);
			this.separatorPictureBox.Margin = new System.Windows.Forms.Padding(0);
			this.separatorPictureBox.Name = "separatorPictureBox";
			this.separatorPictureBox.Size = new System.Drawing.Size(338, 20);
			this.separatorPictureBox.TabIndex = 3;
			this.separatorPictureBox.TabStop = false;
			this.separatorPictureBox.Resize += new System.EventHandler(this.separatorPictureBox_Resize);
			this.separatorPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.staticControl_MouseDown);
			this.separatorPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.separatorPictureBox_Paint);
			// 
			// folderSelectionControl
			// 
			this.folderSelectionControl.AutoSize = true;
			this.folderSelectionControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.folderSelectionControl.BackColor = System.Drawing.Color.Transparent;
			this.topTableLayoutPanel.SetColumnSpan(this.folderSelectionControl, 3);
			this.folderSelectionControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.folderSelectionControl.ForSingleItem = false;
			this.folderSelectionControl.Location = new System.Drawing.Point(3, 44);
			this.folderSelectionControl.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
			this.folderSelectionControl.MaximumSize = new System.Drawing.Size(0, 50);
			this.folderSelectionControl.MinimumSize = new System.Drawing.Size(0, 50);
			this.folderSelectionControl.Name = "folderSelectionControl";
			this.folderSelectionControl.Size = new System.Drawing.Size(332, 50);
			this.folderSelectionControl.TabIndex = 14;
			this.folderSelectionControl.Enter += new System.EventHandler(this.control_Enter);
			// 
			// thumbnailBin
			// 
			this.thumbnailBin.AllowDrop = true;
			this.thumbnailBin.AutoScroll = true;
			this.thumbnailBin.BackColor = System.Drawing.Color.WhiteSmoke;
			this.thumbnailBin.Dock = System.Windows.Forms.DockStyle.Fill;
			this.thumbnailBin.Location = new System.Drawing.Point(0, 217);
			this.thumbnailBin.Margin = new System.Windows.Forms.Padding(0);
			this.thumbnailBin.Name = "thumbnailBin";
			this.thumbnailBin.Size = new System.Drawing.Size(338, 285);
			this.thumbnailBin.TabIndex = 2;
			this.thumbnailBin.MouseMove += new System.Windows.Forms.MouseEventHandler(this.thumbnailBin_MouseMove);
			this.thumbnailBin.DragDrop += new System.Windows.Forms.DragEventHandler(this.thumbnailBin_DragDrop);
			this.thumbnailBin.Scroll += new System.Windows.Forms.ScrollEventHandler(this.thumbnailBin_Scroll);
			this.thumbnailBin.MouseDown += new System.Windows.Forms.MouseEventHandler(this.thumbnailBin_MouseDown);
			this.thumbnailBin.MouseUp += new System.Windows.Forms.MouseEventHandler(this.thumbnailBin_MouseUp);
			this.thumbnailBin.DragEnter += new System.Windows.Forms.DragEventHandler(this.thumbnailBin_DragEnter);
			this.thumbnailBin.MouseEnter += new System.EventHandler(this.thumbnailBin_MouseEnter);
			// 
			// InboxItemBin
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.borderPanel);
			this.Name = "InboxItemBin";
			this.Size = new System.Drawing.Size(358, 542);
			this.borderPanel.ResumeLayout(false);
			this.binTableLayoutPanel.ResumeLayout(false);
			this.binTableLayoutPanel.PerformLayout();
			this.topTableLayoutPanel.ResumeLayout(false);
			this.topTableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.topOrangePictureBox)).EndInit();
			this.itemCountPanel.ResumeLayout(false);
			this.itemCountPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.separatorPictureBox)).EndInit();
			this.ResumeLayout(false);

		}	private System.Windows.Forms.TableLayoutPanel binTableLayoutPanel;
        /// <summary>
        /// Explicit interface members forward to the control's own size.
        /// </summary>
        int IInboxItemBin.Width
        {
            get
            {
                return this.Width;
            }
            set
            {
                this.Width = value;
            }
        }
        int IInboxItemBin.Height
        {
            get
            {
                return this.Height;
            }
            set
            {
                this.Height = value;
            }
        }
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel itemCountPanel;
        private OrangeImageButton maximizeRestoreButton;
        private System.Windows.Forms.Label itemCountLabel;
        private System.Windows.Forms.PictureBox topOrangePictureBox;
        /// <summary>
        /// Flow panel hosting the containers; its Controls order is kept equal to
        /// _orderedBinItemIDs by AddInboxItem.
        /// </summary>
        MouseTrackingFlowLayoutPanel thumbnailBin;
        private System.Windows.Forms.PictureBox separatorPictureBox;
        private MiraTro.Components.Controls.Buttons.StandardButton fileSelectedButton;
        private FolderSelectionControl folderSelectionControl;
        private System.Windows.Forms.Label fileItemsLabel;
        private System.Windows.Forms.TableLayoutPanel topTableLayoutPanel;
        private MiraTro.Components.Controls.MultiTalentedPanel borderPanel;
    }
}
