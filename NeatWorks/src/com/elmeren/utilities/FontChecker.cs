using System;
using System.Drawing;

namespace com.elmeren.utilities
{
    /// <summary>
    /// Checks, before any window opens, that the fonts the windows are drawn with can be used: a
    /// missing or damaged font makes drawing throw later ("does not support style Regular").
    /// Where the system draws a font with a substitute (fontconfig under X11), the substitute is
    /// what gets checked.
    /// </summary>
    internal static class FontChecker
    {
        /// <summary>
        /// The fonts of the program's forms and controls.
        /// </summary>
        private static readonly string[] asFONT_SET = { "Microsoft Sans Serif", "Tahoma", "Arial" };

        /// <summary>
        /// Returns the name of the first font that cannot be used, or "" when all can.
        /// bCheckBold also requires the bold style (headers and captions use it).
        /// </summary>
        public static string CheckFontSet(bool bCheckBold)
        {
            foreach (string sFontName in asFONT_SET)
            {
                if (!FontIsUsable(sFontName, bCheckBold))
                {
                    return sFontName;
                }
            }
            return "";
        }

        private static bool FontIsUsable(string sFontName, bool bCheckBold)
        {
            try
            {
                using (FontFamily oFamily = new FontFamily(sFontName))
                {
                    if (!oFamily.IsStyleAvailable(FontStyle.Regular) ||
                        (bCheckBold && !oFamily.IsStyleAvailable(FontStyle.Bold)))
                    {
                        return false;
                    }
                    using (Font oFont = new Font(oFamily, 8.25f, FontStyle.Regular))
                    using (Bitmap oBitmap = new Bitmap(1, 1))
                    using (Graphics oGraphics = Graphics.FromImage(oBitmap))
                    {
                        return oGraphics.MeasureString("Ag", oFont).Height > 0;
                    }
                }
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }
}
