
/*
 * Exposes one parameterless call, UpdateTaxData, which returns nothing.
 */
namespace PeltaBex.SynoNix.TaxUpdate
{
    internal interface ITaxInfoUpdateController
    {
        void UpdateTaxData();
    }
}
