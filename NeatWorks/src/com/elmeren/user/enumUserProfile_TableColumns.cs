/*
 * Column positions of the user profile table, numbered 0 to 24 without gaps. LAST_ELEMENT, 25, is
 * the count of listed columns, so an array of that length holds one value per column, indexed by
 * these members.
 */
namespace com.elmeren.user
{
    /// <summary>
    /// The column names of the user profile table.
    /// </summary>
    public enum enumUserProfile_TableColumns
    {
        UserProfileId = 0,
        UserId = 1,
        FirstName = 2,
        LastName = 3,
        Phone1 = 4,
        Phone2 = 5,
        CellPhone = 6,
        FAX = 7,
        Email = 8,
        Street = 9,
        POBox = 10,
        City = 11,
        StateId = 12,
        CountryId = 13,
        PostalCode = 14,
        Web = 15,
        CompanyName = 16,
        Title = 17,
        GroupId = 18,
        LocationNameId = 19,
        EmployeeId = 20,
        SSN = 21,
        MainProfile = 22,
        DateCreated = 23,
        DateModified = 24,
        LAST_ELEMENT = 25
    }
}
