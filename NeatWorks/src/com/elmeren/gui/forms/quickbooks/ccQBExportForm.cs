/*
 * Runs a three-step wizard that exports the selected receipts to a QuickBooks company file, either
 * as one bill per receipt or as one bill per expense report. In step 1 the company selection
 * control supplies a session manager and a company file; the form then loads the file's active
 * accounts and lets the user pick an export type and an A/P account. In step 2 the mapping
 * dictionaries, keyed by expense category, payment type and report container, are shown in mapping
 * controls, and Export is enabled only when the tracked unmapped counts add up to zero. In step 3
 * the form sends one QBFC request set per bill or payment, collects per-document errors, saves
 * export history rows for the bills that succeed and shows a summary. The account lists, vendor
 * dictionaries and mapping dictionaries are shared by all three steps and by the preview form, and
 * are cleared whenever the company file changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using com.elmeren.containers;
using com.elmeren.documents;
using com.elmeren.documents.lineitem;
using com.elmeren.gui.controls.quickbooks;
using com.elmeren.gui.popupmessages;
using com.elmeren.gui.controls;
using com.elmeren.state;
using com.elmeren.utilities;
using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Forms;
using MiraTro.Components.Help;
using MiraTro.Components.Logging;
using Interop.QBFC7;
using com.elmeren.utilities.export;

namespace com.elmeren.gui.forms.quickbooks
{
	/// <summary>
	/// Summary description for ccQBExportForm.
	/// </summary>
	[DesignerCategory("Form")]
	internal class ccQBExportForm : BaseNeatForm
	{
		/// <summary>
		/// Its DisplayName is put into the expense tab title, the step 2 instructions and the
		/// unmapped warning text, so the wording on screen follows the descriptor rather than fixed
		/// text.
		/// </summary>
		private readonly ccGridDescriptor _oExpenseDescriptor;
		private readonly ccGridDescriptor _oPaymentDescriptor;

		/// <summary>
		/// Maps each expense category list item used by the selection to a QuickBooks expense
		/// account; a null value means not yet mapped, and a category is added as a key only once
		/// no matter how many receipts use it.
		/// </summary>
		private readonly Dictionary<acNRBase, IQBBase> _dictExpenseMappings = new Dictionary<acNRBase, IQBBase>();
		/// <summary>
		/// Maps each expense report container of the selected receipts to a QuickBooks vendor
		/// record, which becomes the payee of that report's bill.
		/// </summary>
		private readonly Dictionary<acNRBase, IQBBase> _dictFolderMappings = new Dictionary<acNRBase, IQBBase>();
		/// <summary>
		/// Maps each payment type list item to a QuickBooks payment account; whether that account
		/// is A/P, bank or credit card decides how a receipt's bill is settled.
		/// </summary>
		private readonly Dictionary<acNRBase, IQBBase> _dictPaymentMappings = new Dictionary<acNRBase, IQBBase>();

		/// <summary>
		/// QuickBooks vendors keyed by upper-cased name, loaded the first time they are needed;
		/// vendors created or picked during the export are added here too, so name lookups ignore
		/// case.
		/// </summary>
		private readonly Dictionary<string, IVendorRet> _dictQBVendors = new Dictionary<string, IVendorRet>();
		/// <summary>
		/// Cache from a trimmed, upper-cased local vendor name to the QuickBooks vendor chosen for
		/// it, so each local vendor is resolved or created at most once per company file.
		/// </summary>
		private readonly Dictionary<string, IVendorRet> _dictVendorMappings = new Dictionary<string, IVendorRet>();
		/// <summary>
		/// Holds only active A/P accounts; a subset of the payment accounts and the choice list for
		/// the expense report payable account.
		/// </summary>
		private readonly List<IQBBase> _lstQBAPAccounts = new List<IQBBase>();
		private readonly List<IQBBase> _lstQBExpenseAccounts = new List<IQBBase>();
		private readonly List<IQBBase> _lstQBPaymentAccounts = new List<IQBBase>();
		/// <summary>
		/// Set to false on reaching step 3, so closing after the export no longer asks for
		/// confirmation.
		/// </summary>
		private bool _bPromptOnClose = true;
		/// <summary>
		/// Replaced with a new dictionary at the start of each export; its keys are receipts in
		/// receipt mode and report containers in expense report mode, and the copy button reads it
		/// afterwards.
		/// </summary>
		private Dictionary<acDocument, string> _dictDocumentErrors = new Dictionary<acDocument, string>();
		private GridSelectionSource _eSource = GridSelectionSource.Undefined;
		/// <summary>
		/// These three counts are summed to decide whether the warning or the preview panel is
		/// shown and whether Export is enabled.
		/// </summary>
		private int _iUnmappedExpenseCategoryCount;
		private int _iUnmappedFolderCount;
		private int _iUnmappedPaymentTypeCount;
		/// <summary>
		/// Starts at 1; the WizardStep setter raises 0 to 1 and uses 3 as the step that runs the
		/// export.
		/// </summary>
		private int _iWizardStep = 1;
		private List<acDocument> _lstSelectedDocuments = new List<acDocument>();
		/// <summary>
		/// The A/P account picked in step 1, read again each time the export type control raises
		/// its change event and used as the payable account of every expense report bill.
		/// </summary>
		private IAccountRet _oSelectedERPaymentAccount = null;
		private FileInfo _oSelectedQBCompanyFile;
		/// <summary>
		/// Comes from the company selection event and must be set before the company file is,
		/// because loading accounts sends requests through it; it is ended and closed in
		/// FormClosing.
		/// </summary>
		private QBSessionManager _oSessionManager;
		private IContainer components;

		private Panel pnlStep1;
		private Panel pnlStep2;
		private Panel pnlStep3;
		private ccSelectionSummary oSelectionSummary;
		private StandardButton btnNext;
		private StandardButton btnCancel;
		private StandardButton btnPrevious;
		private ccQBExportTypeSelectionControl oQBExportTypeSelectionControl;
		private Panel pnlWarnings;
		private Panel pnlPreview;
		private StandardButton btnPreview;
		private Panel pnlPreviewOrWarning;
		private Panel pnlWarningIcon;
		private DevComponents.DotNetBar.TabControl tcMappings;
		private DevComponents.DotNetBar.TabControlPanel tcpExpenseCategory;
		private DevComponents.DotNetBar.TabItem tabExpenseCategory;
		private DevComponents.DotNetBar.TabControlPanel tcpPaymentType;
		private DevComponents.DotNetBar.TabItem tabPaymentType;
		private ccQBListAccountMappingControl oExpenseCategoryMappingControl;
		private ccQBListAccountMappingControl oPaymentTypeMappingControl;
		private Label lblStep2Instructions;
		private Panel pnlInfoIcon;
		private ccQBCompanySelectionControl oQBCompanySelectionControl;
		private Label lblSuccessOrFailure;
		private DevComponents.DotNetBar.TabControlPanel tcpFolder;
		private ccQBFolderVendorMappingControl oFolderMappingControl;
		private DevComponents.DotNetBar.TabItem tabFolder;
        private ListView exportErrorsListView;
        private StandardButton btnCopy;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel coreTablePanel;
        private Panel stepPanel;
        private Label lblWarning;

        /// <summary>
		/// Constructor.
		/// </summary>
		public ccQBExportForm()
		{
			// Must run before the WizardStep setter and the other lines below, because they use
			// buttons, panels and controls created here.
			InitializeComponent();

			// Set-up the initial state.
			WizardStep = 1;
			// Next stays off until the export type control reports a valid type while a company
			// file is selected.
			btnNext.Enabled = false;

			// Set-up the selection summary
			oSelectionSummary.ContainerObjectType = enumObjectTypes.ExpenseReport;

			// Grab the Descriptors for ExpenseCategoryId and PaymentTypeId
			_oExpenseDescriptor = ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager).GetDescriptor(
				enumObjectTypes.ExpenseCategoryId.ToString());
			// Both descriptors are read once here and are readonly, so their display names stay
			// fixed for the life of the form.
			_oPaymentDescriptor = ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager).GetDescriptor(
				enumObjectTypes.PaymentTypeId.ToString());
		}

		/// <summary>
		/// WizardStep
		/// </summary>
		public int WizardStep
		{
			get { return _iWizardStep; }
			// Every assignment re-runs the set-up for the new step, so going back to step 2
			// rebuilds the mapping tabs and counts, and setting step 3 runs the whole export
			// inside this setter.
			set
			{
				_iWizardStep = value;
				// A value of 0 becomes 1, so pressing Previous on the first step stays on step 1;
				// values above 3 match no case and only toggle the cursor.
				if (_iWizardStep == 0)
				{
					_iWizardStep++;
				}
				// The default cursor is restored in the finally block even if the mapping set-up
				// or the export throws.
				ccCursor.WaitCursor();
				try
				{
					switch (WizardStep)
					{
						case 1:
							// Set-up the wizard buttons
							btnPrevious.Visible = false;
							btnNext.Text = "&Next";
							// Next needs both a company file and a valid export type, the same
							// rule used by the export type change handler.
							btnNext.Enabled = (SelectedQBCompanyFile != null) && (oQBExportTypeSelectionControl.IsValidExportType());

							// Set-up the panel that is displayed at the top of the step
							pnlStep1.BringToFront();
							break;
						case 2:
							// Set-up the wizard buttons
							btnNext.Text = "E&xport";
							btnPrevious.Visible = true;

							// Set-up the panel that is displayed at the top of the step
							ConfigureMappingWizard();
							// Tabs[0] is the expense category tab by the order the tabs were
							// added, and that tab is shown in both export modes.
							tcMappings.SelectedTab = tcMappings.Tabs[0];
							pnlStep2.BringToFront();
							break;
						case 3:
							// Suspend the layout so we don't get flickering while the buttons are being moved around and what-not
							SuspendLayout();

							// Set-up the wizard buttons
							btnPrevious.Visible = false;
							// Previous and Next are hidden, so once the export has started the
							// user can only leave through the renamed Exit button.
							btnNext.Visible = false;
							btnCancel.Text = "E&xit";
							// Clearing the flag stops FormClosing from asking whether to cancel an
							// export that has already run.
							_bPromptOnClose = false;

							// Set-up the panel that is displayed at the top of the step
							pnlStep3.BringToFront();

							// Resume the layout so that things appear to just instantly change 
							ResumeLayout();

							// Now perform the export
							try
							{
								// The whole form is disabled while the export runs on the UI
								// thread and is re-enabled in finally even if PerformExport
								// throws.
								Enabled = false;
								PerformExport();
							}
							finally
							{
								Enabled = true;
							}

							break;
					}
				}
				finally
				{
					ccCursor.Default();
				}
			}
		}

		/// <summary>
		/// SelectionSource
		/// </summary>
		public GridSelectionSource SelectionSource
		{
			get { return _eSource; }
			set { _eSource = value; }
		}

		/// <summary>
		/// SelectedDocuments
		/// </summary>
		public List<acDocument> SelectedDocuments
		{
			set
			{
				// A null selection is stored as an empty list, so later loops over the selection
				// run zero times instead of failing.
				_lstSelectedDocuments = value ?? new List<acDocument>();
				// The summary gets the same list instance, and FillMappingDictionaries below adds
				// keys for any new categories, payment types and containers while keeping existing
				// mappings.
				oSelectionSummary.SelectedDocuments = _lstSelectedDocuments;

				// Fill the mapping lists
				FillMappingDictionaries();
			}
		}

		/// <summary>
		/// SelectedQBCompanyFile
		/// </summary>
		public FileInfo SelectedQBCompanyFile
		{
			get { return _oSelectedQBCompanyFile; }
			set
			{
				// Runs only when the file changes; if the stored file is null, even a null value
				// passes this test and resets the dependent state again.
				if ((_oSelectedQBCompanyFile == null) || (!_oSelectedQBCompanyFile.Equals(value)))
				{
					//Set the new value
					_oSelectedQBCompanyFile = value;

					//Clear out the stuff that is determined by the QB Company file if they change it, so we don't erroneously export data to it.
					ResetCompanyFileRelatedItems();

					//Fill the mapping dictionaries
					FillMappingDictionaries();

					// With a file, accounts are loaded into lists that were just cleared, then
					// checked for at least one expense and one payment account.
					if (SelectedQBCompanyFile != null)
					{
						//Load the accounts from the company file
						LoadAccountsFromCompany();

						//Make sure the accounts were sufficient
						if (!VerifyCompanyAccounts())
						{
							// Clears the company selection control when the file lacks the needed
							// accounts; the export type control is left as it was.
							oQBCompanySelectionControl.Reset();
							return;
						}
						else
						{
							oQBExportTypeSelectionControl.Enabled = true;
							// Only A/P accounts are handed to the export type control, which is
							// where the expense report payable account is chosen.
							oQBExportTypeSelectionControl.Initialize(_lstQBAPAccounts);
						}
					}
					else
					{
						oQBExportTypeSelectionControl.Enabled = false;
						// With no company file the wizard goes back to step 1, which also turns
						// Next off because the file is null.
						WizardStep = 1;
					}
				}
			}
		}

		/// <summary>
		/// ResetCompanyFileRelatedItems
		/// </summary>
		private void ResetCompanyFileRelatedItems()
		{
			//Clear out the accounts
			_lstQBExpenseAccounts.Clear();
			// Lists and dictionaries are cleared in place rather than replaced, since the fields
			// are readonly and the same instances are handed to the mapping controls and the
			// preview form.
			_lstQBPaymentAccounts.Clear();
			_lstQBAPAccounts.Clear();

			//Clear out the vendors
			_dictQBVendors.Clear();

			//Clear out the mapping dictionaries
			_dictExpenseMappings.Clear();
			_dictPaymentMappings.Clear();
			_dictFolderMappings.Clear();
			// Clearing the vendor caches stops vendors from a previous company file from being
			// used when the export creates bills.
			_dictVendorMappings.Clear();
		}

		/// <summary>
		/// Verifies that expense and payment accounts exist in the QuickBooks Company File.
		/// </summary>
		private bool VerifyCompanyAccounts()
		{
			// Stops the in-progress dialog before the modal warning; returning false makes the
			// company file setter reset the selection control.
			if (_lstQBExpenseAccounts.Count == 0)
			{
				ccInProgressDialog.StopInProgressDialog(true);
				MessageBox.Show(
					@"The QB Company File can't be used because it does not contain any valid expense accounts.  Please make sure that one or more expense accounts (Expense, Asset or C.O.G.S.) exist and try again.",
					@"No Expense Accounts Found", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				return false;
			}
			// Expense accounts are checked first, so a file lacking both kinds shows only the
			// expense warning.
			if (_lstQBPaymentAccounts.Count == 0)
			{
				ccInProgressDialog.StopInProgressDialog(true);
				MessageBox.Show(
					@"The QB Company File can't be used because it does not contain any valid payment accounts.  Please make sure that one or more payment accounts (A/P, Bank or Credit) exist and try again.",
						@"No Payment Accounts Found", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				return false;
			}

			return true;
		}

		/// <summary>
		/// The QBExportType of export that is being performed.
		/// </summary>
		public enumQBExportTypes QBExportType
		{
			// Read live from the step 1 control each time, so every branch in step 2 and step 3
			// follows whatever type is selected there at that moment.
			get { return oQBExportTypeSelectionControl.QBExportType; }
		}

		/// <summary>
		/// LoadAccountsFromCompany
		/// </summary>
		private void LoadAccountsFromCompany()
		{
			// Build a request to grab the accounts from the QB Company File
			IMsgSetRequest oRequest = _oSessionManager.CreateMsgSetRequest("US", 2, 1);
			// The query has no filter, so every account comes back and the loop below keeps the
			// active ones.
			oRequest.AppendAccountQueryRq();

			// Execute the request
			IMsgSetResponse oResponse = _oSessionManager.DoRequests(oRequest);

			// Only use the response if it is good
			if (oResponse.ResponseList.Count > 0)
			{
				// Only the first response is read because the request set holds a single query.
				IResponse oR = oResponse.ResponseList.GetAt(0);
				// Any status code of zero or more is accepted here, while the bill, payment and
				// vendor-add paths require exactly zero; on a rejected response the lists stay
				// empty and VerifyCompanyAccounts fails.
				if (oR.StatusCode >= 0 &&
					oR.Detail != null &&
					(ENResponseType) oR.Type.GetValue() == ENResponseType.rtAccountQueryRs)
				{
					// Get the values we need from the accounts list
					IAccountRetList lstAccounts = (IAccountRetList) oR.Detail;
					for (int i = 0; i < lstAccounts.Count; i++)
					{
						//Extract the account from the list
						IAccountRet oAccount = lstAccounts.GetAt(i);
						// Inactive accounts are skipped, so they cannot be picked in any mapping.
						if (oAccount.IsActive.GetValue())
						{
							//If it is active, store the account in a list based on its type
							ENAccountType eAccountType = oAccount.AccountType.GetValue();
							// Expense, other expense, cost of goods sold and fixed asset accounts
							// are offered as expense targets.
							if (eAccountType.Equals(ENAccountType.atExpense) ||
								eAccountType.Equals(ENAccountType.atOtherExpense) ||
								eAccountType.Equals(ENAccountType.atCostOfGoodsSold) ||
								eAccountType.Equals(ENAccountType.atFixedAsset))
							{
								_lstQBExpenseAccounts.Add(oAccount);
							}
							else if (eAccountType.Equals(ENAccountType.atBank) ||
								eAccountType.Equals(ENAccountType.atCreditCard) ||
								eAccountType.Equals(ENAccountType.atAccountsPayable))
							{
								// A/P accounts go into both the payment list and the A/P list, so
								// an A/P account can be picked as a payment type mapping and as
								// the expense report payable account.
								_lstQBPaymentAccounts.Add(oAccount);

								if (eAccountType.Equals(ENAccountType.atAccountsPayable))
								{
									_lstQBAPAccounts.Add(oAccount);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// LoadVendorsFromCompany
		/// </summary>
		private void LoadVendorsFromCompany()
		{
			// Build a request to grab the vendors from the QB Company File
			IMsgSetRequest oRequest = _oSessionManager.CreateMsgSetRequest("US", 2, 1);
			// Same single-request pattern as the account query, fetching every vendor in the
			// company file.
			oRequest.AppendVendorQueryRq();

			// Execute the request
			IMsgSetResponse oResponse = _oSessionManager.DoRequests(oRequest);

			// Only use the response if it is good
			if (oResponse.ResponseList.Count > 0)
			{
				IResponse oR = oResponse.ResponseList.GetAt(0);
				// Nonnegative status codes are accepted; if the response is rejected the vendor
				// dictionary stays empty and is asked for again the next time it is needed.
				if (oR.StatusCode >= 0 &&
					oR.Detail != null &&
					(ENResponseType) oR.Type.GetValue() == ENResponseType.rtVendorQueryRs)
				{
					// Get the values we need from the Vendors list
					IVendorRetList lstVendors = (IVendorRetList) oR.Detail;
					for (int i = 0; i < lstVendors.Count; i++)
					{
						//Extract the vendor from the list
						IVendorRet oVendor = lstVendors.GetAt(i);
						// Vendors need a non-null active flag that is true and a non-empty name;
						// the key is the name upper-cased, so two names that differ only in case
						// keep the later one.
						if (oVendor.IsActive != null &&
							oVendor.IsActive.GetValue() &&
							oVendor.Name != null &&
							!oVendor.Name.IsEmpty())
						{
							//If it is active, and has a name store the vendor in a dictionary based on its name in all caps
							_dictQBVendors[oVendor.Name.GetValue().ToUpper()] = oVendor;
						}
					}
				}
			}
		}

		/// <summary>
		/// Configures the wizard and performs the functionality required for the mapping dialog to be displayed.
		/// </summary>
		private void ConfigureMappingWizard()
		{
			//Open all the control panels we need, based on the selected export type
			tabExpenseCategory.Text = tabExpenseCategory.Text.Replace("EXPENSE_CATEGORY", _oExpenseDescriptor.DisplayName);
			// Replace only changes the tab text the first time, because the placeholder is gone
			// after that; receipt mode shows expense and payment tabs, other modes show expense
			// and folder tabs.
			if (QBExportType == enumQBExportTypes.Receipts)
			{
                // The instruction text is rebuilt on every visit to step 2 from the current
                // descriptor display names.
                lblStep2Instructions.Text = "Map each " + _oExpenseDescriptor.DisplayName + " and " +
				                            _oPaymentDescriptor.DisplayName + " value used by the data you're exporting to a QuickBooks" +
				                            " account.  When everything is mapped a Preview button will appear at the bottom.  Clicking this button will let you review the data being exported before continuing.";
				tabFolder.Visible = false;
				// Same one-time placeholder swap as the expense tab title.
				tabPaymentType.Text = tabPaymentType.Text.Replace("PAYMENT_TYPE", _oPaymentDescriptor.DisplayName);
				tabPaymentType.Visible = true;
			}
			else
			{
                // The folder wording takes its container name from the object manager, the same
                // name used in the unmapped folder warning.
                lblStep2Instructions.Text = "Map each " + _oExpenseDescriptor.DisplayName + " used by the data you're exporting to a QuickBooks" +
				                            " account and each " + ccObjectManager.getContainerName(enumObjectTypes.ElRec) + " to a QuickBooks employee.  When everything is mapped a Preview button will appear at the bottom.  Clicking this button will let you review the data being exported before continuing.";
				tabPaymentType.Visible = false;
				tabFolder.Visible = true;
			}

			//Reset the outstanding unmapped counter values
			_iUnmappedExpenseCategoryCount = 0;
			// All three counts are zeroed before recounting, so a count from the mode not being
			// shown stays at zero and cannot block Export.
			_iUnmappedPaymentTypeCount = 0;
			_iUnmappedFolderCount = 0;

			//Fill the mapping controls
			oExpenseCategoryMappingControl.SetMappingInformation(_lstQBExpenseAccounts, _dictExpenseMappings);
			// Counts the keys whose value is still null; for example three categories with one
			// mapped give a count of 2.
			foreach (IQBBase oValue in _dictExpenseMappings.Values)
			{
				if (oValue == null)
				{
					_iUnmappedExpenseCategoryCount++;
				}
			}

			if (QBExportType == enumQBExportTypes.Receipts)
			{
				// Payment mappings are loaded and counted only in receipt mode.
				oPaymentTypeMappingControl.SetMappingInformation(_lstQBPaymentAccounts, _dictPaymentMappings);
				foreach (IQBBase oValue in _dictPaymentMappings.Values)
				{
					if (oValue == null)
					{
						_iUnmappedPaymentTypeCount++;
					}
				}
			}
			else
			{
				//Load up all the QuickBooks Vendors
				if (_dictQBVendors.Count == 0)
				{
					// Vendors are loaded only while the dictionary is empty, so vendors added by
					// GetQBVendor are kept; a file with no active named vendors is queried again
					// on each visit.
					LoadVendorsFromCompany();
				}

				//Convert the stored employee IQBBases to a form that can be used with the form
				List<IQBBase> lstQBEmployee = new List<IQBBase>();
				// The vendor records are copied into a list of the common base type that the
				// folder mapping control takes.
				foreach (IVendorRet oVendor in _dictQBVendors.Values)
				{
					lstQBEmployee.Add(oVendor);
				}

				oFolderMappingControl.SetMappingInformation(lstQBEmployee, _dictFolderMappings);
				// Unmapped folders are counted the same way as categories.
				foreach (IQBBase oValue in _dictFolderMappings.Values)
				{
					if (oValue == null)
					{
						_iUnmappedFolderCount++;
					}
				}
			}

			//Verify the warning/preview panel contents
			ConfigurePreviewWarningPanel();
		}

		/// <summary>
		/// ConfigurePreviewWarningPanel
		/// </summary>
		private void ConfigurePreviewWarningPanel()
		{
			//Check all the unmapped items - If more than 0, show a warning with a count
			if ((_iUnmappedExpenseCategoryCount + _iUnmappedPaymentTypeCount + _iUnmappedFolderCount) > 0)
			{
				// The two parts start empty so a kind with nothing unmapped adds no text to the
				// warning.
				string sECPortion = "";
				string sPTFolderPortion = "";
				if (_iUnmappedExpenseCategoryCount > 0)
				{
					// For example 2 unmapped categories give "2 unmapped " followed by the expense
					// display name and " value(s)".
					sECPortion = _iUnmappedExpenseCategoryCount + " unmapped " + _oExpenseDescriptor.DisplayName + " value(s)";
				}

				// Only the second part that matches the export type is built, so a count for the
				// hidden kind never shows in the text.
				if (QBExportType == enumQBExportTypes.Receipts)
				{
					if (_iUnmappedPaymentTypeCount > 0)
					{
						sPTFolderPortion = _iUnmappedPaymentTypeCount + " unmapped " + _oPaymentDescriptor.DisplayName + " value(s)";
						if (_iUnmappedExpenseCategoryCount > 0)
						{
							// The " and " joiner is added only when the expense part is present;
							// with 2 categories and 1 payment type the label reads "There are
							// currently 2 unmapped ... value(s) and 1 unmapped ... value(s).
							// Please map them to continue."
							sPTFolderPortion = " and " + sPTFolderPortion;
						}
					}
				}
				else
				{
					if (_iUnmappedFolderCount > 0)
					{
                        sPTFolderPortion = _iUnmappedFolderCount + " unmapped " + ccObjectManager.getContainerName(enumObjectTypes.ElRec) + "(s)";
						if (_iUnmappedExpenseCategoryCount > 0)
						{
							sPTFolderPortion = " and " + sPTFolderPortion;
						}
					}
				}

				lblWarning.Text = "There are currently " + sECPortion + sPTFolderPortion + ".  Please map them to continue.";
				// The warning and preview panels fill the same space, so bringing one to the front
				// hides the other.
				pnlWarnings.BringToFront();
				// Export stays disabled while any tracked count is above zero.
				btnNext.Enabled = false;
			}
			else
			{
				//Show the preview panel and remove the warning
				pnlPreview.BringToFront();
				// Export is enabled only here, when all three counts are zero.
				btnNext.Enabled = true;
			}
		}

		/// <summary>
		/// Fills the dictionaries used to store mapping information.
		/// </summary>
		private void FillMappingDictionaries()
		{
			//Go through the SelectedDocuments, create a mapping for its expense category and payment type if it does not already exist
			ccList oECList = ccObjectManager.getListManager().getList(enumObjectTypes.ExpenseCategoryId);
			// Receipts are looked up through these two lists by their category and payment type
			// IDs.
			ccList oPTList = ccObjectManager.getListManager().getList(enumObjectTypes.PaymentTypeId);
			// Each selected document is treated as a ccElRec by the foreach cast; keys for all
			// three dictionaries are added whatever the export type.
			foreach (ccElRec oDoc in _lstSelectedDocuments)
			{
				//Grab a mapping with the correct identifier, and make sure it doesn't already exist before adding it.
				//This way all of the receipts in SelectedDocuments which have unique IDs will get represented in the Dictionaries
				ccListItem oECItem = oECList.GetItemById(oDoc.getLineItem().ExpenseCategoryId);
				// Only new keys are added with a null value; for example five receipts sharing two
				// categories give two keys, and keys that already hold a mapping keep it.
				if (!_dictExpenseMappings.ContainsKey(oECItem))
				{
					_dictExpenseMappings.Add(oECItem, null);
				}

				ccListItem oPTItem = oPTList.GetItemById(oDoc.PaymentTypeId);
				if (!_dictPaymentMappings.ContainsKey(oPTItem))
				{
					_dictPaymentMappings.Add(oPTItem, null);
				}

				// The folder key is the expense report container fetched from the cache by the
				// receipt's ContainerID; the expense report export later matches these keys to
				// receipts by their ID.
				acContainer oFolder = ccObjectManager.getContainerCache(enumObjectTypes.ExpenseReport).getContainer(oDoc.ContainerID);
				if (!_dictFolderMappings.ContainsKey(oFolder))
				{
					_dictFolderMappings.Add(oFolder, null);
				}
			}
		}

		/// <summary>
		/// Performs the export.
		/// </summary>
		private void PerformExport()
		{
			//Start the in progress dialog
			ccInProgressDialog.RunInProgressDialog("Running QuickBooks Export");
            
			//Reset the DocumentErrors
			_dictDocumentErrors = new Dictionary<acDocument, string>();

			//Grab the document count (for the processing results display afterwards)
			int iDocCount = _lstSelectedDocuments.Count;

			//The export type is Receipts - Create a bill (with a payment if paid by non-CC method), expense line and attach the document
			int iProcessed = 0;
			// Receipt mode sends one bill per receipt and, unless the payment account is A/P or
			// the total is zero, a payment applied to that bill; errors go into
			// _dictDocumentErrors and the result screen is filled afterwards.
			if (QBExportType == enumQBExportTypes.Receipts)
			{
				ccInProgressDialog.SetMessageLine1Text("Exporting Receipts");
				foreach (ccElRec oDoc in _lstSelectedDocuments)
				{
					// The counter moves for every list entry, including null entries and skipped
					// ones, so the progress text reaches the full count.
					iProcessed++;
					ccInProgressDialog.SetMessageLine2Text("Receipt " + iProcessed + " of " + iDocCount);
					if (oDoc != null)
					{
                        //Only export receipts whose total amount is not negative
                        if (oDoc.getLineItem().TotalAmount >= 0)
                        {
                            //Build the message set and the bill record
                            try
                            {
                                // Each receipt gets its own request set, so a failure is recorded
                                // against that receipt only and the loop goes on.
                                IMsgSetRequest oRequest = _oSessionManager.CreateMsgSetRequest("US", 2, 1);
                                IBillAdd oBill = oRequest.AppendBillAddRq();

                                //Get the QB Vendor
                                ccListItem oVendor = ccObjectManager.getListManager().getList(enumObjectTypes.VendorNameId).GetItemById(oDoc.getLineItem().VendorNameId);
                                // GetQBVendor may reuse a cached vendor, find one by name, create
                                // one, or ask the user to pick one; null means none of these
                                // worked.
                                IVendorRet oQBVendor = GetQBVendor(oVendor);
                                if (oQBVendor == null)
                                {
                                    _dictDocumentErrors.Add(oDoc, "The receipt could not be entered into QuickBooks because the vendor could not be created in QuickBooks.");
                                    // The receipt is left out of QuickBooks and its error entry is
                                    // what the result list shows.
                                    continue;
                                }
                                oBill.VendorRef.FullName.SetValue(oQBVendor.Name.GetValue());
                                oBill.VendorRef.ListID.SetValue(oQBVendor.ListID.GetValue());

                                //Set the date of the bill
                                oBill.TxnDate.SetValue(oDoc.DocDateTime);

                                //Set the expense line information - Will always just be a single line with no description
                                IExpenseLineAdd oExpenseLine = oBill.ExpenseLineAddList.Append();
                                // The bill has a single expense line for the whole total, turned
                                // from decimal into the double the QBFC amount takes.
                                oExpenseLine.Amount.SetValue((double)oDoc.getLineItem().TotalAmount);
                                // The expense account comes from the category mapping; the cast
                                // expects an account record.
                                IAccountRet oExpenseAccount = (IAccountRet)_dictExpenseMappings[ccObjectManager.getListManager().getList(enumObjectTypes.ExpenseCategoryId).GetItemById(oDoc.getLineItem().ExpenseCategoryId)];
                                oExpenseLine.AccountRef.FullName.SetValue(oExpenseAccount.FullName.GetValue());
                                oExpenseLine.AccountRef.ListID.SetValue(oExpenseAccount.ListID.GetValue());

                                //Clear out the AP Account flag up here
                                bool bPaymentIsAPAccount = false;

                                //Check the account type of the payment account - If A/P, set the A/P account, otherwise set the Due Date
                                IAccountRet oPayAccount = (IAccountRet)_dictPaymentMappings[ccObjectManager.getListManager().getList(enumObjectTypes.PaymentTypeId).GetItemById(oDoc.PaymentTypeId)];
                                // An A/P payment account becomes the bill's payable account and no
                                // payment is made, so the bill stays open; any other account
                                // leaves the payable account to QuickBooks and sets the due date
                                // to the document date.
                                if (oPayAccount.AccountType.GetValue().Equals(ENAccountType.atAccountsPayable))
                                {
                                    bPaymentIsAPAccount = true;
                                    oBill.APAccountRef.FullName.SetValue(oPayAccount.FullName.GetValue());
                                    oBill.APAccountRef.ListID.SetValue(oPayAccount.ListID.GetValue());
                                }
                                else
                                {
                                    oBill.DueDate.SetValue(oDoc.DocDateTime);
                                }

                                //Execute the request
                                IMsgSetResponse oResponse = _oSessionManager.DoRequests(oRequest);

                                //Verify the response is good, otherwise record an error
                                if (oResponse.ResponseList.Count > 0)
                                {
                                    IResponse oR = oResponse.ResponseList.GetAt(0);
                                    // Only a status code of exactly zero counts as success here.
                                    if (oR.StatusCode == 0)
                                    {
                                        // History and payment follow only when a bill-add detail
                                        // comes back; a zero status without it adds neither a
                                        // history record nor an error.
                                        if (oR.Detail != null && (ENResponseType)oR.Type.GetValue() == ENResponseType.rtBillAddRs)
                                        {
                                            // Create an Export History record
                                            IBillRet oCreatedBill = (IBillRet)oR.Detail;
                                            // The new bill's transaction ID is kept so the payment
                                            // below can be applied to it.
                                            string sTxnID = oCreatedBill.TxnID.GetValue();
                                            // The payable account is read from the returned bill
                                            // rather than the mapping, because a non-A/P payment
                                            // never set one on the request.
                                            IQBBaseRef oAPAccount = oCreatedBill.APAccountRef;
                                            // The history row is saved as soon as the bill exists,
                                            // so a later payment failure still leaves the receipt
                                            // marked as exported.
                                            CreateExportHistoryRecord(oDoc);

                                            //Create a bill payment record if the payment account was not an A/P account - Use the same value as the bill amount
                                            if (!bPaymentIsAPAccount && oDoc.getLineItem().TotalAmount != 0)
                                            {
                                                // Bank accounts are settled with a bill payment
                                                // check, credit card accounts with a credit card
                                                // bill payment.
                                                if (!oPayAccount.AccountType.GetValue().Equals(ENAccountType.atCreditCard))
                                                {
                                                    //Create a Bill Payment Check Add request and add it to the message set
                                                    try
                                                    {
                                                        IMsgSetRequest oICRequest = _oSessionManager.CreateMsgSetRequest("US", 2, 1);
                                                        IBillPaymentCheckAdd oBPICAdd = oICRequest.AppendBillPaymentCheckAddRq();
                                                        oBPICAdd.TxnDate.SetValue(oDoc.DocDateTime);
                                                        oBPICAdd.PayeeEntityRef.FullName.SetValue(oQBVendor.Name.GetValue());
                                                        oBPICAdd.PayeeEntityRef.ListID.SetValue(oQBVendor.ListID.GetValue());
                                                        oBPICAdd.BankAccountRef.FullName.SetValue(oPayAccount.FullName.GetValue());
                                                        oBPICAdd.BankAccountRef.ListID.SetValue(oPayAccount.ListID.GetValue());
                                                        // The check reference number is set to an empty
                                                        // string.
                                                        oBPICAdd.ORCheckPrint.RefNumber.SetValue("");
                                                        oBPICAdd.APAccountRef.FullName.SetValue(oAPAccount.FullName.GetValue());
                                                        oBPICAdd.APAccountRef.ListID.SetValue(oAPAccount.ListID.GetValue());

                                                        //Associate the bill with the payment
                                                        IAppliedToTxnAdd oBPICApplyTo = oBPICAdd.AppliedToTxnAddList.Append();
                                                        oBPICApplyTo.TxnID.SetValue(sTxnID);
                                                        // The payment equals the full receipt total, so the
                                                        // bill is paid in full.
                                                        oBPICApplyTo.PaymentAmount.SetValue((double)oDoc.getLineItem().TotalAmount);

                                                        //Execute the request
                                                        IMsgSetResponse oICResponse = _oSessionManager.DoRequests(oICRequest);

                                                        //Verify the response is good, otherwise record an error
                                                        if (oICResponse.ResponseList.Count > 0)
                                                        {
                                                            IResponse oICR = oICResponse.ResponseList.GetAt(0);
                                                            // Any nonzero status records a partial-success
                                                            // error: the bill exists but the payment does not.
                                                            if (oICR.StatusCode != 0)
                                                            {
                                                                _dictDocumentErrors.Add(oDoc, "The receipt was entered into QuickBooks as a bill, but payment of the bill by non-credit card means could not be entered.  Error Code: " +
                                                                                              oICR.StatusCode + ";  Error Message: " + oICR.StatusMessage);
                                                            }
                                                        }
                                                    }
                                                    catch (Exception oEx)
                                                    {
                                                        // Exceptions from the payment step are logged and
                                                        // recorded here, so they never reach the outer catch
                                                        // that reports the bill as failed.
                                                        ccErrorLogger.logError("ccQBExportForm", "PerformExport()", oEx, "There was a problem creating a non-credit card bill payment record in QuickBooks.");
                                                        _dictDocumentErrors.Add(oDoc,
                                                            @"The receipt was entered into QuickBooks as a bill, but payment of the bill by non-credit card means could not be entered.  Error Message: " +
                                                            oEx.Message);
                                                    }
                                                }
                                                else
                                                {
                                                    //Create a Bill Payment Credit Card Add request and add it to the message set
                                                    try
                                                    {
                                                        IMsgSetRequest oCCRequest = _oSessionManager.CreateMsgSetRequest("US", 2, 1);
                                                        IBillPaymentCreditCardAdd oBPCCAdd = oCCRequest.AppendBillPaymentCreditCardAddRq();
                                                        // Unlike the check payment, the credit card payment
                                                        // sets no transaction date.
                                                        oBPCCAdd.PayeeEntityRef.FullName.SetValue(oQBVendor.Name.GetValue());
                                                        oBPCCAdd.PayeeEntityRef.ListID.SetValue(oQBVendor.ListID.GetValue());
                                                        oBPCCAdd.CreditCardAccountRef.FullName.SetValue(oPayAccount.FullName.GetValue());
                                                        oBPCCAdd.CreditCardAccountRef.ListID.SetValue(oPayAccount.ListID.GetValue());
                                                        oBPCCAdd.APAccountRef.FullName.SetValue(oAPAccount.FullName.GetValue());
                                                        oBPCCAdd.APAccountRef.ListID.SetValue(oAPAccount.ListID.GetValue());

                                                        //Associate the bill with the payment
                                                        IAppliedToTxnAdd oBPCCApplyTo = oBPCCAdd.AppliedToTxnAddList.Append();
                                                        oBPCCApplyTo.TxnID.SetValue(sTxnID);
                                                        oBPCCApplyTo.PaymentAmount.SetValue((double)oDoc.getLineItem().TotalAmount);

                                                        //Execute the request
                                                        IMsgSetResponse oCCResponse = _oSessionManager.DoRequests(oCCRequest);

                                                        //Verify the response is good, otherwise record an error
                                                        if (oCCResponse.ResponseList.Count > 0)
                                                        {
                                                            IResponse oCCR = oCCResponse.ResponseList.GetAt(0);
                                                            // A nonzero status here also leaves the bill in
                                                            // place and records a credit card payment error.
                                                            if (oCCR.StatusCode != 0)
                                                            {
                                                                _dictDocumentErrors.Add(oDoc, "The receipt was entered into QuickBooks as a bill, but payment of the bill by credit card could not be entered.  Error Code: " +
                                                                                              oCCR.StatusCode + ";  Error Message: " + oCCR.StatusMessage);
                                                            }
                                                        }
                                                    }
                                                    catch (Exception oEx)
                                                    {
                                                        // Logged and recorded like the check payment
                                                        // failure, with credit card wording.
                                                        ccErrorLogger.logError("ccQBExportForm", "PerformExport()", oEx, "There was a problem creating a credit card bill payment record in QuickBooks.");
                                                        _dictDocumentErrors.Add(oDoc,
                                                                                @"The receipt was entered into QuickBooks as a bill, but payment of the bill by credit card could not be entered.  Error Message: " +
                                                                                oEx.Message);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The bill itself was rejected; QuickBooks' status code
                                        // and message go into the error text.
                                        _dictDocumentErrors.Add(oDoc,
                                            @"The receipt could not be entered into QuickBooks.  Error Code: " +
                                            oR.StatusCode + @";  Error Message: " + oR.StatusMessage);
                                    }
                                }
                            }
                            catch (Exception oEx)
                            {
                                // Any exception while resolving accounts, building or sending the
                                // bill is logged and recorded against this receipt.
                                ccErrorLogger.logError("ccQBExportForm", "PerformExport()", oEx, "There was a problem creating a bill record in QuickBooks.");
                                _dictDocumentErrors.Add(oDoc, @"The receipt could not be entered into QuickBooks.  Error Message: " + oEx.Message);
                            }
                        }
                        else
                        {
                            // Negative totals are not sent; the message puts in the product name
                            // from the token manager.
                            _dictDocumentErrors.Add(oDoc, @"The receipt could not be entered into QuickBooks because the amount was less than $0.  " +
                                                          ccTokenManager.DeTokenize("{ProdName}") + @" does not currently support exporting credits or payments received to QuickBooks.");
                        }
					}
				}
			}
			else if (QBExportType == enumQBExportTypes.ExpenseReports)
			{
				//The export type is ERM - Create a bill record for each expense report

				//Organize the acElRecs into lists keyed off their containerId
				Dictionary<ccID, List<ccElRec>> dictReports = new Dictionary<ccID, List<ccElRec>>();
				// Groups receipts by container ID; for example receipts A and B in report 1 and C
				// in report 2 give {1: [A, B], 2: [C]}, and the count shown at the end becomes the
				// number of groups.
				foreach (ccElRec oDoc in _lstSelectedDocuments)
				{
					List<ccElRec> lstDocs = new List<ccElRec>();
					if (dictReports.ContainsKey(oDoc.ContainerID))
					{
						lstDocs = dictReports[oDoc.ContainerID];
					}
					lstDocs.Add(oDoc);

					dictReports.Remove(oDoc.ContainerID);
					// Remove followed by Add stores the list under its key whether or not the key
					// was already there.
					dictReports.Add(oDoc.ContainerID, lstDocs);
				}

				//Update the iDocCount to the number of Expense reports instead of the number of documents
				iDocCount = dictReports.Count;

				//Go through the folders and process each one
				foreach (acFinancialContainer oFolder in _dictFolderMappings.Keys)
				{
					// Reports are walked through the folder mapping keys; a key with no matching
					// group gets a no-receipts error.
					if (dictReports.ContainsKey(oFolder.ID))
					{
						List<ccElRec> lstDocs = dictReports[oFolder.ID];
						try
						{
							IMsgSetRequest oRequest = _oSessionManager.CreateMsgSetRequest("US", 2, 1);
							IBillAdd oBill = oRequest.AppendBillAddRq();

							// A mapping that is not a vendor record, or is null, skips this report
							// without sending a bill or recording an error.
							IVendorRet oQBEmployee = _dictFolderMappings[oFolder] as IVendorRet;
							if (oQBEmployee != null)
							{
								oBill.VendorRef.FullName.SetValue(oQBEmployee.Name.GetValue());
								oBill.VendorRef.ListID.SetValue(oQBEmployee.ListID.GetValue());
								// Expense report bills are dated when the export runs, not by
								// their receipt dates.
								oBill.TxnDate.SetValue(DateTime.Now);
								// Every report bill uses the A/P account chosen in step 1 as its
								// payable account.
								oBill.APAccountRef.FullName.SetValue(_oSelectedERPaymentAccount.FullName.GetValue());
								oBill.APAccountRef.ListID.SetValue(_oSelectedERPaymentAccount.ListID.GetValue());

								foreach (ccElRec oDoc in lstDocs)
								{
									//Set the expense line information - one line per receipt
									IExpenseLineAdd oExpenseLine = oBill.ExpenseLineAddList.Append();
									// One expense line per receipt, each with its own mapped
									// expense account and amount.
									oExpenseLine.Amount.SetValue((double) oDoc.getLineItem().TotalAmount);
									IAccountRet oExpenseAccount =
										(IAccountRet)_dictExpenseMappings[
                                            ccObjectManager.getListManager().getList(enumObjectTypes.ExpenseCategoryId).GetItemById(
													oDoc.getLineItem().ExpenseCategoryId)];
									oExpenseLine.AccountRef.FullName.SetValue(oExpenseAccount.FullName.GetValue());
									oExpenseLine.AccountRef.ListID.SetValue(oExpenseAccount.ListID.GetValue());

									//Set the expense line memo to be the vendor+date of the given expense
									string sMemo = ccObjectManager.getListManager().getList(enumObjectTypes.VendorNameId.ToString()).GetItemById(
										oDoc.getLineItem().VendorNameId).ItemValue + " on " + oDoc.DocDateTime.ToShortDateString();
									// The memo is the vendor name, " on ", and the receipt date in
									// short date format.
									oExpenseLine.Memo.SetValue(sMemo);
								}

								//Execute the request
								IMsgSetResponse oResponse = _oSessionManager.DoRequests(oRequest);

								//Verify the response is good, otherwise record an error
								if (oResponse.ResponseList.Count > 0)
								{
									IResponse oR = oResponse.ResponseList.GetAt(0);
									// On success every receipt in the report gets a history row; a
									// failure records one error against the report container, not
									// its receipts.
									if (oR.StatusCode == 0)
									{
										//Create the ExportHistory records
										foreach (ccElRec oDoc in lstDocs)
										{
											CreateExportHistoryRecord(oDoc);
										}
									}
									else
									{
										_dictDocumentErrors.Add(oFolder,
											@"The expense report could not be entered into QuickBooks.  Error Code: " +
											oR.StatusCode + @";  Error Message: " + oR.StatusMessage);
									}
								}
							}
						}
						catch (Exception oEx)
						{
                            // Exceptions are recorded per report, so later reports still run.
                            ccErrorLogger.logError("ccQBExportForm", "PerformExport()", oEx, "There was a problem creating a bill record for the expense report in QuickBooks.");
							_dictDocumentErrors.Add(oFolder,
								@"The expense report could not be entered into QuickBooks.  Error Message: " +
								oEx.Message);
						}
					}
					else
					{
						// This error is keyed by the container, matching how the result count
						// treats reports.
						_dictDocumentErrors.Add(oFolder,
							@"The expense report could not be entered into QuickBooks because there were no receipts attached to it.");
					}
				}
			}

			//Process the Results
			ProcessResults(iDocCount, _dictDocumentErrors);

			//Stop the in progress dialog
			ccInProgressDialog.StopInProgressDialog();
		}

        /// <summary>
        /// GetApproximateSubTotal
        /// </summary>
        /// <param name="oDoc"></param>
        private decimal GetApproximateSubTotal(ccElRec oDoc)
        {
            // Subtracts tax from the receipt total; for example 113.00 with GST 5.00 and PST 8.00
            // gives 100.00, while the non-Canadian path subtracts SalesTax.
            decimal dTotal = oDoc.getLineItem().TotalAmount;
            decimal dTax;

            // IsCanadianVersion comes from the company change event, so the tax fields used follow
            // the selected company file.
            if(IsCanadianVersion)
            {
                decimal dGST = oDoc.getLineItem().GST;
                decimal dPST = oDoc.getLineItem().PST;

                dTax = dGST + dPST;
            }
            else
            {
                dTax = oDoc.getLineItem().SalesTax;
            }
            
            return dTotal - dTax;
        }

		/// <summary>
		/// CreateExportHistoryRecord
		/// </summary>
		private static void CreateExportHistoryRecord(acNRBase oDoc)
		{
            // Each record gets a new ID and pairs the document ID with the receipt type, the
            // QuickBooks export type, the current time and an empty string.
            ccExportDocumentHistory oEDH = new ccExportDocumentHistory(new ccID(enumObjectTypes.ExportDocumentHistory),
			                                                           oDoc.ID, DocumentType.iRECEIPT, ExportType.QUICKBOOKS, DateTime.Now,
			                                                           string.Empty);
			// Saved right away, one record per exported receipt, outside the QuickBooks request.
			oEDH.save();
		}

		/// <summary>
		/// GetNRVendorName
		/// </summary>
		private static string GetNRVendorName(ccListItem oVendor, bool bToUpper)
		{
			// The upper-case form is the lookup key for both vendor dictionaries; for example "
			// Cafe  " gives "CAFE", while the trimmed original case is the name used to create a
			// vendor.
			if (bToUpper)
			{
				return oVendor.ItemValue.Trim().ToUpper();
			}
			return oVendor.ItemValue.Trim();
		}

		/// <summary>
		/// GetQBVendor
		/// </summary>
		private IVendorRet GetQBVendor(ccListItem oVendorItem)
		{
			IVendorRet oVendor = null;
			// A cached mapping is returned without contacting QuickBooks.
			if (_dictVendorMappings.ContainsKey(GetNRVendorName(oVendorItem, true)))
			{
				oVendor = _dictVendorMappings[GetNRVendorName(oVendorItem, true)];
			}
			else
			{
				try
				{
					//See if the vendor already exists, if not create it
					if (_dictQBVendors.Count == 0)
					{
						// Vendors are loaded here too if step 2 did not already load them.
						LoadVendorsFromCompany();
					}

					//Check if the name exists, if it does, grab the existing vendor
                    if (_dictQBVendors.ContainsKey(GetNRVendorName(oVendorItem, true)))
					{
                        // A vendor found by name is not put in the mapping cache; the next call
                        // finds it again through this lookup.
                        oVendor = _dictQBVendors[GetNRVendorName(oVendorItem, true)];
					}

					// With no name match, a new active vendor is created with the trimmed name in
					// its original case.
					if (oVendor == null)
					{
						//Create the vendor
						IMsgSetRequest oRequest = _oSessionManager.CreateMsgSetRequest("US", 2, 1);
						IVendorAdd oNewVendor = oRequest.AppendVendorAddRq();
						oNewVendor.Name.SetValue(GetNRVendorName(oVendorItem, false));
						oNewVendor.IsActive.SetValue(true);

						//Execute the request
						IMsgSetResponse oResponse = _oSessionManager.DoRequests(oRequest);

						//Only use the response if it is good
						if (oResponse.ResponseList.Count > 0)
						{
							IResponse oR = oResponse.ResponseList.GetAt(0);
							// Only an exact zero status with a vendor-add detail is taken as a
							// created vendor.
							if (oR.StatusCode == 0 &&
								oR.Detail != null &&
								(ENResponseType) oR.Type.GetValue() == ENResponseType.rtVendorAddRs)
							{
								IVendorRet oQBAddedVendor = (IVendorRet) oR.Detail;

								//Store the new vendor in a dictionary based on its name in all caps
								_dictQBVendors[oQBAddedVendor.Name.GetValue().ToUpper()] = oQBAddedVendor;

								//Store the vendor in a mapping dictionary based on the list item's name for later lookups
                                _dictVendorMappings[GetNRVendorName(oVendorItem, true)] = oQBAddedVendor;

								// The created vendor is stored in both dictionaries, so later
								// receipts from the same local vendor reuse it.
								oVendor = oQBAddedVendor;
							}
						}
					}

					//If it wasn't created, prompt the user to pick a vendor
					if (oVendor == null)
					{
                        // When creation fails the user picks a vendor; the picker gets the same
                        // session and the live vendor dictionary.
                        ccQBVendorSelectionForm oVendorForm = new ccQBVendorSelectionForm();
                        oVendorForm.SessionManager = _oSessionManager;
                        oVendorForm.VendorNameThatFailed = oVendorItem.ItemValue;
                        oVendorForm.ExistingVendors = _dictQBVendors;

                        // The progress dialog is hidden while the modal picker is open and shown
                        // again after it closes.
                        ccInProgressDialog.HideInProgressDialog();
                        oVendorForm.ShowDialog();
                        ccInProgressDialog.UnHideInProgressDialog();

                        // SelectedVendor can be null, in which case the caller records a vendor
                        // error for the receipt.
                        oVendor = oVendorForm.SelectedVendor;

						//Add the mapping
						if (oVendor != null)
						{
							// A picked vendor is stored under both its QuickBooks name and the
							// local name, so the prompt is not shown again for that local vendor.
							_dictQBVendors[oVendor.Name.GetValue().ToUpper()] = oVendor;
							_dictVendorMappings[GetNRVendorName(oVendorItem, true)] = oVendor;
						}
					}
				}
				catch (Exception e)
				{
					// Any exception is logged and turned into a null result, which the caller
					// reports as a vendor failure.
					ccErrorLogger.logError("ccQBExportForm", "GetQBVendor(ccListItem)", e,
						                   "There was a problem establishing a Vendor match with '" + GetNRVendorName(oVendorItem, false) +
						                   "' in QuickBooks.");
					oVendor = null;
				}
			}

			return oVendor;
		}

		/// <summary>
		/// ProcessResults
		/// </summary>
		private void ProcessResults(int iDocCount, IDictionary<acDocument, string> dictDocumentErrors)
		{
			// Layout is suspended while labels, list items and the form height change, and resumed
			// at the end.
			pnlStep3.SuspendLayout();
			SuspendLayout();

			string sDocType = "Receipt(s)";
			// The noun follows the export type, matching whether iDocCount counts receipts or
			// reports.
			if (QBExportType.Equals(enumQBExportTypes.ExpenseReports))
			{
				sDocType = "Expense Report(s)";
			}

            //Check the number of document errors
            if (dictDocumentErrors.Count == 0)
            {
				// With no errors the whole count is reported as exported.
				lblSuccessOrFailure.Text = "Export was successful!  " + iDocCount + " " + sDocType + " successfully exported to QuickBooks!";

                //Shrink the form since the error list is not shown
                Height -= pnlStep3.Height - exportErrorsListView.Top;
            }
            else
            {
				// Successes are the count minus the errors; for example 10 receipts with 2 errors
				// read "8 Receipt(s) successfully exported, 2 Receipt(s) failed".
				lblSuccessOrFailure.Text = "Export complete.  " + (iDocCount - dictDocumentErrors.Count) + " " + sDocType +
				                           " successfully exported, " + dictDocumentErrors.Count + " " + sDocType +
				                           " failed to export.  Please see below for more information.";

                //Add the Errors to the List display
                ICollection<acDocument> iCol = dictDocumentErrors.Keys;
				foreach (acDocument oDoc in iCol)
				{
				    if (oDoc != null)
				    {
                        string sInfo = "";
                        // Report containers and receipts describe themselves differently; any
                        // other key type gets only the failure reason.
                        if (oDoc is acFinancialContainer)
                        {
                            sInfo = (oDoc as acFinancialContainer).GetBasicInfo();
                        }
                        else if (oDoc is ccElRec)
                        {
                            sInfo = (oDoc as ccElRec).GetBasicReceiptInfo();
                        }

                        // Each line reads as the item description followed by " failed because: "
                        // and the recorded message.
                        sInfo += " failed because: " + dictDocumentErrors[oDoc];
                        ListViewItem oItem = new ListViewItem(sInfo);
                        exportErrorsListView.Items.Add(oItem);
                    }
				}
                // The error list and copy button start hidden in the designer and appear only when
                // there are errors.
                exportErrorsListView.Visible = true;
                btnCopy.Visible = true;
            }

			pnlStep3.ResumeLayout();
            ResumeLayout();
		}

        /// <summary>
        /// oQBCompanySelectionControl_QBCompanyChanged
        /// </summary>
        private void oQBCompanySelectionControl_QBCompanyChanged(object sender, QBCompanyChangedEventArgs args)
        {
            // Grab the parameters out of the passed in args
            _oSessionManager = args.SessionManager;
            // The session manager must be set first, because the company file setter loads
            // accounts through it; the Canadian flag is set after.
            SelectedQBCompanyFile = args.QBCompanyFile;
            IsCanadianVersion = args.IsCanadianVersion;
        }

        /// <summary>
        /// know whether the version is US or Canada - changes place of tax information
        /// </summary>
        protected bool IsCanadianVersion { get; set; }

		#region Events

		/// <summary>
		/// btnNext_Click
		/// </summary>
		private void btnNext_Click(object sender, EventArgs e)
		{
			// Moving from step 2 to step 3 runs the export inside the WizardStep setter.
			WizardStep++;
		}

		/// <summary>
		/// btnCancel_Click
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Close goes through FormClosing, which may ask for confirmation and then ends the
			// QuickBooks session.
			Close();
		}

		/// <summary>
		/// btnPrevious_Click
		/// </summary>
		private void btnPrevious_Click(object sender, EventArgs e)
		{
			// From step 1 this gives 0, which the setter raises back to 1.
			WizardStep--;
		}

		/// <summary>
		/// this_FormClosing
		/// </summary>
		private void this_FormClosing(object sender, FormClosingEventArgs e)
		{
			//Prompt the user if they want to cancel the export, if the flag says to
			DialogResult bCancelExport = DialogResult.Yes;
			// Without the prompt, as after step 3, the answer counts as Yes and closing goes
			// ahead.
			if (_bPromptOnClose)
			{
				bCancelExport = MessageBox.Show(@"Are you sure you wish to cancel the export?",
				                                @"Cancel Export?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			}

			if (bCancelExport.Equals(DialogResult.No))
			{
				// Answering No keeps the form open and leaves the session running.
				e.Cancel = true;
			}
			else if (_oSessionManager != null)
			{
				//Close the QB session
				_oSessionManager.EndSession();
				// The session is ended before the connection is closed, and only when a company
				// was connected.
				_oSessionManager.CloseConnection();
			}
		}

		/// <summary>
		/// oMappingControl_MappingChanged
		/// </summary>
		private void oMappingControl_MappingChanged(object sender, int iRemainingUnmappedCount)
		{
			// The sender decides which count the new remaining number replaces; the panel is then
			// recomputed from all three.
			if (sender.Equals(oExpenseCategoryMappingControl))
			{
				_iUnmappedExpenseCategoryCount = iRemainingUnmappedCount;
			}
			else if (sender.Equals(oPaymentTypeMappingControl))
			{
				_iUnmappedPaymentTypeCount = iRemainingUnmappedCount;
			}
			else if (sender.Equals(oFolderMappingControl))
			{
				_iUnmappedFolderCount = iRemainingUnmappedCount;
			}

			ConfigurePreviewWarningPanel();
		}

		/// <summary>
		/// pnlInfoIcon_Click
		/// </summary>
		private void pnlInfoIcon_Click(object sender, EventArgs e)
		{
			// Shows the help topic for this export wizard.
			HelpPresenter.ShowHelpTopic(this, HelpTopic.RO_ExportingToQuickBooksDirect);
		}

		/// <summary>
		/// btnPreview_Click
		/// </summary>
		private void btnPreview_Click(object sender, EventArgs e)
		{
            // The preview gets the same selection and dictionaries the export will use, so it
            // shows the mappings as they stand.
            ccQBExportPreviewForm oPreviewForm = new ccQBExportPreviewForm();
            oPreviewForm.SelectedDocuments = _lstSelectedDocuments;
            oPreviewForm.ExpenseMappings = _dictExpenseMappings;
            // Receipt mode passes payment mappings; expense report mode passes folder mappings and
            // the chosen payable account instead.
            if (QBExportType == enumQBExportTypes.Receipts)
            {
                oPreviewForm.PaymentMappings = _dictPaymentMappings;
            }
            else if (QBExportType == enumQBExportTypes.ExpenseReports)
            {
                oPreviewForm.FolderMappings = _dictFolderMappings;
                oPreviewForm.ERPaymentAccount = _oSelectedERPaymentAccount;
            }

            oPreviewForm.PreparePreview(oQBExportTypeSelectionControl.QBExportType);
            oPreviewForm.ShowDialog();

            // Focus comes back to the wizard after the modal preview closes.
            Focus();
		}

		/// <summary>
		/// this_SizeChanged
		/// </summary>
		private void this_SizeChanged(object sender, EventArgs e)
		{
			tcMappings.SuspendLayout();
			tcpExpenseCategory.SuspendLayout();
			tcpFolder.SuspendLayout();
			tcpPaymentType.SuspendLayout();
			SuspendLayout();
            // The result label's maximum width follows the step 3 panel width less 24 pixels, so
            // long messages wrap inside it.
            lblSuccessOrFailure.MaximumSize = new System.Drawing.Size(pnlStep3.Width - 24, 0);
            tcMappings.ResumeLayout();
			tcpExpenseCategory.ResumeLayout();
			tcpFolder.ResumeLayout();
			tcpPaymentType.ResumeLayout();
			ResumeLayout();
		}

		/// <summary>
		/// oQBExportTypeSelectionControl_QBExportTypeChanged
		/// </summary>
		private void oQBExportTypeSelectionControl_QBExportTypeChanged(object sender, bool bIsValidExport)
		{
			// Next follows the same rule as step 1: a company file and a valid export type.
			btnNext.Enabled = (SelectedQBCompanyFile != null) && bIsValidExport;
			// The payable account is read again on every change so the export and preview use the
			// latest pick.
			_oSelectedERPaymentAccount = oQBExportTypeSelectionControl.SelectedAccount;
		}

        /// <summary>
        /// btnCopy_Click
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            // Builds the same lines as the result list, separated by a blank line.
            StringBuilder oBuilder = new StringBuilder();

            ICollection<acDocument> iCol = _dictDocumentErrors.Keys;

            foreach (acDocument oDoc in iCol)
            {
                if (oDoc != null)
                {
                    string sInfo = "";
                    if (oDoc is acFinancialContainer)
                    {
                        sInfo = (oDoc as acFinancialContainer).GetBasicInfo();
                    }
                    else if (oDoc is ccElRec)
                    {
                        sInfo = (oDoc as ccElRec).GetBasicReceiptInfo();
                    }
                    sInfo += " failed because: " + _dictDocumentErrors[oDoc];

                    // The separator goes only between entries, so the text neither starts nor ends
                    // with blank lines.
                    if (oBuilder.Length > 0)
                    {
                        oBuilder.AppendLine();
                        oBuilder.AppendLine();
                    }

                    oBuilder.Append(sInfo);
                }

                // The clipboard is written on each pass, so after the last entry it holds all
                // entries built so far.
                Clipboard.SetDataObject(oBuilder.ToString());
            }
        }

        /// <summary>
        /// oQBCompanySelectionControl_BusyStateChanged - Disables/Enables all controls when the
        /// NeatWorks is determining if it's ok to access the company file.  This gives a 
        /// responsive window while the Company file is launching (or waiting for the scan, etc.).
        /// </summary>
        private void oQBCompanySelectionControl_BusyStateChanged(object sender, bool bBusy)
        {
            // The whole form is disabled while the company control is busy and enabled again when
            // it finishes.
            Enabled = !bBusy;
        }

		#endregion

        #region Designer-generated code
        /// <summary>
        /// Clean up any resources used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, before the base
            // form's cleanup.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ccQBExportForm));
            this.pnlStep1 = new System.Windows.Forms.Panel();
            this.oQBExportTypeSelectionControl = new com.elmeren.gui.controls.quickbooks.ccQBExportTypeSelectionControl();
            this.oSelectionSummary = new com.elmeren.gui.controls.ccSelectionSummary();
            this.oQBCompanySelectionControl = new com.elmeren.gui.controls.quickbooks.ccQBCompanySelectionControl();
            this.pnlStep2 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblStep2Instructions = new System.Windows.Forms.Label();
            this.pnlPreviewOrWarning = new System.Windows.Forms.Panel();
            this.pnlWarnings = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblWarning = new System.Windows.Forms.Label();
            this.pnlWarningIcon = new System.Windows.Forms.Panel();
            this.pnlPreview = new System.Windows.Forms.Panel();
            this.btnPreview = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.tcMappings = new DevComponents.DotNetBar.TabControl();
            this.tcpExpenseCategory = new DevComponents.DotNetBar.TabControlPanel();
            this.oExpenseCategoryMappingControl = new com.elmeren.gui.controls.quickbooks.ccQBListAccountMappingControl();
            this.tabExpenseCategory = new DevComponents.DotNetBar.TabItem(this.components);
            this.tcpFolder = new DevComponents.DotNetBar.TabControlPanel();
            this.oFolderMappingControl = new com.elmeren.gui.controls.quickbooks.ccQBFolderVendorMappingControl();
            this.tabFolder = new DevComponents.DotNetBar.TabItem(this.components);
            this.tcpPaymentType = new DevComponents.DotNetBar.TabControlPanel();
            this.oPaymentTypeMappingControl = new com.elmeren.gui.controls.quickbooks.ccQBListAccountMappingControl();
            this.tabPaymentType = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlStep3 = new System.Windows.Forms.Panel();
            this.btnCopy = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.exportErrorsListView = new System.Windows.Forms.ListView();
            this.lblSuccessOrFailure = new System.Windows.Forms.Label();
            this.btnNext = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.btnCancel = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.btnPrevious = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.pnlInfoIcon = new System.Windows.Forms.Panel();
            this.coreTablePanel = new System.Windows.Forms.TableLayoutPanel();
            this.stepPanel = new System.Windows.Forms.Panel();
            this.pnlStep1.SuspendLayout();
            this.pnlStep2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlPreviewOrWarning.SuspendLayout();
            this.pnlWarnings.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.pnlPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcMappings)).BeginInit();
            this.tcMappings.SuspendLayout();
            this.tcpExpenseCategory.SuspendLayout();
            this.tcpFolder.SuspendLayout();
            this.tcpPaymentType.SuspendLayout();
            this.pnlStep3.SuspendLayout();
            this.coreTablePanel.SuspendLayout();
            this.stepPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlStep1
            // 
            this.pnlStep1.BackColor = System.Drawing.Color.Transparent;
            this.pnlStep1.Controls.Add(this.oQBExportTypeSelectionControl);
            this.pnlStep1.Controls.Add(this.oSelectionSummary);
            this.pnlStep1.Controls.Add(this.oQBCompanySelectionControl);
            this.pnlStep1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlStep1.Location = new System.Drawing.Point(0, 0);
            this.pnlStep1.Margin = new System.Windows.Forms.Padding(2);
            this.pnlStep1.Name = "pnlStep1";
            this.pnlStep1.Size = new System.Drawing.Size(410, 409);
            this.pnlStep1.TabIndex = 0;
            // 
            // oQBExportTypeSelectionControl
            // 
            this.oQBExportTypeSelectionControl.AutoSize = true;
            this.oQBExportTypeSelectionControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.oQBExportTypeSelectionControl.BackColor = System.Drawing.Color.Transparent;
            this.oQBExportTypeSelectionControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.oQBExportTypeSelectionControl.Enabled = false;
            this.oQBExportTypeSelectionControl.Location = new System.Drawing.Point(0, 309);
            this.oQBExportTypeSelectionControl.Margin = new System.Windows.Forms.Padding(2);
            this.oQBExportTypeSelectionControl.Name = "oQBExportTypeSelectionControl";
            this.oQBExportTypeSelectionControl.QBExportType = com.elmeren.gui.controls.quickbooks.enumQBExportTypes.Receipts;
            this.oQBExportTypeSelectionControl.Size = new System.Drawing.Size(410, 100);
            this.oQBExportTypeSelectionControl.TabIndex = 7;
            this.oQBExportTypeSelectionControl.QBExportTypeChanged += new com.elmeren.gui.controls.quickbooks.QBExportTypeChangedHandler(this.oQBExportTypeSelectionControl_QBExportTypeChanged);
            // 
            // oSelectionSummary
            // 
            this.oSelectionSummary.AutoSize = false;
            this.oSelectionSummary.BackColor = System.Drawing.Color.Transparent;
            this.oSelectionSummary.Dock = System.Windows.Forms.DockStyle.Top;
            this.oSelectionSummary.Location = new System.Drawing.Point(0, 0);
            this.oSelectionSummary.Margin = new System.Windows.Forms.Padding(2);
            this.oSelectionSummary.Name = "oSelectionSummary";
            this.oSelectionSummary.Padding = new System.Windows.Forms.Padding(18, 12, 18, 12);
            this.oSelectionSummary.Size = new System.Drawing.Size(410, 87);
            this.oSelectionSummary.TabIndex = 5;
            // 
            // oQBCompanySelectionControl
            // 
            this.oQBCompanySelectionControl.AutoSize = true;
            this.oQBCompanySelectionControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.oQBCompanySelectionControl.BackColor = System.Drawing.Color.Transparent;
            this.oQBCompanySelectionControl.Location = new System.Drawing.Point(0, 91);
            this.oQBCompanySelectionControl.Margin = new System.Windows.Forms.Padding(2);
            this.oQBCompanySelectionControl.Name = "oQBCompanySelectionControl";
            this.oQBCompanySelectionControl.Size = new System.Drawing.Size(410, 214);
            this.oQBCompanySelectionControl.TabIndex = 6;
            this.oQBCompanySelectionControl.QBCompanyChanged += new com.elmeren.gui.controls.quickbooks.QBCompanyChangedHandler(this.oQBCompanySelectionControl_QBCompanyChanged);
            this.oQBCompanySelectionControl.BusyStateChanged += new com.elmeren.gui.controls.quickbooks.BusyStateChangedHandler(this.oQBCompanySelectionControl_BusyStateChanged);
            // 
            // pnlStep2
            // 
            this.pnlStep2.BackColor = System.Drawing.Color.Transparent;
            this.pnlStep2.Controls.Add(this.tableLayoutPanel1);
            this.pnlStep2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlStep2.Location = new System.Drawing.Point(0, 0);
            this.pnlStep2.Margin = new System.Windows.Forms.Padding(2);
            this.pnlStep2.Name = "pnlStep2";
            this.pnlStep2.Size = new System.Drawing.Size(410, 409);
            this.pnlStep2.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblStep2Instructions, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlPreviewOrWarning, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tcMappings, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(410, 409);
            this.tableLayoutPanel1.TabIndex = 11;
            // 
            // lblStep2Instructions
            // 
            this.lblStep2Instructions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStep2Instructions.AutoSize = true;
            this.lblStep2Instructions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStep2Instructions.Location = new System.Drawing.Point(10, 10);
            this.lblStep2Instructions.Margin = new System.Windows.Forms.Padding(10);
            this.lblStep2Instructions.Name = "lblStep2Instructions";
            this.lblStep2Instructions.Size = new System.Drawing.Size(390, 52);
            this.lblStep2Instructions.TabIndex = 10;
            this.lblStep2Instructions.Text = resources.GetString("lblStep2Instructions.Text");
            // 
            // pnlPreviewOrWarning
            // 
            this.pnlPreviewOrWarning.Controls.Add(this.pnlPreview);
            this.pnlPreviewOrWarning.Controls.Add(this.pnlWarnings);
            this.pnlPreviewOrWarning.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPreviewOrWarning.Location = new System.Drawing.Point(2, 343);
            this.pnlPreviewOrWarning.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPreviewOrWarning.Name = "pnlPreviewOrWarning";
            this.pnlPreviewOrWarning.Size = new System.Drawing.Size(406, 64);
            this.pnlPreviewOrWarning.TabIndex = 8;
            // 
            // pnlWarnings
            // 
            this.pnlWarnings.AutoSize = true;
            this.pnlWarnings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlWarnings.BackColor = System.Drawing.Color.Transparent;
            this.pnlWarnings.Controls.Add(this.tableLayoutPanel2);
            this.pnlWarnings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWarnings.Location = new System.Drawing.Point(0, 0);
            this.pnlWarnings.Margin = new System.Windows.Forms.Padding(2);
            this.pnlWarnings.Name = "pnlWarnings";
            this.pnlWarnings.Size = new System.Drawing.Size(406, 64);
            this.pnlWarnings.TabIndex = 8;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.lblWarning, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.pnlWarningIcon, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(406, 64);
            this.tableLayoutPanel2.TabIndex = 7;
            // 
            // lblWarning
            // 
            this.lblWarning.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblWarning.AutoSize = true;
            this.lblWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWarning.Location = new System.Drawing.Point(64, 19);
            this.lblWarning.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblWarning.MaximumSize = new System.Drawing.Size(334, 0);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(334, 26);
            this.lblWarning.TabIndex = 6;
            this.lblWarning.Text = "There are currently UNMAPPED_CATEGORY_SEGMENT UNMAPPED_PAYMENT_SEGMENT.  Please ma" +
                "p them to continue.";
            // 
            // pnlWarningIcon
            // 
            this.pnlWarningIcon.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlWarningIcon.BackColor = System.Drawing.Color.Transparent;
            this.pnlWarningIcon.BackgroundImage = Properties.Resources.WarningIcon;
            this.pnlWarningIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pnlWarningIcon.Location = new System.Drawing.Point(10, 12);
            this.pnlWarningIcon.Margin = new System.Windows.Forms.Padding(10);
            this.pnlWarningIcon.Name = "pnlWarningIcon";
            this.pnlWarningIcon.Size = new System.Drawing.Size(36, 39);
            this.pnlWarningIcon.TabIndex = 5;
            // 
            // pnlPreview
            // 
            this.pnlPreview.AutoSize = true;
            this.pnlPreview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlPreview.BackColor = System.Drawing.Color.Transparent;
            this.pnlPreview.Controls.Add(this.btnPreview);
            this.pnlPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPreview.Location = new System.Drawing.Point(0, 0);
            this.pnlPreview.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPreview.Name = "pnlPreview";
            this.pnlPreview.Size = new System.Drawing.Size(406, 64);
            this.pnlPreview.TabIndex = 9;
            // 
            // btnPreview
            // 
            this.btnPreview.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnPreview.BackColor = System.Drawing.Color.Transparent;
            this.btnPreview.Location = new System.Drawing.Point(144, 16);
            this.btnPreview.Margin = new System.Windows.Forms.Padding(2);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(119, 32);
            this.btnPreview.TabIndex = 1;
            this.btnPreview.Text = "Pre&view";
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // tcMappings
            // 
            this.tcMappings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tcMappings.CanReorderTabs = true;
            this.tcMappings.ColorScheme.TabBackground = System.Drawing.Color.WhiteSmoke;
            this.tcMappings.ColorScheme.TabBackground2 = System.Drawing.Color.WhiteSmoke;
            this.tcMappings.ColorScheme.TabItemBackground = System.Drawing.Color.WhiteSmoke;
            this.tcMappings.ColorScheme.TabItemBackground2 = System.Drawing.Color.WhiteSmoke;
            this.tcMappings.ColorScheme.TabItemHotBackground = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(31)))));
            this.tcMappings.ColorScheme.TabItemHotBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(31)))));
            this.tcMappings.ColorScheme.TabItemHotText = System.Drawing.Color.White;
            this.tcMappings.ColorScheme.TabItemSelectedBackground = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(31)))));
            this.tcMappings.ColorScheme.TabItemSelectedBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(31)))));
            this.tcMappings.ColorScheme.TabItemSelectedText = System.Drawing.Color.White;
            this.tcMappings.ColorScheme.TabPanelBackground = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(159)))), ((int)(((byte)(90)))));
            this.tcMappings.Controls.Add(this.tcpExpenseCategory);
            this.tcMappings.Controls.Add(this.tcpFolder);
            this.tcMappings.Controls.Add(this.tcpPaymentType);
            this.tcMappings.Location = new System.Drawing.Point(2, 74);
            this.tcMappings.Margin = new System.Windows.Forms.Padding(2);
            this.tcMappings.Name = "tcMappings";
            this.tcMappings.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tcMappings.SelectedTabIndex = 0;
            this.tcMappings.Size = new System.Drawing.Size(406, 265);
            this.tcMappings.TabIndex = 9;
            this.tcMappings.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tcMappings.Tabs.Add(this.tabExpenseCategory);
            this.tcMappings.Tabs.Add(this.tabPaymentType);
            this.tcMappings.Tabs.Add(this.tabFolder);
            this.tcMappings.Text = "tabControl1";
            // 
            // tcpExpenseCategory
            // 
            this.tcpExpenseCategory.Controls.Add(this.oExpenseCategoryMappingControl);
            this.tcpExpenseCategory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcpExpenseCategory.Location = new System.Drawing.Point(0, 26);
            this.tcpExpenseCategory.Margin = new System.Windows.Forms.Padding(2);
            this.tcpExpenseCategory.Name = "tcpExpenseCategory";
            this.tcpExpenseCategory.Padding = new System.Windows.Forms.Padding(1);
            this.tcpExpenseCategory.Size = new System.Drawing.Size(406, 239);
            this.tcpExpenseCategory.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(159)))), ((int)(((byte)(90)))));
            this.tcpExpenseCategory.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(31)))));
            this.tcpExpenseCategory.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tcpExpenseCategory.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            this.tcpExpenseCategory.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Left)));
            this.tcpExpenseCategory.Style.GradientAngle = 90;
            this.tcpExpenseCategory.TabIndex = 1;
            this.tcpExpenseCategory.TabItem = this.tabExpenseCategory;
            // 
            // oExpenseCategoryMappingControl
            // 
            this.oExpenseCategoryMappingControl.AutoScroll = true;
            this.oExpenseCategoryMappingControl.AutoScrollMargin = new System.Drawing.Size(30, 0);
            this.oExpenseCategoryMappingControl.AutoSize = true;
            this.oExpenseCategoryMappingControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.oExpenseCategoryMappingControl.BackColor = System.Drawing.Color.WhiteSmoke;
            this.oExpenseCategoryMappingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oExpenseCategoryMappingControl.Location = new System.Drawing.Point(1, 1);
            this.oExpenseCategoryMappingControl.Margin = new System.Windows.Forms.Padding(2);
            this.oExpenseCategoryMappingControl.Name = "oExpenseCategoryMappingControl";
            this.oExpenseCategoryMappingControl.Padding = new System.Windows.Forms.Padding(2);
            this.oExpenseCategoryMappingControl.Size = new System.Drawing.Size(404, 237);
            this.oExpenseCategoryMappingControl.TabIndex = 0;
            this.oExpenseCategoryMappingControl.MappingChanged += new com.elmeren.gui.controls.quickbooks.QBMappingChangedHandler(this.oMappingControl_MappingChanged);
            // 
            // tabExpenseCategory
            // 
            this.tabExpenseCategory.AttachedControl = this.tcpExpenseCategory;
            this.tabExpenseCategory.CloseButtonBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.tabExpenseCategory.Name = "tabExpenseCategory";
            this.tabExpenseCategory.Text = "EXPENSE_CATEGORY Mappings";
            // 
            // tcpFolder
            // 
            this.tcpFolder.Controls.Add(this.oFolderMappingControl);
            this.tcpFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcpFolder.Location = new System.Drawing.Point(0, 26);
            this.tcpFolder.Name = "tcpFolder";
            this.tcpFolder.Padding = new System.Windows.Forms.Padding(1);
            this.tcpFolder.Size = new System.Drawing.Size(406, 239);
            this.tcpFolder.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(159)))), ((int)(((byte)(90)))));
            this.tcpFolder.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(31)))));
            this.tcpFolder.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tcpFolder.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            this.tcpFolder.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Left)));
            this.tcpFolder.Style.GradientAngle = 90;
            this.tcpFolder.TabIndex = 3;
            this.tcpFolder.TabItem = this.tabFolder;
            // 
            // oFolderMappingControl
            // 
            this.oFolderMappingControl.AutoScroll = true;
            this.oFolderMappingControl.AutoScrollMargin = new System.Drawing.Size(30, 0);
            this.oFolderMappingControl.AutoSize = true;
            this.oFolderMappingControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.oFolderMappingControl.BackColor = System.Drawing.Color.WhiteSmoke;
            this.oFolderMappingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oFolderMappingControl.Location = new System.Drawing.Point(1, 1);
            this.oFolderMappingControl.Margin = new System.Windows.Forms.Padding(2);
            this.oFolderMappingControl.Name = "oFolderMappingControl";
            this.oFolderMappingControl.Size = new System.Drawing.Size(404, 237);
            this.oFolderMappingControl.TabIndex = 0;
            this.oFolderMappingControl.MappingChanged += new com.elmeren.gui.controls.quickbooks.QBMappingChangedHandler(this.oMappingControl_MappingChanged);
            // 
            // tabFolder
            // 
            this.tabFolder.AttachedControl = this.tcpFolder;
            this.tabFolder.CloseButtonBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.tabFolder.Name = "tabFolder";
            this.tabFolder.Text = "Folder Mappings";
            // 
            // tcpPaymentType
            // 
            this.tcpPaymentType.Controls.Add(this.oPaymentTypeMappingControl);
            this.tcpPaymentType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcpPaymentType.Location = new System.Drawing.Point(0, 26);
            this.tcpPaymentType.Margin = new System.Windows.Forms.Padding(2);
            this.tcpPaymentType.Name = "tcpPaymentType";
            this.tcpPaymentType.Padding = new System.Windows.Forms.Padding(1);
            this.tcpPaymentType.Size = new System.Drawing.Size(406, 239);
            this.tcpPaymentType.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(159)))), ((int)(((byte)(90)))));
            this.tcpPaymentType.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(31)))));
            this.tcpPaymentType.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tcpPaymentType.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            this.tcpPaymentType.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Left)));
            this.tcpPaymentType.Style.GradientAngle = 90;
            this.tcpPaymentType.TabIndex = 2;
            this.tcpPaymentType.TabItem = this.tabPaymentType;
            // 
            // oPaymentTypeMappingControl
            // 
            this.oPaymentTypeMappingControl.AutoScroll = true;
            this.oPaymentTypeMappingControl.AutoScrollMargin = new System.Drawing.Size(30, 0);
            this.oPaymentTypeMappingControl.AutoSize = true;
            this.oPaymentTypeMappingControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.oPaymentTypeMappingControl.BackColor = System.Drawing.Color.WhiteSmoke;
            this.oPaymentTypeMappingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oPaymentTypeMappingControl.Location = new System.Drawing.Point(1, 1);
            this.oPaymentTypeMappingControl.Margin = new System.Windows.Forms.Padding(2);
            this.oPaymentTypeMappingControl.Name = "oPaymentTypeMappingControl";
            this.oPaymentTypeMappingControl.Padding = new System.Windows.Forms.Padding(2);
            this.oPaymentTypeMappingControl.Size = new System.Drawing.Size(404, 237);
            this.oPaymentTypeMappingControl.TabIndex = 0;
            this.oPaymentTypeMappingControl.MappingChanged += new com.elmeren.gui.controls.quickbooks.QBMappingChangedHandler(this.oMappingControl_MappingChanged);
            // 
            // tabPaymentType
            // 
            this.tabPaymentType.AttachedControl = this.tcpPaymentType;
            this.tabPaymentType.CloseButtonBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.tabPaymentType.Name = "tabPaymentType";
            this.tabPaymentType.Text = "PAYMENT_TYPE Mappings";
            // 
            // pnlStep3
            // 
            this.pnlStep3.BackColor = System.Drawing.Color.Transparent;
            this.pnlStep3.Controls.Add(this.btnCopy);
            this.pnlStep3.Controls.Add(this.exportErrorsListView);
            this.pnlStep3.Controls.Add(this.lblSuccessOrFailure);
            this.pnlStep3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlStep3.Location = new System.Drawing.Point(0, 0);
            this.pnlStep3.Margin = new System.Windows.Forms.Padding(2);
            this.pnlStep3.Name = "pnlStep3";
            this.pnlStep3.Size = new System.Drawing.Size(410, 409);
            this.pnlStep3.TabIndex = 2;
            // 
            // btnCopy
            // 
            this.btnCopy.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCopy.BackColor = System.Drawing.Color.Transparent;
            this.btnCopy.Location = new System.Drawing.Point(125, 374);
            this.btnCopy.Margin = new System.Windows.Forms.Padding(2);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(160, 32);
            this.btnCopy.TabIndex = 2;
            this.btnCopy.Text = "&Copy To Clipboard";
            this.btnCopy.Visible = false;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // exportErrorsListView
            // 
            this.exportErrorsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.exportErrorsListView.FullRowSelect = true;
            this.exportErrorsListView.GridLines = true;
            this.exportErrorsListView.Location = new System.Drawing.Point(12, 60);
            this.exportErrorsListView.Name = "exportErrorsListView";
            this.exportErrorsListView.ShowItemToolTips = true;
            this.exportErrorsListView.Size = new System.Drawing.Size(386, 309);
            this.exportErrorsListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.exportErrorsListView.TabIndex = 1;
            this.exportErrorsListView.UseCompatibleStateImageBehavior = false;
            this.exportErrorsListView.View = System.Windows.Forms.View.Details;
            this.exportErrorsListView.Visible = false;
            // 
            // lblSuccessOrFailure
            // 
            this.lblSuccessOrFailure.AutoSize = true;
            this.lblSuccessOrFailure.Location = new System.Drawing.Point(12, 18);
            this.lblSuccessOrFailure.MaximumSize = new System.Drawing.Size(392, 0);
            this.lblSuccessOrFailure.Name = "lblSuccessOrFailure";
            this.lblSuccessOrFailure.Size = new System.Drawing.Size(191, 13);
            this.lblSuccessOrFailure.TabIndex = 0;
            this.lblSuccessOrFailure.Text = "Export results are pending, please wait.";
            // 
            // btnNext
            // 
            this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.Location = new System.Drawing.Point(240, 425);
            this.btnNext.Margin = new System.Windows.Forms.Padding(10);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(73, 32);
            this.btnNext.TabIndex = 15;
            this.btnNext.Text = "&Next";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(333, 425);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(73, 32);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnPrevious.BackColor = System.Drawing.Color.Transparent;
            this.btnPrevious.Location = new System.Drawing.Point(54, 425);
            this.btnPrevious.Margin = new System.Windows.Forms.Padding(10);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(73, 32);
            this.btnPrevious.TabIndex = 13;
            this.btnPrevious.Text = "&Previous";
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // pnlInfoIcon
            // 
            this.pnlInfoIcon.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pnlInfoIcon.BackColor = System.Drawing.Color.Transparent;
            this.pnlInfoIcon.BackgroundImage = Properties.Resources.HelpIcon;
            this.pnlInfoIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pnlInfoIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlInfoIcon.ForeColor = System.Drawing.Color.Transparent;
            this.pnlInfoIcon.Location = new System.Drawing.Point(10, 429);
            this.pnlInfoIcon.Margin = new System.Windows.Forms.Padding(10);
            this.pnlInfoIcon.Name = "pnlInfoIcon";
            this.pnlInfoIcon.Size = new System.Drawing.Size(24, 24);
            this.pnlInfoIcon.TabIndex = 275;
            this.pnlInfoIcon.Click += new System.EventHandler(this.pnlInfoIcon_Click);
            // 
            // coreTablePanel
            // 
            this.coreTablePanel.ColumnCount = 4;
            this.coreTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.coreTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.coreTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.coreTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.coreTablePanel.Controls.Add(this.stepPanel, 0, 0);
            this.coreTablePanel.Controls.Add(this.btnCancel, 3, 1);
            this.coreTablePanel.Controls.Add(this.btnNext, 2, 1);
            this.coreTablePanel.Controls.Add(this.pnlInfoIcon, 0, 1);
            this.coreTablePanel.Controls.Add(this.btnPrevious, 1, 1);
            this.coreTablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.coreTablePanel.Location = new System.Drawing.Point(0, 0);
            this.coreTablePanel.Name = "coreTablePanel";
            this.coreTablePanel.RowCount = 2;
            this.coreTablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.coreTablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.coreTablePanel.Size = new System.Drawing.Size(416, 467);
            this.coreTablePanel.TabIndex = 276;
            // 
            // stepPanel
            // 
            this.stepPanel.BackColor = System.Drawing.Color.Transparent;
            this.coreTablePanel.SetColumnSpan(this.stepPanel, 4);
            this.stepPanel.Controls.Add(this.pnlStep2);
            this.stepPanel.Controls.Add(this.pnlStep3);
            this.stepPanel.Controls.Add(this.pnlStep1);
            this.stepPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stepPanel.Location = new System.Drawing.Point(3, 3);
            this.stepPanel.Name = "stepPanel";
            this.stepPanel.Size = new System.Drawing.Size(410, 409);
            this.stepPanel.TabIndex = 0;
            // 
            // ccQBExportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(416, 467);
            this.Controls.Add(this.coreTablePanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ccQBExportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "QuickBooks Direct Export Wizard";
            this.SizeChanged += new System.EventHandler(this.this_SizeChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.this_FormClosing);
            this.pnlStep1.ResumeLayout(false);
            this.pnlStep1.PerformLayout();
            this.pnlStep2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.pnlPreviewOrWarning.ResumeLayout(false);
            this.pnlPreviewOrWarning.PerformLayout();
            this.pnlWarnings.ResumeLayout(false);
            this.pnlWarnings.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.pnlPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcMappings)).EndInit();
            this.tcMappings.ResumeLayout(false);
            this.tcpExpenseCategory.ResumeLayout(false);
            this.tcpExpenseCategory.PerformLayout();
            this.tcpFolder.ResumeLayout(false);
            this.tcpFolder.PerformLayout();
            this.tcpPaymentType.ResumeLayout(false);
            this.tcpPaymentType.PerformLayout();
            this.pnlStep3.ResumeLayout(false);
            this.pnlStep3.PerformLayout();
            this.coreTablePanel.ResumeLayout(false);
            this.stepPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
