/*
 * User access column positions 0 to 4; LAST_ELEMENT, 5, equals their count.
 */
using com.elmeren.utilities;

namespace com.elmeren.user.security
{
    public enum enumUserAccess_TableColumns
    {
        UserId,
        LoginName,
        DateCreated,
        FirstName,
        LastName,
        LAST_ELEMENT
    }
}
