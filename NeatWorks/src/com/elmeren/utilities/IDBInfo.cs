/*
 * Reports per-user record counts for each document kind, whether any data can be indexed, and the
 * sizes of the main and image databases as doubles.
 */
using com.elmeren.utilities;

namespace com.elmeren.utilities
{
    interface IDBInfo
    {
        int GetExpenseReportCount(ccID oUserID);
        int GetReceiptCount(ccID oUserID);
        int GetContactCount(ccID oUserID);
        int GetDigitalDocContainerCount(ccID oUserID);
        int GetDigitalDocCount(ccID oUserID);

        bool DoesDatabaseHaveIndexableData();
        double GetDatabaseSize();
        double GetImageDatabasesSize();
    }
}
