using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

using com.elmeren.state;
using com.elmeren.user;

namespace com.elmeren.utilities.export
{
	/// <summary>
	/// Writes receipts as a QuickBooks IIF file: one general journal transaction per receipt that
	/// credits the credit account (TRNS line) and debits the debit account (SPL line) with the
	/// receipt amount. Fields are tab separated.
	/// </summary>
	internal class QBIIF : FinancialSoftwareFieldMapper
	{
		#region Constants

		public const string IIF_DATE_FIELD = "IIFDateFieldID";
		public const string IIF_AMOUNT_FIELD = "IIFAmountFieldID";
		public const string IIF_NAME_FIELD = "IIFNameFieldID";
		public const string IIF_MEMO_FIELD = "IIFMemoFieldID";

		/// <summary>Longest name (vendor, employee...) QuickBooks keeps</summary>
		public const int MAX_NAME_LENGTH = 41;
		/// <summary>Longest account name QuickBooks keeps</summary>
		public const int MAX_ACCOUNT_LENGTH = 31;

		private const string sTRANSACTION_TYPE = "GENERAL JOURNAL";
		private const string sDATE_FORMAT = "MM/dd/yyyy";

		#endregion

		private string allErrors = "";

		/// <summary>
		/// Appends the IIF text of every receipt that passes the checks to strData and returns the
		/// receipts that did not. When bUseUserNameForCreditName is set the credit line carries the
		/// user's name instead of the vendor's.
		/// </summary>
		public ccFinancialSoftwareExportMappingXMLInfo ExportData(ccFinancialSoftwareExportMappingXMLInfo oMappingXMLInfo, string sDebitAccount, string sCreditAccount, bool bUseUserNameForCreditName, ref StringBuilder strData)
		{
			this.allErrors = "";

			ccFinancialSoftwareExportMappingXMLInfo oMappingXMLInfoWithErrors = new ccFinancialSoftwareExportMappingXMLInfo();
			oMappingXMLInfoWithErrors.DestinationProduct = oMappingXMLInfo.DestinationProduct;
			oMappingXMLInfoWithErrors.IntuitOutputType = oMappingXMLInfo.IntuitOutputType;

			List<ccElRecMap> lstToBeExported = new List<ccElRecMap>();
			foreach (ccElRecMap oElRecMap in oMappingXMLInfo.ElRecMappings)
			{
				string errors = string.Format("Record {0} ------------\r\n", oMappingXMLInfoWithErrors.ElRecMappings.Count + 1);
				bool bPassed = CheckRecord(oElRecMap, ref errors);
				// Account names that QuickBooks can't hold fail every receipt.
				if (IsTooLong(sDebitAccount, MAX_ACCOUNT_LENGTH, ref errors) | IsTooLong(sCreditAccount, MAX_ACCOUNT_LENGTH, ref errors))
				{
					bPassed = false;
				}
				if (bPassed)
				{
					lstToBeExported.Add(oElRecMap);
				}
				else
				{
					this.allErrors += errors;
					oMappingXMLInfoWithErrors.ElRecMappings.Add(oElRecMap);
				}
			}

			if (lstToBeExported.Count > 0)
			{
				strData.Append("!TRNS\tTRNSTYPE\tDATE\tACCNT\tNAME\tAMOUNT\tMEMO\r\n");
				strData.Append("!SPL\tTRNSTYPE\tDATE\tACCNT\tNAME\tAMOUNT\tMEMO\r\n");
				strData.Append("!ENDTRNS\r\n");

				string sUserName = "";
				if (bUseUserNameForCreditName)
				{
					ccUserProfile oProfile = ccObjectManager.getUserManager().GetDefaultUserProfile();
					sUserName = Clean((oProfile.FirstName + " " + oProfile.LastName).Trim());
				}

				foreach (ccElRecMap oElRecMap in lstToBeExported)
				{
					string sDate = DateTime.Parse(oElRecMap.getValueMap(IIF_DATE_FIELD).Value.ToString()).ToString(sDATE_FORMAT, CultureInfo.InvariantCulture);
					decimal dAmount = decimal.Parse(oElRecMap.getValueMap(IIF_AMOUNT_FIELD).Value.ToString());
					string sName = GetText(oElRecMap.getValueMap(IIF_NAME_FIELD));
					string sMemo = GetText(oElRecMap.getValueMap(IIF_MEMO_FIELD));

					strData.Append("TRNS\t" + sTRANSACTION_TYPE + "\t" + sDate + "\t" + Clean(sCreditAccount) + "\t" + (bUseUserNameForCreditName ? sUserName : sName) + "\t" + (-dAmount).ToString("#0.00", CultureInfo.InvariantCulture) + "\t" + sMemo + "\r\n");
					strData.Append("SPL\t" + sTRANSACTION_TYPE + "\t" + sDate + "\t" + Clean(sDebitAccount) + "\t" + sName + "\t" + dAmount.ToString("#0.00", CultureInfo.InvariantCulture) + "\t" + sMemo + "\r\n");
					strData.Append("ENDTRNS\r\n");
				}
			}
			return oMappingXMLInfoWithErrors;
		}

		public string GetLastErrors
		{
			get { return this.allErrors; }
		}

		private static bool CheckRecord(ccElRecMap oElRecMap, ref string errors)
		{
			bool bPassed = true;

			ccValueMap vm = oElRecMap.getValueMap(IIF_DATE_FIELD);
			DateTime dtDate;
			if (vm == null || vm.Value is DBNull || !DateTime.TryParse(vm.Value.ToString(), out dtDate))
			{
				errors += "A transaction date is required for QuickBooks and does not exist for this receipt.\r\n";
				bPassed = false;
			}

			vm = oElRecMap.getValueMap(IIF_AMOUNT_FIELD);
			decimal dAmount;
			if (vm == null || vm.Value is DBNull || !decimal.TryParse(vm.Value.ToString(), out dAmount))
			{
				errors += "An amount is required for QuickBooks and does not exist for this receipt.\r\n";
				bPassed = false;
			}

			if (IsTooLong(GetText(oElRecMap.getValueMap(IIF_NAME_FIELD)), MAX_NAME_LENGTH, ref errors))
			{
				bPassed = false;
			}
			return bPassed;
		}

		private static bool IsTooLong(string val, int iMaxLength, ref string err)
		{
			if (val.Length > iMaxLength)
			{
				err = err + String.Format("Value '{0}' is too long\r\n", val);
				return true;
			}
			return false;
		}

		private static string GetText(ccValueMap oValueMap)
		{
			if (oValueMap == null || oValueMap.Value is DBNull || oValueMap.Value == null)
			{
				return "";
			}
			return Clean(oValueMap.Value.ToString());
		}

		/// <summary>
		/// Tabs and line breaks would start a new field or line, so they become spaces.
		/// </summary>
		private static string Clean(string sValue)
		{
			return sValue.Replace("\t", " ").Replace("\r", "").Replace("\n", " ").Trim();
		}
	}
}
