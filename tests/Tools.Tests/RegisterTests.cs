/*
 * Tests the registration tool through its real Main and its registration form, driven by WinForms
 * timers and by private fields reached through reflection. In the first test, two timers tick
 * while Main's dialogs run. One dismisses message boxes, the activation result and any other
 * window except the activation dialog, and records what each said. The other waits for that
 * dialog, fills it and presses its buttons. The second test builds a licence manager over
 * UserData, then checks the address the form's browser opens and the registration flag written to
 * the config file, which is restored afterwards.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AxSHDocVw;
using com.elmeren.gui.forms;
using com.elmeren.utilities;
using MiraTro.Components.Config;
using MiraTro.Components.Logging;
using NRRegister;
using Xunit;

namespace Tools.Tests
{
    /// <summary>
    /// The registration tool (NRRegister): its start with the main program's licence check, and its
    /// registration form, which runs only behind that check (here given the user's data directly).
    /// </summary>
    [Collection("Windows")]
    public class RegisterTests
    {
        /// <summary>
        /// The data a registered user's licence holds; it passes no licence check.
        /// </summary>
        private class UserData : inXheoLicenseHelper
        {
            public string SerialNumber { get { return "SER12-34567-ABCDE-FGHIJ"; } }
            public string UserFullName { get { return "Ann Marie Example"; } }
            public string UserEmail { get { return "ann@example.com"; } }
            public string ProductName { get { return "NeatWorks"; } }
            public string ProductVersion { get { return ""; } }
            public string MachineProfileHash { get { return ""; } }
            public bool SerialNumberIsValid(string serialNumber) { return false; }
            public void SaveEnteredData(string userFullName, string userEmail, string serialNumber) { }
            public void RemoveEnteredSerialNumber() { }
            public bool LicenseIsValid() { return false; }
        }

        /// <summary>
        /// Reads a private instance field of the object's runtime type by name; a wrong name leaves
        /// a null FieldInfo and so a NullReferenceException.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        [Fact]
        public void StartRefusesAnEmptyAndAWrongProductKey()
        {
            var seen = new List<string>();
            var step = 0;
            // Both are WinForms timers, so they tick only while Main's message loops run; the
            // closer checks every 200 ms and the script every 500 ms.
            using (var closer = new Timer { Interval = 200 })
            using (var script = new Timer { Interval = 500 })
            {
                // message boxes and the activation result are answered as they come up
                closer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // A form with a msgbox_text field counts as a message box and reports that
                        // text; the activation result reports its title.
                        var message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (message != null || form is inActivationResults)
                        {
                            seen.Add(message != null ? (string)message.GetValue(form) : form.Text);
                            // The window titled Activation Required is answered Yes so the cancel
                            // goes through; every other window is answered OK.
                            form.DialogResult = form.Text == "Activation Required" ? DialogResult.Yes : DialogResult.OK;
                            form.Close();
                        }
                        else if (!(form is inActivationDialog))
                        {
                            // Any other window except the activation dialog is recorded by its
                            // title and closed.
                            seen.Add(form.Text);
                            form.Close();
                        }
                    }
                };
                // the user fills the activation dialog: no product key, then a wrong one, then gives up
                script.Tick += (sender, e) =>
                {
                    // Waits until the activation dialog is open, then stops its timer so the steps
                    // below run only once.
                    var dialog = Application.OpenForms.OfType<inActivationDialog>().Cast<Form>().FirstOrDefault();
                    if (dialog == null)
                    {
                        return;
                    }
                    script.Stop();
                    Field<TextBox>(dialog, "txtFirstName").Text = "Ann";
                    Field<TextBox>(dialog, "txtLastName").Text = "Example";
                    Field<TextBox>(dialog, "txtEmail").Text = "ann@example.com";
                    // The first Continue comes after name and email with the key fields still
                    // empty, which is expected to raise the empty-key message first.
                    Field<Button>(dialog, "btnContinue").PerformClick();
                    // The four key parts form a key that must be rejected. If the dialog is still
                    // visible after the second Continue, step becomes 1, else -1.
                    var key = new[] { "ABCD1234", "12345", "ABCDE", "12345" };
                    for (int i = 0; i < 4; i++)
                    {
                        Field<TextBox>(dialog, "txtPK" + (i + 1)).Text = key[i];
                    }
                    Field<Button>(dialog, "btnContinue").PerformClick();
                    step = dialog.Visible ? 1 : -1;
                    // Cancel is expected to bring up the Activation Required question, which the
                    // closer answers Yes, and then an activation result ending with Activation
                    // Canceled.
                    Field<Button>(dialog, "btnCancel").PerformClick();
                };
                closer.Start();
                script.Start();
                // Main is private and static and takes the args array. It blocks in its dialogs'
                // message loops, which is where both timers tick.
                typeof(ccNRRegister).Assembly.GetType("NRRegister.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                                    .Invoke(null, new object[] { new[] { "noprocesscheck" } });
            }

            Assert.Equal(1, step);
            Assert.Equal(new[] { "You must enter your product key.", "The product key provided is invalid.", "Activation is required to continue. Are you sure you want to cancel?" }, seen.Take(3));
            Assert.EndsWith("Activation Canceled", Assert.Single(seen.Skip(3)));
        }

        [Fact]
        public void RegistrationFormShowsTheAddressWithTheUsersDataAndRecordsTheRegistration()
        {
            // The other three dependencies are passed as null; name, serial number and email come
            // from UserData.
            var licenseManager = new ccNRLicenseManager(new UserData(), null, null, null, new ccErrorLoggerInstance());
            // The stored registration value is saved so finally can put it back after the form
            // sets it to 1.
            string registration = ConfigFileManager.getValue(ConfigFileManager.sKEYVALUE_Registration);
            try
            {
                using (var form = new ccNRRegister { Email = "ann@example.com" })
                {
                    // DisplayRegistrationForm must accept the licence manager before the form is
                    // shown.
                    Assert.True(form.DisplayRegistrationForm(licenseManager));
                    form.Show();
                    var browser = Field<AxWebBrowser>(form, "WebBrowser");
                    var wait = Stopwatch.StartNew();
                    // Pumps messages for up to 5 seconds until the browser reports a location; if
                    // none comes, LocationURL stays null and the StartsWith check fails.
                    while (browser.LocationURL == null && wait.ElapsedMilliseconds < 5000)
                    {
                        Application.DoEvents();
                    }

                    // a middle name is left out; the edition and version follow from the registry
                    Assert.StartsWith("http://www.registration-site.example/customer_registration/NeatWorksRegistration.aspx?firstname=Ann&lastname=Example"
                                      + "&serialnumber=SER12-34567-ABCDE-FGHIJ&email=ann%40example.com&version=", browser.LocationURL);
                    // the page came without its submit button: the registration was sent
                    Assert.Equal("1", ConfigFileManager.getValue(ConfigFileManager.sKEYVALUE_Registration));
                    // The close button must be visible once the registration has been sent.
                    Assert.True(Field<Control>(form, "sbtnCloseWindow").Visible);
                }
            }
            finally
            {
                ConfigFileManager.setValue(ConfigFileManager.sKEYVALUE_Registration, registration);
            }
        }
    }
}
