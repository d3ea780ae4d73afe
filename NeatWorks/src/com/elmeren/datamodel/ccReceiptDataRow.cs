using System.Data;
using com.elmeren.documents;
using com.elmeren.utilities;

namespace com.elmeren.datamodel
{
    /// <summary>
    /// A row of the receipts grid; its image column shows whether the receipt has an image.
    /// </summary>
    internal class ccReceiptDataRow : acDataRow
    {
        public ccReceiptDataRow(DataRow oDataRow, int iLineNumber)
            : base(oDataRow, iLineNumber)
        {
        }

        protected override void populateSpecialColumns(acNRBase oDocument)
        {
            ccElRec oReceipt = oDocument as ccElRec;
            if (oReceipt != null)
                setColumnValue(SystemColumnNames.NR_IMAGE_COLUMN, oReceipt.getAttachedStatus());
        }
    }
}
