/*
 * Returns the financial documents a user last viewed in the session, each with the database name
 * of any linked image.
 */
using System;
using System.Data;

namespace MiraTro.Components.Database.Procedures
{
    internal class DBPSP_GetLastViewedFinancialDocs : IStoredProcedureReplacementReader
    {
        /// <summary>
        /// The image link joins on SessionLastViewedDoc.DocId, which equals FinancialDocId through
        /// the first join. Documents without an image get a null DatabaseName, and DISTINCT removes
        /// repeats caused by duplicate session rows.
        /// </summary>
        private const string LastViewedFinancialDocs = "SELECT DISTINCT " +
            "FinancialDoc.FinancialDocId, " +
            "FinancialDoc.FinancialContainerId, " +
            "FinancialDoc.UserId, " +
            "FinancialDoc.Deleted, " +
            "FinancialDoc.DocDate, " +
            "FinancialDoc.PaymentTypeId, " +
            "FinancialDoc.DateCreated, " +
            "FinancialDoc.DateModified, " +
            "DocImageLink.DatabaseName " +
            "FROM FinancialDoc " +
            "INNER JOIN SessionLastViewedDoc ON FinancialDoc.FinancialDocId = SessionLastViewedDoc.DocId " +
            "LEFT OUTER JOIN DocImageLink ON SessionLastViewedDoc.DocId = DocImageLink.DocId " +
            "WHERE (SessionLastViewedDoc.UserId = @UserId)";

        public IDataReader Execute(Guid? UserId)
        {
            return DatabaseCalls.ExecuteReader(LastViewedFinancialDocs, Parameter.New("@UserId", UserId));
        }

        public IDataReader Execute(ParameterCollection parameters)
        {
            Guid? UserId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            return Execute(UserId);
        }
    }
}
