/*
 * Lets the user pick a QuickBooks company file, opens a QuickBooks session on it in the
 * background, then shows the company's name, tax form, website and employer ID and tells
 * subscribers about the new company. Control flows from btnBrowse_Click through GetCompanyFileName
 * and ResetSessionManager into SetupAndStartConnectionThread, which disables the control and
 * starts a BackgroundWorker whose DoWork opens the connection and session. RunWorkerCompleted then
 * restores the UI and either reads the company through ReadCompanyFile or shows the access-denied
 * message, an error message or the connection help form. One session manager per control is opened
 * on the worker thread and queried on the UI thread, and _oTempFile carries the chosen file from
 * the click to the completion handler. Reset closes the session and raises QBCompanyChanged with a
 * null file.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using com.elmeren.utilities;
using MiraTro.Components.Logging;
using MiraTro.Components.Utilities;
using com.elmeren.gui.forms.quickbooks;
using com.elmeren.gui.popupmessages;
using Interop.QBFC7;
using Application=System.Windows.Forms.Application;
using MessageBox=System.Windows.Forms.MessageBox;
using Process=System.Diagnostics.Process;


namespace com.elmeren.gui.controls.quickbooks
{
    internal partial class ccQBCompanySelectionControl : UserControl
    {
        #region Constants

        /// <summary>
        /// Result codes that DoWork stores in DoWorkEventArgs.Result; the completion handler treats
        /// every value except iCONNECTION_SUCCESSFUL as a failure and shows the help form.
        /// </summary>
        private const int iCONNECTION_FAILED = -1;
        private const int iCONNECTION_SUCCESSFUL = 0;
        /// <summary>
        /// Compared with COMException.ErrorCode in DoWork; a match marks the run as cancelled, so
        /// the completion handler shows the access-denied message instead of the help form.
        /// </summary>
        private const int iPERMISSION_DENIED_COM_CODE = -2147220448;

        #endregion

        #region instance variables
        /// <summary>
        /// Created once in the constructor and never replaced; it is opened on the worker thread,
        /// queried on the UI thread, and handed to subscribers in QBCompanyChangedEventArgs, so
        /// they all share this one connection.
        /// </summary>
        private readonly QBSessionManager _oSessionManager;
        /// <summary>
        /// Set only after ReadCompanyFile has filled the labels from a company response; Reset sets
        /// it back to null.
        /// </summary>
        private FileInfo _oQBCompanyFile;
        /// <summary>
        /// Holds the file from the latest Browse until the worker finishes, so ReadCompanyFile
        /// reads the same file DoWork connected to; a cancelled dialog sets it to null.
        /// </summary>
        private FileInfo _oTempFile;
        private BusyStateChangedHandler _busyStateChanged;
        private QBCompanyChangedHandler _qbCompanyChanged;
        /// <summary>
        /// Records whether a QBW32 process was already running in this Windows session when the
        /// connection thread was started.
        /// </summary>
        private bool _qbProcessAlreadyRunning;
        /// <summary>
        /// Static, so it is shared by all instances of the control; each connection attempt
        /// replaces it with a new worker.
        /// </summary>
        private static BackgroundWorker _bwQBConnectionThread;
        /// <summary>
        /// Static and built lazily by the OpenFileDialog property, so every instance reuses one
        /// dialog object.
        /// </summary>
        private static OpenFileDialog _dlgOpenFile;
        #endregion

        #region Constructor
        /// <summary>
        /// Clears the placeholder texts set in the designer so the information box starts empty.
        /// </summary>
        public ccQBCompanySelectionControl()
        {
            InitializeComponent();
            _oSessionManager = new QBSessionManagerClass();
            lblNameValue.Text = "";
            lblTaxFormValue.Text = "";
            lblURLValue.Text = "";
            lblEINValue.Text = "";
        }
        #endregion

        #region Events

        /// <summary>
        /// Handlers are kept in private delegate fields; each place that raises the event checks
        /// the field for null first.
        /// </summary>
        public event QBCompanyChangedHandler QBCompanyChanged
        {
            add { _qbCompanyChanged += value; }
            remove { _qbCompanyChanged -= value; }
        }
        public event BusyStateChangedHandler BusyStateChanged
        {
            add { _busyStateChanged += value; }
            remove { _busyStateChanged -= value; }
        }
        #endregion

        #region Supporting Properties
        /// <summary>
        /// The first get builds the dialog and picks its starting folder; later gets return the
        /// same object, so the starting folder is chosen only once. It uses the QuickBooks company
        /// folder under the common documents path when that exists, otherwise the user's Personal
        /// folder. ValidateNames is false, so the dialog skips its own file name checks.
        /// </summary>
        private static OpenFileDialog OpenFileDialog
        {
            get
            {
                if (_dlgOpenFile == null)
                {
                    _dlgOpenFile = new OpenFileDialog
                                        {
                                            Filter = "QuickBooks Company Files|*.qbw|All files|*.*"
                                        };

                    //Try to find the directory the QB company files live in...
                    DirectoryInfo oDir = new DirectoryInfo(ccRegistryManager.GetCommonDocumentsPath() + @"\Intuit\QuickBooks\Company Files\");
                    if (oDir.Exists)
                    {
                        _dlgOpenFile.InitialDirectory = oDir.FullName;
                    }
                    else
                    {
                        _dlgOpenFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    }

                    _dlgOpenFile.ValidateNames = false;
                    _dlgOpenFile.RestoreDirectory = false;
                }

                return _dlgOpenFile;
            }
        }
        #endregion

        #region Supporting Methods

        /// <summary>
        /// Gives "n/a" for a null or empty value, which also keeps an empty field from reaching
        /// GetValue.
        /// </summary>
        private static string GetQBStringValue(IQBStringType oQBValue)
        {
            //This condition must be placed here because reading a Null value from 
            //a field with 0 length causes the QB Connector to throw an XML DataType exception.
            if (oQBValue == null || oQBValue.IsEmpty())
                return "n/a";

            return oQBValue.GetValue();
        }
        /// <summary>
        /// Turns the QuickBooks tax form enum into display text, e.g. etfForm1120S becomes "Form
        /// 1120S". Enum values not listed give "Other or None", while a null or empty field gives
        /// "n/a".
        /// </summary>
        private static string GetQBTaxFormValue(IQBENTaxFormType oQBTaxFormType)
        {
            ENTaxForm eTaxForm;
            string sValueToReturn;

            if (oQBTaxFormType != null && !oQBTaxFormType.IsEmpty())
            {
                eTaxForm = oQBTaxFormType.GetValue();
                switch (eTaxForm)
                {
                    case ENTaxForm.etfForm1040:
                        sValueToReturn = "Form 1040";
                        break;
                    case ENTaxForm.etfForm1065:
                        sValueToReturn = "Form 1065";
                        break;
                    case ENTaxForm.etfForm1120:
                        sValueToReturn = "Form 1120";
                        break;
                    case ENTaxForm.etfForm1120S:
                        sValueToReturn = "Form 1120S";
                        break;
                    case ENTaxForm.etfForm990:
                        sValueToReturn = "Form 990";
                        break;
                    case ENTaxForm.etfForm990PF:
                        sValueToReturn = "Form 990PF";
                        break;
                    case ENTaxForm.etfForm990T:
                        sValueToReturn = "Form 990T";
                        break;
                    default:
                        sValueToReturn = "Other or None";
                        break;
                }

                return sValueToReturn;
            }

            return "n/a";
        }
        /// <summary>
        /// Shows the dialog modally and returns a FileInfo only when the user pressed OK on a
        /// non-empty name of a file that exists; every other outcome returns null, which
        /// btnBrowse_Click treats as no selection.
        /// </summary>
        private static FileInfo GetCompanyFileName()
        {
            DialogResult dgResult = OpenFileDialog.ShowDialog();
            if (dgResult.Equals(DialogResult.OK))
            {
                string sFileName = OpenFileDialog.FileName;
                if (sFileName.Length > 0)
                {
                    FileInfo oFile = new FileInfo(sFileName);
                    if (oFile.Exists)
                    {
                        return oFile;
                    }
                }
            }
            return null;
        }        

        /// <summary>
        /// Ends any session and closes the connection on the shared manager, so a later
        /// OpenConnection2 and BeginSession start from a closed state.
        /// </summary>
        private void ResetSessionManager()
        {
            _oSessionManager.EndSession();
            _oSessionManager.CloseConnection();
        }
        private void EstablishConnection(FileInfo oFile)
        {
            SetupAndStartConnectionThread(oFile, ENConnectionType.ctLocalQBD);
        }
        /// <summary>
        /// Invalid arguments throw before the busy state is entered, so a bad call leaves the
        /// control enabled. The file and connection type reach DoWork inside
        /// QBConnectionDoWorkEventArgs.
        /// </summary>
        private void SetupAndStartConnectionThread(FileInfo oFile, ENConnectionType eConnectionType)
        {
            if (oFile == null || !oFile.Exists)
            {
                throw new Exception("The FileInfo object passed in was null or referenced a file that doesn't exist.");
            }
            if (!((eConnectionType.Equals(ENConnectionType.ctLocalQBD)) || (eConnectionType.Equals(ENConnectionType.ctLocalQBDLaunchUI))))
            {
                throw new Exception("The parameter eConnectionType is set to an unsupported connection type.");
            }

            _bwQBConnectionThread = new BackgroundWorker();
            _bwQBConnectionThread.DoWork += bwQBConnectionThread_DoWork;
            _bwQBConnectionThread.WorkerReportsProgress = true;
            _bwQBConnectionThread.RunWorkerCompleted += bwQBConnectionThread_RunWorkerCompleted;
            
            // The busy state disables the control before RunWorkerAsync, so Browse cannot be
            // clicked again while the worker is using the session manager.
            ToggleBusyStateOn(eConnectionType);
            _qbProcessAlreadyRunning = IsQuickBooksAlreadyRunning();
            _bwQBConnectionThread.RunWorkerAsync(new QBConnectionDoWorkEventArgs(oFile, eConnectionType));
        }
        /// <summary>
        /// Only QBW32 processes in the same Windows session as this application count; ones started
        /// by other logged-on users are ignored.
        /// </summary>
        private static bool IsQuickBooksAlreadyRunning()
        {
            // Listed by name: a process that ends while the list is read is left out.
            foreach (Process p in Process.GetProcessesByName("QBW32"))
            {
                if (p.SessionId == Process.GetCurrentProcess().SessionId)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Clears the display and the stored file, closes the session, then raises QBCompanyChanged
        /// with a null file and false for the Canadian flag, passing the same, now closed, session
        /// manager.
        /// </summary>
        public void Reset()
        {
            tbxFileName.Text = "";
            lblNameValue.Text = "";
            lblTaxFormValue.Text = "";
            lblURLValue.Text = "";
            lblEINValue.Text = "";
            _oQBCompanyFile = null;
            ResetSessionManager();
            if (_qbCompanyChanged != null)
            {
                _qbCompanyChanged(this, new QBCompanyChangedEventArgs(_oSessionManager, _oQBCompanyFile, false));
            }
        }
        #endregion

        #region Methods answering to Events
        /// <summary>
        /// Called on the UI thread from the completion handler once DoWork has opened the session.
        /// Anything other than exactly one response throws, and the caller logs it. If the detail
        /// is not an ICompanyRet, no label is filled and no event is raised, though the text box
        /// already shows the path. The progress dialog is stopped in finally, even when an
        /// exception escapes.
        /// </summary>
        private void ReadCompanyFile(FileInfo oFile)
        {
            ccInProgressDialog.RunInProgressDialog("Reading Company File");
            try
            {
                tbxFileName.Text = oFile.FullName;

                // Builds a request set for country "US" at qbXML version 2.1 containing a single
                // CompanyQuery.
                IMsgSetRequest oRequest = _oSessionManager.CreateMsgSetRequest("US", 2, 1);
                oRequest.AppendCompanyQueryRq();
                IMsgSetResponse oResponse = _oSessionManager.DoRequests(oRequest);
                
                //Reality Check #1
                if (oResponse.ResponseList.Count == 1)
                {
                    IResponse oQBResponse = oResponse.ResponseList.GetAt(0);
                    ICompanyRet oCompanyRet = oQBResponse.Detail as ICompanyRet;
                    if (oCompanyRet!=null)
                    {
                        bool isCanadianVersion = false;
                        lblNameValue.Text = GetQBStringValue(oCompanyRet.CompanyName);
                        // Reading TaxForm can throw; in that case the host is asked for its
                        // country, and the label becomes " Canadian", with its leading space, or
                        // "n/a". The flag is passed on in the event.
                        try
                        {
                            lblTaxFormValue.Text = GetQBTaxFormValue(oCompanyRet.TaxForm);
                        }
                        catch (Exception)
                        {
                            isCanadianVersion = CheckForCanadianVersion();
                            lblTaxFormValue.Text = isCanadianVersion ? " Canadian" : "n/a";
                        }
                        lblURLValue.Text = GetQBStringValue(oCompanyRet.CompanyWebSite);
                        lblEINValue.Text = GetQBStringValue(oCompanyRet.EIN);
                        _oQBCompanyFile = oFile;
                        if (_qbCompanyChanged!=null)
                        {
                            _qbCompanyChanged(this , new QBCompanyChangedEventArgs(_oSessionManager, _oQBCompanyFile, isCanadianVersion));
                        }
                    }
                }
                else
                {
                    throw new Exception("Unexpected number of companies returned from CompanyQuery.");
                }
            }
            finally
            {
                ccInProgressDialog.StopInProgressDialog();
            }
        }
        /// <summary>
        /// Sends a HostQuery at qbXML 4.0 that asks only for Country. Returns true only when the
        /// country is "CA"; "US", any other value, an unexpected response count, a missing detail
        /// or any exception all give false.
        /// </summary>
        private bool CheckForCanadianVersion()
        {
            try
            {
                IMsgSetRequest oRequest = _oSessionManager.CreateMsgSetRequest("US", 4, 0);
                IHostQuery oHostQueryRq = oRequest.AppendHostQueryRq();
                oHostQueryRq.IncludeRetElementList.Add("Country");

                IMsgSetResponse oResponse = _oSessionManager.DoRequests(oRequest);
                //Reality Check #1
                if (oResponse.ResponseList.Count == 1)
                {
                    IResponse oQBResponse = oResponse.ResponseList.GetAt(0);
                    IHostRet oHostRet = oQBResponse.Detail as IHostRet;
                    if (oHostRet != null)
                    {
                        if (GetQBStringValue(oHostRet.Country) == "CA")
                            return true;
                        if (GetQBStringValue(oHostRet.Country) == "US")
                            return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return false;
        }
        #endregion

        #region Methods providing visual feedback to user.
        /// <summary>
        /// Disables the control, tells subscribers it is busy, sets the wait cursor and shows a
        /// progress dialog whose text depends on the connection type; ToggleBusyStateOff undoes
        /// these steps.
        /// </summary>
        private void ToggleBusyStateOn(ENConnectionType eConnectionType)
        {
            Enabled = false;
            if (_busyStateChanged != null)
            {
                _busyStateChanged(this, true);
            }
            ccCursor.WaitCursor();
            if (eConnectionType.Equals(ENConnectionType.ctLocalQBD))
            {
                ccInProgressDialog.RunInProgressDialog("Connecting to QuickBooks");
            }
            else if(eConnectionType.Equals(ENConnectionType.ctLocalQBDLaunchUI))
            {
                ccInProgressDialog.RunInProgressDialog("Launching QuickBooks");
            }
        }
        /// <summary>
        /// Called first in the completion handler for every outcome, so the control is enabled
        /// again before any message box or help form opens; it ends by bringing this process's
        /// window to the front.
        /// </summary>
        private void ToggleBusyStateOff()
        {
            ccInProgressDialog.StopInProgressDialog(true);
            ccCursor.Default();
            if (_busyStateChanged != null)
            {
                _busyStateChanged(this, false);
            }
            Enabled = true;
            ApplicationProcessWindowUtility.BringApplicationToFront(Process.GetCurrentProcess());
        }
        #endregion

        #region Background Work

        #region the btnBrowse_Click's responsibility is to start the background work process.
        /// <summary>
        /// A null pick changes nothing else: the current session and display stay as they were.
        /// Otherwise the old session is closed before the new connection starts.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            _oTempFile = GetCompanyFileName();
            if (_oTempFile != null)
            {
                ResetSessionManager();
                EstablishConnection(_oTempFile);
            }
        }
        #endregion

        /// <summary>
        /// Cancelled and Error are checked before Result because RunWorkerCompletedEventArgs.Result
        /// throws when either is set.
        /// </summary>
        private void bwQBConnectionThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ToggleBusyStateOff();

            if (e.Cancelled)
            {
                MessageBox.Show(ccTokenManager.DeTokenize(Properties.Resources.QBAccessDeniedByUser), "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);                
                return;
            }
            if (e.Error != null)
            {
                ccErrorLogger.logError("ccQBCompanySelectionControl", "bwQBConnectionThread_DoWork", e.Error, "There was an unexpected error.", false, true);
                MessageBox.Show(ccTokenManager.DeTokenize(Properties.Resources.UnexpectedQBConnectionError), Application.ProductName + " Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            switch ((int)e.Result)
            {
                // Errors while reading the company are caught here, logged and shown as the
                // general connection error, so they don't escape the event handler.
                case iCONNECTION_SUCCESSFUL:
                    try
                    {
                        ReadCompanyFile(_oTempFile);
                    }
                    catch (Exception oEx)
                    {
                        ccErrorLogger.logError("ccQBCompanySelectionControl", "ReadCompanyFile", oEx, "There was an unexpected error.", false, true);
                        MessageBox.Show(ccTokenManager.DeTokenize(Properties.Resources.UnexpectedQBConnectionError), Application.ProductName + " Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    break;
                // Any failure code or unexpected value opens the connection help form modally.
                case iCONNECTION_FAILED:
                default:
                    ccQBConnectionHelpForm oForm = new ccQBConnectionHelpForm();
                    oForm.ShowDialog();
                    break;
            }
        }
        /// <summary>
        /// Runs on the worker thread. Result is set to failed first, so any return before the end
        /// reports failure. A COMException closes the session and connection and is logged; only
        /// the permission-denied code sets e.Cancel, which the completion handler sees as
        /// Cancelled. Other exceptions, and a wrong argument type, reach the completion handler
        /// through e.Error.
        /// </summary>
        private void bwQBConnectionThread_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = iCONNECTION_FAILED;
            QBConnectionDoWorkEventArgs oDWEA = e.Argument as QBConnectionDoWorkEventArgs;
            
            //Reality Check #1
            if (oDWEA == null)
            {
                throw new ArgumentException("DoWorkEventArgs.Argument was not of type QBConnectionDoWorkEventArgs.");
            }
            
            //Open the QB Session            
            try
            {
                // Opens with an empty application ID and the product name from ccTokenManager,
                // then starts a multi-user session on the chosen file.
                _oSessionManager.OpenConnection2(String.Empty, ccTokenManager.DeTokenize("{ProdName}"), oDWEA.ConnectionType);
                _oSessionManager.BeginSession(oDWEA.FileToConnectTo.FullName, ENOpenMode.omMultiUser);                
            }
            catch (COMException oEx)
            {
                _oSessionManager.EndSession();
                _oSessionManager.CloseConnection();

                if (oEx.ErrorCode == iPERMISSION_DENIED_COM_CODE)
                {
                    e.Cancel = true;
                    ccErrorLogger.logError("ccQBCompanySelectionControl", "btnBrowse_Click", new Exception("QuickBooks company file access was denied.", oEx), "QuickBooks company file access was denied.", false, true);
                }
                else
                {
                    ccErrorLogger.logError("ccQBCompanySelectionControl", "btnBrowse_Click", new Exception("The QuickBooks connection failed.", oEx), "The QuickBooks connection failed.", false, true);
                }
                
                e.Result = iCONNECTION_FAILED;
                return;
            }
            

            e.Result = iCONNECTION_SUCCESSFUL;
        }
        #endregion
    }

    /// <summary>
    /// Carries the file and connection type to DoWork as the RunWorkerAsync argument; the base
    /// argument is null because the data lives in these properties. The constructor rejects a null
    /// file and any connection type other than ctLocalQBD or ctLocalQBDLaunchUI, the same rule
    /// SetupAndStartConnectionThread checks.
    /// </summary>
    internal class QBConnectionDoWorkEventArgs: DoWorkEventArgs
    {
        #region Instance Variables
        private readonly FileInfo _oFile;
        private readonly ENConnectionType _eConnectionType = ENConnectionType.ctLocalQBD;
        #endregion

        #region Constructor
        public QBConnectionDoWorkEventArgs(FileInfo oFile, ENConnectionType eConnectionType) : base((object) null)
        {
            if (oFile == null)
            {
                throw new Exception("The parameter oFile was null.");
            }
            if (!((eConnectionType.Equals(ENConnectionType.ctLocalQBD)) || (eConnectionType.Equals(ENConnectionType.ctLocalQBDLaunchUI))))
            {
                throw new Exception("The parameter eConnectionType is set to an unsupported connection type.");
            }
            _oFile = oFile;
            _eConnectionType = eConnectionType;
        }
        #endregion

        #region Properties
        public FileInfo FileToConnectTo
        {
            get { return _oFile; }
        }
        public ENConnectionType ConnectionType
        {
            get { return _eConnectionType; }
        }
        #endregion
    }

    /// <summary>
    /// Payload of QBCompanyChanged: the session manager, which must not be null, the company file,
    /// which is null after Reset, and the Canadian flag worked out in ReadCompanyFile.
    /// </summary>
    internal class QBCompanyChangedEventArgs : EventArgs
    {
        #region Instance Variables
        private readonly FileInfo _oQBCompanyFile;
        private readonly QBSessionManager _oSessionManager;
        private readonly bool _isCanadianVersion;
        #endregion

        #region Constructor
        public QBCompanyChangedEventArgs(
            QBSessionManager oSessionManager,
            FileInfo oQBCompanyFile, bool isCanadianVersion)
        {
            if (oSessionManager == null)
            {
                throw new Exception("The parameter oSessionManager was null.");
            }
            _oSessionManager = oSessionManager;
            _oQBCompanyFile = oQBCompanyFile;
            _isCanadianVersion = isCanadianVersion;
        }
        #endregion

        #region Properties
        public bool IsCanadianVersion
        {
            get { return _isCanadianVersion; }
        }
        public QBSessionManager SessionManager
        {
            get { return _oSessionManager; }
        }
        public FileInfo QBCompanyFile
        {
            get { return _oQBCompanyFile; }
        }
        #endregion
    }
}
