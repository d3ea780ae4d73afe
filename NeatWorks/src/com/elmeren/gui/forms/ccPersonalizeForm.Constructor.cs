/*
 * Builds the user-preferences form. It maps each profile field name to its checkbox and its editor
 * control, and fills the state and country combo boxes from cached lists. It then hooks change
 * handlers and loads the saved profile and rule settings into the controls while
 * bUserPreferencesLoading is true. When DPI scaling is needed, it repositions and resizes the
 * controls from one to the next, so many placements depend on earlier ones. The folder-options tab
 * and the IsDirty setter together drive the Apply button.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using MiraTro.Components.Forms;
using MiraTro.Components.Logging;


using com.elmeren.containers;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.gui.controls;
using com.elmeren.gui.controls.export;

namespace com.elmeren.gui.forms
{
	/// <summary>
	/// Summary description for FormPersonalize.
	/// </summary>
	internal partial class ccPersonalizeForm : BaseNeatForm
	{
		/// <summary>
		/// Keyed by field name, which is the checkbox name without its first three characters.
		/// Filled in the constructor and looked up with each grid descriptor's FieldName during DPI
		/// scaling to find the checkbox for a field.
		/// </summary>
		readonly private ccSortedHashTable htCheckBoxGridDescriptors = new ccSortedHashTable();
		/// <summary>
		/// Uses the same keys as htCheckBoxGridDescriptors but holds the editor control for each
		/// field, so a field's checkbox and editor can be paired through one key.
		/// </summary>
		readonly private ccSortedHashTable htTextBoxGridDescriptors = new ccSortedHashTable();
		/// <summary>
		/// Cleared just before InitUserProfile runs. The constructor does nothing else with it.
		/// </summary>
		readonly private Hashtable htUserProfilesProperties = new Hashtable();

		readonly private ArrayList oComboBoxList = new ArrayList();
		private ccExportMappingControl oExportMappingControl = new ccExportMappingControl();


		/// <summary>
        /// This form displays all user preferences for Neat Works.
        /// To access this form through code use PersonalizeUserPreferences method of ccShellForm class.
        /// <example>Example: ccObjectManager.getShellForm().PersonalizeUserPreferences();</example>
        /// </summary>
        public ccPersonalizeForm()
		{
			/////
			// Required for Windows Form Designer support
			/////
			InitializeComponent();

			// Done before the try block, so it takes effect even if the setup below throws.
			ccLogger.Enabled = true;

            // Font-based auto-scaling is set only when scaling is required. The same test at the
            // end of the constructor guards the manual layout pass.
            if (ccDPIUtil.ScalingRequired())
            {
                base.AutoScaleMode = AutoScaleMode.Font;
            }

			// An exception anywhere in this block skips every remaining step and is only logged at
			// the catch, so the form still opens with whatever setup finished.
			try
			{
				/////
				// Assign all check boxes to names of corresponding profiles
				// This way we are creating a map of checkboxes coresponding to a profile
				/////
				htCheckBoxGridDescriptors.Clear();
				// The key drops the three-character prefix. For example, "chkFirstName" has length
				// 12, so Substring(3, 9) gives "FirstName". This only works while every checkbox
				// name keeps a three-character prefix before the field name.
				htCheckBoxGridDescriptors.Add(chkFirstName.Name.Substring(3, chkFirstName.Name.Length - 3), chkFirstName);
				htCheckBoxGridDescriptors.Add(chkLastName.Name.Substring(3, chkLastName.Name.Length - 3), chkLastName);
				htCheckBoxGridDescriptors.Add(chkStreet.Name.Substring(3, chkStreet.Name.Length - 3), chkStreet);
				htCheckBoxGridDescriptors.Add(chkCity.Name.Substring(3, chkCity.Name.Length - 3), chkCity);
				htCheckBoxGridDescriptors.Add(chkStateId.Name.Substring(3, chkStateId.Name.Length - 3), chkStateId);
				htCheckBoxGridDescriptors.Add(chkPostalCode.Name.Substring(3, chkPostalCode.Name.Length - 3), chkPostalCode);
				htCheckBoxGridDescriptors.Add(chkPOBox.Name.Substring(3, chkPOBox.Name.Length - 3), chkPOBox);
				htCheckBoxGridDescriptors.Add(chkCountryId.Name.Substring(3, chkCountryId.Name.Length - 3), chkCountryId);
				htCheckBoxGridDescriptors.Add(chkSSN.Name.Substring(3, chkSSN.Name.Length - 3), chkSSN);
				htCheckBoxGridDescriptors.Add(chkCompanyName.Name.Substring(3, chkCompanyName.Name.Length - 3), chkCompanyName);
				htCheckBoxGridDescriptors.Add(chkTitle.Name.Substring(3, chkTitle.Name.Length - 3), chkTitle);
				htCheckBoxGridDescriptors.Add(chkLocationNameId.Name.Substring(3, chkLocationNameId.Name.Length - 3), chkLocationNameId);
				htCheckBoxGridDescriptors.Add(chkWeb.Name.Substring(3, chkWeb.Name.Length - 3), chkWeb);
				htCheckBoxGridDescriptors.Add(chkEmployeeId.Name.Substring(3, chkEmployeeId.Name.Length - 3), chkEmployeeId);
				htCheckBoxGridDescriptors.Add(chkGroupId.Name.Substring(3, chkGroupId.Name.Length - 3), chkGroupId);
				htCheckBoxGridDescriptors.Add(chkPhone1.Name.Substring(3, chkPhone1.Name.Length - 3), chkPhone1);
				htCheckBoxGridDescriptors.Add(chkCellPhone.Name.Substring(3, chkCellPhone.Name.Length - 3), chkCellPhone);
				htCheckBoxGridDescriptors.Add(chkFAX.Name.Substring(3, chkFAX.Name.Length - 3), chkFAX);
				htCheckBoxGridDescriptors.Add(chkEmail.Name.Substring(3, chkEmail.Name.Length - 3), chkEmail);

				/////
				// Assign all text boxes to names of corresponding profiles
				// This way we are creating a map of text boxes coresponding to a profile
				/////
				htTextBoxGridDescriptors.Add(chkFirstName.Name.Substring(3, chkFirstName.Name.Length - 3), FirstName);
				// Keys are built from the checkbox names, not the editor names, so each editor is
				// stored under exactly the same key as its checkbox; for example, LastName is
				// stored under "LastName" taken from chkLastName.
				htTextBoxGridDescriptors.Add(chkLastName.Name.Substring(3, chkLastName.Name.Length - 3), LastName);
				htTextBoxGridDescriptors.Add(chkStreet.Name.Substring(3, chkStreet.Name.Length - 3), Street);
				htTextBoxGridDescriptors.Add(chkCity.Name.Substring(3, chkCity.Name.Length - 3), City);
				htTextBoxGridDescriptors.Add(chkStateId.Name.Substring(3, chkStateId.Name.Length - 3), StateId);
				htTextBoxGridDescriptors.Add(chkPostalCode.Name.Substring(3, chkPostalCode.Name.Length - 3), PostalCode);
				htTextBoxGridDescriptors.Add(chkPOBox.Name.Substring(3, chkPOBox.Name.Length - 3), POBox);
				htTextBoxGridDescriptors.Add(chkCountryId.Name.Substring(3, chkCountryId.Name.Length - 3), CountryId);
				htTextBoxGridDescriptors.Add(chkSSN.Name.Substring(3, chkSSN.Name.Length - 3), SSN);
				htTextBoxGridDescriptors.Add(chkCompanyName.Name.Substring(3, chkCompanyName.Name.Length - 3), CompanyName);
				htTextBoxGridDescriptors.Add(chkTitle.Name.Substring(3, chkTitle.Name.Length - 3), Title);
				htTextBoxGridDescriptors.Add(chkLocationNameId.Name.Substring(3, chkLocationNameId.Name.Length - 3), LocationNameId);
				htTextBoxGridDescriptors.Add(chkWeb.Name.Substring(3, chkWeb.Name.Length - 3), Web);
				htTextBoxGridDescriptors.Add(chkEmployeeId.Name.Substring(3, chkEmployeeId.Name.Length - 3), EmployeeId);
				htTextBoxGridDescriptors.Add(chkGroupId.Name.Substring(3, chkGroupId.Name.Length - 3), GroupId);
				htTextBoxGridDescriptors.Add(chkPhone1.Name.Substring(3, chkPhone1.Name.Length - 3), Phone1);
				htTextBoxGridDescriptors.Add(chkCellPhone.Name.Substring(3, chkCellPhone.Name.Length - 3), CellPhone);
				htTextBoxGridDescriptors.Add(chkFAX.Name.Substring(3, chkFAX.Name.Length - 3), FAX);
				htTextBoxGridDescriptors.Add(chkEmail.Name.Substring(3, chkEmail.Name.Length - 3), Email);

				/////
				// Get references to all ListManager's.
				// This is so that we don't have to call each time we need one.
				/////
				oStateList = ccObjectManager.getListManager().getList(enumObjectTypes.StateId);
				// oStateList and oCountryList are kept in fields; their SortedItems feed the two
				// combo boxes just below.
				oCountryList = ccObjectManager.getListManager().getList(enumObjectTypes.CountryId);

                /////
                // Fill in all comboboxes on the form
                /////
                fillComboBox(oStateList.SortedItems, StateId);
				// StateId and CountryId are also entries in the field maps above, so the same
				// controls are both profile editors and list-backed combo boxes.
				fillComboBox(oCountryList.SortedItems, CountryId);

                /////
                // Add an on change method for LocationNameId.
                // We need it because when system decides autofill is needed for Title and/or Company Name
                // It should be re-filled if LocationNameId changes since the user has selected a different location now
                /////
                LocationNameId.EditValueChanged += new EventHandler(LocationNameId_EditValueChanged);
                // Both events go to the same handler, so either a typed edit or a list selection
                // in LocationNameId reaches it.
                LocationNameId.SelectedValueChanged += new EventHandler(LocationNameId_EditValueChanged);

                /////
                // Add another on change method for the location name id text box. Adding this block so
                // that the location name id display even if user had not entered any value in the first and last name
                ////
                LocationNameId.Click += new EventHandler(LocationNameId_Click);

				// The handler is attached before the stored default payment type is applied
				// further down. Setting Text or SelectedIndex there can therefore reach it while
				// bUserPreferencesLoading is still true.
				DefaultPaymentType.EditValueChanged += new EventHandler(DefaultPaymentType_EditValueChanged);
				DefaultPaymentType.SelectedValueChanged += new EventHandler(DefaultPaymentType_EditValueChanged);

                /////
                // Fill in all comboboxes on the form for which the items to appear in the combobox will never
                // change when the selected item in the combobox changes. For those comboboxes for which the
                // the item list depends on the selected item, the methods that fill the item list are called
                // from the code that's executed when UserPreferences() gets called.
                /////
                fillPersistentComboBoxes();

                /////
                // Finally fill the selected items in textboxes and checkboxes
                // Make sure the last piece of code flags all user profiles as NOT transient
                // This way the changes in selected items are not getting saved back to the database
                /////
                bUserPreferencesLoading = true;
				// Cleared right before InitUserProfile, so the profile load starts with no
				// properties left from earlier.
				htUserProfilesProperties.Clear();
				// Runs inside the loading window that begins with bUserPreferencesLoading set to
				// true and ends when it is set back to false after the folder tab is set up.
				InitUserProfile();
                /////
                // fill in properties on the Rules tab
                /////
                if (ccObjectManager.getUserRules().DefaultPaymentTypeID.ToInt() != 0)
                {
                    // A nonzero stored ID is looked up in oPaymentTypeList and its ItemValue is
                    // shown as the text. An ID of zero means no default, so the else branch clears
                    // the selection with -1.
                    DefaultPaymentType.Text = oPaymentTypeList.GetItemById(ccObjectManager.getUserRules().DefaultPaymentTypeID.ToInt()).ItemValue;
                }
                else
                {
                    // Index -1 leaves the combo with no selected item.
                    DefaultPaymentType.SelectedIndex = -1;
                }
                // Each rule checkbox is copied straight from getUserRules. The master
                // auto-populate box is then adjusted by the test that follows these assignments.
                chkAutoPopulateLastValue.Checked = ccObjectManager.getUserRules().AutoPopLastValue;
                chkAutoPopChecks.Checked = ccObjectManager.getUserRules().AutoPopChecks;
                chkBillable.Checked = ccObjectManager.getUserRules().Billable;
                chkPaidByCo.Checked = ccObjectManager.getUserRules().PaidByCo;
                chkPersonal.Checked = ccObjectManager.getUserRules().Personal;
                chkReimbursable.Checked = ccObjectManager.getUserRules().Reimbursable;
                chkTaxable.Checked = ccObjectManager.getUserRules().Taxable;
                chkUnusedFolderCheck1.Checked = ccObjectManager.getUserRules().UnusedFolderCheck1;
                chkUnusedFolderCheck2.Checked = ccObjectManager.getUserRules().UnusedFolderCheck2;
                chkUnusedDocumentCheck1.Checked = ccObjectManager.getUserRules().UnusedDocumentCheck1;
                chkUnusedDocumentCheck2.Checked = ccObjectManager.getUserRules().UnusedDocumentCheck2;
                chkPersonal_DM.Checked = ccObjectManager.getUserRules().Personal_DM;
                chkBillable_DM.Checked = ccObjectManager.getUserRules().Billable_DM;

                // If no check boxes is checked, uncheck auto populate unused check boxes
                if (!chkBillable.Checked && !chkPaidByCo.Checked && !chkPersonal.Checked && !chkReimbursable.Checked
                    && !chkTaxable.Checked && !chkUnusedFolderCheck1.Checked && !chkUnusedFolderCheck2.Checked
                    && !chkUnusedDocumentCheck1.Checked && !chkUnusedDocumentCheck2.Checked && !chkPersonal_DM.Checked && !chkBillable_DM.Checked)
                    chkAutoPopChecks.Checked = false;

                // Enable/disable check boxes based on current settings
                chkBillable.Enabled = chkAutoPopChecks.Checked;
                // Every auto-populate checkbox is enabled only while chkAutoPopChecks is checked.
                // With the test before it, if all eleven boxes are clear, the master box is
                // cleared as well and all eleven end up disabled.
                chkPaidByCo.Enabled = chkAutoPopChecks.Checked;
                chkPersonal.Enabled = chkAutoPopChecks.Checked;
                chkReimbursable.Enabled = chkAutoPopChecks.Checked;
                chkTaxable.Enabled = chkAutoPopChecks.Checked;
                chkUnusedFolderCheck1.Enabled = chkAutoPopChecks.Checked;
                chkUnusedFolderCheck2.Enabled = chkAutoPopChecks.Checked;
                chkUnusedDocumentCheck1.Enabled = chkAutoPopChecks.Checked;
                chkUnusedDocumentCheck2.Enabled = chkAutoPopChecks.Checked;
                chkPersonal_DM.Enabled = chkAutoPopChecks.Checked;
                chkBillable_DM.Enabled = chkAutoPopChecks.Checked;

				// The tip percentage and rounding controls are enabled only when tip rules are
				// enabled, which matches the saved setting at load.
				chkEnableTipRules.Checked = ccObjectManager.getUserRules().EnableTipRules;
				DefaultTipPercentage.Enabled = chkEnableTipRules.Checked;
				chkDefaultTipRounding.Enabled = chkEnableTipRules.Checked;

				// The explicit cast converts the stored percentage to decimal for the editor's
				// Value.
				DefaultTipPercentage.Value = (decimal) ccObjectManager.getUserRules().DefaultTipPercentage;
				chkDefaultTipRounding.Checked = ccObjectManager.getUserRules().DefaultTipRounding;
                //added for mileage tab
                RatePerMile.Value = ccObjectManager.getUserRules().RatePerMile;

                // for folder options tab
                folderSelectionCustomizationTab1.InitializeFolderOptions(
                    FolderInfoFormatter.FolderInfoData,
                    FolderInfoFormatter.GetCurrentReceiptSettings(),
                    FolderInfoFormatter.GetCurrentDocumentSettings());

                // Subscribed only after InitializeFolderOptions, so filling the tab with saved
                // settings cannot reach this handler. Only later changes mark the form dirty.
                folderSelectionCustomizationTab1.ValueChanged +=new EventHandler(folderSelectionCustomizationTab1_ValueChanged);
				// The loading window ends here, so control changes after this point count as user
				// edits for any code that checks the flag.
				bUserPreferencesLoading = false;

                /////
                // Add this form to eventhandler for form closing event.
                /////
                this.Closing += new CancelEventHandler(ccPersonalizeForm_Closing);

                // The manual layout pass below runs only under the same condition that switched
                // AutoScaleMode to Font.
                if (ccDPIUtil.ScalingRequired())
                {
                    // The tab is resized first because the buttons and the info icon are then
                    // placed relative to it.
                    ccDPIUtil.adjustWidthHeight(UserPreferenceTab);
                    ccDPIUtil.adjustTop(btnOk, UserPreferenceTab, ccDPIUtil.getRelativeFontintValue(10));
                    // Cancel and Apply copy Ok's top, and later its width and height, so all three
                    // buttons stay on one row at one size.
                    btnCancel.Top = btnOk.Top;
                    btnApply.Top = btnOk.Top;
                    ccDPIUtil.adjustTop(pnlInfoIcon, UserPreferenceTab, ccDPIUtil.getRelativeFontintValue(8));
                    ccDPIUtil.adjustWidthHeight(btnOk);
                    btnCancel.Width = btnOk.Width;
                    btnCancel.Height = btnOk.Height;
                    btnApply.Width = btnOk.Width;
                    btnApply.Height = btnOk.Height;
                    // Apply is placed from the tab first, then Cancel from Apply and Ok from
                    // Cancel, so these three calls must stay in this order.
                    ccDPIUtil.adjustLeft(btnApply, UserPreferenceTab, (btnOk.Width * -1));
                    ccDPIUtil.adjustToLeft(btnCancel, btnApply, ccDPIUtil.getRelativeFontintValue(10));
                    ccDPIUtil.adjustToLeft(btnOk, btnCancel, ccDPIUtil.getRelativeFontintValue(10));
                    // The form size is derived from btnApply only after its final position is set.
                    ccDPIUtil.adjustFormWidthHeight(this, btnApply, btnApply);

                    // The personal, company and contact field groups are rearranged only when the
                    // default module is not BusinessCard.
                    if (ProductConfiguration.DefaultModule != ProductModule.BusinessCard)
                    {
                        ccDPIUtil.adjustWidthHeight(gbPersonal);
                        ccDPIUtil.adjustWidthHeight(gbCompany);
                        ccDPIUtil.adjustWidthHeight(gbContact);
                        ccDPIUtil.adjustTop(gbCompany, gbPersonal, ccDPIUtil.getRelativeFontintValue(8));
                        ccDPIUtil.adjustTop(gbContact, gbCompany, ccDPIUtil.getRelativeFontintValue(8));
                        float tbpercent = 0.9683f;
                        float lblpercent = ccDPIUtil.getDPIfactor();
                        // Each descriptor's FieldName finds its checkbox and editor in the two
                        // maps. The null checks skip any field with no mapped control.
                        foreach (ccGridDescriptor oGridDescriptor in oUserProfile.GridDescriptorManager)
                        {
                            CheckEdit chk = (CheckEdit)htCheckBoxGridDescriptors[oGridDescriptor.FieldName];
                            if (!ReferenceEquals(chk, null))
                            {
                                // The width is scaled by tbpercent, and then a font-relative 23 is
                                // added on top.
                                chk.Width = ccDPIUtil.getRelativeFontintValue(chk.Width, tbpercent) + ccDPIUtil.getRelativeFontintValue(23);
                                TextEdit txt = (TextEdit)htTextBoxGridDescriptors[oGridDescriptor.FieldName];
                                if (!ReferenceEquals(txt, null))
                                {
                                    // The editor starts 2 pixels before the checkbox's right edge.
                                    // For example, a checkbox at Left 10 with Width 100 puts the
                                    // editor at Left 108.
                                    txt.Left = (chk.Left + chk.Width) - 2;
                                    txt.Width = ccDPIUtil.getRelativeFontintValue(txt.Width);
                                }
                            }
                        }
                        ccDPIUtil.adjustWidth(StateId, tbpercent);
                        ccDPIUtil.adjustHeight(chkStateId);
                        ccDPIUtil.adjustWidth(CountryId, tbpercent);
                        // Right-column editors are positioned from Street with an offset of minus
                        // their own width, and then their checkboxes and labels are placed to
                        // their left.
                        ccDPIUtil.adjustLeft(LastName, Street, LastName.Width * -1);
                        ccDPIUtil.adjustToLeft(chkLastName, LastName, 2);
                        ccDPIUtil.adjustToLeft(lblLastName, LastName, ccDPIUtil.getRelativeFontintValue(11));
                        ccDPIUtil.adjustLeft(PostalCode, Street, PostalCode.Width * -1);
                        ccDPIUtil.adjustToLeft(chkPostalCode, PostalCode, 2);
                        ccDPIUtil.adjustLeft(CountryId, Street, CountryId.Width * -1);
                        // Places the checkbox its own width plus 2 pixels to the left of the
                        // editor. For example, CountryId at Left 300 and a checkbox width of 20
                        // give Left 278.
                        chkCountryId.Left = CountryId.Left - chkCountryId.Width - 2;
                        // StateId and its checkbox copy CountryId's column instead of being
                        // computed on their own.
                        StateId.Left = CountryId.Left;
                        chkStateId.Left = chkCountryId.Left;
                        ccDPIUtil.adjustLeft(Title, Street, Title.Width * -1);
                        ccDPIUtil.adjustToLeft(chkTitle, Title, 2);
                        // The remaining right-column rows copy Title's and chkTitle's Left values,
                        // so that column lines up once Title is placed.
                        Web.Left = Title.Left;
                        chkWeb.Left = chkTitle.Left;
                        GroupId.Left = Title.Left;
                        chkGroupId.Left = chkTitle.Left;
                        CellPhone.Left = Title.Left;
                        chkCellPhone.Left = chkTitle.Left;
                        Email.Left = Title.Left;
                        chkEmail.Left = chkTitle.Left;
                        // CompanyName and LocationNameId take EmployeeId's Left, so the
                        // left-column editors line up.
                        CompanyName.Left = EmployeeId.Left;
                        LocationNameId.Left = EmployeeId.Left;
                    }
                    #region rules tab
                    ccDPIUtil.adjustWidthHeight(gbRules3);
                    // gbRules3 is aligned to the current top of gbRules4 before gbRules4 itself is
                    // resized and moved.
                    gbRules3.Top = gbRules4.Top;
                    // The width is the group width minus twice the label's left offset, which
                    // gives equal margins on both sides. For example, a width of 300 and a Left of
                    // 8 give 284.
                    lblUseThisDefaultPaymentType.Width = gbRules3.Width-2*(lblUseThisDefaultPaymentType.Left);
                    ccDPIUtil.adjustHeight(lblUseThisDefaultPaymentType);
                    ccDPIUtil.adjustTop(DefaultPaymentType, lblUseThisDefaultPaymentType, -13);
                    ccDPIUtil.adjustWidth(DefaultPaymentType);
                    chkAutoPopulateLastValue.Width=gbRules3.Width-2*(chkAutoPopulateLastValue.Left);
                    ccDPIUtil.adjustHeight(chkAutoPopulateLastValue);
                    ccDPIUtil.adjustTop(chkAutoPopulateLastValue, DefaultPaymentType, 1);
                    chkAutoPopChecks.Width=gbRules3.Width-2*(chkAutoPopChecks.Left);
                    ccDPIUtil.adjustHeight(chkAutoPopChecks);
                    ccDPIUtil.adjustTop(chkAutoPopChecks, chkAutoPopulateLastValue, 5);
                    ccDPIUtil.adjustWidth(chkBillable);
                    // Each rule checkbox is placed below the one before it and copies
                    // chkBillable's width. Reordering these lines changes the vertical order of
                    // the list.
                    ccDPIUtil.adjustTop(chkBillable, chkAutoPopChecks, 0);
                    chkPaidByCo.Width = chkBillable.Width;
                    ccDPIUtil.adjustTop(chkPaidByCo, chkBillable, 0);
                    chkPersonal.Width = chkBillable.Width;
                    ccDPIUtil.adjustTop(chkPersonal, chkPaidByCo, 0);
                    chkReimbursable.Width = chkBillable.Width;
                    ccDPIUtil.adjustTop(chkReimbursable, chkPersonal, 0);
                    chkTaxable.Width = chkBillable.Width;
                    ccDPIUtil.adjustTop(chkTaxable, chkReimbursable, 0);
                    chkUnusedFolderCheck1.Width = chkBillable.Width;
                    ccDPIUtil.adjustTop(chkUnusedFolderCheck1, chkTaxable, 0);
                    chkUnusedFolderCheck2.Width = chkBillable.Width;
                    ccDPIUtil.adjustTop(chkUnusedFolderCheck2, chkUnusedFolderCheck1, 0);
                    chkUnusedDocumentCheck1.Width = chkBillable.Width;
                    ccDPIUtil.adjustTop(chkUnusedDocumentCheck1, chkUnusedFolderCheck2, 0);
                    chkUnusedDocumentCheck2.Width = chkBillable.Width;
                    ccDPIUtil.adjustTop(chkUnusedDocumentCheck2, chkUnusedDocumentCheck1, 0);
                    chkPersonal_DM.Width = chkBillable.Width;
                    ccDPIUtil.adjustTop(chkPersonal_DM, chkUnusedDocumentCheck2, 0);
                    chkBillable_DM.Width = chkBillable.Width;
                    ccDPIUtil.adjustTop(chkBillable_DM, chkPersonal_DM, 0);
                    ccDPIUtil.adjustWidthHeight(gbRules4);
                    // gbRules4 is positioned from gbRules3 with a font-relative gap of 8.
                    ccDPIUtil.adjustLeft(gbRules4, gbRules3, ccDPIUtil.getRelativeFontintValue(8));
                    ccDPIUtil.adjustHeight(chkEnableTipRules);
                    ccDPIUtil.adjustTop(DefaultTipPercentage, chkEnableTipRules, -1);
                    ccDPIUtil.adjustWidth(DefaultTipPercentage);
                    ccDPIUtil.adjustLeft(lblTipPercentage, DefaultTipPercentage, 1);
                    // The label sits 3 pixels below the spin editor's top.
                    lblTipPercentage.Top = DefaultTipPercentage.Top + 3;
                    chkDefaultTipRounding.Width=chkEnableTipRules.Width;
                    ccDPIUtil.adjustTop(chkDefaultTipRounding, DefaultTipPercentage, ccDPIUtil.getRelativeFontintValue(6));
                    ccDPIUtil.adjustWidthHeight(gbRules5);
                    ccDPIUtil.adjustTop(gbRules5, gbRules4, ccDPIUtil.getRelativeFontintValue(10));
                    // gbRules5 and gbRules6 take gbRules4's Left, so the right-hand groups stack
                    // in one column.
                    gbRules5.Left = gbRules4.Left;
                    lblWhatRatePerMile.Width = gbRules5.Width - 2 * (lblWhatRatePerMile.Left);
                    ccDPIUtil.adjustHeight(lblWhatRatePerMile);
                    ccDPIUtil.adjustTop(RatePerMile, lblWhatRatePerMile, 0);
                    ccDPIUtil.adjustWidth(RatePerMile);
                    ccDPIUtil.adjustWidthHeight(gbRules6);
                    ccDPIUtil.adjustTop(gbRules6, gbRules5, ccDPIUtil.getRelativeFontintValue(10));
                    gbRules6.Left = gbRules4.Left;
                    ccDPIUtil.adjustWidthHeight(btnResetDontShowThisTipAgain);
                    ccDPIUtil.adjustWidthHeight(lblDontShowThisTipAgain);
                    ccDPIUtil.adjustLeft(lblDontShowThisTipAgain, btnResetDontShowThisTipAgain, 2);
                    // Stretches gbRules6 so its bottom lines up with gbRules3's bottom. For
                    // example, gbRules3 at Top 10 with Height 300 ends at 310, so gbRules6 at Top
                    // 250 gets Height 60.
                    gbRules6.Height= gbRules3.Top + gbRules3.Height - gbRules6.Top;
                    #endregion
                    #region manage lists
                    // Each nested container on the lists tab is 2 pixels smaller than its parent,
                    // and the panel's height leaves a font-relative 25 for the tab header.
                    tabControlPanel3.Width = UserPreferenceTab.Width;
                    tabControlPanel3.Height = UserPreferenceTab.Height - ccDPIUtil.getRelativeFontintValue(25);
                    panelEx3.Width = tabControlPanel3.Width - 2;
                    panelEx3.Height = tabControlPanel3.Height - 2;
                    oManageUserLists.Width = panelEx3.Width - 2;
                    oManageUserLists.Height = panelEx3.Height - 2;
                    #endregion
                }
            }
            catch (Exception ex)
			{
				// The exception is logged and swallowed, so the constructor always returns
				// normally.
				ccErrorLogger.logError("ccFormUserProfile", "init", ex);
			}
        }

        private void folderSelectionCustomizationTab1_ValueChanged(object sender, System.EventArgs e)
        {
            // Any change on the folder options tab after loading marks the form dirty, which turns
            // on Apply through the IsDirty setter.
            IsDirty = true;
        }

        /// <summary>
        /// Determines the state of the Apply button
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return _isDirty;
            }
            set
            {
                // Acts only on a real change of value, so setting the same value again calls
                // neither ActivateApplyButton nor DeactivateApplyButton.
                if (!_isDirty.Equals(value))
                {
                    // The field is updated before the Apply button methods are called, so code
                    // they trigger reads the new value through the getter.
                    _isDirty = value;

                    // changed if statement to call ActivateApplyButton
                    if (_isDirty)
                        ActivateApplyButton(this, null);
                    else
                        DeactivateApplyButton();
                }
            }
        }

	}
}
