/*
 * Lists five database operation kinds; the default value 0 is DBPStandardFindQuery.
 */
namespace com.elmeren.database.sql
{
    public enum enumDBOperations
    {
        DBPStandardFindQuery,
        Save,
        Delete,
        SelectTopOrderedBy,
        DBCommand2
    }
}
