using System;

namespace ElmeRen.Core.Utilities
{
	/// <summary>
	/// Utilities used for formatting strings
	/// </summary>
	public class StringUtils
	{
		public static string SanitizeForRegex(string input)
		{
			string output = input;
			output = output.Replace("\\", "\\\\");
			output = output.Replace("*", "\\*");
			output = output.Replace("+", "\\+");
			output = output.Replace(".", "\\.");
			output = output.Replace("[", "\\[");
			output = output.Replace("]", "\\]");
			output = output.Replace("(", "\\(");
			output = output.Replace(")", "\\)");
			output = output.Replace("?", "\\?");
			output = output.Replace("|", "\\|");
			output = output.Replace("^", "\\^");
			output = output.Replace("$", "\\$");
			output = output.Replace("{", "\\{");
			output = output.Replace("}", "\\}");

			return output;
		}

		public static bool IsNumber(string strNumber)
		{
			decimal value;
			return decimal.TryParse(strNumber, out value);
		}

		/// <summary>
		/// This returns some lines above, below, or around the current index
		/// it will not include partial lines
		/// </summary>
		/// <param name="Source">the whole string to process (this could be the whole document)</param>
		/// <param name="TargetIndex">the specific position into the string you need lines around</param>
		/// <param name="LinesAbove">how many lines above the index</param>
		/// <param name="LinesBelow">how many lines below the index</param>
		/// <param name="options">StringSplitOptions as applied to splitting the string into lines</param>
		/// <param name="LineDelimiter">the string used to delimit each line.  This can be the delimiter you are using to create a line from</param>
		/// <returns></returns>
		public static string GetSurroundingLines(string Source, int TargetIndex, int LinesAbove, int LinesBelow, StringSplitOptions options, string LineDelimiter)
		{
			if (TargetIndex < 0 || TargetIndex >= Source.Length)
				return "";

			int i = 0;
			int CharCount = 0;
			string Result = "";
			string[] Lines = Source.Split(new string[] { LineDelimiter }, options);

			for (i = 0; i < Lines.Length; ++i)
			{
				CharCount = Source.IndexOf(Lines[i], CharCount, StringComparison.Ordinal) + Lines[i].Length + LineDelimiter.Length;

				if (CharCount > TargetIndex)
				{
					string NearbyAbove = "";
					string NearbyBelow = "";
					int LineAboveStart = 0;
					int LineBelowEnd = 0;
					int LineCounter = 0;

					// if too many lines above, then stay in bounds
					LineAboveStart = i - LinesAbove;
					if (LineAboveStart < 0)
						LineAboveStart = 0;

					LineBelowEnd = i + LinesBelow;
					if (LineBelowEnd > Lines.Length - 1)
						LineBelowEnd = Lines.Length - 1;

					// if the target range is at the end of a line, then start before that line
					if (CharCount - LineDelimiter.Length <= TargetIndex)
					{
						++LineAboveStart;
					}
					for (LineCounter = LineAboveStart; LineCounter < i; ++LineCounter)
						NearbyAbove += Lines[LineCounter] + LineDelimiter;

					for (LineCounter = i + 1; LineCounter <= LineBelowEnd; ++LineCounter)
						NearbyBelow += Lines[LineCounter] + LineDelimiter;

					NearbyBelow = NearbyBelow.Trim(LineDelimiter.ToCharArray());

					Result = NearbyAbove + Lines[i] + LineDelimiter + NearbyBelow;
					break;
				}

			}

			return Result;
		}

		/// <summary>
		/// This returns some lines above, below, or around the current index
		/// it will not include partial lines
		/// This calls the overloaded GetSurroundingLines() with "\r\n" as default delimiter
		/// </summary>
		/// <param name="Source">the whole string to process (this could be the whole document)</param>
		/// <param name="TargetIndex">the specific position into the string you need lines around</param>
		/// <param name="LinesAbove">how many lines above the index</param>
		/// <param name="LinesBelow">how many lines below the index</param>
		/// <param name="options">StringSplitOptions as applied to splitting the string into lines</param>
		/// <returns></returns>
		public static string GetSurroundingLines(string Source, int TargetIndex, int LinesAbove, int LinesBelow, StringSplitOptions options)
		{
			return GetSurroundingLines(Source, TargetIndex, LinesAbove, LinesBelow, options, "\r\n");
		}

		/// <summary>
		/// This is a subset of GetSurroundingLines() for lines above only
		/// </summary>
		/// <param name="Source">the whole string to process (this could be the whole document)</param>
		/// <param name="TargetIndex">the specific position into the string you need lines around</param>
		/// <param name="NumLines">how many lines above the index</param>
		/// <param name="options">StringSplitOptions as applied to splitting the string into lines</param>
		/// <param name="LineDelimiter">the string used to delimit each line.  This can be the delimiter you are using to create a line from</param>
		/// <returns></returns>
		public static string GetLinesAbove(string Source, int TargetIndex, int NumLines, StringSplitOptions options, string LineDelimiter)
		{
			return GetSurroundingLines(Source, TargetIndex, NumLines, 0, options, LineDelimiter);
		}

		/// <summary>
		/// This is a subset of GetSurroundingLines() for lines above only.
		/// This calls the overloaded GetLinesAbove() with "\r\n" as default delimiter
		/// </summary>
		/// <param name="Source">the whole string to process (this could be the whole document)</param>
		/// <param name="TargetIndex">the specific position into the string you need lines around</param>
		/// <param name="NumLines">how many lines above the index</param>
		/// <param name="options">StringSplitOptions as applied to splitting the string into lines</param>
		/// <returns></returns>
		public static string GetLinesAbove(string Source, int TargetIndex, int NumLines, StringSplitOptions options)
		{
			return GetLinesAbove(Source, TargetIndex, NumLines, options, "\r\n");
		}

		/// <summary>
		/// This is a subset of GetSurroundingLines() for lines below only
		/// </summary>
		/// <param name="Source">the whole string to process (this could be the whole document)</param>
		/// <param name="TargetIndex">the specific position into the string you need lines around</param>
		/// <param name="NumLines">how many lines below the index</param>
		/// <param name="options">StringSplitOptions as applied to splitting the string into lines</param>
		/// <param name="LineDelimiter">the string used to delimit each line.  This can be the delimiter you are using to create a line from</param>
		/// <returns></returns>
		public static string GetLinesBelow(string Source, int TargetIndex, int NumLines, StringSplitOptions options, string LineDelimiter)
		{
			return GetSurroundingLines(Source, TargetIndex, 0, NumLines, options, LineDelimiter);
		}

		/// <summary>
		/// This is a subset of GetSurroundingLines() for lines below only
		/// This calls the overloaded GetLinesBelow() with "\r\n" as default delimiter
		/// </summary>
		/// <param name="Source">the whole string to process (this could be the whole document)</param>
		/// <param name="TargetIndex">the specific position into the string you need lines around</param>
		/// <param name="NumLines">how many lines below the index</param>
		/// <param name="options">StringSplitOptions as applied to splitting the string into lines</param>
		/// <returns></returns>
		public static string GetLinesBelow(string Source, int TargetIndex, int NumLines, StringSplitOptions options)
		{
			return GetLinesBelow(Source, TargetIndex, NumLines, options, "\r\n");
		}
	}
}
