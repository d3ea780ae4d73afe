/*
 * Holds the constants and fields of a Form that also implements four interfaces. It declares count
 * text for receipt folders and receipts, the tool strip and menu items, and two DevExpress grids,
 * each with its own GridView. It also declares a ccManageDualGrids instance, splitters and panels
 * for layout, an image viewer, two timers with flags, a DotNetBar tab control holding profile text
 * boxes, and link labels for folder and receipt actions. Only the constants carry values here, so
 * every reference field is null and every bool false until assigned. Some type names are written
 * in full where two imported namespaces declare the same simple name.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.Data.OleDb;
using System.Windows.Forms;

using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;

using com.elmeren.printing;

using com.elmeren.documents;


using com.elmeren.reporting;

using com.elmeren.gui.controls;
using com.elmeren.gui.controls.findcontrol;
using com.elmeren.gui.utilities;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraNavBar;
using DevExpress.XtraEditors;

using DevComponents.DotNetBar;

using MiraTro.Components;
using MiraTro.Components.Controls;
using MiraTro.Components.Interfaces;

using System.ComponentModel.Design;

using PeltaBex.SynoNix.SDK.Interop;



namespace com.elmeren.gui.forms
{
	/// <summary><p>When an ER is highlighted, show the receipts for that ER in the next pane.</p></summary>
	internal partial class ccExpenseReportManagerScreen : Form, IImageViewerHostScreen, IManagerScreen, IPrintDocument, IMakeScreenVisible {
		#region "Private String Constants"
		/// <summary>Simple class name for this class</summary>
		private const string sCLASSNAME = "ccExpenseReportManagerScreen";
		/// <summary>Token for indicating a spot to put field values on for document finds</summary>
		private const string sFIELD_VALUES_TOKEN = "FIELD_VALUES";
		/// <summary>
		/// A const, so the document type is fixed at compile time and is the same for every
		/// instance of this screen.
		/// </summary>
		private const WorkflowDocumentType DOC_TYPE = WorkflowDocumentType.wdtExpenseReport;
		/// <summary>
		/// The singular forms carry the numeral inside the text, so they are complete as they stand
		/// and need no count placed in front of them.
		/// </summary>
		private const string sBASE_MESSAGE_1ER = "1 Receipt Folder";
		private const string sBASE_MESSAGE_1RECEIPT = "1 Receipt";
		/// <summary>
		/// The leading space lets this text follow a numeral directly, for example "4" followed by
		/// this text reads "4 Receipt Folders"; removing the space would run the number into the
		/// word.
		/// </summary>
		private const string sBASE_MESSAGE_ER = " Receipt Folders";
		private const string sBASE_MESSAGE_RECEIPT = " Receipts";
		/// <summary>
		/// With the singular and plural texts above, each kind has three forms: zero gives "No
		/// Receipt Folders", one gives "1 Receipt Folder", and 7 gives "7" plus " Receipt Folders".
		/// </summary>
		private const string sBASE_MESSAGE_NO_ERS = "No Receipt Folders";
		private const string sBASE_MESSAGE_NO_RECEIPTS = "No Receipts";
		/// <summary>
		/// Unlike the plural suffixes above, this text has no leading or trailing space, so
		/// anything joined to it must supply its own separator.
		/// </summary>
		private const string COMMENT_BOX_HEADER_PREFIX = "Additional Field Info";
		private const int iPinAllMenuIndex = 12;
		#endregion
		#region "Member variables"
		private ToolStrip toolStrip;
		/// <summary>
		/// Both search types come from the imported control namespaces, not from Windows Forms, so
		/// they behave as those classes define and not as a plain ToolStripTextBox or
		/// ToolStripButton would.
		/// </summary>
		private ToolStripKeywordSearchBox searchToolStripTextEdit;
		private ToolStripButton helpToolStripButton;
		private ToolStripButton advancedSearchToolStripButton;
		private MenuStrip menuStrip;
		private ToolStripMenuItem editToolStripMenuItem;
		private ToolStripMenuItem imageToolStripMenuItem;
		private ToolStripMenuItem toolsToolStripMenuItem;
		private ToolStripMenuItem showHideColumnsToolStripMenuItem;
		private ToolStripMenuItem folderColumnsToolStripMenuItem;
		private ToolStripMenuItem receiptColumnsToolStripMenuItem;
		private ToolStripMenuItem sortToolStripMenuItem;
		private ToolStripMenuItem folderColumnsToolStripMenuItem1;
		private ToolStripMenuItem receiptColumnsToolStripMenuItem1;
		private ToolStripMenuItem bsiColumnWidth;
		private ToolStripMenuItem bbiAutoSizeER;
		private ToolStripMenuItem bbiAutoSizeRec;
		private ToolStripMenuItem siRecycleBin;
		private ToolStripMenuItem iRecycleBinExpenseReports;
		private ToolStripMenuItem iRecycleBinReceipts;
		private ToolStripMenuItem bbiAssignValue;
		private ToolStripMenuItem bbiReceiveExpenseReports;
		private ToolStripMenuItem bbiImportFromQuickenAccounts;
		private ToolStripMenuItem bbiToNRX;
		private ToolStripMenuItem bsiExportToPDF;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripMenuItem bbiToQIF;
		private ToolStripMenuItem bbiToOFX;
		private ToolStripMenuItem bbiToIIF;
		private ToolStripMenuItem bbiDirectlyToQuickBooks;
		private ToolStripMenuItem bsiFolderReports;
		private ToolStripMenuItem bbiSpendingByClientFolder;
		private ToolStripMenuItem bbiSpendingByProjectFolder;
		private ToolStripMenuItem bbiSpendingByLocation;
		private ToolStripMenuItem bbiSpendingByPurpose;
		private ToolStripMenuItem bbiSpendingByReportPeriod;
		private ToolStripMenuItem bsiReceiptReports;
		private ToolStripMenuItem bbiSpendingByClient;
		private ToolStripMenuItem bbiSpendingByExpenseCategory;
		private ToolStripMenuItem bbiSpendingByPaymentType;
		private ToolStripMenuItem bbiSpendingByProject;
		private ToolStripMenuItem bbiSpendingByVendor;
		private ToolStripMenuItem bsiSpendingByPaymentClass;
		private ToolStripMenuItem bbiSpendingByBillable;
		private ToolStripMenuItem bbiSpendingByPaidByCo;
		private ToolStripMenuItem bbiSpendingByPersonal;
		private ToolStripMenuItem bbiSpendingByReimbursable;
		private ToolStripMenuItem bbiSpendingByTaxable;
		private ToolStripMenuItem bsiRunCustomReport;
		/// <summary>
		/// Kept under its generated-looking name; renaming it means updating every reference to it
		/// in the class.
		/// </summary>
		private ToolStripMenuItem ToolStripMenuItem22;
		/// <summary>Expense reports need total flexibility with groups compared to the style of report currently generated.
		/// As such, pass this command to the report from the environment.
		/// </summary>
		private enumReportSelectionTypes _eSelectedReportType;
		/// <summary>Backup for the <see cref="FolderCount"/> property. This is used for setting the document counts 
		/// while searches are being conducted
		/// </summary>
		private int _iFolderCount;
		/// <summary>Backup for the <see cref="ReceiptCount"/> property. This is used for setting the document counts
		/// while searches are being conducted
		/// </summary>
		private int _iReceiptCount;
		/// <summary>
		/// The folder, receipt and search panels share the MultiTalentedPanel type with
		/// pnlCommentBox and pnlLeft, while pnlRight is a plain Panel.
		/// </summary>
		private MultiTalentedPanel folderPanel;
		private MultiTalentedPanel receiptPanel;
		private MultiTalentedPanel pnlSearch;
		private Splitter splitterSearchAndEditArea;
		private ToolStripDropDownButton toolStripDropDownButton1;
		private ToolStripMenuItem newFolderToolStripItem;
		private ToolStripMenuItem newReceiptToolStripItem;
		private ToolStripDropDownButton importToolStripDropDownButton;
		private ToolStripDropDownButton exportToolStripDropDownButton;
		private ToolStripDropDownButton reportsToolStripDropDownButton;
		private ToolStripButton personalizeToolStripButton;
		private ToolStripKeywordSearchButton searchToolStripButton;
		private ToolStripSeparator toolStripMenuItem1;
		private Panel paddingPanel;
		private ToolStripSeparator toolStripMenuItem2;
		private ToolStripMenuItem bbiFindFoldersMissingKeyData;
		private ToolStripMenuItem bbiFindReceiptsMissingKeyData;
		private ToolStripSeparator toolStripMenuItem3;
		/// <summary>
		/// The folder grid and receipt grid each pair a GridControl with a GridView, gridView1 and
		/// gridView2, declared directly after each grid.
		/// </summary>
		private DevExpress.XtraGrid.GridControl oERGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		/// <summary>
		/// The one manager field is typed with its full namespace, although
		/// com.elmeren.gui.utilities is already imported, so the short name would also resolve.
		/// </summary>
		private com.elmeren.gui.utilities.ccManageDualGrids oERManagerGridManager;
		private DevExpress.XtraGrid.GridControl oReceiptGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
		private ToolStripButton printToolStripButton;
		private ToolStripSeparator toolStripMenuItem4;
		private ToolStripMenuItem imageToCurrentReceiptToolStripMenuItem;
		private ToolStripSeparator toolStripSearchSeparator;
		private ToolStripMenuItem bsiExpenseReports;
		private ToolStripMenuItem bbiExpenseReportPDF;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem bbiToExcel;
		private ToolStripMenuItem bbiToRTF;
		private ToolStripMenuItem bbiToHTML;
		private ToolStripMenuItem bbiToCSV;
		private ToolStripSeparator toolStripSeparator2;
		#region Form controls
		private com.elmeren.gui.controls.findcontrol.ccFindControl oAdvancedFindControl;
		/// <summary>
		/// Six ImageList fields are held side by side; as none has an initializer, each stays null
		/// until a list is assigned to it.
		/// </summary>
		private ImageList buttonListYis;
		private ImageList buttonListNew;
		private Label lblSaving;
		private ImageList buttonList;
		private ImageList imageList1;
		private ImageList imageList2;
		private ImageList imageList3;
		/// <summary>
		/// The full name is needed because System.Threading is imported as well and also declares a
		/// Timer, so the short name would be ambiguous; both timers are the Windows Forms kind.
		/// </summary>
		private System.Windows.Forms.Timer timerRetrieve;
		private System.Windows.Forms.Timer timerSave;
		private StripedHeader folderHeader;
		private StripedHeader receiptHeader;
		private StripedHeader commentBoxHeader;
		/// <summary>
		/// One BarDockControl per form edge, bottom, left, right and top.
		/// </summary>
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private ToolTip toolTip1;
		private Panel pnlHeaderBackgroundFocus;
		private Panel pnlHeaderBackgroundDefault;
		/// <summary>
		/// The header background panels above come as a focus and a default pair.
		/// </summary>
		private MultiTalentedPanel pnlCommentBox;			// Panel to support positioning of additional comment box fields
		#endregion
		#region Fields
		/// <summary>
		/// Holds one ccElRec instance; it is null until assigned, so code reading it has to allow
		/// for that.
		/// </summary>
		private ccElRec oCurrentElRec;
		private Splitter splitterImageViewerExpenseReport;
		private Splitter splitterExpenseReportsReceipts;
		private Splitter splitterReceiptsInformationTabs;
		/// <summary>
		/// Starts false, since a bool field with no initializer defaults to false.
		/// </summary>
		private bool bSaveTimerOn;
		private ccImageViewer oImageViewer;
		/// <summary>
		/// Starts false as well; it and hasBeenShown below are the only other bool fields besides
		/// bSaveTimerOn.
		/// </summary>
		private bool bUserProfileChanged;
		private bool hasBeenShown;
		private Panel pnlRight;
		private MultiTalentedPanel pnlLeft;
		/// <summary>
		/// Each TextEdit is paired with a Label named after it with an x prefix and a Label suffix,
		/// for example LastName with xLastNameLabel; renaming one side should keep the pattern.
		/// </summary>
		private TextEdit EmployeeId;
		private Label xEmployeeIdLabel;
		private TextEdit CountryId;
		private Label xCountryIdLabel;
		private TextEdit CompanyName;
		private Label xCompanyNameLabel;
		private TextEdit City;
		private Label xCityLabel;
		private TextEdit LastName;
		private Label xLastNameLabel;
		private TextEdit FirstName;
		private Label xFirstNameLabel;
		private TextEdit StateId;
		/// <summary>
		/// Declared in the middle of the TextEdit and Label pairs, between StateId and its label
		/// xStateIdLabel.
		/// </summary>
		private TableLayoutPanel tableLayoutPanel;
		private Label xStateIdLabel;
		private TextEdit Street;
		private Label xStreetLabel;
		private TextEdit POBox;
		private Label xPOBoxLabel;
		private TextEdit PostalCode;
		private Label xPostalCodeLabel;
		/// <summary>
		/// Typed as a plain TextEdit like its neighbours, with no masked or separate editor type.
		/// </summary>
		private TextEdit SSN;
		private Label xSSNLabel;
		private TextEdit Title;
		private Label xTitleLabel;
		private TextEdit UserRoleId;
		private Label xUserRoleIdLabel;
		private TextEdit Email;
		private Label xEmailLabel;
		private TextEdit GroupId;
		private Label xGroupIdLabel;
		private TextEdit LocationNameId;
		private Label xLocationNameIdLabel;
		private TextEdit CellPhone;
		private Label xCellPhoneLabel;
		private TextEdit Phone1;
		private Label xPhone1Label;
		private TextEdit FAX;
		private Label xFAXLabel;
		private TextEdit Web;
		private Label xWebLabel;
		private DomainUpDown domainUpDown1;
		/// <summary>
		/// TabControl must be written in full because System.Windows.Forms, also imported, declares
		/// its own TabControl; the other DotNetBar types are qualified the same way for
		/// consistency.
		/// </summary>
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
		private DevComponents.DotNetBar.TabItem tabERCommentPanel;
		private DevComponents.DotNetBar.TabControl tabInformation;
		private DevComponents.DotNetBar.TabItem tabItem1;
		/// <summary>
		/// The two comment tabs, one for folders and one for receipts, each have a matching PanelEx
		/// declared below.
		/// </summary>
		private DevComponents.DotNetBar.TabItem tabReceiptCommentPanel;
		private DevComponents.DotNetBar.TabItem tabUserProfile;
		private DevComponents.DotNetBar.PanelEx ERCommentPanel;
		private DevComponents.DotNetBar.PanelEx ReceiptCommentPanel;
		/// <summary>
		/// The link labels take an underscore prefix, unlike the other fields; the folder links are
		/// email, delete and archive, and the receipt links are combine, split, move and delete.
		/// </summary>
		private LinkLabel _folderEmailLink;
		private LinkLabel _folderDeleteLink;
		private LinkLabel _folderArchiveLink;
		private LinkLabel _receiptCombineLink;
		private LinkLabel _receiptSplitLink;
		private LinkLabel _receiptMoveLink;
		private LinkLabel _receiptDeleteLink;
		#endregion
		#endregion
	}
}
