using com.elmeren.database.utilities;

namespace com.elmeren.utilities
{
    /// <summary>
    /// Identifies descriptors that we have easy access too
    /// These field ids are found in the descriptors table.
    /// </summary>
    public enum ElRecDescriptorFields
    {
        /// <summary>
        /// These values are the field ids held in the descriptors table, so they must match those
        /// rows.
        /// </summary>
        DateModified = 0,
        DocDate = 1,
        PaymentTypeId = 2,
        FinancialDocId = 3
    }
}
