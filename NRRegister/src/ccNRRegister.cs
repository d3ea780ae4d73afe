/*
 * Shows a registration web page in an embedded browser, with the query string pre-filled from the
 * license holder's name, serial number, email and product edition. DisplayRegistrationForm builds
 * the URL. It shows a temporary local placeholder page first and then navigates to the
 * registration page. Every completed document is checked for a submit button. When the button is
 * absent, the registration counts as sent: a config flag is written and a Close Window button
 * appears. A navigation error or the Close Window button ends the whole application, and Dispose
 * deletes the placeholder file. Email must be set before DisplayRegistrationForm runs, because it
 * is read into the URL at that point.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AxSHDocVw;
using DevExpress.XtraEditors;
using MiraTro.Components.Config;
using MiraTro.Components.Logging;
using MiraTro.Components.Utilities;
using com.elmeren.utilities;
using mshtml;

namespace NRRegister
{
    internal class ccNRRegister : Form
    {
        /// <summary>
        /// Edition codes that GetVersionString compares against the trimmed edition read from the
        /// registry.
        /// </summary>
        private const string BizEd = "BizCard";
        private const string ClaEd = "RunTimeValues";
        private const string EntEd = "Enterprise";
        private const string ProEd = ccRegistryManager.ProEd;

        /// <summary>
        /// Display names sent in the version parameter, each followed by a space and the registry
        /// version.
        /// </summary>
        private const string sNRBiz = "Neat Business Cards";
        private const string sNRCla = "MiraTro Classic";
        private const string sNREnt = "MiraTro Enterprise";
        private const string sNRPro = "MiraTro Professional";

        private const string sRegistrationDirURI = "http://www.registration-site.example/customer_registration/NeatWorksRegistration.aspx";

        /// <summary>
        /// Temp file path for the placeholder page; it is set once in the constructor and removed
        /// in Dispose.
        /// </summary>
        private readonly string loadingFileName;
        private IContainer components;
        private string email;
        private SimpleButton sbtnCloseWindow;
        private string user;
        private AxWebBrowser WebBrowser;

        public ccNRRegister()
        {
            InitializeComponent();
            // Path.GetTempFileName creates an empty file on disk, so there is a file to delete
            // even if the form is never shown.
            loadingFileName = Path.GetTempFileName();

            SetFormText(Application.ProductName + " Registration");
        }

        public string User
        {
            get { return user; }
            set { user = value; }
        }

        public string Email
        {
            get { return email; }
            set { email = value; }
        }

        private void SetFormText(string text)
        {
            Text = text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // Failures to delete are swallowed so that base.Dispose still runs.
                if (File.Exists(loadingFileName))
                {
                    try
                    {
                        File.Delete(loadingFileName);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns true once both navigations have been started. Returns false when the license has
        /// no full name, or after showing an error box when writing or navigating throws. Later
        /// success or failure arrives through the two handlers.
        /// </summary>
        public bool DisplayRegistrationForm(ccNRLicenseManager licenseManager)
        {
            // Values passed by ref to Navigate for flags, target frame, post data and headers:
            // zero flags and empty strings.
            object empty = 0;
            object empty2 = string.Empty;
            object empty3 = string.Empty;
            object empty4 = string.Empty;

            WebBrowser.DocumentComplete += WebBrowser_DocumentComplete;
            WebBrowser.NavigateError += WebBrowser_NavigateError;

            var userFullName = licenseManager.UserFullName;
            var serialNumber = licenseManager.SerialNumber;

            if (userFullName != null)
            {
                // Splitting on spaces and dropping empty entries. "Ann Marie Lee" gives first
                // "Ann" and last "Lee", with the middle name dropped. "Cher" gives first "Cher"
                // and last "". A blank name gives two empty strings.
                var names = userFullName.Split(new[] {" "}, StringSplitOptions.RemoveEmptyEntries);
                string firstName;
                string lastName;
                if (names.Length == 2)
                {
                    firstName = names[0];
                    lastName = names[1];
                }
                else
                {
                    firstName = names.Length > 0 ? names[0] : "";
                    lastName = names.Length > 1 ? names[names.Length - 1] : "";
                }

                // Empty string when the registry edition matches none of the known codes.
                var neatworksEdition = GetVersionString();

                // Every value is escaped as URI data; a null serial number or email is sent as an
                // empty value.
                var registrationURL = sRegistrationDirURI + "?firstname=" + Uri.EscapeDataString(firstName) +
                                      "&lastname=" + Uri.EscapeDataString(lastName) +
                                      "&serialnumber=" + Uri.EscapeDataString(serialNumber ?? "") +
                                      "&email=" + Uri.EscapeDataString(email ?? "") +
                                      "&version=" + Uri.EscapeDataString(neatworksEdition);

                try
                {
                    // Create a blank page to start with while recovering mshtml document object
                    File.WriteAllText(loadingFileName, "<html><body>Loading...  Please wait</body></html>");
                    WebBrowser.Navigate(loadingFileName);

                    // This navigation replaces the placeholder; DocumentComplete fires for each
                    // page that finishes loading.
                    WebBrowser.Navigate(registrationURL, ref empty, ref empty2, ref empty3, ref empty4);
                    return true;
                }
                catch (Exception)
                {
                    MessageBox.Show("The " + Application.ProductName +
                                    " registration server could not be contacted, please check your internet connection and try again.",
                        Application.ProductName + " Registration Failed");
                }
            }
            return false;
        }

        /// <summary>
        /// Exits the whole application, not only this form, after telling the user.
        /// </summary>
        private static void WebBrowser_NavigateError(object sender, DWebBrowserEvents2_NavigateErrorEvent e)
        {
            MessageBox.Show("The " + Application.ProductName +
                            " registration server could not be contacted, please check your internet connection and try again.",
                Application.ProductName + " Registration Failed");
            Application.Exit();
        }

        private static void updateConfigFile()
        {
            // Persists the marker that registration has been submitted.
            ConfigFileManager.setValue("Registration", "1");
        }

        private void WebBrowser_DocumentComplete(object sender, DWebBrowserEvents2_DocumentCompleteEvent e)
        {
            try
            {
                // A cast failure, or a failed lookup, lands in the catch below and is reported in
                // a message box.
                var htmlDocument = (IHTMLDocument2) WebBrowser.Document;
                var htmlButtonElement = (HTMLButtonElement) htmlDocument.all.item("btnSubmit");

                // Check to see if the submit button is not there, if this the case, the registration was sent
                if (htmlButtonElement == null)
                {
                    updateConfigFile();

                    // The button starts hidden and disabled in InitializeComponent, so this is its
                    // only way to appear.
                    sbtnCloseWindow.Visible = true;
                    sbtnCloseWindow.Enabled = true;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message + " @ " + exception.StackTrace,
                    Application.ProductName + " Registration");
            }
        }

        private void sbtnCloseWindow_Click(object sender, EventArgs e)
        {
            // Ends the application rather than just closing the form.
            Application.Exit();
        }

        private static string GetVersionString()
        {
            // Example: an edition code equal to ClaEd with version "3.0" yields sNRCla + " 3.0".
            var edition = ccRegistryManager.getEdition().Trim();
            var version = ccRegistryManager.getVersion().Trim();

            var neatworksEdition = "";

            if (edition.Equals(ClaEd))
            {
                neatworksEdition = sNRCla + " " + version;
            }
            else if (edition.Equals(EntEd))
            {
                neatworksEdition = sNREnt + " " + version;
            }
            else if (edition.Equals(ProEd))
            {
                neatworksEdition = sNRPro + " " + version;
            }
            else if (edition.Equals(BizEd))
            {
                neatworksEdition = sNRBiz + " " + version;
            }

            return neatworksEdition;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The browser fills the form. The close button is added to Controls first, which puts it
        /// in front of the browser at the top right.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof (ccNRRegister));
            WebBrowser = new AxWebBrowser();
            sbtnCloseWindow = new SimpleButton();
            ((ISupportInitialize) WebBrowser).BeginInit();
            SuspendLayout();
            WebBrowser.Dock = DockStyle.Fill;
            WebBrowser.Enabled = true;
            WebBrowser.Location = new Point(0, 0);
            ((AxHost) WebBrowser).OcxState = (AxHost.State) resources.GetObject("WebBrowser.OcxState");
            WebBrowser.Size = new Size(784, 757);
            WebBrowser.TabIndex = 0;
            sbtnCloseWindow.Enabled = false;
            sbtnCloseWindow.Location = new Point(672, 24);
            sbtnCloseWindow.Name = "sbtnCloseWindow";
            sbtnCloseWindow.Size = new Size(88, 24);
            sbtnCloseWindow.TabIndex = 2;
            sbtnCloseWindow.Text = "Close Window";
            sbtnCloseWindow.Visible = false;
            sbtnCloseWindow.Click += sbtnCloseWindow_Click;
            AutoScaleBaseSize = new Size(5, 13);
            ClientSize = new Size(784, 757);
            Controls.Add(sbtnCloseWindow);
            Controls.Add(WebBrowser);
            Icon = ((Icon) (resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            Name = "ccNRRegister";
            StartPosition = FormStartPosition.CenterScreen;
            ((ISupportInitialize) WebBrowser).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
