/*
 * Contract for a panel of inbox item thumbnails of one document type. It tracks all and activated
 * thumbnail containers, the chosen folder and folder factory, and size and activity state. It
 * offers bulk combine, separate, PDF export and delete, item add, Guid lookup and removal,
 * selection control, refreshes, statistics and point mapping.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PeltaBex.SynoNix.SDK.Interop;
using com.elmeren.containers;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;
using ElmeRen.Inbox.Data;

namespace ElmeRen.Inbox.Controls
{
    internal interface IInboxItemBin
    {
        // Properties
        List<InboxItemThumbnailContainer> Items { get; }
        List<InboxItemThumbnailContainer> ActivatedItems { get; }
        IFolderFactory FolderFactory { get; set; }
        FolderInfo SelectedFolderInfo { get; set; }        
        bool Maximized { get; set;  }
        Size MinimumSize { get; set; }
        WorkflowDocumentType DocumentType { get; set; }    
        int Width { get; set; }
        int Height { get; set; }
        bool IsActive { get; set; }
        
        // Methods
        void CombineItems();
        void SeparateItems();
        void ExportItemsToPDF();
        void DeleteItems();
        
        InboxItemThumbnailContainer AddInboxItem(IInboxItem item);        
        InboxItemThumbnailContainer GetThumbnailContainerForItem(Guid itemID);
        void SelectUnselectAllItems(bool selectAll);        
        void ClearSelection();
        /// <summary>
        /// Takes the container by ref, so an implementation may replace the caller's variable with
        /// another instance.
        /// </summary>
        void AddToActivatedItemList(ref InboxItemThumbnailContainer container);
        void RemoveItem(IInboxItem item);
        void RefreshBin(bool changePendingList);
        void RefreshAllItemsFieldData();
        BinItemStatistics GetBinItemStatistics();
        Point GetPointToThumbnailBin(Point point);
    }
}
