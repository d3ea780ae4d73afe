/*
 * Answers whether a list item is deleted; Reload refreshes what it answers from.
 */
using com.elmeren.utilities;

namespace com.elmeren.io.datasource.lists
{
    internal interface IDeletedListItemCache
    {
        bool ItemIsDeleted(ccID listItemId, enumObjectTypes eObjectListType); 
        void Reload();
    }
}
