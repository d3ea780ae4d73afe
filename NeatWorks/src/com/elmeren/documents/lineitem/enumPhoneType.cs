/*
 * Five consecutive negative IDs, -439 to -435; the default value 0 matches none.
 */
namespace com.elmeren.documents.lineitem
{
    public enum enumPhoneType
    {
        Work = -439,
        Mobile = -438,
        Fax = -437,
        Home = -436,
        Other = -435
    }
}
