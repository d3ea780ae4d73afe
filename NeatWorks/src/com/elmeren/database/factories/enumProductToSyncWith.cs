/*
 * Lists three sync targets; the default value 0 is Outlook.
 */
namespace com.elmeren.database.factories
{
    public enum enumProductToSyncWith
    {
        Outlook,
        Act,
        Plaxo
    }
}
