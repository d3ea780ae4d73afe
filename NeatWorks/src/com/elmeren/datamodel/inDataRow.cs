/*
 * Has the same members as IDataRow, except that populateDataRow takes any object instead of
 * acNRBase.
 */
using System.Data;
using com.elmeren.utilities;

namespace com.elmeren.datamodel
{
    internal interface inDataRow
    {
        void populateDataRow(object oDocument);
        void populateKeyField(ccID oID);
        void addToTable();
        void removeFromTable();
        void setLineNumber(int iLineNumber);
        DataRow DataRow { get; }
    }
}
