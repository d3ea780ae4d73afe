using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using com.elmeren.gui.controls;
using com.elmeren.gui.controls.findcontrol;
using com.elmeren.gui.forms.Presenters;
using com.elmeren.gui.menus;
using com.elmeren.gui.popupmessages;
using com.elmeren.state;
using com.elmeren.user.security;
using com.elmeren.utilities;
using com.elmeren.utilities.export;
using com.elmeren.utilities.import;
using com.elmeren.utilities.interfaces;
using com.elmeren.utilities.interop;

using MiraTro.Components.Backup;
using MiraTro.Components.Backup.UI;
using MiraTro.Components.Branding;
using MiraTro.Components.Database;
using MiraTro.Components.Export;
using MiraTro.Components.Forms;
using MiraTro.Components.Help;
using MiraTro.Components.Interfaces;
using MiraTro.Components.Logging;
using MiraTro.Components.Utilities;
using MiraTro.QuickScanBroker;
using PeltaBex.SynoNix.SDK.Interop;

namespace com.elmeren.gui.forms
{
    /// <summary>
    /// The main window: the menus and the tool bar shared by every screen, and one tab per module
    /// (Inbox, receipts, documents, contacts, tax) whose screen opens inside it. Built after the
    /// licence check; it logs the user in (asking a new user's name and tax country first) and
    /// then opens the default module.
    /// </summary>
    [DesignerCategory("Form")]
    internal class MDIParent : BaseNeatForm
    {
        #region Constants

        private const string sCLASS_NAME = "MDIParent";
        private const int iGRID_IMAGE_COUNT = 10;

        #endregion

        #region Fields

        private bool _closeApplication;
        private readonly ControlEnablingRules _sharedMenusEnablingRules = new ControlEnablingRules();
        private readonly ImageList _gridImageList = new ImageList();
        private readonly WindowsShellFileHandler _shellFileHandler;
        private readonly Dictionary<ToolStripButton, enumObjectTypes> _moduleTabs = new Dictionary<ToolStripButton, enumObjectTypes>();

        private MenuStrip mnuMain;
        private ToolStripMenuItem mnuFile;
        private ToolStripMenuItem mnuImportPdf;
        private ToolStripMenuItem mnuImportImage;
        private ToolStripMenuItem mnuScan;
        private ToolStripMenuItem mnuPrint;
        private ToolStripMenuItem mnuPrintImages;
        private ToolStripMenuItem mnuExport;
        private ToolStripMenuItem mnuExportPdf;
        private ToolStripMenuItem mnuExportRtf;
        private ToolStripMenuItem mnuExportHtml;
        private ToolStripMenuItem mnuBackup;
        private ToolStripMenuItem mnuRestore;
        private ToolStripMenuItem mnuExit;
        private ToolStripMenuItem mnuTools;
        private ToolStripMenuItem mnuPreferences;
        private ToolStripMenuItem mnuRecycleBin;
        private ToolStripMenuItem mnuFullScreen;
        private ToolStripMenuItem mnuReindex;
        private ToolStripMenuItem mnuHelp;
        private ToolStripMenuItem mnuHelpTopics;
        private ToolStripMenuItem mnuIrsInfo;
        private ToolStripMenuItem mnuWebUpdate;
        private ToolStripMenuItem mnuAbout;
        private ToolStrip tsMain;
        private ToolStripButton tsbScan;
        private ToolStripButton tsbImportPdf;
        private ToolStripButton tsbImportImage;
        private ToolStripButton tsbPrint;
        private ToolStripButton tsbPreferences;
        private ToolStripButton tsbHelp;
        private ToolStrip tsModules;
        private ToolStripButton tabInbox;
        private ToolStripButton tabReceipts;
        private ToolStripButton tabDocuments;
        private ToolStripButton tabContacts;
        private ToolStripButton tabTax;

        #endregion

        #region Construction

        public MDIParent()
            : this(null)
        {
        }

        /// <summary>
        /// dbName is the first command-line argument; the data layer has one main database
        /// (DatabaseNames.NeatWorks), so it is not used.
        /// </summary>
        public MDIParent(string dbName)
        {
            InitializeComponent();
            try
            {
                _shellFileHandler = new WindowsShellFileHandler(new User32Facade());
            }
            catch (TypeLoadException)
            {
                // no user32 window messages here (Windows Forms on X11: the library or its entry
                // point is missing), so a second launch cannot hand files to this window
            }
            Icon = ccGeneralUtil.GetProductIcon();
            Text = Application.ProductName;
            ccObjectManager.AppFont = Font;
            ccObjectManager.setMDI(this);

            if (!LogInUser())
            {
                // cancelled at the first login: Program ends without showing the window
                _closeApplication = true;
                return;
            }

            ccObjectManager.InitializeGlobalObjects();
            BuildGridImageList();
            BuildSharedMenusEnablingRules();
            ProductConfiguration.ConfigureProduct(this);
        }

        private void InitializeComponent()
        {
            mnuMain = new MenuStrip();
            mnuImportPdf = NewMenuItem("Import &PDF Files...", DoPdfImportClickHandler);
            mnuImportImage = NewMenuItem("Import &Image Files...", DoImageImportClickHandler);
            mnuScan = NewMenuItem("&Scan", ScanClickHandler);
            mnuPrint = NewMenuItem("&Print...", PrintClickHandler);
            mnuPrintImages = NewMenuItem("Print I&mages...", bbiPrintImages_ItemClick);
            mnuExportPdf = NewMenuItem("To &PDF...", ExportPdfClickHandler);
            mnuExportRtf = NewMenuItem("To &RTF...", ExportRtfClickHandler);
            mnuExportHtml = NewMenuItem("To &HTML...", ExportHtmlClickHandler);
            mnuExport = NewMenuItem("&Export", null);
            mnuExport.DropDownItems.AddRange(new ToolStripItem[] { mnuExportPdf, mnuExportRtf, mnuExportHtml });
            mnuBackup = NewMenuItem("&Back Up Database...", BackupClickHandler);
            mnuRestore = NewMenuItem("&Restore Database...", RestoreClickHandler);
            mnuExit = NewMenuItem("E&xit", ExitClickHandler);
            mnuFile = NewMenuItem("&File", null);
            mnuFile.DropDownItems.AddRange(new ToolStripItem[] {
                mnuImportPdf, mnuImportImage, mnuScan, new ToolStripSeparator(),
                mnuPrint, mnuPrintImages, mnuExport, new ToolStripSeparator(),
                mnuBackup, mnuRestore, new ToolStripSeparator(), mnuExit });

            mnuPreferences = NewMenuItem("&Preferences...", PreferencesClickHandler);
            mnuRecycleBin = NewMenuItem("&Recycle Bin...", RecycleBinClickHandler);
            mnuFullScreen = NewMenuItem("View Image &Full Screen", FullScreenClickHandler);
            mnuReindex = NewMenuItem("Re&build Search Index...", ReindexClickHandler);
            mnuTools = NewMenuItem("&Tools", null);
            mnuTools.DropDownItems.AddRange(new ToolStripItem[] { mnuPreferences, mnuRecycleBin, mnuFullScreen, mnuReindex });

            mnuHelpTopics = NewMenuItem("&Help Topics", HelpClickHandler);
            mnuHelpTopics.ShortcutKeys = Keys.F1;
            mnuIrsInfo = NewMenuItem("&IRS Information", IrsInfoClickHandler);
            mnuWebUpdate = NewMenuItem("Check for &Updates...", WebUpdateClickHandler);
            mnuAbout = NewMenuItem("&About " + Application.ProductName, AboutClickHandler);
            mnuHelp = NewMenuItem("&Help", null);
            mnuHelp.DropDownItems.AddRange(new ToolStripItem[] { mnuHelpTopics, mnuIrsInfo, new ToolStripSeparator(), mnuWebUpdate, mnuAbout });

            mnuMain.Items.AddRange(new ToolStripItem[] { mnuFile, mnuTools, mnuHelp });

            tsMain = new ToolStrip();
            tsMain.GripStyle = ToolStripGripStyle.Hidden;
            tsbScan = NewToolButton("Scan", global::Properties.Resources.receipt_16px, ScanClickHandler);
            tsbImportPdf = NewToolButton("Import PDF", global::Properties.Resources.paper_16px, DoPdfImportClickHandler);
            tsbImportImage = NewToolButton("Import Images", global::Properties.Resources.paper_16px, DoImageImportClickHandler);
            tsbPrint = NewToolButton("Print", global::Properties.Resources.paper_16px, PrintClickHandler);
            tsbPreferences = NewToolButton("Preferences", global::Properties.Resources.whitepencil_16px, PreferencesClickHandler);
            tsbHelp = NewToolButton("Help", global::Properties.Resources.HelpIcon, HelpClickHandler);
            tsMain.Items.AddRange(new ToolStripItem[] { tsbScan, tsbImportPdf, tsbImportImage, new ToolStripSeparator(), tsbPrint, tsbPreferences, tsbHelp });

            tsModules = new ToolStrip();
            tsModules.GripStyle = ToolStripGripStyle.Hidden;
            tabInbox = NewModuleTab("Inbox", enumObjectTypes.Inbox);
            tabReceipts = NewModuleTab("Receipts", enumObjectTypes.ExpenseReportManagerScreen);
            tabDocuments = NewModuleTab("Documents", enumObjectTypes.DigitalDocManagerScreen);
            tabContacts = NewModuleTab("Contacts", enumObjectTypes.ContactManagerScreen);
            tabTax = NewModuleTab("Tax", enumObjectTypes.TaxManagerScreen);
            tsModules.Items.AddRange(new ToolStripItem[] { tabInbox, tabReceipts, tabDocuments, tabContacts, tabTax });

            SuspendLayout();
            Controls.Add(tsModules);
            Controls.Add(tsMain);
            Controls.Add(mnuMain);
            MainMenuStrip = mnuMain;
            IsMdiContainer = true;
            KeyPreview = true;
            Name = "MDIParent";
            ClientSize = new System.Drawing.Size(1000, 700);
            StartPosition = FormStartPosition.CenterScreen;
            WindowState = FormWindowState.Maximized;
            ResumeLayout(false);
            PerformLayout();
        }

        private static ToolStripMenuItem NewMenuItem(string sText, EventHandler oClickHandler)
        {
            ToolStripMenuItem oItem = new ToolStripMenuItem(sText);
            if (oClickHandler != null)
            {
                oItem.Click += oClickHandler;
            }
            return oItem;
        }

        private static ToolStripButton NewToolButton(string sText, System.Drawing.Image oImage, EventHandler oClickHandler)
        {
            ToolStripButton oButton = new ToolStripButton(sText, oImage, oClickHandler);
            oButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            return oButton;
        }

        private ToolStripButton NewModuleTab(string sText, enumObjectTypes eManagerScreen)
        {
            ToolStripButton oTab = new ToolStripButton(sText, null, ModuleTabClickHandler);
            oTab.DisplayStyle = ToolStripItemDisplayStyle.Text;
            _moduleTabs.Add(oTab, eManagerScreen);
            return oTab;
        }

        /// <summary>
        /// Header images of the grids, by the indexes the grids use: 0 sorted ascending,
        /// 1 sorted descending, 2 the image (paper clip) column, 9 the pin column.
        /// </summary>
        private void BuildGridImageList()
        {
            for (int i = 0; i < iGRID_IMAGE_COUNT; i++)
            {
                _gridImageList.Images.Add(global::Properties.Resources.SmallFolder);
            }
            _gridImageList.Images[0] = global::Properties.Resources.ExpandIconTransparent;
            _gridImageList.Images[1] = global::Properties.Resources.CollapseIconTransparent;
            _gridImageList.Images[2] = global::Properties.Resources.PaperClipWhite;
            _gridImageList.Images[9] = global::Properties.Resources.ThumbTackBlack;
        }

        /// <summary>
        /// The shared menus that need a screen with records to act on.
        /// </summary>
        private void BuildSharedMenusEnablingRules()
        {
            _sharedMenusEnablingRules.Enable(mnuPrint).When(AppState.Multiple_Doc_Selected_Grid1);
            _sharedMenusEnablingRules.Enable(tsbPrint).When(AppState.Multiple_Doc_Selected_Grid1);
            _sharedMenusEnablingRules.Enable(mnuExport).When(AppState.Multiple_Doc_Selected_Grid1);
            _sharedMenusEnablingRules.Enable(mnuPrintImages).When(AppState.Image_Available);
            _sharedMenusEnablingRules.Enable(mnuFullScreen).When(AppState.Image_Available);
            _sharedMenusEnablingRules.Enable(mnuScan).When(AppState.Ok_To_Scan);
            _sharedMenusEnablingRules.Enable(tsbScan).When(AppState.Ok_To_Scan);
        }

        #endregion

        #region Login

        /// <summary>
        /// The user of the last session (set up by Program), else the first user known, else a new
        /// user asked for by the first-login form. False when the user cancels that form.
        /// </summary>
        private bool LogInUser()
        {
            if (ccObjectManager.getUserAccess() != null)
            {
                return true;
            }

            ccSystemSession oSystemSession = ccObjectManager.getSystemSession();
            IUserAccess oUserAccess = ccObjectManager.getSecurityManager().GetFirstUserAccess();
            if (oUserAccess != null)
            {
                ccObjectManager.setUserAccess(oUserAccess);
                oSystemSession.UserID = oUserAccess.ID;
                oSystemSession.save();
                return true;
            }

            Program.HideSplashScreen();
            using (FirstTimeLoginForm oLoginForm = new FirstTimeLoginForm())
            {
                if (oLoginForm.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                IFirstTimeLoginUtil oLoginUtil = new FirstTimeLoginUtil();
                oLoginUtil.InitializeUserAccessAndUserSettings(Environment.UserName, new ccID(enumObjectTypes.UserAccess),
                    oLoginForm.FirstName, oLoginForm.LastName, oLoginForm.Country);
            }
            return true;
        }

        #endregion

        #region Properties used by the screens

        /// <summary>
        /// True when the user cancelled the login: the window is not shown and the program ends.
        /// </summary>
        public bool CloseApplication
        {
            get { return _closeApplication; }
        }

        public ControlEnablingRules SharedMenusEnablingRules
        {
            get { return _sharedMenusEnablingRules; }
        }

        public ImageList GridImageList
        {
            get { return _gridImageList; }
        }

        /// <summary>
        /// Scanning is possible when Quick Scan runs or can be started.
        /// </summary>
        public AppState ScanningAppState
        {
            get
            {
                if (SharedComponent.ServerIsRunning || File.Exists(Path.Combine(Application.StartupPath, ccNameFactory.QUICKSCAN_EXECUTABLE)))
                {
                    return AppState.Ok_To_Scan;
                }
                return AppState.Not_Ok_To_Scan;
            }
        }

        /// <summary>
        /// The IRS information menu, shown only when receipts and tax are both enabled.
        /// </summary>
        public ToolStripMenuItem IRSINFO
        {
            get { return mnuIrsInfo; }
        }

        #endregion

        #region Module tabs

        /// <summary>
        /// Shows the screen of a module inside the main window, creating it on first use.
        /// </summary>
        public void OpenManagerScreen(enumObjectTypes eManagerScreen, bool bShowDialog)
        {
            try
            {
                ccCursor.WaitCursor();
                Form oScreen = (Form)ccObjectManager.GetManagerScreen(eManagerScreen);
                if (oScreen.MdiParent == null)
                {
                    oScreen.MdiParent = this;
                    oScreen.FormBorderStyle = FormBorderStyle.None;
                }
                // Mono activates an MDI child when it is shown, not when it is brought to the front
                // with its focus inside: the screen in front is hidden, so the one shown below is
                // activated and its OnActivated makes it the one that prints
                if (ActiveMdiChild != null && ActiveMdiChild != oScreen)
                {
                    ActiveMdiChild.Hide();
                }
                // Windows Forms on X11 keeps a screen "maximized" at its old size once another
                // screen was maximized after it: it is restored and maximized again
                oScreen.WindowState = FormWindowState.Normal;
                oScreen.WindowState = FormWindowState.Maximized;
                ccObjectManager.setActiveForm(oScreen);
                IMakeScreenVisible oVisibleScreen = oScreen as IMakeScreenVisible;
                if (oVisibleScreen != null)
                {
                    oVisibleScreen.MakeScreenVisible();
                }
                else
                {
                    oScreen.Show();
                    oScreen.BringToFront();
                }
                foreach (KeyValuePair<ToolStripButton, enumObjectTypes> oTab in _moduleTabs)
                {
                    oTab.Key.Checked = oTab.Value == eManagerScreen;
                }
            }
            finally
            {
                ccCursor.Default();
            }
        }

        public void RemoveContactManagerTab()
        {
            RemoveModuleTab(tabContacts);
        }

        public void RemoveDocumentManagerTab()
        {
            RemoveModuleTab(tabDocuments);
        }

        public void RemoveTaxManagerTab()
        {
            RemoveModuleTab(tabTax);
        }

        public void RemoveExpenseReportManagerTab()
        {
            RemoveModuleTab(tabReceipts);
        }

        private void RemoveModuleTab(ToolStripButton oTab)
        {
            tsModules.Items.Remove(oTab);
            _moduleTabs.Remove(oTab);
        }

        private void ModuleTabClickHandler(object sender, EventArgs e)
        {
            OpenManagerScreen(_moduleTabs[(ToolStripButton)sender], false);
        }

        /// <summary>
        /// The manager screen in front, or the Inbox when none is.
        /// </summary>
        private enumObjectTypes ActiveManagerScreenType
        {
            get
            {
                if (ccObjectManager.getActiveFormType() == FormType.Inbox || ccObjectManager.getActiveForm() == null)
                {
                    return enumObjectTypes.Inbox;
                }
                if (ccObjectManager.getActiveFormType() == FormType.TaxManager)
                {
                    return enumObjectTypes.TaxManagerScreen;
                }
                return ccObjectManager.getActiveManagerObjectType();
            }
        }

        #endregion

        #region Shared services of the screens

        /// <summary>
        /// After a rolled-back transaction the screens' records no longer match the database, so
        /// every opened screen drops them.
        /// </summary>
        public static void HandleRollbackWithClearGrids()
        {
            foreach (enumObjectTypes eScreen in new enumObjectTypes[] { enumObjectTypes.ExpenseReportManagerScreen, enumObjectTypes.DigitalDocManagerScreen, enumObjectTypes.ContactManagerScreen })
            {
                if (ccObjectManager.HasManagerScreenBeenOpened(eScreen))
                {
                    ((IManagerScreen)ccObjectManager.GetManagerScreen(eScreen)).ClearAllNow();
                }
            }
        }

        /// <summary>
        /// F1 on the form opens its help topic.
        /// </summary>
        public void SetHelpTopicForF1Key(Form oForm, HelpTopic oTopic)
        {
            oForm.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.F1)
                {
                    HelpPresenter.ShowHelpTopic(oForm, oTopic);
                    e.Handled = true;
                }
            };
        }

        /// <summary>
        /// Ctrl+Shift+I in any screen offers to rebuild the search index. True when the key was
        /// handled.
        /// </summary>
        public bool HandleReindex(KeyEventArgs e)
        {
            if (e.Control && e.Shift && e.KeyCode == Keys.I)
            {
                ShowReindexDialog();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs the keyword search of the box in the screen in front. False when the box holds no
        /// search text or no screen can search. bIndexingInProgress tells whether the index is
        /// still being brought up to date, so results may be missing.
        /// </summary>
        public bool PerformFullTextSearch(ToolStripKeywordSearchBox oSearchBox, out bool bIndexingInProgress)
        {
            bIndexingInProgress = ccObjectManager.GetIndexManager().QueueMode;
            string sQuery = oSearchBox.Text.Trim();
            IManagerScreen oScreen = ccObjectManager.getActiveForm() as IManagerScreen;
            if (sQuery.Length == 0 || sQuery.Equals(oSearchBox.Tag) || oScreen == null)
            {
                return false;
            }
            try
            {
                ccCursor.WaitCursor();
                oScreen.PerformTextSearch(sQuery);
            }
            finally
            {
                ccCursor.Default();
            }
            return true;
        }

        public void OpenPersonalizeForm(enumPersonalizeTabs eTab)
        {
            using (ccPersonalizeForm oPersonalizeForm = new ccPersonalizeForm())
            {
                oPersonalizeForm.setTabFocus(eTab);
                oPersonalizeForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Mails to favorite contacts the user picks; with bAttachItems the selected records of the
        /// screen in front go along as a file.
        /// </summary>
        public void sendToMultipleClients(bool bAttachItems, enumObjectTypes eObjectType)
        {
            using (ccSelectContactDialog oSelectContactDialog = new ccSelectContactDialog())
            {
                if (oSelectContactDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                string sFileName = "";
                if (bAttachItems)
                {
                    sFileName = ccExportManager.ExportToNRFileForEmail();
                    if (sFileName.Length == 0)
                    {
                        return;
                    }
                }
                ccObjectManager.getMAPIForm().MailToRecipients(sFileName, oSelectContactDialog.getSelectedUserContacts());
            }
        }

        /// <summary>
        /// Mails the selected expense reports to favorite contacts the user picks.
        /// </summary>
        public void mailExpenseReport()
        {
            sendToMultipleClients(true, enumObjectTypes.ExpenseReport);
        }

        /// <summary>
        /// Shows the image of the active viewer's document on the whole screen.
        /// </summary>
        public void showFullScreen()
        {
            ccImageViewer oImageViewer = ccObjectManager.getActiveImageViewer();
            if (oImageViewer == null || oImageViewer.CurrentDocument == null)
            {
                return;
            }
            using (ccFullScreenImageViewer oFullScreen = new ccFullScreenImageViewer(oImageViewer.CurrentDocument, oImageViewer.CurrentPage, oImageViewer.FullScreenType))
            {
                oFullScreen.ShowDialog(this);
            }
        }

        public void bbiPrintImages_ItemClick(object sender, EventArgs e)
        {
            ccMenuManager.importExportPrintInitiator(com.elmeren.printing.ExportType.PrintImages, ActiveManagerScreenType);
        }

        /// <summary>
        /// PDF files chosen by the user go to Quick Scan, which files them through the Inbox.
        /// Quick Scan is handed copies, which it takes away when done; the user's files stay.
        /// </summary>
        public void DoPdfImport()
        {
            List<PdfFileInfo> lstPdfFiles = PdfImportUtilities.GetPdfFileLocationsFromUser();
            if (lstPdfFiles.Count > 0)
            {
                ImportManager.SendToQuickScan(new ImportPdfMessage(lstPdfFiles));
            }
        }

        public void DoImageImport()
        {
            List<FileInfo> lstImageFiles = ImageImportUtilities.GetImageFileLocationsFromUser(ImageProcessing.Instance);
            if (lstImageFiles.Count > 0)
            {
                ImportManager.SendToQuickScan(new ImportImageMessage(lstImageFiles));
            }
        }

        #endregion

        #region Menu handlers

        private void DoPdfImportClickHandler(object sender, EventArgs e)
        {
            DoPdfImport();
        }

        private void DoImageImportClickHandler(object sender, EventArgs e)
        {
            DoImageImport();
        }

        /// <summary>
        /// Scanning runs in Quick Scan: it is started when it does not run, else asked to show
        /// its window.
        /// </summary>
        private void ScanClickHandler(object sender, EventArgs e)
        {
            try
            {
                if (SharedComponent.ServerIsRunning)
                {
                    SharedComponent.Instance.SendMessageToServer(null, new ShowUIMessage());
                }
                else
                {
                    System.Diagnostics.Process.Start(Path.Combine(Application.StartupPath, ccNameFactory.QUICKSCAN_EXECUTABLE));
                }
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(sCLASS_NAME, "ScanClickHandler", ex);
                MessageBox.Show(this, SharedComponent.ServerAppName + " could not be started: " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void PrintClickHandler(object sender, EventArgs e)
        {
            ccMenuManager.importExportPrintInitiator(com.elmeren.printing.ExportType.Print, ActiveManagerScreenType);
        }

        private void ExportPdfClickHandler(object sender, EventArgs e)
        {
            ccMenuManager.importExportPrintInitiator(com.elmeren.printing.ExportType.PDFReport, ActiveManagerScreenType);
        }

        private void ExportRtfClickHandler(object sender, EventArgs e)
        {
            ccMenuManager.importExportPrintInitiator(com.elmeren.printing.ExportType.RTFReport, ActiveManagerScreenType);
        }

        private void ExportHtmlClickHandler(object sender, EventArgs e)
        {
            ccMenuManager.importExportPrintInitiator(com.elmeren.printing.ExportType.HTMLReport, ActiveManagerScreenType);
        }

        /// <summary>
        /// A backup is made from the backup page of the preferences.
        /// </summary>
        private void BackupClickHandler(object sender, EventArgs e)
        {
            OpenPersonalizeForm(enumPersonalizeTabs.ScheduleDatabaseBackups);
        }

        /// <summary>
        /// The warning first; the restore view closes the program's connections, restores and
        /// restarts the program.
        /// </summary>
        private void RestoreClickHandler(object sender, EventArgs e)
        {
            using (ccRestoreDBwarningForm oWarningForm = new ccRestoreDBwarningForm())
            {
                oWarningForm.ShowDialog(this);
                if (!oWarningForm.Continue)
                {
                    return;
                }
            }
            using (DatabaseRestoreView oRestoreView = new DatabaseRestoreView(new OnlyDisconnectFromDatabase(), new ApplicationFacade()))
            {
                oRestoreView.ShowDialog(this);
            }
        }

        private void ExitClickHandler(object sender, EventArgs e)
        {
            Close();
        }

        private void PreferencesClickHandler(object sender, EventArgs e)
        {
            OpenPersonalizeForm(enumPersonalizeTabs.UserProfiles);
        }

        private void RecycleBinClickHandler(object sender, EventArgs e)
        {
            switch (ActiveManagerScreenType)
            {
                case enumObjectTypes.ContactManagerScreen:
                    ccMenuManager.openContainersRecycleBin(enumObjectTypes.RecycleBinContact);
                    break;
                case enumObjectTypes.DigitalDocManagerScreen:
                    ccMenuManager.openContainersRecycleBin(enumObjectTypes.RecycleBinDigitalDocContainer);
                    break;
                default:
                    ccMenuManager.openContainersRecycleBin(enumObjectTypes.RecycleBinExpenseReport);
                    break;
            }
        }

        private void FullScreenClickHandler(object sender, EventArgs e)
        {
            showFullScreen();
        }

        private void ReindexClickHandler(object sender, EventArgs e)
        {
            ShowReindexDialog();
        }

        private void ShowReindexDialog()
        {
            using (SearchReIndexDialog oReIndexDialog = new SearchReIndexDialog())
            {
                oReIndexDialog.ShowDialog(this);
            }
        }

        private void HelpClickHandler(object sender, EventArgs e)
        {
            HelpPresenter.ShowHelp(this);
        }

        private void IrsInfoClickHandler(object sender, EventArgs e)
        {
            HelpPresenter.ShowIrsSupportWebPage(this);
        }

        private void WebUpdateClickHandler(object sender, EventArgs e)
        {
            using (WebUpdateForm oWebUpdateForm = new WebUpdateForm(ccNameFactory.getWebUpdateUrl() + Application.ProductVersion))
            {
                oWebUpdateForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// The about box is the splash screen without its progress bar; it shows itself.
        /// </summary>
        private void AboutClickHandler(object sender, EventArgs e)
        {
            new ccSplashScreen(false);
        }

        #endregion

        #region Window events

        /// <summary>
        /// The default module opens once the window shows; a second launch waiting to hand over
        /// its files is told that the window is there.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            AppStartupStatus.SetNextStep(StartupStep.Final);
            Program.HideSplashScreen();
            ProductConfiguration.ActivateDefaultModule(false);
            ApplicationProcessWindowUtility.MdiVisibleWaitHandle = new System.Threading.EventWaitHandle(false, System.Threading.EventResetMode.ManualReset, ApplicationProcessWindowUtility.s_EVENTWAITHANDLE_MDIVISIBLED);
            ApplicationProcessWindowUtility.MdiVisibleWaitHandle.Set();
        }

        /// <summary>
        /// Files handed over by a second launch of the program are imported.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (_shellFileHandler != null && _shellFileHandler.IsImportFileMessage(ref m))
            {
                _shellFileHandler.HandleFileImportMessage(ref m);
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// The open screens save their changes before the program ends.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            foreach (enumObjectTypes eScreen in new enumObjectTypes[] { enumObjectTypes.ExpenseReportManagerScreen, enumObjectTypes.DigitalDocManagerScreen, enumObjectTypes.ContactManagerScreen })
            {
                if (ccObjectManager.HasManagerScreenBeenOpened(eScreen))
                {
                    ((IManagerScreen)ccObjectManager.GetManagerScreen(eScreen)).Save();
                }
            }
            base.OnFormClosing(e);
        }

        #endregion
    }
}
