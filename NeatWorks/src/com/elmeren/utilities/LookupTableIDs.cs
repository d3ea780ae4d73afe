using System;
using com.elmeren.database.utilities;

//was formally known as ListFactory
namespace com.elmeren.utilities
{
    /// <summary>
    /// All of the lookup tables that MiraTro users
    /// The IDs map to the IDs on a given NR Object
    /// </summary>
    public enum LookupTableIDs
    {
        /// <summary>
        /// These values are matched against the IDs kept on objects, so they must never be
        /// renumbered.
        /// </summary>
        ClientName = 2,
        ExpenseCategory = 6,
        LocationName = 7,
        PaymentType = 8,
        ProjectName = 9,
        PurposeName = 10,
        VendorName = 11,
        UserName = 12,
        Prefix = 14,
        /// <summary>
        /// Members without a value count on from the one before, so Suffix is 15, Title 16,
        /// MeetingPoint 17, ContactType 18 and ActionType 19.
        /// </summary>
        Suffix,
        Title,
        MeetingPoint,
        ContactType,
        ActionType,
        PhoneType = 22,
        City = 24,
        CabinetName = 27,
        /// <summary>
        /// DrawerName comes right after CabinetName, so it is 28.
        /// </summary>
        DrawerName,
        Country = 31,
        State = 33,
        TaxSchedule = 35,
        Author = 36,
        DigitalDocTopic =  38,
        /// <summary>
        /// The implicit run goes on from DigitalDocTopic at 38, so DigitalDocType is 39,
        /// DigDocUserLookup1 40, DigDocUserLookup2 41, DigDocConUserLookup1 42,
        /// DigDocConUserLookup2 43 and QuickenAccount 44.
        /// </summary>
        DigitalDocType,
        /// <summary>
        /// user lookup one in the digital document object
        /// </summary>
        DigDocUserLookup1,
        /// <summary>
        /// user lookup two in the digital document object
        /// </summary>
        DigDocUserLookup2,
        /// <summary>
        /// user lookup one in the digital document container object
        /// </summary>
        DigDocConUserLookup1,
        /// <summary>
        /// user lookup two in the digital document container object
        /// </summary>
        DigDocConUserLookup2,
        QuickenAccount,
        /// <summary>
        /// ContactName sits far from the rest at 999, so the implicit numbering above cannot reach
        /// it.
        /// </summary>
        ContactName = 999
    }
}
