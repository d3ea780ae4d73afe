/*
 * Looks up tax forms and schedules by ID and year, sets up a user's tax categories for a country,
 * and counts tax documents matching criteria.
 */
using com.elmeren.utilities;

namespace com.elmeren.database.utilities
{
    internal interface ITaxUtil
    {
        ccTaxUtil.TaxFormInfo GetTaxForm(int iScheduleId);
        ccTaxUtil.TaxScheduleYearlyInfo GetTaxScheduleYearlyInfo(int iScheduleId, int iYear);
        ccTaxUtil.TaxFormYearlyInfo GetTaxFormYearlyInfo(int formId, int taxFormYear);
        void InitializeTaxCategories(ccID oUserID, TaxCategoryCountry country);
        int GetTaxDocumentCount(ccMultiValueHashTable oCriteria);
    }
}
