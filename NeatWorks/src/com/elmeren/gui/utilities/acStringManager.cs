using System.Text;

namespace com.elmeren.gui.utilities
{
    /// <summary>
    /// Text clean-up for strings shown to the user.
    /// </summary>
    internal abstract class acStringManager
    {
        /// <summary>
        /// The text without control characters (other than line breaks and tabs), which a label
        /// cannot show; null gives an empty string.
        /// </summary>
        public static string filterInputString(string sInput)
        {
            if (sInput == null)
            {
                return "";
            }

            StringBuilder oBuilder = new StringBuilder(sInput.Length);
            foreach (char c in sInput)
            {
                if (!char.IsControl(c) || c == '\n' || c == '\r' || c == '\t')
                {
                    oBuilder.Append(c);
                }
            }
            return oBuilder.ToString();
        }
    }
}
