using System.Data;

namespace com.elmeren.datamodel
{
    /// <summary>
    /// A row of the grid of receipt folders (expense reports).
    /// </summary>
    internal class ccExpenseReportDataRow : acDataRow
    {
        public ccExpenseReportDataRow(DataRow oDataRow, int iLineNumber)
            : base(oDataRow, iLineNumber)
        {
        }
    }
}
