/*
 * Holds a fixed snapshot of a bin's item counts: total items, activated items, and whether any
 * activated item spans more than one page. The constructor sets the values once and they are only
 * read afterwards.
 */
namespace ElmeRen.Inbox.Controls
{
    public struct BinItemStatistics
    {
        private readonly int _itemCount;
        private readonly int _activatedItemCount;
        private readonly bool _hasMultiPageActivatedItem;

        /// <summary>
        /// Both counts are stored as given, with no check tying activatedItemCount to itemCount.
        /// </summary>
        public BinItemStatistics(int itemCount, int activatedItemCount, bool hasMultiPageActivatedItem)
        {
            _itemCount = itemCount;
            _activatedItemCount = activatedItemCount;
            _hasMultiPageActivatedItem = hasMultiPageActivatedItem;
        }

        public bool HasMultiPageActivatedItem
        {
            get { return _hasMultiPageActivatedItem; }
        }

        public int ActivatedItemCount
        {
            get { return _activatedItemCount; }
        }

        public int ItemCount
        {
            get { return _itemCount; }
        }
    }
}
