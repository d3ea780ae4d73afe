/*
 * Builds a database validator from a table lister, a table validator, and source and destination
 * readers that all share the same table type T.
 */
using System;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert.Validation
{
    public interface IValidatorFactory
    {
        IDatabaseDataValidator GetValidator<T>(ITableLister sourceTableLister, IValidator<T> tableValidator, ITableReader<T> sourceTableReader, ITableReader<T> destinationTableReader);
    }
}
