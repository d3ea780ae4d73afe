/*
 * Email column positions; LAST_ELEMENT, 2, equals the number of columns listed.
 */
namespace com.elmeren.user.contacts
{
    public enum enumContactEmail_TableColumns
    {
        ContactEmailID,
        Email,
        LAST_ELEMENT
    }
}
