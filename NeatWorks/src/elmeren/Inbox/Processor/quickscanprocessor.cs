/*
 * Maps a loaded quick-scan item to the inbox item type that matches its document type, and passes
 * image moving on to the inbox item itself.
 */
using MiraTro.Components.Scanning;
using ElmeRen.Inbox.Data;

namespace ElmeRen.Inbox.Processor
{
    internal class QuickScanProcessor
    {
        public QuickScanProcessor()
        {
        }

        public void MoveItemImagesToDatabase(IInboxItem item)
        {
            // Delegates entirely to the item, so how and where the images are stored is up to each
            // inbox item type.
            item.MoveImagesToDatabase();
        }

        public IInboxItem ConvertToInboxItem( IQuickScanItem item )
        {
            IInboxItem inboxItem;
            // Business cards and expenses get their own item types. Any other value, including
            // values not named here, becomes a document item.
            switch ( item.DocumentType )
            {
                case PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType.wfdtBusinessCard:
                    inboxItem = new BusinessCardInboxItem( item );
                    break;
                case PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType.wfdtExpense:
                    inboxItem = new ReceiptInboxItem( item );
                    break;
                default:
                    inboxItem = new DocumentInboxItem( item );
                    break;
            }

            return inboxItem;
        }
    }
}
