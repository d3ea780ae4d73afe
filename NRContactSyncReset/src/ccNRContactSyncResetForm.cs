/*
 * A small Windows Forms tool that clears stored contact-sync records for one sync product and
 * blanks a session value, and refuses to start while a process named MiraTro or NeatWorks is
 * running. Main does the process check and then shows the form. Each button passes an enum value
 * to DoReset. DoReset locks the buttons, runs an UPDATE and then a DELETE through one NeatCommand
 * by swapping its CommandText, reports how many rows were deleted, and unlocks the buttons in a
 * finally block.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Diagnostics;

using MiraTro.Components.Logging;
using MiraTro.Components.Database;
using MiraTro.Components.Controls.Buttons;

namespace NRContactSyncReset
{
    [System.ComponentModel.DesignerCategory("Form")]
    internal partial class ccNRContactSyncResetForm : MiraTro.Components.Forms.BaseNeatForm
    {
        #region Enums
        /// <summary>
        /// Which sync ContactSync products to use.
        /// </summary>
        private enum ContactSyncProduct
        {
            /// <summary>
            /// DoReset formats these members by name into the SQL, so each name is the text
            /// compared with contactsyncproductname.
            /// </summary>
            Outlook = 0,
            Act = 1,
            Plaxo = 2
        }
        #endregion

        public ccNRContactSyncResetForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        
        #region OnLoad
        protected override void OnLoad(System.EventArgs e)
        {
            // The window title is set here, before base.OnLoad runs, so it is in place when the
            // form is shown.
            this.Text = Application.ProductName + " Contact Sync Reset Tool";  
            base.OnLoad(e);
        }
        #endregion

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // components stays null unless something assigns the container, hence the check.
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Main
        [STAThread]
        static void Main() 
        {
            // GetProcessesByName matches the process name without the .exe extension, so either
            // program running blocks the tool.
            if (System.Diagnostics.Process.GetProcessesByName("MiraTro").Length > 0 || System.Diagnostics.Process.GetProcessesByName("NeatWorks").Length > 0)
            {
                MessageBox.Show("This tool cannot reset contact sync information with " + Application.ProductName + " running.\r\n\r\nPlease quit " + Application.ProductName + " and try again.", "Cannot Reset", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                // Returning here means Application.Run is never reached, so the form is never
                // created.
                return;
            }

            Application.Run(new ccNRContactSyncResetForm());
        }
        #endregion

        #region Enable/DisableControls
        private void DisableControls()
        {
            // Only direct children of the form are touched, which here are the two buttons, so a
            // second reset cannot start mid-run.
            foreach (Control ctl in Controls)
                ctl.Enabled = false;
        }

        private void EnableControls()
        {
            foreach (Control ctl in Controls)
                ctl.Enabled = true;
        }
        #endregion

        #region Reset Buttons
        private void cmdResetOutlookSync_Click(object sender, System.EventArgs e)
        {
            DoReset(ContactSyncProduct.Outlook);
        }

        private void cmdResetPlaxoSync_Click(object sender, System.EventArgs e)
        {
            DoReset(ContactSyncProduct.Plaxo);
        }

        private void DoReset(ContactSyncProduct syncProduct)
        {
            // This is called before the try so that the finally block re-enables the buttons on
            // every outcome.
            DisableControls();

            try
            {
                Cursor = Cursors.WaitCursor;

                //Build sql string
                string sql = @"DELETE FROM ContactSync WHERE ContactSync.ContactSyncProductId IN (SELECT ContactSyncProductId FROM contactsyncproductlookup_system WHERE (contactsyncproductname = '{0}'))";
                    
                //Also reset the last contact sync date user_session value
                string lastSyncDate = DateTime.MinValue.ToString();
                // DateTime.MinValue.ToString() follows the current culture, for example "1/1/0001
                // 12:00:00 AM" under en-US.
                string updateLastSyncDatesql = "UPDATE UserSessionValue SET SessionValue = '" + lastSyncDate + "' WHERE SessionValueId = 36";
                NeatCommand c = new NeatCommand(updateLastSyncDatesql, DBConnection.GetConnection());
                // The UPDATE runs first, so if it throws, the DELETE never runs and the catch
                // block reports the failure.
                c.ExecuteNonQuery();
                
                // Formatting the enum inserts its name, so Plaxo produces contactsyncproductname =
                // 'Plaxo'.
                c.CommandText = string.Format(sql, syncProduct);

                //Execute query
                int rowsDeleted = c.ExecuteNonQuery();
                // The Act member has no case here, so no success message would be shown for it.
                switch (syncProduct)
                {
                    case ContactSyncProduct.Outlook:
                        MessageBox.Show(this, "Outlook Sync Options have been reset. (" + rowsDeleted + " sync entries deleted.)\nPlease try syncing Outlook from " + Application.ProductName + ".", "Outlook Sync Reset", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case ContactSyncProduct.Plaxo:
                        MessageBox.Show(this, "Plaxo Sync Options have been reset. (" + rowsDeleted + " sync entries deleted.)\nPlease try syncing Plaxo from " + Application.ProductName + ".", "Plaxo Sync Reset", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                }
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError("ccNRContactSyncResetForm", "DoReset", ex, ex.ToString(), false, true);
                MessageBox.Show(this, "There was a problem resetting sync options.", "Could not reset sync options", MessageBoxButtons.OK);
            }
            finally
            {
                // The cursor and buttons are restored whether the reset succeeded or failed.
                Cursor = Cursors.Default;
                EnableControls();
            }
        }
        #endregion
    }
}
