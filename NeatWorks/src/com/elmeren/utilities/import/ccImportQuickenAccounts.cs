using System.IO;

using com.elmeren.state;

namespace com.elmeren.utilities.import
{
	/// <summary>
	/// Reads the account list a Quicken QIF export holds (the !Account section: N name, T type, ^
	/// ends each account) and adds the accounts the Quicken account list lacks.
	/// </summary>
	internal static class ccImportQuickenAccounts
	{
		/// <summary>
		/// iObjectsCount gets the number of accounts in the file, iNewObjectsToImport the number
		/// added to the list.
		/// </summary>
		public static void ImportFromQIF(string sFileName, ref int iObjectsCount, ref int iNewObjectsToImport)
		{
			ccList oAccountList = ccObjectManager.getListManager().getList(enumObjectTypes.QuickenAccountId);
			bool bInAccountSection = false;
			string sAccountName = null;

			foreach (string sRawLine in File.ReadAllLines(sFileName))
			{
				string sLine = sRawLine.Trim();
				if (sLine.StartsWith("!"))
				{
					// Only the account list is read; "!Option:AutoSwitch" and "!Clear:AutoSwitch"
					// only frame it, and transaction sections end it.
					if (sLine.StartsWith("!Account"))
					{
						bInAccountSection = true;
					}
					else if (!sLine.StartsWith("!Option") && !sLine.StartsWith("!Clear"))
					{
						bInAccountSection = false;
					}
					sAccountName = null;
				}
				else if (bInAccountSection && sLine.StartsWith("N"))
				{
					sAccountName = sLine.Substring(1).Trim();
				}
				else if (bInAccountSection && sLine.StartsWith("^"))
				{
					if (!string.IsNullOrEmpty(sAccountName))
					{
						iObjectsCount++;
						if (!oAccountList.ExistsInList(sAccountName, false))
						{
							oAccountList.GetIDByValue(sAccountName, true);
							iNewObjectsToImport++;
						}
					}
					sAccountName = null;
				}
			}
		}
	}
}
