/*
 * Shows the non-deleted items of a ccList in a list box and lets the user add, edit or delete
 * them, while recording newly created vendors and expense categories for a later vendor-expense
 * category link sync. Setting List fills the box and picks the notes text. Selection changes
 * enable or disable the buttons. Add and Edit go through one modal form whose result is written
 * back into the list before the box is refreshed, and Delete removes each selected item through
 * the list. Initialize starts transaction management on the link manager, and Save or Cancel ends
 * an editing session; both the delete and the add/edit paths set IsDirty, which notifies
 * listeners.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;

using com.elmeren.database.utilities;
using com.elmeren.gui.forms;
using com.elmeren.gui.forms.tips;
using com.elmeren.gui.popupmessages;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.events;

using MiraTro.Components.Logging;

namespace com.elmeren.gui.controls.listmanager
{
    internal partial class ccAddEditDeleteListItemsGeneric : UserControl, inListManagementControl, INotifyDirtyStateChanged
    {

        /// <summary>
        /// Class name passed to ccErrorLogger so logged errors can be traced to this control.
        /// </summary>
        private const string sCLASSNAME = "ccAddEditDeleteListItemsGeneric";

        internal delegate void DirtyBitSetHandler(object sender, DirtyStateChangedEventArgs e);
        /// <summary>
        /// Raised only from the IsDirty setter and only when the flag becomes true; clearing the
        /// flag raises nothing.
        /// </summary>
        public event DirtyStateChangedHandler DirtyStateChanged;

        /// <summary>
        /// The List setter resets this field directly, so refreshing the list clears the flag
        /// without raising DirtyStateChanged.
        /// </summary>
        private bool _isDirty = false;

        /// <summary>
        /// The list being edited; while it is null the list box stays empty and the notes panel is
        /// left as it was.
        /// </summary>
        private ccList oList;

        /// <summary>
        /// Created on first use by ManageListItemForm and reused for every Add and Edit.
        /// </summary>
        private ccManageListItemForm oManageListItemForm;

        /// <summary>
        /// Replaced by a new timer each time the control becomes visible while an MDI form exists.
        /// </summary>
        private ccTimer oTimer;

        /// <summary>
        /// Keyed by item ID with the item's display value, for categories and vendors added in this
        /// session; Save hands both tables to syncWithListManager, and Initialize and Save replace
        /// them with empty tables.
        /// </summary>
        private Hashtable htNewCategories = new Hashtable();
        private Hashtable htNewVendors = new Hashtable();

        public ccAddEditDeleteListItemsGeneric()
        {

            InitializeComponent();

        }//Constructor


        /// <summary>
        /// One shared form instance, so OpenListItemManagementForm overwrites its ObjectType and
        /// OriginalItem before every ShowDialog.
        /// </summary>
        private ccManageListItemForm ManageListItemForm
        {
            get
            {
                if (oManageListItemForm == null)
                {
                    oManageListItemForm = new ccManageListItemForm();
                }

                return oManageListItemForm;
            }
        }//ManageListItemForm


        public bool IsDirty
        {
            get
            {
                return _isDirty;
            }

            // Setting false only stores the value; listeners hear about the change to dirty but
            // never about the return to clean.
            set
            {
                _isDirty = value;

                //Notify listeners of dirty change
                if (_isDirty && DirtyStateChanged != null)
                    DirtyStateChanged(this, new DirtyStateChangedEventArgs(_isDirty));
            }
        }//IsDirty

        public ccList List
        {
            get
            {
                return oList;
            }
            // Rebuilds the box from scratch, so the control uses "List = List" to refresh after
            // changes; deleted items are skipped and the rest appear in SortedItems order.
            set
            {
                lbcListItems.Items.Clear();
                lbcListItems.SelectedIndex = -1;
                _isDirty = false;

                oList = value;

                if (oList != null)
                {
                    ArrayList listItems = oList.SortedItems;

                    //Populate the list from the list manager
                    for (int i = 0; i < listItems.Count; i++)
                    {
                        if (!((ccListItem)listItems[i]).Deleted)
                        {
                            lbcListItems.Items.Add(((ccListItem)listItems[i]).ItemValue);
                        }
                    }

                    // Payment types get a note about the card-name format, and any other list type
                    // hides the panel and gives the list its full height.
                    switch (oList.ObjectType.ToString())
                    {
                        case "PaymentTypeId":
                            string toShow = Application.ProductName + " can recognize a specific credit card by the last 4 digits of the account number. To allow for this, enter a credit card using the format: Card Name (####). Be sure to place the last 4 digits in parentheses - e.g. Visa (1234)";
                            ShowNotes(toShow);
                            break;
                        default:
                            ShowNotes(null);
                            break;
                    }

                }
            }
        }//List


        /// <summary>
        /// Resets the session: clears the dirty flag, empties both new-item tables and starts
        /// transaction management on the link manager, so it belongs before any add, edit or
        /// delete.
        /// </summary>
        public void Initialize()
        {
            this.IsDirty = false;
            this.htNewCategories = new System.Collections.Hashtable();
            this.htNewVendors = new System.Collections.Hashtable();
            ccObjectManager.getVendorExpenseCategoryLinkManager().StartTransactionManagement();
        }//Initialize()


        /// <summary>
        /// Syncs the link manager with the new vendors and categories, saves it, then starts fresh
        /// tables; clearing IsDirty here raises no event.
        /// </summary>
        public void Save()
        {
            ccObjectManager.getVendorExpenseCategoryLinkManager().syncWithListManager(htNewVendors, htNewCategories);
            ccObjectManager.getVendorExpenseCategoryLinkManager().save();
            htNewVendors = new System.Collections.Hashtable();
            htNewCategories = new System.Collections.Hashtable();
            this.IsDirty = false;
        }//Save()


        /// <summary>
        /// Ends transaction management with false and clears the flag; the new-item tables keep
        /// their entries until Initialize or Save replaces them.
        /// </summary>
        public void Cancel()
        {
            ccObjectManager.getVendorExpenseCategoryLinkManager().EndTransactionManagement(false);
            this.IsDirty = false;
        }//Cancel()


        /// <summary>
        /// Null or empty text hides the panel, anything else shows it. With the designer layout
        /// (list top 6, panel top 159, bottom 227) the list height becomes 153 when notes show and
        /// 221 when they are hidden.
        /// </summary>
        private void ShowNotes(string toShow)
        {
            if (toShow == null || toShow == "")
            {
                //Reset the list height
                lbcListItems.Height = pnlNotes.Bottom - lbcListItems.Top;

                //Hide the notes panel
                pnlNotes.Visible = false;
            }
            else
            {
                //Show the notes
                lblNotes.Text = toShow;
                pnlNotes.Visible = true;

                //Size the list control so that notes show below
                lbcListItems.Height = pnlNotes.Top - lbcListItems.Top;
            }
        }//ShowNotes()


        /// <summary>
        /// Enables Edit and Delete from the current selection. Display text is mapped back to an
        /// item through GetIDByValue, so this depends on values being unique in the list.
        /// </summary>
        private void lbcListItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            string sMETHODNAME = "lbcListItemActive_SelectedIndexChanged(object, EventArgs)";

			try
			{
				enumObjectTypes type = this.List.ObjectType;
				bool bPaymentTypeItemSelected = false;
                bool bInboxItemSelected = false;

				// For expense categories, payment types and cabinet names, any selected item whose
				// ID is an integer of 0 or less blocks Delete; for payment types it also blocks
				// Edit.
				if ((type.Equals(enumObjectTypes.ExpenseCategoryId)) || (type.Equals(enumObjectTypes.PaymentTypeId)) || (type.Equals(enumObjectTypes.CabinetNameId)))
				{
					// Not allowed to delete system expense categories, payment types or Inbox cabinet (always -2)
					for (int ii = 0; ii < lbcListItems.SelectedIndices.Count; ii++)
					{
						ccListItem item = this.List.getValueById(oList.GetIDByValue(lbcListItems.Items[lbcListItems.SelectedIndices[ii]].ToString()));

						if ((item.ID.IsInt()) && (item.ID.ToInt() <= 0))
						{
							sbnDelete.Enabled = false;
                            bInboxItemSelected = true;

							if (type.Equals(enumObjectTypes.PaymentTypeId))
							{
								sbnEdit.Enabled = false;
								bPaymentTypeItemSelected = true;
							}
						}

                        // The payment flag is only set together with the other flag, so the loop
                        // stops at the first protected payment type, since nothing later can
                        // re-enable either button.
                        if (bInboxItemSelected == true)
                        {
                            if (bPaymentTypeItemSelected == true)
                            {
                                //No further processing is necessary as neither edit nor delete should be enabled
                                break;
                            }
                        }
                    }
				}


				// if multiple are selected
                if (lbcListItems.SelectedIndices.Count > 1)
				{
					// allow multiple deletes
                    if (bInboxItemSelected == false)
                    {
					    // Example: two payment types selected, one with ID -1, leave both flags
					    // true, so Delete stays off here and Edit is turned off.
					    sbnDelete.Enabled = true;
                    }

					// only allow one edit at a time
					sbnEdit.Enabled = false;
				}

				// if nothing is selected
                else if (lbcListItems.SelectedIndex == -1)
				{
					sbnDelete.Enabled = false;
					sbnEdit.Enabled = false;
				}
				
				// if one thing is selected
                else if (lbcListItems.SelectedIndex != -1)
				{
                    // With exactly one item selected, each button is enabled unless the scan above
                    // marked it protected.
                    if (bInboxItemSelected == false)
                    {
					    sbnDelete.Enabled = true;
                    }

                    if (bPaymentTypeItemSelected == false)
                    {
                        sbnEdit.Enabled = true;
                    }
				}

			}
			catch (Exception oException)
			{
                // The exception is logged and not rethrown, so the buttons keep whatever state was
                // reached before the failure.
                ccErrorLogger.logError(sCLASSNAME, sMETHODNAME, oException, "There was an error updating the active control due to a change in which list item is selected.", false, false);
			}
        }// lbcListItems_SelectedIndexChanged


        /// <summary>
        /// Asks once for the whole selection, then deletes each selected item through the list and
        /// reports how many succeeded.
        /// </summary>
        private void sbnDelete_Click(object sender, System.EventArgs e)
        {
            if (lbcListItems.SelectedIndices.Count == 0)
            {
                return;
            }
            DialogResult messageBoxRetVal = MessageBox.Show(this, "Are you sure you wish to delete the selected items?", "Delete Selected Items?", MessageBoxButtons.YesNo);
            if (messageBoxRetVal.Equals(DialogResult.Yes))
            {
                try
                {
                    ccCursor.WaitCursor();
                    ccInProgressDialog.RunInProgressDialog("Deleting Items");

                    // The count and indices are read from the list box, which is not rebuilt until
                    // after the loop, so SelectedIndices stays valid while items are removed from
                    // the list.
                    int ItemsLeftToDelete = lbcListItems.SelectedIndices.Count;
                    int ItemsDeleted = 0;

                    // Whether to keep showing the failure message; answering No to it silences it
                    // for the remaining items.
                    bool asked = true;

                    for (int ii = 0; ii < ItemsLeftToDelete; ii++)
                    {
                        ccInProgressDialog.SetProgressText("Deleting Item " + (ii + 1) + " of " + ItemsLeftToDelete);

                        //get the selected item
                        int index = lbcListItems.SelectedIndices[ii];
                        ccID oItemId = List.GetIDByValue(lbcListItems.Items[index].ToString());
                        ccListItem oDeleteItem = List.getValueById(oItemId);

                        // A category deleted here is only dropped from the new-category table,
                        // while a vendor that was new in this session also has its link removed at
                        // once.
                        if (oDeleteItem.ObjectType.Equals(enumObjectTypes.ExpenseCategory))
                        {
                            // We're deleting it from the GUI
                            // Check to see if it was removed from new list
                            if (htNewCategories.ContainsKey(oDeleteItem.ID))
                            {
                                htNewCategories.Remove(oDeleteItem.ID);
                            }

                            // The ExpenseCategory is not actually deleted in the DB until the user commits any changes
                            // We can't remove the link just yet...
                        }
                        else if (oDeleteItem.ObjectType.Equals(enumObjectTypes.VendorName))
                        {
                            if (htNewVendors.ContainsKey(oDeleteItem.ID))
                            {
                                htNewVendors.Remove(oDeleteItem.ID);
                                ccObjectManager.getVendorExpenseCategoryLinkManager().deleteVendorExpenseCategoryLink(oDeleteItem.ID);
                            }
                        }

                        int iDBRetVal = 0;
                            // DeleteItem takes the item's position in SortedItems; a returned
                            // value of 0 counts as success and anything else as a refused
                            // deletion.
                            List.DeleteItem(List.SortedItems.IndexOf(oDeleteItem), ref iDBRetVal);

                            if (iDBRetVal == 0)
                            {
                                ItemsDeleted++;
                            }
                            else
                            {
                                if (asked)
                                {
                                    DialogResult result = MessageBox.Show(this, Application.ProductName + " was unable to delete the item '" + oDeleteItem.ItemValue + "' because it is used by your data.  To protect " +
                                        "the integrity of your data " + Application.ProductName + " requires that an item not be referenced (even in the Inbox, Deleted " +
                                        "Items, or other organizers) before it can be deleted." +
                                        "\n\nDo you wish to see this message again for remaining items that will not be deleted?", "Unable To Delete Item", MessageBoxButtons.YesNo);
                                    asked = (result.Equals(DialogResult.Yes));
                                }
                            }
                    }//for


                    //refresh the list
                    List = List;

                    //deselect all
                    lbcListItems.SelectedIndex = -1;

                    //make it dirty
                    IsDirty = true;

                    // By this point the List setter has cleared the dirty flag and IsDirty has
                    // been set to true again, raising DirtyStateChanged. Example for the summary:
                    // 5 selected and 3 deleted gives "3 out of 5 list items were deleted."
                    ccInProgressDialog.HideInProgressDialog();
                    ccCursor.Default();

                    //show result
                    if (ItemsDeleted == ItemsLeftToDelete)
                    {
                        MessageBox.Show(this, "All selected list items were deleted.", "Item Deletion Complete");
                    }//if all were successfully deleted
                    else if (ItemsDeleted == 0 && ItemsLeftToDelete > 0)
                    {
                        MessageBox.Show(this, "No list items were deleted.", "Item Deletion Complete");
                    }//else if none could be deleted
                    else
                    {
                        MessageBox.Show(this, ItemsDeleted + " out of " + ItemsLeftToDelete + " list items were deleted.", "Item Deletion Complete");
                    }//else some could be deleted
                }
                finally
                {
                    // always perform these actions, even if any of these throws
                    ccInProgressDialog.StopInProgressDialog();
                    // Repeats the cleanup so the progress dialog and cursor are reset even when a
                    // deletion throws.
                    ccCursor.Default();
                }
                         
            }//if user selected to delete the item
        }//sbnDelete_Click()


        /// <summary>
        /// Shows the item form for a new item or the selected one. If it is not cancelled,
        /// GenerateItemData returns the edited ccListItem at index 0 and, for vendors, an expense
        /// category ccID at index 1; a value clash with another item is then either restored,
        /// linked or rejected.
        /// </summary>
        private void OpenListItemManagementForm(bool bManageExisting)
        {
            enumObjectTypes oItemType = ccListManager.getItemTypeFromListType(List.ObjectType);
            //1) populate form
            ManageListItemForm.ObjectType = oItemType;

            if (bManageExisting)
            {
                // Uses SelectedItem, which relies on Edit being enabled only when exactly one item
                // is selected.
                ccID oCurrentItemId = List.GetIDByValue(lbcListItems.SelectedItem.ToString());
                ManageListItemForm.OriginalItem = List.getValueById(oCurrentItemId);
            }//if we're going to be managing an existing item
            else
            {
                ManageListItemForm.OriginalItem = null;
            }//else we're going to be declaring a new item


            //2) display the form
            DialogResult oResult = ManageListItemForm.ShowDialog(this.ParentForm);

            // Any result other than Cancel is treated as accepting the form.
            if (!oResult.Equals(DialogResult.Cancel))
            {
                //3) add/update item in the list
                System.Object[] oReturnObjects = ManageListItemForm.ControlInUse.GenerateItemData();
                ccListItem oResultingList = (ccListItem)oReturnObjects[0];

                //check to see if InsertValue is already in the list
                ccID oExistingIDOfAddedItem = List.GetIDByValue(oResultingList.ItemValue);

                // A clash means the new value already belongs to an item with a different ID.
                if (oExistingIDOfAddedItem != null && !oResultingList.ID.Equals(oExistingIDOfAddedItem))
                {
                    //another item already exists based on value of the item being managed.

                    ccListItem oExistingAddedItem = List.getValueById(oExistingIDOfAddedItem);

                    // A deleted clashing item is restored after confirmation when it is a deleted
                    // system vendor or has a positive ID, and restored without asking otherwise;
                    // an exception anywhere in the try block also ends in a restore.
                    if (oExistingAddedItem.Deleted)
                    {
                        try
                        {
                            DialogResult result = DialogResult.OK;

                            // If it's a system Vendor or a recent Vendor
                            if (IsItemDeletedSystemVendor(oExistingAddedItem.ID.ToInt()) || (oExistingAddedItem.ID.ToInt() > 0))
                            {
                                result = MessageBox.Show("This item cannot be updated because an item with the same name was previously deleted. " +
                                    "Click OK to restore this item or Cancel to exit." +
                                    "\n\nNote: For Vendor items, clicking OK will also restore its previous Vendor-Expense Category association.",
                                    "Item Previously Deleted", MessageBoxButtons.OKCancel);
                            }
                            
                            if (result.Equals(DialogResult.OK))
                            {
                                // Restore it
                                List.SetItem(oExistingAddedItem);
                            }
                            else // result is MessageBoxButtons.Cancel
                            {
                                return;
                            }
                        }
                        catch (Exception)
                        {
                            // Restore it
                            List.SetItem(oExistingAddedItem);
                        }
                    }
                    else
                    {
                        // A live clash is allowed only for vendors, where the managed item's ID
                        // gets the returned category association; any other type shows a message
                        // and returns before the list is marked dirty.
                        if (oItemType.Equals(enumObjectTypes.VendorNameId))
                        {
                            // Set new vendor-expense category association
                            ccObjectManager.getVendorExpenseCategoryLinkManager().setNewVendorAssociation(oResultingList.ID, oReturnObjects[1] as ccID);
                        }
                        else
                        {
                            //existing item is not deleted
                            MessageBox.Show("Another item already exists with the same value, please try again with a different value.", "Item Already Exists");
                            return;
                        }
                    }
                }
                else
                {
                    //no other item exists based on value of the item being managed.
                    //add or update the item in the list

                    List.SetItem(oResultingList, false);
                    // Re-reads the item by value so later steps use the ID and value held by the
                    // list after SetItem.
                    oResultingList = List.getValueById(List.GetIDByValue(oResultingList.ItemValue));

                    int id = oResultingList.ID.ToInt();
                    // Items with ID 0 are recorded in the new-item tables. Hashtable.Add throws on
                    // an existing key, so the old entry is removed first.
                    if (id == 0)
                    {
                        // Remove it before adding or we end up with multiples if the name changed more than once
                        if (oItemType.Equals(enumObjectTypes.VendorName))
                        {
                            if (htNewVendors.ContainsKey(oResultingList.ID))
                            {
                                htNewVendors.Remove(oResultingList.ID);
                            }

                            htNewVendors.Add(oResultingList.ID, oResultingList.ItemValue);
                        }
                        else if (oItemType.Equals(enumObjectTypes.ExpenseCategory))
                        {
                            if (htNewCategories.ContainsKey(oResultingList.ID))
                            {
                                htNewCategories.Remove(oResultingList.ID);
                            }

                            htNewCategories.Add(oResultingList.ID, oResultingList.ItemValue);
                        }
                    }

                    // Every accepted vendor add or edit without a clash resets the vendor's
                    // category association to the value returned by the form.
                    if (oItemType.Equals(enumObjectTypes.VendorName))
                    {
                        ccObjectManager.getVendorExpenseCategoryLinkManager().setNewVendorAssociation(oResultingList.ID, oReturnObjects[1] as ccID);
                    }
                }

                //make the list dirty
                IsDirty = true;
                //refresh the list
                List = List;
                //select the item in the list
                for (int ii = 0; ii < lbcListItems.Items.Count; ii++)
                {
                    // Reselects the first entry whose text matches the resulting value.
                    if (lbcListItems.Items[ii].ToString().Equals(oResultingList.ItemValue))
                    {
                        lbcListItems.SelectedIndex = ii;
                        break;
                    }
                }
            }//if the dialog was not cancelled
        }//OpenListItemManagementForm()


        /// <summary>
        /// Determines if the vendor is a system vendor that was deleted by a client.
        /// </summary>
        /// <param name="vendorNameId">ID of the vendor.</param>
        static bool IsItemDeletedSystemVendor(int vendorNameId)
        {
            // Fetches the deleted system vendor IDs on every call and checks membership.
            List<int> vendorIds = ccListManagementUtil.GetDeletedSystemVendorNameIDs();
            return vendorIds.Contains(vendorNameId);
        }


        private void sbnEdit_Click(object sender, System.EventArgs e)
        {
            // Opens the form for the one selected item.
            OpenListItemManagementForm(true);
        }//sbnEdit_Click()

        private void sbnAdd_Click(object sender, System.EventArgs e)
        {
            // Opens the form with no original item, for a new entry.
            OpenListItemManagementForm(false);
        }//sbnAdd_Click()


        /// <summary>
        /// Lays the control out from its size. At 445 by 260 the list becomes 379 by 204, Edit is
        /// centred at (445 - 80) / 2 = 182, and Delete sits at 445 - 26 - 80 = 339, mirroring Add's
        /// left margin. The notes panel's bottom is aligned with the list's bottom edge.
        /// </summary>
        private void this_Resize(object sender, System.EventArgs e)
        {
            lbcListItems.Width = this.Width - 66;
            lbcListItems.Height = this.Height - 56;
            ccDPIUtil.adjustTop(sbnAdd, lbcListItems, 10);
            sbnEdit.Top = sbnAdd.Top;
            sbnDelete.Top = sbnAdd.Top;

            sbnDelete.Left = this.Width - sbnAdd.Left - sbnDelete.Width;
            sbnEdit.Left = (this.Width - sbnEdit.Width) / 2;

            pnlNotes.Width = lbcListItems.Width;
            pnlNotes.Top = lbcListItems.Height + lbcListItems.Top - pnlNotes.Height;
            lblNotes.Width = pnlNotes.Width - 40;
        }//this_Resize()

        /// <summary>
        /// Each time the control is shown while an MDI form exists, a 500 ms timer is started for
        /// the deletion tip.
        /// </summary>
        private void this_VisibleChanged(object sender, System.EventArgs e)
        {
            //get the tip
            if (this.Visible && ccObjectManager.getMDI() != null)
            {
                oTimer = new ccTimer(500, false, new System.Timers.ElapsedEventHandler(oTimer_Elapsed), this);
                oTimer.Start();
            }
        }//this_VisibleChanged()

        private void oTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Checks visibility again because the control may have been hidden before the timer
            // fired.
            if (this.Visible)
            {
                // The tip text is looked up by the form name "MULTIPLE_ITEM_DELETION" and pointed
                // at the Delete button.
                ccBalloonTip oBalloonTip = new ccBalloonTip(ccObjectManager.getFormTipManager().getFormTipByFormName("MULTIPLE_ITEM_DELETION"));
                oBalloonTip.ShowTip(sbnDelete);
            }
        }

        /// <summary>
        /// Aligns Add with the list's left edge and Delete's right edge with the list's right edge;
        /// Resize recomputes these positions later.
        /// </summary>
        private void ccAddEditDeleteListItemsGeneric_Load(object sender, EventArgs e)
        {
            sbnAdd.Left = lbcListItems.Left;
            sbnDelete.Left = lbcListItems.Right - sbnDelete.Width;
        }
    }//ccAddEditDeleteListItemsGeneric
}
