/*
 * Lists the digital documents a user last viewed in the session, together with each document's
 * image database name. The collection overload reads @UserId and forwards it to the Guid overload,
 * which runs one fixed parameterized query and returns the reader.
 */
using System;
using System.Data;

namespace MiraTro.Components.Database.Procedures
{
    internal class DBPSP_GetLastViewedDigitalDocs : IStoredProcedureReplacementReader
    {
        /// <summary>
        /// The left outer join keeps documents that have no DocImageLink row, and gives them a null
        /// DatabaseName. A document linked to images in different databases appears once per name,
        /// because DISTINCT only removes fully identical rows.
        /// </summary>
        private const string query = "SELECT DISTINCT " +
            "DigitalDoc.DigitalDocID, " +
            "DigitalDoc.DigitalDocContainerID, " +
            "DigitalDoc.UserId, " +
            "DigitalDoc.DocTitle, " +
            "DigitalDoc.ExpenseCategoryId, " +
            "DigitalDoc.DigitalDocTypeId, " +
            "DigitalDoc.ActionTypeId, " +
            "DigitalDoc.ClientNameId, " +
            "DigitalDoc.ProjectNameId, " +
            "DigitalDoc.DigitalDocTopicId, " +
            "DigitalDoc.AuthorId, " +
            "DigitalDoc.ReceivedFromID, " +
            "DigitalDoc.SentToID, " +
            "DigitalDoc.Personal, " +
            "DigitalDoc.Billable, " +
            "DigitalDoc.UserDate1, " +
            "DigitalDoc.UserBool1, " +
            "DigitalDoc.UserBool2, " +
            "DigitalDoc.DigDocUserLookup1Id, " +
            "DigitalDoc.DigDocUserLookup2Id, " +
            "DigitalDoc.UserText1, " +
            "DigitalDoc.UserText2, " +
            "DigitalDoc.DateSent, " +
            "DigitalDoc.DocDate, " +
            "DigitalDoc.TaxScheduleId, " +
            "DigitalDoc.HasComments, " +
            "DigitalDoc.DateCreated, " +
            "DigitalDoc.DateModified, " +
            "DigitalDoc.Deleted, " +
            "DocImageLink.DatabaseName " +
            "FROM DigitalDoc " +
            "INNER JOIN SessionLastViewedDoc slvd ON DigitalDoc.DigitalDocID = slvd.DocId " +
            "LEFT OUTER JOIN DocImageLink ON DigitalDoc.DigitalDocID = DocImageLink.DocId " +
            "WHERE slvd.UserId = @UserId";

        public IDataReader Execute(Guid? UserId)
        {
            return DatabaseCalls.ExecuteReader(query, Parameter.New("@UserId", UserId));
        }

        public IDataReader Execute(ParameterCollection parameters)
        {
            // The collection entry point accepts the same @UserId key as the sibling last-viewed
            // procedures.
            Guid? UserId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            return Execute(UserId);
        }
    }
}
