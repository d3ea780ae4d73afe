/*
 * Sets up a grid configuration for one TaxCategoryCountry value.
 */
namespace com.elmeren.database.utilities
{
    internal interface IGridConfigurationIncludingTaxCountry
    {
        void InitializeGridConfiguration(TaxCategoryCountry country);
    }
}
