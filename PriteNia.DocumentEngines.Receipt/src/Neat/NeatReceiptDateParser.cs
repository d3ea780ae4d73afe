using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace PriteNia.DocumentEngines.Receipt.Neat
{
	/// <summary>
	/// Neat Date Parser object
	/// </summary>
  public class NeatReceiptDateParser : ReceiptDateParserBase<INeatReceiptDateField>, INeatReceiptDateParser
  {
    /// <summary>
    /// Alternatives such as JAH, SEF, N0V or HOY accept common recognition misreads of month names.
    /// </summary>
    private const string threeLetterMonth = "(JA[NH]|FEB|MAR|APR|MAY|JUN|JUL|AUG|SE[PF](T|)|[O0]CT|[NH][O0][VYU]|DEC)";
		private const string fullMonth = "(JANUARY|FEBRUARY|MARCH|APRIL|MAY|JUNE|JULY|AU[GC]US[TI]|SEPTEMB(ER|RE)|[O0]CT[O0]B(ER|RE)|N[O0]VEMB(ER|RE)|DECEMB(ER|RE))";
    /// <summary>
    /// Placed before every pattern: rejects dates whose line is preceded by words such as return,
    /// expiry, exchange or savings wording, a URL, a percent sign or a digit, so promotional and
    /// expiry dates are not taken for the purchase date. The SAVIN, REDEEM and French membership
    /// forms may span one line break and are allowed again when "DATE" follows.
    /// </summary>
    private const string patternNegator = @"(?<!THRU.*)(?<!HTTP.*)(?<!ISSUE.*)(?<!BEFORE.*)(?<!RE(T|J)URN.*)(?<!EXCHANGE.*)(?<!EXPIR.*)(?<!EXP.*)(?<!STARTING.*)(?<!SAVIN(.*\n)?(?!.*DATE.*).*)(?<!REDEEM(.*\n)?(?!.*DATE.*).*)(?<!%.*)(?<!DEPUIS VOTRE ADHE(.*\n)?(?!.*DATE.*).*)(?<!RETOURN.*)(?<!\d)";
    /// <summary>
    /// Separators include "1", "I", "!" and "%" because recognition often reads a slash as one of
    /// them; those misreads are later scored or split apart.
    /// </summary>
    private const string dateSeparator = @"([•.]?(1|\/|-|;|\.|,|'|I|\.'|--|\!| |\%|\?|‘|`)[•.]?)";
    /// <summary>
    /// The date must not be directly followed by a letter, digit, slash, colon, dash or semicolon,
    /// so times and longer numbers are not cut into dates.
    /// </summary>
    private const string datePost = @"(?![A-za-z0-9/:\-;])";
    private const string dayNum = @"[012389DOUC]?[0-9DOUC]";
    private const string monthNum = @"[012389DOUC]?[0-9DOUC]";
    private const string yearNum = @"[0-9DOUC]{2,4}";

    #region Pattern Definitions

    // 17/10/10
    //	16-02-11
    //	11-Oct-06 from Dubai
    //	22.07.15
    private const string Pattern_YYMMDD =
        patternNegator +
        "(?<!\\#{2,}.*)[0-9DOUC]{2,4}\\s{0,1}" + dateSeparator + "\\s{0,1}[012389DOUC]?[0-9DOUC]\\s{0,1}" + dateSeparator +
        "\\s{0,1}[012389DOUC]?[0-9DOUC]" + datePost;

    // 12/Oct/10
    //	22/10/10
    private const string Pattern_YYMMMDD =
            patternNegator + "(?<!\\#{2,}.*)[0-9DOUC]{2,4}\\s{0,1}" + dateSeparator + "\\s{0,1}" + threeLetterMonth + "\\s{0,1}" + dateSeparator +
            "\\s{0,1}[012389DOUC]?[0-9DOUC]" + datePost;

    // 20/May/2011
    private const string Pattern_YYMONTHDD =
            patternNegator + "(?<!\\#{2,}.*)[0-9DOUC]{2,4}\\s{0,1}" + dateSeparator + "\\s{0,1}" + fullMonth + "\\s{0,1}" + dateSeparator +
            "\\s{0,1}[012389DOUC]?[0-9DOUC]" + datePost;

    //	21/06/2011
    //	22/1/11
    private const string Pattern_YYDDMMM =
        patternNegator +
        "(?<!\\#{2,}.*)[0-9DOUC]{2,4}\\s{0,1}" + dateSeparator +"\\s{0,1}[012389DOUC]?[0-9DOUC]\\s{0,1}" + dateSeparator +
        "\\s{0,1}" + threeLetterMonth + datePost;

    //	2011/06/01
    private const string Pattern_YYDDMONTH =
        patternNegator +
        "(?<!\\#{2,}.*)[0-9DOUC]{2,4}\\s{0,1}" + dateSeparator + "\\s{0,1}[012389DOUC]?[0-9DOUC]\\s{0,1}" + dateSeparator +
        "\\s{0,1}" + fullMonth + datePost;

    //	10/17/10
    private const string Pattern_MMDDYY =
        patternNegator +
        "(?<!\\#{2,}.*)" + monthNum + "\\s{0,1}" + dateSeparator + "\\s{0,1}[012389DOUC]?[0-9DOUC]\\s{0,1}" + dateSeparator +
        "\\s{0,1}[0-9DOUC]{2,4}" + datePost;

    //	Oct-16-2011
    private const string Pattern_MMMDDYY =
        patternNegator +
        threeLetterMonth + "\\s{0,1}([•.]?(1|\\/|-|;|\\.|,|'|I|\\.'|--|\\!| |\\%|\\?|‘|`)[•.]?){0,1}\\s{0,1}[012389DOUC]?[0-9DOUC]\\s{0,1}" + dateSeparator + "\\s{0,1}[0-9DOUC]{2,4}(?!:)";

    private const string Pattern_MONTHDDYY =
        patternNegator +
        fullMonth + "\\s{0,1}" + dateSeparator + @"\s{0,1}[012389DOUC]?[0-9DOUC]\s{0,1}" + dateSeparator + @"\s{0,1}[0-9DOUC]{2,4}";


    //	06/21/2011
    private const string Pattern_MMYYDD =
        patternNegator + @"(?<!\#{2,}.*)" + monthNum + @"\s{0,1}" + dateSeparator + @"\s{0,1}[0-9DOUC]{2,4}\s{0,1}" + dateSeparator +
        @"\s{0,1}[012389DOUC]?[0-9DOUC]" + datePost;

    //	Apr-2016-18
    private const string Pattern_MMMYYDD =
        patternNegator +
        @"(?<!\#{2,}.*)" + threeLetterMonth + @"\s{0,1}" + dateSeparator + @"\s{0,1}[0-9DOUC]{2,4}\s{0,1}" + dateSeparator +
        "\\s{0,1}[012389DOUC]?[0-9DOUC]" + datePost;

    private const string Pattern_MONTHYYDD =
        patternNegator +
        @"(?<!\#{2,}.*)" + fullMonth + "\\s{0,1}" + dateSeparator + @"\s{0,1}[0-9DOUC]{2,4}\s{0,1}" + dateSeparator +
        @"\s{0,1}[012389DOUC]?[0-9DOUC]" + datePost;

    //	17-Oct-10
    private const string Pattern_DDMMMYY =
        patternNegator + @"\s{0,2}(?<!\#{2,}.*)[012389DOUC]?[0-9DOUC]\s{0,1}" + dateSeparator + @"{0,1}(?<!\n)" + threeLetterMonth +
        @"\s{0,1}" + dateSeparator + @"{0,1}\s{0,1}[0-9DOUC]{2,4}";

    //	22 Nov 12
    private const string Pattern_DDMONTHYY =
        patternNegator + @"\s{0,2}(?<!\#{2,}.*)[012389DOUC]?[0-9DOUC]\s{0,1}" + dateSeparator + @"{0,1}(?<!\n)" + fullMonth +
        @"\s{0,1}" + dateSeparator + @"{0,1}\s{0,1}[0-9DOUC]{2,4}";

    //	02/Mar/11
    private const string Pattern_DDYYMMM =
       patternNegator + @"(?<!\#{2,}.*)[012389DOUC]?[0-9DOUC]\s{0,1}" + dateSeparator + @"\s{0,1}[0-9DOUC]{2,4}\s{0,1}" +
       "" + dateSeparator + @"\s{0,1}" + threeLetterMonth + datePost;

    //	12/06/2011
    private const string Pattern_DDYYMONTH =
       patternNegator + @"(?<!\#{2,}.*)[012389DOUC]?[0-9DOUC]\s{0,1}" + dateSeparator + @"\s{0,1}[0-9DOUC]{2,4}\s{0,1}" +
       "" + dateSeparator + @"\s{0,1}" + fullMonth + datePost;

    // Oct 25 12:53:38 2006
    private const string Pattern_MMMDDTIMEYY =
        patternNegator +
            threeLetterMonth + "\\s{0,1}([•.]?(1|\\/|-|;|\\.|,|'|I|\\.'|--|\\!| |\\%|\\?|‘|`)[•.]?){0,1}\\s{0,1}[012389DOUC]?[0-9DOUC]\\s{0,1}\\d{2}:\\d{2}:\\d{2}\\s{0,1}" + dateSeparator + "\\s{0,1}[0-9DOUC]{2,4}";

    #endregion
		/// <summary>
		/// Method that takes a text and tries to find if any of the supported Date formats has any match.
		/// </summary>
		/// <param name="text">Text to analyze.</param>
		/// <param name="cleanInput">Indicated if the input should be cleanup.</param>
		/// <returns>A NeatReceiptDateField object with the info extracted if a format had a match in the text. Empty otherwise.</returns>
    public override INeatReceiptDateField Parse(ref string text, bool cleanInput)
    {
      // The input is copied and put back at the end, so callers always get their text unchanged.
      var tmpInput = (string)text.Clone();
			var retVal = new NeatReceiptDateField();
      string bestMatch = InternalParse(text);

      // Populate Receipt Date with Best Match	
      if (bestMatch.Trim() != string.Empty)
      {
				DateTime convDate;
				// A parsed date is returned in the current culture's short format; text that will
				// not parse is returned raw.
				if (DateTime.TryParse(bestMatch, CultureInfo.InvariantCulture, DateTimeStyles.None, out convDate))
				{
					retVal.Text = convDate.ToShortDateString();
				}
				else
				{
					retVal.Text = bestMatch;
				}
        // Confidence is always 1 when any date was found, whatever its score.
        retVal.Confidence = 1.0f;
      }
			//Restore input
			text = tmpInput;
			return retVal;
    }

    /// <summary>
    /// Same as dateSeparator but without "1", so normalizing to dashes never turns a real digit 1
    /// into a separator; that step is left to correctSingleOne and correctDoubleOne.
    /// </summary>
    private static string PunctuationPatterns = @"([•.]?(\/|-|;|\.|,|'|I|\.'|--|\!| |\%|\?|‘|`)[•.]?)";

		/// <summary>
		/// Method that does the real job of parsing candidate dates.
		/// </summary>
		/// <param name="inputText">Text to analyze.</param>
		/// <returns>String matching a date that is considered the best option found.</returns>
    private string InternalParse(string inputText)
    {
      var DateFormats = loadSupportedFormats();

      // Starting point with an empty match; any candidate that parses and falls in range beats it
      // in CompareTo.
      DateMatch bestMatch = new DateMatch("", -1, "", null);

      foreach (var item in DateFormats)
      {
        foreach (var innerItem in item.GetMatches(inputText))
        {
          // A candidate replaces the best only if it compares higher and also passes isValid, so
          // the pattern order in the list does not affect the winner except through ties.
          if (innerItem > bestMatch && isValid(innerItem))
          {
            bestMatch = innerItem;
          }
        }
      }
      return bestMatch.Match;
    }

		/// <summary>
		/// Method that verifies the date passed as param.
		/// </summary>
		/// <param name="dateMatch">DateMatch object to verify.</param>
		/// <returns>True if the date is valid, false otherwise.</returns>
    private static bool isValid(DateMatch dateMatch)
    {
      DateTime outDate;

      if (!DateTime.TryParse(dateMatch.Match, CultureInfo.InvariantCulture, DateTimeStyles.None, out outDate))
      {
        return false;
      }

      // Only dates from the current year and the ten before it are accepted, so misread years are
      // dropped.
      if (outDate.Year > DateTime.Now.Year || outDate.Year < DateTime.Now.Year - 10)
      {
        return false;
      }

      return true;
    }

		/// <summary>
		/// Methdo that creates an array containing all the supported DateFormats.
		/// </summary>
		/// <returns>List objet containing all the sorted formats supported.</returns>
    private static List<DateFormat> loadSupportedFormats()
		{
			// The first number is the rank; a lower rank wins when line count and score are equal,
			// so month-day-year (1) is preferred over day-month-year (2) for ambiguous dates.
			List<DateFormat> formats = new List<DateFormat>
			{
				new DateFormat(3, Pattern_YYMMDD,new FormatMapper(DateMapper_YYMMDD),new FormatScoreFunc(ScoreFunc)),
				new DateFormat(8, Pattern_YYMMMDD,new FormatMapper(DateMapper_YYYMMDD),new FormatScoreFunc(ScoreFunc)),
				new DateFormat(10, Pattern_YYMONTHDD, new FormatMapper(DateMapper_YYMONTHDD), new FormatScoreFunc(ScoreFunc)),
				new DateFormat(9, Pattern_YYDDMMM,new FormatMapper(DateMapper_YYDDMMM),new FormatScoreFunc(ScoreFunc)),
				new DateFormat(11, Pattern_YYDDMONTH, new FormatMapper(DateMapper_YYDDMONTH), new FormatScoreFunc(ScoreFunc)),
				new DateFormat(1, Pattern_MMDDYY,new FormatMapper(DateMapper_MMDDYY),new FormatScoreFunc(ScoreFunc)),
				new DateFormat(5, Pattern_MMMDDYY,new FormatMapper(DateMapper_MMMDDYY),new FormatScoreFunc(ScoreFunc)),
				new DateFormat(6, Pattern_MONTHDDYY, new FormatMapper(DateMapper_MONTHDDYY), new FormatScoreFunc(ScoreFunc)),
				new DateFormat(16, Pattern_MMYYDD,new FormatMapper(DateMapper_MMYYDD),new FormatScoreFunc(ScoreFunc)),
				new DateFormat(15, Pattern_MMMYYDD,new FormatMapper(DateMapper_MMMYYDD),new FormatScoreFunc(ScoreFunc)),
				new DateFormat(14, Pattern_MONTHYYDD, new FormatMapper(DateMapper_MONTHYYDD), new FormatScoreFunc(ScoreFunc)),
				new DateFormat(2, Pattern_DDMMMYY,new FormatMapper(DateMapper_DDMMMYY),new FormatScoreFunc(ScoreFunc)),
				new DateFormat(4, Pattern_DDMONTHYY, new FormatMapper(DateMapper_DDMONTHYY), new FormatScoreFunc(ScoreFunc)),
				new DateFormat(13, Pattern_DDYYMMM,new FormatMapper(DateMapper_DDYYYMMM),new FormatScoreFunc(ScoreFunc)),
				new DateFormat(12, Pattern_DDYYMONTH,new FormatMapper(DateMapper_DDYYMONTH),new FormatScoreFunc(ScoreFunc)),
				new DateFormat(7, Pattern_MMMDDTIMEYY, new FormatMapper(DateMapper_MMMDDTIMEYY), new FormatScoreFunc(ScoreFunc7))
			};
			return formats;
    }

    #region Date Mappers
    // mapper for YYMMDD
    private static void DateMapper_YYMMDD(string[] dateFields, out string day, out string month, out string year)
    {
      if (dateFields.Length != 3)
      {
        day = month = year = "";
      }
      else
      {
        year = dateFields[0];
        month = dateFields[1];
        day = dateFields[2];
      }
    }

    // mapper for YYYMMDD
    private static void DateMapper_YYYMMDD(string[] dateFields, out string day, out string month, out string year)
    {
      day = month = year = "";
			if (dateFields.Length == 1)
			{
				month = Regex.Match(dateFields[0], threeLetterMonth, RegexOptions.IgnoreCase).ToString();
				// When the month and its neighbours arrive in one field, the digits before the
				// month are the year and those after it are the day.
				year = dateFields[0].Substring(0, dateFields[0].IndexOf(month));
				day = dateFields[0].Substring(dateFields[0].IndexOf(month) + month.Length);
			}
			else if (dateFields.Length == 2)
			{
				month = Regex.Match(dateFields[0], threeLetterMonth, RegexOptions.IgnoreCase).ToString();
				if (month.Length > 0)
				{
					year = dateFields[0].Substring(0, dateFields[0].IndexOf(month));
					day = dateFields[1];
				}
				else
				{
					month = Regex.Match(dateFields[1], threeLetterMonth, RegexOptions.IgnoreCase).ToString();
					if (month.Length > 0)
					{
						year = dateFields[0];
						day = dateFields[1].Substring(dateFields[1].IndexOf(month) + month.Length);
					}
				}
			}
			else if (dateFields.Length == 3)
      {
        year = dateFields[0];
        month = dateFields[1];
        day = dateFields[2];
      }
    }

    // mapper for YYMONTHDD
    private static void DateMapper_YYMONTHDD(string[] dateFields, out string day, out string month, out string year)
    {
      day = month = year = "";
      if (dateFields.Length == 1)
      {
        month = Regex.Match(dateFields[0], fullMonth, RegexOptions.IgnoreCase).ToString();
        year = dateFields[0].Substring(0, dateFields[0].IndexOf(month));
        day = dateFields[0].Substring(dateFields[0].IndexOf(month) + month.Length);
      }
      else if (dateFields.Length == 2)
      {
        month = Regex.Match(dateFields[0], fullMonth, RegexOptions.IgnoreCase).ToString();
        if (month.Length > 0)
        {
          year = dateFields[0].Substring(0, dateFields[0].IndexOf(month));
          day = dateFields[1];
        }
        else
        {
          month = Regex.Match(dateFields[1], fullMonth, RegexOptions.IgnoreCase).ToString();
          if (month.Length > 0)
          {
            year = dateFields[0];
            day = dateFields[1].Substring(dateFields[1].IndexOf(month) + month.Length);
          }
        }
      }
      else if (dateFields.Length == 3)
      {
        year = dateFields[0];
        month = dateFields[1];
        day = dateFields[2];
      }
    }

    //mapper for YYDDMMM
    private static void DateMapper_YYDDMMM(string[] dateFields, out string day, out string month, out string year)
    {
      if (dateFields.Length != 3)
      {
        day = month = year = "";
      }
      else
      {
        year = dateFields[0];
        day = dateFields[1];
        month = dateFields[2];
      }
    }

    //mapper for YYDDMONTH
    private static void DateMapper_YYDDMONTH(string[] dateFields, out string day, out string month, out string year)
    {
      if (dateFields.Length != 3)
      {
        day = month = year = "";
      }
      else
      {
        year = dateFields[0];
        day = dateFields[1];
        month = dateFields[2];
      }
    }

    // mapper for MMDDYY
    private static void DateMapper_MMDDYY(string[] dateFields, out string day, out string month, out string year)
    {
      if (dateFields.Length != 3)
      {
        day = month = year = "";
      }
      else
      {
        month = dateFields[0];
        day = dateFields[1];
        year = dateFields[2];
      }
    }

    // mapper for MMMDDYY
    private static void DateMapper_MMMDDYY(string[] dateFields, out string day, out string month, out string year)
    {
      if (dateFields.Length != 3)
      {
        day = month = year = "";
      }
      else
      {
        month = dateFields[0];
        day = dateFields[1];
        year = dateFields[2];
      }
    }

    // mapper for MONTHDDYY
    private static void DateMapper_MONTHDDYY(string[] dateFields, out string day, out string month, out string year)
    {
      if (dateFields.Length != 3)
      {
        day = month = year = "";
      }
      else
      {
        month = dateFields[0];
        day = dateFields[1];
        year = dateFields[2];
      }
    }

    // mapper for MMYYDD
    private static void DateMapper_MMYYDD(string[] dateFields, out string day, out string month, out string year)
    {
      if (dateFields.Length != 3)
      {
        day = month = year = "";
      }
      else
      {
        month = dateFields[0];
        year = dateFields[1];
        day = dateFields[2];
      }
    }

    // mapper for MMMYYDD
    private static void DateMapper_MMMYYDD(string[] dateFields, out string day, out string month, out string year)
    {
      if (dateFields.Length != 3)
      {
        day = month = year = "";
      }
      else
      {
        month = dateFields[0];
        year = dateFields[1];
        day = dateFields[2];
      }
    }

    // mapper for MONTHYYDD
    private static void DateMapper_MONTHYYDD(string[] dateFields, out string day, out string month, out string year)
    {
      if (dateFields.Length != 3)
      {
        day = month = year = "";
      }
      else
      {
        month = dateFields[0];
        year = dateFields[1];
        day = dateFields[2];
      }
    }

    // mapper for DDMMMYY
    private static void DateMapper_DDMMMYY(string[] dateFields, out string day, out string month, out string year)
    {
      day = month = year = "";
      if (dateFields.Length == 1)
      {
        month = Regex.Match(dateFields[0], threeLetterMonth, RegexOptions.IgnoreCase).ToString();
        day = dateFields[0].Substring(0, dateFields[0].IndexOf(month));
        year = dateFields[0].Substring(dateFields[0].IndexOf(month) + month.Length);
      }
      if (dateFields.Length == 2)
      {
        month = Regex.Match(dateFields[0], threeLetterMonth, RegexOptions.IgnoreCase).ToString();
        if (month.Length > 0)
        {
          day = dateFields[0].Substring(0, dateFields[0].IndexOf(month));
          year = dateFields[1];
        }
        else
        {
          month = Regex.Match(dateFields[1], threeLetterMonth, RegexOptions.IgnoreCase).ToString();
          if (month.Length > 0)
          {
            day = dateFields[0];
            year = dateFields[1].Substring(dateFields[1].IndexOf(month) + month.Length);
          }
        }
      }
      else if (dateFields.Length == 3)
      {
        day = dateFields[0];
        month = dateFields[1];
        year = dateFields[2];
      }
    }
		// mapper for DDMONTHYY
		private static void DateMapper_DDMONTHYY(string[] dateFields, out string day, out string month, out string year)
		{
			day = month = year = "";
			if (dateFields.Length == 1)
			{
				month = Regex.Match(dateFields[0], fullMonth, RegexOptions.IgnoreCase).ToString();
				day = dateFields[0].Substring(0, dateFields[0].IndexOf(month));
				year = dateFields[0].Substring(dateFields[0].IndexOf(month) + month.Length);
			}
			if (dateFields.Length == 2)
      {
        month = Regex.Match(dateFields[0], fullMonth, RegexOptions.IgnoreCase).ToString();
        if (month.Length > 0)
        {
          day = dateFields[0].Substring(0, dateFields[0].IndexOf(month));
          year = dateFields[1];
        }
        else
        {
          month = Regex.Match(dateFields[1], fullMonth, RegexOptions.IgnoreCase).ToString();
          if (month.Length > 0)
          {
            day = dateFields[0];
            year = dateFields[1].Substring(dateFields[1].IndexOf(month) + month.Length);
          }
        }
      }
      else if (dateFields.Length == 3)
      {
        day = dateFields[0];
        month = dateFields[1];
        year = dateFields[2];
      }
    }

    //mapper for DDYYYMMM
    private static void DateMapper_DDYYYMMM(string[] dateFields, out string day, out string month, out string year)
    {
      if (dateFields.Length != 3)
      {
        day = month = year = "";
      }
      else
      {
        day = dateFields[0];
        year = dateFields[1];
        month = dateFields[2];
      }
    }

    //mapper for DDYYMONTH
    private static void DateMapper_DDYYMONTH(string[] dateFields, out string day, out string month, out string year)
    {
      if (dateFields.Length != 3)
      {
        day = month = year = "";
      }
      else
      {
        day = dateFields[0];
        year = dateFields[1];
        month = dateFields[2];
      }
    }

    private static void DateMapper_MMMDDTIMEYY(string[] dateFields, out string day, out string month, out string year)
    {
      // A single-field match is split with the full month names although the pattern uses
      // three-letter months. With four fields, the time sits in the third field and is skipped.
      if (dateFields.Length == 1)
      {
        month = Regex.Match(dateFields[0], fullMonth, RegexOptions.IgnoreCase).ToString();
        day = dateFields[0].Substring(0, dateFields[0].IndexOf(month));
        year = dateFields[0].Substring(dateFields[0].IndexOf(month) + month.Length);
      }
      else if (dateFields.Length != 4)
      {
        day = month = year = "";
      }
      else
      {
        day = dateFields[1];
        month = dateFields[0];
        year = dateFields[3];
      }
    }
    #endregion

    #region Score Functions
		/// <summary>
		/// The date-with-time format adds no separator penalty, because its time colons and spaces
		/// would otherwise count against it.
		/// </summary>
		private static int ScoreFunc7(string originalText)
		{
			return 0;
		}

		private static int ScoreFunc(string originalText)
		{
			int score = 0;
			List<string> negligibles = new List<string>();

			// Counts the distinct separators in the original text, ignoring the digit 1; each one
			// beyond the first adds a point, so "10/17-10" scores 1 and "10/17/10" scores 0.
			foreach (Match seperPatternsMatch in Regex.Matches(originalText, dateSeparator))
			{
				if (!negligibles.Contains(seperPatternsMatch.ToString()) && seperPatternsMatch.ToString() != "1")
				{
					negligibles.Add(seperPatternsMatch.ToString());
				}
			}

			// penalize for extra invalid separators
			if (negligibles.Count > 0)
			{
				score += negligibles.Count - 1;
			}

			return score;
		}

    #endregion

    // Constructor
    public NeatReceiptDateParser() : base()
    {
    }

	/// <summary>
	/// Class representing a match of a DateFormat.
	/// Data:
	/// - Match: Candidate date.
	/// - Original text: Original extracted text without processing.
	/// - Format: Pointer to the format that was matched and created this match.
	/// - Score: Score of the date, global value that is a mix of match score and format rank.
	/// </summary>
  private class DateMatch : System.IComparable
  {
    //Match candidate found by the date format.
    private string _match;
    /// <summary>
    /// Match candidate 
    /// </summary>
    public string Match
    {
      get { return _match; }
      set { _match = value;  }
    }

    //Original text matched to the format before any processing.
    private string _originalText;
    /// <summary>
    /// Original 
    /// </summary>
    public string OriginalText
    {
      get { return _originalText; }
      set { _originalText = value; }
    }

    //Format that has been used to create this date match.
    private DateFormat _format;
    public DateFormat Format
    {
      get { return _format; }
      set { _format = value; }
    }

    //Score calculated for this date match.
    private int _score;
    public int Score
    {
      get { return _score; }
      set { _score = value; }
    }
  
    // Forbid empty constructor
    private DateMatch() { }

    public DateMatch(string match, int score, string originalText, DateFormat format)
    {
      _match = match;
      _originalText = originalText;
      _format = format;
      _score = score;
    }
 
    public override string ToString()
    {
      return this.Match;
    }

		/// <summary>
		/// Operator to check if a candidate date is smaller than another one
		/// </summary>
		/// <param name="left"> Left operand of the equation.</param>
		/// <param name="right"> Right operand of the operation.</param>
		/// <returns>True if the left is smaller, false otherwise.</returns>
    public static bool operator < (DateMatch left, DateMatch right)
    {
      // These operators call CompareTo on the left operand, so a null left side throws.
      return left.CompareTo(right) == -1;
    }

		/// <summary>
		/// Operator to check if a candidate date is bigger than another one
		/// </summary>
		/// <param name="left"> Left operand of the equation.</param>
		/// <param name="right"> Right operand of the operation.</param>
		/// <returns>True if the left is bigger, false otherwise.</returns>
		public static bool operator > (DateMatch left, DateMatch right)
    {
      return left.CompareTo(right) == 1;
    }

		/// <summary>
		/// Operator to check if a candidate date is smaller or equal to another one
		/// </summary>
		/// <param name="left"> Left operand of the equation.</param>
		/// <param name="right"> Right operand of the operation.</param>
		/// <returns>True if the left is smaller or equal, false otherwise.</returns>
		public static bool operator <= (DateMatch left, DateMatch right)
    {
      return left.CompareTo(right) <= 0;
    }

		/// <summary>
		/// Operator to check if a candidate date is bigger or equal than another one
		/// </summary>
		/// <param name="left"> Left operand of the equation.</param>
		/// <param name="right"> Right operand of the operation.</param>
		/// <returns>True if the left is bigger or equal, false otherwise.</returns>
		public static bool operator >= (DateMatch left, DateMatch right)
    {
      return left.CompareTo(right) >= 0;
    }

		/// <summary>
		/// This method compares a DateMatch with another one provided as param. 
		/// It is based on number of lines where the candidate date is found lines, score and rank of the format.
		/// </summary>
		/// <param name="obj">DateMatch object to compare with the current one.</param>
		/// <returns>
		/// Less than zero if another DateMatch object is considered better (upper in the comparison).
		/// Zero if DateMatch objects are the same.
		/// Greater than zero if the DateMatch object used as this is considered to be better.
		/// </returns>
    public int CompareTo(object obj)
    {
			DateMatch comp;
			try
			{
        // Comparison based on object conversion
				comp = (DateMatch)obj;
			}
			catch
			{
				// Anything that is not a DateMatch counts as lower.
				return -1;
			}

			//Check greater dates to avoid incorrect ranks due to OCR errors.
			DateTime thisDate;
			// An unparsable or out-of-range date always ranks below the other, so the empty
			// starting match loses to any valid candidate.
			if (!DateTime.TryParse(this.Match, CultureInfo.InvariantCulture, DateTimeStyles.None, out thisDate))
			{
				return -1;
			}
			DateTime compDate;
			if (!DateTime.TryParse(comp.Match, CultureInfo.InvariantCulture, DateTimeStyles.None, out compDate))
			{
				return 1;
			}
			if (thisDate.Year > DateTime.Now.Year || thisDate.Year < (DateTime.Now.Year - 10))
			{
				return -1;
			}
			else if (compDate.Year > DateTime.Now.Year || compDate.Year < (DateTime.Now.Year - 10))
			{
				return 1;
			}

			//Count the number of non empty lines of the candidate dates.
			int amount, compAmount;
			// Candidates that span fewer line breaks win first; then a lower score, then a lower
			// format rank, and finally the earlier date.
			amount = Regex.Matches(OriginalText, @"[\r\n]+").Count;
			compAmount = Regex.Matches(comp.OriginalText, @"[\r\n]+").Count;
			if (amount != compAmount)
			{
				return amount.CompareTo(compAmount) * -1;
			}

			//Check the score to evaluate of the candidate date could be better than the other one
			amount = this.Score;
			compAmount = comp.Score;
			if (amount != compAmount)
			{
				return amount.CompareTo(compAmount) * -1;
			}

			//Check the rank of the date format (lower rank has priority)
			if (this.Format.Rank != comp.Format.Rank)
			{
				return this.Format.Rank.CompareTo(comp.Format.Rank) * -1;
			}

			// If not equal return the older one
			return thisDate.CompareTo(compDate) * -1;
    }
  }

  //Class representing a date format used to search for dates in a text.
  private class DateFormat
  {
    private string _pattern;                      //Regular Expresion containing the format.
    private int _rank;                            //Date format rank.
    private FormatMapper _parser;                 //Delegate to a mapper method for this specific format.
    private FormatScoreFunc _scoreFunc;           //Delegate to a scoring method for this specific format.

    /// <summary>
    /// Regular Expresion containing the format.
    /// </summary>
    public string Pattern
    {
      get { return _pattern; }
    }

    /// <summary>
    /// Rank of the date format.
    /// </summary>
    public int Rank
    {
      get { return _rank; }
    }

    /// <summary>
    /// Delegate to a mapper method for this specific format.
    /// </summary>
    public FormatMapper Parser
    {
      get { return _parser; }
    }
 
    // Forbid empty constructor.
    private DateFormat( ) {}
    
    /// <summary>
    /// Constructor for a date format.
    /// </summary>
    /// <param name="rank">Rank of the date format.</param>
    /// <param name="pattern">Regular Pattern used to find the dates.</param>
    /// <param name="parser">Parser to map the matched fields </param>
    /// <param name="scoreFunc">Delegate to a scoring method for this specific format.</param>
    public DateFormat( int rank, string pattern, FormatMapper parser, FormatScoreFunc scoreFunc )
    {
      _pattern = pattern;
      _rank = rank;
      _parser = parser;
      _scoreFunc = scoreFunc;
    }

		/// <param name="inputString">Text to find matches into.</param>
		/// <returns>A List of candidate dates that match the regular expression.</returns>
		public List<DateMatch> GetMatches(string inputString)
    {
      var retVal = new List<DateMatch>();
			string outDate;
			int outScore;

      foreach( Match match in Regex.Matches( inputString, this.Pattern, RegexOptions.ExplicitCapture | RegexOptions.IgnoreCase ) )
      {
        // Matches made only of digits and spaces are skipped, so a plain number never becomes a
        // date.
        if (Regex.Match(match.ToString(), @"[0-9 ]+").Length != match.Length)
        {
          //Check to ensure it is not a number like: 1295.25
          string seperator = "";
          bool hasManySeparators = false;
          // Despite the names, this walks the digits of the match and keeps it only if it has at
          // least two different digits, so runs like "11 11 11" are not taken as dates.
          foreach (Match sep in Regex.Matches(match.ToString(), @"\d"))
          {
            if (seperator == "")
            {
              seperator = sep.ToString();
            }
            else
            {
              if (sep.ToString() != seperator)
              {
                hasManySeparators = true;
                break;
              }
            }
          }
          if (hasManySeparators)
          {
            // The match is trimmed before extraction, and the trimmed text is stored as the
            // original for line counting and scoring.
            extractDate(match.ToString().Trim(), out outDate, out outScore );
            if (outDate != null)
            {
              retVal.Add(new DateMatch(outDate, outScore, match.ToString().Trim(), this));
            }
          }
        }
      }
      return retVal;
    }

		private void extractDate(string inputString, out string outDate, out int outScore)
    {
      try
      {
        // A match crossing a line break is dropped unless the break is only at the start or end.
        if (Regex.IsMatch(inputString, @"[\r\n]"))
        {
          if (inputString.EndsWith("\r\n") || inputString.StartsWith("\r\n"))
          {
            inputString.Replace("\r\n", "");
          }
          else
          {
            // An empty date with score -1 is still added as a candidate, but it never parses, so
            // isValid rejects it.
            outDate = "";
            outScore = -1;
            return;
          }
        }
				
        var originalDate = inputString; 

        outScore = 0;

        inputString = normalizeDate(inputString);

				string day, month, year;
        var out_number = inputString.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
        _parser(out_number, out day, out month, out year);

				int aux1, aux2;
				string aux;
        // When the month field is numeric and above 12 while the day is 12 or less, the two are
        // swapped, e.g. month 25 and day 03 becomes month 03, day 25.
        if (int.TryParse(month, out aux2) && int.TryParse(day, out aux1) && aux2 > 12 && aux1 <= 12)
        {
          aux = day;
          day = month;
          month = aux;
        }

        var auxDay = day;
        var auxMonth = month;
        var auxYear = year;
        correctOCRErrors(ref day, ref month, ref year);
        // Every character changed by the recognition repairs adds to the score, and a higher score
        // ranks a candidate lower, so heavily repaired dates lose to clean ones.
        outScore += DistanceMethods.EditDistance(auxDay, day);
				outScore += DistanceMethods.EditDistance(auxMonth, month);

				// A two-digit year that was widened to four digits is compared on its last two
				// digits only, so widening "15" to four digits costs nothing unless the digits
				// themselves changed.
				if (auxYear.Length == 2 && year.Length == 4)
				{
					outScore += DistanceMethods.EditDistance(auxYear, year.Substring(2));
				}
				else
				{
					outScore += DistanceMethods.EditDistance(auxYear, year);
				}

        // Rewriting the month to its three-letter form adds one point only when the original text
        // was not already a recognisable month spelling, so misspellings like "JAH" or "N0V" are
        // penalised but "JANUARY" is not.
        if (normalizeMonth(ref month))
        {
          outScore += 1;
        }

				outScore += _scoreFunc(originalDate); // penalize for unexpected fonts etc
				// The result is always joined as month-day-year; DateTime.TryParse later reads it
				// under the invariant culture.
				outDate = month + "-" + day + "-" + year;
      }
      catch
      {
        // Any exception, such as a short field indexed by the day or month repairs, gives the
        // worst score and an empty date.
        outScore = int.MaxValue;
        outDate = "";
      }
    }

		private bool isValidDate(string inDate)
		{
			DateTime outDate;
			return DateTime.TryParse(inDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out outDate);
		}

    /// <summary>
    /// Normalize the input string
    /// </summary>
    private string normalizeDate(string inString)
    {
      Match correctedMonth = null;

      if (Regex.IsMatch(inString, fullMonth, RegexOptions.IgnoreCase))
      {
        correctedMonth = Regex.Match(inString, fullMonth, RegexOptions.IgnoreCase);
      }
      else if (Regex.IsMatch(inString, threeLetterMonth, RegexOptions.IgnoreCase))
      {
        correctedMonth = Regex.Match(inString, threeLetterMonth, RegexOptions.IgnoreCase);
      }      

      // Convert everything to dashes
      inString = Regex.Replace(inString, PunctuationPatterns, "-");
      // The month is located before separators are replaced and then written back with zeros
      // turned into O, so "0CT" becomes "OCT". This relies on the replacement keeping the string
      // length at the month position.
      if (correctedMonth != null && correctedMonth.Length > 0)
      {
        inString = inString.Remove(correctedMonth.Index, correctedMonth.Length);
        string corrected = Regex.Replace(correctedMonth.ToString(), "0", "O");
        inString = inString.Insert(correctedMonth.Index, corrected.ToString());
      }

			// remove spaces out
			inString = Regex.Replace(inString, "[ -]+", "-");

      // Anything other than three fields means a separator was probably read as the digit 1, so
      // the ones are tried as separators until the text parses.
      if (inString.Split(new char[] { '-' }).Length != 3)
      {

        if (inString.Split(new char[] { '-' }).Length == 2)
        {
					//Check if the month is ok to avoid date without separator
					if (Regex.IsMatch( inString, "[A-Za-z]{3}[0-9DdOo]{2}" + PunctuationPatterns))
					{
						// A three-letter month glued to a two-digit day, as in "OCT25-2011", gets
						// a dash after the month.
						inString = inString.Insert(3, "-");
					}
					else
					{
						inString = correctSingleOne(inString);
					}
        }
        else
        {
          inString = correctDoubleOne(inString);
          if (inString.Split(new char[] { '-' }).Length == 2)
          {
						//Check if the month is ok to avoid date withot separator
						//We need to check with double 1 too.
						if (Regex.IsMatch( inString, @"[A-Za-z]{3}\d{2}" + PunctuationPatterns))
						{
							inString = inString.Insert(3, "-");
						}
						else
						{
							inString = correctSingleOne(inString);
						}
          }
        }
			}

			return inString;
    }

    private bool normalizeMonth(ref string inMonth)
    {
      string normalizedMonth = "";
			string shortFullMonth = @"(jan(uary)?|feb(ruary)?|mar(ch)?|apr(il)?|may|jun(e)?|jul(y)?|aug(ust)?|sep(t?(ember)?)|oct(ober)?|nov(ember)?|dec(ember)?)";

      if (Regex.IsMatch(inMonth, "ja[nh](uary)?", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture))
      {
        normalizedMonth = "JAN";
      }
      else if (Regex.IsMatch(inMonth, "feb(ruary)?", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture))
      {
        normalizedMonth = "FEB";
      }
      else if (Regex.IsMatch(inMonth, "mar(ch)?", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture))
      {
        normalizedMonth = "MAR";
      }
      else if (Regex.IsMatch(inMonth, "apr(il)?", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture))
      {
        normalizedMonth = "APR";
      }
      else if (Regex.IsMatch(inMonth, "may", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture))
      {
        normalizedMonth = "MAY";
      }
      else if (Regex.IsMatch(inMonth, "jun(e?)", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture))
      {
        normalizedMonth = "JUN";
      }
      else if (Regex.IsMatch(inMonth, "jul(y)?", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture))
      {
        normalizedMonth = "JUL";
      }
      else if (Regex.IsMatch(inMonth, "au[gc](us[ti])?", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture))
      {
        normalizedMonth = "AUG";
      }
      else if (Regex.IsMatch(inMonth, "se[pf](t?(ember)?)", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture))
      {
        normalizedMonth = "SEP";
      }
      else if (Regex.IsMatch(inMonth, "[o0]ct([o0]ber)?", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture))
      {
        normalizedMonth = "OCT";
      }
      else if (Regex.IsMatch(inMonth, "[nh][o0][vuy](ember)?", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture))
      {
        normalizedMonth = "NOV";
      }
      else if (Regex.IsMatch(inMonth, "dec(ember)?", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture))
      {
          normalizedMonth = "DEC";
      }

      // Returns true only when the month was rewritten and its old text was not a normal month
      // spelling; an unrecognised month is left as it was.
      if (inMonth != normalizedMonth && normalizedMonth != "")
      {
        inMonth = normalizedMonth;
        return (!Regex.IsMatch(inMonth, shortFullMonth, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture));
      }
      return false;
    }

    private void correctOCRErrors(ref string day, ref string month, ref string year)
    {
      int result;

			// Letters that recognition confuses with zero (D, O, U, C) become 0 in day and year;
			// the month is only changed when it has a digit, so a month name such as OCT or DEC
			// keeps its letters.
			day = Regex.Replace(day, "[DdOoUuCc]", "0");
			year = Regex.Replace(year, "[DdOoUuCc]", "0");
			if (Regex.IsMatch(month, @"\d"))
			{
				month = Regex.Replace(month, "[DdOoUuCc]", "0");
			}

      // Adding "0" to 1 character day
      if (day.Length == 1)
        day = "0" + day;
      if (int.TryParse(day, out result))
      {
        if (day.Length > 0)
        {
          // A leading 8 or 9 on a day cannot be right, so it is read as 0, e.g. "85" becomes "05".
          // This runs after padding, so day always has two characters here unless it had more.
          if (day[0] == '8' || day[0] == '9')
            day = "0" + day[1];
        }
        if (day.Length > 0)
        {
          // A day of 38 or 39 is read as 30; other second digits are kept.
          if (day[1] == '8' || day[1] == '9')
          {
            if (day[0] == '3')
              day = day[0] + "0";
          }
        }

        // Days outside 0 to 31 are blanked so the joined date fails to parse and the candidate is
        // rejected.
        if (int.TryParse(day, out result) && (result < 0 || result > 31))
          day = "";
      }
      else
      {
        day = "";
      }

      // Adding "0" to 1 character month
      if (month.Length == 1)
        month = "0" + month;
      if (int.TryParse(month, out result))
      {
        if (month.Length > 0)
        {
          if (month[0] == '8' || month[0] == '9')
            month = "0" + month[1];
        }
        if (month.Length > 0 && month.Length > 1)
        {
          if (month[1] == '8' || month[1] == '9')
          {
            // A month of 18 or 19 is read as 10, since 8 and 9 are taken as misread zeros.
            if (month[0] == '1')
              month = "10";
          }
        }
        if (int.TryParse(month, out result))
        {
          // Months above 12 are blanked so the candidate cannot parse.
          if (result < 0 || result > 12)
            month = "";
        }
      }


      // checkYear is the first three digits of the current year, so a four-digit year keeps only
      // its last digit and takes its decade from today; if that lands after the current year, the
      // decade ten years back is used instead, so a misread four-digit year is forced into the
      // last ten years.
      string checkYear = DateTime.Now.Year.ToString().Substring(0, 3);
      if (year.Length == 4)
      {
        if (int.TryParse(year, out result))
        {
          if (int.TryParse(checkYear + year[3], out result))
          {
            if (result > DateTime.Now.Year)
            {
              checkYear = (DateTime.Now.Year - 10).ToString().Substring(0, 3);
            }
            year = checkYear + year[3];
          }
        }
        else
        {
          year = "";
        }
      }
      else if (year.Length == 3)
      {
        // A three-digit year starting with 1 or 2 that equals the current decade prefix gets the
        // last digit of the current year; any other leading digit is treated as a missing leading
        // 2.
        if (year[0] == '1' || year[0] == '2')
        {
          if (year == checkYear)
          {
            year = year + "" + DateTime.Now.Year.ToString().Substring(3, 1);
          }
        }
        else
        {
          year = "2" + year;
        }
      }
      else if (year.Length == 2)
      {
        if (int.TryParse(year, out result))
        {
          if (year[0] == '6' || year[0] == '8')
          {
            year = "0" + year[1];
          }
          // A two-digit year is prefixed with the first two digits of the current year, so "15"
          // becomes the current century plus 15; a leading 6 or 8 is first read as 0.
          year = (checkYear).Substring(0, 2) + year;
        }
      }
      else if (year.Length == 1)
      {
        // A single-digit year is placed in the current decade.
        year = DateTime.Now.Year.ToString().Substring(0, 3) + year;
      }
      else
      {
        year = "";
      }
    }

    private string correctSingleOne(string inString)
    {
      int pos = 0;
      pos = inString.IndexOf('1');
      // Starts from position 1, so a leading 1 is never a separator. Each 1 is swapped for a dash
      // and kept only if the whole string then parses.
      while (pos > 0)
      {
        inString = inString.Remove(pos, 1);
        inString = inString.Insert(pos, "-");
        if (!isValidDate(inString))
        {
          inString = inString.Remove(pos, 1);
          inString = inString.Insert(pos, "1");
        }
        pos = inString.IndexOf('1', pos = pos + 1);
      }

      return inString;
    }

    private string correctDoubleOne(string inString)
    {
      int firstPos = 0;
      int latPos = 0;
      // Tries pairs of ones, the second at least two characters after the first, turning both into
      // dashes and returning the first pair that parses; if none works, a single replacement at
      // the first position is also tried.
      firstPos = inString.IndexOf('1', 1);
      latPos = inString.IndexOf('1', firstPos + 2);
      while (firstPos != -1)
      {
        inString = inString.Remove(firstPos, 1);
        inString = inString.Insert(firstPos, "-");
        while (latPos != -1)
        {
          inString = inString.Remove(latPos, 1);
          inString = inString.Insert(latPos, "-");
          if (isValidDate(inString))
          {
            return inString;
          }
          inString = inString.Remove(latPos, 1);
          inString = inString.Insert(latPos, "1");
          latPos = inString.IndexOf('1', latPos = latPos + 1);
        }
        if (isValidDate(inString))
        {
          return inString;
        }
        inString = inString.Remove(firstPos, 1);
        inString = inString.Insert(firstPos, "1");
        firstPos = inString.IndexOf('1', firstPos = firstPos + 1);
        latPos = inString.IndexOf('1', firstPos + 2);
      }

      return inString;
    }
	}

	//Delegate to map the dateFields matched to a date format into values for day month and year.
  private delegate void FormatMapper(string[] dateFields, out string day, out string month, out string year);

	//Delegate to score the native match of a format to evaluate it vs. other formats
  private delegate int FormatScoreFunc(string originalText);
  }
}
