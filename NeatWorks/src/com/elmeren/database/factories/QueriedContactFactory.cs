/*
 * Keeps a fixed SQL query and, on each load, passes it with false to
 * ccContactFactory.SetupContacts.
 */
using System.Collections;

namespace com.elmeren.database.factories
{
    class QueriedContactFactory : IContactFactory
    {
        private readonly string _query;

        public QueriedContactFactory(string query)
        {
            _query = query;
        }

        public ArrayList LoadContacts()
        {
            return ccContactFactory.SetupContacts(_query, false);
        }
    }
}
