/*
 * Reads the current row of an IDataReader into an array of column values.
 */
using System;
using System.Data;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert.Validation
{
    public interface IRowReader
    {
        object[] ReadRowData(IDataReader reader);
    }
}
