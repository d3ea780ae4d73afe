/*
 * Drives an inspector view over inbox items. It subscribes to the view's buttons, saves items
 * through the item manager, and moves between items with next and previous lookups supplied as
 * delegates keyed by the current item's ID. File and Delete act on the current item, then show the
 * next one or close the view. _saveRequired is cleared after filing or deleting so the close
 * handler does not save that item again; each item change or close sets it back.
 */
using System;
using System.Windows.Forms;
using ElmeRen.Inbox.Data;
using ElmeRen.Inbox.Forms;
using com.elmeren.gui.popupmessages;
using com.elmeren.utilities;

namespace ElmeRen.Inbox.Verification
{
	internal class InspectorPresenter : IInspectorPresenter, IDisposable
	{
		private delegate void ExecuteMethod();

		public delegate IInboxItem GetItemInBinDelegate(Guid currentId);

		private readonly IInboxItemManager _itemManager;
		private readonly IInspectorView _view;
		private bool _saveRequired = true;

		private GetItemInBinDelegate _nextItemDelegate;
		private GetItemInBinDelegate _previousItemDelegate;

		public InspectorPresenter(IInboxItemManager itemManager, IInspectorView view)
		{
			_view = view;
			_itemManager = itemManager;

			_view.InspectorClosed += _view_InspectorClosed;
			_view.FileClicked += _view_FileClicked;
			_view.DeleteClicked += _view_DeleteClicked;
			_view.PreviousClicked += _view_PreviousClicked;
			_view.NextClicked += _view_NextClicked;
		}

        public event InboxForm.ItemDeletedDelegate ItemDeleted = delegate { };

	    /// <summary>
	    /// Empty ID when no folder is selected in the view.
	    /// </summary>
	    private ccID DestinationFolderId { get { return _view.SelectedFolder != null ? new ccID(_view.SelectedFolder.ID.ToString()) : ccID.Empty; } }

		public GetItemInBinDelegate NextItemDelegate
		{
		    get
			{
			    return _nextItemDelegate;
			}
		    set
			{
			    _nextItemDelegate = value;
			}
		}

		public GetItemInBinDelegate PreviousItemDelegate
		{
		    get
			{
			    return _previousItemDelegate;
			}
		    set
			{
			    _previousItemDelegate = value;
			}
		}

		public void DisplayInspector(IInboxItem item, Form parentForm)
		{
			SetCurrentItem(item);
			_view.DisplayInspector(parentForm);
		}

		void _view_DeleteClicked()
		{
			ExecuteAndMoveNextOrClose(Delete);
		}

		void _view_FileClicked()
		{
			ExecuteAndMoveNextOrClose(File);
		}

		void _view_NextClicked()
		{
			MoveToItem(GetNextItem());
		}

		void _view_PreviousClicked()
		{
			MoveToItem(GetPreviousItem());
		}

		/// <summary>
		/// A null target (no neighbor) leaves the view unchanged and saves nothing; otherwise the
		/// current item is saved before switching.
		/// </summary>
		private void MoveToItem(IInboxItem item)
		{
			if (item != null)
			{
				_itemManager.SaveInboxItem(_view.CurrentItem);
				SetCurrentItem(item);
			}
		}

		private void SetCurrentItem(IInboxItem item)
		{
			_view.CurrentItem = item;
			RefreshPreviousNextButtonsEnabledState();
			_saveRequired = true;
		}

		public void RefreshPreviousNextButtonsEnabledState()
		{
			// Each lookup reads the view's current item, so CurrentItem must be set first, as
			// SetCurrentItem does.
			_view.PreviousButtonEnabled = GetPreviousItem() != null;
			_view.NextButtonEnabled = GetNextItem() != null;
		}

		void _view_InspectorClosed(IInboxItem item)
		{
			if (_saveRequired)
				_itemManager.SaveInboxItem(item);
			_saveRequired = true;
		}

		private void ExecuteAndMoveNextOrClose(ExecuteMethod executeMethod)
		{
			// Looked up before the action runs, while the view still holds the item being filed or
			// deleted. With no next item the view closes, and because the action cleared
			// _saveRequired, the close handler skips saving.
			IInboxItem nextItem = GetNextItem();

			if (executeMethod != null)
				executeMethod();

			if (nextItem != null)
				SetCurrentItem(nextItem);
			else
				_view.Close();
		}

		private IInboxItem GetNextItem()
		{
			IInboxItem item = null;
			// Without a delegate there is no next item, so Next stays disabled and File or Delete
			// close the view.
			if (NextItemDelegate != null)
				item = NextItemDelegate(_view.CurrentItem.ID);
			return item;
		}

		private IInboxItem GetPreviousItem()
		{
			IInboxItem item = null;
			if (PreviousItemDelegate != null)
				item = PreviousItemDelegate(_view.CurrentItem.ID);
			return item;
		}

		private void File()
		{
			_itemManager.SaveInboxItem(_view.CurrentItem);
			_saveRequired = false;
			try
			{
				// The progress dialog is stopped in finally, so it closes even if filing throws.
				ccInProgressDialog.RunInProgressDialog("Filing Item");
				_itemManager.FileInboxItem(_view.CurrentItem.ID, DestinationFolderId);
			}
			finally
			{
				ccInProgressDialog.StopInProgressDialog();
			}
		}

		private void Delete()
		{
			_itemManager.DeleteInboxItem(_view.CurrentItem);
			_saveRequired = false;

			// ItemDeleted starts with an empty handler, so it can be raised without a null check.
			ItemDeleted(_view.CurrentItem);
		}

		public void Dispose()
		{
			_view.Dispose();
		}
	}
}
