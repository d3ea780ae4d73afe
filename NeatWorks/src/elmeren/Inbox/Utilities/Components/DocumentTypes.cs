/*
 * Explicit type codes 1 to 8 and 11; 9, 10 and the default 0 name no member.
 */
namespace ElmeRen.Inbox.Utilities.Components
{
    public enum DocumentTypes
    {
        iBUSINESS_CARD = 1,
        iCHECK = 2,
        iEXPENSE_REPORT = 3,
        iEXPENSE_REPORT_TEMPLATE = 4,
        iINVOICE = 5,
        iRECEIPT = 6,
        iEXPENSE_REPORT_DEFAULT = 7,
        iUSER_PROFILE = 8,
        iDIGITAL_DOC = 11,
    }
}
