/*
 * Loads contacts as an untyped ArrayList, so element types go unchecked at compile time.
 */
using System.Collections;

namespace com.elmeren.database.factories
{
    internal interface IContactFactory
    {
        ArrayList LoadContacts();
    }
}
