/*
 * Turns a SQL text fragment into the output of a UDF-emulating builder when it matches one of two
 * known wrapper calls; any other fragment is returned unchanged.
 */
using System;
using MiraTro.Components.Database.UDFs;

namespace MiraTro.Components.Database
{
    class DatabaseUDF
    {
        public static object ParseAndModifyForUDF(string s)
        {
            if (s.StartsWith("DBPUDF_BuildTaxSchedPrefix(<NwSqlParam>") &&
                s.EndsWith(")"))
            {
                return BuildTaxSchedulePrefix.BuildTaxCategoryNamewithTaxSchedulePrefix(s);
            }
            else if (s.StartsWith("DBPUDF_TaxCategoryYear(<NwSqlParam>")
                && s.EndsWith(")"))
            {
                return BuildTaxCategoryYear.ParseUDFAndBuildTaxCategoryYear(s);
            }
            else
            {
                // A string must match both a known prefix and a closing parenthesis to be
                // rewritten; anything else passes through as is.
                return s;
            }

        }
    }
}
