/*
 * Builds an inspector presenter whose view depends on the workflow document type given at
 * construction. Expense receipts and delivery documents share DocumentInspectorForm, which gets
 * the folder factory, optional default folder, item type name and object type. Business cards get
 * BusinessCardInspectorForm with none of these, and any other type throws
 * InvalidOperationException. Each call creates a new view and presenter over the same inbox item
 * manager.
 */
using ElmeRen.Inbox.Data;
using PeltaBex.SynoNix.SDK.Interop;
using com.elmeren.containers;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;

namespace ElmeRen.Inbox.Verification
{
	internal class InspectorFactory : IInspectorFactory
	{
		private readonly WorkflowDocumentType _docType;
		private readonly IFolderFactory _folderFactory;
		private readonly string _itemTypeName;
		private readonly enumObjectTypes _objectType;
		private readonly InboxItemManager _inboxItemManager;

		public InspectorFactory(WorkflowDocumentType docType, IFolderFactory folderFactory, string itemTypeName, 
			enumObjectTypes objectType, InboxItemManager inboxItemManager)
		{
			_docType = docType;
			_folderFactory = folderFactory;
			_itemTypeName = itemTypeName;
			_objectType = objectType;
			_inboxItemManager = inboxItemManager;
		}

		public IInspectorPresenter GetNewInspectorPresenter()
		{
			// Same as the overload below, with no default folder.
			return GetNewInspectorPresenter(null);
		}

		public IInspectorPresenter GetNewInspectorPresenter(FolderInfo defaultFolder)
		{
			IInspectorView view;
			switch (_docType)
			{
				case WorkflowDocumentType.wfExpenseReceipt:
				case WorkflowDocumentType.wfDeliveryDocument:
					view = new DocumentInspectorForm(_docType, _folderFactory, defaultFolder, _itemTypeName, _objectType);
					break;
				case WorkflowDocumentType.wfBusinessCard:
					view = new BusinessCardInspectorForm();
					break;
				default:
					throw new System.InvalidOperationException("Unknown document type");
			}
			return new InspectorPresenter(_inboxItemManager, view);
		}
	}
}
