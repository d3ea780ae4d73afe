/*
 * Loads all form tips for the current user once, in the constructor, and indexes them by ID and by
 * form name. The lookup methods also track which tips were already handed out in this session. The
 * first request passes a tip through unchanged; later requests force Display to false and clear
 * the dirty bit, so repeats are hidden for this session only. save writes each tip that changed,
 * and resetFormTips turns all tips back on, persists that and forgets the session history.
 */
using System.Collections;
using com.elmeren.io.datasource;
using com.elmeren.utilities;
using com.elmeren.database.utilities;

namespace com.elmeren.gui.forms.tips
{
	class ccFormTipManager
	{
		/// <summary>
		/// These are form-name keys for getFormTipByFormName, and a constant finds a tip only if a
		/// loaded row has exactly that FormName.
		/// </summary>
		public const string EDITING_CRITERIA = "EDITING_CRITERIA";
		public const string ER_PROFILE_LISTS = "ER_PROFILE_LISTS";
		public const string EXPORT_VCARD = "EXPORT_VCARD";
		public const string IMPORT_VCARD = "IMPORT_VCARD";
		public const string INDEXING_IN_PROGRESS = "INDEXING_IN_PROGRESS";
		public const string MULTIPLE_ITEM_DELETION = "MULTIPLE_ITEM_DELETION";
		public const string PAYMENT_TYPE_CC_DIGITS = "PAYMENT_TYPE_CC_DIGITS";
		public const string SAVE_VENDOR_NAME_INFO = "SAVE_VENDOR_NAME_INFO";
		public const string SCREEN_DPI = "SCREEN_DPI";
		public const string SCREEN_RESOLUTION = "SCREEN_RESOLUTION";
		public const string SENT_TO_RECEIVED_FROM = "SENT_TO_RECEIVED_FROM";
		public const string TAX_CATEGORY_INFO = "TAX_CATEGORY_INFO";
		public const string VIEW_TAX_REPORT_RECEIPTS = "VIEW_TAX_REPORT_RECEIPTS";
        public const string WHATS_NEW = "WHATS_NEW";
        public const string ARCHIVING = "ARCHIVING";
        public const string PDF_EXPORT = "PDF_EXPORT";
        public const string RECLASSIFICATION = "RECLASSIFICATION";
        public const string RECEIPT_INSPECTOR = "RECEIPT_INSPECTOR";
        public const string BUSINESSCARD_INSPECTOR = "BUSINESSCARD_INSPECTOR";
        public const string DOCUMENT_INSPECTOR = "DOCUMENT_INSPECTOR";

		/// <summary>
		/// These are the column positions of each loaded row, and the constructor reads the same
		/// positions by number.
		/// </summary>
		private enum enumFormTip_TableColumns
		{
			FormId = 0,
			FormName = 1,
			FormDescription = 2,
			FormMessage = 3,
            Display = 4,
		}

        private readonly Hashtable htFormTipByFormNameTable = new Hashtable();
        private readonly Hashtable htFormTipTable = new Hashtable();
        /// <summary>
        /// Holds the IDs of tips already returned in this session, kept only in memory.
        /// </summary>
        private readonly ArrayList lstTipsShownInSession = new ArrayList();

        public ccFormTipManager()
        {
            this.clear();
            inDataStore id = acDataStoreFactory.getDataStore(enumObjectTypes.FormTipManager);
            ArrayList oData = new ArrayList();
            // The current user ID is the only load parameter, so the loaded Display flags belong
            // to that user.
            oData.Add(state.ccObjectManager.getCurrentUserID());

            id.setData(oData);
            id.setID(new ccID(enumObjectTypes.FormTipManager));
            
            ArrayList aoData = id.load(id.getID(), enumObjectTypes.SYSTEM);

            for (int i = 0, l = aoData.Count; i < l; i++)
            {
                object[] o = aoData[i] as object[];
                ccFormTip oFT = new ccFormTip(new ccID(o[0].ToString()), o[1].ToString(), o[2].ToString(), o[3].ToString(), ccSanitize.getBool(o[4], true));
                // Hashtable.Add throws on a repeated key, so loaded rows must be unique in both ID
                // and form name.
                htFormTipTable.Add(oFT.FormID, oFT);
                htFormTipByFormNameTable.Add(oFT.FormName, oFT);
            }
        }

        public ccFormTip getFormTip(ccID oFormID)
        {
            ccFormTip tip = htFormTipTable[oFormID] as ccFormTip;
            if (lstTipsShownInSession.Contains(tip.ID))
            {
                // Later requests in the same session hide the tip, and clearing the dirty bit
                // right after keeps this session-only change out of save.
                tip.Display = false;
                tip.DirtyEvents.ClearDirtyBit();
            }
            else
            {
                lstTipsShownInSession.Add(tip.ID);
            }
            return tip;
        }

        /// <summary>
        /// An unknown name returns null and is not recorded as shown.
        /// </summary>
        public ccFormTip getFormTipByFormName(string sFormName)
        {
            ccFormTip tip = htFormTipByFormNameTable[sFormName] as ccFormTip;
            if (tip != null)
            {
                if (lstTipsShownInSession.Contains(tip.ID))
                {
                    tip.Display = false;
                    tip.DirtyEvents.ClearDirtyBit();
                }
                else
                {
                    lstTipsShownInSession.Add(tip.ID);
                }
            }
            return tip;
        }

        public void save()
        {
            IDictionaryEnumerator oEnum = htFormTipTable.GetEnumerator();
            while (oEnum.MoveNext())
            {
                ccFormTip oFT = oEnum.Value as ccFormTip;
                // Each tip writes only while it holds unsaved changes.
                oFT.save();
            }
        }

        public void resetFormTips()
        {
            IDictionaryEnumerator oEnum = htFormTipTable.GetEnumerator();
            while (oEnum.MoveNext())
            {
                ccFormTip oFT = oEnum.Value as ccFormTip;
                // Every tip is turned on and saved, and clearing the session list lets each one
                // show once more in this session.
                oFT.Display = true;
                oFT.save();
            }
            lstTipsShownInSession.Clear();
        }

        public void clear()
        {
            // Empties only the ID table; the constructor calls this before loading.
            htFormTipTable.Clear();
        }

	}
}
