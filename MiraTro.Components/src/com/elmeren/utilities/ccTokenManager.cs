using System;
using System.Windows.Forms;

namespace com.elmeren.utilities
{
    public static class ccTokenManager
    {
        /// <summary>
        /// Null comes back unchanged. Each token is replaced wherever it appears; ProdName and
        /// ProdVer come from the assembly's product attributes, and VisibleProdName is fixed.
        /// </summary>
        public static string DeTokenize(string text)
        {
            if (text == null)
            {
                return text;
            }

            // The main place this is used is in the displayed text to the user
            // in the about box. We are changing the displayed text this way to
            // avoid changing the code in the ccProductManager which relies on
            // this text value.
            text = DoReplace(text, "{ProdName}", Application.ProductName);
            text = DoReplace(text, "{ProdVer}", Application.ProductVersion);
            text = DoReplace(text, "{VisibleProdName}", "SynoNix");

            return text;
        }

        private static string DoReplace(string text, string token, string value)
        {
            if (text.Contains(token))
            {
                text = text.Replace(token, value);
            }

            return text;
        }
    }
}
