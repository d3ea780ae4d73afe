/*
 * Converts between an XML string and a TaxDataSet in both directions.
 */
using System.Linq.Expressions;

namespace PeltaBex.SynoNix.TaxUpdate
{
    internal interface ITaxDataSetParser
    {
        TaxDataSet Parse( string xml );
        string Compose( TaxDataSet taxDataSet );
    }
}
