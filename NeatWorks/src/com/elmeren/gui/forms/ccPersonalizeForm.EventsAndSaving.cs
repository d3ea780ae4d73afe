/*
 * Loads the default user profile into the preferences form, tracks edits, validates them, and
 * writes them back together with user rules, lists, fields, export mappings, backups and folder
 * options. Edit handlers write most values straight into the profile, using a cache of profile
 * properties keyed by name, so a text box or combo must share its Name with the profile property
 * it edits. Each handler does nothing while bUserPreferencesLoading is true and sets the dirty
 * flag otherwise. Save checks the export mappings first, then runs AcceptChanges for validation
 * and user rules, then saves the other tabs. Tab changes are checked as they happen, and some tabs
 * are set up only when they are first opened.
 */
using System;
using System.Collections;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevComponents.DotNetBar;

using com.elmeren.utilities;
using com.elmeren.utilities.events;
using com.elmeren.gui.controls;
using com.elmeren.state;

namespace com.elmeren.gui.forms
{
    internal partial class ccPersonalizeForm : MiraTro.Components.Forms.BaseNeatForm
	{
        /// <summary>
        /// Initialize User Profile
        /// </summary>
        private void InitUserProfile()
        {
            // The form edits this shared profile object directly; the handlers below change it in
            // place, and AcceptChanges saves it through the user manager.
            oUserProfile = com.elmeren.state.ccObjectManager.getUserManager().GetDefaultUserProfile();

            FirstName.Text = oUserProfile.FirstName;
            LastName.Text = oUserProfile.LastName;
            Street.Text = oUserProfile.Street;
            City.Text = oUserProfile.City;
            // A StateId of 0 means no state is stored, so the combo is cleared with index -1
            // rather than looked up in the list.
            if (oUserProfile.StateId != 0) 
                StateId.SelectedItem = oStateList.GetItemById(oUserProfile.StateId);
            else
                StateId.SelectedIndex = -1;
            
            PostalCode.Text = oUserProfile.PostalCode;
            POBox.Text = oUserProfile.POBox;
            
            if (oUserProfile.CountryId != 0) 
                CountryId.SelectedItem = oCountryList.GetItemById(oUserProfile.CountryId);
            else
                CountryId.SelectedIndex = -1;

            SSN.Text = oUserProfile.SSN;
            CompanyName.Text = oUserProfile.CompanyName;
            Title.Text = oUserProfile.Title;
            
            // The location combo is set by its display text, not by its selected item.
            // LocationNameId_EditValueChanged and AcceptChanges later map that text back to an ID
            // through the same list.
            if (oUserProfile.LocationNameId != 0) 
				LocationNameId.Text = oLocationNameIdList.GetItemById(oUserProfile.LocationNameId).ItemValue;
			else
                LocationNameId.SelectedIndex = -1;

			Web.Text = oUserProfile.Web;
            EmployeeId.Text = oUserProfile.EmployeeId;
            GroupId.Text = oUserProfile.GroupId;
            Phone1.Text = oUserProfile.Phone1;
            CellPhone.Text = oUserProfile.CellPhone;
            FAX.Text = oUserProfile.FAX;
            Email.Text = oUserProfile.Email;

            // get the available property names on ccUserProfile
            if (htUserProfilesProperties.Count == 0)
            {
                // The PropertyInfo cache is built only once, while it is still empty.
                // UserProfileString_EditValueChanged, UserProfileInt_EditValueChanged and
                // AcceptChanges look entries up by control Name.
                Type oType;
                oType = oUserProfile.GetType();
                System.Reflection.PropertyInfo[] oFoundProperaties = oType.GetProperties();
                foreach (System.Reflection.PropertyInfo oProperty in oFoundProperaties)
                {
                    htUserProfilesProperties.Add(oProperty.Name, oProperty);
                }
            }
			
			// Each grid descriptor that has a matching check box, keyed by FieldName, sets the
			// box's checked state and caption. Its Tag holds the descriptor's column order, which
			// UserProfileDescriptor_CheckedChanged later shifts as columns are shown or hidden.
			foreach (ccGridDescriptor oDescriptor in oUserProfile.GridDescriptorManager)
			{
                DevExpress.XtraEditors.CheckEdit oCheckEdit = (DevExpress.XtraEditors.CheckEdit) htCheckBoxGridDescriptors[oDescriptor.FieldName];
                if (oCheckEdit != null)
                {
                    oCheckEdit.Checked = oDescriptor.IsVisible;
                    oCheckEdit.Tag = oDescriptor.ColumnOrder;
                    oCheckEdit.Text = oDescriptor.DisplayName;
                }
            }
        }


		#region Form Helper
        /// <summary>
        /// Method that fills a comboBox with ccListItems
        /// </summary>
        /// <param name="aListValues">Values to insert.</param>
        /// <param name="oComboBoxEdit">Combo to be filled.</param>
        public void fillComboBox(ArrayList aListValues, ComboBoxEdit oComboBoxEdit)
        {
            // The existing items are cleared first, so calling this again replaces the combo's
            // contents instead of adding to them.
            oComboBoxEdit.Properties.Items.Clear();

            // foreach casts each element to ccListItem, so the ArrayList must hold only ccListItem
            // objects.
            foreach (ccListItem oItem in aListValues)
            {
                    oComboBoxEdit.Properties.Items.Add(oItem);
            }
        }

        #endregion

        /// <summary>
        /// Owned components are released only on an explicit dispose (disposing true). The base
        /// class is disposed in both cases.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			
            // Call base class disposal.
            base.Dispose(disposing);
		}

        /// <summary>
        /// Maps a tab enum value to its tab page. Changing SelectedTab can raise
        /// UserPreferencesTab_SelectedTabChanging, which may cancel the switch.
        /// </summary>
        public void setTabFocus(enumPersonalizeTabs eTab)
        {
            switch (eTab)
            {
                // The default label shares this case, so any value not listed below opens the
                // personal details tab.
                case enumPersonalizeTabs.UserProfiles:
                default:
                    {
                        this.UserPreferenceTab.SelectedTab = personalDetails;
                        break;
                    }

                case enumPersonalizeTabs.UserRules:
                    {
                        this.UserPreferenceTab.SelectedTab = userRules;
                        break;
                    }

                case enumPersonalizeTabs.UserLists:
                    {
                        this.UserPreferenceTab.SelectedTab = tabUserLists;
                        break;
                    }

                case enumPersonalizeTabs.UserFields:
                    {
                        this.UserPreferenceTab.SelectedTab = tabUserFields;
                        break;
                    }

                case enumPersonalizeTabs.UserExportMappings:
                    {
                        this.UserPreferenceTab.SelectedTab = tabUserExportMappings;
                        break;
                    }

                case enumPersonalizeTabs.ScheduleDatabaseBackups:
                    {
                        this.UserPreferenceTab.SelectedTab = tabBackup;
                        break;
                    }

                case enumPersonalizeTabs.FolderSelection:
                    {
                        this.UserPreferenceTab.SelectedTab = tabFolderSelection;
                        break;
                    }
            }
        }

        #region user profile event handlers, this fixes the dirty flag not being set for switching between combo items.

        /// <summary>
        /// Keeps the column-order Tags of the descriptor check boxes consistent when one column is
        /// shown or hidden, then updates the profile's descriptor to match. Checked boxes hold
        /// consecutive orders, and unchecked ones hold "-1".
        /// </summary>
        private void UserProfileDescriptor_CheckedChanged(object sender, EventArgs e)
		{
            try
            {
                if (bUserPreferencesLoading == false)
                {
                    DevExpress.XtraEditors.CheckEdit oCheckEditSender = (DevExpress.XtraEditors.CheckEdit)sender;

                    // The first three characters of the check box Name are dropped to get the
                    // descriptor field name. For example, a box named "chkAmount" would look up
                    // "Amount".
                    ccGridDescriptor oDescriptor = oUserProfile.GridDescriptorManager.GetDescriptor(oCheckEditSender.Name.Substring(3, oCheckEditSender.Name.Length - 3));
                    oDescriptor.IsVisible = oCheckEditSender.Checked;

                    // htCheckBoxGridDescriptors is walked by position with Get(i) and GetKey(i),
                    // so its order decides which boxes count as before or after the sender.
                    int iHTVisible = htCheckBoxGridDescriptors.Count;
                    bool Found = false;
                    int iAddNumberCheckedBelowThis = 0;

                    // A hidden column gets order "-1" before the loop, so the Tag checks below
                    // skip it.
                    if (!oCheckEditSender.Checked)
                    {
                        oCheckEditSender.Tag = "-1";
                    }

                    // Worked example: A is checked with Tag 0, the sender B is newly checked, and
                    // C is checked with Tag 1. At A the count becomes 1. At B, Found is set and B
                    // gets Tag 1. At C, C is after B, so its Tag goes from 1 to 2.
                    for (int i = 0; i < iHTVisible; i++)
                    {
                        DevExpress.XtraEditors.CheckEdit oEdit = (DevExpress.XtraEditors.CheckEdit)htCheckBoxGridDescriptors.Get(i);

                        // The count includes only checked boxes other than the sender. It is read
                        // when the sender's entry is reached, so it equals the number of checked
                        // boxes before the sender.
                        if (oCheckEditSender.Checked && oEdit.Checked && oCheckEditSender.Name.Equals(oEdit.Name) == false)
                        {
                            iAddNumberCheckedBelowThis++;
                        }

                        // Found is set only after this test in the same pass, so the sender never
                        // shifts itself. Only visible boxes after it move up by one, or down by
                        // one when the sender is hidden.
                        if (Found && oEdit.Checked && !oEdit.Tag.ToString().Equals("-1"))
                        {
                            if (oCheckEditSender.Checked)
                            {
                                oEdit.Tag = int.Parse(oEdit.Tag.ToString()) + 1;
                            }
                            else
                            {
                                oEdit.Tag = int.Parse(oEdit.Tag.ToString()) - 1;
                            }
                        }
                        // The entry whose key matches the sender's field name marks the switch
                        // point. A checked sender takes the number of visible columns before it as
                        // its own order.
                        if (htCheckBoxGridDescriptors.GetKey(i).ToString().Equals(oDescriptor.FieldName))
                        {
                            Found = true;
                            if (oCheckEditSender.Checked)
                            {
                                oCheckEditSender.Tag = iAddNumberCheckedBelowThis;
                            }
                        }
                    }

                    // The descriptor manager is given the new order, or -1 for a hidden column.
                    // short.Parse works on the Tag's text, which is either the int set above or
                    // the ColumnOrder loaded in InitUserProfile.
                    if (oCheckEditSender.Checked)
                    {
                        oUserProfile.GridDescriptorManager.ResetColumnOrder(oDescriptor.FieldName, short.Parse(oCheckEditSender.Tag.ToString()));
                    }
                    else
                    {
                        oUserProfile.GridDescriptorManager.ResetColumnOrder(oDescriptor.FieldName, -1);
                    }

                    // Setting the dirty flag makes AcceptChanges do its work on the next Save;
                    // without it, Save skips validation and user rule updates.
                    IsDirty = true;
                }
            }
            catch (Exception oEx)
            {
                MiraTro.Components.Logging.ccErrorLogger.logError("ccFormUserProfile", "UserProfileDescriptor_CheckedChanged", oEx);
            }
		}

        /// <summary>
        /// Handles every text box whose Name matches a string property of the profile. It writes
        /// the new text through reflection.
        /// </summary>
        private void UserProfileString_EditValueChanged(object sender, System.EventArgs e)
		{
            try
            {
                if (bUserPreferencesLoading == false)
                {
                    System.Reflection.PropertyInfo oInfo = (System.Reflection.PropertyInfo)htUserProfilesProperties[((DevExpress.XtraEditors.TextEdit)sender).Name];
                    // The stored value is compared as text, so an event that leaves the text
                    // unchanged neither writes the profile nor marks the form dirty.
                    if (oInfo.GetValue(oUserProfile, null).ToString().Equals(((DevExpress.XtraEditors.TextEdit)sender).Text) == false)
                    {
                        oInfo.SetValue(oUserProfile, ((DevExpress.XtraEditors.TextEdit)sender).Text, null);
                        IsDirty = true;
                    }
                }
            }
            catch (Exception oEx)
            {
                MiraTro.Components.Logging.ccErrorLogger.logError("ccFormUserProfile", "UserProfileString_EditValueChanged", oEx);
            }
		}

		/// <summary>
		/// Handles combos bound to integer ID properties of the profile. The selected ccListItem's
		/// ID is converted with ToInt and written to the property that has the combo's Name.
		/// </summary>
		private void UserProfileInt_EditValueChanged(object sender, System.EventArgs e)
		{
            try
            {
                if (bUserPreferencesLoading == false)
                {
                    System.Reflection.PropertyInfo oInfo = (System.Reflection.PropertyInfo)htUserProfilesProperties[((DevExpress.XtraEditors.ComboBoxEdit)sender).Name];
                    // The ID is taken from SelectedItem rather than the text, so the combo must
                    // contain ccListItem objects, as fillComboBox puts in.
                    oInfo.SetValue(oUserProfile, ((ccListItem)((DevExpress.XtraEditors.ComboBoxEdit)sender).SelectedItem).ID.ToInt(), null);
                    IsDirty = true;
                }
            }
            catch (Exception oEx)
            {
                MiraTro.Components.Logging.ccErrorLogger.logError("ccFormUserProfile", "UserProfileInt_EditValueChanged", oEx);
            }
        }

		/// <summary>
		/// Only marks the form dirty. The location ID itself is written to the profile in
		/// AcceptChanges, which maps the text back to an ID.
		/// </summary>
		public void LocationNameId_EditValueChanged(object sender, EventArgs e)
		{
            try
            {
                if (bUserPreferencesLoading == false)
                {
                    ccID oID = oLocationNameIdList.GetIDByValue(LocationNameId.Text);
                    // Text that matches no list entry (null ID), or that maps to an ID other than
                    // the stored one, counts as a change. Text that maps back to the stored ID
                    // does not.
                    if ( (oID == null) || (oID.ToInt() != oUserProfile.LocationNameId) )
                        IsDirty = true;
                }
            }
            catch (Exception oEx)
            {
                MiraTro.Components.Logging.ccErrorLogger.logError("ccFormUserProfile", "LocationNameId_EditValueChanged", oEx);
            }
		}

        /// <summary>
        /// Only sets the dirty flag. AcceptChanges reads the payment type from the combo text when
        /// saving.
        /// </summary>
        public void DefaultPaymentType_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (bUserPreferencesLoading == false)
                {
                    IsDirty = true;
                }
            }
            catch (Exception oEx)
            {
                MiraTro.Components.Logging.ccErrorLogger.logError("ccFormUserProfile", "UserRoleId_EditValueChanged", oEx);
            }
        }

        #endregion

        #region event handlers
        /// <summary>
        /// OK closes the form only after a successful Save. On failure the form stays open so the
        /// user can correct the warned field.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
		{
            if (Save() == false)
            {
                return;
            }

            // Reuses the cancel path, which only closes the form.
            btnCancel_Click();
		}

		/// <summary>
		/// Takes no event arguments and is called directly. It closes the form without saving
		/// anything.
		/// </summary>
		private void btnCancel_Click()
		{
            this.Close();
		}

		/// <summary>
		/// Apply saves but leaves the form open. The result is ignored because failures are already
		/// shown or logged inside Save.
		/// </summary>
		private void btnApply_Click(object sender, System.EventArgs e)
		{
            Save();
		}

        /// <summary>
        /// Returns true only when every save step finishes. Any failure leaves earlier steps
        /// committed, and the rest are skipped.
        /// </summary>
        private bool Save()
        {
            string sMethodName = "Save()";

            try
            {
                // The wait cursor is always restored in the finally block, including on the early
                // return and on exceptions.
                ccCursor.WaitCursor();

                // Pending export column mapping edits are checked first. If they are rejected,
                // nothing on any tab is saved and the method falls through to return false.
                if (oExportMappingControl.processColumnMappingChanges())
                {
                    // AcceptChanges runs before anything else is saved, so a failed validation
                    // leaves lists, fields, backups and folder options untouched.
                    if (AcceptChanges() == false)
                    {
                        return false;
                    }

                    // The user lists are saved before the manager screens below refresh their
                    // list-based dropdowns, so those screens pick up the saved lists.
                    oManageUserLists.Save();

                    //Update Dropdown listboxes for selected managers
                    if (com.elmeren.state.ccObjectManager.HasManagerScreenBeenOpened(enumObjectTypes.TaxManagerScreen))
                    {
                        ((ccTaxManagerScreen)ccObjectManager.GetManagerScreen(enumObjectTypes.TaxManagerScreen)).RefreshUserLists();
                    }
                    // Each manager screen is refreshed only if it has been opened. Unopened
                    // screens are skipped by the HasManagerScreenBeenOpened checks.
                    if (com.elmeren.state.ccObjectManager.HasManagerScreenBeenOpened(enumObjectTypes.ExpenseReportManagerScreen))
                    {
                        ((ccExpenseReportManagerScreen)ccObjectManager.GetManagerScreen(enumObjectTypes.ExpenseReportManagerScreen)).RefreshUserLists();
                    }
                    if (com.elmeren.state.ccObjectManager.HasManagerScreenBeenOpened(enumObjectTypes.DigitalDocManagerScreen))
                    {
                        ((ccDigitalDocManagerScreen)ccObjectManager.GetManagerScreen(enumObjectTypes.DigitalDocManagerScreen)).RefreshUserLists();
                    }

                    ((ElmeRen.Inbox.Forms.InboxForm)ccObjectManager.GetManagerScreen(enumObjectTypes.Inbox)).RefreshInboxItemBinsFieldData();


                    // The export mappings are written only after their changes passed
                    // processColumnMappingChanges above.
                    oExportMappingControl.save();

                    // The custom field manager and backup settings are saved after the profile and
                    // user rules.
                    oFieldManager.Save();
                    backupControl.Save();

                    // Folder selection values were validated in AcceptChanges through IsValid
                    // before this save.
                    SaveFolderSelectionOptions();

                    // The flag is cleared only after every step has succeeded, so a failure keeps
                    // the form marked dirty.
                    IsDirty = false;

                    return true;
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged rather than shown, and the method then returns false.
                MiraTro.Components.Logging.ccErrorLogger.logError(sCLASSNAME, sMethodName, e);
            }
            finally
            {
                ccCursor.ForceDefault();
            }

            
            // Reached after a logged exception, or when the export mapping check fails.
            return false;
        }

        /// <summary>
        /// Copies the receipt and document folder field choices into the user session, then
        /// persists the session.
        /// </summary>
        private void SaveFolderSelectionOptions()
        {
            com.elmeren.state.ccObjectManager.getUserSession().ReceiptFolderFields = folderSelectionCustomizationTab1.ReceiptFolderValues;
            com.elmeren.state.ccObjectManager.getUserSession().DocumentFolderFields = folderSelectionCustomizationTab1.DocumentFolderValues;
            com.elmeren.state.ccObjectManager.getUserSession().save();
        }

        /// <summary>
        /// Validates the personal details and writes the profile and user rules. Returns false on a
        /// validation failure or an exception. When the form is not dirty it does nothing and
        /// returns true.
        /// </summary>
        private bool AcceptChanges()
		{
            bool bAccepted = true;
			
			try
			{
                // Everything below depends on the dirty flag, so a form whose handlers never fired
                // saves no profile or rule changes.
                if (this.IsDirty == true)
                {

                    // Names made only of spaces count as missing because of the Trim. Each failed
                    // check shows a warning, moves focus to the field and stops the save.
                    if (FirstName.Text.Trim().Length == 0)
                    {
                        System.Windows.Forms.MessageBox.Show(this, "The user profile is missing First Name. Please enter First Name to continue.", "First Name Required", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        FirstName.Focus();
                        return false;
                    }

                    if (LastName.Text.Trim().Length == 0)
                    {
                        System.Windows.Forms.MessageBox.Show(this, "The user profile is missing Last Name. Please enter Last Name to continue.", "Last Name Required", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        LastName.Focus();
                        return false;
                    }

                    // The limit is checked as above 9.99, so 9.99 passes and 10.00 fails, matching
                    // the warning's "under 10 dollars".
                    if (RatePerMile.Value > 9.99M)
                    {
                        System.Windows.Forms.MessageBox.Show(this, "Please limit Rate Per Mile to under 10 dollars per mile.", "Rate Per Mile", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        RatePerMile.Focus();
                        return false;
                    }

                    // Validation of the folder selection tab is delegated to that control, and its
                    // own message is shown.
                    if (!folderSelectionCustomizationTab1.IsValid())
                    {
                        System.Windows.Forms.MessageBox.Show(this, folderSelectionCustomizationTab1.ValidationFailedMessage, "Folder Selection", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        return false;
                    }


                    // The profile reconciliation and user manager save are skipped for the
                    // BusinessCard module. The user rule updates after this block apply to every
                    // module.
                    if (ProductConfiguration.DefaultModule != ProductModule.BusinessCard)
                    {
                        // update lists in non mobile / SAAS / NeatWorks 4 modes
                        if ((oCountryList.GetIDByValue(CountryId.Text) == null) && (oUserProfile.CountryId != 0))
                        {
                            // When the combo text is not in the cached country list and the
                            // profile has a stored country, the list is reloaded from the list
                            // manager and the combo is refilled and reselected from the stored
                            // CountryId.
                            oCountryList = ccObjectManager.getListManager().getList(enumObjectTypes.CountryId);
                            fillComboBox(oCountryList.SortedItems, CountryId);
                            CountryId.SelectedItem = oCountryList.GetItemById(oUserProfile.CountryId);
                            CountryId.Text = oCountryList.GetValue(oUserProfile.CountryId);
                        }

                        // state and country form issue and setting the correct value as per unique id
                        if ((oStateList.GetIDByValue(StateId.Text) == null) && (oUserProfile.StateId != 0))
                        {
                            // Same recovery for the state combo, keyed by the profile's StateId.
                            oStateList = ccObjectManager.getListManager().getList(enumObjectTypes.StateId);
                            fillComboBox(oStateList.SortedItems, StateId);
                            StateId.SelectedItem = oStateList.GetItemById(oUserProfile.StateId);
                            StateId.Text = oStateList.GetValue(oUserProfile.StateId);
                        }

                        // location id issue and setting the correct value as per unique id
                        if (oLocationNameIdList.GetIDByValue(LocationNameId.Text) == null)
                        {
                            // Text that matches no location entry is replaced with the value for
                            // the stored LocationNameId, so an unknown entry falls back to the
                            // saved location.
                            LocationNameId.Text = oLocationNameIdList.GetValue(oUserProfile.LocationNameId);
                        }

                        // When the text maps to a different location ID than the profile holds,
                        // the new ID is written through the cached PropertyInfo for the
                        // LocationNameId property.
                        if ((oLocationNameIdList.GetIDByValue(LocationNameId.Text) != null) && (oLocationNameIdList.GetIDByValue(LocationNameId.Text).ToInt() != oUserProfile.LocationNameId))
                        {
                            // This is to fix an odd bug, when the Location Name list in the User Preferences list manager changes, the Prodtection item gets thrown off.
                            // This ensures that they are always synced up properly.
                            System.Reflection.PropertyInfo oInfo = (System.Reflection.PropertyInfo)htUserProfilesProperties[LocationNameId.Name];
                            // GetIDByValue is called again here. The non-null check in the
                            // condition above guards this call.
                            oInfo.SetValue(oUserProfile, oLocationNameIdList.GetIDByValue(LocationNameId.Text).ToInt(), null);
                        }




                        // The country, state and location reconciliation runs again after the
                        // location ID has been written. The same conditions apply.
                        if ((oCountryList.GetIDByValue(CountryId.Text) == null) && (oUserProfile.CountryId != 0))
                        {
                            oCountryList = ccObjectManager.getListManager().getList(enumObjectTypes.CountryId);
                            fillComboBox(oCountryList.SortedItems, CountryId);
                            CountryId.SelectedItem = oCountryList.GetItemById(oUserProfile.CountryId);
                            CountryId.Text = oCountryList.GetValue(oUserProfile.CountryId);
                        }

                        // state and country form issue and setting the correct value as per unique id
                        if ((oStateList.GetIDByValue(StateId.Text) == null) && (oUserProfile.StateId != 0))
                        {
                            oStateList = ccObjectManager.getListManager().getList(enumObjectTypes.StateId);
                            fillComboBox(oStateList.SortedItems, StateId);
                            StateId.SelectedItem = oStateList.GetItemById(oUserProfile.StateId);
                            StateId.Text = oStateList.GetValue(oUserProfile.StateId);
                        }

                        // location id issue and setting the correct value as per unique id
                        if (oLocationNameIdList.GetIDByValue(LocationNameId.Text) == null)
                        {
                            LocationNameId.Text = oLocationNameIdList.GetValue(oUserProfile.LocationNameId);
                        }

                        // Expense reports are refreshed so they show any name changed in this
                        // profile.
                        com.elmeren.state.ccObjectManager.ExpenseReportManagerScreen.refreshUserNamesInExpenseReports();

                        // The user ID list is updated by removing and re-adding this user's entry,
                        // so its display value becomes the profile's current FullName.
                        ccList oViewingLogList = com.elmeren.state.ccObjectManager.getListManager().getList(enumObjectTypes.UserId);
                        oViewingLogList.RemoveItem(oUserProfile.UserID);
                        oViewingLogList.AddItem(new ccListItem(oUserProfile.UserID, oUserProfile.FullName));

                        // The profile changes are persisted here, before the user rules are
                        // written.
                        com.elmeren.state.ccObjectManager.getUserManager().Save();
                    }

                    // save user rule updates
                    com.elmeren.state.ccObjectManager.getUserRules().DefaultPaymentTypeID = oPaymentTypeList.GetIDByValue(DefaultPaymentType.Text);
                    // If the combo text matches no payment type, the rule falls back to the list's
                    // LastItemSelected, and the combo text is updated to match.
                    if (com.elmeren.state.ccObjectManager.getUserRules().DefaultPaymentTypeID == null)
                    {
                        // This fallback reads LastItemSelected from the payment type list without
                        // checking it for null.
                        com.elmeren.state.ccObjectManager.getUserRules().DefaultPaymentTypeID = oPaymentTypeList.LastItemSelected.ID;
                        DefaultPaymentType.Text = oPaymentTypeList.LastItemSelected.ItemValue;
                    }
                    // Each check box maps one-to-one onto a user rule flag. The labels of these
                    // boxes are set from grid descriptors in the tab change handler.
                    com.elmeren.state.ccObjectManager.getUserRules().AutoPopLastValue = chkAutoPopulateLastValue.Checked;
                    com.elmeren.state.ccObjectManager.getUserRules().AutoPopChecks = chkAutoPopChecks.Checked;
                    com.elmeren.state.ccObjectManager.getUserRules().Billable = chkBillable.Checked;
                    com.elmeren.state.ccObjectManager.getUserRules().PaidByCo = chkPaidByCo.Checked;
                    com.elmeren.state.ccObjectManager.getUserRules().Personal = chkPersonal.Checked;
                    com.elmeren.state.ccObjectManager.getUserRules().Reimbursable = chkReimbursable.Checked;
                    com.elmeren.state.ccObjectManager.getUserRules().Taxable = chkTaxable.Checked;
                    com.elmeren.state.ccObjectManager.getUserRules().UnusedFolderCheck1 = chkUnusedFolderCheck1.Checked;
                    com.elmeren.state.ccObjectManager.getUserRules().UnusedFolderCheck2 = chkUnusedFolderCheck2.Checked;

                    com.elmeren.state.ccObjectManager.getUserRules().UnusedDocumentCheck1 = chkUnusedDocumentCheck1.Checked;
                    com.elmeren.state.ccObjectManager.getUserRules().UnusedDocumentCheck2 = chkUnusedDocumentCheck2.Checked;

                    com.elmeren.state.ccObjectManager.getUserRules().Personal_DM = chkPersonal_DM.Checked;
                    com.elmeren.state.ccObjectManager.getUserRules().Billable_DM = chkBillable_DM.Checked;
                    com.elmeren.state.ccObjectManager.getUserRules().EnableTipRules = chkEnableTipRules.Checked;
                    // The tip percentage editor value is narrowed to a byte for the rule, so it
                    // must fit in 0 to 255.
                    com.elmeren.state.ccObjectManager.getUserRules().DefaultTipPercentage = (byte)DefaultTipPercentage.Value;
                    com.elmeren.state.ccObjectManager.getUserRules().DefaultTipRounding = chkDefaultTipRounding.Checked;

                    // RatePerMile was already checked against the 9.99 limit at the top of this
                    // method.
                    com.elmeren.state.ccObjectManager.getUserRules().RatePerMile = RatePerMile.Value;

                    // All rule fields are assigned first and then written with a single save.
                    com.elmeren.state.ccObjectManager.getUserRules().save();

                    // The form tips are reset only when bResetDontShowThisTipAgainMessages is set,
                    // and only as part of an accepted save.
                    if (bResetDontShowThisTipAgainMessages)
                    {
                        com.elmeren.state.ccObjectManager.getFormTipManager().resetFormTips();
                    }

                    // Visible expense report user names are refreshed after the rules are saved,
                    // except in the BusinessCard module.
                    if (ProductConfiguration.DefaultModule != ProductModule.BusinessCard)
                    {
                        ccObjectManager.ExpenseReportManagerScreen.refreshVisibleExpenseReportUserNames();
                    }
                }
            }
			catch (Exception e)
			{
                // Any exception turns the result into false, so Save stops before saving the other
                // tabs.
                MiraTro.Components.Logging.ccErrorLogger.logError(sCLASSNAME, "AcceptChanges", e);
                bAccepted = false;
			}

            return bAccepted;
		}

        /// <summary>
        /// Rebuilds the persistent combo wrappers and reloads the cached location and payment type
        /// lists. It runs after the user lists are saved, so these combos use the new list
        /// contents.
        /// </summary>
        private void fillPersistentComboBoxes()
        {
            // The wrapper list is cleared first, so repeated calls do not stack duplicate
            // wrappers.
            oComboBoxList.Clear();

            // The cached lists are replaced here, so AcceptChanges and
            // LocationNameId_EditValueChanged match text against the reloaded entries.
            oLocationNameIdList = ccObjectManager.getListManager().getList(enumObjectTypes.LocationNameId);
            oPaymentTypeList = ccObjectManager.getListManager().getList(enumObjectTypes.PaymentTypeId);

            // Each combo is paired with the list type it draws from.
            ccPersistentComboBox oNewBox = new ccPersistentComboBox(LocationNameId, enumObjectTypes.LocationNameId);
            oComboBoxList.Add(oNewBox);

            oNewBox = new ccPersistentComboBox(DefaultPaymentType, enumObjectTypes.PaymentTypeId);
            oComboBoxList.Add(oNewBox);
        }
        
		/// <summary>
		/// Sets the backing field _isDirty directly rather than the IsDirty property, and enables
		/// Apply. Nothing happens while the preferences are loading.
		/// </summary>
		private void ActivateApplyButton(object sender, System.EventArgs e)
		{
			if (bUserPreferencesLoading == false)
			{
                // The white foreground marks Apply as enabled, and DeactivateApplyButton restores
                // the disabled colour.
                _isDirty = true;
                btnApply.Enabled = true;
				btnApply.ForeColor = System.Drawing.Color.White;
			}
		}

		/// <summary>
		/// Clears the dirty field and disables Apply. It is called after a tab-change list save
		/// when the form had no other pending edits.
		/// </summary>
		private void DeactivateApplyButton()
		{
            _isDirty = false;
			btnApply.Enabled = false;
			btnApply.ForeColor = System.Drawing.Color.LightSteelBlue;
		}

        /// <summary>
        /// The warning is shown even during loading because this check comes before the loading
        /// guard. Saving is still blocked by the same limit in AcceptChanges.
        /// </summary>
        private void RatePerMile_EditValueChanged(object sender, EventArgs e)
        {
            if (RatePerMile.Value > 9.99M)
            {
                System.Windows.Forms.MessageBox.Show(this, "Please limit Rate Per Mile to under 10 dollars per mile.", "Rate Per Mile", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }

            // A rate change enables Apply and also sets the IsDirty property, so AcceptChanges
            // will write the rules.
            if (bUserPreferencesLoading == false)
            {
                ActivateApplyButton(this, null);
                IsDirty = true;
            }
        }


        /// <summary>
        /// Unlike the other handlers, this one does not check the loading flag. Any dirty-state
        /// event from a child control enables Apply.
        /// </summary>
        private void DirtyStateChanged(object sender, DirtyStateChangedEventArgs e)
        {
            ActivateApplyButton(this, null);
            _isDirty = true;
        }

		/// <summary>
		/// Runs before a tab switch. It can cancel the switch, save or discard the tab being left,
		/// and set up the tab being entered.
		/// </summary>
		private void UserPreferencesTab_SelectedTabChanging(object sender, TabStripTabChangingEventArgs e)
		{
			// sMethodName is changed through this method so a logged exception records which phase
			// was running.
			string sMethodName = "UserPreferencesTab_SelectedTabChanged()";

			try 
			{
                // Unsaved list edits must be resolved before leaving the lists tab. The same check
                // does not run when leaving other tabs.
                if (e.OldTab.Equals(tabUserLists) && oManageUserLists.IsDirty)
                {
                    System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show("Changes made to lists must be saved before continuing, do you wish to save your changes?  Clicking 'No' will undo any changes made to user lists.", "Save List Changes Now?", System.Windows.Forms.MessageBoxButtons.YesNoCancel);
                    // Cancel keeps the user on the lists tab with the edits intact.
                    if (result.Equals(System.Windows.Forms.DialogResult.Cancel))
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (result.Equals(System.Windows.Forms.DialogResult.Yes))
                    {
                        // Yes saves the lists immediately, outside the form's Save path.
                        oManageUserLists.Save();

                        // If nothing else on the form was changed, Apply is disabled again,
                        // because the list save already persisted the only pending edits.
                        if (_isDirty == false)
                        {
                            DeactivateApplyButton();
                        }

                        // The location and payment combos are rebuilt so they reflect the lists
                        // just saved.
                        fillPersistentComboBoxes();
                    }
                    else
                    {
                        // No discards the list edits and reloads the tab, so unsaved list changes
                        // are lost.
                        oManageUserLists.Cancel(false);
                        // force a refresh of the tab
                        oManageUserLists.Initialize();
                    }

                }
                else if (e.OldTab.Equals(tabUserFields))
                {
                    #region handle view in column option for custom fields
                    // An invalid custom field name blocks leaving the fields tab.
                    if (oFieldManager.ValidateCustomFieldName() == false)
                    {
                        e.Cancel = true;
                        return;
                    }
                    #endregion

                    // The log context changes here so a failure during the restart path below is
                    // identified in the log.
                    sMethodName = "UserPreferencesTab_SelectedTabChanging() - auto save as column name changed.";

                    // Any custom field change forces the application to close after a message, and
                    // the main window is closed straight away.
                    if (oFieldManager.IsDirty)
                    {
                        System.Windows.Forms.MessageBox.Show("The application needs to be restarted for any changes to completely take effect.  " + System.Windows.Forms.Application.ProductName + " will now automatically close. Please restart the application to continue.", System.Windows.Forms.Application.ProductName + " Must Restart");
                        ccObjectManager.getMDI().Close();
                    }
                }
                else if (e.OldTab.Equals(tabUserLists) && e.NewTab.Equals(personalDetails))
                {
                    // reload the personal details tab with new values from list maintanence tab.
                    oStateList = ccObjectManager.getListManager().getList(enumObjectTypes.StateId);
                    // Reached only when the lists were not dirty, because the first branch takes
                    // every dirty-lists case. The state and country combos are refilled from the
                    // list manager when moving to personal details.
                    fillComboBox(oStateList.SortedItems, StateId);

                    oCountryList = ccObjectManager.getListManager().getList(enumObjectTypes.CountryId);
                    fillComboBox(oCountryList.SortedItems, CountryId);
                }
                else if (e.OldTab.Equals(tabUserExportMappings))
                {
                    // Save edits to column mapping 
                    if (oExportMappingControl.processColumnMappingChanges() == false)
                    {
                        // Column mapping edits must pass before the user can leave the export
                        // mappings tab.
                        e.Cancel = true;
                        return;
                    }
                }

                // The log context is restored for the tab setup phase.
                sMethodName = "UserPreferencesTab_SelectedTabChanged()";

                // The lists tab is reinitialized every time it is entered, so it always shows
                // current list data.
                if (e.NewTab.Equals(tabUserLists))
                {
                    oManageUserLists.Initialize();
                }
                // The field manager and export mapping control are set up only on their first
                // visit. The flags stop them from being initialized twice.
                if (e.NewTab.Equals(tabUserFields) && (bFieldManagerInitialized == false))
                {
                    oFieldManager.initialize();
                    bFieldManagerInitialized = true;
                }
                if (e.NewTab.Equals(tabUserExportMappings) &&  (bExportMapManagerInitialized == false) )
                {
                    oExportMappingControl.initialize();
                    bExportMapManagerInitialized = true;
                }
                // Entering the rules tab relabels its check boxes from the grid descriptors'
                // display names, so the labels follow any renamed custom fields.
                if (e.NewTab.Equals(userRules))
                {
                    // set prefs naming to match document and folder custom fields
                    ccGridDescriptorManager oDescriptorManager = ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager);
                    // Receipt check boxes are recorded by caption, so folder and document boxes
                    // with the same caption can be told apart through getCheckName.
                    ccMultiValueHashTable oCheckNameHash = new ccMultiValueHashTable();

                    // receipt tab
                    chkBillable.Text = oDescriptorManager.GetDescriptor("Billable").DisplayName;
                    // Each GetDescriptor result is used without a null check, so these field names
                    // must exist in the receipt descriptor manager.
                    chkPaidByCo.Text = oDescriptorManager.GetDescriptor("PaidByCo").DisplayName;
                    chkPersonal.Text = oDescriptorManager.GetDescriptor("Personal").DisplayName;
                    chkReimbursable.Text = oDescriptorManager.GetDescriptor("Reimbursable").DisplayName;
                    chkTaxable.Text = oDescriptorManager.GetDescriptor("Taxable").DisplayName;

                    // Only the receipt boxes are put in the hash, so getCheckName compares only
                    // folder and document captions against receipt captions.
                    oCheckNameHash.Add(chkBillable.Text, chkBillable);
                    oCheckNameHash.Add(chkPaidByCo.Text, chkPaidByCo);
                    oCheckNameHash.Add(chkPersonal.Text, chkPersonal);
                    oCheckNameHash.Add(chkReimbursable.Text, chkReimbursable);
                    oCheckNameHash.Add(chkTaxable.Text, chkTaxable);

                    // folder tab
                    oDescriptorManager = ccObjectManager.getGridDescriptorManager(enumObjectTypes.DigitalDocContainer);
                    // Folder captions come from the folder container descriptors UserBool1 and
                    // UserBool2, with suffixes added on a collision with a receipt caption.
                    chkUnusedFolderCheck1.Text = getCheckName(oCheckNameHash, oDescriptorManager.GetDescriptor("UserBool1").DisplayName);
                    chkUnusedFolderCheck2.Text = getCheckName(oCheckNameHash, oDescriptorManager.GetDescriptor("UserBool2").DisplayName);

                    // documents tab
                    oDescriptorManager = ccObjectManager.getGridDescriptorManager(enumObjectTypes.DigitalDoc);
                    // Document captions are resolved the same way. Personal and Billable usually
                    // share names with receipt fields, so they get the suffixes.
                    chkUnusedDocumentCheck1.Text = getCheckName(oCheckNameHash, oDescriptorManager.GetDescriptor("UserBool1").DisplayName);
                    chkUnusedDocumentCheck2.Text = getCheckName(oCheckNameHash, oDescriptorManager.GetDescriptor("UserBool2").DisplayName);
                    chkPersonal_DM.Text = getCheckName(oCheckNameHash, oDescriptorManager.GetDescriptor("Personal").DisplayName);
                    chkBillable_DM.Text = getCheckName(oCheckNameHash, oDescriptorManager.GetDescriptor("Billable").DisplayName);
                }
			}
			catch (Exception oEx)
			{
                MiraTro.Components.Logging.ccErrorLogger.logError(sCLASSNAME, sMethodName, oEx);
			}
		}

        /// <summary>
        /// Determines if we need to setup names for similar checks from folders and receipts
        /// </summary>
        /// <param name="oCheckNameHash">Check boxes by name</param>
        /// <param name="sCheckName">Name of ccheckbox</param>
        /// <returns>The name to use for the check box.</returns>
        private static string getCheckName(Hashtable oCheckNameHash, string sCheckName)
        {
            //check if this field already exists as a receipt field, if so rename for user to relate to which field this manages
            if (oCheckNameHash.ContainsKey(sCheckName))
            {
                //its a receipt field, rename the control
                ArrayList oCheckArray = (oCheckNameHash[sCheckName] as ArrayList);

                // When a name collides, every receipt check box stored under that name is
                // relabelled with " (Receipts)", and the returned name gets " (Documents)". For
                // example, "Billable" becomes "Billable (Receipts)" on the receipt box and
                // "Billable (Documents)" on the other. The as-cast skips entries that are not an
                // ArrayList.
                if (oCheckArray != null)
                {
                    // A multi-value entry can hold several boxes, and every CheckEdit in it is
                    // renamed.
                    for (int i = 0; i < oCheckArray.Count; i++)
                    {
                        DevExpress.XtraEditors.CheckEdit oCheckBox = oCheckArray[i] as DevExpress.XtraEditors.CheckEdit;

                        if (oCheckBox != null)
                        {
                            // The hash is keyed by the original caption, so later lookups with the
                            // same name rename the receipt box to the same text again.
                            oCheckBox.Text = sCheckName + " (Receipts)";
                        }
                    }
                }

                //rename this control to manages type this is applicable for
                sCheckName = sCheckName + " (Documents)";
            }

            // A name with no receipt match is returned unchanged.
            return sCheckName;
        }
		
		#endregion
	}
}
