/*
 * Fetches every line item belonging to financial documents a user last viewed in the session. The
 * Guid overload runs the fixed query, and the collection overload extracts @UserId first.
 */
using System;
using System.Data;

namespace MiraTro.Components.Database.Procedures
{
    internal class DBPSP_GetLastViewedFinancialDocLineItems : IStoredProcedureReplacementReader
    {
        /// <summary>
        /// There is no DISTINCT, so a line item appears once for each SessionLastViewedDoc row that
        /// points at its document for this user. If a document is listed twice, each of its line
        /// items comes back twice. Documents without line items drop out through the inner join.
        /// Deleted line items are not filtered out; the Deleted flag is returned as a column.
        /// </summary>
        private const string LastViewedFinancialDocLineItems = "SELECT " +
            "FinancialDocLineItem.LineItemId, " +
            "FinancialDocLineItem.FinancialDocId, " +
            "FinancialDocLineItem.Deleted, " +
            "FinancialDocLineItem.TotalAmount, " +
            "FinancialDocLineItem.VendorNameId, " +
            "FinancialDocLineItem.ExpenseCategoryId, " +
            "FinancialDocLineItem.ClientNameId, " +
            "FinancialDocLineItem.ProjectNameId, " +
            "FinancialDocLineItem.TaxScheduleId, " +
            "FinancialDocLineItem.TransactionId, " +
            "FinancialDocLineItem.Personal, " +
            "FinancialDocLineItem.Reimbursable, " +
            "FinancialDocLineItem.Billable, " +
            "FinancialDocLineItem.PaidByCo, " +
            "FinancialDocLineItem.Taxable, " +
            "FinancialDocLineItem.DateCreated, " +
            "FinancialDocLineItem.DateModified, " +
            "FinancialDocLineItem.ColumnComments, " +
            "FinancialDocLineItem.SplitId, " +
            "FinancialDocLineItem.VisibleSplitId, " +
            "FinancialDocLineItem.SalesTax, " +
            "FinancialDocLineItem.GST, " +
            "FinancialDocLineItem.PST " +
            "FROM         FinancialDoc " +
            "INNER JOIN SessionLastViewedDoc ON FinancialDoc.FinancialDocId = SessionLastViewedDoc.DocId " +
            "INNER JOIN FinancialDocLineItem ON FinancialDoc.FinancialDocId = FinancialDocLineItem.FinancialDocId " +
            "WHERE     (SessionLastViewedDoc.UserId = @UserId)";

        public IDataReader Execute(Guid? UserId)
        {
            return DatabaseCalls.ExecuteReader(LastViewedFinancialDocLineItems, Parameter.New("@UserId", UserId));
        }

        public IDataReader Execute(ParameterCollection parameters)
        {
            Guid? UserId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            return Execute(UserId);
        }
    }
}
