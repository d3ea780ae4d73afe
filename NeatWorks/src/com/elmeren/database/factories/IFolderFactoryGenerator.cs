/*
 * Returns the IFolderFactory to use for a given WorkflowDocumentType.
 */
using com.elmeren.utilities.interfaces;
using PeltaBex.SynoNix.SDK.Interop;

namespace com.elmeren.database.factories
{
    internal interface IFolderFactoryGenerator
    {
        IFolderFactory GetFolderFactory(WorkflowDocumentType documentType);
    }
}
