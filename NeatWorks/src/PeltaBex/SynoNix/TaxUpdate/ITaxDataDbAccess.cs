/*
 * Stores and loads a TaxDataSet, and reports the Version currently in use.
 */
using System;
using System.Linq.Expressions;

namespace PeltaBex.SynoNix.TaxUpdate
{
    internal interface ITaxDataDbAccess
    {
        void Write( TaxDataSet taxData );
        TaxDataSet Read();
        Version GetCurrentVersionInUse();
    }
}
