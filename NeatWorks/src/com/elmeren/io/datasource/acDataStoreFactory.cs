/*
 * Maps each object type to a new data store, or to null for types that keep no data. getDataStore
 * tries an explicit switch first, where a live type and its RecycleBin twin get the same store. It
 * then tries the list types and list item types known to ccListManager, and last a test on the
 * enum member's name for grid descriptors. SubscribeToContainerEvents reuses getDataStore to reach
 * a folder store and register a subscriber. The folder stores keep their subscribers in a static
 * list per class, so a subscription made through one throwaway instance reaches every later
 * instance of that kind.
 */
using com.elmeren.database.sql;
using com.elmeren.user;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;

namespace com.elmeren.io.datasource
{
    /// <summary>
    /// Gives each object the data store of its type. Every call makes a new store (a store
    /// carries the ID and the input data of the one object using it); the folder stores share
    /// their subscribers per kind. Types that keep no data (screens, the object manager...) get
    /// null.
    /// </summary>
    internal abstract class acDataStoreFactory
    {
        /// <summary>
        /// The order of the checks matters: a type listed in the switch returns there and never
        /// reaches the list or name tests below, so adding a case here overrides how a list or
        /// descriptor type would otherwise be served.
        /// </summary>
        public static inDataStore getDataStore(enumObjectTypes eObjectType)
        {
            switch (eObjectType)
            {
                case enumObjectTypes.ElRec:
                case enumObjectTypes.RecycleBinElRec:
                    return new ccReceiptDataStore();
                case enumObjectTypes.ElRecLineItem:
                case enumObjectTypes.RecycleBinElRecLineItem:
                    return new ccReceiptLineItemDataStore();
                case enumObjectTypes.ExpenseReport:
                case enumObjectTypes.RecycleBinExpenseReport:
                case enumObjectTypes.ERContainer:
                case enumObjectTypes.RecycleBinERContainer:
                    return new ccExpenseReportDataStore();
                case enumObjectTypes.ExpenseReportLineItem:
                case enumObjectTypes.RecycleBinExpenseReportLineItem:
                    // The receipt folder's line item gets a folder store wrapped so that it loads
                    // the folder's data but writes, deletes and restores nothing itself.
                    return new ccSharedRowDataStore(new ccExpenseReportDataStore());

                case enumObjectTypes.DigitalDoc:
                case enumObjectTypes.RecycleBinDigitalDoc:
                    // The flag marks the line item: the same DIGITALDOC store is built, but with
                    // true it leaves saving, deleting and restoring to the document.
                    return new ccDigitalDocDataStore(false);
                case enumObjectTypes.DigitalDocLineItem:
                case enumObjectTypes.RecycleBinDigitalDocLineItem:
                    return new ccDigitalDocDataStore(true);
                case enumObjectTypes.DigitalDocContainer:
                case enumObjectTypes.RecycleBinDigitalDocContainer:
                case enumObjectTypes.DDContainer:
                case enumObjectTypes.RecycleBinDDContainer:
                    // DDContainer and DigitalDocContainer share one store; with false it is the
                    // folder itself, which writes the row and notifies subscribers.
                    return new ccDigitalDocContainerDataStore(false);
                case enumObjectTypes.DigitalDocContainerLineItem:
                case enumObjectTypes.RecycleBinDigitalDocContainerLineItem:
                    return new ccDigitalDocContainerDataStore(true);

                case enumObjectTypes.Contact:
                case enumObjectTypes.RecycleBinContact:
                    return new ccContactDataStore(false);
                case enumObjectTypes.ContactLineItem:
                case enumObjectTypes.RecycleBinContactLineItem:
                    return new ccContactDataStore(true);
                case enumObjectTypes.ActionItem:
                case enumObjectTypes.ActionItemLineItem:
                    return new ccActionItemDataStore();
                case enumObjectTypes.ContactAddress:
                    // Each contact part gets its name, its table and the parameter names of its
                    // row, with the ID parameter first.
                    return new ccContactPartDataStore("ContactAddress", ccSQLFactory.enumTables.ContactAddress,
                        "@ContactAddressID", "@Street1", "@Street2", "@CityId", "@StateId", "@CountryId", "@ZIP");
                case enumObjectTypes.ContactEmail:
                    return new ccContactPartDataStore("ContactEmail", ccSQLFactory.enumTables.ContactEmail, "@ContactEmailID", "@Email");
                case enumObjectTypes.ContactPhone:
                    return new ccContactPartDataStore("ContactPhone", ccSQLFactory.enumTables.ContactPhone,
                        "@ContactPhoneID", "@PhoneTypeId", "@SimpleNumber");
                case enumObjectTypes.ContactUrl:
                    return new ccContactPartDataStore("ContactUrl", ccSQLFactory.enumTables.ContactUrl, "@ContactUrlID", "@Url");
                case enumObjectTypes.ContactSync:
                    return new ccContactPartDataStore("ContactSync", ccSQLFactory.enumTables.ContactSync,
                        "@ContactSyncID", "@ContactID", "@ExternalID", "@ContactSyncProductId", "@Deleted", "@LastSyncDate");

                case enumObjectTypes.ListManager:
                    return new ccListManagerDataStore();
                case enumObjectTypes.DescriptorNameManager:
                    // As with the form tips and the Excel maps below, true is passed for the
                    // manager type and false for the single item.
                    return new ccDescriptorNameDataStore(true);
                case enumObjectTypes.DescriptorName:
                    return new ccDescriptorNameDataStore(false);

                case enumObjectTypes.UserManager:
                    return new ccUserManagerDataStore();
                case enumObjectTypes.UserProfile:
                    return new ccUserProfileDataStore();
                case enumObjectTypes.UserRule:
                    return new ccUserRulesDataStore();
                case enumObjectTypes.UserSession:
                    return new ccUserSessionDataStore();

                case enumObjectTypes.FormTipManager:
                    return new ccFormTipDataStore(true);
                case enumObjectTypes.FormTips:
                    return new ccFormTipDataStore(false);
                case enumObjectTypes.VendorExpenseCategoryLinkManager:
                case enumObjectTypes.VendorExpenseCategoryLink:
                    return new ccVendorExpenseCategoryLinkDataStore();
                case enumObjectTypes.ExcelMapManager:
                    return new ccExcelMapDataStore(true);
                case enumObjectTypes.ExcelMap:
                    return new ccExcelMapDataStore(false);
                case enumObjectTypes.ExportDocumentHistory:
                    return new ccExportDocumentHistoryDataStore();
                case enumObjectTypes.ExportMapping:
                case enumObjectTypes.ExportMappingManager:
                    // The mappings read and write their table themselves.
                    return new ccEmptyDataStore();
                case enumObjectTypes.DocumentImageManager:
                    return new ccDocumentImageManagerDataStore();
                case enumObjectTypes.Image:
                    return new ccImageDataStore();
            }

            // A list type gets a list store built for its item type with true; a list item type
            // gets one for itself with false, so both are keyed by the item type.
            if (IsListType(eObjectType))
                return new ccListDataStore(ListItemType(eObjectType), true);
            if (IsListItemType(eObjectType))
                return new ccListDataStore(eObjectType, false);

            string sName = eObjectType.ToString();
            if (sName.EndsWith("DescriptorManager"))
                return new ccGridDescriptorDataStore(true);
            if (sName.EndsWith("Descriptor") && !sName.StartsWith("DESCRIPTOR_"))
                return new ccGridDescriptorDataStore(false);

            // Reached only when no case, list test or name test matched, so callers must expect
            // null.
            return null;
        }

        /// <summary>
        /// Lets the subscriber hear of every save, delete and restore of a folder of the kind
        /// (ExpenseReport: receipt folders, DigitalDocContainer: document folders).
        /// </summary>
        public static void SubscribeToContainerEvents(enumObjectTypes eContainerType, IDataStoreSubscriber oSubscriber)
        {
            // The as-cast yields null for any store without container notification, such as the
            // shared-row store or a null return, so those types subscribe nothing and raise no
            // error. DigitalDocContainerLineItem still reaches the document folders' list, since
            // its store is the folder class built with true.
            IDataStoreWithContainerNotification oStore = getDataStore(eContainerType) as IDataStoreWithContainerNotification;
            if (oStore != null)
                oStore.Subscribe(oSubscriber);
        }

        private static bool IsListType(enumObjectTypes eObjectType)
        {
            // Array.IndexOf returns -1 when the type is absent, so any index of 0 or more marks a
            // list type.
            return System.Array.IndexOf(ccListManager.aoListObjectTypes, eObjectType) >= 0;
        }

        private static bool IsListItemType(enumObjectTypes eObjectType)
        {
            // These three contact name types count as list items even though no list type maps to
            // them.
            if (eObjectType == enumObjectTypes.ContactName || eObjectType == enumObjectTypes.ContactFirstName ||
                eObjectType == enumObjectTypes.ContactLastName)
                return true;
            foreach (enumObjectTypes eListType in ccListManager.aoListObjectTypes)
            {
                // Each list type's item type is worked out anew on every call, so an exception
                // from ListItemType surfaces here too.
                if (ListItemType(eListType) == eObjectType)
                    return true;
            }
            return false;
        }

        private static enumObjectTypes ListItemType(enumObjectTypes eListType)
        {
            enumObjectTypes eItemType = ccListManager.getItemTypeFromListType(eListType);
            // NOTHING means ccListManager has no mapping of its own for this list type.
            if (eItemType == enumObjectTypes.NOTHING)
            {
                string sName = eListType.ToString();
                // Drops the last two characters of the list type's name and parses the rest,
                // ignoring case: a list type named FooXY would give the member Foo. Enum.Parse
                // throws ArgumentException when no member has that name, and a name shorter than
                // two characters makes Substring throw.
                eItemType = (enumObjectTypes)System.Enum.Parse(typeof(enumObjectTypes), sName.Substring(0, sName.Length - 2), true);
            }
            return eItemType;
        }
    }
}
