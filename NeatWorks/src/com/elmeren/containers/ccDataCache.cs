using System.Collections;
using com.elmeren.utilities;

namespace com.elmeren.containers
{
    /// <summary>
    /// The rows last read from or written to the database, keyed by the ID of the object they
    /// belong to, so that opening an object already loaded with its container needs no query. The
    /// data stores look here first.
    /// </summary>
    internal class ccDataCache : IDataCache
    {
        private readonly Hashtable htData = Hashtable.Synchronized(new Hashtable());

        public void addData(ccID objectID, ArrayList dataList)
        {
            htData[objectID] = dataList;
        }

        public void removeData(ccID objectID)
        {
            htData.Remove(objectID);
        }

        public ArrayList getData(ccID objectID)
        {
            return htData[objectID] as ArrayList;
        }

        public void clearCache()
        {
            htData.Clear();
        }

        public bool isObjectExists(ccID objectID)
        {
            return objectID != null && htData.ContainsKey(objectID);
        }
    }
}
