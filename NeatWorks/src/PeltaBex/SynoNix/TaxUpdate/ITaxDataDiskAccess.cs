/*
 * Writes and reads a TaxDataSet; unlike ITaxDataDbAccess, it has no version query.
 */
using System.Linq.Expressions;

namespace PeltaBex.SynoNix.TaxUpdate
{
    internal interface ITaxDataDiskAccess
    {
        void Write(TaxDataSet data);
        TaxDataSet Read();
    }
}
