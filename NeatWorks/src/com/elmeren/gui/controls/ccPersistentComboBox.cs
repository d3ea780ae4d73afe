/*
 * Keeps a DevExpress combo box in step with a shared list held by the list manager: items are
 * loaded from that list, skipping deleted ones, and the user's choice is written back when the
 * editor validates. Entering the box reloads the items and clears a change flag. EditValueChanging
 * sets the flag, or refuses a blank value for cabinet names. Validating then pushes the selection
 * into the list only if the flag was set. The parameterless constructor hooks these events on the
 * repository item itself, while the other hooks them on the given ComboBoxEdit and fills it at
 * once.
 */
using System;
using System.Collections;
using System.ComponentModel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using com.elmeren.database.utilities;
using com.elmeren.state;
using com.elmeren.utilities;
using MiraTro.Components.Logging;

namespace com.elmeren.gui.controls
{
	/// <summary>
	/// Summary description for ccPersistentComboBox.
	/// </summary>
	internal class ccPersistentComboBox : RepositoryItemComboBox
	{
		private const String sCLASS_NAME = "ccPersistentComboBox";

		/// <summary>
		/// Key for every list lookup; the parameterless constructor leaves it at the enum's default
		/// until SetListObjectType is called.
		/// </summary>
		private enumObjectTypes eListObjectType;
		/// <summary>
		/// Set only by the two-argument constructor; UpdateListWithSelectedItem checks whether it
		/// is null to choose which write-back path to take.
		/// </summary>
		private readonly DevExpress.XtraEditors.ComboBoxEdit oComboBox = null;
		/// <summary>
		/// True only after an accepted edit since the last focus entry, so just tabbing through the
		/// box leaves the list untouched on validation.
		/// </summary>
		private bool bValueChanged;

		public ccPersistentComboBox()
		{
			bValueChanged = false;
			// EventHandlers
			Enter += EnterComponent;
			Validating += ValidateComponent;
			EditValueChanging += this_EditValueChanging;
		}

		public ccPersistentComboBox(DevExpress.XtraEditors.ComboBoxEdit oComboBox, enumObjectTypes eListObjectType)
		{
			bValueChanged = false;

			// Store parameters
			this.oComboBox = oComboBox;
			this.eListObjectType = eListObjectType;

			// Get the List
			ccList oList = ccObjectManager.getListManager().getList(this.eListObjectType);

			// EventHandlers
			oComboBox.Enter += EnterComponent;
			this.oComboBox.Validating += ValidateComponent;
			this.oComboBox.EditValueChanging += this_EditValueChanging;

			//load the list
			this.oComboBox.Properties.Items.Clear();
			if (oList != null)
			{
				// Load the sorted Items
				ArrayList al = oList.SortedItems;
				int iCount = al.Count;

				for (int i = 0; i < iCount; i++)
				{
					ccListItem oListItem = ccSanitize.filterInputString(al[i] as ccListItem);

					// Deleted items stay in the list but are never offered for selection.
					if (!oListItem.Deleted)
						this.oComboBox.Properties.Items.Add(oListItem);
				}
			}
		}

		/**
		* set the list object type of this control.
		*/
		public void SetListObjectType(enumObjectTypes eListObjectType)
		{
			this.eListObjectType = eListObjectType;
		}

		private void UpdateListWithSelectedItem(object sender)
		{
			if (!bValueChanged)
			{
				return;
			}
			// Every handler casts the sender this way, so they must only be attached to
			// ComboBoxEdit controls.
			DevExpress.XtraEditors.ComboBoxEdit comboBox = (DevExpress.XtraEditors.ComboBoxEdit) sender;
			ccList ppList = ccObjectManager.getListManager().getList(this.eListObjectType);

			if (oComboBox != null)
			{
					if (ppList != null && comboBox.SelectedItem != null)
					{
						ppList.SetItem(comboBox.SelectedItem);

						if (ppList.InTransactionMode)
							ppList.LastItemSelected = (ccListItem) comboBox.SelectedItem;

						// An item that already shows is not selected again, so a value that did not
						// change raises no EditValueChanged.
						if (!comboBox.SelectedItem.ToString().Equals("") && !Equals(ppList.LastItemSelected, comboBox.SelectedItem))
							comboBox.SelectedItem = ppList.LastItemSelected;
					}
			}
			else if (comboBox.SelectedItem is ccListItem &&
				ppList != null)
			{
				// Without a bound combo box, only the last selected item is recorded, and only
				// when the selection is a list item.
				ppList.LastItemSelected = (ccListItem) comboBox.SelectedItem;
			}
		}

		public void EnterComponent(object sender, EventArgs e)
		{
			const string methodName = "EnterComponent(object, EventArgs)";

			try
			{
				bValueChanged = false;

				// get the object from the sender param
				DevExpress.XtraEditors.ComboBoxEdit comboBox = (DevExpress.XtraEditors.ComboBoxEdit) sender;

				// suspend the parents layout
				comboBox.Parent.SuspendLayout();

				// Layout is resumed in finally so a failure while reloading still lets the parent
				// lay out again; the outer catch logs the error without rethrowing it.
				try
				{
					comboBox.Properties.Items.Clear();
					ccList ppList = ccObjectManager.getListManager().getList(eListObjectType);

					if (ppList != null)
					{
						// load the sorted Items in to the control
						ArrayList al = ppList.SortedItems;
						int iCount = al.Count;

						for (int i = 0; i < iCount; i++)
						{
							ccListItem ppListItem = ccSanitize.filterInputString(al[i] as ccListItem);

							if (!ppListItem.Deleted)
								comboBox.Properties.Items.Add(ppListItem);
						}
					}

					comboBox.Reset();
				}
				finally
				{
					// resume the parents layout
					comboBox.Parent.ResumeLayout(true);
				}
			}
			catch (Exception ex)
			{
				ccErrorLogger.logError(sCLASS_NAME,
									   methodName,
									   ex,
									   "There was an error setting up " + "the combo box on enter.",
									   false,
									   false);
			}
		}

		private void ValidateComponent(object sender, CancelEventArgs e)
		{
			const string methodName = "LeaveComponent(object, EventArgs)";

			try
			{
				this.UpdateListWithSelectedItem(sender);
			}
			catch (Exception ex)
			{
				ccErrorLogger.logError(sCLASS_NAME,
									   methodName,
									   ex,
									   "There was an error saving the state of the list " + "on the combo box leave event.",
									   false,
									   false);
			}
		}

		private void this_EditValueChanging(object sender, ChangingEventArgs e)
		{
			// Only cabinet name lists require a value; null, empty and whitespace-only text all
			// count as missing, e.g. "  " trims to "".
			bool bCabinetNameValueRequired = eListObjectType.Equals(enumObjectTypes.CabinetNameId) && (e.NewValue == null || e.NewValue.ToString().Trim().Equals(""));

			if (bCabinetNameValueRequired)
			{
				// Cancelling and restoring the old value keeps the previous entry, and clearing
				// the flag stops the next validation from writing anything back.
				bValueChanged = false;
				e.Cancel = true;
				e.NewValue = e.OldValue;
				System.Windows.Forms.MessageBox.Show("A value is required for this field.",
													 "Missing Value",
													 System.Windows.Forms.MessageBoxButtons.OK);
			}
			else
			{
				bValueChanged = true;
			}
		}
	}
}
