/*
 * Holds one user's rule settings: defaults for expense line check boxes, tip, mileage, work-time
 * and several display and OCR options. The public constructor loads a single positional row from
 * the data store for UserRule objects, and save writes the fields back to the same column
 * positions inside a database transaction, so the indices in load and save must stay in step.
 * Properties expose a subset of the fields, and GetDefaultCheckBoxValue maps a table and field
 * name pair onto them. Static helpers build version strings from a registry value cached in a
 * static field, and compose split group names from profile initials, the clock and a session
 * counter.
 */
namespace com.elmeren.user
{
   using System;
   using System.Collections;
   using System.Reflection;
   using database.utilities;
   using io.datasource;
   using state;
   using utilities;

   using MiraTro.Components.Database;

   using System.Runtime.Serialization;

   /// <summary>
   /// Implements ICloneable through a field-by-field copy in Clone, and IUserRules through the
   /// properties and methods below; instances are built either from a stored ID or, privately, as
   /// empty shells for Clone.
   /// </summary>
   [Serializable]
   internal class ccUserRules : ICloneable, ISerializable, IUserRules
   {
      private bool bAutoPopChecks;
      private bool bAutoPopExpenseCategoryFromVendor;
      private bool bAutoPopLastValue;
      private bool bAutoTopsyTurvy;
      private bool bBillable;
      private bool bBillable_DM;
      private bool bCutPaste;
      private bool bDefaultTipRounding;
      private bool bEnableTipRules;
      private bool bLockColumns;
      private bool bLockLookFeel;
      private bool bOCROverridesType;
      private bool bPaidByCo;
      private bool bPersonal;
      private bool bPersonal_DM;
      private bool bReimbursable;
      private bool bTaxable;
      private bool bUnusedDocumentCheck1;
      private bool bUnusedDocumentCheck2;
      private bool bUnusedFolderCheck1;
      private bool bUnusedFolderCheck2;
      private byte byAdministratorStatus;
      private byte byDefaultExpensePeriod;
      private byte byDefaultTipPercentage;
      private byte byWorkHoursPerDay;
      private decimal dHourlyCharge;
      private decimal dPerDiemRate;
      private decimal dRatePerMile;
      private DateTime dtDateCreated;
      private DateTime dtDateModified;
      private int iCurrencyNameId;
      private int iDateFormatId;
      private int iOCRFieldOnOffFlags;
      private short iWorkDaysPerYear;
      /// <summary>
      /// Obtained from the factory in each constructor for the UserRule object type; readonly, so
      /// an instance keeps one store for its lifetime.
      /// </summary>
      private readonly inDataStore oDataStore;
      private ccID oDefaultPaymentTypeID;
      private ccID oUserID;
      private ccID oUserRulesID;
      /// <summary>
      /// Static cache shared by all instances; the empty string means the version has not been read
      /// yet, and the Version getter fills it on first use.
      /// </summary>
      private static string sVersion = "";
      private string sDBVersion;
      private string sDefaultDirectory;
      /// <summary>
      /// Starts true on every new instance; load and save neither read nor write it, so it is not
      /// persisted with the other rules.
      /// </summary>
      private bool bChangeInfoTabOnFocusChange = true;

      /// <summary>
      /// Stores the ID on the instance and the data store, then calls load, so the object is fully
      /// populated before the constructor returns.
      /// </summary>
      public ccUserRules(ccID oID)
      {
         oUserRulesID = oID;
         oDataStore = acDataStoreFactory.getDataStore(enumObjectTypes.UserRule);
         oDataStore.setID(oID);
         load();
      }

      /// <summary>
      /// Used by Clone, which assigns every field it copies afterwards; only the data store and the
      /// field initializers are set here.
      /// </summary>
      private ccUserRules()
      {
         oDataStore = acDataStoreFactory.getDataStore(enumObjectTypes.UserRule);
      }

      // Create the constructor.
      protected ccUserRules(SerializationInfo info, StreamingContext context)
      {
      }
      // End constructor

      // *************************************************
      // Methods & Properties
      // *************************************************
      private static string Version
      {
         // Lazy read: the first access calls LoadVersion, which always leaves a non-empty value,
         // so later reads return the cached string directly.
         get
         {
            if (sVersion.Equals(""))
            {
               LoadVersion();
            }
            return sVersion;
         }
      }

      public decimal RatePerMile
      {
         get { return dRatePerMile; }
         set { dRatePerMile = value; }
      }

      public ccID DefaultPaymentTypeID
      {
         get { return oDefaultPaymentTypeID; }
         set { oDefaultPaymentTypeID = value; }
      }

      public byte DefaultTipPercentage
      {
         get { return byDefaultTipPercentage; }
         set { byDefaultTipPercentage = value; }
      }

      public bool DefaultTipRounding
      {
         get { return bDefaultTipRounding; }
         set { bDefaultTipRounding = value; }
      }

      public bool AutoPopLastValue
      {
         get { return bAutoPopLastValue; }
         set { bAutoPopLastValue = value; }
      }

      public bool AutoTopsyTurvy
      {
         get { return bAutoTopsyTurvy; }
         set { bAutoTopsyTurvy = value; }
      }

      public bool EnableTipRules
      {
         get { return bEnableTipRules; }
         set { bEnableTipRules = value; }
      }

      public bool AutoPopChecks
      {
         get { return bAutoPopChecks; }
         set { bAutoPopChecks = value; }
      }

      public bool Reimbursable
      {
         get { return bReimbursable; }
         set { bReimbursable = value; }
      }

      public bool Billable
      {
         get { return bBillable; }
         set { bBillable = value; }
      }

      public bool PaidByCo
      {
         get { return bPaidByCo; }
         set { bPaidByCo = value; }
      }

      public bool Taxable
      {
         get { return bTaxable; }
         set { bTaxable = value; }
      }

      public bool Personal
      {
         get { return bPersonal; }
         set { bPersonal = value; }
      }

      public bool UnusedFolderCheck1
      {
         get { return bUnusedFolderCheck1; }
         set { bUnusedFolderCheck1 = value; }
      }

      public bool UnusedFolderCheck2
      {
         get { return bUnusedFolderCheck2; }
         set { bUnusedFolderCheck2 = value; }
      }

      public bool UnusedDocumentCheck1
      {
         get { return bUnusedDocumentCheck1; }
         set { bUnusedDocumentCheck1 = value; }
      }

      public bool UnusedDocumentCheck2
      {
         get { return bUnusedDocumentCheck2; }
         set { bUnusedDocumentCheck2 = value; }
      }

      public bool Personal_DM
      {
         get { return bPersonal_DM; }
         set { bPersonal_DM = value; }
      }

      public bool Billable_DM
      {
         get { return bBillable_DM; }
         set { bBillable_DM = value; }
      }

      public bool ChangeInfoTabOnFocusChange
      {
         get { return bChangeInfoTabOnFocusChange; }
         set { bChangeInfoTabOnFocusChange = value; }
      }

      /// <summary>
      /// Builds fresh ccID objects from each ID's string form instead of sharing references, and
      /// copies value-type fields directly; the clone's data store is pointed at the copied rules
      /// ID, so saving the clone targets the same record ID.
      /// </summary>
      public Object Clone()
      {
         ccUserRules oClone = new ccUserRules();
         oClone.oUserRulesID = new ccID(oUserRulesID.ToString());
         oClone.oDataStore.setID(oClone.oUserRulesID);
         oClone.oUserID = new ccID(oUserID.ToString());
         oClone.iCurrencyNameId = iCurrencyNameId;
         oClone.byDefaultExpensePeriod = byDefaultExpensePeriod;
         oClone.iWorkDaysPerYear = iWorkDaysPerYear;
         oClone.byWorkHoursPerDay = byWorkHoursPerDay;
         oClone.dHourlyCharge = dHourlyCharge;
         oClone.iDateFormatId = iDateFormatId;
         oClone.bOCROverridesType = bOCROverridesType;
         oClone.dRatePerMile = dRatePerMile;
         oClone.dPerDiemRate = dPerDiemRate;
         oClone.oDefaultPaymentTypeID = new ccID(oDefaultPaymentTypeID.ToString());
         oClone.byDefaultTipPercentage = byDefaultTipPercentage;
         oClone.bDefaultTipRounding = bDefaultTipRounding;
         oClone.iOCRFieldOnOffFlags = iOCRFieldOnOffFlags;
         oClone.bAutoPopLastValue = bAutoPopLastValue;
         oClone.sDefaultDirectory = (String) sDefaultDirectory.Clone();
         oClone.bAutoTopsyTurvy = bAutoTopsyTurvy;
         oClone.bEnableTipRules = bEnableTipRules;
         oClone.sDBVersion = (String) sDBVersion.Clone();
         oClone.bLockColumns = bLockColumns;
         oClone.bLockLookFeel = bLockLookFeel;
         oClone.byAdministratorStatus = byAdministratorStatus;
         oClone.bAutoPopChecks = bAutoPopChecks;
         oClone.bReimbursable = bReimbursable;
         oClone.bBillable = bBillable;
         oClone.bPaidByCo = bPaidByCo;
         oClone.bTaxable = bTaxable;
         oClone.bPersonal = bPersonal;
         oClone.bAutoPopExpenseCategoryFromVendor = bAutoPopExpenseCategoryFromVendor;
         oClone.dtDateCreated = dtDateCreated;
         oClone.dtDateModified = dtDateModified;
         oClone.bCutPaste = bCutPaste;
         oClone.bUnusedFolderCheck1 = bUnusedFolderCheck1;
         oClone.bUnusedFolderCheck2 = bUnusedFolderCheck2;
         oClone.bUnusedDocumentCheck1 = bUnusedDocumentCheck1;
         oClone.bUnusedDocumentCheck2 = bUnusedDocumentCheck2;
         oClone.bPersonal_DM = bPersonal_DM;
         oClone.bBillable_DM = bBillable_DM;
         return oClone;
      }

      public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
      {
      }

      // ***************************************************
      // *  Load user rule set from DB
      // ***************************************************
      private void load()
      {
         // The store returns a list of rows; only the first row is used, an object array indexed
         // by column position, and each column is passed through ccSanitize with the second
         // argument given as the fallback value.
         ArrayList oData = oDataStore.load(oUserRulesID, enumObjectTypes.SYSTEM);
         // The user ID comes from the current session, not from the loaded row, and is set whether
         // or not data was found.
         oUserID = ccObjectManager.getCurrentUserID();
         if (oData != null)
         {
            Object[] oObject = oData[0] as Object[];
            if (oObject != null)
            {
               iCurrencyNameId = ccSanitize.getInt(oObject[0], -585);
               byDefaultExpensePeriod = ccSanitize.getByte(oObject[1], (byte) 1);
               iWorkDaysPerYear = ccSanitize.getInt16(oObject[2], 1);
               byWorkHoursPerDay = ccSanitize.getByte(oObject[3], 1);
               dHourlyCharge = ccSanitize.getDecimal(oObject[4], 0);
               iDateFormatId = ccSanitize.getInt(oObject[5], -584);
               // Column 6 is not read here; save always writes true into that slot.
               bOCROverridesType = ccSanitize.getBool(oObject[7], true);
               dRatePerMile = ccSanitize.getDecimal(oObject[8], .48m);
               dPerDiemRate = ccSanitize.getDecimal(oObject[9], 0);
               // The payment type is read as an integer and turned into text for ccID, so the
               // stored column must hold an integer; save writes it back as the ID's string form.
               oDefaultPaymentTypeID = new ccID(
                  ccSanitize.getInt(oObject[10], -568).ToString());
               byDefaultTipPercentage = ccSanitize.getByte(oObject[11], 15);
               bDefaultTipRounding = ccSanitize.getBool(oObject[12], false);
               iOCRFieldOnOffFlags = ccSanitize.getInt(oObject[13], 1);
               bAutoPopLastValue = ccSanitize.getBool(oObject[14], false);
               sDefaultDirectory = ccSanitize.getString(oObject[15], "C:\\Temp");
               bAutoTopsyTurvy = ccSanitize.getBool(oObject[16], true);
               bEnableTipRules = ccSanitize.getBool(oObject[17], false);
               sDBVersion = ccSanitize.getString(oObject[18], "1");
               bLockColumns = ccSanitize.getBool(oObject[19], false);
               bLockLookFeel = ccSanitize.getBool(oObject[20], false);
               byAdministratorStatus = ccSanitize.getByte(oObject[21], 1);
               bAutoPopChecks = ccSanitize.getBool(oObject[22], true);
               bReimbursable = ccSanitize.getBool(oObject[23], false);
               bBillable = ccSanitize.getBool(oObject[24], false);
               bPaidByCo = ccSanitize.getBool(oObject[25], false);
               bTaxable = ccSanitize.getBool(oObject[26], false);
               bPersonal = ccSanitize.getBool(oObject[27], false);
               bAutoPopExpenseCategoryFromVendor = ccSanitize.getBool(oObject[28], true);
               // Columns 29 and 30 are skipped on load; the date reads take no fallback argument.
               dtDateCreated = ccSanitize.getDateTime(oObject[31]);
               dtDateModified = ccSanitize.getDateTime(oObject[32]);
               bCutPaste = ccSanitize.getBool(oObject[33], false);
               // Columns 34 and 35 are skipped on load; save writes the constants 0 and false into
               // them.
               bUnusedFolderCheck1 = ccSanitize.getBool(oObject[36], false);
               bUnusedFolderCheck2 = ccSanitize.getBool(oObject[37], false);
               bUnusedDocumentCheck1 = ccSanitize.getBool(oObject[38], false);
               bUnusedDocumentCheck2 = ccSanitize.getBool(oObject[39], false);
               bPersonal_DM = ccSanitize.getBool(oObject[40], false);
               bBillable_DM = ccSanitize.getBool(oObject[41], false);
            }
         }
         else
         {
            // Runs only when the store returns null; several values here differ from the
            // per-column fallbacks above, e.g. rate per mile 0 instead of .48, work days 0 instead
            // of 1, and LockColumns and LockLookFeel true instead of false.
            iCurrencyNameId = -585;
            byDefaultExpensePeriod = 0;
            iWorkDaysPerYear = 0;
            byWorkHoursPerDay = 0;
            dHourlyCharge = 0;
            iDateFormatId = -584;
            bOCROverridesType = false;
            dRatePerMile = 0;
            dPerDiemRate = 0;
            oDefaultPaymentTypeID = new ccID("-568");
            byDefaultTipPercentage = 15;
            bDefaultTipRounding = false;
            iOCRFieldOnOffFlags = 0;
            bAutoPopLastValue = false;
            sDefaultDirectory = "";
            bAutoTopsyTurvy = false;
            bEnableTipRules = false;
            sDBVersion = "";
            bLockColumns = true;
            bLockLookFeel = true;
            byAdministratorStatus = 0;
            bAutoPopChecks = false;
            bReimbursable = false;
            bBillable = false;
            bPaidByCo = false;
            bTaxable = false;
            bPersonal = false;
            bAutoPopExpenseCategoryFromVendor = true;
            // Both timestamps take the current local time, since there is no stored record to read
            // them from.
            dtDateCreated = DateTime.Now;
            dtDateModified = DateTime.Now;
            bCutPaste = false;
            bUnusedFolderCheck1 = false;
            bUnusedFolderCheck2 = false;
            bUnusedDocumentCheck1 = false;
            bUnusedDocumentCheck2 = false;
            bPersonal_DM = false;
            bBillable_DM = false;
         }
      }

      // ***************************************************
      // * Modify existing user rules attributes in datastore.
      // ***************************************************
      public void save()
      {
         // Any exception while building or saving the row rolls back the open transaction and is
         // rethrown unchanged, so callers still see the original failure.
         try
         {
            // The rollback delegate from the main form is registered with the transaction before
            // any data is written.
            DBConnection.StartTransaction(new TransactionRollbackDelegate(gui.forms.MDIParent.HandleRollbackWithClearGrids));

            ArrayList oArray = new ArrayList();
            // Forty-two slots, indices 0 to 41, laid out in the same positions load reads; slots
            // 29 and 30 are never assigned and stay null.
            Object[] oTemp = new Object[42];
            oTemp[0] = iCurrencyNameId;
            oTemp[1] = byDefaultExpensePeriod;
            oTemp[2] = iWorkDaysPerYear;
            oTemp[3] = byWorkHoursPerDay;
            oTemp[4] = dHourlyCharge;
            oTemp[5] = iDateFormatId;
            // Constant true written into slot 6, which load ignores.
            oTemp[6] = true;
            oTemp[7] = bOCROverridesType;
            oTemp[8] = dRatePerMile;
            oTemp[9] = dPerDiemRate;
            // Written as text; load parses it back with getInt, so it round-trips only while the
            // ID's string form is an integer.
            oTemp[10] = oDefaultPaymentTypeID.ToString();
            oTemp[11] = byDefaultTipPercentage;
            oTemp[12] = bDefaultTipRounding;
            oTemp[13] = iOCRFieldOnOffFlags;
            oTemp[14] = bAutoPopLastValue;
            oTemp[15] = sDefaultDirectory;
            oTemp[16] = bAutoTopsyTurvy;
            oTemp[17] = bEnableTipRules;
            oTemp[18] = sDBVersion;
            oTemp[19] = bLockColumns;
            oTemp[20] = bLockLookFeel;
            oTemp[21] = byAdministratorStatus;
            oTemp[22] = bAutoPopChecks;
            oTemp[23] = bReimbursable;
            oTemp[24] = bBillable;
            oTemp[25] = bPaidByCo;
            oTemp[26] = bTaxable;
            oTemp[27] = bPersonal;
            oTemp[28] = bAutoPopExpenseCategoryFromVendor;
            oTemp[31] = dtDateCreated;
            oTemp[32] = dtDateModified;
            oTemp[33] = bCutPaste;
            // Slots 34 and 35 get fixed values rather than fields; load does not read them back.
            oTemp[34] = (byte) 0;
            oTemp[35] = false;
            oTemp[36] = bUnusedFolderCheck1;
            oTemp[37] = bUnusedFolderCheck2;
            oTemp[38] = bUnusedDocumentCheck1;
            oTemp[39] = bUnusedDocumentCheck2;
            oTemp[40] = bPersonal_DM;
            oTemp[41] = bBillable_DM;
            oArray.Add(oTemp);
            // Wraps the single row in a list, matching load, which reads only row 0.
            oDataStore.save(oArray, oUserRulesID);
            DBConnection.CommitCurrentTransaction();
         }
         catch (Exception)
         {
            // Rollback happens before the rethrow, and the bare throw keeps the original stack
            // trace.
            DBConnection.RollBackCurrentTransaction();
            throw;
         }
      }

      private static void LoadVersion()
      {
         string vers = ccRegistryManager.getRegistryVersion();
         if (vers == String.Empty)
         {
            vers = "0.0.0.0";
         }
         Object[] oTemp = vers.Split(".".ToCharArray());
         sVersion = oTemp[0] + "." + oTemp[1] + "." + oTemp[2] + "_" + oTemp[3];
      }

      /// <summary>
      /// Returns the cached form with the underscore, e.g. "5.1.2_300".
      /// </summary>
      public static String getFullStaticVersion()
      {
         return Version;
      }

      public static String getStaticVersion()
      {
         // LoadVersion always inserts an underscore, so IndexOf finds one; "5.1.2_300" gives count
         // 5 and returns "5.1.2".
         int count = Version.IndexOf("_");
         return Version.Substring(0, count);
      }

      public static string getDisplayVersion()
      {
         // Reads the display version attribute from the entry assembly without inherited
         // attributes; it is used only when exactly one is found and the cast succeeds, otherwise
         // the registry-based static version is returned.
         Object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof (DisplayVersionAttribute), false);
         if (attributes.Length == 1)
         {
            DisplayVersionAttribute dispVerAttribute = attributes[0] as DisplayVersionAttribute;
            if (dispVerAttribute != null)
            {
               return dispVerAttribute.Version;
            }
         }
         return getStaticVersion();
      }

      private static int getSplitCounter()
      {
         ccUserSession session = ccObjectManager.getUserSession();
         // The counter lives in the user session and is shared by all callers; postfix increment
         // returns the value before advancing it, so successive calls yield 0, 1, 2 when it starts
         // at 0.
         return session.SplitCounter++;
      }

      /// <summary>
      /// Concatenates the first letters of the default profile's first and last names, the current
      /// millisecond (0 to 999) and the next session counter value, with no separators; initials A
      /// and B, millisecond 47 and counter 3 give "AB473".
      /// </summary>
      public String getNextSplitGroupName()
      {
         ccUserProfile oUserProfile = ccObjectManager.getUserManager().GetDefaultUserProfile();
         String sFirstInitial = oUserProfile.FirstName.Substring(0, 1);
         String sLastInitial = oUserProfile.LastName.Substring(0, 1);
                     
         int iMillisecond = DateTime.Now.Millisecond;
         int iCounter = getSplitCounter();
         return sFirstInitial + sLastInitial + iMillisecond + iCounter;
      }

      public bool GetDefaultCheckBoxValue(string sTableName, string sFieldName)
      {
         // The key joins table and field with a colon and must match a case exactly; any pair not
         // listed, including null or differently cased names, falls through to false.
         switch (sTableName + ":" + sFieldName)
         {
            case "FinancialDocLineItem:Billable":
               return Billable;
            case "FinancialDocLineItem:PaidByCo":
               return PaidByCo;
            case "FinancialDocLineItem:Personal":
               return Personal;
            case "FinancialDocLineItem:Reimbursable":
               return Reimbursable;
            case "FinancialDocLineItem:Taxable":
               return Taxable;
            // Folder UserBool fields map to the UnusedFolderCheck values and document UserBool
            // fields to the UnusedDocumentCheck values, while document Personal and Billable use
            // the _DM settings rather than the line item ones.
            case "DigitalDocContainer:UserBool1":
               return UnusedFolderCheck1;
            case "DigitalDocContainer:UserBool2":
               return UnusedFolderCheck2;
            case "DigitalDoc:UserBool1":
               return UnusedDocumentCheck1;
            case "DigitalDoc:UserBool2":
               return UnusedDocumentCheck2;
            case "DigitalDoc:Personal":
               return Personal_DM;
            case "DigitalDoc:Billable":
               return Billable_DM;
         }
         return false;
      }
   }
}
