/*
 * Caches an ArrayList per ccID, with add, remove, lookup, existence test and full clear.
 */
using System.Collections;
using com.elmeren.utilities;


namespace com.elmeren.containers
{
    internal interface IDataCache
    {
        void addData(ccID objectID, ArrayList dataList);
        void removeData(ccID objectID);
        ArrayList getData(ccID objectID);
        void clearCache();
        bool isObjectExists(ccID objectID);
    }
}
