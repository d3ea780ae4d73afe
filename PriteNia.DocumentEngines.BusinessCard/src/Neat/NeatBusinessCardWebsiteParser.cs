using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
	public class NeatBusinessCardWebsiteParser : BusinessCardWebsiteParserBase<INeatBusinessCardWebsiteField>, INeatBusinessCardWebsiteParser
	{
		#region Fields

		private List<webMatch> m_webMatches;

		#endregion

		public override INeatBusinessCardWebsiteField Parse(ref string text, bool cleanInput)
		{
			string origInput = (string)text.Clone();

			INeatBusinessCardWebsiteField res = new NeatBusinessCardWebsiteField();

			string result = InternalParse(text);

			if (result.Trim() != string.Empty)
			{
				res.Text = CaseParser.setCase(result, enumCardField.WEB_FORMAT);
				res.Confidence = 1.0f;
			}

			if (!cleanInput)
			{
				text = origInput;
			}
			else
			{
				text = Whiteout(origInput);
			}

			return res;
		}

		/// <summary>
		/// Returns true when the string has no ASCII lowercase letter, the empty string included;
		/// InternalParse uses it to lowercase all-caps results.
		/// </summary>
		private bool testUpperCase(string sIn)
		{
			try
			{
				char[] charList = sIn.ToCharArray();
				int nCount = charList.Length;
				bool bEAN = true;
				for (int n = 0; n < nCount; n++)
				{
					if (charList[n] >= 'a' && charList[n] <= 'z')
					{
						bEAN = false;
						break;
					}
				}

				return bEAN;
			}
			catch
			{
				return false;
			}
		}

		private string InternalParse(string input)
		{
			m_webMatches = new List<NeatBusinessCardWebsiteParser.webMatch>();

			// The optional 'ind' group captures a label such as w, web or website plus up to three
			// separator characters, only at the start of the text or after a non-word character.
			string preToken = @"(?<=\W|\A|^)(?'ind'w(?:eb)?[ ]*-?\s*(?:site)?(?![a-z0-9])\s*[:;.\-]{0,3}[ \t]*)?\s*";
			// One alternative takes an optional http or https prefix with noise between its
			// letters, followed by a dotted name; another takes www-like runs of w and v ending in
			// a com-like suffix.
			string web = @"(?'web'(?:h[ \t]*t[ \t]*t[ \t]*p[ \t]*s?[ \t]*[:;_.,\-][ \t]*//)?\w+(?:[.,_]\w+)*(?:(?(ind)[\w\-]+[.,_]?[ ]{0,2}|[\w\-]+[.][ ]{0,2}))+[a-zA-Z]{1,6}[~\._A-Za-z0-9/\-]+)|(?'web'\b([wv]\s?[wv]\s?w).+(C[0oa](rn?|m))|(net)|(edu)|(gov)|(biz)|(org)|(mil))";
			MatchCollection matches = Regex.Matches(input, preToken + web, RegexOptions.IgnoreCase | RegexOptions.Multiline);

			foreach (Match m in matches)
			{
				// hasToken records a label; hasWWW records three w letters, or vv pairs standing
				// in for w, in the address part.
				webMatch newMatch = new webMatch(m.Index, m.Length, m.Value, m.Groups["ind"].Length > 0, Regex.IsMatch(m.Groups["web"].Value, "(?:vv|w){3}",RegexOptions.IgnoreCase));

				int startIdx = m.Groups["web"].Index;
				int length = m.Groups["web"].Length;

				string newWeb = input.Substring(startIdx, length);
				string restOfInput = input.Substring(startIdx + length);

				// Picks up a suffix left just after the match: 'acme.' followed by ' com' becomes
				// 'acme.com', and 'acme' followed by ' net' becomes 'acme.net'.
				Match suffixMatch = Regex.Match(restOfInput, @"^\s*(?'suffix'(C[0oa](rn?|m))|(net)|(edu)|(gov)|(biz)|(org)|(mil))\b", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
				if (suffixMatch.Length > 0)
				{
					newMatch.length += suffixMatch.Length;
					length += suffixMatch.Length;

					//Add a dot in if there's no dot already
					if (newWeb.EndsWith("."))
					{
						newWeb = newWeb + suffixMatch.Groups["suffix"].Value;
					}
					else
					{
						newWeb = newWeb + "." + suffixMatch.Groups["suffix"].Value;
					}
				}

				//Remove spaces
				newWeb = Regex.Replace(newWeb, @"[,]", ".", RegexOptions.IgnoreCase);
				// After commas become dots, spaces are removed, then any http or https scheme,
				// then every character other than letters, digits, underscore, at sign, dot,
				// hyphen and slash.
				newWeb = Regex.Replace(newWeb, @"[ ]", "", RegexOptions.IgnoreCase);
				newWeb = Regex.Replace(newWeb, @"https?://", "", RegexOptions.IgnoreCase);
				newWeb = Regex.Replace(newWeb, @"[^a-z0-9_@.\-/]", "", RegexOptions.IgnoreCase);
				// correct incorrect suffixes
				newWeb = Regex.Replace(newWeb, @"corn(?:$|\b)", "com", RegexOptions.Singleline | RegexOptions.IgnoreCase);
				// Also rewrites any word ending in "cor", or in "ne" unless a dot follows, for example "acme.one" becomes
				// "acme.onet".
				newWeb = Regex.Replace(newWeb, @"cor(?:$|\b)", "com", RegexOptions.Singleline | RegexOptions.IgnoreCase);
				newWeb = Regex.Replace(newWeb, @"ne(?:$|\b(?!\.))", "net", RegexOptions.Singleline | RegexOptions.IgnoreCase);

				string sUpper = newWeb.ToUpper();
				if (
					(sUpper.EndsWith("COM") || 
					sUpper.EndsWith("NET") ||
					sUpper.EndsWith("EDU") ||
					sUpper.EndsWith("GOV") ||
					sUpper.EndsWith("BIZ") ||
					sUpper.EndsWith("ORG") ||
					sUpper.EndsWith("MIL")) &&
					newWeb.Length >= 4
					)
				{
					// Adds a missing dot before a known three-letter ending, so 'acmecom' becomes
					// 'acme.com'.
					if (newWeb[sUpper.Length - 4] != '.')
					{
						newWeb = newWeb.Insert(newWeb.Length - 3, ".");
						length++;
					}
				}
				else
				{
					// With no known ending, a candidate whose label is a bare w of at most two
					// characters is dropped; a longer label such as 'website:' keeps it.
					if (m.Groups["ind"].Value.ToUpper().Trim().StartsWith("W") && m.Groups["ind"].Value.Trim().Length <= 2)
					{
						continue;
					}
					else
					{
						// An unlabeled candidate with no known ending must have no spaces, letters
						// for at least half its characters, and a www form; '123.45.6789' has no
						// letters and is dropped.
						if (m.Groups["ind"].Length <= 0)
						{
							if (m.Groups["web"].Value.Trim().Contains(" "))
							{
								continue;
							}

							int upperCount = 0;
							for (int i = 0; i < sUpper.Length; i++)
							{
								if (sUpper[i] >= 'A' && sUpper[i] <= 'Z')
								{
									upperCount++;
								}
							}

							if (((float)upperCount / (float)sUpper.Length) < 0.50f)
							{
								continue;
							}
							if (sUpper.Contains("/"))
							{
								int idx = sUpper.IndexOf('/');
								sUpper = sUpper.Substring(0, idx);
							}
							if (!newMatch.hasWWW)
							{
								continue;
							}
						}
					}
				}

				// The stored value is the cleaned text, while startIdx and length still cover the
				// original span, including the label and any appended suffix.
				if (newWeb.Trim() != string.Empty)
				{
					newMatch.value = newWeb.Trim();
					m_webMatches.Add(newMatch);
				}
			}

			//Sort them so the ones with tokens are first
			m_webMatches.Sort(
				delegate(webMatch x, webMatch y)
				{
					// First sort on whether it has a token
					int result = y.hasToken.CompareTo(x.hasToken);
					if (result != 0)
					{
						return result;
					}
					return y.hasToken.CompareTo(x.hasToken);
				}
			);
			// Labeled candidates rank first; if the top one has no label, the list is re-sorted
			// with www forms first. List.Sort does not keep input order among ties.
			if (m_webMatches.Count > 0)
			{
				//Return the first index
				webMatch m = m_webMatches[0];
				if (!m.hasToken)
				{
					m_webMatches.Sort(
						delegate(webMatch x, webMatch y)
						{
							// Sort on whether it has www
							int result = y.hasWWW.CompareTo(x.hasWWW);
							if (result != 0)
							{
								return result;
							}

							return y.hasWWW.CompareTo(x.hasWWW);
						}
					);
					m = m_webMatches[0];
				}

				if (testUpperCase(m.value))
				{
					m.value = m.value.ToLower();
				}

				if (m.value != string.Empty)
				{
					if (!m.value.StartsWith("http://"))
					{
						m.value = "http://" + m.value;
					}
				}

				m.value = Regex.Replace(m.value, "(?:vv|w){3}", "www", RegexOptions.IgnoreCase);

				int startWWW = m.value.IndexOf("www");
				if (startWWW != -1 && m.value[startWWW + 3] != '.')
				{
					m.value = m.value.Insert(startWWW + 3, ".");
				}

				return m.value;
			}

			return string.Empty;
		}

		/// <summary>
		/// Cleans the input string by overwriting all matched text with spaces.
		/// </summary>
		/// <param name="input">The string to clean.</param>
		/// <returns>The cleaned string.</returns>
		private string Whiteout(string input)
		{
			// Blanks every kept candidate, not only the returned one, with the same number of
			// spaces, so the text length and the other candidates' indexes stay valid.
			foreach(webMatch w in m_webMatches)
			{
				if(w.startIdx == -1)
				{
					return input;
				}

				input = input.Remove(w.startIdx, w.length);

				input = input.Insert(w.startIdx, new string(' ', w.length));
			}

			return input;
		}

		private struct webMatch
		{
			public int startIdx;

			public int length;

			public string value;

			public bool hasToken;

			public bool hasWWW;

			public webMatch(int startIdx, int length, string value, bool hasToken, bool hasWWW)
			{
				this.startIdx = startIdx;
				this.length = length;
				this.value = value;
				this.hasToken = hasToken;
				this.hasWWW = hasWWW;
			}
		}

	}
}
