/*
 * Contact manager form: builds the constructor wiring and the contact information panel, which
 * mirrors the focused row of the contact grid. The constructor lays out the designer controls,
 * tries sync setup, hooks resize, text and header-link handlers, and then calls Initialize. When
 * the form is shown, ApplyGridDescriptors walks three information panels. It matches each prefixed
 * control to a field descriptor by the name left after its prefix, applies visibility, length and
 * label text, and binds editors to the grid manager's info-panel view. Leaving a matched control,
 * or left-clicking a bound check box, pushes the edit back to the grid.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using PeltaBex.SynoNix.SDK.Interop;

using com.elmeren.containers;
using com.elmeren.documents.lineitem;
using com.elmeren.gui.controls;
using com.elmeren.gui.controls.findcontrol;
using com.elmeren.gui.utilities;
using com.elmeren.state;
using com.elmeren.utilities;
using MiraTro.Components;
using MiraTro.Components.Controls;
using MiraTro.Components.Help;
using MiraTro.Components.Interfaces;
using MiraTro.Components.Logging;
using com.elmeren.utilities.interfaces;

namespace com.elmeren.gui.forms
{
	/// <summary>
	/// ccContactManagerScreen provides all functionality used to manage contacts
	/// and graphical representations of those contacts.
	/// </summary>
	internal partial class ccContactManagerScreen : Form, IImageViewerHostScreen, IMakeScreenVisible, com.elmeren.printing.IPrintDocument, IManagerScreen
	{
		#region Declare Variables

		/// <summary>
		///  Class name to be used for logging errors
		/// </summary>
		private const string sCLASS_NAME = "ccContactManagerScreen";

		// Docuemnt Type
		private const PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType DOC_TYPE = (PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType)3;

		internal const short FASTFIND_ALL = -1;
		/// <summary>
		/// Status texts for none, one and many contacts found; the many-contacts text starts with a
		/// space, so it reads as a suffix after a number.
		/// </summary>
		private const string sBASE_MESSAGE_CONTACTS = " Contacts";
		private const string sBASE_MESSAGE_1CONTACT = "1 Contact";
		private const string sBASE_MESSAGE_NO_CONTACTS = "No Contacts Found";

		private DevExpress.XtraBars.ItemClickEventHandler bbiSendEmailToFavoritesDelegate;

        /// <summary>
        /// Supplies the grid views and the info-panel data view that the information editors bind
        /// to; ApplyGridDescriptors and ForceBoundGridToUpdate dereference it, so it must be set
        /// before Shown runs.
        /// </summary>
        private com.elmeren.gui.utilities.ccManageContactManagerGrid _gridManager;
		private ccImageViewer _contactImageViewer;

		private ccGridDescriptorManager _cmGridDescriptorManager;
		/// <summary>
		/// Gives the descriptor for each information field, looked up by the field name parsed from
		/// a control's name; it must be non-null when Shown runs.
		/// </summary>
		private ccGridDescriptorManager _cmInfoDescriptorManager;

        private StripedHeader contactInfoHeader;

		private com.elmeren.gui.controls.findcontrol.ccBasicCMFindControl _basicContactManagerFindControl;

		private int _contactsFound = 0;

	    /// <summary>
	    /// Links added to the striped headers in the constructor; being readonly, these fields can
	    /// be assigned only there.
	    /// </summary>
	    private readonly StripedHeaderLinkLabel _actionItemAdd;
	    private readonly StripedHeaderLinkLabel _actionItemOrNoteDelete;
        private readonly StripedHeaderLinkLabel _contactDelete;

        private ccContactLineItem _currentContact;

        internal static ccContactContainer ContactContainer { get { return _contactContainer;} }
        internal ccManageContactManagerGrid GridManager { get { return _gridManager; } }
        /// <summary>
        /// Not cached in the form: each read asks the object manager for the contact cache.
        /// </summary>
        public ccContainerCache ContainerCache { get { return ccObjectManager.getContainerCache(enumObjectTypes.Contact); } }

        private bool hasBeenShown;

		#region Controls

        private MultiTalentedPanel pnlBasicFindControl;

        internal System.Collections.ArrayList olstOldMenuList_bsiSendEmailTo_Popup = new System.Collections.ArrayList();
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraGrid.GridControl oGridControl;
		private DevExpress.XtraGrid.GridControl oAIGridControl;
        private MiraTro.Components.Controls.MultiTalentedPanel pnlCMInformation;

		// icons for menu.
		private System.Windows.Forms.ImageList buttonList;

		// items that will be removed from menu.
        private System.Windows.Forms.MenuStrip bar1;
		private System.Windows.Forms.ToolStripMenuItem bbiFindContactsBasic;
		private System.Windows.Forms.ToolStripMenuItem bbiFindContactsAdvanced;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem2;
		private DevExpress.XtraEditors.ComboBoxEdit cbeTitleId;
		private System.Windows.Forms.ToolStripMenuItem bbiExportContactsTovCard;
		private System.Windows.Forms.ToolStripMenuItem bsiEdit;
		private System.Windows.Forms.ToolStripMenuItem bbiClearGrid;
		private System.Windows.Forms.ToolStripMenuItem bsiTools;
		private System.Windows.Forms.ToolStripMenuItem bsiShowHideColumns;
		private System.Windows.Forms.ToolStripMenuItem bbiSortContacts;
		private System.Windows.Forms.ToolStripMenuItem bbiAutoSizeColumnWidths;
		private System.Windows.Forms.ToolStripMenuItem bbiGoToRecycleBin;
		private System.Windows.Forms.ToolStripMenuItem bsiScan;

		// ContactInformation area
        private System.Windows.Forms.Panel pnlContactInformation;
        private DevExpress.XtraNavBar.NavBarControl nbcCMInformation;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer nccNameAddress;

        private System.Windows.Forms.GroupBox gbxAddressFields;
        private DevExpress.XtraEditors.ComboBoxEdit cbeCountryId;
        private DevExpress.XtraEditors.ComboBoxEdit cbeStateId;
        private System.Windows.Forms.Label lblStateId;
        private DevExpress.XtraEditors.ComboBoxEdit cbeCityId;
        private DevExpress.XtraEditors.TextEdit teZip;
        private DevExpress.XtraEditors.TextEdit teStreet2;
        private DevExpress.XtraEditors.TextEdit teStreet1;
        private System.Windows.Forms.Label lblCountryId;
        private System.Windows.Forms.Label lblZip;
        private System.Windows.Forms.Label lblCityId;
        private System.Windows.Forms.Label lblStreet2;
        private System.Windows.Forms.Label lblStreet1;
        private System.Windows.Forms.GroupBox gbxFullNameFields;
        private DevExpress.XtraEditors.ComboBoxEdit cbePrefixId;
        private DevExpress.XtraEditors.ComboBoxEdit cbeSuffixId;
        private DevExpress.XtraEditors.TextEdit teLastName;
        private DevExpress.XtraEditors.TextEdit teMiddleName;
        private DevExpress.XtraEditors.TextEdit teFirstName;
        private System.Windows.Forms.Label lblSuffixId;
        private System.Windows.Forms.Label lblLastName;
        private System.Windows.Forms.Label lblMiddleName;
        private System.Windows.Forms.Label lblFirstName;
        private System.Windows.Forms.Label lblPrefixId;
        private DevExpress.XtraEditors.TextEdit teCompany;
	    private DevExpress.XtraEditors.TextEdit teFullName;
        private DevExpress.XtraEditors.TextEdit teDisplayName;
        private System.Windows.Forms.Label lblTitleId;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.Label lblDisplayName;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer nccPhoneInternet;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer nccSupplemental;
        private DevExpress.XtraEditors.TextEdit teDateCreated;
        private DevExpress.XtraEditors.MemoEdit meOther;
        private DevExpress.XtraEditors.TextEdit teDateModified;
        private DevExpress.XtraEditors.ComboBoxEdit cbeContactTypeId;
        private DevExpress.XtraEditors.ComboBoxEdit cbeMeetingPointId;
        private DevExpress.XtraEditors.ComboBoxEdit cbeClientNameId;
        private DevExpress.XtraEditors.ComboBoxEdit cbeProjectNameId;
        private System.Windows.Forms.Label lblOther;
        private System.Windows.Forms.Label lblDateModified;
        private System.Windows.Forms.Label lblContactTypeId;
        private System.Windows.Forms.Label lblClientNameId;
        private System.Windows.Forms.Label lblMeetingPointId;
        private System.Windows.Forms.Label lblProjectNameId;
        private System.Windows.Forms.Label lblDateCreated;
        private DevExpress.XtraNavBar.NavBarGroup nbgNameAddress;
        private DevExpress.XtraNavBar.NavBarGroup nbgPhoneInternet;
        private DevExpress.XtraNavBar.NavBarGroup nbgSupplemental;
        private DevExpress.XtraEditors.CheckEdit chkFavorite;
        private System.Windows.Forms.Label lblFavorite;

        private System.Windows.Forms.ToolStripMenuItem blbiCreateNewContact;
		private System.Windows.Forms.ToolStripMenuItem blbiSendEmailTo;
		private System.Windows.Forms.ToolStripMenuItem bbiSendEmailToOther;

		private System.Windows.Forms.ToolStripMenuItem bsiContactGridColumns;
		private System.Windows.Forms.ToolStripMenuItem bsiContactInformationFields;
        private DevExpress.XtraBars.BarLinkContainerItem blbiPersonalize;
        private DevExpress.XtraBars.BarLinkContainerItem barLinkContainerItem1;
        private DevExpress.XtraBars.BarLinkContainerItem barLinkContainerItem2;
        private DevExpress.XtraEditors.TextEdit teFullAddress;
        private System.Windows.Forms.Label lblFullPhone1;
        private DevExpress.XtraEditors.TextEdit teFullPhone1;

        private DevExpress.XtraEditors.TextEdit teFullPhone2;
        private System.Windows.Forms.Label lblFullPhone2;
        private System.Windows.Forms.Label lblFullPhone4;
        private DevExpress.XtraEditors.TextEdit teFullPhone4;
        private DevExpress.XtraEditors.TextEdit teFullPhone5;
        private System.Windows.Forms.Label lblFullPhone5;
        private DevExpress.XtraEditors.TextEdit teFullUrl;
        private System.Windows.Forms.Label lblFullUrl;
        private DevExpress.XtraEditors.TextEdit teFullEmail;
        private System.Windows.Forms.Label lblFullEmail;
        private System.Windows.Forms.ToolTip toolTip1;

		private System.Windows.Forms.ImageList buttonListNew;
		private System.Windows.Forms.ImageList imageList2CM;
		private System.Windows.Forms.ImageList imageList1CM;
		private System.Windows.Forms.ImageList imageList2MDI;
        private MiraTro.Components.Controls.MultiTalentedPanel pnlCMComments;
	    // tabs within the Contact Manager screen that hold comments information.
        private System.Windows.Forms.Panel pnlActionItemsAndNotes;
        private System.Windows.Forms.TabControl tcCMContactItems;
	    private DevComponents.DotNetBar.TabControlPanel tcpActionItems;
		private System.Windows.Forms.TabPage tiActionItems;
		private DevComponents.DotNetBar.PanelEx pnlxContactNotes;
		private System.Windows.Forms.TabPage tiNotes;
        private System.Windows.Forms.Splitter splBasicFindControl;

		private System.Windows.Forms.Panel pnlMain;

		private System.Windows.Forms.Splitter splMainVert;
		private System.Windows.Forms.Splitter splMainLeftHoriz;

        private DevExpress.XtraEditors.SimpleButton sbtnFullUrl;
        private DevExpress.XtraEditors.SimpleButton sbtnFullEmail;

        private System.Windows.Forms.Panel pnlMainLeft;
        private System.Windows.Forms.Panel pnlMainRight;
        private System.Windows.Forms.TableLayoutPanel phoneAndInternetTableLayoutPanel;
        private System.Windows.Forms.Panel pnlNameAddress;
        private System.Windows.Forms.Panel pnlPhoneInternet;
        private System.Windows.Forms.Panel pnlSupplemental;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TableLayoutPanel nameAndAddressTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel supplementalInfoTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel actionCommandPanel;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton newContactToolStripButton;
        private System.Windows.Forms.ToolStripButton emailToolStripButton;
        private ToolStripKeywordSearchBox searchToolStripTextEdit;
        private System.Windows.Forms.ToolStripButton advancedSearchToolStripButton;
        private System.Windows.Forms.ToolStripButton helpToolStripButton;
        private MultiTalentedPanel pnlAdvancedSearch;
        private System.Windows.Forms.Splitter splSearchContact;
        private System.Windows.Forms.Splitter splMainRightHoriz;
        private MiraTro.Components.Controls.MultiTalentedPanel pnlCMGrid;
        private System.Windows.Forms.TableLayoutPanel contactCommandPanel;
        private System.Windows.Forms.Label lblTempLabelForSizing;
        private StripedHeader contactHeader;
        private ccCMFindControl _contactManagerFindControl;
        private ToolStripKeywordSearchButton searchToolStripButton;
        private MiraTro.Components.Controls.Buttons.StandardButton btnFullName;
        private MiraTro.Components.Controls.Buttons.StandardButton btnAddress;
        private System.Windows.Forms.ToolStripDropDownButton importToolStripDropDownButton;
        private System.Windows.Forms.ToolStripDropDownButton exportPdfToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem vCardFilevcfToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem pDFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wordToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem textToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton personalizeToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem pDFSearchableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vCardFilevcfToolStripMenuItem1;
        private System.Windows.Forms.ToolStripDropDownButton syncToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem syncWithServiceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configureSyncToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contactFilenrtToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contactFilenrtToolStripMenuItem1;
        private StripedHeader actionItemHeader;
        private System.Windows.Forms.ToolStripButton printToolStripButton;
        private MultiTalentedPanel imageViewerPanel;
        private System.Windows.Forms.Panel paddingPanel;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem imageToCurrentContactToolStripMenuItem;
        private DevExpress.XtraEditors.TextEdit teFullPhone3;
        private System.Windows.Forms.Label lblFullPhone3;
        private System.Windows.Forms.ToolStripSeparator toolStripSearchSeparator;
        private bool bFirstTime = true;
		#endregion


		#endregion

		#region Constructors and Initializers
		/// <summary>
		/// Wires the screen in a fixed order: designer controls, renderer and scaling, help topic,
		/// window events, sync setup, panel and text handlers, header links, scanning state, then
		/// Initialize.
		/// </summary>
		internal ccContactManagerScreen()
		{
            _currentContact = null;
            contactInfoHeader = null;
            //
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Every line from here on reads controls that InitializeComponent creates, so that
            // call must come first.
            toolStrip1.Renderer = new AwesomeToolStripRenderer();

		    bar1.Visible = false;

            ccDPIUtil.SetScalingIfNeeded(this);

	        ccObjectManager.getMDI().SetHelpTopicForF1Key(this, HelpTopic.BCO);

            // Shown is where the information panel gets its descriptors and bindings.
            Closing += ccContactManagerScreen_Closing;
			Shown += ccContactManagerScreen_Shown;
			// Try to setup outlook syncing
			try
			{
				// A sync setup failure does not stop the screen from opening. The exception is
				// logged, a message is shown, and the sync commands are turned off.
				DoSyncSetup();
			}
			catch (Exception Ex)
			{
				ccErrorLogger.logError(sCLASS_NAME, "ccContactManagerScreen()", Ex, "ccContactManagerScreen.ccContactManagerScreen()", false, true);
				// The message box is owned by the main window, and its text begins with the
				// application's product name.
				MessageBox.Show(ccObjectManager.getMDI(), Application.ProductName + " could not find an MS Outlook version 2000 or later installed on this machine.  Please verify that outlook is installed and working properly.", @"No Outlook version Found On Machine");
                // Disabling the drop-down button blocks the whole sync menu, and the service item
                // is also hidden.
                syncToolStripButton.Enabled = false;
			    syncWithServiceToolStripMenuItem.Visible = false;
			}
		    // Keeps each navigation-bar group's client height equal to its table layout's height
		    // whenever that layout is resized.
		    nameAndAddressTableLayoutPanel.SizeChanged += nameAndAddressTableLayoutPanel_SizeChanged;
            phoneAndInternetTableLayoutPanel.SizeChanged += phoneAndInternetTableLayoutPanel_SizeChanged;
            supplementalInfoTableLayoutPanel.SizeChanged += supplementalInfoTableLayoutPanel_SizeChanged;
            // The email and URL action buttons are enabled only while their text boxes hold text.
            teFullEmail.TextChanged += teFullEmail_TextChanged;
            teFullUrl.TextChanged += teFullUrl_TextChanged;

            // The returned links are stored for the add, delete and contact-delete actions; the
            // Show All link is not kept.
            _actionItemAdd = actionItemHeader.AddLink("Add", ActionItemInsertLineHandler);
            _actionItemOrNoteDelete = actionItemHeader.AddLink("Delete", ActionItemOrNoteDeleteHandler);
            contactHeader.AddLink("Show All", ShowAllLink_Click);
		    _contactDelete = contactHeader.AddLink("Delete", CTDeleteLineHandler);
            // Sets which controls are enabled from the main window's current scanning state before
            // Initialize runs.
            EnableOrDisableControlsBasedOnNewState(com.elmeren.state.ccObjectManager.getMDI().ScanningAppState);

            // The grids, find controls and image viewer are set up here, as the other screens
            // set theirs up in their constructors.
            Initialize();
		}

	    private void ShowAllLink_Click(object sender, EventArgs e)
	    {
	        CloseAndResetSearch();
	    }

        private void teFullEmail_TextChanged(object sender, EventArgs e)
        {
            // The as-cast gives null for any sender that is not a text edit, and the button is
            // then left unchanged; an empty text disables the button.
            var textEdit = sender as DevExpress.XtraEditors.TextEdit;
            if (textEdit != null)
            {
                this.sbtnFullEmail.Enabled = textEdit.Text.Length > 0;
            }
        }

        private void teFullUrl_TextChanged(object sender, EventArgs e)
        {
            // Same rule as the email box: any text enables the URL button, empty text disables it.
            var textEdit = sender as DevExpress.XtraEditors.TextEdit;
            if (textEdit != null)
            {
                this.sbtnFullUrl.Enabled = textEdit.Text.Length > 0;
            }
        }

        private void supplementalInfoTableLayoutPanel_SizeChanged(object sender, EventArgs e)
        {
            // Sizes the group's client area to the table layout's current height.
            this.nbgSupplemental.GroupClientHeight = supplementalInfoTableLayoutPanel.Height;
        }

        private void phoneAndInternetTableLayoutPanel_SizeChanged(object sender, EventArgs e)
        {
            this.nbgPhoneInternet.GroupClientHeight = phoneAndInternetTableLayoutPanel.Height;
        }

        private void nameAndAddressTableLayoutPanel_SizeChanged(object sender, EventArgs e)
        {
            this.nbgNameAddress.GroupClientHeight = nameAndAddressTableLayoutPanel.Height;
        }

        /// <summary>
        /// Runs when the form is shown. The panels are made visible first, and the descriptors then
        /// set each matched control's own visibility inside them.
        /// </summary>
        private void ccContactManagerScreen_Shown(object sender, EventArgs e)
		{
            this.pnlNameAddress.Visible = true;
            this.pnlPhoneInternet.Visible = true;
            this.pnlSupplemental.Visible = true;
            // Each call walks one panel's whole control tree, including nested table layouts.
            this.ApplyGridDescriptors(pnlNameAddress);
            this.ApplyGridDescriptors(pnlPhoneInternet);
            this.ApplyGridDescriptors(pnlSupplemental);

            this.displayLastViewedDocs();
            // The basic find strip is set to 30 pixels high once the form has been shown.
            this.pnlBasicFindControl.Height = 30;
        }

		/// <summary>
		/// Remove the tabname textpart from the sent control name.
		/// </summary>
		/// <param name="controlName">Control name</param>
		/// <returns>Returns "" if the given controlname jas no tabname part.</returns>
		private static string ParseFieldName(string controlName)
		{
            // Prefixes are tested in this order, and the first one found at index 0 wins.
            // TrimStart takes a set of characters, not a string, so it strips every leading
            // character that occurs in the prefix. For example, cbeCityId loses c, b and e and
            // yields CityId, and lblLastName yields LastName. Names with none of these prefixes,
            // such as btnAddress or pnlSupplemental, give an empty string.
            foreach (string prefix in new[] { "cbe", "lbl", "me", "sbtn", "te", "chk" })
			{
                if (controlName.IndexOf(prefix) == 0)
				{
                    return controlName.TrimStart(prefix.ToCharArray());
				}
			}
			return String.Empty;
		}

        /// <summary>
        /// Depth-first: a control's children are processed before the control itself. The
        /// container's own name is then parsed too, but names like pnlNameAddress carry no known
        /// prefix and are skipped. A name whose field has no descriptor is left untouched.
        /// </summary>
        private void ApplyGridDescriptors(Control c)
        {
            foreach (var control in c.Controls.Cast<Control>())
            {
                if (control.Controls.Count > 0)
                {
                    ApplyGridDescriptors(control);
                }
                string fieldName = ParseFieldName(control.Name);
                if (string.IsNullOrEmpty(fieldName)) continue;
                ccGridDescriptor descriptor = _cmInfoDescriptorManager.GetDescriptor(fieldName);
				if (descriptor == null) continue;
                // The control joins the descriptor's associated controls before it is styled and
                // bound.
                descriptor.AssociatedControls.Add(control);
                ApplyGridDescriptorToControl(control, descriptor);
                BindControlsToDataView(control, fieldName);
			}
		}
        /// <summary>
        /// Visibility always follows the descriptor. The type checks are separate ifs, so a control
        /// matching several of them gets every matching block. A control matching none, such as a
        /// button, only gets its visibility set.
        /// </summary>
        private static void ApplyGridDescriptorToControl(Control cc, ccGridDescriptor descriptor)
        {
            cc.Visible = descriptor.IsVisible;
            // FieldLength is cast to int and becomes the editor's MaxLength, capping typed input
            // at the field's length.
            if (cc is DevExpress.XtraEditors.TextEdit)
            {
                ((DevExpress.XtraEditors.TextEdit)cc).Properties.MaxLength = (int)(descriptor.FieldLength);                    
            }
            if (cc is DevExpress.XtraEditors.ComboBoxEdit)
            {
                // Wraps the combo in a persistent combo box whose object type comes from the list
                // manager's list for this field name.
                var ccCombo = new ccPersistentComboBox(cc as DevExpress.XtraEditors.ComboBoxEdit, ccObjectManager.getListManager().getList(descriptor.FieldName).ObjectType);
                ((DevExpress.XtraEditors.ComboBoxEdit)cc).Properties.MaxLength = (int)(descriptor.FieldLength);
            }
            if (cc is DevExpress.XtraEditors.MemoEdit)
            {
                ((DevExpress.XtraEditors.MemoEdit)cc).Properties.MaxLength = (int)(descriptor.FieldLength);
            }
            if (cc is Label)
            {
                // Labels show the descriptor's display name followed by a colon, so a display name
                // of Zip becomes "Zip:".
                cc.Text = descriptor.DisplayName + ":";
            }
		}
        /// <summary>
        /// Buttons are neither hooked nor bound. Every other matched control, labels included, gets
        /// the Leave handler that pushes edits to the grid, but only the four editor types are
        /// data-bound.
        /// </summary>
        private void BindControlsToDataView(Control control, string fieldName)
        {
            if (!(control is DevExpress.XtraEditors.SimpleButton))
            {
                control.Leave += control_Leave;
                if (control is DevExpress.XtraEditors.TextEdit ||
                    control is DevExpress.XtraEditors.ComboBoxEdit ||
                    control is DevExpress.XtraEditors.MemoEdit ||
                    control is DevExpress.XtraEditors.CheckEdit)
                {
                    // Binds EditValue to the view column named by the field, with formatting off.
                    // OnPropertyChanged writes to the view on every value change rather than on
                    // validation.
                    control.DataBindings.Add("EditValue", _gridManager.InfoPanelDataView, fieldName, false, DataSourceUpdateMode.OnPropertyChanged);
                    if (control is DevExpress.XtraEditors.CheckEdit)
                    {
                        // Check edits trade Leave for MouseUp, so a left click on the box pushes
                        // the change at once instead of waiting for focus to move away.
                        control.Leave -= control_Leave;
                        control.MouseUp += control_MouseUp;
                    }
                }
            }
            // Runs for every matched control, buttons included. It ends any edit pending on the
            // info-panel view's current item through this form's binding context.
            EndBoundControlEdit();
		}
        private void control_Leave(object sender, EventArgs e)
        {
            ForceBoundGridToUpdate((Control)sender);
        }
        private void control_MouseUp(object sender, MouseEventArgs e)
        {
            // Right and middle clicks on a check edit push nothing to the grid.
            if (e.Button.Equals(MouseButtons.Left))
                ForceBoundGridToUpdate((Control) sender);
        }
        private void ForceGridsCellSetToGuaranteeCellLostFocusAndDataBeingSaved()
        {
            _gridManager.ContainerGridView.forceCellSet();
            _gridManager.DocumentGridView.forceCellSet();
        }
        private void EndBoundControlEdit()
        {
            // Commits the current item of the binding manager that this form's BindingContext
            // holds for the info-panel view. All bindings made on this form against that view
            // share this manager.
            this.BindingContext[_gridManager.InfoPanelDataView].EndCurrentEdit();
        }
        /// <summary>
        /// Write-back path after an edit in the information panel. The field name comes from the
        /// sender's control name, and that name selects the grid column whose change event is
        /// raised.
        /// </summary>
        private void ForceBoundGridToUpdate(Control ctrlSender)
        {
            string fieldName = ParseFieldName(ctrlSender.Name);
            // A negative focused row handle stops the update here, before any row is read.
            if (_gridManager.ContainerGridView.FocusedRowHandle < 0) return;
            // The focused DataRow's changes are accepted before the cell-changed event is raised
            // with that row's current value in the parsed column.
            _gridManager.ContainerGridView.GetDataRow(_gridManager.ContainerGridView.FocusedRowHandle).AcceptChanges();
            _gridManager.ContainerGridView.raiseCellValueChanged((new DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs(_gridManager.ContainerGridView.FocusedRowHandle, _gridManager.ContainerGridView.Columns[fieldName], _gridManager.ContainerGridView.GetRowCellValue(_gridManager.ContainerGridView.FocusedRowHandle, _gridManager.ContainerGridView.Columns[fieldName]))));
            // Runs after the event, so both the container and document views are forced to set
            // their cells as the final step.
            ForceGridsCellSetToGuaranteeCellLostFocusAndDataBeingSaved();
		}
		#endregion
	}
}
