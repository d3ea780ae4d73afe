using System;
using System.Globalization;

namespace com.elmeren.printing
{
    /// <summary>
    /// Text helpers for the printed reports.
    /// </summary>
    internal static class ccReportHelper
    {
        /// <summary>
        /// Turns a printed money value back into a plain number text: the currency symbol, group
        /// separators and blanks go, and "(12.50)" becomes "-12.50". An empty value gives "0".
        /// </summary>
        public static string cleanStringDollar(string sText)
        {
            if (sText == null)
            {
                return "0";
            }

            NumberFormatInfo oFormat = NumberFormatInfo.CurrentInfo;
            string sClean = sText.Replace(oFormat.CurrencySymbol, "").Replace("$", "")
                .Replace(oFormat.CurrencyGroupSeparator, "").Replace(" ", "").Trim();

            if (sClean.StartsWith("(") && sClean.EndsWith(")"))
            {
                sClean = "-" + sClean.Substring(1, sClean.Length - 2);
            }

            if (sClean.Length == 0)
            {
                return "0";
            }

            return sClean;
        }
    }
}
