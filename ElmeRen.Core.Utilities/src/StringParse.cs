/*
 * Helpers for text scanning that find web and email addresses. Fixed-size parallel start and
 * length arrays act as a table of matches, with -1 in a start slot marking it free. One helper
 * blanks out a recorded web match, and others check text around a match for an @, ® or © mark. The
 * rest repair common URL typos. Most methods catch all exceptions and return their current or
 * original string, or true for PresenceOfAtSymbol.
 */
using System;
using System.Text.RegularExpressions;

namespace ElmeRen.Core.Utilities
{
	/// <summary>
	/// This class defines several static functions and methods that will be
	/// used by both the Receipts program and the background services.
	/// </summary>
	public class StringParse
	{

		/// <summary>
		/// This function is used to place the new expression to match into the
		/// first available index of the array.
		/// </summary>
		/// <param name="ExpressionStart"></param>
		/// <param name="ExpressionLength"></param>
		/// <param name="iMatchIndex"></param>
		/// <param name="iMatchLength"></param>
		public static void checkInsertExpressionIndex(int[] ExpressionStart, int[] ExpressionLength, int iMatchIndex, int iMatchLength)
		{
			// A pair is only added when the exact same start and length are not already recorded,
			// so duplicate regex hits are stored once.
			if (CheckIfNewExpression(ExpressionStart, ExpressionLength, iMatchIndex, iMatchLength) == true)
			{
				InsertIfNewExpression(ExpressionStart, ExpressionLength, iMatchIndex, iMatchLength);
			}
		}


		/// <summary>
		/// This code will insert the new index and length into the index space
		/// for searching the email and web addresses.
		/// </summary>
		/// <param name="ExpressionStart"></param>
		/// <param name="ExpressionLength"></param>
		/// <param name="iMatchIndex"></param>
		/// <param name="iMatchLength"></param>
		public static void InsertIfNewExpression(int[] ExpressionStart, int[] ExpressionLength, int iMatchIndex, int iMatchLength)
		{
			for (int i = 0; i < ExpressionStart.Length; i++)
			{
				// Only the first free slot is filled; when no slot holds -1 the match is dropped
				// without notice.
				if (ExpressionStart[i] == -1)
				{
					ExpressionStart[i] = iMatchIndex;
					ExpressionLength[i] = iMatchLength;
					break;
				}
			}
		}


		/// <summary>
		/// This function is used to check if the expression string that has been found
		/// by Regex may have already been found by one of the functions.
		/// </summary>
		/// <param name="ExpressionStart"></param>
		/// <param name="ExpressionLength"></param>
		/// <param name="iMatchIndex"></param>
		/// <param name="iMatchLength"></param>
		/// <returns></returns>
		public static bool CheckIfNewExpression(int[] ExpressionStart, int[] ExpressionLength, int iMatchIndex, int iMatchLength)
		{
			for (int i = 0; i < ExpressionStart.Length; i++)
			{
				// A match counts as known only if both start and length are equal, so an
				// overlapping match with a different length is still new.
				if (ExpressionStart[i] == iMatchIndex && ExpressionLength[i] == iMatchLength)
				{
					return false;
				}
			}

			return true;
		}


		/// <summary>
		/// Overwrites the first recorded web match in the source with spaces of the same length, so
		/// later indexes into the text stay valid.
		/// </summary>
		public static string ReturnNewSourceFromWeb(int[] EmailStart, int[] EmailLength, int[] WebStart, int[] WebLength, string sTheSource)
		{
			string sNew = "";
			string s = "";
			string sClearafter = "";
			char cBlank = ' ';

			sNew = sTheSource;

			try
			{
				// search the whole list looking for indexes. Only return the earliest one.
				for (int i = 0; i < WebStart.Length; i++)
				{
					// Slots are scanned in order and the loop breaks after the first used one, so
					// at most one match is blanked per call.
					if ((WebStart[i] != -1))
					{
						s = sTheSource.Substring(WebStart[i], WebLength[i]);
						sClearafter = "";
						sClearafter = sClearafter.PadRight(s.Length, cBlank);
						// Remove then Insert of an equal-length run of blanks keeps the string
						// length unchanged.
						sNew = sNew.Remove(WebStart[i], sClearafter.Length);
						sNew = sNew.Insert(WebStart[i], sClearafter);
						break;
					}
				}
				return sNew;
			}
			catch
			{
				// If a recorded start or length falls outside the source, Substring throws and the
				// text comes back unchanged.
				return sNew;
			}
		}


		// This function is used to determine if the @ symbol is present in the current text
		public static bool PresenceOfAtSymbol(string sTestString, string sWebCopy)
		{
			String EOL = "\r\n";
			String sTab = "\t";
			String sBlank = " ";
			String sLeadingCarat = "^";

			// LastIndexOf with start and count both equal to the match position searches back from
			// the match to position 1; if sTestString is missing the start is -1, the call throws,
			// and the catch answers true.
			try
			{

				// find out where the expression starts
				int iAtSymbolStart = sWebCopy.IndexOf(sTestString, 0, sWebCopy.Length);

				//find out what is the end of the previous line
				int iEOLEnd = sWebCopy.LastIndexOf(EOL, iAtSymbolStart, iAtSymbolStart);

				// find out if there is a tab
				int iTab = sWebCopy.LastIndexOf(sTab, iAtSymbolStart, iAtSymbolStart);

				// find out if there is a blank
				int iSpace = sWebCopy.LastIndexOf(sBlank, iAtSymbolStart, iAtSymbolStart);

				// find out if the line starts with the expression
				Match m = Regex.Match(sWebCopy, sLeadingCarat);
				// A lone ^ without the Multiline option matches at the start of the whole text, so
				// this is 0 and the largest index is never below 0.
				int iLineStart = m.Index;

				int iLargestIndex = findLargestIndex(iEOLEnd, iTab, iSpace, iLineStart);
				if (iLargestIndex > -1)
				{
					// The slice runs from the nearest line break, tab or space, which it includes,
					// up to the start of the tested text.
					string stest = sWebCopy.Substring(iLargestIndex, iAtSymbolStart - iLargestIndex);
					// Only a mark past offset 0 of the slice counts, so a mark in the first
					// character of the text is missed.
					if ((stest.IndexOf("@", 0, stest.Length) > 0) | (stest.IndexOf("®", 0, stest.Length) > 0) | (stest.IndexOf("©", 0, stest.Length) > 0))
					{
						return true;
					}
				}
				return false;
			}
			catch (Exception)
			{
				// Any failure is treated as if a mark were present.
				return true;
			}
		}


		/// <summary>
		/// Returns the largest of the four positions; -1 from every search leaves -1.
		/// </summary>
		private static int findLargestIndex(int iIndexEOL, int iIndexofTab, int iIndexofSpace, int iIndexLineStart)
		{
			try
			{

				int iLargestIndex = iIndexEOL;
				if (iIndexofTab > iIndexEOL)
				{
					iLargestIndex = iIndexofTab;
				}
				if (iIndexofSpace > iLargestIndex)
				{
					iLargestIndex = iIndexofSpace;
				}
				if (iIndexLineStart > iLargestIndex)
				{
					iLargestIndex = iIndexLineStart;
				}

				return iLargestIndex;

			}
			catch
			{
				return -1;
			}
		}


		/// <summary>
		/// This function is used to check for any hidden emails in a web url
		/// </summary>
		/// <param name="sFoundURL"></param>
		/// <param name="sFoundEmailWithSpaces"></param>
		/// <param name="asURLPatterns"></param>
		/// <returns></returns>
		public static string checkForEmailAddressInWeb(string sFoundURL, string sFoundEmailWithSpaces, string[] asURLPatterns)
		{
			// Parentheses are stripped from both strings first, since the email text is then used
			// as a regex pattern where they would form groups.
			sFoundURL = sFoundURL.Replace("(", "");
			sFoundURL = sFoundURL.Replace(")", "");

			sFoundEmailWithSpaces = sFoundEmailWithSpaces.Replace("(", "");
			sFoundEmailWithSpaces = sFoundEmailWithSpaces.Replace(")", "");


			try
			{

				//check at the leading portion of the email address with web address
				//if there is a match, save the matched string as the original sFoundURL
				Match mFoundLeadingBrokenEmailAddress = Regex.Match(sFoundURL, sFoundEmailWithSpaces);
				if (mFoundLeadingBrokenEmailAddress.Length > 0)
				{
					sFoundURL = sFoundURL.Substring(0, mFoundLeadingBrokenEmailAddress.Index);

					// loop through the patterns checking for matches.
					for (int j = 0; j < asURLPatterns.Length; j++)
					{
						// Patterns are tried in array order on the cut text and the first
						// non-empty match alone is returned.
						Match mFoundURL = Regex.Match(sFoundURL, asURLPatterns[j]);
						if (mFoundURL.Length > 0)
						{
							sFoundURL = sFoundURL.Substring(mFoundURL.Index, mFoundURL.Length);
							return sFoundURL;
						}
					}
				}
				// With no email hit the URL returns without parentheses; with a hit and no pattern
				// match it returns the cut text.
				return sFoundURL;
			}
			catch (Exception)
			{
				return sFoundURL;
			}
		}


		public static string checkForMissingPeriod(string sFoundURL)
		{
			Match mWWW = Regex.Match(sFoundURL, @"((WWW|www)(?!\.))");
			if (mWWW.Length > 0)
			{
				sFoundURL = sFoundURL.Insert((mWWW.Index + mWWW.Length), ".");
				return sFoundURL;
			}
			else
			{
				return sFoundURL;
			}
		}


		/// <summary>
		/// This function is used to check for any missing w.'s in a url
		/// </summary>
		/// <param name="sFoundURL"></param>
		/// <returns></returns>
		public static string checkForMissingWWW(string sFoundURL)
		{
			string sTestURL = sFoundURL;
			// Each pattern finds a one- or two-letter prefix with a period that is not preceded by
			// another w of the same case, so the missing letters go in front of it.
			string[] sMissingW = { @"(?<!(w|W))ww\.", @"(?<!\w)w\.", @"(?<!(w|W))WW\.", @"(?<!\w)W\."};

			//check if www exists in the string
			try
			{
				// Repairs run only when neither lower nor upper "www" is present; mixed case such
				// as "Www" is left alone.
				if ((sFoundURL.IndexOf("www", 0, sFoundURL.Length) < 0) &
					(sFoundURL.IndexOf("WWW", 0, sFoundURL.Length) < 0))
				{

					// check for the Regular Expressions
					for (int i = 0; i < sMissingW.Length; i++)
					{
						Match mMissingW = Regex.Match(sFoundURL, sMissingW[i]);

						if (mMissingW.Length > 0)
						{
							switch (i)
							{
								case 0: // ww.
									sFoundURL = sFoundURL.Insert(mMissingW.Index, "w");
									break;
								case 1: // w.
									sFoundURL = sFoundURL.Insert(mMissingW.Index, "ww");
									break;
								case 2: // WW.
									sFoundURL = sFoundURL.Insert(mMissingW.Index, "W");
									break;
								case 3: // W.
									sFoundURL = sFoundURL.Insert(mMissingW.Index, "WW");
									break;
							}
						}
					}
				}
				return sFoundURL;
			}
			catch
			{
				// On any failure the caller gets the URL exactly as passed in.
				return sTestURL;
			}
		}

	}
}
