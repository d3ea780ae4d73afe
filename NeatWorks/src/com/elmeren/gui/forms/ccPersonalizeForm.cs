/*
 * Holds the state of a partial WinForms dialog derived from BaseNeatForm. A DevComponents tab
 * control groups the panels: DevExpress editors for personal, company and contact details,
 * payment, tip and mileage options, then lists, fields, folder selection, export mappings and
 * backup, with OK, Cancel and Apply buttons. Only constants and fields appear here, so each
 * control reference stays null until another part of the partial class creates and assigns it. The
 * private bool flags start false.
 */
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using com.elmeren;
using com.elmeren.gui;
using com.elmeren.gui.controls;
using MiraTro.Components;
using MiraTro.Components.Forms;
using com.elmeren.user;
using com.elmeren.utilities;
// ReSharper disable StringLiteralTypo

namespace com.elmeren.gui.forms
{
	[System.ComponentModel.DesignerCategory("Form")]
	internal partial class ccPersonalizeForm : BaseNeatForm
	{
		/// <summary>
		/// Three public integer constants with the distinct values 0, 1 and 2. Because they are
		/// const, their values are compiled into every caller that reads them, so changing a number
		/// means rebuilding those callers as well.
		/// </summary>
		public const int iPERSONAL_DETAILS = 0;
		public const int iOCR_RULES = 1;
		public const int iGENERAL_PREFERENCES = 2;
		/// <summary>
		/// A plain literal rather than nameof, so renaming the class leaves this string unchanged
		/// unless it is edited by hand.
		/// </summary>
		private const string sCLASSNAME = "ccPersonalizeForm";
		#region EFBN Conversion Manual Additions

		/// <summary>
		/// The controls are declared with fully qualified type names because the using directives
		/// above import neither the DevComponents nor the DevExpress namespaces.
		/// </summary>
		private DevComponents.DotNetBar.TabControl UserPreferenceTab;
		private DevComponents.DotNetBar.TabItem personalDetails;
		private DevComponents.DotNetBar.TabItem userRules;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
		/// <summary>
		/// Each TextEdit or ComboBoxEdit in the contact, company and personal groups has a
		/// CheckEdit with the same name plus a chk prefix, for example FAX with chkFAX and StateId
		/// with chkStateId. Renaming one of a pair breaks that naming match.
		/// </summary>
		private System.Windows.Forms.GroupBox gbContact;
		private DevExpress.XtraEditors.CheckEdit chkFAX;
		private DevExpress.XtraEditors.CheckEdit chkEmail;
		private DevExpress.XtraEditors.CheckEdit chkCellPhone;
		private DevExpress.XtraEditors.TextEdit FAX;
		private DevExpress.XtraEditors.TextEdit CellPhone;
		private DevExpress.XtraEditors.TextEdit Phone1;
		private DevExpress.XtraEditors.TextEdit Email;
		private DevExpress.XtraEditors.CheckEdit chkPhone1;
		private System.Windows.Forms.GroupBox gbCompany;
		private DevExpress.XtraEditors.ComboBoxEdit LocationNameId;
		private DevExpress.XtraEditors.TextEdit CompanyName;
		private DevExpress.XtraEditors.TextEdit GroupId;
		private DevExpress.XtraEditors.TextEdit EmployeeId;
		private DevExpress.XtraEditors.TextEdit Title;
		private DevExpress.XtraEditors.TextEdit Web;
		private DevExpress.XtraEditors.CheckEdit chkEmployeeId;
		private DevExpress.XtraEditors.CheckEdit chkLocationNameId;
		private DevExpress.XtraEditors.CheckEdit chkCompanyName;
		private DevExpress.XtraEditors.CheckEdit chkGroupId;
		private DevExpress.XtraEditors.CheckEdit chkWeb;
		private DevExpress.XtraEditors.CheckEdit chkTitle;
		private System.Windows.Forms.GroupBox gbPersonal;
		private DevExpress.XtraEditors.CheckEdit chkPostalCode;
		private DevExpress.XtraEditors.CheckEdit chkLastName;
		private DevExpress.XtraEditors.CheckEdit chkCountryId;
		private DevExpress.XtraEditors.CheckEdit chkStateId;
		private DevExpress.XtraEditors.CheckEdit chkSSN;
		private DevExpress.XtraEditors.CheckEdit chkPOBox;
		private DevExpress.XtraEditors.CheckEdit chkCity;
		private DevExpress.XtraEditors.CheckEdit chkStreet;
		private DevExpress.XtraEditors.CheckEdit chkFirstName;
		private DevExpress.XtraEditors.TextEdit Street;
		private DevExpress.XtraEditors.TextEdit LastName;
		private DevExpress.XtraEditors.TextEdit FirstName;
		private DevExpress.XtraEditors.TextEdit PostalCode;
		private DevExpress.XtraEditors.ComboBoxEdit CountryId;
		private DevExpress.XtraEditors.ComboBoxEdit StateId;
		private DevExpress.XtraEditors.TextEdit SSN;
		private DevExpress.XtraEditors.TextEdit City;
		private DevExpress.XtraEditors.TextEdit POBox;

		#endregion EFBN Conversion Manual Additions
		
		#region Private Instance Fields

		/// <summary>
		/// These four flags are never initialized explicitly, so each starts as false until code
		/// elsewhere in the class sets it.
		/// </summary>
		private bool bContinueClosing;
		private bool bExportMapManagerInitialized;
		private bool bFieldManagerInitialized;
		private bool bResetDontShowThisTipAgainMessages;
		#region EFBN Conversion Manual Additions

		private DevComponents.DotNetBar.TabControlPanel tabControlPanel3;
		private DevComponents.DotNetBar.TabItem tabUserLists;
		private DevComponents.DotNetBar.PanelEx panelEx3;
		/// <summary>
		/// Declared among the controls rather than with the other flags, and like them it starts
		/// false.
		/// </summary>
		private bool bUserPreferencesLoading;
		private com.elmeren.gui.controls.listmanager.ccManageUserLists oManageUserLists;
		/// <summary>
		/// There are four ccList references, and the form has four ComboBoxEdit fields whose names
		/// match them: CountryId, LocationNameId, DefaultPaymentType and StateId.
		/// </summary>
		private ccList oCountryList;
		private ccList oLocationNameIdList;
		private ccList oPaymentTypeList;
		private ccList oStateList;
		private ccUserProfile oUserProfile;
		private DevComponents.DotNetBar.PanelEx panelEx2;
		private DevComponents.DotNetBar.PanelEx panelEx1;
		private Label lblDontShowThisTipAgain;
		private MiraTro.Components.Controls.Buttons.StandardButton btnResetDontShowThisTipAgain;
		private CheckBox chkDefaultTipRounding;
		private DevExpress.XtraEditors.CheckEdit chkPaidByCo;
		private DevExpress.XtraEditors.CheckEdit chkBillable;
		private DevExpress.XtraEditors.CheckEdit chkPersonal;
		private DevExpress.XtraEditors.CheckEdit chkReimbursable;
		private DevExpress.XtraEditors.CheckEdit chkTaxable;
		private DevExpress.XtraEditors.ComboBoxEdit DefaultPaymentType;
		/// <summary>
		/// These are the two numeric editors on the rules tab: a SpinEdit for the tip percentage
		/// and a CalcEdit for the mileage rate. Every other rule option is a check box or a combo
		/// box.
		/// </summary>
		private DevExpress.XtraEditors.SpinEdit DefaultTipPercentage;
		private DevExpress.XtraEditors.CalcEdit RatePerMile;
		private System.Windows.Forms.Label lblUseThisDefaultPaymentType;
		private System.Windows.Forms.Label lblTipPercentage;
		private System.Windows.Forms.Label lblWhatRatePerMile;
		private GroupBox gbRules3;
		private GroupBox gbRules4;
		private GroupBox gbRules5;
		private GroupBox gbRules6;
		private Panel pnlInfoIcon;
		private CheckBox chkEnableTipRules;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel5;
		private DevComponents.DotNetBar.PanelEx panelEx5;
		private DevComponents.DotNetBar.TabItem tabUserFields;
		private ccFieldManager oFieldManager;
		private CheckBox chkAutoPopChecks;
		private DevComponents.DotNetBar.TabItem tabItem1;
		private DevComponents.DotNetBar.TabItem tabItem2;
		private Label lblLastName;
		private Label lblFirstName;
		private CheckBox chkAutoPopulateLastValue;
		private DevComponents.DotNetBar.TabControlPanel tcpExportMappings;
		private DevComponents.DotNetBar.TabItem tabUserExportMappings;
		#endregion EFBN Conversion Manual Additions
		#endregion Private Instance Fields

		/// <summary>
		/// Typed as the IContainer interface and left unassigned here, so it is null until
		/// something sets it.
		/// </summary>
		private IContainer components;
		private System.Windows.Forms.ToolTip tTip;
		private MiraTro.Components.Controls.Buttons.StandardButton btnCancel;
		private MiraTro.Components.Controls.Buttons.StandardButton btnOk;
		private MiraTro.Components.Controls.Buttons.StandardButton btnApply;
		/// <summary>
		/// The folder selection tab has its own panel and TabItem, like the other tabs, and hosts
		/// the FolderSelectionCustomizationTab control declared with it.
		/// </summary>
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel6;
		private DevComponents.DotNetBar.TabItem tabFolderSelection;
		private FolderSelectionCustomizationTab folderSelectionCustomizationTab1;

		#region EFBN Conversion Manual Additions

		/// <summary>
		/// The _DM check edits are separate controls from chkPersonal and chkBillable. They share
		/// those names only apart from the suffix, so each pair has to be read and set on its own.
		/// </summary>
		private DevExpress.XtraEditors.CheckEdit chkPersonal_DM;
		private DevExpress.XtraEditors.CheckEdit chkUnusedDocumentCheck2;
		private DevExpress.XtraEditors.CheckEdit chkUnusedDocumentCheck1;
		private DevExpress.XtraEditors.CheckEdit chkUnusedFolderCheck2;
		private DevExpress.XtraEditors.CheckEdit chkUnusedFolderCheck1;
		private DevExpress.XtraEditors.CheckEdit chkBillable_DM;
		/// <summary>
		/// The backup tab follows the same pattern of a panel plus a TabItem and holds the
		/// BackupControl declared below.
		/// </summary>
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel7;
		private DevComponents.DotNetBar.TabItem tabBackup;
		private DevComponents.DotNetBar.TabItem tabItem3;
		private BackupControl backupControl;

		#endregion EFBN Conversion Manual Additions

		/// <summary>
		/// This is the only field with an explicit initializer. Assigning false gives the same
		/// value the runtime would assign by default.
		/// </summary>
		private bool _isDirty = false;
	}
}
