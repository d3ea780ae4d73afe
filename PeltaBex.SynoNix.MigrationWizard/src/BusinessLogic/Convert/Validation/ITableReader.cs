/*
 * Reads a named table into a value of type T, where the implementer chooses T.
 */
using System;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert.Validation
{
    public interface ITableReader<T>
    {
        T ReadTable(string tableName);
    }
}
