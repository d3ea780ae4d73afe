/*
 * Evaluates a text-encoded call of the form
 * "DBPUDF_TaxCategoryYear(<NwSqlParam>year<NwSqlParam>id)". Parsing pulls out the year and the tax
 * schedule id, and a series of lookups then pick a year from TaxScheduleYearlyInfo. A string that
 * does not match the form is returned unchanged. The lookup returns 0 when the schedule has no
 * yearly rows. Otherwise it returns the exact year if present, else the smallest later year, else
 * the largest earlier year.
 */
namespace MiraTro.Components.Database.UDFs
{
    using System;

    class BuildTaxCategoryYear
    {
        public static object ParseUDFAndBuildTaxCategoryYear(string inputString)
        {
            int inputDateYearRange = 0, inputTaxSchedId = 0;
            bool pars = ParseBuildTaxCategoryYear(inputString, out inputDateYearRange, out inputTaxSchedId);
            if (!pars)
            {
                return inputString;
            }
            else
            {
                // The result is boxed as object, so callers get either a nullable int or the
                // original string.
                return BuildTaxCategoryYearFromParsedValue(inputDateYearRange, inputTaxSchedId);
            }
        }

        private static int? BuildTaxCategoryYearFromParsedValue(int range, int id)
        {
            int count = -1;
            int? year = null;
            // An unknown schedule returns 0 rather than null.
            count = (int)DatabaseCalls.ExecuteScalar("select count(*) from TaxScheduleYearlyInfo where TaxScheduleId = @TAXSCHEDULEID", new Parameter[] { Parameter.New("@TAXSCHEDULEID", id) }, count);
            if (count == 0)
            {
                return 0;
            }
            year = (int?)DatabaseCalls.ExecuteScalar("select TaxYear from TaxScheduleYearlyInfo where @DATERANGEYEAR = TaxYear and TaxScheduleId = @TAXSCHEDULEID", new Parameter[] { Parameter.New("@TAXSCHEDULEID", id), Parameter.New("@DATERANGEYEAR", range) }, year);
            // Each fallback runs only while year is still null. For example, with rows for 2018
            // and 2020, a year of 2019 gives 2020, a year of 2022 gives 2020, and a year of 2017
            // gives 2018.
            year = year ?? (int?)DatabaseCalls.ExecuteScalar("select MIN(TaxYear) from TaxScheduleYearlyInfo where TaxScheduleId = @TAXSCHEDULEID and TaxYear > @DATERANGEYEAR", new Parameter[] { Parameter.New("@TAXSCHEDULEID", id), Parameter.New("@DATERANGEYEAR", range) }, year);
            year = year ?? (int?)DatabaseCalls.ExecuteScalar("select MAX(TaxYear) from TaxScheduleYearlyInfo where TaxScheduleId = @TAXSCHEDULEID and TaxYear < @DATERANGEYEAR", new Parameter[] { Parameter.New("@TAXSCHEDULEID", id), Parameter.New("@DATERANGEYEAR", range) }, year);
            return year;
        }

        private static bool ParseBuildTaxCategoryYear(string inputString, out int dateYearRange, out int taxScheduleId)
        {
            dateYearRange = 0;
            taxScheduleId = 0;
            // A null inputString throws here rather than returning false.
            if (!inputString.StartsWith("DBPUDF_TaxCategoryYear(<NwSqlParam>") || !inputString.EndsWith(")"))
            {
                return false;
            }
            string s = inputString.Substring("DBPUDF_TaxCategoryYear(<NwSqlParam>".Length);
            int index = s.IndexOf("<NwSqlParam>");
            if (index < 0)
            {
                return false;
            }
            string p1 = s.Substring(0, index);
            // A value that is not numeric leaves dateYearRange at 0, and parsing still goes on to
            // succeed.
            int.TryParse(p1, out dateYearRange);
            s = s.Substring(p1.Length);
            if (!s.StartsWith("<NwSqlParam>"))
            {
                return false;
            }
            s = s.Substring("<NwSqlParam>".Length);
            // The schedule id runs up to the first ")" after the second marker, and any text after
            // it is ignored. For example, "DBPUDF_TaxCategoryYear(<NwSqlParam>2021<NwSqlParam>15)"
            // gives 2021 and 15.
            index = s.IndexOf(")");
            if (index < 0)
            {
                return false;
            }
            p1 = s.Substring(0, index);
            int.TryParse(p1, out taxScheduleId);
            return true;
        }
    }
}
