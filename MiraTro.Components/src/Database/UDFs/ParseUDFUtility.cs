/*
 * Helper for walking strings of parameters separated by <NwSqlParam> markers.
 */
namespace MiraTro.Components.Database.UDFs
{

    class ParseUDFUtility
    {
        /// <summary>
        /// Cuts currentParam and the following marker off the front of s, then sets index to the
        /// position of the next marker. For example, "5&lt;NwSqlParam&gt;7&lt;NwSqlParam&gt;x" with
        /// "5" leaves "7&lt;NwSqlParam&gt;x" and index 1. s stays shortened even when the method
        /// returns false.
        /// </summary>
        public static bool GetNextParamIndex(string currentParam, ref string s, out int index)
        {
            index = 0;
            s = s.Substring(currentParam.Length);
            if (!s.StartsWith("<NwSqlParam>"))
            {
                return false;
            }
            s = s.Substring("<NwSqlParam>".Length);
            index = s.IndexOf("<NwSqlParam>");
            if (index < 0)
            {
                return false;
            }
            return true;
        }
    }
}
