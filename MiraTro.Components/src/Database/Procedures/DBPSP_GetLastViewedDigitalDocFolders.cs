/*
 * Returns the digital document containers that hold documents a user last viewed in the session.
 * The query starts from documents and joins the session last-viewed rows to keep only that user's
 * documents. It then joins up to each document's container and selects only container columns. The
 * collection overload pulls @UserId and calls the Guid overload.
 */
using System;
using System.Data;

namespace MiraTro.Components.Database.Procedures
{
    internal class DBPSP_GetLastViewedDigitalDocFolders : IStoredProcedureReplacementReader
    {
        /// <summary>
        /// Several viewed documents can share a container, so DISTINCT reduces the result to one
        /// row per container. No DocImageLink column is selected, so extra rows produced by that
        /// left join are identical and DISTINCT removes them too.
        /// </summary>
        private const string query = "SELECT DISTINCT " +
            "DigitalDocContainer.DigitalDocContainerID, " +
            "DigitalDocContainer.UserId, " +
            "DigitalDocContainer.CabinetNameId, " +
            "DigitalDocContainer.DrawerNameId, " +
            "DigitalDocContainer.ContainerName, " +
            "DigitalDocContainer.StartPeriod, " +
            "DigitalDocContainer.EndPeriod, " +
            "DigitalDocContainer.ClientNameId, " +
            "DigitalDocContainer.ProjectNameId, " +
            "DigitalDocContainer.LocationNameId, " +
            "DigitalDocContainer.PurposeNameId, " +
            "DigitalDocContainer.UserBool1, " +
            "DigitalDocContainer.UserBool2, " +
            "DigitalDocContainer.DigDocConUserLookup1Id, " +
            "DigitalDocContainer.DigDocConUserLookup2Id, " +
            "DigitalDocContainer.UserText1, " +
            "DigitalDocContainer.UserText2, " +
            "DigitalDocContainer.DateSent, " +
            "DigitalDocContainer.HasComments, " +
            "DigitalDocContainer.DateCreated, " +
            "DigitalDocContainer.DateModified, " +
            "DigitalDocContainer.Deleted " +
            "FROM  DigitalDoc " +
            "INNER JOIN SessionLastViewedDoc slvd ON DigitalDoc.DigitalDocID = slvd.DocId " +
            "INNER JOIN DigitalDocContainer ON DigitalDoc.DigitalDocContainerID = DigitalDocContainer.DigitalDocContainerID " +
            "LEFT OUTER JOIN DocImageLink ON DigitalDoc.DigitalDocID = DocImageLink.DocId " +
            "WHERE slvd.UserId = @UserId";

        public IDataReader Execute(ParameterCollection parameters)
        {
            return Execute(DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]));
        }

        public IDataReader Execute(Guid? UserId)
        {
            return DatabaseCalls.ExecuteReader(query, Parameter.New("@UserId", UserId));
        }
    }
}
