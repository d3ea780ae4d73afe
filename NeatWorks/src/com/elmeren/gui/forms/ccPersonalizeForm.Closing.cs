namespace com.elmeren.gui.forms {
    using System;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using MiraTro.Components.Help;
    using MiraTro.Components.Forms;
    using MiraTro.Components.Logging; //ccErrorLogger
using com.elmeren.gui.forms;

    using com.elmeren.state; //ccObjectManager
    using com.elmeren.gui.forms.tips;
using com.elmeren.gui.controls;
using com.elmeren.gui.controls.listmanager;

    internal partial class ccPersonalizeForm : BaseNeatForm {

        #region Event Handlers

        /// <summary>
        /// Set up Closing event for if closing via methods other than 
        /// clicking the Close button or 'X'. ie: Control Box's 'X'
        /// or Alt-F4.
        /// </summary>
        /// <param name="sender">'sender' object</param>
        /// <param name="e">'e' event args</param>
        private void ccPersonalizeForm_Closing(
            Object sender,
            System.ComponentModel.CancelEventArgs e) {

            String sMETHOD = "ccPersonalizeForm_Closing()";
            try {
                //Prompt if closing without saving any changes.
                bContinueClosing = true;
                // bContinueClosing is reset to true on every close attempt, so an earlier No
                // answer does not carry over.
                if (IsDirty) {
                    DialogResult oDialogResult = MessageBox.Show(
                        this,
                        "Do you wish to cancel and lose changes?",
                        "Cancel Changes?",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);
                    // No keeps the form open with the edits intact. Yes falls through to the
                    // revert below.
                    if (oDialogResult == DialogResult.No) {
                        bContinueClosing = false;
                    }
                }

                // Closing proceeds only if nothing was dirty or the user answered Yes. If the
                // whole application is shutting down, nothing is reverted and the close is
                // allowed to continue.
                if (bContinueClosing && !ccObjectManager.getMDI().CloseApplication) {
                    //If this form is closing and the app is still running, revert changes.
                    ccObjectManager.getUserManager().ReloadUsers();

                    // Reloading users replaces the in-memory profile, so the expense report screen
                    // is refreshed afterwards to show the saved values again.
                    ccObjectManager.ExpenseReportManagerScreen.RefreshCurrentUserProfile();

                    oManageUserLists.Cancel(false);

                    // Passing false discards pending field edits instead of committing them,
                    // matching the list manager call above.
                    oFieldManager.cancel(false /* make it false because we are cancelling changes */);

                    // Cleared once all reverts have run, so a later close of the same form does
                    // not ask again.
                    IsDirty = false;
                }
                else if (!bContinueClosing) {
                    // Reached only when the user answered No. The form stays open,
                    // and the revert block above is skipped.
                    e.Cancel = true;
                }
            }
            catch (Exception oException) {
                // Any exception is logged and swallowed. The close then continues unless e.Cancel
                // was already set, so a failed revert can leave unsaved values loaded.
                ccErrorLogger.logError(sCLASSNAME, sMETHOD, oException);
            }
        }

        /// <summary>
        /// Enable/disable autopop checkboxes.
        /// </summary>
        void
        chkAutoPopChecks_CheckedChanged(
            object sender,
            EventArgs e) {

            // Any toggle counts as a change, even one that restores the original state, so Apply
            // is enabled before the dependent boxes are updated.
            ActivateApplyButton(null, null);
            // Every auto-fill checkbox follows the master box. Unchecking only disables them and
            // leaves their checked values in place.
            this.chkBillable.Enabled = this.chkAutoPopChecks.Checked;
            this.chkPaidByCo.Enabled = this.chkAutoPopChecks.Checked;
            this.chkPersonal.Enabled = this.chkAutoPopChecks.Checked;
            this.chkReimbursable.Enabled = this.chkAutoPopChecks.Checked;
            this.chkTaxable.Enabled = this.chkAutoPopChecks.Checked;
            this.chkUnusedFolderCheck1.Enabled = this.chkAutoPopChecks.Checked;
            this.chkUnusedFolderCheck2.Enabled = this.chkAutoPopChecks.Checked;
            this.chkUnusedDocumentCheck1.Enabled = this.chkAutoPopChecks.Checked;
            this.chkUnusedDocumentCheck2.Enabled = this.chkAutoPopChecks.Checked;
            this.chkPersonal_DM.Enabled = this.chkAutoPopChecks.Checked;
            this.chkBillable_DM.Enabled = this.chkAutoPopChecks.Checked;
        }

        /// <summary>
        /// Enable/disable tip rule controls.
        /// </summary>
        void
        chkEnableTipRules_CheckedChanged(
            object sender,
            EventArgs e) {

            ActivateApplyButton(null, null);
            // Both tip-rule controls follow chkEnableTipRules. Their values are kept while
            // disabled.
            this.DefaultTipPercentage.Enabled = this.chkEnableTipRules.Checked;
            this.chkDefaultTipRounding.Enabled = this.chkEnableTipRules.Checked;
        }

        /// <summary>
        /// Show help for the selected tab.
        /// </summary>
        void
        pnlInfoIcon_Click(
            object sender,
            EventArgs e) {

            // If the selected tab matches none of these, clicking the icon does nothing.
            if (this.UserPreferenceTab.SelectedTab.Equals(this.personalDetails)) {
                HelpPresenter.ShowHelpTopic(this, HelpTopic.Personalize_PersonalDetails);
            }
            else if (this.UserPreferenceTab.SelectedTab.Equals(this.userRules)) {
                HelpPresenter.ShowHelpTopic(this, HelpTopic.Personalize_UserRules);
            }
            else if (this.UserPreferenceTab.SelectedTab.Equals(this.tabUserLists)) {
                // The list tab's help topic depends on which list control is currently loaded. Any
                // other control type shows no help.
                if (this.oManageUserLists.ListManagementControl is ccAddEditDeleteListItemsGeneric) {
                    HelpPresenter.ShowHelpTopic(this, HelpTopic.Personalize_ListManagement);
                }
                else if (this.oManageUserLists.ListManagementControl is ccShowHideListItemsGeneric) {
                    HelpPresenter.ShowHelpTopic(this, HelpTopic.Personalize_ListManagementTaxCategories);
                }
            }
            else if (this.UserPreferenceTab.SelectedTab.Equals(this.tabUserFields)) {
                HelpPresenter.ShowHelpTopic(this, HelpTopic.Personalize_ColumnsAndFieldNames);
            }
            else if (this.UserPreferenceTab.SelectedTab.Equals(this.tabUserExportMappings)) {
                HelpPresenter.ShowHelpTopic(this, HelpTopic.Personalize_ExportMaps);
            }
            else if (this.UserPreferenceTab.SelectedTab.Equals(this.tabBackup)) {
                HelpPresenter.ShowHelpTopic(this, HelpTopic.Personalize_AutoBackup);
            }
            else if (this.UserPreferenceTab.SelectedTab.Equals(this.tabFolderSelection)) {
                HelpPresenter.ShowHelpTopic(this, HelpTopic.Personalize_FolderSelection);
            }
        }

        /// <summary>
        /// Open the Warning tip dialog.
        /// </summary>
        void
        LocationNameId_Click(
            object sender, 
            EventArgs e) {

            // The location, state and country fields all show the same tip key.
            // showTheDialogIfNeeded decides whether it appears at all.
            ccFormTipForm oFormTipForm = new ccFormTipForm("ER_PROFILE_LISTS");
            oFormTipForm.showTheDialogIfNeeded(this);
        }

        /// <summary>
        /// Open the Warning tip dialog.
        /// </summary>
        void
        StateId_Click(
            object sender,
            EventArgs e) {

            ccFormTipForm oFormTipForm = new ccFormTipForm("ER_PROFILE_LISTS");
            oFormTipForm.showTheDialogIfNeeded(this);
        }

        /// <summary>
        /// Open the Warning tip dialog.
        /// </summary>
        void
        CountryId_Click(
            object sender,
            EventArgs e) {

            ccFormTipForm oFormTipForm = new ccFormTipForm("ER_PROFILE_LISTS");
            oFormTipForm.showTheDialogIfNeeded(this);
        }

        /// <summary>
        /// Mark Preference Panes as 'dirty' and set flag to revert all
        /// 'hide this message in the future' settings.
        /// </summary>
        void
        btnResetDontShowThisTipAgain_Click(
            object sender,
            EventArgs e) {

            // The flag only records the request. Nothing is reset here, and setting IsDirty makes
            // closing without saving prompt for confirmation.
            this.bResetDontShowThisTipAgainMessages = true;
            ActivateApplyButton(this, null);
            this.IsDirty = true;
        }


        #endregion
    }
}
