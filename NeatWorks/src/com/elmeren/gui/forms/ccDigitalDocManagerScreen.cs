/*
 * Declares the constants and fields of a partial Windows Forms class that manages documents: fixed
 * values for the document type, the manager screen kind and the count captions, two counters and
 * two flags with set starting values, and references to the grids, panels, tabs, menus, toolbar
 * items, timers and link labels that make up the screen. Because the class derives from Form and
 * implements four interfaces, one instance can be passed wherever any of those interface types is
 * expected.
 */
using System.Windows.Forms;
using com.elmeren.utilities;
using PeltaBex.SynoNix.SDK.Interop;
using MiraTro.Components.Controls;
using MiraTro.Components.Interfaces;
using DevComponents.DotNetBar;

namespace com.elmeren.gui.forms
{
    #region Class Definition

    internal partial class ccDigitalDocManagerScreen : Form, com.elmeren.gui.controls.IImageViewerHostScreen, com.elmeren.utilities.interfaces.IManagerScreen, com.elmeren.printing.IPrintDocument, IMakeScreenVisible
    {
        #region Constants and Enums
        private const string sCLASSNAME = "ccDigitalDocManagerScreen";
        /// <summary>
        /// Fixed to the External workflow document type; being const, the value is compiled into
        /// each use in this class, so changing it here changes every place that reads it.
        /// </summary>
        private const WorkflowDocumentType DOC_TYPE = WorkflowDocumentType.External;
        /// <summary>
        /// Identifies this screen as the digital document manager kind within the enumObjectTypes
        /// set.
        /// </summary>
        private const enumObjectTypes eManagerScreen = enumObjectTypes.DigitalDocManagerScreen;

        /// <summary>
        /// Internal rather than private, so other code in the same assembly can read it; -1 lies
        /// outside the non-negative range that counts and indexes take, so it cannot be mistaken
        /// for a real position.
        /// </summary>
        internal const short FASTFIND_ALL = -1;

        /// <summary>
        /// Text placed in front of the comment box header; the constant keeps that label text in
        /// one place.
        /// </summary>
        private const string COMMENT_BOX_HEADER_PREFIX = "Additional Field Info";

        /// <summary>
        /// Names a menu position as a constant; if items are added or reordered ahead of that
        /// position, this value must be changed to match.
        /// </summary>
        private const int iPinAllMenuIndex = 10;

        /// <summary>
        /// Token string held as a constant so every comparison or substitution uses the same
        /// spelling.
        /// </summary>
        private const string sFIELD_VALUES_TOKEN = "FIELD_VALUES";

        /// <summary>
        /// The three caption strings cover exactly one, several and zero documents; the plural text
        /// starts with a space so that a count placed in front, for example 5, reads "5 Documents".
        /// </summary>
        private const string sBASE_MESSAGE_1DigitalDoc = "1 Document";
        private const string sBASE_MESSAGE_DigitalDoc = " Documents";
        private const string sBASE_MESSAGE_NO_DigitalDocs = "No Documents";
        #endregion

        #region Local Data
        /// <summary>
        /// Both counts start at -1 rather than 0, so a value that has not been computed yet can be
        /// told apart from a real count of zero.
        /// </summary>
        private int _iFolderCount = -1;
        private int _iDigitalDocCount = -1;
        /// <summary>
        /// Starts false, the default for a bool field.
        /// </summary>
        private bool bSaveTimerOn;
        /// <summary>
        /// Storing the handler delegates in fields keeps the same delegate instances available,
        /// which lets a handler be detached later with -= on the same event it was attached to.
        /// </summary>
        private DevExpress.XtraBars.ItemClickEventHandler bbiSendEmailFoldersToFavoritesDelegate;
        private DevExpress.XtraBars.ItemClickEventHandler bbiSendEmailDocumentsToFavoritesDelegate;
        #endregion

        #region Form Data Members
        /// <summary>
        /// Container that the form's components can be added to.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private MiraTro.Components.Controls.MultiTalentedPanel pnlLeft;
        private System.Windows.Forms.Splitter splitterImageViewerDigitalDocContainer;
        private System.Windows.Forms.Panel pnlRight;

        private MultiTalentedPanel pnlCommentBox;
        private StripedHeader commentBoxHeader;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.GridControl oDDCGrid;
        private com.elmeren.gui.controls.ccImageViewer oImageViewer;
        private com.elmeren.gui.controls.findcontrol.ccFindControl oAdvancedFindControl;

        private MiraTro.Components.Controls.MultiTalentedPanel pnlDigitalDoc;
        private MiraTro.Components.Controls.MultiTalentedPanel pnlDigitalDocContainer;
        private MiraTro.Components.Controls.StripedHeader btnDigitalDocContainer;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.GridControl oDigitalDocGrid;
        private com.elmeren.gui.utilities.ccManageDualGrids oGridManager;

        /// <summary>
        /// Starts false, so the form is recorded as not yet shown until code sets the flag.
        /// </summary>
        private bool hasBeenShown = false;
        private DevComponents.DotNetBar.TabItem tabDDCommentPanel;
        private DevComponents.DotNetBar.TabItem tabDigitalDocCommentPanel;

        private DevComponents.DotNetBar.PanelEx DDCommentPanel;
        private DevComponents.DotNetBar.PanelEx DigitalDocCommentPanel;
        private DevComponents.DotNetBar.TabControl tabInformation;
        private ToolStripMenuItem blbiCheckTaxData;
        private Panel pnlHeaderBackgroundDefault;
        private Panel pnlHeaderBackgroundFocus;
        private Splitter splitterDigitalDocsInformationTabs;
        private Splitter splitterDigitalDocContainersDigitalDocs;
        private Label topLabel;
        /// <summary>
        /// Holds the document the screen currently treats as active; it is null until one is
        /// assigned.
        /// </summary>
        private com.elmeren.documents.ccDigitalDoc oCurrentDigitalDoc;

        private MiraTro.Components.Controls.StripedHeader btnDigitalDoc;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblSaving;
        private System.Windows.Forms.ImageList imageList3;
        /// <summary>
        /// timerSave and timerRetrieve are separate timers, so the save and retrieve intervals can
        /// be started and stopped independently; bSaveTimerOn records the save timer's state
        /// alongside it.
        /// </summary>
        private System.Windows.Forms.Timer timerSave;
        private System.Windows.Forms.Timer timerRetrieve;
        private System.Windows.Forms.MenuStrip menuStrip;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Windows.Forms.ImageList buttonListNew;
        private System.Windows.Forms.Timer timerFindMyStuffTip;
        private System.Windows.Forms.ImageList imageList2MDI;
        private System.Windows.Forms.Panel pnlFindControl;
        private ToolStripMenuItem bsiEdit;
        private ToolStripMenuItem bsiTools;
        private ToolStripMenuItem bbiFoldersToOtherRecipient;
        private ToolStripMenuItem bbiAssignValue;
        private ToolStripMenuItem bbiCombineLineItems;
        private ToolStripMenuItem bbiSeparateLineItemAll;
        private ToolStripMenuItem bsiShowHideColumnHeaders;
        private ToolStripMenuItem bbiShowHideFolderColumns;
        private ToolStripMenuItem bbiShowHideDocumentColumns;
        private ToolStripMenuItem bsiSort;
        private ToolStripMenuItem bsiSortFolders;
        private ToolStripMenuItem bsiSortDocuments;
        private ToolStripMenuItem bsiColumnWidth;
        private ToolStripMenuItem bbiAutoSizeFolders;
        private ToolStripMenuItem bbiAutoSizeDocuments;
        private ToolStripMenuItem bbiRecycleBin;
        private ToolStripMenuItem bbiRecycleBinFolders;
        private ToolStripMenuItem bbiRecycleBinDocuments;
        private ToolStripMenuItem bbiDocumentsToOtherRecipient;
        private ToolStripMenuItem bsiSeparateDocument;
        private ToolStripMenuItem bbiSeparateLineItemCurrent;
        private System.Windows.Forms.ToolStrip toolStrip;
        private ToolStripButton printToolStripButton;
        private ToolStripButton helpToolStripButton;
        private ToolStripButton advancedSearchToolStripButton;
        private com.elmeren.gui.controls.findcontrol.ToolStripKeywordSearchBox searchToolStripTextEdit;
        private ToolStripMenuItem folderToolStripMenuItem;
        private ToolStripMenuItem documentToolStripMenuItem;
        private MiraTro.Components.Controls.MultiTalentedPanel pnlSearch;
        private Splitter splitterSearchAndEditArea;
        private com.elmeren.gui.controls.findcontrol.ToolStripKeywordSearchButton searchToolStripButton;
        private ToolStripDropDownButton newFolderToolStripButton;
        private ToolStripMenuItem folderToolStripMenuItem1;
        private ToolStripMenuItem newDocumentToolStripButton;
        private ToolStripDropDownButton btnImport;
        private ToolStripDropDownButton btnExport;
        private ToolStripMenuItem pDFReportToolStripMenuItem;
        private ToolStripMenuItem pDFSearchableToolStripMenuItem;
        private ToolStripMenuItem textToolStripMenuItem;
        private ToolStripMenuItem wordToolStripMenuItem;
        private ToolStripMenuItem webPageToolStripMenuItem;
        private ToolStripMenuItem documentFolderFilenrfToolStripMenuItem;
        private ToolStripMenuItem documentFolderFilenrfToolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripSeparator toolStripMenuItem3;
        private Panel paddingPanel;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem bbiFindFoldersMissingKeyData;
        private ToolStripMenuItem bbiFindDocumentsMissingKeyData;
        private ToolStripButton personalizeToolStripButton;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem imageToCurrentDocumentToolStripMenuItem;
        private ToolStripSeparator toolStripSearchSeparator;
        /// <summary>
        /// Link labels for folder actions (archive, email, delete) and document actions (copy,
        /// move, delete) are kept in separate groups of fields.
        /// </summary>
        private LinkLabel _archiveFolderLink;
        private LinkLabel _emailFolderLink;
        private LinkLabel _deleteFolderLink;
        private LinkLabel _copyDocLink;
        private LinkLabel _moveDocLink;
        private LinkLabel _deleteDocLink;

        #endregion
    }


    #endregion
}
