using System;
using System.Runtime.Serialization;
using com.elmeren.utilities;

namespace com.elmeren.containers
{
    /// <summary>
    /// A receipt folder (expense report). Everything it does is acFinancialContainer's; this type
    /// names the folder the screens, the inbox and the recycle bin open and test for.
    /// </summary>
    [Serializable]
    internal class ccExpenseReport : acFinancialContainer
    {
        /// <summary>
        /// A new, empty folder for the current user.
        /// </summary>
        public ccExpenseReport() : base(enumObjectTypes.ExpenseReport)
        {
        }

        public ccExpenseReport(enumObjectTypes eObjectType) : base(eObjectType)
        {
        }

        /// <summary>
        /// Opens the stored folder with its receipts.
        /// </summary>
        public ccExpenseReport(ccID oId, enumObjectTypes eObjectType) : base(oId, eObjectType)
        {
        }

        public ccExpenseReport(ccID oId, enumObjectTypes eObjectType, bool bLoadDocuments)
            : base(oId, eObjectType, bLoadDocuments)
        {
        }

        protected ccExpenseReport(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
