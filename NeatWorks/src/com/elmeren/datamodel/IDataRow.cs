/*
 * Fills a DataRow from an acNRBase document, sets its key and line number, and adds it to or
 * removes it from its table.
 */
using System.Data;
using com.elmeren.documents;
using com.elmeren.utilities;

namespace com.elmeren.datamodel
{
    internal interface IDataRow
    {
        void populateDataRow(acNRBase oDocument);
        void populateKeyField(ccID oID);
        void addToTable();
        void removeFromTable();
        void setLineNumber(int iLineNumber);
        DataRow DataRow { get; }
    }
}
