/*
 * Returns the names of the tables of a database as a list.
 */
using System;
using System.Collections.Generic;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert.Validation
{
    public interface ITableLister
    {
        List<string> GetTables();
    }
}
