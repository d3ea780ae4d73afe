/*
 * Emulates a SQL function that renders a tax category label as a schedule prefix, two colons and
 * the category name. The public method splits a <NwSqlParam>-delimited call string into an integer
 * schedule id, a form name and a category name. It returns the input unchanged whenever a parse
 * step fails. The private method abbreviates the form name and checks TAXSCHEDULEYEARLYINFO for
 * the schedule's year range.
 */
using System;

namespace MiraTro.Components.Database.UDFs
{
    public class BuildTaxSchedulePrefix
    {
        private const string UdfToken = "DBPUDF_BuildTaxSchedPrefix(<NwSqlParam>";
        private const string ToggleToken = "<NwSqlParam>";
        private const string NoFormSubToken = "No Form";
        private const int NoneTaxCategoryId = -2367;
        private const int NonDeductibleTaxCategoryId = -2375;

        public static string BuildTaxCategoryNamewithTaxSchedulePrefix(string inputstring)
        {
            if (!inputstring.StartsWith(UdfToken)) { return inputstring; }
            string substr = inputstring.Substring(UdfToken.Length);

            int index = substr.IndexOf(ToggleToken);
            if (index < 0) return inputstring;
            string param1 = substr.Substring(0, index);

            int num;
            if (!Int32.TryParse(param1, out num)) return inputstring;

            // The lines after this call treat substr as starting at the second parameter, with
            // index marking its end. A false return leaves the input unchanged.
            if (!ParseUDFUtility.GetNextParamIndex(param1, ref substr, out index)) return inputstring;

            string param2 = substr.Substring(0, index);
            substr = substr.Substring(param2.Length);
            substr = substr.Substring(ToggleToken.Length);

            // Dropping the final character removes the closing parenthesis, so "Meals)" becomes
            // "Meals".
            string param3 = substr.Substring(0, substr.Length - 1);
            return BuildTaxScheduleCategoryNameWithPrefix(num, param2, param3);
        }

        private static string BuildTaxScheduleCategoryNameWithPrefix(Int32 id, String taxFormName, String taxCategoryName)
        {
            string outstr;

            // These two fixed ids always get the No Form prefix, whatever form name is supplied.
            if (id == NoneTaxCategoryId || id == NonDeductibleTaxCategoryId)
            {
                outstr = NoFormSubToken;
            }
            else
            {
                outstr = taxFormName;
                if (outstr != NoFormSubToken)
                {
                    // For example, "Schedule A" becomes "Sch. A" and "Form 1040" becomes "Frm.
                    // 1040".
                    outstr = outstr.Replace("Schedule", "Sch.");
                    outstr = outstr.Replace("Form", "Frm.");

                    Int32 minYear = -1;

                    minYear = (int)DatabaseCalls.ExecuteScalar(
                        "SELECT MIN(TAXYEAR) FROM TAXSCHEDULEYEARLYINFO WHERE TAXSCHEDULEID = @TAXSCHEDULEID",
                        Parameter.New("@TAXSCHEDULEID", id),
                        minYear);
                    Int32 maxYear = -1;
                    maxYear = (int)DatabaseCalls.ExecuteScalar(
                            "SELECT MAX(TAXYEAR) FROM TAXSCHEDULEYEARLYINFO WHERE TAXSCHEDULEID = @TAXSCHEDULEID",
                            Parameter.New("@TAXSCHEDULEID", id),
                            maxYear);
                    // A schedule whose earliest and latest recorded tax year are both 2005 is
                    // marked "(not used)".
                    if (minYear == 2005 && maxYear == 2005)
                    {
                        outstr = outstr + " (not used)";
                    }
                }
            }

            // For example, id 10 with "Schedule C" and "Meals" gives "Sch. C::Meals", with " (not
            // used)" inserted before the colons when the year check matches.
            return outstr + "::" + taxCategoryName;
        }
    }
}
