using com.elmeren.datamodel;
using com.elmeren.database.utilities;

namespace com.elmeren.utilities
{
    /// <summary>
    /// This class provides named variables that must be maintained as
    /// common to all line item implementations.  senstive variable naming
    /// is described here along with their api location.
    /// </summary>
    internal static class acLineItemNames
    {
        /// <summary>
        /// sATTACHEDText = "AttachedText"
        /// </summary>
        public const string sATTACHEDText = "AttachedText";
        /// <summary>
        /// sATTACHEDPIC = "Image"
        /// </summary>
        public const string sATTACHEDPIC = "Image";
        /// <summary>
        /// sUSER_ID = "UserId"
        /// </summary>
        public const string sUSER_ID = "UserId";
        /// <summary>
        /// sORDER = "Order"
        /// </summary>
        public const string sORDER = "Order";
        /// <summary>
        /// sPROJECT_ID = "ProjectId"
        /// </summary>
        public const string sPROJECT_ID = "ProjectId";
        /// <summary>
        /// sCLIENT_ID = "ClientId"
        /// </summary>
        public const string sCLIENT_ID = "ClientId";
        /// <summary>
        /// sDATE = "Date"
        /// </summary>
        public const string sDATE = "Date";
        /// <summary>
        /// sAMOUNT = "Amount";
        /// </summary>
        public const string sAMOUNT = "Amount";
        /// <summary>
        /// sCURRENCY = "Currency"
        /// </summary>
        public const string sCURRENCY = "Currency";
        /// <summary>
        /// sEXPENSE_CATEGORY = "ExpenseCategory"
        /// </summary>
        public const string sEXPENSE_CATEGORY = "ExpenseCategory";
        /// <summary>
        /// sVENDOR = "Vendor"
        /// </summary>
        public const string sVENDOR = "Vendor";
        /// <summary>
        /// sBILLABLE = "Billable"
        /// </summary>
        public const string sBILLABLE = "Billable";
        /// <summary>
        /// sREIMBURSABLE = "Reimbursable"
        /// </summary>
        public const string sREIMBURSABLE = "Reimbursable";
        /// <summary>
        /// sBUSINESS = "Business"
        /// </summary>
        public const string sBUSINESS = "Business";
        /// <summary>
        /// sPERSONAL = "Personal"
        /// </summary>
        public const string sPERSONAL = "Personal";
        /// <summary>
        /// sDATE_CREATED = "DateCreated"
        /// </summary>
        public const string sDATE_CREATED = "DateCreated";
        /// <summary>
        /// sUSER_COMMENT = "UserComment"
        /// </summary>
        public const string sUSER_COMMENT = "UserComment";
        /// <summary>
        /// sADMIN_COMMENT = "AdminComment"
        /// </summary>
        public const string sADMIN_COMMENT = "AdminComment";
        /// <summary>
        /// sACCEPTED = "Accepted"
        /// </summary>
        public const string sACCEPTED = "Accepted";
        /// <summary>
        /// sFILE_NAME = "FileName"
        /// </summary>
        public const string sFILE_NAME = "FileName";
        /// <summary>
        /// sPAYMENT_METHOD = "Payment"
        /// </summary>
        public const string sPAYMENT_METHOD = "Payment";
        /// <summary>
        /// sSORT_ORDER_RM = "SortOrderRM"
        /// </summary>
        public const string sSORT_ORDER_RM = "SortOrderRM";//order
        /// <summary>
        /// sSORT_ORDER_ER = "SortOrderER"
        /// </summary>
        public const string sSORT_ORDER_ER = "SortOrderER";//order
        /// <summary>
        /// sDateModified = "DateModified";
        /// </summary>
        public const string sDateModified = "DateModified";
        /// <summary>
        /// sFIELD1 = "Field1"
        /// </summary>
        public const string sFIELD1 = "Field1";
        /// <summary>
        /// sFIELD2 = "Field2"
        /// </summary>
        public const string sFIELD2 = "Field2";
        /// <summary>
        /// sFIELD3 = "Field3"
        /// </summary>
        public const string sFIELD3 = "Field3";
        /// <summary>
        /// sTaxes = "Taxes"
        /// </summary>
        public const string sTaxes = "Taxes";

        /// <summary>
        /// sSUP_FIELD_MAP_NAME = "mappedfield"
        /// </summary>
        public const string sSUP_FIELD_MAP_NAME = "mappedfield";
    }
}
