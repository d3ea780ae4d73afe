using System.Data;

namespace com.elmeren.datamodel
{
    /// <summary>
    /// A row of the grid of document folders.
    /// </summary>
    internal class ccDigitalDocContainerDataRow : acDataRow
    {
        public ccDigitalDocContainerDataRow(DataRow oDataRow, int iLineNumber)
            : base(oDataRow, iLineNumber)
        {
        }
    }
}
