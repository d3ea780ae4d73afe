/*
 * Phone column positions; LAST_ELEMENT, 3, equals the number of columns listed.
 */
namespace com.elmeren.user.contacts
{
    public enum enumContactPhone_TableColumns
    {
        ContactPhoneID,
        PhoneTypeId,
        SimpleNumber,
        LAST_ELEMENT
    }
}
