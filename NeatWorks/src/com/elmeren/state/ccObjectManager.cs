/*
 * Holds the application's shared objects as static state for the whole process. Some are built
 * when the type initializes: the per-kind container caches, data caches, clipboards and the grid
 * cell draw manager. Others are built by InitializeGlobalObjects and its helpers, registered by
 * callers through setters, or created lazily on first request. Startup should run
 * InitializeGlobalObjects and setUserAccess before anything reads the current user ID, such as
 * DeletedListItemCache. Many lookups take an enumObjectTypes or a workflow document type and route
 * it to the expense report/receipt, contact/business card or digital document family. Some return
 * null or throw for kinds they do not list, while others fall back to the expense report object.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

using com.elmeren.user;
using com.elmeren.user.security;

using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;
using com.elmeren.utilities.favorites;
using com.elmeren.utilities.export;
using com.elmeren.containers;

using com.elmeren.database.utilities;

using com.elmeren.ocr.textparser;

using com.elmeren.gui.forms;
using com.elmeren.gui.menus;
using com.elmeren.gui.forms.tips;
using com.elmeren.gui.controls;
using com.elmeren.gui.utilities;


using MiraTro.Components.Branding;
using MiraTro.Components.Logging;
using ElmeRen.Inbox.Forms;


namespace com.elmeren.state
{
	/// <summary>
	/// This class is used to store and manage various objects used throughout the application as global objects
	/// 
	/// It is very important to note that all objects stored and referenced by this class are references being limited
	/// to a single instance per system session instead of instantiations of new objects.
	/// </summary>
	internal static class ccObjectManager
	{
		#region Declarations

		/// <summary>
		/// These caches, clipboards and the draw manager are created by field initializers, so they
		/// exist before any initialize method runs; they are never replaced by the initialize
		/// methods.
		/// </summary>
		private static ccContainerCache oContactContainerCache      = new ccContainerCache();
		private static ccDataCache 		oCTDataCache                = new ccDataCache();
		
		/// <summary>
		/// Only two clipboards exist; getClipBoard sends every kind other than DigitalDocContainer
		/// to the expense report clipboard.
		/// </summary>
		private static ccNRClipBoard 	oDDClipBoard	            = new ccNRClipBoard(enumObjectTypes.DigitalDocContainer);
		private static ccContainerCache oDDContainerCache           = new ccContainerCache();
		private static ccDataCache      oDDDataCache                = new ccDataCache();
		
		private static ccNRClipBoard 	oERClipBoard	            = new ccNRClipBoard(enumObjectTypes.ExpenseReport);
		private static ccContainerCache oERContainerCache           = new ccContainerCache();
		private static ccDataCache      oERDataCache                = new ccDataCache();
		private static ccGridCellDrawManager oGridCellDrawManager   = new ccGridCellDrawManager();
        
		/// <summary>
		/// Global flag read and written through getMenuFiltersOn and setMenuFiltersOn; it is false
		/// until a caller sets it.
		/// </summary>
		private static bool 			bMenuFiltersOn		        = false;
		/// <summary>
		/// The active dialog, form, image viewer and print form are only references registered by
		/// callers; this class never creates or disposes them.
		/// </summary>
		private static Form 			oActiveDialog;
		private static Form 			oActiveForm;
		private static ccImageViewer 	oActiveImageViewer;

		/// <summary>
		/// The eight grid descriptor managers stay null until InitializeGridDescriptors runs, or
		/// until setGridDescriptorManager assigns one of them.
		/// </summary>
		private static ccGridDescriptorManager oBCMActionItemsGridDescriptorManager;
		private static ccGridDescriptorManager oBCMGridDescriptorManager;
		private static ccGridDescriptorManager oBCMInfoDescriptorManager;
		
		/// <summary>
		/// Written only through the write-only properties below and read through
		/// GetControlEnablingManager, so each stays null until the screen that owns it registers
		/// it.
		/// </summary>
		private static ControlEnablingManager _inboxControlEnablingManager;
		private static ControlEnablingManager _roControlEnablingManager;
		private static ControlEnablingManager _bcoControlEnablingManager;
		private static ControlEnablingManager _doControlEnablingManager;
		private static ControlEnablingManager _toControlEnablingManager;
		private static InboxForm _inboxForm;
		
		/// <summary>
		/// Manager screens are created lazily by GetManagerScreen and then reused, giving one
		/// instance per screen type for the session.
		/// </summary>
		private static ccContactManagerScreen 	oContactManagerScreen;
		private static Form 			oCurrentPrintForm;
		
		private static ccGridDescriptorManager oDDMContainerDescriptorManager;
		private static ccGridDescriptorManager oDDMDocumentDescriptorManager;
		
		private static ccDescriptorNameManager  oDescriptorNameManager;
		private static ccDigitalDocManagerScreen 
												oDigitalDocManagerScreen;
		
		private static ccGridDescriptorManager oERMContainerDescriptorManager;
		private static ccGridDescriptorManager oERMDocumentDescriptorManager;
		private static ccExpenseReportManagerScreen
												oExpenseReportManagerScreen;
		
		private static ccExportMappingManager 	oExportMappingManager;
		private static Font 			oFont;
		private static ccFormTipManager 		oFormTipManager;
		private static Graphics 		oGraphicsObject;
		private static ccImageListForm          oImageListForm;
		/// <summary>
		/// Either a real MAPI form or a NullMAPIForm, decided once by getMAPIForm.
		/// </summary>
		private static IMAPIFacade              _MAPIFacade;
		private static MDIParent 		oMDIParent;
		private static PeltaBex.SynoNix.SDK.Interop.WorkflowOcrResult oOCRResult;
		private static ccGridDescriptorManager oReportDescriptorManager;
		private static ccSecurityManager 	oSecurityManager;
		/// <summary>
		/// Created lazily by getSystemSession unless setSystemSession supplies one first.
		/// </summary>
		private static ccSystemSession 			oSystemSession;
		private static ccID 					oSystemUserID;
		private static ccTaxManagerScreen 		oTaxManagerScreen;
		private static ccTaxUtil 	oTaxUtil;
		/// <summary>
		/// Set by setUserAccess; getCurrentUserID dereferences it, so it must be set before the
		/// current user ID is read.
		/// </summary>
		private static IUserAccess			oUserAccess;
		private static ccUserManager 			oUserManager;
		private static ccUserRules			oUserRules;
		private static ccUserSession			oUserSession;
		private static ccVendorExpenseCategoryLinkManager	
											oVendorExpenseCategoryLinkManager;

		#endregion
		
		#region Constructors

		/// <summary>
		/// An explicit static constructor, even an empty one, makes the field initializers run just
		/// before the type is first used rather than at an earlier point the runtime may choose.
		/// </summary>
		static ccObjectManager() {
		}
		#endregion
		
		#region Properties

		/// <summary>
		/// Shared OCR result for the current workflow step.
		/// </summary>
		public static PeltaBex.SynoNix.SDK.Interop.WorkflowOcrResult OCRResult
        {
            get
            {
                return oOCRResult;
            }
            set
            {
                // Before the new result is stored, the processed rotated image and the text of the
                // result held now are set to null.
                FlushOcrImageData();
                oOCRResult.Ascii = null;
                oOCRResult = value;
            }
        }

		/// <summary>
		/// The five enabling-manager properties have setters only; GetControlEnablingManager is the
		/// single read path and chooses among them by object type.
		/// </summary>
		public static ControlEnablingManager InboxControlEnablingManager
		{
			set
			{
				_inboxControlEnablingManager = value;
			}
		}

		public static ControlEnablingManager ROControlEnablingManager
		{
			set
			{
				_roControlEnablingManager = value;
			}
		}

		public static ControlEnablingManager BCOControlEnablingManager
		{
			set
			{
				_bcoControlEnablingManager = value;
			}
		}

		public static ControlEnablingManager DOControlEnablingManager
		{
			set
			{
				_doControlEnablingManager = value;
			}
		}

		public static ControlEnablingManager TOControlEnablingManager
		{
			set
			{
				_toControlEnablingManager = value;
			}
		}

		private static IntPtr deviceNotificationHandle = IntPtr.Zero;

		/// <summary>
		/// Stays IntPtr.Zero until a caller stores a handle; this class only keeps the value.
		/// </summary>
		public static IntPtr DeviceNotificationHandle
		{
			get	{ return deviceNotificationHandle; }
			set	{ deviceNotificationHandle = value;	}
		}

		/// <summary>
		/// Built by InitializeGlobalObjects, so it is null before that call.
		/// </summary>
		public static ccImageListForm MenuImageListForm
		{
			get
			{
				return oImageListForm;
			}
		}

		public static ccGridCellDrawManager GridCellDrawManager
		{
			get 
			{
				return oGridCellDrawManager;
			}
		}

		public static Graphics GraphicsObject
		{
			get	
			{
				return oGraphicsObject;	
			}
			set 
			{
				oGraphicsObject = value;
			}
		}

		public static Font AppFont
		{
			get	
			{
				return oFont;	
			}
			set 
			{
				oFont = value;
			}
		}

		/// <summary>
		/// Created on first read and kept for the session, then handed out through its interface.
		/// </summary>
		public static ITaxUtil TaxUtil
		{
			get
			{
				if(oTaxUtil == null)
				{
					oTaxUtil = new ccTaxUtil();
				}
        	
				return oTaxUtil;
			}
		}

		#endregion
		
		#region Methods        

		/// <summary>
		/// Every call asks IndexManager.GetInstance for the instance tied to the branded index
		/// folder constant; nothing is cached in this class.
		/// </summary>
		internal static com.elmeren.search.IIndexManager GetIndexManager()
		{
			return
				com.elmeren.search.IndexManager.GetInstance(
					MiraTro.Components.Branding.ccNameFactory.LUCENE_INDEX_FOLDER, true);
		}
        
		/// <summary>
		/// Drops the reference from the current OCR result to its processed rotated image; the
		/// OCRResult setter calls it before replacing the result.
		/// </summary>
		public static void FlushOcrImageData()
		{
			oOCRResult.ProcessedRotatedImage = null;
		}

		public static ccFavoritesManager GetFavoriteManager()
		{
			return ccFavoritesManager.getFavoritesManager();
		}

		private static readonly object lockobj = new object();
		private static com.elmeren.io.datasource.lists.IDeletedListItemCache _deletedListItemCache;

		/// <summary>
		///		The Deleted List Item cache that applies to the current user.
		///		<seealso cref="com.elmeren.io.datasource.lists"/>
		/// </summary>
		public static com.elmeren.io.datasource.lists.IDeletedListItemCache
			DeletedListItemCache
		{
			get
			{
				if (_deletedListItemCache == null)
				{
					lock (lockobj)
					{
						_deletedListItemCache = 
							new com.elmeren.io.datasource.lists.DeletedListItemCache(
								getCurrentUserID());
					}
				}
				return _deletedListItemCache;
			}
		}

		/// <summary>
		/// Convenience overload that loads grid descriptors and passes true for the scanner flag.
		/// </summary>
		public static void InitializeGlobalObjects() 
		{
			InitializeGlobalObjects(true, true);
		}
        
		/// <summary>
		/// Order of work: build the menu image list, set up user messages, license the report
		/// component, load grid descriptors if requested, then build the user objects. Running it a
		/// second time replaces the image list form, the descriptor managers and the user objects
		/// with new instances.
		/// </summary>
		public static void InitializeGlobalObjects(bool loadGridDescriptors, bool loadScanner) 
		{
			oImageListForm                  = new ccImageListForm();
            
			com.elmeren.utilities.acUserMessages.setupUserMessages();

			#region Report license
			// A throwaway report instance is created only so that the report library's license can
			// be applied once for the process.
			DataDynamics.ActiveReports.ActiveReport oReport = new DataDynamics.ActiveReports.ActiveReport();
			oReport.SetLicense(
				"ACTIVEREPORTS-LICENSE-PLACEHOLDER");
			#endregion

			if (loadGridDescriptors) 
			{
				InitializeGridDescriptors();
			}
            
			// Runs even when loadGridDescriptors is false, so user, security, tip and vendor-link
			// managers are always rebuilt here.
			InitializeUserObjects();            
		}

		/// <summary>
		/// Each call creates fresh managers and drops any that setGridDescriptorManager installed
		/// earlier. Every manager is built with a null first argument plus its manager kind and
		/// descriptor kind. The name manager is also rebuilt, replacing one that
		/// getDescriptorNameManager may have made earlier.
		/// </summary>
		public static void InitializeGridDescriptors()
		{
			oDescriptorNameManager          = new ccDescriptorNameManager();
			
			// MAIN GRID DESCRIPTOR MANAGERS
			oERMDocumentDescriptorManager   = 
                                    new ccGridDescriptorManager(null,
                                    enumObjectTypes.ERMDocumentDescriptorManager,
                                    enumObjectTypes.ERMDocumentDescriptor);
			oERMContainerDescriptorManager  = 
                                    new ccGridDescriptorManager(null,
                                    enumObjectTypes.ERMContainerDescriptorManager,
                                    enumObjectTypes.ERMContainerDescriptor);
			oReportDescriptorManager        = 
                                    new ccGridDescriptorManager(null,
                                    enumObjectTypes.ReportDescriptorManager,
                                    enumObjectTypes.ReportDescriptor);
			oBCMGridDescriptorManager       = 
                                    new ccGridDescriptorManager(null,
                                    enumObjectTypes.CMGridDescriptorManager,
                                    enumObjectTypes.CMGridDescriptor);
			oBCMInfoDescriptorManager       = 
                                    new ccGridDescriptorManager(null,
                                    enumObjectTypes.CMInfoDescriptorManager,
                                    enumObjectTypes.CMInfoDescriptor);
			oBCMActionItemsGridDescriptorManager = 
                                    new ccGridDescriptorManager(null,
                                    enumObjectTypes.CMActionItemsDescriptorManager,
                                    enumObjectTypes.CMActionItemDescriptor);
			oDDMContainerDescriptorManager  = 
                                    new ccGridDescriptorManager(null,
                                    enumObjectTypes.DMContainerDescriptorManager,
                                    enumObjectTypes.DMContainerDescriptor);
			oDDMDocumentDescriptorManager   = 
                                    new ccGridDescriptorManager(null,
                                    enumObjectTypes.DMDocumentDescriptorManager,
                                    enumObjectTypes.DMDocumentDescriptor);
		}
        
		/// <summary>
		/// Unlike the lazy getters, this always builds new form tip, vendor link, user and security
		/// managers, so references handed out earlier no longer match the stored ones.
		/// </summary>
		public static void InitializeUserObjects()
		{
			oFormTipManager					= new ccFormTipManager();
            
			SetVendorExpenseCategoryLinkManager();
            
			oUserManager					= new ccUserManager();
			oSecurityManager                = new ccSecurityManager();            
		}

		public static void SetVendorExpenseCategoryLinkManager()
		{
			oVendorExpenseCategoryLinkManager = new ccVendorExpenseCategoryLinkManager();
		}

		/// <summary>
		/// Maps an object kind to one of the five registered enabling managers. Receipts and
		/// expense reports, including their recycle bin kinds, share one manager. Contacts and the
		/// business card grid share another. Digital documents and their containers share a third.
		/// Inbox and tax screen each have their own. Any other kind returns null, and a mapped kind
		/// also returns null until its manager is registered.
		/// </summary>
		public static ControlEnablingManager GetControlEnablingManager(enumObjectTypes eObjectTypes)
		{
			switch (eObjectTypes)
			{
				case enumObjectTypes.ElRec:
				case enumObjectTypes.RecycleBinElRec:
				case enumObjectTypes.ExpenseReport:
				case enumObjectTypes.RecycleBinExpenseReport:
					return _roControlEnablingManager;
				case enumObjectTypes.CMGridDescriptorManager:
				case enumObjectTypes.Contact:
				case enumObjectTypes.RecycleBinContact:
				case enumObjectTypes.ContactContainer:
					return _bcoControlEnablingManager;
				case enumObjectTypes.Inbox:
					return _inboxControlEnablingManager;
				case enumObjectTypes.DigitalDocContainer:
				case enumObjectTypes.DigitalDoc:
				case enumObjectTypes.RecycleBinDigitalDoc:
				case enumObjectTypes.RecycleBinDigitalDocContainer:
					return _doControlEnablingManager;
				case enumObjectTypes.TaxManagerScreen:
					return _toControlEnablingManager;
				default:
					return null;
			}
		}

		public static void setActivePrintForm(Form oCurrent)
		{
			oCurrentPrintForm = oCurrent;
		}

		public static Form getActivePrintForm()
		{
			return oCurrentPrintForm;
		}

		public static void setActiveForm(Form myActiveForm)
		{
			oActiveForm = myActiveForm;
		}
        
		public static Form getActiveForm()
		{
			return oActiveForm;
		}

		/// <summary>
		/// When no dialog is registered this falls back to the MDI parent, so callers get an owner
		/// window whenever setMDI has run.
		/// </summary>
		public static Form GetActiveDialog()
		{
			if (oActiveDialog != null)
			{
				return oActiveDialog;
			}
			return getMDI();
		}

		public static void SetActiveDialog(Form myActiveDialog)
		{
			oActiveDialog = myActiveDialog;
		}

		/// <summary>
		/// The active form is tested against each screen type in turn; a null or unlisted form,
		/// such as a print form, gives FormType.Unknown.
		/// </summary>
		public static FormType getActiveFormType()
		{
			if(getActiveForm() is ccContactManagerScreen) {
				return FormType.BusinessCard;
			} else if(getActiveForm() is ccDigitalDocManagerScreen) {
				return FormType.PaperMacheManager;
			} else if(getActiveForm() is ccTaxManagerScreen) {
				return FormType.TaxManager;
			} else if (getActiveForm() is InboxForm) {
				return FormType.Inbox;
			} else if(getActiveForm() is ccExpenseReportManagerScreen) {
				return FormType.ExpenseReport;
			} else {
				return FormType.Unknown;
			}
		}

		/// <summary>
		/// Only contact and digital document screens are told apart. Any other active form,
		/// including none at all, gives ERContainer; for example, an active tax screen yields
		/// ERContainer.
		/// </summary>
		public static enumObjectTypes getActiveFormObjectType()
		{
			if(getActiveForm() is ccContactManagerScreen) {
				return enumObjectTypes.ContactContainer;
			} else if(getActiveForm() is ccDigitalDocManagerScreen) {
				return enumObjectTypes.DigitalDocContainer;
			} else {
				return enumObjectTypes.ERContainer;
			}
		}

		/// <summary>
		/// Same fallback as getActiveFormObjectType: anything other than a contact or digital
		/// document screen yields ExpenseReportManagerScreen.
		/// </summary>
		public static enumObjectTypes getActiveManagerObjectType()
		{
			if(getActiveForm() is ccContactManagerScreen) {
				return enumObjectTypes.ContactManagerScreen;
			} else if(getActiveForm() is ccDigitalDocManagerScreen) {
				return enumObjectTypes.DigitalDocManagerScreen;
			} else {
				return enumObjectTypes.ExpenseReportManagerScreen;
			}
		}
        
		/// <summary>
		/// Only DigitalDocContainer selects the document clipboard; every other kind, contacts
		/// included, gets the expense report clipboard.
		/// </summary>
		public static ccNRClipBoard getClipBoard(enumObjectTypes eFormType)
		{
			if(eFormType == enumObjectTypes.DigitalDocContainer) {
				return getDDClipBoard();
			} else {
				return getERClipBoard();
			}
		}
        
		/// <summary>
		/// The field is set at type initialization, so this normally returns that instance; the
		/// null check rebuilds it with the same object kind.
		/// </summary>
		public static ccNRClipBoard getERClipBoard()
		{
			if(oERClipBoard == null) {
				oERClipBoard = new ccNRClipBoard(enumObjectTypes.ExpenseReport);
			}
            
			return oERClipBoard;
		}
        
		public static ccNRClipBoard getDDClipBoard()
		{
			if(oDDClipBoard == null) {
				oDDClipBoard = new ccNRClipBoard(enumObjectTypes.DigitalDocContainer);
			}
            
			return oDDClipBoard;
		}
        
		/// <summary>
		/// Decided once per session: after the first call _MAPIFacade is no longer null, so later
		/// calls return the same real or null facade without retrying.
		/// </summary>
		public static IMAPIFacade getMAPIForm()
		{
            
			if (_MAPIFacade == null)
			{
				// Create initial instance of MAPI Form
				if (!CreateMapiFormInstance())
				{
					// Could not create it - MSMAPI.OCX not registered properly so
					// attempt to repair by running "regsvr32.exe msmapi32.ocx"
					RepairMAPIComponentRegistration();
                    
					// Attempt to recreate after the repair, else fall back
					// to a null MAPI form
					if (!CreateMapiFormInstance())
					{
						// From here on, mail features work against a placeholder object rather
						// than a null reference.
						CreateNullMAPIForm();
					}
				}
			}
            
			return _MAPIFacade;
		}

		private static void CreateNullMAPIForm()
		{
			_MAPIFacade = new NullMAPIForm();
		}

		/// <summary>
		/// Returns true whenever the constructor completes, because a constructed object is never
		/// null. A failed construction is logged and reported as false, so it does not propagate.
		/// </summary>
		private static bool CreateMapiFormInstance()
		{
			try
			{
				_MAPIFacade = new ccMAPIForm();
				return (_MAPIFacade != null);
			}
			catch (Exception e)
			{
				ccErrorLogger.logError(
					"ccObjectManager",
					"CreateMapiFormInstance",
					e, 
					"Could Not Create MAPI Interface",
					false,
					true);

				return false;
			}
		}

		/// <summary>
		/// Runs the system regsvr32 in silent mode on the control in the program files folder and
		/// blocks until it exits. A failure to start the process is rethrown as a new exception, so
		/// getMAPIForm can throw from here instead of falling back.
		/// </summary>
		private static void RepairMAPIComponentRegistration()
		{
			try
			{
				System.Diagnostics.Process proc = new System.Diagnostics.Process();
				proc.StartInfo.UseShellExecute = true;
				proc.StartInfo.FileName = Environment.SystemDirectory + @"\regsvr32";
				// The path is wrapped in quotes so that a folder name with spaces stays a single
				// argument.
				proc.StartInfo.Arguments = "/s \"" +
					Path.Combine(ccNameFactory.PROGRAM_FILES_FOLDER, "msmapi32.ocx") + "\"";
				proc.Start();
				proc.WaitForExit();
			}
			catch (Exception e)
			{
				throw new System.Exception(
					"There was an error attempting to re-register msmapi32.ocx.", e);
			}
		}

		public static void setMenuFiltersOn(bool value)
		{
			bMenuFiltersOn = value;
		}

		public static bool getMenuFiltersOn()
		{
			return bMenuFiltersOn;
		}

		public static MDIParent getMDI()
		{
			return oMDIParent;
		}

		public static void setMDI(MDIParent oMDIParent2)
		{
			oMDIParent = oMDIParent2;
		}

		public static ccExportMappingManager getExportMappingManager()
		{
			if(oExportMappingManager == null) {
				oExportMappingManager = new ccExportMappingManager();
			}
            
			return oExportMappingManager;
		}

		/// <summary>
		/// Translates a screen type into an object kind and reuses the enumObjectTypes overload.
		/// Form types other than the four listed, such as TaxManager or Inbox, return null.
		/// </summary>
		public static ccGridDescriptorManager getGridDescriptorManager(FormType eFormType) 
		{
			if (eFormType == FormType.Receipt) 
			{
				return getGridDescriptorManager(enumObjectTypes.ElRec);
			} 
			else if (eFormType == FormType.ExpenseReport) 
			{
				return getGridDescriptorManager(enumObjectTypes.ExpenseReport);
			} 
			else if (eFormType == FormType.PaperMacheManager) 
			{
				return getGridDescriptorManager(enumObjectTypes.DigitalDocContainer);
			}
			else if (eFormType == FormType.BusinessCard) 
			{
				return getGridDescriptorManager(enumObjectTypes.Contact);
			} 
			return null;
		}

		/// <summary>
		/// Picks a container-level or document-level manager for a workflow document type. Business
		/// cards and any unlisted type fall through to the contact grid manager for containers and
		/// the action items manager for documents. For example, (DigitalDoc, true) resolves to the
		/// digital document container manager.
		/// </summary>
		public static ccGridDescriptorManager GetDescriptorManager(
			PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType docType, bool forContainer)
		{
			if (forContainer)
			{
				switch (docType)
				{
					case PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType.ExpenseReport: 
						return getGridDescriptorManager(enumObjectTypes.ERMContainerDescriptorManager); 
					case PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType.DigitalDoc: 
						return getGridDescriptorManager(enumObjectTypes.DDMContainerDescriptorManager); 
					case PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType.BusinessCard:
					default: 
						return getGridDescriptorManager(enumObjectTypes.CMGridDescriptorManager);
				}
			}
			else
			{
				switch (docType)
				{
					case PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType.ExpenseReport: 
						return getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager); 
					case PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType.DigitalDoc: 
						return getGridDescriptorManager(enumObjectTypes.DDMDocumentDescriptorManager); 
					case PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType.BusinessCard:
					default: 
						return getGridDescriptorManager(enumObjectTypes.CMActionItemsDescriptorManager);
				}
			}
		}

		/// <summary>
		/// Several kinds share one manager: a manager kind, its document kind and its line item
		/// kind all return the same field. User profile kinds read the default profile's manager
		/// through getUserManager, which may create the user manager. Any unlisted kind throws
		/// rather than returning null.
		/// </summary>
		public static ccGridDescriptorManager getGridDescriptorManager(enumObjectTypes eObjectTypes) 
		{
			switch (eObjectTypes) 
			{
				case enumObjectTypes.UserProfileDescriptorManager:
				case enumObjectTypes.UserProfile:
					return getUserManager().GetDefaultUserProfile().GridDescriptorManager;
				// MAIN MANAGERS FOR DOCUMENTS, CONTAINERS, REPORTS
				case enumObjectTypes.ERMDocumentDescriptorManager:
				case enumObjectTypes.ElRec:
				case enumObjectTypes.ElRecLineItem:
					return oERMDocumentDescriptorManager;
				case enumObjectTypes.ERMContainerDescriptorManager:
				case enumObjectTypes.ExpenseReport:
				case enumObjectTypes.ExpenseReportLineItem:
					return oERMContainerDescriptorManager;
				case enumObjectTypes.ReportDescriptorManager:
					return oReportDescriptorManager;
				// BUSINESS CARD MANAGERS
				case enumObjectTypes.CMGridDescriptorManager:
				case enumObjectTypes.Contact:
				case enumObjectTypes.ContactLineItem:
					return oBCMGridDescriptorManager;
				case enumObjectTypes.CMInfoDescriptorManager:
					return oBCMInfoDescriptorManager;
				// ACTION ITEMS MANAGERS
				case enumObjectTypes.CMActionItemsDescriptorManager:
				case enumObjectTypes.ActionItem:
				case enumObjectTypes.ActionItemLineItem:
					return oBCMActionItemsGridDescriptorManager;
				// DIGITALDOC MANAGERS
				case enumObjectTypes.DDMDocumentDescriptorManager:
				case enumObjectTypes.DigitalDoc:
				case enumObjectTypes.DigitalDocLineItem:
					return oDDMDocumentDescriptorManager;
				case enumObjectTypes.DDMContainerDescriptorManager:
				case enumObjectTypes.DigitalDocContainer:
				case enumObjectTypes.DigitalDocContainerLineItem:
					return oDDMContainerDescriptorManager;
				default: 
					throw new Exception("invalid descriptor manager:" + eObjectTypes);
			}
		}

		/// <summary>
		/// Returns nine entries in a fixed order, with the user profile manager fourth. Entries are
		/// null if InitializeGridDescriptors has not run, and building the list may create the user
		/// manager.
		/// </summary>
		public static ArrayList GetGridDescriptorManagerList()
		{
			ArrayList list = new ArrayList();
			list.Add(oERMDocumentDescriptorManager);
			list.Add(oERMContainerDescriptorManager);
			list.Add(oReportDescriptorManager);
			list.Add(getUserManager().GetDefaultUserProfile().GridDescriptorManager);
			list.Add(oBCMGridDescriptorManager);
			list.Add(oBCMInfoDescriptorManager);
			list.Add(oBCMActionItemsGridDescriptorManager);
			list.Add(oDDMDocumentDescriptorManager);
			list.Add(oDDMContainerDescriptorManager);
			return list;
		}

		/// <summary>
		/// Accepts fewer kinds than the getter. Line item kinds, CMGridDescriptorManager and the
		/// action item kinds are not listed, so they throw here even though
		/// getGridDescriptorManager resolves them.
		/// </summary>
		public static void setGridDescriptorManager(enumObjectTypes eObjectTypes, ccGridDescriptorManager value)
		{        
			switch (eObjectTypes) 
			{
				case enumObjectTypes.UserProfile:
				case enumObjectTypes.UserProfileDescriptorManager:
					getUserManager().GetDefaultUserProfile().GridDescriptorManager = value;
					break;
				// MAIN MANAGERS FOR DOCUMENTS, CONTAINERS, REPORTS
				case enumObjectTypes.ElRec:
				case enumObjectTypes.ERMDocumentDescriptorManager:
					oERMDocumentDescriptorManager = value;
					break;
				case enumObjectTypes.ExpenseReport:
				case enumObjectTypes.ERMContainerDescriptorManager:
					oERMContainerDescriptorManager = value;
					break;
				case enumObjectTypes.ReportDescriptorManager:
					oReportDescriptorManager = value;
					break;
				// BUSINESS CARD MANAGERS
				case enumObjectTypes.CMInfoDescriptorManager:
					oBCMInfoDescriptorManager = value;
					break;
				// DIGITALDOC MANAGERS
				case enumObjectTypes.DigitalDoc:
				case enumObjectTypes.DDMDocumentDescriptorManager:
					oDDMDocumentDescriptorManager = value;
					break;
				case enumObjectTypes.DigitalDocContainer:
				case enumObjectTypes.DDMContainerDescriptorManager:
					oDDMContainerDescriptorManager = value;
					break;
				default: 
					throw new Exception("invalid grid descriptor manager:" + eObjectTypes);
			}
		}

		/// <summary>
		/// Made on first use when the grid columns are not loaded yet (the first login makes the
		/// user's profile, whose columns are named, before InitializeGridDescriptors runs).
		/// </summary>
		public static ccDescriptorNameManager getDescriptorNameManager()
		{
			if (oDescriptorNameManager == null)
			{
				oDescriptorNameManager = new ccDescriptorNameManager();
			}
			return oDescriptorNameManager;
		}

		/// <summary>
		/// Returns null until InitializeUserObjects or one of the
		/// SetVendorExpenseCategoryLinkManager overloads has run.
		/// </summary>
		public static ccVendorExpenseCategoryLinkManager getVendorExpenseCategoryLinkManager()
		{
			return oVendorExpenseCategoryLinkManager;
		}

		/// <summary>
		/// All six listed kinds return the same column name; any other kind returns null, and
		/// callers must handle that.
		/// </summary>
		public static string getInternalSortColumnName(enumObjectTypes eObjectTypes)
		{
			if(eObjectTypes == enumObjectTypes.ElRec)
			{
				return "er_sort_column";
			}
			else if (eObjectTypes == enumObjectTypes.ExpenseReport)
			{
				return "er_sort_column";
			}
			else if (eObjectTypes.Equals(enumObjectTypes.CMGridDescriptorManager))
			{
				return "er_sort_column";
			}
			else if (eObjectTypes.Equals(enumObjectTypes.CMActionItemsDescriptorManager))
			{
				return "er_sort_column";
			}
			else if(eObjectTypes == enumObjectTypes.DigitalDoc)
			{
				return "er_sort_column";
			}
			else if (eObjectTypes == enumObjectTypes.DigitalDocContainer)
			{
				return "er_sort_column";
			}
			else
			{
				return null;
			}
		}
        
		/// <summary>
		/// Groups the expense report, contact and digital document kinds onto their three caches,
		/// including recycle bin kinds and the descriptor manager kinds used for contacts. Any
		/// other kind, such as ReportDescriptorManager, returns null.
		/// </summary>
		public static ccContainerCache getContainerCache(enumObjectTypes eObjectTypes)
		{
			if(eObjectTypes == enumObjectTypes.ExpenseReport ||
				eObjectTypes == enumObjectTypes.ElRec ||
				eObjectTypes == enumObjectTypes.ERContainer ||
				eObjectTypes == enumObjectTypes.RecycleBinExpenseReport ||
				eObjectTypes == enumObjectTypes.RecycleBinElRec) {
				return getERContainerCache();
			} else if(eObjectTypes == enumObjectTypes.Contact ||
				eObjectTypes == enumObjectTypes.ContactContainer ||
				eObjectTypes == enumObjectTypes.CMGridDescriptorManager ||
				eObjectTypes == enumObjectTypes.CMActionItemsDescriptorManager ||
				eObjectTypes == enumObjectTypes.ContactLineItem ||
				eObjectTypes == enumObjectTypes.RecycleBinContact) {
				return getContactContainerCache();
			} else if(eObjectTypes == enumObjectTypes.DigitalDocContainer ||
				eObjectTypes == enumObjectTypes.DigitalDoc ||
				eObjectTypes == enumObjectTypes.DDContainer ||
				eObjectTypes == enumObjectTypes.RecycleBinDigitalDocContainer ||
				eObjectTypes == enumObjectTypes.RecycleBinDigitalDoc) {
				return getDDContainerCache();
			} else {
				return null;
			}
		}

		/// <summary>
		/// Workflow document types map one-to-one onto the three caches; any other type returns
		/// null.
		/// </summary>
		public static ccContainerCache getContainerCache(
			PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType documentType)
		{
			switch (documentType)
			{
				case PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType.BusinessCard:
					return getContactContainerCache();
				case PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType.DigitalDoc: 
					return getDDContainerCache();
				case PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType.ExpenseReport: 
					return getERContainerCache();
				default:
					return null;
			}
		}
        
		public static ccContainerCache getERContainerCache()
		{
			return oERContainerCache;
		}
        
		public static ccContainerCache getContactContainerCache()
		{
			return oContactContainerCache;
		}
        
		public static ccContainerCache getDDContainerCache()
		{
			return oDDContainerCache;
		}
        
		/// <summary>
		/// Only Contact reaches the contact data cache, and only DigitalDocContainer or
		/// RecycleBinDigitalDoc reach the document data cache. Every other kind, DigitalDoc and
		/// ContactContainer included, falls back to the expense report data cache.
		/// </summary>
		public static IDataCache getDataCache(enumObjectTypes ObjectType)
		{
			if (ObjectType.Equals(enumObjectTypes.Contact))
			{
				return oCTDataCache;
			}
			else if (ObjectType.Equals(enumObjectTypes.DigitalDocContainer) ||
				ObjectType.Equals(enumObjectTypes.RecycleBinDigitalDoc))
			{
				return oDDDataCache;
			}
			else
			{
				return oERDataCache;
			}
		}

		public static IListManager getListManager()
		{
			return ccListManager.Instance;
		}

		#region USER METHODS

		/// <summary>
		/// Throws NullReferenceException until setUserAccess has stored a user access object.
		/// </summary>
		public static ccID getCurrentUserID()
		{
			return oUserAccess.ID;
		}

		public static IUserAccess getUserAccess()
		{
			return oUserAccess;
		}

		/// <summary>
		/// Switching users replaces the rules and the session with fresh objects built from null
		/// arguments. The access object is assigned first, so it is kept even if building rules or
		/// session throws. That exception is logged and not rethrown, leaving the rules or session
		/// from the earlier user in place.
		/// </summary>
		public static void setUserAccess(IUserAccess myUserAccess)
		{
			try
			{
				oUserAccess	    = myUserAccess;
				oUserRules	    = new ccUserRules(null);
				oUserSession	= new ccUserSession(null); 
			}
			catch (Exception e)
			{
				ccErrorLogger.logError("ccObjectManager", "setUserAccess", e);
			}
		}

		/// <summary>
		/// 	return ccID of the system user that is required to complete system
		/// 	operations such as perodic backups and clean-ups.
		/// </summary>
		/// <returns></returns>
		public static ccID getSystemUserID()
		{
			// Built once from a fixed ID string and then reused for the rest of the session.
			if (oSystemUserID == null)
			{
				oSystemUserID = new ccID("00000000-0000-0000-0000-000000000001");
			}

			return oSystemUserID;
		}

		public static IUserRules getUserRules()
		{
			return oUserRules;
		}

		public static ccUserSession getUserSession()
		{
			return oUserSession;
		}

		public static ccSystemSession getSystemSession()
		{
			if (oSystemSession == null)
			{
				oSystemSession = new ccSystemSession();
			}
			return oSystemSession;
		}

		public static void setSystemSession(ccSystemSession mySystemSession)
		{
			oSystemSession = mySystemSession;
		}


		/// <summary>
		/// Lazy fallback for callers that run before InitializeUserObjects; that method later
		/// replaces the instance created here.
		/// </summary>
		public static ccUserManager getUserManager()
		{
			if(oUserManager == null) {
				oUserManager = new ccUserManager();
			}
            
			return oUserManager;
		}

		public static ISecurityManager getSecurityManager()
		{
			if(oSecurityManager == null) {
				oSecurityManager = new ccSecurityManager();
			}
            
			return oSecurityManager;
		}
		#endregion
        
		public static ccFormTipManager getFormTipManager()
		{
			if(oFormTipManager == null) {
				oFormTipManager = new ccFormTipManager();
			}
            
			return oFormTipManager;
		}


		public static void setActiveImageViewer(ccImageViewer oImageViewer)
		{
			oActiveImageViewer = oImageViewer;
		}
        
		public static ccImageViewer getActiveImageViewer()
		{
			return oActiveImageViewer;
		}

		#region Manager Screen

		/// <summary>
		/// Typed shortcut that creates the expense report manager screen through GetManagerScreen
		/// if it does not exist yet.
		/// </summary>
		internal static ccExpenseReportManagerScreen ExpenseReportManagerScreen
		{
			get
			{
				return
					GetManagerScreen(enumObjectTypes.ExpenseReportManagerScreen)
						as ccExpenseReportManagerScreen;
			}
		}

		/// <summary>
		///		Returns as an <see cref="object"/> an instance of the type
		///		of manager screen specified by <see cref="eManagerScreenObjectType"/>.
		/// </summary>
		/// <param name="eManagerScreenObjectType"></param>
		/// <returns></returns>
		public static object GetManagerScreen(enumObjectTypes eManagerScreenObjectType)
		{
			// Each case creates its screen through the factory only the first time and casts the
			// result to the concrete type. A factory result of another type throws
			// InvalidCastException. Unknown kinds throw, so a new screen kind needs its own case
			// and field here.
			switch (eManagerScreenObjectType)
			{
				case enumObjectTypes.ExpenseReportManagerScreen:
					if (oExpenseReportManagerScreen == null)
					{
						oExpenseReportManagerScreen =
							(ccExpenseReportManagerScreen) acManagerScreenFactory.CreateManagerScreen(
								eManagerScreenObjectType);
					}
					return oExpenseReportManagerScreen;
				case enumObjectTypes.ContactManagerScreen:
					if (oContactManagerScreen == null)
					{
						oContactManagerScreen =
							(ccContactManagerScreen) acManagerScreenFactory.CreateManagerScreen(
								eManagerScreenObjectType);
					}
					return oContactManagerScreen;
				case enumObjectTypes.DigitalDocManagerScreen:
					if (oDigitalDocManagerScreen == null) 
					{
						oDigitalDocManagerScreen =
							(ccDigitalDocManagerScreen) acManagerScreenFactory.CreateManagerScreen(
								eManagerScreenObjectType);
					}
					return oDigitalDocManagerScreen;
				case enumObjectTypes.TaxManagerScreen:
					if (oTaxManagerScreen == null) 
					{
						oTaxManagerScreen =
							(ccTaxManagerScreen) acManagerScreenFactory.CreateManagerScreen(
								eManagerScreenObjectType);
					}
					return oTaxManagerScreen;
				case enumObjectTypes.Inbox:
					if (_inboxForm == null)
					{
						_inboxForm =
							(InboxForm) acManagerScreenFactory.CreateManagerScreen(
								enumObjectTypes.Inbox);
					}
					return _inboxForm;
				default:
					throw new System.Exception("Invalid Manager Screen requested:" + 
						eManagerScreenObjectType);
			}
		}

		/// <summary>
		/// Converts the document type first, which throws for anything other than the three listed
		/// types, then casts the screen to IManagerScreen.
		/// </summary>
		public static IManagerScreen GetManagerScreen(PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType docType)
		{
			enumObjectTypes eObjectType = ConvertDocumentTypeToManagerScreenObjectType(docType);
			return (IManagerScreen) GetManagerScreen(eObjectType);
		}

		/// <summary>
		/// Rules differ by screen. Expense report and digital document screens count as opened only
		/// after they have been shown. Contact, tax and inbox screens count as opened as soon as
		/// they have been created, for example by a call to GetManagerScreen.
		/// </summary>
		public static bool HasManagerScreenBeenOpened(enumObjectTypes eManagerScreenObjectType)
		{
			switch (eManagerScreenObjectType)	
			{
				case enumObjectTypes.ExpenseReportManagerScreen:
					if (oExpenseReportManagerScreen != null)
					{
						return oExpenseReportManagerScreen.HasBeenShown;
					}
					else
					{
						return false;
					}
				case enumObjectTypes.ContactManagerScreen:
					return (oContactManagerScreen != null);
				case enumObjectTypes.DigitalDocManagerScreen:
					return (oDigitalDocManagerScreen != null && oDigitalDocManagerScreen.HasBeenShown);
				case enumObjectTypes.TaxManagerScreen:
					return (oTaxManagerScreen != null);
				case enumObjectTypes.Inbox:
					return (_inboxForm != null);
				default:
					throw new System.Exception ("invalid manager screen:" + eManagerScreenObjectType);
			}
		}

		public static bool HasManagerScreenBeenOpened(
			PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType documentType)
		{
			enumObjectTypes eObjectType = ConvertDocumentTypeToManagerScreenObjectType(documentType);
			return HasManagerScreenBeenOpened(eObjectType);
		}

		#endregion

		/// <summary>
		/// Only digital documents, expense reports and business cards have a matching manager
		/// screen; other values throw.
		/// </summary>
		private static enumObjectTypes ConvertDocumentTypeToManagerScreenObjectType(
			PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType type)
		{
			switch (type)
			{
				case PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType.DigitalDoc:
					return enumObjectTypes.DigitalDocManagerScreen;
				case PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType.ExpenseReport:
					return enumObjectTypes.ExpenseReportManagerScreen;
				case PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType.BusinessCard:
					return enumObjectTypes.ContactManagerScreen;
				default:
					throw new System.Exception("invalid document type:" + type);
			}
		}
        
		#region Misc Public Methods

		public static string getContainerName()
		{
			return "Folder";
		}
        
		public static string getContainerNameShort()
		{
			return "Folder";
		}

		/// <summary>
		/// Starts from the generic folder name and overrides it only for Contact and
		/// CMGridDescriptorManager, which give "Contact".
		/// </summary>
		public static string getContainerName(enumObjectTypes eObjectTypes)
		{
			string containerName = getContainerName();
			switch(eObjectTypes) 
			{
				case enumObjectTypes.Contact:
				case enumObjectTypes.CMGridDescriptorManager:
					containerName = "Contact";
					break;
			}
			return containerName;
		}

		/// <summary>
		/// Everything except DigitalDoc is called "Receipt"; DigitalDoc gives "Document".
		/// </summary>
		public static string getDocumentName(enumObjectTypes eObjectTypes)
		{
			string documentName = "Receipt";
            
			switch(eObjectTypes) 
			{
				case enumObjectTypes.DigitalDoc:
					documentName = "Document";
					break;
			}
			return documentName;
		}
        
		/// <summary>
		/// Chooses between the container name and the document name. For example, ExpenseReport
		/// gives "Folder", Contact gives "Contact", ElRec gives "Receipt", and any unlisted kind
		/// gives an empty string.
		/// </summary>
		public static string getGridObjectName(enumObjectTypes eObjectTypes)
		{
			string gridObjectName = "";
			switch(eObjectTypes) 
			{
                   
				case enumObjectTypes.CMGridDescriptorManager:
				case enumObjectTypes.Contact:
				case enumObjectTypes.ExpenseReport:
				case enumObjectTypes.DigitalDocContainer:
					gridObjectName = getContainerName(eObjectTypes);
					break;
				case enumObjectTypes.ElRec:
				case enumObjectTypes.DigitalDoc:
					gridObjectName = getDocumentName(eObjectTypes);
					break;
			}
			return gridObjectName;
		}

		#endregion

		/// <summary>
		/// Overload that stores a manager supplied by the caller instead of building a new one; the
		/// next InitializeUserObjects call replaces it.
		/// </summary>
		public static void SetVendorExpenseCategoryLinkManager(
			ccVendorExpenseCategoryLinkManager manager)
		{
			oVendorExpenseCategoryLinkManager = manager;
		}

		#endregion
	}
}
