using System;

namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
    /// <summary>
    /// string utilities class
    /// </summary>
    internal class StringUtils
    {
        /// <summary>
        /// returns string that is sanitized to use with regular expressions
        /// for most symbols this just puts a \ before it
        /// for other symbols where \ put in front does nothing this does something different
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string SanitizeForRegex(string input)
        {
            string output = input;

            //actually replace \ with \\
            output = output.Replace(@"\", @"\\");

            //put \ in front of the rest
            output = output.Replace("*", @"\*");
            // These characters, including | ^ $ { }, are escaped so they match literally.
            output = output.Replace("+", @"\+");
            output = output.Replace("|", @"\|");
            output = output.Replace("^", @"\^");
            output = output.Replace("$", @"\$");
            output = output.Replace("{", @"\{");
            output = output.Replace("}", @"\}");
            output = output.Replace(".", @"\.");

            output = output.Replace("[", @"\[");
            output = output.Replace("]", @"\]");

            output = output.Replace("(", @"\(");
            output = output.Replace(")", @"\)");

            output = output.Replace("?", @"\?");

            return output;
        }

        /// <summary>
        /// returns true if the string is a number
        /// </summary>
        /// <param name="strNumber"></param>
        /// <returns></returns>
        public static bool IsNumber(string strNumber)
        {
            decimal result;

            // Parsing follows the current culture, so separators such as "1,000" may be accepted.
            return decimal.TryParse(strNumber, out result);
        }

        /// <summary>
        /// get some number of lines above and some number of lines below the specified index
        /// pass StringSplitOptions.None for options to keep empty lines
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="TargetIndex"></param>
        /// <param name="LinesAbove"></param>
        /// <param name="LinesBelow"></param>
        /// <param name="options"></param>
        /// <param name="LineDelimiter"></param>
        /// <returns></returns>
        public static string GetSurroundingLines(string Source, int TargetIndex, int LinesAbove, int LinesBelow, StringSplitOptions options, string LineDelimiter)
        {
            // An index outside the text returns an empty string, never throws.
            if (TargetIndex < 0 || TargetIndex >= Source.Length)
            {
                return "";
            }

            int tempIndex = 0;
            string TargetLine = "";
            string[] AllLines = Source.Split(new string[] { LineDelimiter }, options);
            for (int i = 0; i < AllLines.Length; i++)
            {
                // tempIndex is the position just past line i and its delimiter; the first line
                // whose end passes TargetIndex holds the target.
                tempIndex = Source.IndexOf(AllLines[i], tempIndex, StringComparison.Ordinal) + AllLines[i].Length + LineDelimiter.Length;
                if (tempIndex > TargetIndex)
                {
                    string UpperLines = "";
                    string LowerLines = "";
                    int IndexOfFirstLineAbove = i - LinesAbove;
                    if (IndexOfFirstLineAbove < 0)
                    {
                        IndexOfFirstLineAbove = 0;
                    }
                    int IndexOfLastLineBelow = i + LinesBelow;
                    if (IndexOfLastLineBelow > AllLines.Length - 1)
                    {
                        IndexOfLastLineBelow = AllLines.Length - 1;
                    }
                    // When the index lands on the delimiter itself, one fewer line above is
                    // included.
                    if (tempIndex - LineDelimiter.Length <= TargetIndex)
                    {
                        IndexOfFirstLineAbove += 1;
                    }
                    for (int aboveCounter = IndexOfFirstLineAbove; aboveCounter < i; aboveCounter++)
                    {
                        UpperLines += AllLines[aboveCounter] + LineDelimiter;
                    }
                    for (int belowCounter = i + 1; belowCounter <= IndexOfLastLineBelow; belowCounter++)
                    {
                        LowerLines += AllLines[belowCounter] + LineDelimiter;
                    }
                    // Trims delimiter characters from both ends of the lines below; the target
                    // line always keeps its trailing delimiter.
                    LowerLines = LowerLines.Trim(LineDelimiter.ToCharArray());
                    TargetLine = UpperLines + AllLines[i] + LineDelimiter + LowerLines;
                    break;
                }
            }
            return TargetLine;
        }

        ///<summary>
        /// This is the same as above, using "\r\n" as the line delimiter.
        ///</summary>
        public static string GetSurroundingLines(string Source, int TargetIndex, int LinesAbove, int LinesBelow, StringSplitOptions options)
        {
            return GetSurroundingLines(Source, TargetIndex, LinesAbove, LinesBelow, options, "\r\n");
        }

        /// <summary>
        /// get some number of lines above the specified index
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="TargetIndex"></param>
        /// <param name="NumLines"></param>
        /// <param name="options"></param>
        /// <param name="LineDelimiter"></param>
        /// <returns></returns>
        public static string GetLinesAbove(string Source, int TargetIndex, int NumLines, StringSplitOptions options, string LineDelimiter)
        {
            // With zero lines below, the result is the lines above followed by the target line.
            return GetSurroundingLines(Source, TargetIndex, NumLines, 0, options, LineDelimiter);
        }

        public static string GetLinesAbove(string Source, int TargetIndex, int NumLines, StringSplitOptions options)
        {
            return GetLinesAbove(Source, TargetIndex, NumLines, options, "\r\n");
        }

        /// <summary>
        /// get some number of lines below the specified index
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="TargetIndex"></param>
        /// <param name="NumLines"></param>
        /// <param name="options"></param>
        /// <param name="LineDelimiter"></param>
        /// <returns></returns>
        public static string GetLinesBelow(string Source, int TargetIndex, int NumLines, StringSplitOptions options, string LineDelimiter)
        {
            return GetSurroundingLines(Source, TargetIndex, 0, NumLines, options, LineDelimiter);
        }

        public static string GetLinesBelow(string Source, int TargetIndex, int NumLines, StringSplitOptions options)
        {
            return GetLinesBelow(Source, TargetIndex, NumLines, options, "\r\n");
        }
    }
}
