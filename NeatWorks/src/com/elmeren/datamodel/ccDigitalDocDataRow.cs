using System.Data;
using com.elmeren.documents;
using com.elmeren.utilities;

namespace com.elmeren.datamodel
{
    /// <summary>
    /// A row of the documents grid; its image column shows whether the document has an image.
    /// </summary>
    internal class ccDigitalDocDataRow : acDataRow
    {
        public ccDigitalDocDataRow(DataRow oDataRow, int iLineNumber)
            : base(oDataRow, iLineNumber)
        {
        }

        protected override void populateSpecialColumns(acNRBase oDocument)
        {
            ccDigitalDoc oDigitalDoc = oDocument as ccDigitalDoc;
            if (oDigitalDoc != null)
                setColumnValue(SystemColumnNames.NR_IMAGE_COLUMN, oDigitalDoc.getAttachedStatus());
        }
    }
}
