/*
 * Loads expense reports as a typed list of ccExpenseReport objects.
 */
using System.Collections.Generic;
using com.elmeren.containers;

namespace com.elmeren.database.factories
{
    internal interface IExpenseReportFactory
    {
        List<ccExpenseReport> LoadExpenseReports();
    }
}
