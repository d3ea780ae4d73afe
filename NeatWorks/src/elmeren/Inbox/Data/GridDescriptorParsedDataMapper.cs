/*
 * Turns the parsed data of an inbox item's first page into a map from grid descriptor ID to string
 * value, which DescriptorToObjectMapper later converts and writes onto a document. Receipts and
 * business cards fill fixed descriptor IDs, resolving text such as a vendor or city to list IDs
 * and adding list entries that do not exist yet, while documents give an empty map.
 * GetGridDescriptorFieldDataDic builds the set of grid fields to show, filling gaps from user
 * defaults, and MapDocumentTypeToObjectType chooses the object type for a workflow document type.
 */
using System;
using System.Collections.Generic;
using com.elmeren.documents;
using com.elmeren.documents.lineitem;
using com.elmeren.gui.forms;
using com.elmeren.gui.utilities;
using com.elmeren.state;
using com.elmeren.utilities;
using MiraTro.Components.Scanning;
using PeltaBex.SynoNix.SDK.Interop;
using ParsedData=PeltaBex.SynoNix.SDK.Interop.NeatWorksParsedData;

namespace ElmeRen.Inbox.Data
{
    internal class GridDescriptorParsedDataMapper
    {
        /// <summary>
        /// Descriptor IDs of the fields that parsing fills; IsFieldDataParsed checks against these
        /// values, and the receipt and business-card maps use them as keys.
        /// </summary>
        public enum ParsedFieldDescriptorIds : short
        {
            Receipt_TotalAmount = 34,
            Receipt_VendorNameId = 32,
            Receipt_ExpenseCategoryId = 33,
            Receipt_PaymentTypeId = 36,
            Receipt_DocDate = 35,
            Receipt_SalesTax = 159,
            Receipt_GST = 160,
            Receipt_PST = 161,

            BusinessCard_FullPhone1 = 102,
            BusinessCard_FullPhone2 = 103,
            BusinessCard_FullPhone3 = 104,
            BusinessCard_FullPhone4 = 105,
            BusinessCard_FullPhone5 = 106,
            BusinessCard_FullUrl = 108,
            BusinessCard_FullEmail = 107,
            BusinessCard_Street1 = 118,
            BusinessCard_Street2 = 119,
            BusinessCard_CityId = 120,
            BusinessCard_StateId = 121,
            BusinessCard_Zip = 123,
            BusinessCard_CountryId = 122,
            BusinessCard_PrefixId = 93,
            BusinessCard_FirstName = 94,
            BusinessCard_MiddleName = 95,
            BusinessCard_LastName = 96,
            BusinessCard_SuffixId = 97,
            BusinessCard_TitleId = 99,
            BusinessCard_Company = 100,
            BusinessCard_Other = 156,
            BusinessCard_DisplayName = 98,
        };

        public static bool IsFieldDataParsed(short descriptorId)
        {
            // Linear scan over all 30 enum values; any ID not listed returns false.
            foreach (short parsedFieldDescriptorId in Enum.GetValues(typeof(ParsedFieldDescriptorIds)))
            {
                if (parsedFieldDescriptorId == descriptorId)
                    return true;
            }
            return false;
        }

        public static Dictionary<short, string> GetFieldData(IInboxItem item)
        {
            // Only the first page's parsed data is read, so an item without pages cannot be mapped
            // and fails here.
            if(item.Pages.Count == 0)
                throw new System.IO.InvalidDataException("IInboxItem must have at least one page");

            // The concrete item type picks the mapping; an unknown type throws
            // NotImplementedException.
            if (item is ReceiptInboxItem)
                return GetReceiptFieldData(item.Pages[0].ParsedData);
            else if (item is BusinessCardInboxItem)
                return GetBusinessCardFieldData(item.Pages[0].ParsedData);
            else if (item is DocumentInboxItem)
                return GetDocumentFieldData();
            else
                throw new NotImplementedException(item + " field data not supported");
        }

        private static Dictionary<short, string> GetReceiptFieldData(ParsedData parsedData)
        {
            // Amounts and dates become strings in the current culture, matching the
            // current-culture parsing DescriptorToObjectMapper uses when the values are written
            // back.
            var fieldData = new Dictionary<short, string>()
                                {
                                    {(short) ParsedFieldDescriptorIds.Receipt_TotalAmount, parsedData.Total.ToString()},
                                    {(short) ParsedFieldDescriptorIds.Receipt_VendorNameId, GetListIDByValue(enumObjectTypes.VendorNameId, parsedData.Vendor)},
									{(short) ParsedFieldDescriptorIds.Receipt_PaymentTypeId, GetListIDByValue(enumObjectTypes.PaymentTypeId, parsedData.PaymentMethod)},
                                    {(short) ParsedFieldDescriptorIds.Receipt_DocDate, parsedData.ReceiptDate.ToString()},
                                    {(short) ParsedFieldDescriptorIds.Receipt_SalesTax, parsedData.UsSalesTax.ToString()},
                                    {(short) ParsedFieldDescriptorIds.Receipt_GST, GetGstHstAmount(parsedData.CanadianGST,parsedData.CanadianHST ).ToString()},
                                    {(short) ParsedFieldDescriptorIds.Receipt_PST, parsedData.CanadianPST.ToString()},
                                };

            // The vendor's list ID, already resolved above, is used to find a linked expense
            // category; an empty vendor resolves to "0".
            var vendorExpenseLink = ccObjectManager.getVendorExpenseCategoryLinkManager().getVendorsExpenseCategoryLink(new ccID(fieldData[(short) ParsedFieldDescriptorIds.Receipt_VendorNameId]));

            // A category linked to the vendor takes precedence over the category parsing produced.
            if (vendorExpenseLink != null)
            {
                fieldData.Add((short)ParsedFieldDescriptorIds.Receipt_ExpenseCategoryId, vendorExpenseLink.ExpenseCategoryID.ToString());
            }
            else
            {
                // Without a link the parsed expense category is resolved through the list,
                // creating it if needed.
                fieldData.Add((short)ParsedFieldDescriptorIds.Receipt_ExpenseCategoryId, GetListIDByValue(enumObjectTypes.ExpenseCategoryId, parsedData.ExpenseCategory));
            }
            return fieldData;
        }

        /// <summary>
        /// HST wins whenever it is positive, otherwise GST is used, and 0 when both are missing:
        /// GST 5 and HST 13 give 13, GST 5 and HST 0 give 5, both null give 0.
        /// </summary>
        private static decimal GetGstHstAmount(decimal? canadianGst, decimal? canadianHst)
        {
            if (canadianHst.HasValue && canadianHst.Value > 0) return canadianHst.Value;
            return canadianGst ?? 0;
        }

        /// <summary>
        /// Text fields are made non-null, and prefix, suffix, title, city, state and country become
        /// list IDs; the display name is built from the sanitized name parts and company.
        /// </summary>
        private static Dictionary<short, string> GetBusinessCardFieldData(ParsedData parsedData)
        {
            return new Dictionary<short, string>()
                       {
                           {(short) ParsedFieldDescriptorIds.BusinessCard_FullPhone1, SanitizeString(parsedData.Phones.Phone1)},
                           {(short) ParsedFieldDescriptorIds.BusinessCard_FullPhone2, SanitizeString(parsedData.Phones.Cell)},
                           {(short) ParsedFieldDescriptorIds.BusinessCard_FullPhone3, SanitizeString(parsedData.Phones.Fax)},
                           {(short) ParsedFieldDescriptorIds.BusinessCard_FullPhone4, SanitizeString(parsedData.Phones.Phone2)},
                           {(short) ParsedFieldDescriptorIds.BusinessCard_FullPhone5, SanitizeString(parsedData.Phones.Other)},
                           {(short) ParsedFieldDescriptorIds.BusinessCard_FullUrl, SanitizeString(parsedData.WebAddress)},
                           {(short) ParsedFieldDescriptorIds.BusinessCard_FullEmail, SanitizeString(parsedData.EmailAddress)},
                           {(short) ParsedFieldDescriptorIds.BusinessCard_Street1, SanitizeString(parsedData.Address.Street1)},
                           {(short) ParsedFieldDescriptorIds.BusinessCard_Street2, SanitizeString(parsedData.Address.Street2)},
                           {(short) ParsedFieldDescriptorIds.BusinessCard_CityId, GetListIDByValue(enumObjectTypes.CityId, parsedData.Address.City)},
                           {(short) ParsedFieldDescriptorIds.BusinessCard_StateId, GetListIDByValue(enumObjectTypes.StateId, parsedData.Address.State)},
                           {(short) ParsedFieldDescriptorIds.BusinessCard_Zip, SanitizeString(parsedData.Address.PostalCode)},
                           {(short) ParsedFieldDescriptorIds.BusinessCard_CountryId, GetListIDByValue(enumObjectTypes.CountryId, parsedData.Address.Country)},
                           {(short) ParsedFieldDescriptorIds.BusinessCard_PrefixId, GetListIDByValue(enumObjectTypes.PrefixId, parsedData.Name.Prefix)},
                           {(short) ParsedFieldDescriptorIds.BusinessCard_FirstName, SanitizeString(parsedData.Name.FirstName)},
                           {(short) ParsedFieldDescriptorIds.BusinessCard_MiddleName, SanitizeString(parsedData.Name.MiddleName)},
                           {(short) ParsedFieldDescriptorIds.BusinessCard_LastName, SanitizeString(parsedData.Name.LastName)},
                           {(short) ParsedFieldDescriptorIds.BusinessCard_SuffixId, GetListIDByValue(enumObjectTypes.SuffixId, parsedData.Name.Suffix)},
                           {(short) ParsedFieldDescriptorIds.BusinessCard_TitleId, GetListIDByValue(enumObjectTypes.TitleId, parsedData.Name.Title)},
                           {(short) ParsedFieldDescriptorIds.BusinessCard_Company, SanitizeString(parsedData.Company)},
                           {(short) ParsedFieldDescriptorIds.BusinessCard_Other, SanitizeString(parsedData.Other)},
                           {(short) ParsedFieldDescriptorIds.BusinessCard_DisplayName, ccContactLineItem.GetDisplayName(SanitizeString(parsedData.Name.FirstName), SanitizeString(parsedData.Name.MiddleName), SanitizeString(parsedData.Name.LastName), SanitizeString(parsedData.Company))},
                       };
        }

        /// <summary>
        /// Turns null into an empty string so callers can use Length and store values without null
        /// checks.
        /// </summary>
        private static string SanitizeString(string o)
        {
            return o ?? String.Empty;
        }

        /// <summary>
        /// Returns the string form of the list ID for value in the given list, adding the value to
        /// the list when it is new.
        /// </summary>
        private static string GetListIDByValue(enumObjectTypes listType, string value)
        {
            string safeValue = SanitizeString(value);
            // Empty or null input never touches the list and yields "0".
            if (safeValue.Length > 0)
            {
                // parsing returns a value that doesn't exist in _List tables.  In order to
                // force the value to be saved the save method must be called which will add 
                // it.
                ccID id = ccObjectManager.getListManager().getList(listType).GetIDByValue(SanitizeString(safeValue),true);
                // A non-integer ID marks a value that is not yet stored; saving it adds the row,
                // and the second lookup returns the ID it was given.
                if (!id.IsInt())
                {
                    ccObjectManager.getListManager().getList(listType).getValueById(id).save();
                    id = ccObjectManager.getListManager().getList(listType).GetIDByValue(SanitizeString(safeValue),true);
                }
                return id.ToString();
            }

            return "0"; //if value is empty, it means the List doesn't have empty row, so we just return the first row
        }

        private static Dictionary<short, string> GetDocumentFieldData()
        {
            var fieldData = new Dictionary<short, string>()
                                {
                                    // none for documents
                                };
            return fieldData;
        }

        /// <summary>
        /// Builds the grid fields to show for an object type, each with its starting value. A field
        /// is included when it is visible or hidden fields are requested, it appears in the
        /// visibility context menu, and, if showParsedDataOnly is set, it has parsed data.
        /// </summary>
        internal static Dictionary<ccGridDescriptor,string> GetGridDescriptorFieldDataDic(enumObjectTypes objectType, bool showParsedDataOnly, bool includeFieldsNotVisibleInGrid, Dictionary<short,string> fieldData)
        {
            var returnValue = new Dictionary<ccGridDescriptor, string>();
            // Walks every descriptor registered for the object type, visiting each once.
            foreach (ccGridDescriptor gridDescriptor in ccObjectManager.getGridDescriptorManager(objectType).GridDescriptors.Values)
            {
                if (gridDescriptor.IsVisible || includeFieldsNotVisibleInGrid)
                {
                    if (gridDescriptor.IsVisibleInVisibilityContextMenu)
                    {
                        if (!showParsedDataOnly || fieldData.ContainsKey(gridDescriptor.DescriptorId))
                        {
                            string value = String.Empty;
                            // Parsed data wins; otherwise a lookup may take the list's last
                            // selected item and a check box its default when the matching user
                            // rule is on, a TaxScheduleId field gets the non-deductible schedule,
                            // and anything else stays empty.
                            if (fieldData.ContainsKey(gridDescriptor.DescriptorId))
                            {
                                value = fieldData[gridDescriptor.DescriptorId];
                            }
                            else if(gridDescriptor.ControlTypeId == 2 /*lookup*/ && ccObjectManager.getUserRules().AutoPopLastValue)
                            {
                                // The list is found by the descriptor's field name rather than by
                                // an object type.
                                ccID listItemId = ccObjectManager.getListManager().getList(gridDescriptor.FieldName).GetLastItemSelectedID();
                                // With no item selected before, the value stays empty.
                                if (listItemId != null)
                                {
                                    value = listItemId.ToString();
                                }
                            }else if(gridDescriptor.ControlTypeId == 0 /*checkbox*/ && ccObjectManager.getUserRules().AutoPopChecks)
                            {
                                // The default is kept in string form like every other value in the
                                // map.
                                value = ccObjectManager.getUserRules().GetDefaultCheckBoxValue(gridDescriptor.TableName, gridDescriptor.FieldName).ToString();
                            }
                            else if (gridDescriptor.FieldName.Equals("TaxScheduleId"))
                            {
                                value = ccElRecLineItem.NON_DEDUCTABLE_TAX_SCHEDULE_ID.ToString();
                            }

                            returnValue.Add(gridDescriptor, value);
                        }
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Business cards map to contacts and digital documents to digital docs; every other type
        /// falls back to ElRec.
        /// </summary>
        public static enumObjectTypes MapDocumentTypeToObjectType(WorkflowDocumentType documentType)
        {
            enumObjectTypes objectType = enumObjectTypes.ElRec;
            switch (documentType)
            {
                case WorkflowDocumentType.WFDocTypeBusinessCard:
                    objectType = enumObjectTypes.Contact;
                    break;
                case WorkflowDocumentType.WFDocTypeDigitalDoc:
                    objectType = enumObjectTypes.DigitalDoc;
                    break;
            }
            return objectType;
        }
    }
}
