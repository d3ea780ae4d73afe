/*
 * Compares the data of two databases table by table. The table names come from the source lister
 * only. For each name, a reader is opened on the source and another on the destination, and both
 * are passed with the name to the table validator. T is the data shape that the readers produce
 * and the validator consumes, for example an IDataReader.
 */
namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert.Validation
{
    internal class DatabaseDataValidator<T> : IDatabaseDataValidator
    {
        private readonly ITableLister _sourceTableLister;
        private readonly IValidator<T> _tableValidator;

        private readonly ITableReader<T> _sourceTableReader;
        private readonly ITableReader<T> _destinationTableReader;

        public DatabaseDataValidator(ITableLister sourceTableLister, IValidator<T> tableValidator, ITableReader<T> sourceTableReader, ITableReader<T> destinationTableReader)
        {
            _sourceTableLister = sourceTableLister;
            _tableValidator = tableValidator;
            _sourceTableReader = sourceTableReader;
            _destinationTableReader = destinationTableReader;
        }

        public void Validate()
        {
            var tables = _sourceTableLister.GetTables();

            foreach(var table in tables)
            {
                var sourceData = _sourceTableReader.ReadTable(table);
                // The destination table is looked up by the same name as the source table, so both
                // databases must use matching table names.
                var destinationData = _destinationTableReader.ReadTable(table);

                _tableValidator.Validate(sourceData, destinationData, table);
            }
        }
    }
}
