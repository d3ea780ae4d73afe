/*
 * Runs a select of every column and row of a named table on the given connection and returns an
 * open data reader over the result.
 */
using System.Data;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert.Validation
{
    public class DataReaderTableReader : ITableReader<IDataReader>
    {
        private readonly IDbConnection _connection;

        public DataReaderTableReader(IDbConnection connection)
        {
            _connection = connection;
        }

        public IDataReader ReadTable(string tableName)
        {

            IDbCommand command = _connection.CreateCommand();
            command.CommandText = "select * from " + tableName;

            // SequentialAccess means the caller must read each row's columns in ascending ordinal
            // order and cannot go back to an earlier column.
            IDataReader reader = command.ExecuteReader(CommandBehavior.SequentialAccess);

            return reader;
        }
    }
}
