/*
 * Declares the program-wide numbering of object kinds, a small thread enum, and three interfaces:
 * a thread lifecycle contract, a licence helper that holds entered user and machine data, and a
 * disposable activation-server check. Most members of enumObjectTypes carry explicit values, and
 * the sequence has gaps such as 5, 16, 67 to 68 and 175, so a member's number identifies it, not
 * its position. Only the first five members (0 to 4) and UserSession and SystemSession (166, 167)
 * take implicit values, which C# sets to one more than the member before. Inserting an unnumbered
 * member just before UserSession would push SystemSession to 168, the value FormTips already
 * holds.
 */
using System;

namespace com.elmeren.utilities
{
    /// <summary>
    ///     Indicates the types of the different objects in the system.
    /// </summary>
    public enum enumObjectTypes
    {
        /// <summary>IUserProfile</summary>
        UserProfile,

        /// <summary>IERMContainerDescriptorManager</summary>
        ERMContainerDescriptorManager,

        /// <summary>IERMDocumentDescriptorManager</summary>
        ERMDocumentDescriptorManager,

        /// <summary>IUserProfileDescriptorManager</summary>
        UserProfileDescriptorManager,

        /// <summary>IReportDescriptorManager</summary>
        ReportDescriptorManager,

        /// <summary>ICMGridDescriptorManager</summary>
        CMGridDescriptorManager = 6,

        /// <summary>ICMInfoDescriptorManager</summary>
        CMInfoDescriptorManager = 7,

        /// <summary>IRMContainerDescriptorManager</summary>
        RMContainerDescriptorManager = 8,

        /// <summary>IRMDocumentDescriptorManager</summary>
        RMDocumentDescriptorManager = 9,

        /// <summary>DMContainerDescriptorManager</summary>
        DMContainerDescriptorManager = 10,

        /// <summary>DMDocumentDescriptorManager</summary>
        DMDocumentDescriptorManager = 11,

        /// <summary>ICMActionItemsDescriptorManager</summary>
        CMActionItemsDescriptorManager = 12,

        /// <summary>IUserRule</summary>
        UserRule = 13,

        /// <summary>IUserManager</summary>
        UserManager = 14,

        /// <summary>ISecurityManager</summary>
        SecurityManager = 15,

        /// <summary>IUserAccess</summary>
        UserAccess = 17,

        /// <summary>IContact</summary>
        Contact = 18,

        /// <summary>IRecycleBinContact</summary>
        RecycleBinContact = 19,

        /// <summary>IContactLineItem</summary>
        ContactLineItem = 20,

        /// <summary>IRecycleBinContactLineItem</summary>
        RecycleBinContactLineItem = 21,

        /// <summary>IContactSync</summary>
        ContactSync = 22,

        /// <summary>IContactAddress</summary>
        ContactAddress = 23,

        /// <summary>IContactEmail</summary>
        ContactEmail = 24,

        /// <summary>IContactPhone</summary>
        ContactPhone = 25,

        /// <summary>IContactUrl</summary>
        ContactUrl = 26,

        /// <summary>IContactComment</summary>
        ContactComment = 27,

        /// <summary>
        /// ActionItem takes 28, and its line-item member ActionItemLineItem takes the next value,
        /// 29.
        /// </summary>
        ActionItem = 28,

        /// <summary>IActionItemLineItem</summary>
        ActionItemLineItem = 29,

        /// <summary>IElRec</summary>
        ElRec = 30,

        /// <summary>IRecycleBinElRec</summary>
        RecycleBinElRec = 31,

        /// <summary>IElRecLineItem</summary>
        ElRecLineItem = 32,

        /// <summary>IRecycleBinElRecLineItem</summary>
        RecycleBinElRecLineItem = 33,

        /// <summary>IExpenseReport</summary>
        ExpenseReport = 34,

        /// <summary>IRecycleBinExpenseReport</summary>
        RecycleBinExpenseReport = 35,

        /// <summary>IERContainer</summary>
        ERContainer = 36,

        /// <summary>IRecycleBinERContainer</summary>
        RecycleBinERContainer = 37,

        /// <summary>IContactContainer</summary>
        ContactContainer = 38,

        /// <summary>IRecycleBinContactContainer</summary>
        RecycleBinContactContainer = 39,

        /// <summary>IExpenseReportLineItem</summary>
        ExpenseReportLineItem = 40,

        /// <summary>IRecycleBinExpenseReportLineItem</summary>
        RecycleBinExpenseReportLineItem = 41,

        /// <summary>IExpenseReportTemplate</summary>
        ExpenseReportTemplate = 42,

        /// <summary>IExpenseReportManagerScreen</summary>
        ExpenseReportManagerScreen = 43,

        /// <summary>IReceiptManagerScreen</summary>
        ReceiptManagerScreen = 44,

        /// <summary>IContactManagerScreen</summary>
        ContactManagerScreen = 45,

        /// <summary>IExpenseReportManager</summary>
        ExpenseReportManager = 46,

        /// <summary>GeneralDocument</summary>
        GeneralDocument = 47,

        /// <summary>BusinessCard</summary>
        BusinessCard = 48,

        /// <summary>IDigitalDocContainer</summary>
        DigitalDocContainer = 49,

        /// <summary>IDigitalDocContainerLineItem</summary>
        DigitalDocContainerLineItem = 50,

        /// <summary>IDigitalCabinet</summary>
        DigitalCabinet = 51,

        /// <summary>IDigitalCabinetLineItem</summary>
        DigitalCabinetLineItem = 52,

        /// <summary>IDigitalDoc</summary>
        DigitalDoc = 53,

        /// <summary>IDigitalDocLineItem</summary>
        DigitalDocLineItem = 54,

        /// <summary>IImage</summary>
        Image = 55,

        /// <summary>DocumentImageManager</summary>
        DocumentImageManager = 56,

        /// <summary>IRecycleBin</summary>
        RecycleBin = 57,

        /// <summary>IListItem</summary>
        ListItem = 58,

        /// <summary>IGridDescriptorManager</summary>
        GridDescriptorManager = 59,

        /// <summary>IListManager</summary>
        ListManager = 60,

        /// <summary>IDescriptorNameManager</summary>
        DescriptorNameManager = 61,

        /// <summary>IDescriptorName</summary>
        DescriptorName = 62,

        /// <summary>IExportMappingManager</summary>
        ExportMappingManager = 63,

        /// <summary>IExportMapping</summary>
        ExportMapping = 64,

        /// <summary>
        /// ExcelMapManager and ExcelMap (65, 66) follow the same manager-then-item pairing as
        /// ExportMappingManager and ExportMapping (63, 64).
        /// </summary>
        ExcelMapManager = 65,

        ExcelMap = 66,


        /// <summary>
        /// Across this Id block, each member sits exactly 33 below the member of the same name
        /// without the Id suffix. For example, ClientNameId is 69 and ClientName is 102, and
        /// TaxScheduleId is 99 and TaxSchedule is 132. A new pair added here breaks that pattern
        /// unless it keeps the 33 gap.
        /// </summary>
        ClientNameId = 69,

        CountryId = 70,

        ExpenseCategoryId = 74,

        LocationNameId = 75,

        PaymentTypeId = 76,

        ProjectNameId = 77,

        PurposeNameId = 78,

        StateId = 80,

        VendorNameId = 81,

        UserId = 82,

        ActionTypeId = 84,

        CityId = 86,

        ContactTypeId = 87,

        MeetingPointId = 89,

        PhoneTypeId = 90,

        PrefixId = 91,

        SuffixId = 92,

        TitleId = 93,

        CabinetNameId = 95,

        DrawerNameId = 96,

        TaxScheduleId = 99,

        /// <summary>
        /// The name members from here down to TaxSchedule mirror the Id block above. Each is 33
        /// higher than its Id, and the gaps are the same.
        /// </summary>
        ClientName = 102,

        Country = 103,

        ExpenseCategory = 107,

        LocationName = 108,

        PaymentType = 109,

        ProjectName = 110,

        PurposeName = 111,

        State = 113,

        VendorName = 114,

        User = 115,

        ActionType = 117,

        City = 119,

        ContactType = 120,

        MeetingPoint = 122,

        PhoneType = 123,

        Prefix = 124,

        Suffix = 125,

        Title = 126,

        CabinetName = 128,

        DrawerName = 129,

        TaxSchedule = 132,

        /// <summary>
        /// DESCRIPTOR_TYPE_START (133) and DESCRIPTOR_TYPE_END (137) bracket UserDescriptor,
        /// ReceiptDescriptor and ExpenseReportDescriptor (134 to 136). A check that excludes both
        /// bounds matches exactly those three members.
        /// </summary>
        DESCRIPTOR_TYPE_START = 133,

        UserDescriptor = 134,

        ReceiptDescriptor = 135,

        ExpenseReportDescriptor = 136,

        /// <summary>
        /// This upper bound is one past ExpenseReportDescriptor. A fourth descriptor inside the
        /// range would need 137, which this member already holds, so the bound would have to move.
        /// </summary>
        DESCRIPTOR_TYPE_END = 137,

        /// <summary>IAirComment</summary>
        AirComment = 138,

        /// <summary>ICarRentalComment</summary>
        CarRentalComment = 139,

        /// <summary>IExpenseReportComment</summary>
        ExpenseReportComment = 141,

        /// <summary>IDigitalCabinetComment</summary>
        DigitalCabinetComment = 142,

        /// <summary>IDigitalDocComment</summary>
        DigitalDocComment = 143,

        /// <summary>IFuelComment</summary>
        FuelComment = 144,

        /// <summary>IGeneralComment</summary>
        GeneralComment = 145,

        /// <summary>ILodgingComment</summary>
        LodgingComment = 146,

        /// <summary>IMealsComment</summary>
        MealsComment = 147,

        /// <summary>IPhoneComment</summary>
        PhoneComment = 148,

        /// <summary>ITaxiComment</summary>
        TaxiComment = 149,

        /// <summary>IVendorComment</summary>
        VendorComment = 150,

        /// <summary>ISplitComment</summary>
        SplitComment = 151,

        /// <summary>ISplitCommentVisisbleID</summary>
        SplitCommentVisisbleID = 152,

        /// <summary>ERMContainerDescriptor</summary>
        ERMContainerDescriptor = 153,

        /// <summary>ERMDocumentDescriptor</summary>
        ERMDocumentDescriptor = 154,

        /// <summary>UserProfileDescriptor</summary>
        UserProfileDescriptor = 155,

        /// <summary>ReportDescriptor</summary>
        ReportDescriptor = 156,

        /// <summary>CMGridDescriptor</summary>
        CMGridDescriptor = 157,

        /// <summary>CMInfoDescriptor</summary>
        CMInfoDescriptor = 158,

        /// <summary>CMActionItemDescriptor</summary>
        CMActionItemDescriptor = 159,

        /// <summary>RMContainerDescriptor</summary>
        RMContainerDescriptor = 160,

        /// <summary>RMDocumentDescriptor</summary>
        RMDocumentDescriptor = 161,

        /// <summary>DMContainerDescriptor</summary>
        DMContainerDescriptor = 162,

        /// <summary>DMDocumentDescriptor</summary>
        DMDocumentDescriptor = 163,

        /// <summary>IVendorExpenseCategoryLinkManager</summary>
        VendorExpenseCategoryLinkManager = 164,

        /// <summary>IVendorExpenseCategoryLink</summary>
        VendorExpenseCategoryLink = 165,

        /// <summary>IUserSession</summary>
        UserSession,

        /// <summary>ISystemSession</summary>
        SystemSession,

        /// <summary>IFormTips</summary>
        FormTips = 168,

        /// <summary>IFormTipManager</summary>
        FormTipManager = 169,

        /// <summary>ISYSTEM</summary>
        SYSTEM = 170,

        /// <summary>Object Manager</summary>
        ObjectManager = 171,

        /// <summary>In Progress Dialog</summary>
        InProgressDialog = 172,

        /// <summary>
        /// NOTHING holds an ordinary value (173) in the middle of the sequence; it is not zero and
        /// not the last member.
        /// </summary>
        NOTHING = 173,

        /// <summary>ITaxManagerScreen</summary>
        TaxManagerScreen = 174,


        /// <summary>
        /// These four recycle-bin members, 176 to 179, pair with DigitalDoc (53),
        /// DigitalDocLineItem (54), DigitalDocContainer (49) and DigitalDocContainerLineItem (50).
        /// They sit far from their live counterparts, unlike the earlier RecycleBin members.
        /// </summary>
        RecycleBinDigitalDoc = 176,

        RecycleBinDigitalDocLineItem = 177,

        RecycleBinDigitalDocContainer = 178,

        RecycleBinDigitalDocContainerLineItem = 179,

        /// <summary>
        /// Author (180) and the lookups down to DigDocConUserLookup2 (187) have Id members exactly
        /// 8 higher. For example, Author is 180 and AuthorId is 188, and DigitalDocTopic is 182 and
        /// DigitalDocTopicId is 190.
        /// </summary>
        Author = 180,

        DigitalDocTopic = 182,
        DigitalDocType = 183,

        DigDocUserLookup1 = 184,
        DigDocUserLookup2 = 185,


        DigDocConUserLookup1 = 186,
        DigDocConUserLookup2 = 187,


        /// <summary>
        /// AuthorId through DigDocConUserLookup2Id (188 to 195) keep the offset of 8 from the
        /// members above, including the gap at 189 that mirrors the gap at 181.
        /// </summary>
        AuthorId = 188,

        DigitalDocTopicId = 190,

        DigitalDocTypeId = 191,

        DigDocUserLookup1Id = 192,
        DigDocUserLookup2Id = 193,

        DigDocConUserLookup1Id = 194,
        DigDocConUserLookup2Id = 195,

        /// <summary>
        /// From here to DDMDocumentDescriptorManager (203), the values run without gaps.
        /// </summary>
        DMGridDescriptorManager = 196,

        DigitalDocContainerDescriptor = 197,

        DigitalDocDescriptor = 198,

        DDContainer = 199,

        RecycleBinDDContainer = 200,

        DigitalDocManagerScreen = 201,

        DDMContainerDescriptorManager = 202,

        DDMDocumentDescriptorManager = 203,

        TaxPrepGeneralComment = 204,

        TaxPrepChildCareComment = 205,

        TaxPrepStocksBondsSellComment = 206,

        /// <summary>
        /// From this point each Id comes first and its name member takes the next value. For
        /// example, ContactNameId is 207 and ContactName is 208, and SentToId is 209 and SentTo is
        /// 210.
        /// </summary>
        ContactNameId = 207,

        ContactName = 208,

        SentToId = 209,

        SentTo = 210,

        ReceivedFromId = 211,

        ReceivedFrom = 212,

        DigitalDocContainerComment = 213,

        /// <summary>
        /// The three full-screen members take consecutive values, 214 to 216, in the order ER, CM,
        /// DM.
        /// </summary>
        FullScreen_ER = 214,
        FullScreen_CM = 215,
        FullScreen_DM = 216,

        /// <summary>
        /// QuickenAccountId and QuickenAccount (217, 218) follow the Id-then-name pattern with an
        /// offset of 1.
        /// </summary>
        QuickenAccountId = 217,

        QuickenAccount = 218,

        ExportDocumentHistory = 219,

        /// <summary>
        /// Inbox (220) is the last member before the contact first and last name pairs, which
        /// continue the Id-then-name pattern with an offset of 1 (221 to 224).
        /// </summary>
        Inbox = 220,

        /// <summary>Contact first and last name lists, kept with the contact name list</summary>
        ContactFirstNameId = 221,
        ContactFirstName = 222,
        ContactLastNameId = 223,
        ContactLastName = 224,


    }

    /// <summary>
    /// The members take implicit values: SplashScreen is 0, Neatris is 1 and InProgress is 2.
    /// </summary>
    public enum enumThreads { SplashScreen, Neatris, InProgress };

    /// <summary>
    /// Declared without an access modifier, so the interface is internal to its assembly. It groups
    /// four thread lifecycle operations that an implementer must provide.
    /// </summary>
    interface inThreadedObject
    {
        void ThreadStart();

        void ThreadSuspend();

        void ThreadResume();

        void ThreadAbort();
    }

    /// <summary>
    /// Every property is read-only. SaveEnteredData takes the same three values that UserFullName,
    /// UserEmail and SerialNumber expose, and RemoveEnteredSerialNumber clears just the serial
    /// number.
    /// </summary>
    public interface inXheoLicenseHelper
    {
        string SerialNumber { get; }

        string UserFullName { get; }

        string UserEmail { get; }

        string ProductName { get; }

        string ProductVersion { get; }

        string MachineProfileHash { get; }

        /// <summary>
        /// Takes the serial number as an argument, so a candidate value can be checked without
        /// reading SerialNumber.
        /// </summary>
        bool SerialNumberIsValid(string serialNumber);

        void SaveEnteredData(string userFullName, string userEmail, string serialNumber);

        void RemoveEnteredSerialNumber();

        /// <summary>
        /// Takes no arguments, unlike inActivationServer.LicenseIsValid, which needs all six values
        /// passed in.
        /// </summary>
        bool LicenseIsValid();
    }

    /// <summary>
    /// Extends IDisposable, so every implementer must provide Dispose, and a caller can hold an
    /// instance in a using block.
    /// </summary>
    public interface inActivationServer : IDisposable
    {
        /// <summary>
        /// The parameters line up with read-only properties of inXheoLicenseHelper: ProfileHash
        /// with MachineProfileHash, email with UserEmail, product with ProductName, and
        /// productVersion with ProductVersion.
        /// </summary>
        bool LicenseIsValid(string ProductKey,
            string ProfileHash,
            string Username,
            string email,
            string product,
            string productVersion);
    }
}
