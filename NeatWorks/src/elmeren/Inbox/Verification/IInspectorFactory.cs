/*
 * Creates inspector presenters through two overloads, one of which takes a default FolderInfo.
 */
using MiraTro.QuickScanBroker;
using com.elmeren.containers;


namespace ElmeRen.Inbox.Verification
{
    internal interface IInspectorFactory
    {
        IInspectorPresenter GetNewInspectorPresenter();

        IInspectorPresenter GetNewInspectorPresenter(FolderInfo defaultFolder);
    }
}
