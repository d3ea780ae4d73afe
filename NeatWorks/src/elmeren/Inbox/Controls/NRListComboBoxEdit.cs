/*
 * Combo box listing the items of one list type from the list manager, skipping deleted and
 * disabled items. Items load at construction and reload each time the control is entered.
 * EditValueChanging marks the value as changed and Enter clears the mark. On validation, a changed
 * selection is written back to the list, but that handler is not attached for SentToId and
 * ReceivedFromId.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using com.elmeren.database.utilities;
using com.elmeren.gui.popupmessages;
using com.elmeren.state;
using com.elmeren.utilities;
using MiraTro.Components.Logging;

namespace ElmeRen.Inbox.Controls
{
	internal class NRListComboBoxEdit : ComboBoxEdit
	{
		private enumObjectTypes _eListObjectType;

		private bool _valueChanged;

		public NRListComboBoxEdit(enumObjectTypes eListObjectType)
		{
			_valueChanged = false;
			Enter += new System.EventHandler(EnterComponent);
			switch (eListObjectType)
			{
				case enumObjectTypes.SentToId:
				case enumObjectTypes.ReceivedFromId:
					break;
				default:
					Validating += new System.ComponentModel.CancelEventHandler(ValidateComponent);
					break;
			}
			EditValueChanging += new ChangingEventHandler(EditValueChangingComponent);
			Properties.Items.Clear();
			SetObjectType(eListObjectType);
		}

		public void SetObjectType(enumObjectTypes eListObjectType)
		{
			_eListObjectType = eListObjectType;
			ccList oList = ccObjectManager.getListManager().getList(_eListObjectType);
			if (oList != null)
				FillComboBox(oList);
		}

		public bool ValueChanged { get { return _valueChanged; } }

		private void FillComboBox(ccList oList)
		{
			// Disabled items are matched by the integer form of their ID.
			var disabledItems = ccListManager.GetDisabledListItemIDs();
			foreach (ccListItem item in oList.SortedItems)
				if (!item.Deleted && !disabledItems.Contains(item.ID.ToInt()))
					Properties.Items.Add(ccSanitize.filterInputString(item));
		}

		public void EnterComponent(Object sender, System.EventArgs e)
		{
			_valueChanged = false;
			var comboBox = (ComboBoxEdit)sender;
			// Layout is suspended while the items are rebuilt and resumed in finally, so it comes
			// back even if loading throws.
			comboBox.Parent.SuspendLayout();
			try
			{
				comboBox.Properties.Items.Clear();
				ccList oList = ccObjectManager.getListManager().getList(_eListObjectType);
				if (oList != null)
					FillComboBox(oList);
				comboBox.Reset();
			}
			finally
			{
				comboBox.Parent.ResumeLayout(true);
			}
		}

		void ValidateComponent(Object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Skips the write-back when nothing was edited since entering, so just tabbing through
			// leaves the list alone.
			if (!_valueChanged)
				return;

			var comboBox = (ComboBoxEdit)sender;
			ccList oList = ccObjectManager.getListManager().getList(_eListObjectType);
			if (oList != null)
			{
				oList.SetItem(comboBox.SelectedItem);
				if (oList.InTransactionMode && comboBox.SelectedItem is ccListItem)
					oList.LastItemSelected = (ccListItem)comboBox.SelectedItem;
				// A non-blank selection is replaced by the list's LastItemSelected, which is added
				// to the items first if the reload left it out.
				if (!comboBox.SelectedItem.ToString().Equals(""))
				{
					if (!comboBox.Properties.Items.Contains(oList.LastItemSelected))
						comboBox.Properties.Items.Add(oList.LastItemSelected);
					comboBox.SelectedItem = oList.LastItemSelected;
				}
			}
		}

		private void EditValueChangingComponent(object sender, ChangingEventArgs e)
		{
			_valueChanged = true;
		}
	}
}
