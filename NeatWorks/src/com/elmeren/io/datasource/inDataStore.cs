/*
 * Object persistence keyed by ccID: load returns an ArrayList, save writes one, and delete takes a
 * hard-delete flag; setData, setID and getID set the data and id.
 */
using System.Collections;
using com.elmeren.utilities;

namespace com.elmeren.io.datasource
{
    internal interface inDataStore
    {
        ArrayList load(ccID oID, enumObjectTypes ObjectTypeDataCache);
        void save(ArrayList oDataArray, ccID oID);
        void delete(bool bHardDelete, ccID oID);
        void restore( ccID oID );
        void setData(ArrayList oInputDataList);
        void setID(ccID oID);
        ccID getID();
    }
}
