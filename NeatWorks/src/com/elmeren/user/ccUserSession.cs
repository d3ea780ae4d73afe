/*
 * Keeps one user's saved interface and preference state (sort orders, panel and window sizes,
 * last-picked dropdown ids, sync, print, contact-sync and folder settings) and moves it to and
 * from a datastore obtained from acDataStoreFactory. The constructor binds the store to the
 * session id and calls load. load turns the store's (column id, value) pairs into a dictionary and
 * either maps each column through the typed get* readers or, when no rows come back, assigns
 * defaults. Callers read and change values through the properties, and save writes them back as
 * one positional row after naming a save command on the store. Folder field lists travel as
 * comma-joined enum numbers, the Plaxo password as encrypted Base64 text and the Plaxo timestamp
 * as ticks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

using MiraTro.Components.Database;
using MiraTro.Components.Utilities;
using com.elmeren.utilities;
using com.elmeren.utilities.export;
using com.elmeren.gui.controls.printing;
using com.elmeren.gui.forms;
using com.elmeren.io.datasource;
using PeltaBex.SynoNix.SDK.Interop;
using com.elmeren.containers;
using System.Drawing.Printing;

namespace com.elmeren.user
{
	/// <summary>
    /// Holds all data relevant to a MiraTro session for a specific user.
    /// For example, last used tab, column sort order, etc.
	/// </summary>
	internal class ccUserSession
	{
		public const short PnlLeftWidthER_Default		= 301;
		public const short PnlExpenseReportHeight_Default = 144;
		public const short PnlCommentBoxHeightER_Default = 150;

		public const short BCO_PnlMainLeftWidth_Default = 447;
		public const short BCO_PnlCMGridHeight_Default = 221;
		public const short BCO_PnlCMCommentsHeight_Default = 159;

		public const short PnlLeftWidthDD_Default		= 444;
		public const short PnlDigitalDocContainerHeight_Default = 144;
        public const short PnlCommentBoxHeightDD_Default = 150;

        /// <summary>
        /// Initial value for sWhatToTransferFromOL, and the fallback used when the stored
        /// WhatToSyncInOL column is absent or null; SetDefaultValues assigns it too.
        /// </summary>
        public const string sSYNC_OUTLOOK_ALL = "0";
        /// <summary>
        /// Initial value for iWhatToTransferFromNR; load replaces it, since both of its paths
        /// assign that field.
        /// </summary>
        public const int iSYNC_NR_ALL = 0;

		/// <summary>
		/// Key for this session; load and save both pass it to the datastore, and the constructor
		/// also hands it to the store through setID.
		/// </summary>
		private ccID oUserSessionID;
		private ccID oUserID;

        // common
        enumSyncDirection eSyncDirection = enumSyncDirection.BiDirectional;
        /// <summary>
        /// Loaded from the WhatToSyncInOL column as text and saved as text in row position 35.
        /// </summary>
        private string sWhatToTransferFromOL = sSYNC_OUTLOOK_ALL;
        private int iWhatToTransferFromNR = iSYNC_NR_ALL;
        /// <summary>
        /// Starts at construction time, but load overwrites it: defaults set DateTime.Now again,
        /// while the stored path parses the LastDateTimeSynced column and falls back to
        /// DateTime.MinValue when that text is missing or is not a date.
        /// </summary>
        DateTime dtLastDateTimeSynced = DateTime.Now;

		/// <summary>
		/// Sort-order strings are opaque text here; this class only copies them between the store
		/// and the properties, giving an empty string when the column is absent or null.
		/// </summary>
		private string sExpenseReportSortOrder;
		private string sReceiptsSortOrder;
		/// <summary>
		/// Left panel width of the expense report screen; after a stored load it is clamped by
		/// CheckSanity against the already clamped window width.
		/// </summary>
		private short iPnlLeftWidthER;
		private short iPnlExpenseReportHeight;
		private short iPnlCommentBoxHeightER;

		// validation dropdown
		private int iProjectNameId;
		/// <summary>
		/// These last-picked dropdown ids fall back to 0 when a column is absent; getLastValueId
		/// returns each of them by object type except iTaxScheduleId, which has no case there.
		/// </summary>
		private int iClientNameId;
		private int iLocationNameId;
		private int iPurposeNameId;
		private int iPaymentTypeId;
		private int iVendorNameId;
		private int iExpenseCategoryId;
        private int iTaxScheduleId;

        // start menu
		private byte byImageDBNumber;
        /// <summary>
        /// Saved with the rest of the row; save(false) names the SaveUserSessionSplitCounter
        /// command instead, though the full row is still built and passed.
        /// </summary>
        private int iSplitCounter;

		// window data
		private bool bWindowStateMaximized;
		/// <summary>
		/// Window geometry held as shorts; width and height are raised to at least 1023 and 768 on
		/// a stored load, while SetDefaultValues leaves all four at 0 and the maximized flag true.
		/// </summary>
		private short iWindowX;
		private short iWindowY;
		private short iWindowWidth;
		private short iWindowHeight;

        #region Contact Manager

        /// <summary>
        /// Contact manager state, loaded and saved the same way as the expense report fields; its
        /// panel sizes fall back to 0 on both load paths.
        /// </summary>
        private string sContactSortOrder;
        private string sActionItemsSortOrder;
        private short iPnlMainLeftWidthCM;
        private short iPnlCMGridHeight;
        private short iPnlCMCommentsHeight;

        // contacts validation dropdown data
        private int iPrefixId;
        private int iSuffixId;
        private int iTitleId;

        private int iMeetingPointId;

        // action items validation dropdown data
        private int iContactTypeId;
        private int iActionTypeId;

        #endregion

        #region Digital Documents

        private string sDigitalDocContainerSortOrder;
        private string sDigitalDocsSortOrder;
        /// <summary>
        /// Digital document panel sizes are shorts in memory, but save widens them to int, while
        /// the expense report and contact panels are passed as shorts; getInt16 on load accepts
        /// only text or a boxed short.
        /// </summary>
        private short iPnlLeftWidthDD;
        private short iPnlDigitalDocContainerHeight;
        private short iPnlCommentBoxHeightDD;

        // digital document validation dropdown data
        private int iDigDocConUserLookup1Id;
        private int iDigDocConUserLookup2Id;
        private int iDigDocUserLookup1Id;
        private int iDigDocUserLookup2Id;
        private int iAuthorId;
        private int iDigitalDocTopicId;
        private int iDigitalDocTypeId;

        #endregion

        #region Quicken Export

        /// <summary>
        /// Quicken export settings; the account id is returned by getLastValueId for
        /// QuickenAccountId, and the split flag falls back to false.
        /// </summary>
        private int iQuickenAccountId;
        private bool bSplitSalesTaxInQuickenExport;
        #endregion

        /// <summary>
        /// Created once by the constructor for enumObjectTypes.UserSession and shared with callers
        /// through getDataStore; every load and save goes through it.
        /// </summary>
        private readonly inDataStore oDataStore;

        //Print Ctrl
        enumImageOptions eImageOptions;
        /// <summary>
        /// Print settings are stored as enum numbers. On a stored load an absent column falls back
        /// to the literal given to getInt, and the cast accepts any int, so values are not checked
        /// against the enum members.
        /// </summary>
        enumPrintOptions ePrintOptions;
        enumColumnWidth eColumnWidth;
        bool bAlternatingLineColors;
        bool bIncludeCoverPage;
        bool bIncludeImageCaption;
        bool bIncludeComments;
        bool bIncludePageNos;
        /// <summary>
        /// These three print settings are public fields and are also exposed by the BCPrintOptions,
        /// PrintSizeOptions and PrintPortrait properties, so a write through either route changes
        /// the same value.
        /// </summary>
        public enumBCPrintOptions eBCPrintOptions;
        public enumPrintSizeOptions ePrintSizeOptions;//Added for page size printing
        public bool bPortrait;

        /// <summary>
        /// Saved by name through ToString and parsed back case-insensitively; anything that fails
        /// to parse, including an absent column, becomes Letter.
        /// </summary>
        PaperKind ePaperKind = PaperKind.Letter;

        /// <summary>
        /// Stored as an int in row position 67 and cast back without checking it against the enum;
        /// 0 when absent on a stored load, ContactSyncType.None on defaults.
        /// </summary>
        private ContactSyncType eContactSyncType;
        //Plaxo client ID
        private string sPlaxoClientID;
        /// <summary>
        /// The Plaxo password is held decrypted in memory; only the copy written by save is
        /// encrypted.
        /// </summary>
        private string sPlaxoClientUserID;
        private string sPlaxoClientPassword;
        //Plaxo LastSync TimeStamp
        private DateTime dtPlaxoLastSyncTimeStamp;

        /// <summary>
        /// Falls back to true on both load paths.
        /// </summary>
        private bool bShowMajorUpdates;


        /// <summary>
        /// Ordered folder field lists. A stored load clears and refills these same list objects,
        /// whereas SetDefaultValues and the property setters replace them, so a list obtained
        /// earlier from ReceiptFolderFields or DocumentFolderFields sees new values only on the
        /// stored path.
        /// </summary>
        private List<FolderInfoField> _receiptFolderFields = new List<FolderInfoField>();
        private List<FolderInfoField> _documentFolderFields = new List<FolderInfoField>();

        /// <summary>
        /// Saved as Guid.ToString text and read back by getGuid, which needs a string; an absent or
        /// null column leaves Guid.Empty.
        /// </summary>
        Guid _selectedReceiptFolderID = Guid.Empty;
        Guid _selectedDocumentFolderID = Guid.Empty;
        /// <summary>
        /// Saved in row position 45, among the print flags, and read back with a fallback of 0.
        /// </summary>
        int _inboxBinState = 0; //on/off

        /// <summary>
        /// Creates a new user session based on the user session id
        /// </summary>
        /// <param name="oID">auto increment identifier to the user session that is to be created.</param>
        public ccUserSession(ccID oID)
		{
			// The id is stored first because load reads it back from this field.
			oUserSessionID = oID;

            // The store must exist and carry the id before load runs; the field is readonly, so
            // this constructor is the only place it is set.
            oDataStore = acDataStoreFactory.getDataStore(enumObjectTypes.UserSession);
            oDataStore.setID(oID);
			// Loading from the constructor means every instance is populated from stored columns
			// or defaults before any property is read; a failing load makes construction throw.
			this.load();
		}

		/// <summary>
		/// Returns the same store instance that load and save use, so state set on it by callers is
		/// shared with this session; save sets its own command data on each call.
		/// </summary>
		public inDataStore getDataStore(){
            return oDataStore;
		}

		/// <summary>
		/// Loads the user session from the appropriate datastore.
		/// </summary>
		public void load()
		{
            // Each element of the result is expected to be a two-item object array of column id
            // and value.
            ArrayList aUserSessionRS = this.oDataStore.load(oUserSessionID, enumObjectTypes.SYSTEM);

			Dictionary<int, object> userSessionDict = new Dictionary<int, object>();
            foreach (object[] objCols in aUserSessionRS)
            {
				// A row of any other length aborts the whole load, and from the constructor the
				// whole construction.
				if (objCols.Length != 2) {
                    throw new Exception("ArrayList in ccUserSession.load has wrong dimensions.");
				}
				// Dictionary.Add throws on a repeated column id, so each column must come back
				// once; the (int) unboxing fails with InvalidCastException unless the id is a
				// boxed int, not a short or long.
				userSessionDict.Add((int)objCols[0], objCols[1]);
            }

            // A session with no stored rows gets the defaults. A session with some rows gets
            // per-column fallbacks from the getters, which do not always match SetDefaultValues;
            // for example, sync direction falls back to 0 here but to MiraTroToOutlook there.
            if (userSessionDict.Count > 0)
            {
                // we have user sessions. 
                this.SetValuesFromDatabase(userSessionDict);
            }
            else
            {
                // we don't. Set the default values.
                SetDefaultValues();
            }
		}

		/// <summary>
		/// Guid reader with Guid.Empty as the fallback, used for the two selected-folder ids.
		/// </summary>
		private Guid getGuid(IDictionary<int, object> dict, int id)
        {
			return getGuid(dict, id, Guid.Empty);
        }

		/// <summary>
		/// Returns defaultResult when the column is absent or null; a string goes through the Guid
		/// constructor, which throws FormatException on malformed text, and a value of any other
		/// type throws.
		/// </summary>
		private Guid getGuid(IDictionary<int, object> dict, int id, Guid defaultResult)
        {
			Guid retVal = defaultResult;
			if (dict.ContainsKey(id)) {
				object o = dict[id];
				if (dict[id] != null) {
					if (o is string) {
						retVal = new Guid((string)o);
					} else {
						throw new Exception(string.Format("Data passed into {0} is of wrong type", "getGuid"));
					}
				}
			}
            return retVal;
        }

		/// <summary>
		/// The two-argument form falls back to string.Empty, so callers never receive null from it.
		/// </summary>
		private string getString(IDictionary<int, object> dict, int id)
        {
			return getString(dict, id, string.Empty);
        }

		/// <summary>
		/// Pattern shared by the typed readers below: an absent key or null value returns
		/// defaultResult, a value of the expected type is taken as is, and anything else throws a
		/// plain Exception naming the reader.
		/// </summary>
		private string getString(IDictionary<int, object> dict, int id, string defaultResult)
        {
			string retVal = defaultResult;
			if (dict.ContainsKey(id)) {
				object o = dict[id];
				if (dict[id] != null) {
					if (o is string) {
						retVal = (string) o;
					} else {
						throw new Exception(string.Format("Data passed into {0} is of wrong type", "getString"));
					}
				}
			}

            return retVal;
        }

		/// <summary>
		/// Accepts text or a boxed short only; a boxed int or byte throws even if it fits. Text
		/// goes through short.Parse, so "40000" throws OverflowException and "abc" FormatException,
		/// and SetValuesFromDatabase catches neither.
		/// </summary>
		private short getInt16(IDictionary<int, object> dict, int id, short defaultResult)
        {
			short retVal = defaultResult;
			if (dict.ContainsKey(id)) {
				object o = dict[id];
				if (dict[id] != null) {
					if (o is string) {
						retVal = short.Parse((string)o);
					} else if (o is short) {
						retVal = (short)o;
					} else {
                        throw new Exception(string.Format("Data passed into {0} is of wrong type", "getInt16"));
					}
				}
			}
            return retVal;
        }

		/// <summary>
		/// Same rules for int: text through int.Parse or a boxed int, while a boxed short or long
		/// throws. Used for ids and for enum columns that are cast afterwards.
		/// </summary>
		private int getInt(IDictionary<int, object> dict, int id, int defaultResult)
		{
			int retVal = defaultResult;
			if (dict.ContainsKey(id)) {
				object o = dict[id];
				if (dict[id] != null) {
					if (o is string) {
						retVal = int.Parse((string)o);
					} else if (o is int) {
						retVal = (int)o;
					} else {
						throw new Exception(string.Format("Data passed into {0} is of wrong type", "getInt"));
					}
				}
			}
            return retVal;			
        }

		/// <summary>
		/// Text goes through byte.Parse, so values outside 0 to 255 such as "300" throw
		/// OverflowException; a boxed byte is taken directly.
		/// </summary>
		private byte getByte(IDictionary<int, object> dict, int id, byte defaultResult)
        {
			byte retVal = defaultResult;
			if (dict.ContainsKey(id)) {
				object o = dict[id];
				if (dict[id] != null) {
					if (o is string) {
						retVal = byte.Parse((string)o);
					} else if (o is byte) {
						retVal = (byte)o;
					} else {
                        throw new Exception(string.Format("Data passed into {0} is of wrong type", "geByte"));
					}
				}
			}
            return retVal;
        }

		/// <summary>
		/// bool.Parse accepts "True" or "False" in any case with surrounding spaces, so "1" or
		/// "yes" throws FormatException; a boxed bool is taken directly.
		/// </summary>
		private bool getBool(IDictionary<int, object> dict, int id, bool defaultResult)
		{
			bool retVal = defaultResult;
			if (dict.ContainsKey(id)) {
				object o = dict[id];
				if (dict[id] != null) {
					if (o is string) {
						retVal = bool.Parse((string)o);
					} else if (o is bool) {
						retVal = (bool)o;
					} else {
                        throw new Exception(string.Format("Data passed into {0} is of wrong type", "getBool"));
					}
				}
			}
            return retVal;
        }

		/// <summary>
		/// Unlike the other readers it takes no fallback argument and never throws on a wrong type:
		/// anything but a non-null string yields DateTime.MinValue.
		/// </summary>
		private DateTime getDateTimeByTicks(IDictionary<int, object> dict, int id)
        {
			DateTime retVal = DateTime.MinValue;
			if (dict.ContainsKey(id)) {
				object o = dict[id];
				if (dict[id] != null && o is string)
				{
					// The text is read as a tick count, so "0" gives DateTime.MinValue. long.Parse
					// throws on non-numeric text, and the DateTime constructor throws
					// ArgumentOutOfRangeException for counts below 0 or above
					// DateTime.MaxValue.Ticks; the only caller catches both.
					retVal = new DateTime(long.Parse((string)o));
				}
			}
			return retVal;
		}

        /// <summary>
        /// Maps each column id to its field through the typed readers, each with its own fallback
        /// for an absent or null column. Parse failures propagate out of load, except for the Plaxo
        /// password, the Plaxo timestamp, the last sync time and the paper kind, which are caught.
        /// Window sizes are clamped only after everything is read, because the left panel check
        /// reads iWindowWidth.
        /// </summary>
        private void SetValuesFromDatabase(IDictionary<int, object> userSessionDict)
        {
            sExpenseReportSortOrder = getString(userSessionDict, (int)enumUserSession_TableColumns.ExpenseReportSortOrder);
            sReceiptsSortOrder = getString(userSessionDict, (int)enumUserSession_TableColumns.ReceiptsSortOrder);

            iPnlLeftWidthER = getInt16(userSessionDict, (int)enumUserSession_TableColumns.PnlLeftWidth, 0);
            iPnlExpenseReportHeight = getInt16(userSessionDict, (int)enumUserSession_TableColumns.PnlExpenseReportHeight, 0);
            iPnlCommentBoxHeightER = getInt16(userSessionDict, (int)enumUserSession_TableColumns.PnlCommentBoxHeight, 0);

            // Every id column defaults to 0 when absent or null, the same value SetDefaultValues
            // assigns.
            iProjectNameId = getInt(userSessionDict, (int)enumUserSession_TableColumns.ProjectNameId, 0);
            iClientNameId = getInt(userSessionDict, (int)enumUserSession_TableColumns.ClientNameId, 0);
            iLocationNameId = getInt(userSessionDict, (int)enumUserSession_TableColumns.LocationNameId, 0);
            iPurposeNameId = getInt(userSessionDict, (int)enumUserSession_TableColumns.PurposeNameId, 0);
            iPaymentTypeId = getInt(userSessionDict, (int)enumUserSession_TableColumns.PaymentTypeId, 0);
            iVendorNameId = getInt(userSessionDict, (int)enumUserSession_TableColumns.VendorNameId, 0);
            iExpenseCategoryId = getInt(userSessionDict, (int)enumUserSession_TableColumns.ExpenseCategoryId, 0);
            iTaxScheduleId = getInt(userSessionDict, (int)enumUserSession_TableColumns.TaxScheduleId, 0);

            // Falls back to 1, matching SetDefaultValues, unlike the surrounding ids, which fall
            // back to 0.
            byImageDBNumber = getByte(userSessionDict, (int)enumUserSession_TableColumns.ImageDBNumber, (byte)1);
            iSplitCounter = getInt(userSessionDict, (int)enumUserSession_TableColumns.SplitCounter, 0);

            // A stored session without this column opens maximized.
            bWindowStateMaximized = getBool(userSessionDict, (int)enumUserSession_TableColumns.WindowStateMaximized, true);
            iWindowX = getInt16(userSessionDict, (int)enumUserSession_TableColumns.WindowX, 0);
            iWindowY = getInt16(userSessionDict, (int)enumUserSession_TableColumns.WindowY, 0);
            iWindowWidth = getInt16(userSessionDict, (int)enumUserSession_TableColumns.WindowWidth, 0);
            iWindowHeight = getInt16(userSessionDict, (int)enumUserSession_TableColumns.WindowHeight, 0);

            // Contact manager columns; the BCO_ column ids feed the contact panel size fields.
            sContactSortOrder = getString(userSessionDict, (int)enumUserSession_TableColumns.ContactSortOrder);
            sActionItemsSortOrder = getString(userSessionDict, (int)enumUserSession_TableColumns.ActionItemsSortOrder);
            iPnlMainLeftWidthCM = getInt16(userSessionDict, (int)enumUserSession_TableColumns.BCO_PnlMainLeftWidth, 0);
            iPnlCMGridHeight = getInt16(userSessionDict, (int)enumUserSession_TableColumns.BCO_PnlCMGridHeight, 0);
            iPnlCMCommentsHeight = getInt16(userSessionDict, (int)enumUserSession_TableColumns.BCO_PnlCMCommentsHeight, 0);

            iPrefixId = getInt(userSessionDict, (int)enumUserSession_TableColumns.PrefixId, 0);
            iSuffixId = getInt(userSessionDict, (int)enumUserSession_TableColumns.SuffixId, 0);
            iTitleId = getInt(userSessionDict, (int)enumUserSession_TableColumns.TitleId, 0);

            iMeetingPointId = getInt(userSessionDict, (int)enumUserSession_TableColumns.MeetingPointId, 0);

            iContactTypeId = getInt(userSessionDict, (int)enumUserSession_TableColumns.ContactTypeId, 0);
            iActionTypeId = getInt(userSessionDict, (int)enumUserSession_TableColumns.ActionTypeId, 0);

            // The cast accepts any int, so a stored number with no matching enum member is kept as
            // is; an absent column gives 0.
            eSyncDirection = (enumSyncDirection)getInt(userSessionDict, (int)enumUserSession_TableColumns.SyncDirection, 0);

            iWhatToTransferFromNR = getInt(userSessionDict, (int)enumUserSession_TableColumns.WhatToSyncInNR, 0);
            // Unlike the other strings here, this one falls back to sSYNC_OUTLOOK_ALL instead of
            // an empty string.
            sWhatToTransferFromOL = getString(userSessionDict, (int)enumUserSession_TableColumns.WhatToSyncInOL, sSYNC_OUTLOOK_ALL);
            // Read as text for DateTime.Parse further down; an absent column gives an empty
            // string, which fails to parse and ends as DateTime.MinValue.
            string dtLastSyncTime = getString(userSessionDict, (int)enumUserSession_TableColumns.LastDateTimeSynced);

			// Cast to ContactSyncType without a range check; 0 when absent.
			eContactSyncType = (ContactSyncType)getInt(userSessionDict, (int)enumUserSession_TableColumns.ContactSyncType, 0);
			sPlaxoClientID = getString(userSessionDict, (int)enumUserSession_TableColumns.PlaxoClientID, "");
			sPlaxoClientUserID = getString(userSessionDict, (int)enumUserSession_TableColumns.PlaxoClientUserID, "");
			sPlaxoClientPassword = getString(userSessionDict, (int)enumUserSession_TableColumns.PlaxoClientPassword, "");
			// save stores the password encrypted. A session saved before that holds it as typed,
			// which does not decrypt and so is kept as it is.
			try {
				// Only FormatException and CryptographicException are swallowed; any other
				// exception from Decrypt ends the load.
				sPlaxoClientPassword = DatabasePasswords.EncryptDecrypt.Decrypt(sPlaxoClientPassword);
			} catch (FormatException) {
			} catch (CryptographicException) {
			}
			
			// Any failure here, such as text that is not a tick count or a count beyond DateTime's
			// range, leaves the timestamp at DateTime.MinValue.
			try {
				dtPlaxoLastSyncTimeStamp = getDateTimeByTicks(userSessionDict, (int)enumUserSession_TableColumns.PlaxoLastSyncTimeStamp);
            } catch (Exception) {
				dtPlaxoLastSyncTimeStamp = DateTime.MinValue;
			}
			bShowMajorUpdates = getBool(userSessionDict, (int)enumUserSession_TableColumns.ShowMajorUpdates, true);

            try
			{
                // DateTime.Parse uses the current culture, so text written under a different
                // culture may fail and fall back to DateTime.MinValue; only FormatException is
                // caught.
                dtLastDateTimeSynced = DateTime.Parse(dtLastSyncTime);
            }
			catch (System.FormatException)
			{
                dtLastDateTimeSynced = DateTime.MinValue;
            }

            // Digital document columns are read the same way: empty strings and zeros when absent.
            sDigitalDocContainerSortOrder = getString(userSessionDict, (int)enumUserSession_TableColumns.DigitalDocContainerSortOrder);
            sDigitalDocsSortOrder = getString(userSessionDict, (int)enumUserSession_TableColumns.DigitalDocsSortOrder);
            iPnlLeftWidthDD = getInt16(userSessionDict, (int)enumUserSession_TableColumns.PnlLeftWidthDD, 0);
            iPnlDigitalDocContainerHeight = getInt16(userSessionDict, (int)enumUserSession_TableColumns.PnlDigitalDocContainerHeight, 0);
            iPnlCommentBoxHeightDD = getInt16(userSessionDict, (int)enumUserSession_TableColumns.PnlCommentBoxHeightDD, 0);

            iDigDocConUserLookup1Id = getInt(userSessionDict, (int)enumUserSession_TableColumns.DigDocConUserLookup1Id, 0);
            iDigDocConUserLookup2Id = getInt(userSessionDict, (int)enumUserSession_TableColumns.DigDocConUserLookup2Id, 0);
            iDigDocUserLookup1Id = getInt(userSessionDict, (int)enumUserSession_TableColumns.DigDocUserLookup1Id, 0);
            iDigDocUserLookup2Id = getInt(userSessionDict, (int)enumUserSession_TableColumns.DigDocUserLookup2Id, 0);
            iAuthorId = getInt(userSessionDict, (int)enumUserSession_TableColumns.AuthorId, 0);
            iDigitalDocTopicId = getInt(userSessionDict, (int)enumUserSession_TableColumns.DigitalDocTopicId, 0);
            iDigitalDocTypeId = getInt(userSessionDict, (int)enumUserSession_TableColumns.DigitalDocTypeId, 0);
            iQuickenAccountId = getInt(userSessionDict, (int)enumUserSession_TableColumns.QuickenAccountId, 0);
            bSplitSalesTaxInQuickenExport = getBool(userSessionDict, (int)enumUserSession_TableColumns.SplitSalesTaxInQuickenExport, false);

            //Load Custom folder fields
            LoadFolderFieldIdsFromString(_receiptFolderFields, getString(userSessionDict, (int)enumUserSession_TableColumns.ReceiptFolderFieldIds, ""));
            // Both lists are refilled in place from comma-separated enum numbers; an empty or
            // absent column leaves them empty.
            LoadFolderFieldIdsFromString(_documentFolderFields, getString(userSessionDict, (int)enumUserSession_TableColumns.DocumentFolderFieldIds, ""));

            // An absent or null column yields Guid.Empty; text that is not a valid Guid throws and
            // aborts the load.
            _selectedReceiptFolderID = getGuid(userSessionDict, (int)enumUserSession_TableColumns.SelectedReceiptFolderID);
            _selectedDocumentFolderID = getGuid(userSessionDict, (int)enumUserSession_TableColumns.SelectedDocumentFolderID);

            // Read before the clamps below, which do not touch it.
            _inboxBinState = getInt(userSessionDict, (int)enumUserSession_TableColumns.InboxBinState, 0);

            // Order matters here: width is clamped before the left panel because the panel check
            // compares against iWindowWidth. With a stored width of 800 and a panel of 1100, width
            // becomes 1023 and the panel 923; if the panel were checked first, it would be
            // compared with 800 and become 700.
            iWindowWidth = CheckSanity(enumUserSession_TableColumns.WindowWidth, iWindowWidth);
			// Height below 768 is raised to 768; height plays no part in the panel check.
			iWindowHeight = CheckSanity(enumUserSession_TableColumns.WindowHeight, iWindowHeight);
			iPnlLeftWidthER = CheckSanity(enumUserSession_TableColumns.PnlLeftWidth, iPnlLeftWidthER);


            // Absent print columns fall back to these literal numbers, while SetDefaultValues
            // chooses enum members by name; the ints are cast without checking that they match a
            // member.
            ePrintOptions = (enumPrintOptions)getInt(userSessionDict, (int)enumUserSession_TableColumns.PrintOutputOption, 0);
            // Image and column-width options fall back to 1, and the output option above to 0.
            eImageOptions = (enumImageOptions)getInt(userSessionDict, (int)enumUserSession_TableColumns.PrintImageOptions, 1);
            eColumnWidth = (enumColumnWidth)getInt(userSessionDict, (int)enumUserSession_TableColumns.PrintColOptions, 1);
            bAlternatingLineColors = getBool(userSessionDict, (int)enumUserSession_TableColumns.PrintAlternatingLineColors, false);
            bIncludeImageCaption = getBool(userSessionDict, (int)enumUserSession_TableColumns.PrintImageCaption, true);
            bIncludeCoverPage = getBool(userSessionDict, (int)enumUserSession_TableColumns.PrintCoverPage, true);
            bIncludeComments = getBool(userSessionDict, (int)enumUserSession_TableColumns.PrintComments, true);
            bIncludePageNos = getBool(userSessionDict, (int)enumUserSession_TableColumns.PrintPageNos, true);

            // Falls back to 3 when absent; like the other print enums, it is not range-checked.
            eBCPrintOptions = (enumBCPrintOptions)getInt(userSessionDict, (int)enumUserSession_TableColumns.PrintContactOptions, 3);
            ePrintSizeOptions = (enumPrintSizeOptions)getInt(userSessionDict, (int)enumUserSession_TableColumns.PrintSizeOptions, 0);
            // The PrintStyle column holds the portrait flag; true when absent.
            bPortrait = getBool(userSessionDict, (int)enumUserSession_TableColumns.PrintStyle, true);

            try
            {
                // An absent column gives an empty string, which Enum.Parse rejects, so the catch
                // picks Letter; Enum.Parse also accepts numeric text even when it names no member.
                string paperKind = getString(userSessionDict, (int)enumUserSession_TableColumns.PaperKind);
                // The true argument makes the name match case-insensitive, so "letter" and
                // "Letter" both parse.
                ePaperKind = (PaperKind)Enum.Parse(typeof(PaperKind), paperKind, true);
            }
            catch (Exception)
            {
                ePaperKind = PaperKind.Letter;
            }
        }

        /// <summary>
        /// Rebuilds the given list from text: it is cleared first, then an entry is added for each
        /// comma-separated token in order. A token that is not an int, or not a defined
        /// FolderInfoField value, becomes FolderInfoField.None instead of being dropped, so
        /// positions are kept. For "2,x,,5" the list gets four entries, with None second and third.
        /// </summary>
        private static void LoadFolderFieldIdsFromString(List<FolderInfoField> folderFields, string folderFieldIdsAsString)
        {
            // Clearing changes the caller's list object, so references to it held elsewhere see
            // the new contents.
            folderFields.Clear();
            // Null and empty text both leave the list empty after the Clear above.
            if (string.IsNullOrEmpty(folderFieldIdsAsString))
            {
                return;
            }

            // Split keeps empty tokens, so a leading, trailing or doubled comma produces a None
            // entry.
            string[] fieldIdsAsStrings = folderFieldIdsAsString.Split(",".ToCharArray());
            foreach (string fieldIdAsString in fieldIdsAsStrings)
            {
                int fieldIdAsInt;
                // The && means IsDefined runs only after TryParse succeeds, so it always receives
                // a parsed int.
                if (int.TryParse(fieldIdAsString, out fieldIdAsInt) &&
                    Enum.IsDefined(typeof(FolderInfoField), fieldIdAsInt))
                {
                    // Enum.Parse of the int's text yields the same member as a direct cast, since
                    // IsDefined has already confirmed the value.
                    folderFields.Add((FolderInfoField)Enum.Parse(typeof(FolderInfoField), fieldIdAsInt.ToString()));
                }
                else
                {
                    // None keeps the position of an unreadable token, so later fields are not
                    // shifted forward.
                    folderFields.Add(FolderInfoField.None);
                }
            }
        }

        /// <summary>
        /// Used when the store returns no rows for the session; it assigns every persisted field
        /// explicitly, including those with field initializers. Window sizes stay 0 because
        /// CheckSanity is applied only on the stored path.
        /// </summary>
        private void SetDefaultValues()
        {
            sExpenseReportSortOrder = "";
			sReceiptsSortOrder = "";
			iPnlLeftWidthER = 0;
			iPnlExpenseReportHeight = 0;
			iPnlCommentBoxHeightER = 0;

            iProjectNameId = 0;
            iClientNameId = 0;
            iLocationNameId = 0;
            iPurposeNameId = 0;
            iPaymentTypeId = 0;
            iVendorNameId = 0;
            iExpenseCategoryId = 0;
            iTaxScheduleId = 0;
            // The image database number starts at 1, matching the stored-path fallback.
            byImageDBNumber = 1;
            iSplitCounter = 0;

            bWindowStateMaximized = true;
            iWindowX = 0;
            iWindowY = 0;
            iWindowWidth = 0;
            iWindowHeight = 0;

            sContactSortOrder = "";
            sActionItemsSortOrder = "";
            iPnlMainLeftWidthCM = 0;
            iPnlCMGridHeight = 0;
            iPnlCMCommentsHeight = 0;

            iPrefixId = 0;
            iSuffixId = 0;
            iTitleId = 0;

            iMeetingPointId = 0;
            
            iContactTypeId = 0;
            iActionTypeId = 0;

            sDigitalDocContainerSortOrder = "";
            sDigitalDocsSortOrder = "";
            iPnlLeftWidthDD = 0;
            iPnlDigitalDocContainerHeight = 0;
            iPnlCommentBoxHeightDD = 0;

            iDigDocConUserLookup1Id = 0;
            iDigDocConUserLookup2Id = 0;
            iDigDocUserLookup1Id = 0;
            iDigDocUserLookup2Id = 0;
            iAuthorId = 0;
            iDigitalDocTopicId = 0;
            iDigitalDocTypeId = 0;

			iQuickenAccountId = 0;
			bSplitSalesTaxInQuickenExport = false;

            eSyncDirection = enumSyncDirection.MiraTroToOutlook;
            iWhatToTransferFromNR = 0;
            sWhatToTransferFromOL = sSYNC_OUTLOOK_ALL;
            // A fresh session records the current time as its last sync time, while a stored
            // session without that column gets DateTime.MinValue.
            dtLastDateTimeSynced = DateTime.Now;

            // Print defaults are chosen by enum member here, while the stored path uses number
            // fallbacks for the same columns.
            ePrintOptions = enumPrintOptions.ImageWithGrid;
            eImageOptions = enumImageOptions.PrintToSizeInOrder;
            eColumnWidth = enumColumnWidth.UseCurrentColumnWidth;
            bAlternatingLineColors = false;
            bIncludeCoverPage = true;
            bIncludeComments = true;
            bIncludePageNos = true;
            bIncludeImageCaption = true;

            eBCPrintOptions = enumBCPrintOptions.FullContactsAndImages;
            ePrintSizeOptions = enumPrintSizeOptions.ScaleToFit;
            bPortrait = true;

            ePaperKind = PaperKind.Letter;

            eContactSyncType = ContactSyncType.None;
            sPlaxoClientID = "";
            sPlaxoClientUserID = "";
            sPlaxoClientPassword = "";
            // DateTime.MinValue saves as 0 ticks and reads back as the same value.
            dtPlaxoLastSyncTimeStamp = DateTime.MinValue;

            bShowMajorUpdates = true;


            // New list objects replace the current ones, unlike the stored path, which clears and
            // refills the existing lists.
            _receiptFolderFields = new List<FolderInfoField>();
            _documentFolderFields = new List<FolderInfoField>();

            _selectedReceiptFolderID = Guid.Empty;
            _selectedDocumentFolderID = Guid.Empty;

            _inboxBinState = 0;
        }

        /// <summary>
        /// Full save, the same as save(true).
        /// </summary>
        public void save()
        {
            save(true);
        }

		/// <summary>
        /// Saves the user session to the datastore in question.
		/// </summary>
        public void save(bool bSaveSessionNotJustLickitySplitCounter)
        {
            try
            {
                // A list holding a single object array; the store receives the values by position.
                ArrayList aTableColumns = new ArrayList();
                // The trailing numbers give each value's position. Positions must stay in step
                // with what the store expects, so inserting or removing an entry shifts every
                // later column, and the null entries hold their places. Guids and the paper kind
                // are written as text, the Plaxo timestamp as a long tick count, enums as ints,
                // and the digital document panel sizes widened to int.
                aTableColumns.Add(new object[] { 
                                                       sExpenseReportSortOrder, //0
                                                       sReceiptsSortOrder, //1
                                                       iPnlLeftWidthER,
                                                       iPnlExpenseReportHeight, //3
                                                       iPnlCommentBoxHeightER, //4 
                                                       null, //5
                                                       iProjectNameId,
                                                       iClientNameId,
                                                       iLocationNameId,
                                                       iPurposeNameId,
                                                       iPaymentTypeId,
                                                       iVendorNameId,
                                                       iExpenseCategoryId,
                                                       iTaxScheduleId,
                                                       byImageDBNumber,
                                                       iSplitCounter, //15
                                                       bWindowStateMaximized,
                                                       iWindowX,
                                                       iWindowY,
                                                       iWindowWidth,
                                                       iWindowHeight, //20
                                                       sContactSortOrder,
                                                       sActionItemsSortOrder,
                                                       iPnlMainLeftWidthCM,
                                                       iPnlCMGridHeight,
                                                       iPnlCMCommentsHeight, //25
                                                       iPrefixId,
                                                       iSuffixId,
                                                       iTitleId,
                                                       null,
                                                       iMeetingPointId, //30
                                                       iContactTypeId,
                                                       iActionTypeId,
                                                       (int)eSyncDirection,
                                                       iWhatToTransferFromNR,
                                                       sWhatToTransferFromOL,//35
                                                       dtLastDateTimeSynced,
                                                       null, //37 // Printing Print Options
                                                       ((int)ePrintOptions), //38
                                                       ((int)eColumnWidth), //39
                                                       ((int)eImageOptions), //40
                                                       bAlternatingLineColors, //41
                                                       bIncludeCoverPage,
                                                       bIncludeComments,
                                                       bIncludePageNos,
                                                       _inboxBinState, //45
                                                       null, //46
                                                       null, //47
                                                       ((int)eBCPrintOptions), //48 // END Printing
                                                       bPortrait,
                                                       sDigitalDocContainerSortOrder, //50
                                                       sDigitalDocsSortOrder,
                                                       (int)iPnlLeftWidthDD,
                                                       (int)iPnlDigitalDocContainerHeight,
                                                       (int)iPnlCommentBoxHeightDD, //54
                                                       iDigDocConUserLookup1Id,
                                                       iDigDocConUserLookup2Id,
                                                       iDigDocUserLookup1Id,
                                                       iDigDocUserLookup2Id,
                                                       iAuthorId, //59
                                                       iDigitalDocTopicId,
                                                       null, //61
                                                       iDigitalDocTypeId, //62
                                                       null, //63
                                                       null, //64
                                                       null, //65
                                                       ePaperKind.ToString(), //66
                                                       ((int)eContactSyncType), //67
                                                       sPlaxoClientID, //68
                                                       sPlaxoClientUserID, //69
                                                       Convert.ToBase64String(DatabasePasswords.EncryptDecrypt.Encrypt(Encoding.Unicode.GetBytes(sPlaxoClientPassword))), //70
                                                       dtPlaxoLastSyncTimeStamp.Ticks, //71
                                                       bShowMajorUpdates, //72
                                                       bIncludeImageCaption,
                                                       ((int)ePrintSizeOptions),//74
                                                       iQuickenAccountId, //75
                                                       bSplitSalesTaxInQuickenExport, //76

                                                       //Custom folder fields
                                                       ConvertFieldIdCollectionToString(_receiptFolderFields), //77
                                                       ConvertFieldIdCollectionToString(_documentFolderFields), //78
                                                       _selectedReceiptFolderID.ToString(),//79
                                                       _selectedDocumentFolderID.ToString() //80
                                                       });

                
                // SaveUserSessionSplitCounter replaces this for save(false); this class passes the
                // chosen name through setData and does nothing else with it.
                string sSaveCommand = "SaveUserSession";
                ArrayList aSaveData = new ArrayList();

                // The flag is named for the split counter, yet the row built above still carries
                // every field.
                if (!bSaveSessionNotJustLickitySplitCounter) //save only split counter
                {
                    sSaveCommand = "SaveUserSessionSplitCounter";
                }

                aSaveData.Add(sSaveCommand);

                // The command is set before the row is written, so the store already has it when
                // save runs.
                this.oDataStore.setData(aSaveData);                
                // The row is written under oUserSessionID, which the UserSessionID setter may have
                // changed since the constructor passed the original id to setID.
                this.oDataStore.save(aTableColumns, oUserSessionID);          
            }
            catch (Exception)
            {
                //Rollback the transaction, since the outer component is currently unaware
                DBConnection.RollBackCurrentTransaction();
                // A bare throw keeps the original stack trace and skips the formatter reload
                // below.
                throw;
            }

            // Runs only after the store's save returns without error.
            FolderInfoFormatter.ReloadCurrentFormatters();
        }

        /// <summary>
        /// Inverse of LoadFolderFieldIdsFromString: joins the enum numbers with commas and trims
        /// the trailing comma, so fields with values 2 and 5 give "2,5" and an empty list gives an
        /// empty string. None entries are written as their number and come back as None on load.
        /// </summary>
        private string ConvertFieldIdCollectionToString(List<FolderInfoField> fields)
        {
            string fieldIdString = "";

            foreach (FolderInfoField field in fields)
            {
                // Each value is followed by a comma, and the TrimEnd below removes the one after
                // the last value.
                fieldIdString += ((int)field) + ",";
            }

            // TrimEnd removes every trailing comma; with number-only entries there is only the one
            // added after the last value.
            return fieldIdString.TrimEnd(",".ToCharArray());
        }
        
        #region Class Member Accessor

        // Last Values
		public int getLastValueId(enumObjectTypes eObjectListTypes)
		{
            // Returns the remembered dropdown id for an object type, falling back to 0 for any
            // type without a case, TaxScheduleId among them.
            int iLastID = 0;

			switch (eObjectListTypes)
            {
				case enumObjectTypes.ProjectNameId:
					iLastID = this.ProjectNameId;
					break;
				case enumObjectTypes.ClientNameId:
					iLastID = this.ClientNameId;
					break;
				case enumObjectTypes.LocationNameId:
					iLastID = this.LocationNameId;
					break;
				case enumObjectTypes.PurposeNameId:
					iLastID = this.PurposeNameId;
					break;
				case enumObjectTypes.PaymentTypeId:
					iLastID = this.PaymentTypeId;
					break;
				case enumObjectTypes.VendorNameId:
					iLastID = this.VendorNameId;
					break;
				case enumObjectTypes.ExpenseCategoryId:
					iLastID = this.ExpenseCategoryId;
					break;

                // Country is not remembered per session: this case always returns
                // ccList.UNITED_STATES_INDEX.
                case enumObjectTypes.CountryId:
                    iLastID = ccList.UNITED_STATES_INDEX;
                    break;
                case enumObjectTypes.PrefixId:
                    iLastID = this.PrefixId;
                    break;
                case enumObjectTypes.SuffixId:
                    iLastID = this.SuffixId;
                    break;
                case enumObjectTypes.TitleId:
                    iLastID = this.TitleId;
                    break;

                case enumObjectTypes.MeetingPointId:
                    iLastID = this.MeetingPointId;
                    break;

				case enumObjectTypes.ContactTypeId:
					iLastID = this.ContactTypeId;
					break;
				case enumObjectTypes.ActionTypeId:
					iLastID = this.ActionTypeId;
					break;

                case enumObjectTypes.DigDocConUserLookup1Id:
                    iLastID = this.DigDocConUserLookup1Id;
                    break;
                case enumObjectTypes.DigDocConUserLookup2Id:
                    iLastID = this.DigDocConUserLookup2Id;
                    break;

                case enumObjectTypes.DigDocUserLookup1Id:
					iLastID = this.DigDocUserLookup1Id;
					break;
				case enumObjectTypes.DigDocUserLookup2Id:
					iLastID = this.DigDocUserLookup2Id;
					break;

				case enumObjectTypes.AuthorId:
					iLastID = this.AuthorId;
					break;

				case enumObjectTypes.DigitalDocTopicId:
					iLastID = this.DigitalDocTopicId;
					break;
				case enumObjectTypes.DigitalDocTypeId:
					iLastID = this.DigitalDocTypeId;
					break;

				case enumObjectTypes.QuickenAccountId:
					iLastID = this.QuickenAccountId;
					break;

            }
            return iLastID;
        }

		/// <summary>
		/// Clamps loaded layout sizes: width to at least 1023, height to at least 768, and a left
		/// panel wider than the window to the window width minus 100; other columns pass through.
		/// The panel rule reads the field iWindowWidth, not a parameter, so the width must be
		/// clamped first. With a width of 1023, a panel of 1500 becomes 923, while 900 is kept.
		/// </summary>
		private short CheckSanity(enumUserSession_TableColumns eUserSession_TableColumns, short iValueToCheck)
		{
			switch (eUserSession_TableColumns)
			{
				case enumUserSession_TableColumns.PnlLeftWidth:
					// Only panels strictly wider than the window change; a panel equal to the
					// window width is kept.
					if (iValueToCheck > this.iWindowWidth)
					{
						return (short)(this.iWindowWidth - 100);
					}
					else
					{
						return iValueToCheck;
					}

				case enumUserSession_TableColumns.WindowWidth:
					// Values of 1023 and up are returned unchanged; anything lower, including 0
					// from an absent column, becomes 1023.
					if (iValueToCheck < 1023)
					{
						return 1023;
					}
					else
					{
						return iValueToCheck;
					}

				case enumUserSession_TableColumns.WindowHeight:
					// Values of 768 and up are returned unchanged; anything lower becomes 768.
					if (iValueToCheck < 768)
					{
						return 768;
					}
					else
					{
						return iValueToCheck;
					}
				default:
					return iValueToCheck;
			}
		}


        /// <summary>
        /// Get or set unique identifier for user
        /// </summary>
        public ccID UserSessionID
        {
            get { return oUserSessionID; }
            // Changing the id affects later load and save calls, which pass this field, but the
            // store keeps the id given to setID in the constructor.
            set { oUserSessionID = value; }
        }

        public ccID UserID
        {
            get { return oUserID; }
            set { oUserID = value; }
        }

        /// <summary>
        /// Get or set column order for expense report bscontrol
        /// </summary>
        public string ExpenseReportSortOrder
        {
            get { return sExpenseReportSortOrder; }
            set { sExpenseReportSortOrder = value; }
        }

        /// <summary>
        /// Get or set column order for receipts bscontrol
        /// </summary>
        public string ReceiptsSortOrder
        {
            get { return sReceiptsSortOrder; }
            set { sReceiptsSortOrder = value; }
        }

        /// <summary>
        /// Get or set the Expense Report Screen left panel width size
        /// </summary>
        public short PnlLeftWidthER
        {
            get { return iPnlLeftWidthER; }
            set { iPnlLeftWidthER = value; }
        }

        /// <summary>
        /// Get or set the Expense Report Screen subject panel height size
        /// </summary>
        public short PnlExpenseReportHeight
        {
            get { return iPnlExpenseReportHeight; }
            set { iPnlExpenseReportHeight = value; }
        }

        /// <summary>
        /// Get or set the Expense Report Screen comment box panel height size
        /// </summary>
        public short PnlCommentBoxHeightER
        {
            get { return iPnlCommentBoxHeightER; }
            set { iPnlCommentBoxHeightER = value; }
        }

        public int ProjectNameId
        {
            get { return iProjectNameId; }
            set { iProjectNameId = value; }
        }

        public int ClientNameId
		{
			get { return iClientNameId; }
			set { iClientNameId = value; }
		}

        public int LocationNameId
		{
			get { return iLocationNameId; }
			set { iLocationNameId = value; }
		}

        public int PurposeNameId
		{
			get { return iPurposeNameId; }
            set { iPurposeNameId = value; }
        }

		public int PaymentTypeId
		{
			get { return iPaymentTypeId; }
			set { iPaymentTypeId = value; }
		}

        public int VendorNameId
        {
            get { return iVendorNameId; }
            set { iVendorNameId = value; }
        }

        public int ExpenseCategoryId
        {
            get { return iExpenseCategoryId; }
            set { iExpenseCategoryId = value; }
        }

        public int TaxScheduleId
        {
            get { return iTaxScheduleId; }
            set { iTaxScheduleId = value; }
        }

        /// <summary>
        /// Get or set the toolstrip menu option for DB#
        /// </summary>
        public byte ImageDBNumber
        {
            get { return byImageDBNumber; }
            set { byImageDBNumber = value; }
        }

        /// <summary>
        /// Get or set the toolstrip menu option for split counter number
        /// this value is loaded and saved directly to the data source.
        /// </summary>
        public int SplitCounter
        {
            get { return iSplitCounter; }
            set { iSplitCounter = value; }
        }

        /// <summary>
        /// Gets or sets the flag indicating to be in maximized mode
        /// </summary>
        public bool WindowStateMaximized
        {
            get { return bWindowStateMaximized; }
            set { bWindowStateMaximized = value; }
        }

        /// <summary>
        /// The left location of the parent window
        /// </summary>
        public short WindowX
        {
            get { return iWindowX; }
            set { iWindowX = value; }
        }

        /// <summary>
        /// The top location of the parent window
        /// </summary>
        public short WindowY
        {
            get { return iWindowY; }
            set { iWindowY = value; }
        }

        /// <summary>
        /// The width of the parent window
        /// </summary>
        public short WindowWidth
        {
            get { return iWindowWidth; }
            // The setter does not clamp; the limits apply only when a session is loaded from
            // stored rows.
            set { iWindowWidth = value; }
        }

        /// <summary>
        /// The height of the parent window
        /// </summary>
        public short WindowHeight
        {
            get { return iWindowHeight; }
            set { iWindowHeight = value; }
        }

        #region Contact Manager

        public string ContactSortOrder
        {
            get { return this.sContactSortOrder; }
            set { this.sContactSortOrder = value; }
        }

        public string ActionItemsSortOrder
        {
            get { return this.sActionItemsSortOrder; }
            set { this.sActionItemsSortOrder = value; }
        }

        public short BCO_PnlMainLeftWidth
        {
            get { return this.iPnlMainLeftWidthCM; }
            set { this.iPnlMainLeftWidthCM = value; }
        }

        public short BCO_PnlCMGridHeight
        {
            get { return this.iPnlCMGridHeight; }
            set { this.iPnlCMGridHeight = value; }
        }

        public short BCO_PnlCMCommentsHeight
        {
            get { return this.iPnlCMCommentsHeight; }
            set { this.iPnlCMCommentsHeight = value; }
        }

        public int PrefixId
        {
            get { return this.iPrefixId; }
            set { this.iPrefixId = value; }
        }

        public int SuffixId
        {
            get { return this.iSuffixId; }
            set { this.iSuffixId = value; }
        }

        public int TitleId
        {
            get { return this.iTitleId; }
            set { this.iTitleId = value; }
        }

        public int MeetingPointId
        {
            get { return this.iMeetingPointId; }
            set { this.iMeetingPointId = value; }
        }

        public int ContactTypeId
        {
            get { return this.iContactTypeId; }
            set { this.iContactTypeId = value; }
        }

        public int ActionTypeId
        {
            get { return this.iActionTypeId; }
            set { this.iActionTypeId = value; }
        }
        #endregion

        public enumSyncDirection SyncDirection
        {
            get { return this.eSyncDirection; }
            set { this.eSyncDirection = value; }
        }

        public int WhatToTransferFromNR
        {
            get { return this.iWhatToTransferFromNR; }
            set { this.iWhatToTransferFromNR = value; }
        }

        public string WhatToTransferFromOL
        {
            get { return this.sWhatToTransferFromOL; }
            set { this.sWhatToTransferFromOL = value; }
        }


        public DateTime LastDateTimeSynced
        {
            get { return this.dtLastDateTimeSynced; }
            set { this.dtLastDateTimeSynced = value; }
        }

        public enumPrintOptions PrintOptions
        {
            get { return ePrintOptions; }
            set { ePrintOptions = value; }
        }

        public enumImageOptions ImageOptions
        {
            get { return eImageOptions; }
            set { eImageOptions = value; }
        }

        public enumColumnWidth ColumnWidth
        {
            get { return eColumnWidth; }
            set { eColumnWidth = value; }
        }

        public bool AlternatingLineColors
        {
            get { return bAlternatingLineColors; }
            set { bAlternatingLineColors = value; }
        }

        public bool IncludeImageCaption
        {
            get { return bIncludeImageCaption; }
            set { bIncludeImageCaption = value; }
        }

        public bool IncludeCoverPage
        {
            get { return bIncludeCoverPage; }
            set { bIncludeCoverPage = value; }
        }

        public bool IncludeComments
        {
            get { return bIncludeComments; }
            set { bIncludeComments = value; }
        }

        public bool IncludePageNos
        {
            get { return bIncludePageNos; }
            set { bIncludePageNos = value; }
        }

        public enumBCPrintOptions BCPrintOptions
        {
            // Same value as the public field eBCPrintOptions.
            get { return eBCPrintOptions; }
            set { eBCPrintOptions = value; }
        }

        public enumPrintSizeOptions PrintSizeOptions
        {
            get { return ePrintSizeOptions; }
            set { ePrintSizeOptions = value; }
        }

        public bool PrintPortrait
        {
            // Wraps the public bPortrait field, which save places right after the contact print
            // option.
            get { return bPortrait; }
            set { bPortrait = value; }
        }

        #region Digital Docs

        public string DigitalDocContainerSortOrder
        {
            get { return this.sDigitalDocContainerSortOrder; }
            set { this.sDigitalDocContainerSortOrder = value; }
        }

        public string DigitalDocsSortOrder
        {
            get { return this.sDigitalDocsSortOrder; }
            set { this.sDigitalDocsSortOrder = value; }
        }

        public short PnlLeftWidthDD
        {
            get { return this.iPnlLeftWidthDD; }
            set { this.iPnlLeftWidthDD = value; }
        }

        public short PnlDigitalDocContainerHeight
        {
            get { return this.iPnlDigitalDocContainerHeight; }
            set { this.iPnlDigitalDocContainerHeight = value; }
        }

        public short PnlCommentBoxHeightDD
        {
            get { return this.iPnlCommentBoxHeightDD; }
            set { this.iPnlCommentBoxHeightDD = value; }
        }

        public int DigDocConUserLookup1Id
        {
            get { return this.iDigDocConUserLookup1Id; }
            set { this.iDigDocConUserLookup1Id = value; }
        }

        public int DigDocConUserLookup2Id
        {
            get { return this.iDigDocConUserLookup2Id; }
            set { this.iDigDocConUserLookup2Id = value; }
        }

        public int DigDocUserLookup1Id
        {
            get { return this.iDigDocUserLookup1Id; }
            set { this.iDigDocUserLookup1Id = value; }
        }

        public int DigDocUserLookup2Id
        {
            get { return this.iDigDocUserLookup2Id; }
            set { this.iDigDocUserLookup2Id = value; }
        }

        public int AuthorId
        {
            get { return this.iAuthorId; }
            set { this.iAuthorId = value; }
        }

        public int DigitalDocTopicId
        {
            get { return this.iDigitalDocTopicId; }
            set { this.iDigitalDocTopicId = value; }
        }

        public int DigitalDocTypeId
        {
            get { return this.iDigitalDocTypeId; }
            set { this.iDigitalDocTypeId = value; }
        }

		public int QuickenAccountId
		{
			get { return this.iQuickenAccountId; }
			set { this.iQuickenAccountId = value; }
		}

		public bool SplitSalesTaxInQuickenExport
		{
			get { return this.bSplitSalesTaxInQuickenExport; }
			set { this.bSplitSalesTaxInQuickenExport = value; }
		}

        #endregion

        /// <summary>
        /// Gets and sets paper size to be used when printing
        /// </summary>
        public PaperKind PaperKind
        {
            get { return this.ePaperKind; }
            set { this.ePaperKind = value; }
        }

        internal ContactSyncType ContactSyncType
        {
			get { return this.eContactSyncType; }
			set { this.eContactSyncType = value; }
        }

        /// <summary>
        /// Access to user's Plaxo clientID
        /// </summary>
        internal string PlaxoClientID
        {
            get { return this.sPlaxoClientID; }
            set { this.sPlaxoClientID = value; }
        }

        /// <summary>
        /// Access to user's Plaxo username
        /// </summary>
        internal string PlaxoClientUserID
        {
            get { return this.sPlaxoClientUserID; }
            set { this.sPlaxoClientUserID = value; }
        }

        /// <summary>
        /// Access to user's Plaxo password
        /// </summary>
        internal string PlaxoClientPassword
        {
            // Holds the decrypted text. save encrypts its UTF-16 bytes and writes Base64, and load
            // decrypts it back, keeping the text as it is when decryption fails with a format or
            // cryptographic error.
            get { return this.sPlaxoClientPassword; }
            set { this.sPlaxoClientPassword = value; }
        }

        /// <summary>
        /// sets and gets Plaxo LastSyncTimeStamp
        /// </summary>
        internal DateTime PlaxoLastSyncTimeStamp
        {
            // Saved as ticks; DateTime.MinValue round-trips as 0.
            get { return this.dtPlaxoLastSyncTimeStamp; }
            set { this.dtPlaxoLastSyncTimeStamp = value; }
        }

        internal bool ShowMajorUpdates
        {
            get { return this.bShowMajorUpdates; }
            set { this.bShowMajorUpdates = value; }
        }

        internal List<FolderInfoField> ReceiptFolderFields
        {
            // The getter returns the live list, so edits through it are saved by the next save
            // without calling the setter; a stored load then clears and refills that same object.
            get { return _receiptFolderFields; }
            set { _receiptFolderFields = value; }
        }

        internal List<FolderInfoField> DocumentFolderFields
        {
            get { return _documentFolderFields; }
            set { _documentFolderFields = value; }
        }

        internal Guid SelectedReceiptFolderID
        {
            get { return _selectedReceiptFolderID; }
            set { _selectedReceiptFolderID = value; }
        }

        internal Guid SelectedDocumentFolderID
        {
            get { return _selectedDocumentFolderID; }
            set { _selectedDocumentFolderID = value; }
        }

        public int InboxBinState
        {
            get { return _inboxBinState; }
            set { _inboxBinState = value; }
        }

        public Guid GetSelectedFolderID(WorkflowDocumentType type)
        {
            // Routes to the receipt or document folder id; any other WorkflowDocumentType value
            // throws ArgumentException naming the type parameter.
            switch (type)
            {
                case WorkflowDocumentType.Receipt: 
                    return SelectedReceiptFolderID;
                case WorkflowDocumentType.Document: 
                    return SelectedDocumentFolderID;
                default: 
                    throw new ArgumentException("Invalid document type.", "type");
            }
        }

        public void SetSelectedFolderID(WorkflowDocumentType type, Guid id)
        {
            // Setter counterpart of GetSelectedFolderID; the change reaches the store only on the
            // next save.
            switch (type)
            {
                case WorkflowDocumentType.Receipt: 
                    SelectedReceiptFolderID = id; break;
                case WorkflowDocumentType.Document: 
                    SelectedDocumentFolderID = id; break;
                default: 
                    throw new ArgumentException("Invalid document type.", "type");
            }
        }
        #endregion
	}
}
