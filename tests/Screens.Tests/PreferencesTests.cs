/*
 * Drives the preferences pieces directly. The backup control saves its reminder settings, which
 * are read back through a new BackupConfig, and then runs a backup to a file in App.DataFolder;
 * the test polls until the backup ends. Form image lists must load from resources. After an
 * expense report line is inserted, OK on the personalize form must close it without messages or
 * errors. A location typed on the profile tab must join the location list once validated.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using com.elmeren.gui.controls;
using com.elmeren.gui.forms;
using com.elmeren.utilities;
using DevExpress.XtraEditors;
using MiraTro.Components.Backup;
using Xunit;

namespace Screens.Tests
{
    public class PreferencesTests
    {
        private static App App { get { return App.Instance; } }

        [Fact]
        public void BackupTabKeepsTheReminderAndBacksUpNow()
        {
            // The file's length and name are checked after the backup.
            string file = Path.Combine(App.DataFolder, "now.nwbak");
            BackupControl control = null;
            Form host = null;
            bool remind = false;
            int days = 0;
            App.Run(() =>
            {
                host = new Form();
                control = new BackupControl();
                host.Controls.Add(control);
                host.Show();

                // the opposite of what the config holds, so the tab has a change to keep
                var check = (CheckBox)App.Find(control, "chkReminder");
                var number = (NumericUpDown)App.Find(control, "nudReminderDays");
                remind = !check.Checked;
                // days always differs from the loaded value: 14 becomes 21, and any other value
                // becomes 14.
                days = number.Value == 14 ? 21 : 14;
                check.Checked = remind;
                number.Value = days;
                // The changed values make the control dirty, and Save must clear that.
                Assert.True(control.IsDirty);
                control.Save();
                Assert.False(control.IsDirty);

                control.BackupFilePath = file;
                control.BackupEnabled = true;
                App.Click(control, "btnBackup");
            });
            // A new BackupConfig must return the reminder values Save wrote.
            var config = new BackupConfig();
            Assert.Equal(remind, config.ReminderEnabled);
            Assert.Equal(days, config.ReminderIntervalDays);

            // the backup runs on its own thread and reports through the view
            for (int i = 0; i < 300 && App.Run(() => control.BackupIsRunning || !App.Find(control, "btnBackup").Enabled); i++)
            {
                // Up to 300 tries of 100 ms, about 30 seconds, while the backup is running or its
                // button is still disabled.
                Thread.Sleep(100);
            }
            // When the backup is done, the status must say so, the file must not be empty, and the
            // config must record the file's name.
            App.Run(() => Assert.Contains("backed up", App.Find(control, "lblStatus").Text));
            Assert.True(new FileInfo(file).Length > 0);
            Assert.Equal(Path.GetFileName(file), config.LastBackupFile);
            App.Run(() => host.Close());
        }

        [Fact]
        public void FormsReadTheirImageListsFromTheirResources()
        {
            App.Run(() =>
            {
                using (var form = new ccImageListForm())
                {
                    // 5 and 3 are the number of images each list must load from the form's
                    // resources.
                    Assert.Equal(5, form.getPaperClipIconsImageList().Images.Count);
                    Assert.Equal(3, form.getThumTacksIconsImageList().Images.Count);
                }
                // Reading the static icon checks that its resource loads.
                Assert.NotNull(ToolBarIcons.SearchButtonIcon);
            });
        }

        [Fact]
        public void PreferencesOkAfterTheReceiptsScreenShowsNoError()
        {
            var screen = App.Screen<ccExpenseReportManagerScreen>(enumObjectTypes.ExpenseReportManagerScreen);
            // Cleared so that only this test's errors count; the failure message lists every one
            // of them.
            App.Errors.Clear();
            App.Run(() =>
            {
                // An expense report line is inserted first, so OK is tested with the receipts
                // screen in that state.
                screen.InsertExpenseReportLine();
                var form = new ccPersonalizeForm();
                form.setTabFocus(enumPersonalizeTabs.UserRules);
                form.Show(App.Main);
                // a rule ticked and unticked leaves the preferences changed for OK to save
                var taxable = (CheckEdit)App.Find(form, "chkTaxable");
                taxable.Checked = !taxable.Checked;
                taxable.Checked = !taxable.Checked;
                App.Messages.Clear();
                App.Click(form, "btnOk");
                // OK must hide the form.
                Assert.False(form.Visible);
                // saved preferences close without asking to cancel changes
                Assert.Empty(App.Messages);
            });
            Assert.True(App.Errors.Count == 0, string.Join("\n", App.Errors.ToArray()));
        }

        [Fact]
        public void ALocationTypedInThePreferencesJoinsTheLocationListWhenTheBoxIsLeft()
        {
            App.Screen<ccExpenseReportManagerScreen>(enumObjectTypes.ExpenseReportManagerScreen);
            App.Errors.Clear();
            App.Run(() =>
            {
                using (var form = new ccPersonalizeForm())
                {
                    form.setTabFocus(enumPersonalizeTabs.UserProfiles);
                    form.Show(App.Main);
                    var location = (ComboBoxEdit)App.Find(form, "LocationNameId");
                    location.Text = "Harbour Office";
                    // DoValidate does what leaving the box does. The typed location must then have
                    // an ID in the shared location list.
                    location.DoValidate();
                    Assert.NotNull(com.elmeren.state.ccObjectManager.getListManager().getList(enumObjectTypes.LocationNameId).GetIDByValue("Harbour Office"));
                }
            });
            // Any error raised during validation or while the form is disposed fails the test, and
            // the failure message lists the errors.
            Assert.True(App.Errors.Count == 0, string.Join("\n", App.Errors.ToArray()));
        }
    }
}
