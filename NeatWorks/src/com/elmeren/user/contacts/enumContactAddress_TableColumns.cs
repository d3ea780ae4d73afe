/*
 * Address column positions from 0; LAST_ELEMENT, 7, equals the number of columns listed.
 */
namespace com.elmeren.user.contacts
{
    public enum enumContactAddress_TableColumns
    {
        ContactAddressID,
        Street1,
        Street2,
        CityId,
        StateId,
        CountryId,
        Zip,
        LAST_ELEMENT
    }
}
