using System.Data;

namespace com.elmeren.datamodel
{
    /// <summary>
    /// A row of the grid of a contact's action items.
    /// </summary>
    internal class ccActionItemDataRow : acDataRow
    {
        public ccActionItemDataRow(DataRow oDataRow, int iLineNumber)
            : base(oDataRow, iLineNumber)
        {
        }
    }
}
