/*
 * Lets the user choose how contacts sync with Outlook or with Plaxo, and saves that choice on the
 * session returned by ccObjectManager.getUserSession(). The constructor reads the saved sync type
 * into eContactSyncType and calls ResetForm, which recreates every control, sets the runtime
 * texts, restores the saved direction and filters, and then applies the tab layout for that type.
 * On the Outlook tab, the radio buttons and the Setup* methods keep each contact group and its
 * combo consistent, and Save and Close writes the direction and filters through
 * SaveSyncConfiguration. On the Plaxo tab, credentials are tested asynchronously through a new
 * PlaxoSyncManager, which may first fetch a client ID. The Choose buttons switch eContactSyncType
 * and rebuild the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MiraTro.Components.Controls.Buttons;
using com.elmeren.state;
using com.elmeren.gui.controls;
using com.elmeren.user;
using com.elmeren.utilities;
using com.elmeren.utilities.export;
using MiraTro.Components.Forms;
using MiraTro.Components.Help;
using Microsoft.Office.Interop.Outlook;
using Application = System.Windows.Forms.Application;
using System.Drawing.Imaging;
using System.Drawing;

namespace com.elmeren.gui.forms {
    /// <summary>
    /// A tabbed dialog with three tabs: an Outlook settings tab, a Plaxo credentials tab, and a tab
    /// for choosing between the two services. Which tabs show depends on eContactSyncType.
    /// </summary>
    [System.ComponentModel.DesignerCategory("Form")]
    internal class ConfigureContactSync : BaseNeatForm {
        /// <summary>
        /// SetupForm compares this with the number before the first dot of Outlook's version text.
        /// A major version of 8 or lower is below it, so the Outlook option is marked unavailable.
        /// </summary>
        private const int MinOutlookVersion = 9;
        /// <summary>
        /// Fixed category names offered in the Outlook combo. They are appended after the designer
        /// items on every rebuild.
        /// </summary>
        private readonly string[] asOlCategory = { "Business", "Competition", "Favorites", "Gifts", "Goals/Objectives", "Holiday", "Holiday Cards", "Hot Contacts", "Ideas", "International", "Key Customer", "Miscellaneous", "Personal", "Phone Calls", "Status", "Strategies", "Suppliers", "Time & Expenses", "VIP", "Waiting" };
        /// <summary>
        /// Only cm_TestLoginAsyncComplete sets this to true, and btnPlaxoSave_Click reads it to
        /// decide whether to offer a test first. ResetForm does not touch it, so a successful test
        /// still counts after a Choose button rebuilds the form.
        /// </summary>
        private bool bHasTestedPlaxo;
        /// <summary>
        /// Chooses the layout SetupForm applies. Changing this field does not change the session;
        /// the session's ContactSyncType is written only by the two save paths.
        /// </summary>
        private ContactSyncType eContactSyncType;

        /// <summary>
        /// These hold the full-colour images of the two choice panels. SetupForm shows each one
        /// either as it is or as a gray copy from GrayScale.
        /// </summary>
        private Image _defaultOutlookImage;
        private Image _defaultPlaxoImage;

        #region ControlDeclarations
        private GroupBox gboxTransferDirection;
        private RadioButton rbBothWays;
        private RadioButton rbNRtoOL;
        private RadioButton rbOLToNR;
        private StandardButton btnOk;
        private GroupBox gboxNRToOL;
        private GroupBox gboxTxfrType;
        private StandardButton btnCancel;
        private GroupBox gboxOLToNR;
        /// <summary>
        /// rbOLCategory and rbAllOutlookContacts share gboxOLToNR, so checking one clears the
        /// other. rbNRCategory and rbAllNRContacts are paired the same way in gboxNRToOL.
        /// </summary>
        private RadioButton rbOLCategory;
        private RadioButton rbAllOutlookContacts;
        private RadioButton rbNRCategory;
        private RadioButton rbAllNRContacts;
        private ToolTip tTip;
        /// <summary>
        /// Holds ccListItem objects. GetSelectedMiraTroContactTypeToSync casts the selected item
        /// back to ccListItem to read its ID.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cmbNRContactType;
        /// <summary>
        /// Holds plain category strings. The value saved is EditValue as text, so it can also be a
        /// category that is not in the list.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cmbOutlookContactCategory;
        private Panel pnlInfoIcon;
        private System.Windows.Forms.Label lblInstructions;
        private DevComponents.DotNetBar.TabControl tcTabs;
        private DevComponents.DotNetBar.TabControlPanel tcpOutlookSync;
        private Panel panel1;
        private DevComponents.DotNetBar.TabItem tiConfigureOutlook;
        private DevComponents.DotNetBar.TabControlPanel tcpAdvanced;
        private DevComponents.DotNetBar.TabItem tiAdvanced;
        private Panel pnlChangeConfigChoice;
        private DevComponents.DotNetBar.ExpandablePanel epOutlook;
        private DevComponents.DotNetBar.ExpandablePanel epPlaxo;
        private PictureBox pbOutlook;
        private PictureBox pbPlaxo;
        private StandardButton btnChooseOutlook;
        private StandardButton btnChoosePlaxo;
        private DevComponents.DotNetBar.TabControlPanel tcpConfigurePlaxo;
        private DevComponents.DotNetBar.TabItem tiConfigurePlaxo;
        private Label lblNoOutlook;
        private Panel pnlConfigurePlaxoSync;
        private Label lblPassword;
        private Label lblLogin;
        private TextBox tbPlaxoPassword;
        private TextBox tbPlaxoLogin;
        private Label lblConfigurePlaxoSync;
        private PictureBox pbPlaxoPicture_InConfigurePlaxoSync;
        private StandardButton btnPlaxoSave;
        private StandardButton btnPlaxoTest;
        private Label lblConfigurePlaxInstructions;
        /// <summary>
        /// Shown while a Plaxo test is running. It is hidden again only by the two async completion
        /// handlers.
        /// </summary>
        private PictureBox pbTestWait;
        /// <summary>
        /// Every Plaxo message is shown here: empty-field errors, no network, communication errors,
        /// and test results.
        /// </summary>
        private Label lblTestSuccessful;
        private PictureBox pbOutlookPicture_ConfigureOutlookSync;
        private System.ComponentModel.IContainer components;
        private Label lblConfigurePlaxoInfo;
        private LinkLabel llPlaxoSignUp;
        private Label lblConfigOutlookInfo1;
        private LinkLabel lnkSignUpWithPlaxo;
        private Label lblConfigPlaxoInfo2;
        private Label lblConfigPlaxoInfo1;
        private Label lblConfigOutlookInfo2;
        private Label lblPlaxoSelected;
        private Label lblConfigPlaxoInfo3;
        private Label lblConfigOutlookInfo3;
        private Label lblConfigOutlookInfo4;
        private StandardButton btnPlaxoCancel;
        private Panel pnlInfoIcon_ConfigPlaxo;
        private Panel pnlInfoIcon_Plaxo;
        private Panel pnlInfoIcon_ConfigOutlook;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel plaxoLayoutPanel;
        private TableLayoutPanel outlookLayoutPanel;
        #endregion

        #region Constructor

        public ConfigureContactSync() {
            // Read once here. SetupForm branches on this field, and the Choose buttons overwrite
            // it before rebuilding.
            eContactSyncType = ccObjectManager.getUserSession().ContactSyncType;
            ResetForm();
            // Each call clears and recreates every control and reads the session again, so the
            // controls and values in use after construction are those built by this second call.
            ResetForm();
        }

        /// <summary>
        /// Rebuilds the whole form from its designer state: it clears every control, re-creates
        /// them, refills texts and saved choices, then applies the layout for eContactSyncType. The
        /// Choose buttons rely on this to switch layouts.
        /// </summary>
        private void ResetForm() {
            // Clearing first matters because InitializeComponent adds a new tcTabs to Controls.
            // Without the clear, the form would keep the old tab control next to the new one.
            Controls.Clear();
            // This assigns a new instance to every control field. Any reference to a control taken
            // before this line now points to a control that is no longer on the form.
            InitializeComponent();
            // The default images are captured straight after InitializeComponent and before
            // SetupForm grays them, so GrayScale always starts from the full-colour designer image
            // even when the form is rebuilt.
            _defaultOutlookImage = pbOutlook.Image;
            _defaultPlaxoImage = pbPlaxo.Image;


            // Brings each layout panel to the front of its own expandable panel's z-order, above
            // the labels and buttons added to the same parent.
            plaxoLayoutPanel.BringToFront();
            outlookLayoutPanel.BringToFront();
            
            // The order matters. ResetAllLabels ends in DoSecondaryInitialization, which restores
            // the Checked states, and SetupForm then replays the click handler for whichever
            // direction is checked.
            ResetAllLabels();
            SetupForm();
        }

        /// <summary>
        /// These texts depend on Application.ProductName and token replacement, so they are set at
        /// runtime instead of in the designer. This method also reloads the saved choices through
        /// DoSecondaryInitialization.
        /// </summary>
        private void ResetAllLabels() {
            rbOLToNR.Text = "MS Outlook => " + Application.ProductName + ". Sync one way from MS Outlook with " + Application.ProductName + ".";
            rbNRtoOL.Text = Application.ProductName + " => MS Outlook. Sync one way from " + Application.ProductName + " with MS Outlook.";
            rbBothWays.Text = Application.ProductName + " <==> MS Outlook. Sync both ways between " + Application.ProductName + " and  MS Outlook.";
            gboxOLToNR.Text = "MS Outlook >> " + Application.ProductName;
            rbAllOutlookContacts.Text = "Sync ALL contacts in MS Outlook with " + Application.ProductName;
            gboxNRToOL.Text = Application.ProductName + " >> MS Outlook";
            rbNRCategory.Text = "Sync ONLY " + Application.ProductName + " contacts of  \"Contact Type\":";
            rbAllNRContacts.Text = "Sync ALL contacts in " + Application.ProductName + " with MS Outlook";
            lblInstructions.Text = "Use this window to configure sync settings between " + Application.ProductName + " and MS Outlook.";
            // DeTokenize replaces the {ProdName} placeholders. Some of the texts below join
            // Application.ProductName directly instead, and lblConfigOutlookInfo1 uses both ways.
            lblConfigurePlaxoInfo.Text = ccTokenManager.DeTokenize("Plaxo is a free, online service that allows you to sync contact information across applications, including: {ProdName}; Outlook; Outlook Express; Thunderbird; Yahoo! Mail; and Plaxo's own online contact manager, among others.  If you already have a Plaxo account, simply enter your login information above.  If you would like to sign up for Plaxo and start using their services, then click the link below.");
            lblConfigurePlaxInstructions.Text = ccTokenManager.DeTokenize("Enter in your Plaxo login information below.  Remember, your Plaxo login is either your email address, or your AIM screen name.  Once you've entered the appropriate information, click the \"Test\" button to test your login.  Click \"Save and Close\" to save your login information.");
            lblConfigOutlookInfo1.Text = ccTokenManager.DeTokenize("{ProdName} has the ability to sync data with Outlook.  When syncing data between these two applications, {ProdName} allows you to choose the direction in which you'd like to sync your data and the type of contact information you'd like to sync.\n\n" + Application.ProductName + " requires Outlook XP or newer to perform the Outlook Sync.");
            lblConfigPlaxoInfo1.Text = ccTokenManager.DeTokenize("Plaxo is a free, online service that allows you to sync contact information across applications including {ProdName}; Outlook; Outlook Express; Thunderbird; Yahoo! Mail; and Plaxo's own online contact manager, among others.  If you would like to sign up for Plaxo's services, then click the link below.");
            // This runs last, so the saved choices go into the controls InitializeComponent has
            // just created.
            DoSecondaryInitialization();

            
        }
        #endregion

        #region PrivateMethods
        /// <summary>
        /// The sync type decides which tabs are shown: None leaves only the choice tab and grays
        /// both images, while Outlook or Plaxo hides the other service's tab. This also runs again
        /// from Load.
        /// </summary>
        private void SetupForm() {
            // A value outside these three cases changes nothing here, so the designer's tab
            // visibility stays as it is.
            switch (eContactSyncType)
            {
                case ContactSyncType.None:
                    tiConfigureOutlook.Visible = false;
                    tcpOutlookSync.Visible = false;
                    tiConfigurePlaxo.Visible = false;
                    tcpConfigurePlaxo.Visible = false;
                    // With no service chosen, the choice tab is the only visible tab, and its
                    // caption changes to a question.
                    tiAdvanced.Text = "How would you like to sync?";
                    pbOutlook.Image = GrayScale(_defaultOutlookImage);
                    pbPlaxo.Image = GrayScale(_defaultPlaxoImage);
                    break;
                case ContactSyncType.Outlook:
                    tiConfigurePlaxo.Visible = false;
                    tcpConfigurePlaxo.Visible = false;
                    btnChooseOutlook.Visible = false;
                    lblPlaxoSelected.Visible = false;
                    lblNoOutlook.Text = "Outlook Sync is currently selected.";
                    lblNoOutlook.Visible = true;
                    // Gives the chosen service's panel an Ivory gradient, in place of the
                    // Gainsboro set in the designer.
                    epOutlook.Style.BackColor2.Color = Color.Ivory;
                    pbOutlook.Image = _defaultOutlookImage;
                    pbPlaxo.Image = GrayScale(_defaultPlaxoImage);
                    break;
                case ContactSyncType.Plaxo:
                    tiConfigureOutlook.Visible = false;
                    tcpOutlookSync.Visible = false;
                    btnChoosePlaxo.Visible = false;
                    // Fills the fields with the stored login so they can be tested or saved again.
                    // The password box masks its text because UseSystemPasswordChar is set in the
                    // designer.
                    tbPlaxoLogin.Text = ccObjectManager.getUserSession().PlaxoClientUserID;
                    tbPlaxoPassword.Text = ccObjectManager.getUserSession().PlaxoClientPassword;
                    lblPlaxoSelected.Visible = true;
                    epPlaxo.Style.BackColor2.Color = Color.Ivory;
                    pbOutlook.Image = GrayScale(_defaultOutlookImage);
                    pbPlaxo.Image = _defaultPlaxoImage;
                    break;
            }

            // This probe runs after the switch, so its "Unavailable" text replaces the "currently
            // selected" text set above whenever Outlook cannot be used.
            try {
                // Creating the interop application object is the availability check. Any exception
                // from creating it or reading its version falls to the catch below.
                ApplicationClass ocl = new ApplicationClass();
                // The major version is the text before the first dot, so a Version of "12.0..."
                // gives 12. A failure to create the application or to parse the version ends in
                // the catch below and is reported as not installed.
                int mj = int.Parse(ocl.Version.Split(".".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[0]);
                // Below this major version, the Outlook option is shown as unavailable and its
                // Choose button is hidden.
                if (mj < MinOutlookVersion) {
                    lblNoOutlook.Text = "Unavailable - Unsupported Outlook version.";
                    lblNoOutlook.Visible = true;
                    // Hiding the Choose button stops an unsupported Outlook from being chosen. The
                    // Outlook settings tab itself is still shown if Outlook was already the saved
                    // type.
                    btnChooseOutlook.Visible = false;
                }
            }// could not start outlook
            catch (System.Exception) {
                lblNoOutlook.Text = "Unavailable - Outlook is not installed.";
                lblNoOutlook.Visible = true;
                btnChooseOutlook.Visible = false;
            }

            // Setting Checked from code raises no Click event, so the handler for the restored
            // direction is replayed here to bring the two contact groups and their combos into
            // line with it.
            if (rbBothWays.Checked) {
                // The handlers ignore sender and e, so passing null is enough to run the same
                // setup a real click would.
                rbBothWays_Click(null, null);
            } else if (rbNRtoOL.Checked) {
                rbNRtoOL_Clicked(null, null);
            } else if (rbOLToNR.Checked) {
                rbOLToNR_Click(null, null);
            }
        }

        /// <summary>
        /// Restores the saved choices into the controls. WhatToTransferFromNR is 0 for all contacts
        /// or a contact type ID, and WhatToTransferFromOL is "0" for all contacts or a category
        /// name.
        /// </summary>
        private void DoSecondaryInitialization() {
            // Hiding the text editor makes this combo pick-only. The Outlook category combo keeps
            // its editor, so it can show and save free text.
            cmbNRContactType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            cmbNRContactType.SelectedIndex = 0;
            // Constructed for its effect on cmbNRContactType, and no reference is kept. The item
            // count below is checked after it runs.
            new ccPersistentComboBox(cmbNRContactType, enumObjectTypes.ContactTypeId);
            // With no contact types in the list, only the all-contacts choice can be made.
            if (cmbNRContactType.Properties.Items.Count == 0) {
                rbNRCategory.Enabled = false;
            }

            DevExpress.XtraEditors.Controls.ComboBoxItemCollection col = cmbOutlookContactCategory.Properties.Items;
            col.AddRange(asOlCategory);
            cmbOutlookContactCategory.SelectedIndex = 0;

            ccUserSession userSession = ccObjectManager.getUserSession();
            // The final else covers OutlookToMiraTro and any other stored direction, so an unknown
            // value restores as Outlook-to-product.
            if (userSession.SyncDirection == enumSyncDirection.BiDirectional) {
                rbBothWays.Checked = true;
                if (userSession.WhatToTransferFromNR == 0) {
                    rbAllNRContacts.Checked = true;
                    // Only this branch disables the combos. In the one-way branches the combo
                    // stays enabled here until SetupForm's replayed handler runs the Setup* method
                    // that disables it.
                    cmbNRContactType.Enabled = false;
                } else {
                    rbNRCategory.Checked = true;
                    SelectNRContactType(userSession.WhatToTransferFromNR);
                }

                // The Outlook filter is stored as a string, so "all contacts" is the text "0" and
                // not a number.
                if (userSession.WhatToTransferFromOL == "0") {
                    rbAllOutlookContacts.Checked = true;
                    cmbOutlookContactCategory.Enabled = false;
                } else {
                    rbOLCategory.Checked = true;
                    if (col.IndexOf(userSession.WhatToTransferFromOL) != -1) {
                        cmbOutlookContactCategory.SelectedIndex = col.IndexOf(userSession.WhatToTransferFromOL);
                    } else {
                        // A saved category missing from the fixed list is still shown, as free
                        // text in the editor.
                        cmbOutlookContactCategory.EditValue = userSession.WhatToTransferFromOL;
                    }
                }
            } else if (userSession.SyncDirection == enumSyncDirection.MiraTroToOutlook) {
                rbNRtoOL.Checked = true;
                if (userSession.WhatToTransferFromNR == 0) {
                    rbAllNRContacts.Checked = true;
                } else {
                    rbNRCategory.Checked = true;
                    SelectNRContactType(userSession.WhatToTransferFromNR);
                }
                // In one-way modes the disabled group for the other side still gets a default, so
                // each group always has one button checked.
                rbAllOutlookContacts.Checked = true;
            } else {
                rbOLToNR.Checked = true;
                if (userSession.WhatToTransferFromOL == "0") {
                    rbAllOutlookContacts.Checked = true;
                } else {
                    rbOLCategory.Checked = true;
                    if (col.IndexOf(userSession.WhatToTransferFromOL) != -1) {
                        cmbOutlookContactCategory.SelectedIndex = col.IndexOf(userSession.WhatToTransferFromOL);
                    } else {
                        cmbOutlookContactCategory.EditValue = userSession.WhatToTransferFromOL;
                    }
                }
                rbAllNRContacts.Checked = true;
            }
        }

        /// <summary>
        /// Selection is by list item identity. If the item is not in the combo, IndexOf gives -1,
        /// the selection is cleared, and saving in category mode stops with the alert.
        /// </summary>
        private void SelectNRContactType(int whatToTransfer) {
            // The ccListItem found by ID is looked up in the combo with IndexOf. A different
            // instance that holds the same ID may not be matched, depending on how ccListItem
            // defines equality.
            ccListItem ccli = ccObjectManager.getListManager().getList(enumObjectTypes.ContactTypeId).GetItemById(whatToTransfer);
            DevExpress.XtraEditors.Controls.ComboBoxItemCollection col = cmbNRContactType.Properties.Items;
            cmbNRContactType.SelectedIndex = col.IndexOf(ccli);
        }

        /// <summary>
        /// Makes sure each group has a checked button, then disables any category combo whose group
        /// is set to all contacts.
        /// </summary>
        private void SetupBidirectionalSync() {
            // These Setup* methods only ever disable a combo. A combo is enabled only by the
            // category radio buttons' click handlers, btnNRCategory_Click and btnOLCategory_Click.
            gboxNRToOL.Enabled = true;
            gboxOLToNR.Enabled = true;

            // If neither button in the group is checked, all contacts is chosen as the default.
            // Each enabled group then always has one button checked.
            if (!SyncAllMiraTroContacts() && !SyncByMiraTroCategory()) {
                rbAllNRContacts.Checked = true;
                DisableSelectionOfMiraTroContactType();
            }

            if (!SyncAllOutlookContacts() && !SyncByOutlookCategory()) {
                rbAllOutlookContacts.Checked = true;
                DisableSelectionOfOutlookContactType();
            }

            // When the group is set to a category, the combo's Enabled state is left as it is. The
            // combo stays disabled until the category button is clicked.
            if (SyncAllMiraTroContacts()) {
                DisableSelectionOfMiraTroContactType();
            }

            if (SyncAllOutlookContacts()) {
                DisableSelectionOfOutlookContactType();
            }
        }

        /// <summary>
        /// Disables the Outlook group but keeps its checked button, so switching back to both ways
        /// restores the earlier Outlook filter.
        /// </summary>
        private void SetupSyncFromMiraTroToOutlook() {
            gboxOLToNR.Enabled = false;
            gboxNRToOL.Enabled = true;

            if (!SyncAllMiraTroContacts() && !SyncByMiraTroCategory()) {
                rbAllNRContacts.Checked = true;
                DisableSelectionOfMiraTroContactType();
            }

            if (SyncAllMiraTroContacts()) {
                DisableSelectionOfMiraTroContactType();
            }
        }

        /// <summary>
        /// Sets cmbOutlookContactCategory.Enabled directly, which has the same effect as
        /// DisableSelectionOfOutlookContactType.
        /// </summary>
        private void SetupSyncFromOutlookToMiraTro() {
            gboxNRToOL.Enabled = false;
            gboxOLToNR.Enabled = true;

            if (!SyncAllOutlookContacts() && !SyncByOutlookCategory()) {
                rbAllOutlookContacts.Checked = true;
                cmbOutlookContactCategory.Enabled = false;
            }

            if (SyncAllOutlookContacts()) {
                cmbOutlookContactCategory.Enabled = false;
            }
        }

        private void DisableSelectionOfMiraTroContactType() {
            cmbNRContactType.Enabled = false;
        }

        /// <summary>
        /// These predicates read Checked live. They always reflect the controls from the latest
        /// rebuild, not values cached when the form was built.
        /// </summary>
        private bool SyncAllMiraTroContacts() {
            return rbAllNRContacts.Checked;
        }

        private bool SyncAllOutlookContacts() {
            return rbAllOutlookContacts.Checked;
        }

        private bool SyncByMiraTroCategory() {
            return rbNRCategory.Checked;
        }

        private bool SyncByOutlookCategory() {
            return rbOLCategory.Checked;
        }

        /// <summary>
        /// SaveSyncConfiguration tests the three direction predicates in this order. If none is
        /// checked, no direction branch runs, and the sync type is still set to Outlook and saved.
        /// </summary>
        private bool SyncBidirectional() {
            return rbBothWays.Checked;
        }

        private bool SyncFromMiraTroToOutlook() {
            return rbNRtoOL.Checked;
        }

        private bool SyncFromOutlookToMiraTro() {
            return rbOLToNR.Checked;
        }

        /// <summary>
        /// SelectedIndex is -1 when nothing is selected, for example after SelectNRContactType
        /// finds no match.
        /// </summary>
        private bool MiraTroContactTypeSelected() {
            return cmbNRContactType.SelectedIndex >= 0;
        }

        private void DisableSelectionOfOutlookContactType() {
            cmbOutlookContactCategory.Enabled = false;
        }

        /// <summary>
        /// Moves focus to the contact type combo after the alert, so the user can choose a type
        /// right away.
        /// </summary>
        private void AlertUserMustSelectContactType() {
            string sMsg = ccTokenManager.DeTokenize("You must select a {ProdName} contact type to sync before continuing.");
            MessageBox.Show(sMsg, "Sync Configuration Incomplete", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            cmbNRContactType.Focus();
        }

        /// <summary>
        /// Returns 0 when nothing is selected, the same value that means all contacts, so callers
        /// check MiraTroContactTypeSelected first.
        /// </summary>
        private int GetSelectedMiraTroContactTypeToSync() {
            if (MiraTroContactTypeSelected()) {
                // The cast depends on every item in cmbNRContactType being a ccListItem.
                ccListItem li = (ccListItem)cmbNRContactType.SelectedItem;
                return li.ID.ToInt();
            }
            return 0;
        }

        private string GetSelectedOutlookContactTypeToSync() {
            // In category mode this is the selected list name or free text typed by the user. It
            // is saved as it is, with no check against asOlCategory.
            return cmbOutlookContactCategory.EditValue.ToString();
        }

        /// <summary>
        /// Returns false without calling save() when a contact type is required but none is
        /// selected. SyncDirection and any earlier fields have already been changed on the
        /// in-memory session by then. In the one-way modes, the setting for the other side is left
        /// as it was.
        /// </summary>
        private bool SaveSyncConfiguration() {
            ccUserSession userSession = ccObjectManager.getUserSession();
            if (SyncBidirectional()) {
                // Changing direction clears the last sync time, so the next sync does not rely on
                // a timestamp recorded under the old direction.
                if (userSession.SyncDirection != enumSyncDirection.BiDirectional) {
                    ResetLastSyncDateTime(userSession);
                }
                userSession.SyncDirection = enumSyncDirection.BiDirectional;
                if (SyncAllMiraTroContacts()) {
                    // 0 is the value DoSecondaryInitialization reads as all contacts, so a contact
                    // type ID of 0 cannot be saved as a category.
                    userSession.WhatToTransferFromNR = 0;
                } else {
                    if (!MiraTroContactTypeSelected()) {
                        AlertUserMustSelectContactType();
                        return false;
                    } else {
                        userSession.WhatToTransferFromNR = GetSelectedMiraTroContactTypeToSync();
                    }
                }

                if (SyncAllOutlookContacts()) {
                    userSession.WhatToTransferFromOL = "0";
                } else {
                    userSession.WhatToTransferFromOL = GetSelectedOutlookContactTypeToSync();
                }
            } else if (SyncFromMiraTroToOutlook()) {
                if (userSession.SyncDirection != enumSyncDirection.MiraTroToOutlook) {
                    ResetLastSyncDateTime(userSession);
                }
                userSession.SyncDirection = enumSyncDirection.MiraTroToOutlook;
                if (SyncAllMiraTroContacts()) {
                    userSession.WhatToTransferFromNR = 0;
                } else {
                    if (!MiraTroContactTypeSelected()) {
                        AlertUserMustSelectContactType();
                        return false;
                    } else {
                        userSession.WhatToTransferFromNR = GetSelectedMiraTroContactTypeToSync();
                    }
                }
            } else if (SyncFromOutlookToMiraTro()) {
                if (userSession.SyncDirection != enumSyncDirection.OutlookToMiraTro) {
                    ResetLastSyncDateTime(userSession);
                }
                userSession.SyncDirection = enumSyncDirection.OutlookToMiraTro;
                if (SyncAllOutlookContacts()) {
                    userSession.WhatToTransferFromOL = "0";
                } else {
                    userSession.WhatToTransferFromOL = GetSelectedOutlookContactTypeToSync();
                }
            }
            // Saving from the Outlook tab always marks Outlook as the sync type, whatever the
            // session held before.
            userSession.ContactSyncType = ContactSyncType.Outlook;
            userSession.save();
            return true;
        }

        /// <summary>
        /// DateTime.MinValue is the cleared value, and the Choose buttons write the same value.
        /// </summary>
        private static void ResetLastSyncDateTime(ccUserSession userSession) {
            userSession.LastDateTimeSynced = DateTime.MinValue;
        }
        #endregion//Private Methods

        #region Click Events

        private void btnCancel_Click(object sender, EventArgs e) {
            // Closes without saving. Changes already made to the in-memory session, such as the
            // cleared sync time from a Choose button, stay on the session object.
            Close();
        }

        private void btnAllNRContacts_Click(object sender, EventArgs e) {
            cmbNRContactType.Enabled = false;
        }

        private void btnAllOLContacts_Click(object sender, EventArgs e) {
            cmbOutlookContactCategory.Enabled = false;
        }

        private void btnNRCategory_Click(object sender, EventArgs e) {
            cmbNRContactType.Enabled = true;
        }

        private void btnOLCategory_Click(object sender, EventArgs e) {
            // Unlike SetupForm, this has no try/catch. It parses the major version as the text
            // before the first '.', so "12.0" gives 12 and shows the extra instructions.
            ApplicationClass ocl = new ApplicationClass();
            string ver = ocl.Version;
            int iver = Convert.ToInt32(ver.Substring(0, ver.IndexOf('.')));
            if (iver == 12)//Version 12 = Outlook 2007
            {
                string msg = "Please make sure you have categories assigned for any contacts you wish to sync with " + Application.ProductName + "."
                + System.Environment.NewLine + System.Environment.NewLine
                + "Note: If you are running Office 2007, you must follow the instructions below to enter a category name for a new or current contact:"
                + System.Environment.NewLine + "1)       Create or open your contact"
                + System.Environment.NewLine + "2)       Click the All Fields tab"
                + System.Environment.NewLine + "3)       Choose Select From > Frequently Used Fields > Categories"
                + System.Environment.NewLine + "4)       Manually enter the category name";
                MessageBox.Show(msg, "Outlook Sync Information - For MS Office 2007 users", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // The combo is enabled whether or not the message was shown.
            cmbOutlookContactCategory.Enabled = true;
        }

        /// <summary>
        /// Also called with null arguments from SetupForm, to bring the groups into line after the
        /// saved choices are restored.
        /// </summary>
        private void rbBothWays_Click(object sender, EventArgs e) {
            SetupBidirectionalSync();
        }

        private void rbOLToNR_Click(object sender, EventArgs e) {
            SetupSyncFromOutlookToMiraTro();
        }

        private void rbNRtoOL_Clicked(object sender, EventArgs e) {
            SetupSyncFromMiraTroToOutlook();
        }

        private void btnOk_Click(object sender, EventArgs e) {
            // When the save returns false, the alert has already been shown, so the form stays
            // open for the user to pick a contact type.
            if (SaveSyncConfiguration()) {
                Close();
            }
        }

        /// <summary>
        /// Runs SetupForm again once the form loads, after the constructor's rebuilds.
        /// </summary>
        private void ccOutlookTransferWizard_Load(object sender, EventArgs e) {
            // Runs the Outlook check and the handler replay a second time, against the controls
            // left by the constructor's last ResetForm.
            SetupForm();
        }

        private void pnlInfoIconChoose_Click(object sender, EventArgs e) {
            // The choice-help icons on both service panels lead here. This call and the Outlook
            // help pass null as the owner, while the Plaxo help passes this form.
            HelpPresenter.ShowHelpTopic(null, HelpTopic.BCO_ContactSyncChoosing);
        }

        private void pnlInfoIconOutlook_Click(object sender, EventArgs e) {
            HelpPresenter.ShowHelpTopic(null, HelpTopic.BCO_ContactSyncOutlook);
        }

        private void pnlInfoIconPlaxo_Click(object sender, EventArgs e) {
            HelpPresenter.ShowHelpTopic(this, HelpTopic.BCO_ContactSyncPlaxo);
        }

        /// <summary>
        /// The cleared sync time is set on the session without saving. It is persisted only when
        /// the chosen tab's Save runs.
        /// </summary>
        private void btnChoosePlaxo_Click(object sender, EventArgs e) {
            // The field is set before ResetForm, so the rebuild's SetupForm applies the Plaxo
            // layout. The session's ContactSyncType changes only when btnPlaxoSave saves.
            eContactSyncType = ContactSyncType.Plaxo;
            ccObjectManager.getUserSession().LastDateTimeSynced = DateTime.MinValue;
            ResetForm();
        }

        private void btnChooseOutlook_Click(object sender, EventArgs e) {
            eContactSyncType = ContactSyncType.Outlook;
            ccObjectManager.getUserSession().LastDateTimeSynced = DateTime.MinValue;
            ResetForm();
        }

        private void btnPlaxoTest_Click(object sender, EventArgs e) {
            TestPlaxoCredentials();
        }

        /// <summary>
        /// Testing takes two steps. With no client ID yet, one is fetched asynchronously, stored on
        /// the session, and the completion handler calls back into this method to run the login
        /// test. Each call builds a new manager and subscribes only to that manager's events.
        /// </summary>
        private void TestPlaxoCredentials() {
            // A failed check shows its own message and returns early, before the old result is
            // hidden, the network check runs, or the spinner is shown.
            if (!CheckPlaxoFields()) { return; }
            lblTestSuccessful.Visible = false;
            // This only checks that some network interface is up. It does not check that the
            // service can be reached.
            if (!System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable()) {
                lblTestSuccessful.Text = "You are not currently connected to the internet.  Please check your internet connection and try again.";
                lblTestSuccessful.Visible = true;
            } else {
                pbTestWait.Visible = true;
                // Built from the current user session, system session and list manager.
                // UserHasPlaxoID on this manager decides which of the two async steps runs.
                PlaxoSyncManager cm = new PlaxoSyncManager(ccObjectManager.getUserSession(), ccObjectManager.getSystemSession(), ccObjectManager.getListManager());
                if (cm.UserHasPlaxoID) {
                    // The typed credentials go to the manager before the test starts. The handler
                    // is subscribed before TestPlaxoLoginAsync, so the completion event cannot be
                    // missed.
                    cm.PreparePlaxoSync(tbPlaxoLogin.Text, tbPlaxoPassword.Text);
                    cm.TestPlaxoLoginAsyncComplete += new PlaxoAsyncLoginDone(cm_TestLoginAsyncComplete);
                    cm.TestPlaxoLoginAsync();
                } else {
                    // Subscribed before the request starts. The completion handler stores the ID
                    // and then calls back into TestPlaxoCredentials.
                    cm.GetNewPlaxoClientIDAsyncComplete += new PlaxoAsyncGetNewClientIDDone(cm_GetNewPlaxoClientIDAsyncComplete);
                    cm.GetNewPlaxoClientIDAsync();
                }
            }
        }

        private void btnPlaxoSave_Click(object sender, EventArgs e) {
            // Empty fields are rejected before the test prompt, so the prompt only appears when
            // there is something to test.
            if (!CheckPlaxoFields()) { return; }
            // Answering Yes runs a test and returns without saving, so the user has to press Save
            // again once it completes. Answering No saves credentials that have not been tested.
            if (!bHasTestedPlaxo) {
                if (ConfirmUserWantsToTestCredentials()) {
                    TestPlaxoCredentials();
                    return;
                }
            }
            // Saving Plaxo changes only the sync type and the credentials. The Outlook direction
            // and filters on the session stay as they were.
            ccObjectManager.getUserSession().ContactSyncType = ContactSyncType.Plaxo;
            ccObjectManager.getUserSession().PlaxoClientUserID = tbPlaxoLogin.Text;
            ccObjectManager.getUserSession().PlaxoClientPassword = tbPlaxoPassword.Text;
            ccObjectManager.getUserSession().save();
            Close();
        }

        private static bool ConfirmUserWantsToTestCredentials() {
            // Any answer other than Yes, including closing the box, counts as No and saves without
            // testing.
            DialogResult dr = MessageBox.Show("There has not been a successful test of your credentials.  Would you like to test your credentials first, instead of just saving?", "Would you like to test?", MessageBoxButtons.YesNo);
            return (dr == DialogResult.Yes);
        }

        private bool CheckPlaxoFields() {
            // Whitespace-only input counts as empty, but the untrimmed text is what gets tested
            // and saved.
            if (tbPlaxoPassword.Text.Trim() == "" || tbPlaxoLogin.Text.Trim() == "") {
                lblTestSuccessful.Text = "Please enter both a login and a password.";
                lblTestSuccessful.Visible = true;
                return false;
            }
            return true;
        }

        #region Event Handlers

        /// <summary>
        /// On error the spinner is hidden and the message shown. No retry is made, and the client
        /// ID on the session is left unchanged.
        /// </summary>
        private void cm_GetNewPlaxoClientIDAsyncComplete(object sender, GetNewPlaxoClientIDEventArgs e) {
            if (e.WasError) {
                lblTestSuccessful.Text = "There was an error communicating with Plaxo.";
                pbTestWait.Visible = false;
                lblTestSuccessful.Visible = true;
                return;
            }
            // The ID lands on the in-memory session only. It is saved later, when btnPlaxoSave
            // calls save().
            ccObjectManager.getUserSession().PlaxoClientID = e.ClientID;
            // Re-entering validates the fields again and builds a new manager. It runs the login
            // test only if that manager's UserHasPlaxoID now reports an ID; otherwise it requests
            // another ID.
            TestPlaxoCredentials();
        }

        private void cm_TestLoginAsyncComplete(object sender, TestPlaxoLoginEventArgs e) {
            // The spinner is hidden for every outcome, before any message is chosen.
            pbTestWait.Visible = false;
            // bHasTestedPlaxo becomes true only on a successful test. A failure without an
            // exception leaves it unchanged.
            if (e.Success) {
                lblTestSuccessful.Text = "Login test successful!";
                bHasTestedPlaxo = true;
            } else {
                if (e.ThrownException != null) {
                    // An exact type comparison, so subclasses of the authentication exception fall
                    // to the generic message.
                    if (e.ThrownException.GetType() == typeof(ElmeRen.Plaxo.API.PlaxoAuthenticationException)) {
                        lblTestSuccessful.Text = "Login failed.  Please check your login and password and try again.";
                    } else {
                        // Joining the exception to a string calls its ToString, so the label shows
                        // the exception's type and message text.
                        lblTestSuccessful.Text = "There was an exception: " + e.ThrownException;
                    }
                    bHasTestedPlaxo = false;
                } else {
                    lblTestSuccessful.Text = "Login failed.  Please check your login and password and try again.";
                }
            }
            lblTestSuccessful.Visible = true;
        }

        #endregion

        private void llPlaxoSignUp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // Both sign-up link labels share this handler. The address is opened through the
            // shell, so it appears in the user's default handler for that address.
            System.Diagnostics.Process.Start("https://www.plaxo.com/register");
        }

        private void btnPlaxoCancel_Click(object sender, EventArgs e) {
            // Closes without saving, whatever was typed or tested.
            Close();
        }

        #endregion

        /// <summary>
        /// Each pixel becomes the integer mean of its red, green and blue values, so (200, 100, 0)
        /// turns into (100, 100, 100). The three-argument FromArgb gives every pixel full opacity.
        /// The source image is left unchanged and a new bitmap is returned.
        /// </summary>
        public Bitmap GrayScale(Image image)
        {
            // Draws the source into a new Bitmap, so changing pixels here never alters the image
            // held in _defaultOutlookImage or _defaultPlaxoImage.
            var alteredImageBitmap = new Bitmap(image);
            // GetPixel and SetPixel run once per pixel, so the cost grows with width times height.
            // SetupForm does this for each image it grays on every rebuild and on Load.
            for (int y = 0; y < alteredImageBitmap.Height; y++)
            {
                for (int x = 0; x < alteredImageBitmap.Width; x++)
                {
                    Color pixelColor = alteredImageBitmap.GetPixel(x, y);
                    // The sum of three channels is at most 765, and 765 / 3 = 255, so the mean
                    // always fits FromArgb's 0 to 255 range. Integer division rounds down, so (10,
                    // 10, 11) gives 10.
                    alteredImageBitmap.SetPixel(x, y, Color.FromArgb((pixelColor.R + pixelColor.G + pixelColor.B) / 3, (pixelColor.R + pixelColor.G + pixelColor.B) / 3, (pixelColor.R + pixelColor.G + pixelColor.B) / 3));
                }
            }
            return alteredImageBitmap;
        }

        #region Designer Generated Code

        /// <summary>
        /// Subscribed to panel1.Paint in InitializeComponent. Its empty body draws nothing extra.
        /// </summary>
        private void panel1_Paint(object sender, PaintEventArgs e) {

        }

        #region Cleanup
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // components owns the ToolTip and the TabItems. Each ResetForm assigns a new
            // container, so only the latest one is disposed here.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Windows Form Designer generated code
        #region No Summary
        /// <summary>
        /// Runs again on every ResetForm, creating the controls and wiring their events. The tabs
        /// are added in the order Outlook, Plaxo, choice. pnlInfoIcon opens the Outlook help, both
        /// Choose-panel icons open the choice help, and Load runs ccOutlookTransferWizard_Load.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureContactSync));
            this.gboxTransferDirection = new System.Windows.Forms.GroupBox();
            this.rbOLToNR = new System.Windows.Forms.RadioButton();
            this.rbNRtoOL = new System.Windows.Forms.RadioButton();
            this.rbBothWays = new System.Windows.Forms.RadioButton();
            this.pbOutlookPicture_ConfigureOutlookSync = new System.Windows.Forms.PictureBox();
            this.btnOk = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.btnCancel = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.gboxOLToNR = new System.Windows.Forms.GroupBox();
            this.cmbOutlookContactCategory = new DevExpress.XtraEditors.ComboBoxEdit();
            this.rbOLCategory = new System.Windows.Forms.RadioButton();
            this.rbAllOutlookContacts = new System.Windows.Forms.RadioButton();
            this.gboxNRToOL = new System.Windows.Forms.GroupBox();
            this.cmbNRContactType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.rbNRCategory = new System.Windows.Forms.RadioButton();
            this.rbAllNRContacts = new System.Windows.Forms.RadioButton();
            this.gboxTxfrType = new System.Windows.Forms.GroupBox();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.pnlInfoIcon = new System.Windows.Forms.Panel();
            this.tTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlInfoIcon_ConfigPlaxo = new System.Windows.Forms.Panel();
            this.pnlInfoIcon_Plaxo = new System.Windows.Forms.Panel();
            this.tcTabs = new DevComponents.DotNetBar.TabControl();
            this.tcpOutlookSync = new DevComponents.DotNetBar.TabControlPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tiConfigureOutlook = new DevComponents.DotNetBar.TabItem(this.components);
            this.tcpAdvanced = new DevComponents.DotNetBar.TabControlPanel();
            this.pnlChangeConfigChoice = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.epOutlook = new DevComponents.DotNetBar.ExpandablePanel();
            this.outlookLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblConfigOutlookInfo4 = new System.Windows.Forms.Label();
            this.pbOutlook = new System.Windows.Forms.PictureBox();
            this.lblConfigOutlookInfo3 = new System.Windows.Forms.Label();
            this.lblConfigOutlookInfo1 = new System.Windows.Forms.Label();
            this.lblNoOutlook = new System.Windows.Forms.Label();
            this.lblConfigOutlookInfo2 = new System.Windows.Forms.Label();
            this.pnlInfoIcon_ConfigOutlook = new System.Windows.Forms.Panel();
            this.btnChooseOutlook = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.epPlaxo = new DevComponents.DotNetBar.ExpandablePanel();
            this.plaxoLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.pbPlaxo = new System.Windows.Forms.PictureBox();
            this.lnkSignUpWithPlaxo = new System.Windows.Forms.LinkLabel();
            this.lblConfigPlaxoInfo3 = new System.Windows.Forms.Label();
            this.lblConfigPlaxoInfo2 = new System.Windows.Forms.Label();
            this.lblConfigPlaxoInfo1 = new System.Windows.Forms.Label();
            this.lblPlaxoSelected = new System.Windows.Forms.Label();
            this.btnChoosePlaxo = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.tiAdvanced = new DevComponents.DotNetBar.TabItem(this.components);
            this.tcpConfigurePlaxo = new DevComponents.DotNetBar.TabControlPanel();
            this.pnlConfigurePlaxoSync = new System.Windows.Forms.Panel();
            this.llPlaxoSignUp = new System.Windows.Forms.LinkLabel();
            this.lblConfigurePlaxoInfo = new System.Windows.Forms.Label();
            this.lblTestSuccessful = new System.Windows.Forms.Label();
            this.pbTestWait = new System.Windows.Forms.PictureBox();
            this.btnPlaxoSave = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.btnPlaxoCancel = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.btnPlaxoTest = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblConfigurePlaxInstructions = new System.Windows.Forms.Label();
            this.lblLogin = new System.Windows.Forms.Label();
            this.tbPlaxoPassword = new System.Windows.Forms.TextBox();
            this.tbPlaxoLogin = new System.Windows.Forms.TextBox();
            this.lblConfigurePlaxoSync = new System.Windows.Forms.Label();
            this.pbPlaxoPicture_InConfigurePlaxoSync = new System.Windows.Forms.PictureBox();
            this.tiConfigurePlaxo = new DevComponents.DotNetBar.TabItem(this.components);
            this.gboxTransferDirection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOutlookPicture_ConfigureOutlookSync)).BeginInit();
            this.gboxOLToNR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOutlookContactCategory.Properties)).BeginInit();
            this.gboxNRToOL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbNRContactType.Properties)).BeginInit();
            this.gboxTxfrType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcTabs)).BeginInit();
            this.tcTabs.SuspendLayout();
            this.tcpOutlookSync.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tcpAdvanced.SuspendLayout();
            this.pnlChangeConfigChoice.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.epOutlook.SuspendLayout();
            this.outlookLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOutlook)).BeginInit();
            this.epPlaxo.SuspendLayout();
            this.plaxoLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPlaxo)).BeginInit();
            this.tcpConfigurePlaxo.SuspendLayout();
            this.pnlConfigurePlaxoSync.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTestWait)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPlaxoPicture_InConfigurePlaxoSync)).BeginInit();
            this.SuspendLayout();
            // 
            // gboxTransferDirection
            // 
            this.gboxTransferDirection.Controls.Add(this.rbOLToNR);
            this.gboxTransferDirection.Controls.Add(this.rbNRtoOL);
            this.gboxTransferDirection.Controls.Add(this.rbBothWays);
            this.gboxTransferDirection.Controls.Add(this.pbOutlookPicture_ConfigureOutlookSync);
            this.gboxTransferDirection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gboxTransferDirection.Location = new System.Drawing.Point(12, 52);
            this.gboxTransferDirection.Name = "gboxTransferDirection";
            this.gboxTransferDirection.Size = new System.Drawing.Size(218, 361);
            this.gboxTransferDirection.TabIndex = 0;
            this.gboxTransferDirection.TabStop = false;
            this.gboxTransferDirection.Text = "Direction of Sync";
            // 
            // rbOLToNR
            // 
            this.rbOLToNR.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rbOLToNR.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbOLToNR.Location = new System.Drawing.Point(14, 189);
            this.rbOLToNR.Name = "rbOLToNR";
            this.rbOLToNR.Size = new System.Drawing.Size(189, 72);
            this.rbOLToNR.TabIndex = 3;
            this.rbOLToNR.Click += new System.EventHandler(this.rbOLToNR_Click);
            // 
            // rbNRtoOL
            // 
            this.rbNRtoOL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rbNRtoOL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbNRtoOL.Location = new System.Drawing.Point(14, 105);
            this.rbNRtoOL.Name = "rbNRtoOL";
            this.rbNRtoOL.Size = new System.Drawing.Size(189, 72);
            this.rbNRtoOL.TabIndex = 2;
            this.rbNRtoOL.Click += new System.EventHandler(this.rbNRtoOL_Clicked);
            // 
            // rbBothWays
            // 
            this.rbBothWays.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rbBothWays.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbBothWays.Location = new System.Drawing.Point(14, 21);
            this.rbBothWays.Name = "rbBothWays";
            this.rbBothWays.Size = new System.Drawing.Size(189, 72);
            this.rbBothWays.TabIndex = 1;
            this.rbBothWays.Click += new System.EventHandler(this.rbBothWays_Click);
            // 
            // pbOutlookPicture_ConfigureOutlookSync
            // 
            this.pbOutlookPicture_ConfigureOutlookSync.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pbOutlookPicture_ConfigureOutlookSync.Image = ((System.Drawing.Image)(resources.GetObject("pbOutlookPicture_ConfigureOutlookSync.Image")));
            this.pbOutlookPicture_ConfigureOutlookSync.Location = new System.Drawing.Point(10, 267);
            this.pbOutlookPicture_ConfigureOutlookSync.Name = "pbOutlookPicture_ConfigureOutlookSync";
            this.pbOutlookPicture_ConfigureOutlookSync.Size = new System.Drawing.Size(84, 84);
            this.pbOutlookPicture_ConfigureOutlookSync.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbOutlookPicture_ConfigureOutlookSync.TabIndex = 4;
            this.pbOutlookPicture_ConfigureOutlookSync.TabStop = false;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.Location = new System.Drawing.Point(435, 418);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(116, 26);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Save and Close";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(561, 418);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gboxOLToNR
            // 
            this.gboxOLToNR.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gboxOLToNR.Controls.Add(this.cmbOutlookContactCategory);
            this.gboxOLToNR.Controls.Add(this.rbOLCategory);
            this.gboxOLToNR.Controls.Add(this.rbAllOutlookContacts);
            this.gboxOLToNR.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gboxOLToNR.Location = new System.Drawing.Point(8, 174);
            this.gboxOLToNR.Name = "gboxOLToNR";
            this.gboxOLToNR.Size = new System.Drawing.Size(383, 140);
            this.gboxOLToNR.TabIndex = 1;
            this.gboxOLToNR.TabStop = false;
            // 
            // cmbOutlookContactCategory
            // 
            this.cmbOutlookContactCategory.EditValue = "comboBoxEdit1";
            this.cmbOutlookContactCategory.Location = new System.Drawing.Point(100, 96);
            this.cmbOutlookContactCategory.Name = "cmbOutlookContactCategory";
            this.cmbOutlookContactCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbOutlookContactCategory.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.cmbOutlookContactCategory.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle("ControlStyleDisabled", null, new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Control, System.Drawing.SystemColors.ControlDark);
            this.cmbOutlookContactCategory.Size = new System.Drawing.Size(205, 20);
            this.cmbOutlookContactCategory.TabIndex = 2;
            // 
            // rbOLCategory
            // 
            this.rbOLCategory.AutoSize = true;
            this.rbOLCategory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbOLCategory.Location = new System.Drawing.Point(7, 56);
            this.rbOLCategory.Name = "rbOLCategory";
            this.rbOLCategory.Size = new System.Drawing.Size(297, 17);
            this.rbOLCategory.TabIndex = 1;
            this.rbOLCategory.Text = "Sync ONLY MS Outlook contacts of  \"Contact Category\":";
            this.rbOLCategory.Click += new System.EventHandler(this.btnOLCategory_Click);
            // 
            // rbAllOutlookContacts
            // 
            this.rbAllOutlookContacts.AutoSize = true;
            this.rbAllOutlookContacts.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbAllOutlookContacts.Location = new System.Drawing.Point(7, 32);
            this.rbAllOutlookContacts.Name = "rbAllOutlookContacts";
            this.rbAllOutlookContacts.Size = new System.Drawing.Size(14, 13);
            this.rbAllOutlookContacts.TabIndex = 0;
            this.rbAllOutlookContacts.Click += new System.EventHandler(this.btnAllOLContacts_Click);
            // 
            // gboxNRToOL
            // 
            this.gboxNRToOL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gboxNRToOL.Controls.Add(this.cmbNRContactType);
            this.gboxNRToOL.Controls.Add(this.rbNRCategory);
            this.gboxNRToOL.Controls.Add(this.rbAllNRContacts);
            this.gboxNRToOL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gboxNRToOL.Location = new System.Drawing.Point(8, 20);
            this.gboxNRToOL.Name = "gboxNRToOL";
            this.gboxNRToOL.Size = new System.Drawing.Size(383, 141);
            this.gboxNRToOL.TabIndex = 0;
            this.gboxNRToOL.TabStop = false;
            // 
            // cmbNRContactType
            // 
            this.cmbNRContactType.EditValue = "comboBoxEdit1";
            this.cmbNRContactType.Location = new System.Drawing.Point(100, 96);
            this.cmbNRContactType.Name = "cmbNRContactType";
            this.cmbNRContactType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbNRContactType.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.cmbNRContactType.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle("ControlStyleDisabled", null, new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Control, System.Drawing.SystemColors.ControlDark);
            this.cmbNRContactType.Size = new System.Drawing.Size(205, 20);
            this.cmbNRContactType.TabIndex = 2;
            // 
            // rbNRCategory
            // 
            this.rbNRCategory.AutoSize = true;
            this.rbNRCategory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbNRCategory.Location = new System.Drawing.Point(7, 56);
            this.rbNRCategory.Name = "rbNRCategory";
            this.rbNRCategory.Size = new System.Drawing.Size(14, 13);
            this.rbNRCategory.TabIndex = 1;
            this.rbNRCategory.Click += new System.EventHandler(this.btnNRCategory_Click);
            // 
            // rbAllNRContacts
            // 
            this.rbAllNRContacts.AutoSize = true;
            this.rbAllNRContacts.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbAllNRContacts.Location = new System.Drawing.Point(7, 32);
            this.rbAllNRContacts.Name = "rbAllNRContacts";
            this.rbAllNRContacts.Size = new System.Drawing.Size(14, 13);
            this.rbAllNRContacts.TabIndex = 0;
            this.rbAllNRContacts.Click += new System.EventHandler(this.btnAllNRContacts_Click);
            // 
            // gboxTxfrType
            // 
            this.gboxTxfrType.Controls.Add(this.gboxOLToNR);
            this.gboxTxfrType.Controls.Add(this.gboxNRToOL);
            this.gboxTxfrType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gboxTxfrType.Location = new System.Drawing.Point(239, 52);
            this.gboxTxfrType.Name = "gboxTxfrType";
            this.gboxTxfrType.Size = new System.Drawing.Size(400, 361);
            this.gboxTxfrType.TabIndex = 1;
            this.gboxTxfrType.TabStop = false;
            this.gboxTxfrType.Text = "Contacts to Sync";
            // 
            // lblInstructions
            // 
            this.lblInstructions.AutoSize = true;
            this.lblInstructions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInstructions.Location = new System.Drawing.Point(18, 14);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(78, 13);
            this.lblInstructions.TabIndex = 4;
            this.lblInstructions.Text = "Text goes here";
            this.lblInstructions.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlInfoIcon
            // 
            this.pnlInfoIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlInfoIcon.BackColor = System.Drawing.Color.Transparent;
            this.pnlInfoIcon.BackgroundImage = global::Properties.Resources.HelpIcon;
            this.pnlInfoIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pnlInfoIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlInfoIcon.ForeColor = System.Drawing.Color.Transparent;
            this.pnlInfoIcon.Location = new System.Drawing.Point(10, 418);
            this.pnlInfoIcon.Name = "pnlInfoIcon";
            this.pnlInfoIcon.Size = new System.Drawing.Size(24, 24);
            this.pnlInfoIcon.TabIndex = 8;
            this.tTip.SetToolTip(this.pnlInfoIcon, "Click for help");
            this.pnlInfoIcon.Click += new System.EventHandler(this.pnlInfoIconOutlook_Click);
            // 
            // pnlInfoIcon_ConfigPlaxo
            // 
            this.pnlInfoIcon_ConfigPlaxo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlInfoIcon_ConfigPlaxo.BackColor = System.Drawing.Color.Transparent;
            this.pnlInfoIcon_ConfigPlaxo.BackgroundImage = global::Properties.Resources.HelpIcon;
            this.pnlInfoIcon_ConfigPlaxo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlInfoIcon_ConfigPlaxo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlInfoIcon_ConfigPlaxo.ForeColor = System.Drawing.Color.Transparent;
            this.pnlInfoIcon_ConfigPlaxo.Location = new System.Drawing.Point(15, 411);
            this.pnlInfoIcon_ConfigPlaxo.Name = "pnlInfoIcon_ConfigPlaxo";
            this.pnlInfoIcon_ConfigPlaxo.Size = new System.Drawing.Size(23, 23);
            this.pnlInfoIcon_ConfigPlaxo.TabIndex = 10;
            this.tTip.SetToolTip(this.pnlInfoIcon_ConfigPlaxo, "Click for help");
            this.pnlInfoIcon_ConfigPlaxo.Click += new System.EventHandler(this.pnlInfoIconChoose_Click);
            // 
            // pnlInfoIcon_Plaxo
            // 
            this.pnlInfoIcon_Plaxo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlInfoIcon_Plaxo.BackColor = System.Drawing.Color.Transparent;
            this.pnlInfoIcon_Plaxo.BackgroundImage = global::Properties.Resources.HelpIcon;
            this.pnlInfoIcon_Plaxo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlInfoIcon_Plaxo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlInfoIcon_Plaxo.ForeColor = System.Drawing.Color.Transparent;
            this.pnlInfoIcon_Plaxo.Location = new System.Drawing.Point(10, 418);
            this.pnlInfoIcon_Plaxo.Name = "pnlInfoIcon_Plaxo";
            this.pnlInfoIcon_Plaxo.Size = new System.Drawing.Size(24, 24);
            this.pnlInfoIcon_Plaxo.TabIndex = 11;
            this.tTip.SetToolTip(this.pnlInfoIcon_Plaxo, "Click for help");
            this.pnlInfoIcon_Plaxo.Click += new System.EventHandler(this.pnlInfoIconPlaxo_Click);
            // 
            // tcTabs
            // 
            this.tcTabs.CanReorderTabs = true;
            this.tcTabs.ColorScheme.TabBackground = System.Drawing.Color.WhiteSmoke;
            this.tcTabs.ColorScheme.TabBackground2 = System.Drawing.Color.WhiteSmoke;
            this.tcTabs.ColorScheme.TabItemBackground = System.Drawing.Color.WhiteSmoke;
            this.tcTabs.ColorScheme.TabItemBackground2 = System.Drawing.Color.WhiteSmoke;
            this.tcTabs.ColorScheme.TabItemHotBackground = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(31)))));
            this.tcTabs.ColorScheme.TabItemHotBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(31)))));
            this.tcTabs.ColorScheme.TabItemHotText = System.Drawing.Color.White;
            this.tcTabs.ColorScheme.TabItemSelectedBackground = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(31)))));
            this.tcTabs.ColorScheme.TabItemSelectedBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(31)))));
            this.tcTabs.ColorScheme.TabItemSelectedText = System.Drawing.Color.White;
            this.tcTabs.ColorScheme.TabPanelBackground = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(159)))), ((int)(((byte)(90)))));
            this.tcTabs.Controls.Add(this.tcpOutlookSync);
            this.tcTabs.Controls.Add(this.tcpAdvanced);
            this.tcTabs.Controls.Add(this.tcpConfigurePlaxo);
            this.tcTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcTabs.Location = new System.Drawing.Point(3, 3);
            this.tcTabs.Margin = new System.Windows.Forms.Padding(0);
            this.tcTabs.Name = "tcTabs";
            this.tcTabs.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tcTabs.SelectedTabIndex = 0;
            this.tcTabs.Size = new System.Drawing.Size(648, 483);
            this.tcTabs.TabIndex = 9;
            this.tcTabs.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tcTabs.Tabs.Add(this.tiConfigureOutlook);
            this.tcTabs.Tabs.Add(this.tiConfigurePlaxo);
            this.tcTabs.Tabs.Add(this.tiAdvanced);
            // 
            // tcpOutlookSync
            // 
            this.tcpOutlookSync.Controls.Add(this.panel1);
            this.tcpOutlookSync.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcpOutlookSync.Location = new System.Drawing.Point(0, 26);
            this.tcpOutlookSync.Name = "tcpOutlookSync";
            this.tcpOutlookSync.Padding = new System.Windows.Forms.Padding(1);
            this.tcpOutlookSync.Size = new System.Drawing.Size(648, 457);
            // 
            // 
            // 
            this.tcpOutlookSync.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(159)))), ((int)(((byte)(90)))));
            this.tcpOutlookSync.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(31)))));
            this.tcpOutlookSync.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tcpOutlookSync.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
            this.tcpOutlookSync.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tcpOutlookSync.Style.GradientAngle = 90;
            this.tcpOutlookSync.TabIndex = 1;
            this.tcpOutlookSync.TabItem = this.tiConfigureOutlook;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.lblInstructions);
            this.panel1.Controls.Add(this.pnlInfoIcon);
            this.panel1.Controls.Add(this.gboxTransferDirection);
            this.panel1.Controls.Add(this.gboxTxfrType);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(646, 455);
            this.panel1.TabIndex = 0;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // tiConfigureOutlook
            // 
            this.tiConfigureOutlook.AttachedControl = this.tcpOutlookSync;
            this.tiConfigureOutlook.CloseButtonBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.tiConfigureOutlook.Name = "tiConfigureOutlook";
            this.tiConfigureOutlook.Text = "Configure Outlook Sync";
            // 
            // tcpAdvanced
            // 
            this.tcpAdvanced.Controls.Add(this.pnlChangeConfigChoice);
            this.tcpAdvanced.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcpAdvanced.Location = new System.Drawing.Point(0, 26);
            this.tcpAdvanced.Name = "tcpAdvanced";
            this.tcpAdvanced.Padding = new System.Windows.Forms.Padding(1);
            this.tcpAdvanced.Size = new System.Drawing.Size(648, 457);
            // 
            // 
            // 
            this.tcpAdvanced.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(159)))), ((int)(((byte)(90)))));
            this.tcpAdvanced.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(31)))));
            this.tcpAdvanced.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tcpAdvanced.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
            this.tcpAdvanced.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tcpAdvanced.Style.GradientAngle = 90;
            this.tcpAdvanced.TabIndex = 2;
            this.tcpAdvanced.TabItem = this.tiAdvanced;
            // 
            // pnlChangeConfigChoice
            // 
            this.pnlChangeConfigChoice.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlChangeConfigChoice.Controls.Add(this.tableLayoutPanel1);
            this.pnlChangeConfigChoice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlChangeConfigChoice.Location = new System.Drawing.Point(1, 1);
            this.pnlChangeConfigChoice.Margin = new System.Windows.Forms.Padding(0);
            this.pnlChangeConfigChoice.Name = "pnlChangeConfigChoice";
            this.pnlChangeConfigChoice.Size = new System.Drawing.Size(646, 455);
            this.pnlChangeConfigChoice.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.epOutlook, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.epPlaxo, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(646, 455);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // epOutlook
            // 
            this.epOutlook.CanvasColor = System.Drawing.SystemColors.Control;
            this.epOutlook.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.epOutlook.Controls.Add(this.outlookLayoutPanel);
            this.epOutlook.Controls.Add(this.lblNoOutlook);
            this.epOutlook.Controls.Add(this.lblConfigOutlookInfo2);
            this.epOutlook.Controls.Add(this.pnlInfoIcon_ConfigOutlook);
            this.epOutlook.Controls.Add(this.btnChooseOutlook);
            this.epOutlook.Dock = System.Windows.Forms.DockStyle.Fill;
            this.epOutlook.ExpandButtonVisible = false;
            this.epOutlook.Location = new System.Drawing.Point(326, 3);
            this.epOutlook.Name = "epOutlook";
            this.epOutlook.Size = new System.Drawing.Size(317, 449);
            this.epOutlook.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.epOutlook.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.epOutlook.Style.BackColor2.Color = System.Drawing.Color.Gainsboro;
            this.epOutlook.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Right;
            this.epOutlook.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(198)))), ((int)(((byte)(198)))));
            this.epOutlook.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.epOutlook.Style.GradientAngle = 90;
            this.epOutlook.TabIndex = 0;
            this.epOutlook.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.epOutlook.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.epOutlook.TitleStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.epOutlook.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.epOutlook.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.epOutlook.TitleStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.epOutlook.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.epOutlook.TitleStyle.GradientAngle = 90;
            this.epOutlook.TitleText = "Outlook Sync";
            // 
            // outlookLayoutPanel
            // 
            this.outlookLayoutPanel.ColumnCount = 1;
            this.outlookLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.outlookLayoutPanel.Controls.Add(this.lblConfigOutlookInfo4, 0, 4);
            this.outlookLayoutPanel.Controls.Add(this.pbOutlook, 0, 1);
            this.outlookLayoutPanel.Controls.Add(this.lblConfigOutlookInfo3, 0, 3);
            this.outlookLayoutPanel.Controls.Add(this.lblConfigOutlookInfo1, 0, 2);
            this.outlookLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.outlookLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.outlookLayoutPanel.Name = "outlookLayoutPanel";
            this.outlookLayoutPanel.RowCount = 6;
            this.outlookLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.outlookLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.outlookLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.outlookLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.outlookLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.outlookLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.outlookLayoutPanel.Size = new System.Drawing.Size(317, 379);
            this.outlookLayoutPanel.TabIndex = 13;
            // 
            // lblConfigOutlookInfo4
            // 
            this.lblConfigOutlookInfo4.AutoSize = true;
            this.lblConfigOutlookInfo4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfigOutlookInfo4.Location = new System.Drawing.Point(3, 265);
            this.lblConfigOutlookInfo4.Name = "lblConfigOutlookInfo4";
            this.lblConfigOutlookInfo4.Padding = new System.Windows.Forms.Padding(0, 2, 0, 10);
            this.lblConfigOutlookInfo4.Size = new System.Drawing.Size(307, 51);
            this.lblConfigOutlookInfo4.TabIndex = 10;
            this.lblConfigOutlookInfo4.Text = "If you currently use Outlook as your contact manager and don’t currently use or p" +
    "lan to use Plaxo, click Choose && Configure Outlook Sync button below.";
            // 
            // pbOutlook
            // 
            this.pbOutlook.Image = ((System.Drawing.Image)(resources.GetObject("pbOutlook.Image")));
            this.pbOutlook.Location = new System.Drawing.Point(3, 23);
            this.pbOutlook.Name = "pbOutlook";
            this.pbOutlook.Size = new System.Drawing.Size(310, 84);
            this.pbOutlook.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbOutlook.TabIndex = 1;
            this.pbOutlook.TabStop = false;
            // 
            // lblConfigOutlookInfo3
            // 
            this.lblConfigOutlookInfo3.AutoSize = true;
            this.lblConfigOutlookInfo3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfigOutlookInfo3.Location = new System.Drawing.Point(3, 240);
            this.lblConfigOutlookInfo3.Name = "lblConfigOutlookInfo3";
            this.lblConfigOutlookInfo3.Padding = new System.Windows.Forms.Padding(0, 10, 0, 2);
            this.lblConfigOutlookInfo3.Size = new System.Drawing.Size(170, 25);
            this.lblConfigOutlookInfo3.TabIndex = 10;
            this.lblConfigOutlookInfo3.Text = "Should you choose Outlook?";
            // 
            // lblConfigOutlookInfo1
            // 
            this.lblConfigOutlookInfo1.AutoSize = true;
            this.lblConfigOutlookInfo1.Location = new System.Drawing.Point(3, 110);
            this.lblConfigOutlookInfo1.Name = "lblConfigOutlookInfo1";
            this.lblConfigOutlookInfo1.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.lblConfigOutlookInfo1.Size = new System.Drawing.Size(160, 33);
            this.lblConfigOutlookInfo1.TabIndex = 10;
            this.lblConfigOutlookInfo1.Text = "A whole bunch of text goes here";
            // 
            // lblNoOutlook
            // 
            this.lblNoOutlook.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblNoOutlook.AutoSize = true;
            this.lblNoOutlook.Location = new System.Drawing.Point(85, 416);
            this.lblNoOutlook.Name = "lblNoOutlook";
            this.lblNoOutlook.Size = new System.Drawing.Size(184, 13);
            this.lblNoOutlook.TabIndex = 4;
            this.lblNoOutlook.Text = "Outlook Sync is currently unavailable.";
            this.lblNoOutlook.Visible = false;
            // 
            // lblConfigOutlookInfo2
            // 
            this.lblConfigOutlookInfo2.AutoSize = true;
            this.lblConfigOutlookInfo2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfigOutlookInfo2.Location = new System.Drawing.Point(12, 230);
            this.lblConfigOutlookInfo2.MaximumSize = new System.Drawing.Size(283, 0);
            this.lblConfigOutlookInfo2.Name = "lblConfigOutlookInfo2";
            this.lblConfigOutlookInfo2.Size = new System.Drawing.Size(0, 13);
            this.lblConfigOutlookInfo2.TabIndex = 11;
            // 
            // pnlInfoIcon_ConfigOutlook
            // 
            this.pnlInfoIcon_ConfigOutlook.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlInfoIcon_ConfigOutlook.BackColor = System.Drawing.Color.Transparent;
            this.pnlInfoIcon_ConfigOutlook.BackgroundImage = global::Properties.Resources.HelpIcon;
            this.pnlInfoIcon_ConfigOutlook.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlInfoIcon_ConfigOutlook.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlInfoIcon_ConfigOutlook.ForeColor = System.Drawing.Color.Transparent;
            this.pnlInfoIcon_ConfigOutlook.Location = new System.Drawing.Point(15, 411);
            this.pnlInfoIcon_ConfigOutlook.Name = "pnlInfoIcon_ConfigOutlook";
            this.pnlInfoIcon_ConfigOutlook.Size = new System.Drawing.Size(23, 23);
            this.pnlInfoIcon_ConfigOutlook.TabIndex = 10;
            this.pnlInfoIcon_ConfigOutlook.Click += new System.EventHandler(this.pnlInfoIconChoose_Click);
            // 
            // btnChooseOutlook
            // 
            this.btnChooseOutlook.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnChooseOutlook.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnChooseOutlook.Location = new System.Drawing.Point(60, 409);
            this.btnChooseOutlook.Name = "btnChooseOutlook";
            this.btnChooseOutlook.Size = new System.Drawing.Size(234, 26);
            this.btnChooseOutlook.TabIndex = 3;
            this.btnChooseOutlook.Tag = "";
            this.btnChooseOutlook.Text = "Choose && Configure Outlook Sync";
            this.btnChooseOutlook.Click += new System.EventHandler(this.btnChooseOutlook_Click);
            // 
            // epPlaxo
            // 
            this.epPlaxo.CanvasColor = System.Drawing.SystemColors.Control;
            this.epPlaxo.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.epPlaxo.Controls.Add(this.plaxoLayoutPanel);
            this.epPlaxo.Controls.Add(this.pnlInfoIcon_ConfigPlaxo);
            this.epPlaxo.Controls.Add(this.lblPlaxoSelected);
            this.epPlaxo.Controls.Add(this.btnChoosePlaxo);
            this.epPlaxo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.epPlaxo.ExpandButtonVisible = false;
            this.epPlaxo.Location = new System.Drawing.Point(3, 3);
            this.epPlaxo.Name = "epPlaxo";
            this.epPlaxo.ShowFocusRectangle = true;
            this.epPlaxo.Size = new System.Drawing.Size(317, 449);
            this.epPlaxo.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.epPlaxo.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.epPlaxo.Style.BackColor2.Color = System.Drawing.Color.Gainsboro;
            this.epPlaxo.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.epPlaxo.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.epPlaxo.Style.GradientAngle = 90;
            this.epPlaxo.TabIndex = 0;
            this.epPlaxo.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.epPlaxo.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.epPlaxo.TitleStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.epPlaxo.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.epPlaxo.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.epPlaxo.TitleStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.epPlaxo.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.epPlaxo.TitleStyle.GradientAngle = 90;
            this.epPlaxo.TitleText = "Plaxo Sync";
            // 
            // plaxoLayoutPanel
            // 
            this.plaxoLayoutPanel.ColumnCount = 1;
            this.plaxoLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.plaxoLayoutPanel.Controls.Add(this.pbPlaxo, 0, 1);
            this.plaxoLayoutPanel.Controls.Add(this.lnkSignUpWithPlaxo, 0, 5);
            this.plaxoLayoutPanel.Controls.Add(this.lblConfigPlaxoInfo3, 0, 4);
            this.plaxoLayoutPanel.Controls.Add(this.lblConfigPlaxoInfo2, 0, 3);
            this.plaxoLayoutPanel.Controls.Add(this.lblConfigPlaxoInfo1, 0, 2);
            this.plaxoLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.plaxoLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.plaxoLayoutPanel.Name = "plaxoLayoutPanel";
            this.plaxoLayoutPanel.RowCount = 6;
            this.plaxoLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.plaxoLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.plaxoLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.plaxoLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.plaxoLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.plaxoLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.plaxoLayoutPanel.Size = new System.Drawing.Size(317, 379);
            this.plaxoLayoutPanel.TabIndex = 13;
            // 
            // pbPlaxo
            // 
            this.pbPlaxo.Image = ((System.Drawing.Image)(resources.GetObject("pbPlaxo.Image")));
            this.pbPlaxo.Location = new System.Drawing.Point(3, 23);
            this.pbPlaxo.Name = "pbPlaxo";
            this.pbPlaxo.Size = new System.Drawing.Size(310, 84);
            this.pbPlaxo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbPlaxo.TabIndex = 1;
            this.pbPlaxo.TabStop = false;
            // 
            // lnkSignUpWithPlaxo
            // 
            this.lnkSignUpWithPlaxo.AutoSize = true;
            this.lnkSignUpWithPlaxo.Location = new System.Drawing.Point(3, 316);
            this.lnkSignUpWithPlaxo.Name = "lnkSignUpWithPlaxo";
            this.lnkSignUpWithPlaxo.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.lnkSignUpWithPlaxo.Size = new System.Drawing.Size(102, 33);
            this.lnkSignUpWithPlaxo.TabIndex = 11;
            this.lnkSignUpWithPlaxo.TabStop = true;
            this.lnkSignUpWithPlaxo.Text = "Sign Up With Plaxo!";
            this.lnkSignUpWithPlaxo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llPlaxoSignUp_LinkClicked);
            // 
            // lblConfigPlaxoInfo3
            // 
            this.lblConfigPlaxoInfo3.AutoSize = true;
            this.lblConfigPlaxoInfo3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfigPlaxoInfo3.Location = new System.Drawing.Point(3, 265);
            this.lblConfigPlaxoInfo3.Name = "lblConfigPlaxoInfo3";
            this.lblConfigPlaxoInfo3.Padding = new System.Windows.Forms.Padding(0, 2, 0, 10);
            this.lblConfigPlaxoInfo3.Size = new System.Drawing.Size(311, 51);
            this.lblConfigPlaxoInfo3.TabIndex = 10;
            this.lblConfigPlaxoInfo3.Text = "If you currently use Outlook and would also like to use or plan to use Plaxo as y" +
    "our contact manager, click Choose && Configure Plaxo Sync button below.";
            // 
            // lblConfigPlaxoInfo2
            // 
            this.lblConfigPlaxoInfo2.AutoSize = true;
            this.lblConfigPlaxoInfo2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfigPlaxoInfo2.Location = new System.Drawing.Point(3, 240);
            this.lblConfigPlaxoInfo2.Name = "lblConfigPlaxoInfo2";
            this.lblConfigPlaxoInfo2.Padding = new System.Windows.Forms.Padding(0, 10, 0, 2);
            this.lblConfigPlaxoInfo2.Size = new System.Drawing.Size(157, 25);
            this.lblConfigPlaxoInfo2.TabIndex = 10;
            this.lblConfigPlaxoInfo2.Text = "Should you choose Plaxo?";
            // 
            // lblConfigPlaxoInfo1
            // 
            this.lblConfigPlaxoInfo1.AutoSize = true;
            this.lblConfigPlaxoInfo1.Location = new System.Drawing.Point(3, 110);
            this.lblConfigPlaxoInfo1.Name = "lblConfigPlaxoInfo1";
            this.lblConfigPlaxoInfo1.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.lblConfigPlaxoInfo1.Size = new System.Drawing.Size(160, 33);
            this.lblConfigPlaxoInfo1.TabIndex = 9;
            this.lblConfigPlaxoInfo1.Text = "A whole bunch of text goes here";
            // 
            // lblPlaxoSelected
            // 
            this.lblPlaxoSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPlaxoSelected.AutoSize = true;
            this.lblPlaxoSelected.Location = new System.Drawing.Point(110, 416);
            this.lblPlaxoSelected.Name = "lblPlaxoSelected";
            this.lblPlaxoSelected.Size = new System.Drawing.Size(132, 13);
            this.lblPlaxoSelected.TabIndex = 4;
            this.lblPlaxoSelected.Text = "Plaxo is currently selected.";
            this.lblPlaxoSelected.Visible = false;
            // 
            // btnChoosePlaxo
            // 
            this.btnChoosePlaxo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnChoosePlaxo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnChoosePlaxo.Location = new System.Drawing.Point(59, 409);
            this.btnChoosePlaxo.Name = "btnChoosePlaxo";
            this.btnChoosePlaxo.Size = new System.Drawing.Size(234, 26);
            this.btnChoosePlaxo.TabIndex = 2;
            this.btnChoosePlaxo.Tag = "";
            this.btnChoosePlaxo.Text = "Choose && Configure Plaxo Sync";
            this.btnChoosePlaxo.Click += new System.EventHandler(this.btnChoosePlaxo_Click);
            // 
            // tiAdvanced
            // 
            this.tiAdvanced.AttachedControl = this.tcpAdvanced;
            this.tiAdvanced.CloseButtonBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.tiAdvanced.Name = "tiAdvanced";
            this.tiAdvanced.Text = "Change Config Choice";
            // 
            // tcpConfigurePlaxo
            // 
            this.tcpConfigurePlaxo.Controls.Add(this.pnlConfigurePlaxoSync);
            this.tcpConfigurePlaxo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcpConfigurePlaxo.Location = new System.Drawing.Point(0, 26);
            this.tcpConfigurePlaxo.Name = "tcpConfigurePlaxo";
            this.tcpConfigurePlaxo.Padding = new System.Windows.Forms.Padding(1);
            this.tcpConfigurePlaxo.Size = new System.Drawing.Size(648, 457);
            // 
            // 
            // 
            this.tcpConfigurePlaxo.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(159)))), ((int)(((byte)(90)))));
            this.tcpConfigurePlaxo.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(31)))));
            this.tcpConfigurePlaxo.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tcpConfigurePlaxo.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
            this.tcpConfigurePlaxo.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tcpConfigurePlaxo.Style.GradientAngle = 90;
            this.tcpConfigurePlaxo.TabIndex = 3;
            this.tcpConfigurePlaxo.TabItem = this.tiConfigurePlaxo;
            // 
            // pnlConfigurePlaxoSync
            // 
            this.pnlConfigurePlaxoSync.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlConfigurePlaxoSync.Controls.Add(this.pnlInfoIcon_Plaxo);
            this.pnlConfigurePlaxoSync.Controls.Add(this.llPlaxoSignUp);
            this.pnlConfigurePlaxoSync.Controls.Add(this.lblConfigurePlaxoInfo);
            this.pnlConfigurePlaxoSync.Controls.Add(this.lblTestSuccessful);
            this.pnlConfigurePlaxoSync.Controls.Add(this.pbTestWait);
            this.pnlConfigurePlaxoSync.Controls.Add(this.btnPlaxoSave);
            this.pnlConfigurePlaxoSync.Controls.Add(this.btnPlaxoCancel);
            this.pnlConfigurePlaxoSync.Controls.Add(this.btnPlaxoTest);
            this.pnlConfigurePlaxoSync.Controls.Add(this.lblPassword);
            this.pnlConfigurePlaxoSync.Controls.Add(this.lblConfigurePlaxInstructions);
            this.pnlConfigurePlaxoSync.Controls.Add(this.lblLogin);
            this.pnlConfigurePlaxoSync.Controls.Add(this.tbPlaxoPassword);
            this.pnlConfigurePlaxoSync.Controls.Add(this.tbPlaxoLogin);
            this.pnlConfigurePlaxoSync.Controls.Add(this.lblConfigurePlaxoSync);
            this.pnlConfigurePlaxoSync.Controls.Add(this.pbPlaxoPicture_InConfigurePlaxoSync);
            this.pnlConfigurePlaxoSync.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlConfigurePlaxoSync.Location = new System.Drawing.Point(1, 1);
            this.pnlConfigurePlaxoSync.Name = "pnlConfigurePlaxoSync";
            this.pnlConfigurePlaxoSync.Size = new System.Drawing.Size(646, 455);
            this.pnlConfigurePlaxoSync.TabIndex = 0;
            // 
            // llPlaxoSignUp
            // 
            this.llPlaxoSignUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.llPlaxoSignUp.AutoSize = true;
            this.llPlaxoSignUp.Location = new System.Drawing.Point(51, 429);
            this.llPlaxoSignUp.Name = "llPlaxoSignUp";
            this.llPlaxoSignUp.Size = new System.Drawing.Size(102, 13);
            this.llPlaxoSignUp.TabIndex = 9;
            this.llPlaxoSignUp.TabStop = true;
            this.llPlaxoSignUp.Text = "Sign Up With Plaxo!";
            this.llPlaxoSignUp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llPlaxoSignUp_LinkClicked);
            // 
            // lblConfigurePlaxoInfo
            // 
            this.lblConfigurePlaxoInfo.AutoSize = true;
            this.lblConfigurePlaxoInfo.Location = new System.Drawing.Point(21, 237);
            this.lblConfigurePlaxoInfo.MaximumSize = new System.Drawing.Size(600, 0);
            this.lblConfigurePlaxoInfo.Name = "lblConfigurePlaxoInfo";
            this.lblConfigurePlaxoInfo.Size = new System.Drawing.Size(129, 13);
            this.lblConfigurePlaxoInfo.TabIndex = 8;
            this.lblConfigurePlaxoInfo.Text = "A bunch of text goes here";
            // 
            // lblTestSuccessful
            // 
            this.lblTestSuccessful.AutoSize = true;
            this.lblTestSuccessful.Location = new System.Drawing.Point(310, 115);
            this.lblTestSuccessful.MaximumSize = new System.Drawing.Size(320, 0);
            this.lblTestSuccessful.Name = "lblTestSuccessful";
            this.lblTestSuccessful.Size = new System.Drawing.Size(90, 13);
            this.lblTestSuccessful.TabIndex = 5;
            this.lblTestSuccessful.Text = "[Notification here]";
            this.lblTestSuccessful.Visible = false;
            // 
            // pbTestWait
            // 
            this.pbTestWait.Image = ((System.Drawing.Image)(resources.GetObject("pbTestWait.Image")));
            this.pbTestWait.Location = new System.Drawing.Point(313, 106);
            this.pbTestWait.Name = "pbTestWait";
            this.pbTestWait.Size = new System.Drawing.Size(39, 35);
            this.pbTestWait.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbTestWait.TabIndex = 7;
            this.pbTestWait.TabStop = false;
            this.pbTestWait.Visible = false;
            // 
            // btnPlaxoSave
            // 
            this.btnPlaxoSave.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPlaxoSave.Location = new System.Drawing.Point(162, 186);
            this.btnPlaxoSave.Name = "btnPlaxoSave";
            this.btnPlaxoSave.Size = new System.Drawing.Size(121, 26);
            this.btnPlaxoSave.TabIndex = 4;
            this.btnPlaxoSave.Tag = "";
            this.btnPlaxoSave.Text = "Save and Close";
            this.btnPlaxoSave.Click += new System.EventHandler(this.btnPlaxoSave_Click);
            // 
            // btnPlaxoCancel
            // 
            this.btnPlaxoCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPlaxoCancel.Location = new System.Drawing.Point(20, 186);
            this.btnPlaxoCancel.Name = "btnPlaxoCancel";
            this.btnPlaxoCancel.Size = new System.Drawing.Size(65, 26);
            this.btnPlaxoCancel.TabIndex = 3;
            this.btnPlaxoCancel.Tag = "";
            this.btnPlaxoCancel.Text = "Cancel";
            this.btnPlaxoCancel.Click += new System.EventHandler(this.btnPlaxoCancel_Click);
            // 
            // btnPlaxoTest
            // 
            this.btnPlaxoTest.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPlaxoTest.Location = new System.Drawing.Point(91, 186);
            this.btnPlaxoTest.Name = "btnPlaxoTest";
            this.btnPlaxoTest.Size = new System.Drawing.Size(65, 26);
            this.btnPlaxoTest.TabIndex = 3;
            this.btnPlaxoTest.Tag = "";
            this.btnPlaxoTest.Text = "Test";
            this.btnPlaxoTest.Click += new System.EventHandler(this.btnPlaxoTest_Click);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(21, 150);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(56, 13);
            this.lblPassword.TabIndex = 5;
            this.lblPassword.Text = "Password:";
            // 
            // lblConfigurePlaxInstructions
            // 
            this.lblConfigurePlaxInstructions.AutoSize = true;
            this.lblConfigurePlaxInstructions.Location = new System.Drawing.Point(21, 51);
            this.lblConfigurePlaxInstructions.MaximumSize = new System.Drawing.Size(600, 0);
            this.lblConfigurePlaxInstructions.Name = "lblConfigurePlaxInstructions";
            this.lblConfigurePlaxInstructions.Size = new System.Drawing.Size(129, 13);
            this.lblConfigurePlaxInstructions.TabIndex = 5;
            this.lblConfigurePlaxInstructions.Text = "A bunch of text goes here";
            // 
            // lblLogin
            // 
            this.lblLogin.AutoSize = true;
            this.lblLogin.Location = new System.Drawing.Point(21, 118);
            this.lblLogin.Name = "lblLogin";
            this.lblLogin.Size = new System.Drawing.Size(36, 13);
            this.lblLogin.TabIndex = 5;
            this.lblLogin.Text = "Login:";
            // 
            // tbPlaxoPassword
            // 
            this.tbPlaxoPassword.Location = new System.Drawing.Point(84, 147);
            this.tbPlaxoPassword.Name = "tbPlaxoPassword";
            this.tbPlaxoPassword.Size = new System.Drawing.Size(199, 20);
            this.tbPlaxoPassword.TabIndex = 2;
            this.tbPlaxoPassword.UseSystemPasswordChar = true;
            // 
            // tbPlaxoLogin
            // 
            this.tbPlaxoLogin.Location = new System.Drawing.Point(84, 115);
            this.tbPlaxoLogin.Name = "tbPlaxoLogin";
            this.tbPlaxoLogin.Size = new System.Drawing.Size(199, 20);
            this.tbPlaxoLogin.TabIndex = 1;
            // 
            // lblConfigurePlaxoSync
            // 
            this.lblConfigurePlaxoSync.AutoSize = true;
            this.lblConfigurePlaxoSync.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfigurePlaxoSync.Location = new System.Drawing.Point(15, 15);
            this.lblConfigurePlaxoSync.Name = "lblConfigurePlaxoSync";
            this.lblConfigurePlaxoSync.Size = new System.Drawing.Size(155, 16);
            this.lblConfigurePlaxoSync.TabIndex = 3;
            this.lblConfigurePlaxoSync.Text = "Configure Plaxo Sync";
            // 
            // pbPlaxoPicture_InConfigurePlaxoSync
            // 
            this.pbPlaxoPicture_InConfigurePlaxoSync.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pbPlaxoPicture_InConfigurePlaxoSync.Image = ((System.Drawing.Image)(resources.GetObject("pbPlaxoPicture_InConfigurePlaxoSync.Image")));
            this.pbPlaxoPicture_InConfigurePlaxoSync.Location = new System.Drawing.Point(448, 360);
            this.pbPlaxoPicture_InConfigurePlaxoSync.Name = "pbPlaxoPicture_InConfigurePlaxoSync";
            this.pbPlaxoPicture_InConfigurePlaxoSync.Size = new System.Drawing.Size(188, 84);
            this.pbPlaxoPicture_InConfigurePlaxoSync.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbPlaxoPicture_InConfigurePlaxoSync.TabIndex = 2;
            this.pbPlaxoPicture_InConfigurePlaxoSync.TabStop = false;
            // 
            // tiConfigurePlaxo
            // 
            this.tiConfigurePlaxo.AttachedControl = this.tcpConfigurePlaxo;
            this.tiConfigurePlaxo.CloseButtonBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.tiConfigurePlaxo.Name = "tiConfigurePlaxo";
            this.tiConfigurePlaxo.Text = "Configure Plaxo Sync";
            // 
            // ConfigureContactSync
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(654, 489);
            this.Controls.Add(this.tcTabs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigureContactSync";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configure Sync";
            this.Load += new System.EventHandler(this.ccOutlookTransferWizard_Load);
            this.gboxTransferDirection.ResumeLayout(false);
            this.gboxTransferDirection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOutlookPicture_ConfigureOutlookSync)).EndInit();
            this.gboxOLToNR.ResumeLayout(false);
            this.gboxOLToNR.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOutlookContactCategory.Properties)).EndInit();
            this.gboxNRToOL.ResumeLayout(false);
            this.gboxNRToOL.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbNRContactType.Properties)).EndInit();
            this.gboxTxfrType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcTabs)).EndInit();
            this.tcTabs.ResumeLayout(false);
            this.tcpOutlookSync.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tcpAdvanced.ResumeLayout(false);
            this.pnlChangeConfigChoice.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.epOutlook.ResumeLayout(false);
            this.epOutlook.PerformLayout();
            this.outlookLayoutPanel.ResumeLayout(false);
            this.outlookLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOutlook)).EndInit();
            this.epPlaxo.ResumeLayout(false);
            this.epPlaxo.PerformLayout();
            this.plaxoLayoutPanel.ResumeLayout(false);
            this.plaxoLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPlaxo)).EndInit();
            this.tcpConfigurePlaxo.ResumeLayout(false);
            this.pnlConfigurePlaxoSync.ResumeLayout(false);
            this.pnlConfigurePlaxoSync.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTestWait)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPlaxoPicture_InConfigurePlaxoSync)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion // SummaryComment

        #endregion
    }
}
