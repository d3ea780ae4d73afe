/*
 * Loads document folders as a typed list of ccDigitalDocContainer objects.
 */
using System.Collections.Generic;
using com.elmeren.containers;

namespace com.elmeren.database.factories
{
    internal interface IDocumentFolderFactory
    {
        List<ccDigitalDocContainer> LoadDocumentFolders();
    }
}
