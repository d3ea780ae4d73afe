/*
 * URL column positions; LAST_ELEMENT, 2, equals the number of columns listed.
 */
namespace com.elmeren.user.contacts
{
    public enum enumContactUrl_TableColumns
    {
        ContactUrlID,
        Url,
        LAST_ELEMENT
    }
}
