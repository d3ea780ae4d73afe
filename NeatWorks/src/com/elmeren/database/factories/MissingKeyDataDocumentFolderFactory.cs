/*
 * Looks up the document folders that lack key data and hands their loading to
 * QueriedDocumentFolderFactory. For DigitalDoc the query finds non-deleted documents with no date
 * or an empty title. For DigitalDocContainer it finds non-deleted folders with no end period. Any
 * other type throws.
 */
using System;
using System.Collections.Generic;
using com.elmeren.containers;
using com.elmeren.utilities;

namespace com.elmeren.database.factories
{
    class MissingKeyDataDocumentFolderFactory : IDocumentFolderFactory
    {
        private readonly enumObjectTypes _objectType;

        public MissingKeyDataDocumentFolderFactory(enumObjectTypes objectType)
        {
            _objectType = objectType;
        }

        public List<ccDigitalDocContainer> LoadDocumentFolders()
        {
            string query;

            if (_objectType == enumObjectTypes.DigitalDoc)
            {
                // Downstream only column 0 is read, as a document id. The text from " WHERE "
                // onward is reused to find the folders that hold those documents.
                query = "SELECT DISTINCT DigitalDocId, DateModified " +
                               "FROM DigitalDoc " +
                               "WHERE (DigitalDoc.Deleted = 0) AND (DigitalDoc.DocDate IS NULL Or DigitalDoc.DocTitle = '')";
            }
            else if (_objectType == enumObjectTypes.DigitalDocContainer)
            {
                // setupDigitalDocContainers casts column 21 to bool as the deleted flag, so that
                // column must stay Deleted. Column 0 must stay the folder id. DateModified is
                // selected twice, at 20 and 22.
                query = "SELECT DISTINCT DigitalDocContainer.DigitalDocContainerID, DigitalDocContainer.UserID, DigitalDocContainer.CabinetNameId, DigitalDocContainer.DrawerNameId, DigitalDocContainer.ContainerName, " +
                             "DigitalDocContainer.StartPeriod, DigitalDocContainer.EndPeriod, DigitalDocContainer.ClientNameId, DigitalDocContainer.ProjectNameId, DigitalDocContainer.LocationNameId, DigitalDocContainer.PurposeNameId, " +
                             "DigitalDocContainer.UserBool1, DigitalDocContainer.UserBool2, DigitalDocContainer.DigDocConUserLookup1Id, DigitalDocContainer.DigDocConUserLookup2Id, DigitalDocContainer.UserText1, DigitalDocContainer.UserText2, " +
                             "DigitalDocContainer.DateSent, DigitalDocContainer.HasComments, DigitalDocContainer.DateCreated, DigitalDocContainer.DateModified, DigitalDocContainer.Deleted, DigitalDocContainer.DateModified " +
                             "FROM DigitalDocContainer " +
                             "WHERE (DigitalDocContainer.Deleted = 0) AND DigitalDocContainer.EndPeriod IS NULL";
            }
            else
                throw new Exception("Unsupported document type " + _objectType);

            // The query text must match the object type passed along, since the loader picks its
            // path from the type.
            return new QueriedDocumentFolderFactory(query, _objectType).LoadDocumentFolders();
        }
    }
}
