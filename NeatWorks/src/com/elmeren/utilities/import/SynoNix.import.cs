/*
 * Declares import contracts that check whether a document already exists in the database or in a
 * manager screen's grid, and merge an existing container's documents into a new container.
 */
using com.elmeren.documents;
using com.elmeren.utilities.interfaces;

namespace com.elmeren.utilities.import
{
    interface IDocumentExistsChecker
    {
        bool DocumentExistsInDatabase(acDocument document, ref acDocument existingDocument);
        bool DocumentExistsInGrid(acDocument document, IManagerScreen managerScreen);
    }

    interface IDocumentMerge
    {
        void MoveExistingDocumentsIntoNewContainer(acDocument existingContainer, acDocument newContainer);
        bool ContainerContentsShouldBeMerged(acDocument existingDoc);
    }
}
