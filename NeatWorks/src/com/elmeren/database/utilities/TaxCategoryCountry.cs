/*
 * USAndCanada, 3, is the bitwise OR of US and Canada; default 0 names none.
 */
namespace com.elmeren.database.utilities
{
    internal enum TaxCategoryCountry
    {
        US = 1,
        Canada = 2,
        USAndCanada = 3
    }
}
