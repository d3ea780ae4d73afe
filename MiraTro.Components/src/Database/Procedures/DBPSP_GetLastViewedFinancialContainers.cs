/*
 * Returns the financial containers holding financial documents a user last viewed in the session,
 * using the same two-overload shape as the other last-viewed readers.
 */
using System;
using System.Data;

namespace MiraTro.Components.Database.Procedures
{
    internal class DBPSP_GetLastViewedFinancialContainers : IStoredProcedureReplacementReader
    {
        /// <summary>
        /// The inner joins mean only viewed documents with a matching FinancialDoc and
        /// FinancialContainer row produce output. DISTINCT reduces the one row per viewed document
        /// to one row per container, so two viewed documents in the same container return it once.
        /// </summary>
        private const string LastViewedFinancialContainers = "SELECT DISTINCT " +
            "FinancialContainer.FinancialContainerId, " +
            "FinancialContainer.UserId, " +
            "FinancialContainer.UserProfileId, " +
            "FinancialContainer.Deleted, " +
            "FinancialContainer.ProjectNameId, " +
            "FinancialContainer.ClientNameId, " +
            "FinancialContainer.LocationNameId, " +
            "FinancialContainer.PurposeNameId, " +
            "FinancialContainer.StartPeriod, " +
            "FinancialContainer.EndPeriod, " +
            "FinancialContainer.DateSubmitted, " +
            "FinancialContainer.ERName, " +
            "FinancialContainer.LastTimeViewed, " +
            "FinancialContainer.DateCreated, " +
            "FinancialContainer.DateModified, " +
            "FinancialContainer.ColumnComments, " +
            "FinancialContainer.CabinetNameId, " +
            "FinancialContainer.DrawerNameId " +
            "FROM         FinancialDoc " +
            "INNER JOIN SessionLastViewedDoc ON FinancialDoc.FinancialDocId = SessionLastViewedDoc.DocId " +
            "INNER JOIN FinancialContainer ON FinancialDoc.FinancialContainerId = FinancialContainer.FinancialContainerId " +
            "WHERE     (SessionLastViewedDoc.UserId = @UserId)";

        /// <summary>
        /// No image link is joined here, so container rows carry no database name.
        /// </summary>
        public IDataReader Execute(Guid? UserId)
        {
            return DatabaseCalls.ExecuteReader(LastViewedFinancialContainers, Parameter.New("@UserId", UserId));
        }

        public IDataReader Execute(ParameterCollection parameters)
        {
            Guid? UserId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            return Execute(UserId);
        }
    }
}
