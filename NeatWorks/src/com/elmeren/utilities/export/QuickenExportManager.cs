using System;
using System.Collections.Generic;
using System.Text;

using com.elmeren.state;

namespace com.elmeren.utilities.export
{
	/// <summary>
	/// Writes receipts as a Quicken QIF file: an !Account block naming the chosen Quicken account,
	/// then one !Type:Bank transaction per receipt (D date, T amount as a withdrawal, P payee,
	/// L category, M memo), with the sales tax split off when the user asked for it.
	/// </summary>
	internal class QuickenExportManager
	{
		#region Constants

		public const string QIF_DATE_FIELD = "QIFDateFieldID";
		public const string QIF_AMOUNT_FIELD = "QIFAmountFieldID";
		public const string QIF_PAYEE_FIELD = "QIFPayeeFieldID";
		public const string QIF_CATEGORY_FIELD = "QIFCategoryFieldID";
		public const string QIF_MEMO_FIELD = "QIFMemoFieldID";
		public const string QIF_SALES_TAX_FIELD = "QIFSalesTaxFieldID";

		/// <summary>Longest payee Quicken keeps</summary>
		public const int MAX_PAYEE_LENGTH = 40;
		/// <summary>Longest memo Quicken keeps</summary>
		public const int MAX_MEMO_LENGTH = 64;

		private const string sSALES_TAX_CATEGORY = "Sales Tax";
		private const string sDATE_FORMAT = "MM/dd/yyyy";

		#endregion

		private string allErrors = "";

		/// <summary>
		/// Appends the QIF text of every receipt that passes the checks to strData and returns the
		/// receipts that did not; their reasons are in GetLastErrors.
		/// </summary>
		public ccFinancialSoftwareExportMappingXMLInfo FormatAsQIF(ccFinancialSoftwareExportMappingXMLInfo oMappingXMLInfo, ref StringBuilder strData, int iQuickenAccountId)
		{
			this.allErrors = "";

			ccFinancialSoftwareExportMappingXMLInfo oMappingXMLInfoWithErrors = new ccFinancialSoftwareExportMappingXMLInfo();
			oMappingXMLInfoWithErrors.DestinationProduct = oMappingXMLInfo.DestinationProduct;
			oMappingXMLInfoWithErrors.IntuitOutputType = oMappingXMLInfo.IntuitOutputType;

			List<ccElRecMap> lstToBeExported = new List<ccElRecMap>();
			foreach (ccElRecMap oElRecMap in oMappingXMLInfo.ElRecMappings)
			{
				string errors = string.Format("Record {0} ------------\r\n", oMappingXMLInfoWithErrors.ElRecMappings.Count + 1);
				if (CheckRecord(oElRecMap, ref errors))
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
				// The account block tells Quicken which account the transactions go into; without a
				// chosen account Quicken asks on import.
				ccListItem oAccount = ccObjectManager.getListManager().getList(enumObjectTypes.QuickenAccountId).getValueById(new ccID(iQuickenAccountId));
				if (oAccount != null && oAccount.ItemValue != "")
				{
					strData.Append("!Account\r\n");
					strData.Append("N" + oAccount.ItemValue + "\r\n");
					strData.Append("TBank\r\n");
					strData.Append("^\r\n");
				}
				strData.Append("!Type:Bank\r\n");

				bool bSplitSalesTax = ccObjectManager.getUserSession().SplitSalesTaxInQuickenExport;
				foreach (ccElRecMap oElRecMap in lstToBeExported)
				{
					AppendTransaction(oElRecMap, bSplitSalesTax, strData);
				}
			}
			return oMappingXMLInfoWithErrors;
		}

		public string GetLastErrors
		{
			get { return this.allErrors; }
		}

		private static void AppendTransaction(ccElRecMap oElRecMap, bool bSplitSalesTax, StringBuilder strData)
		{
			DateTime dtDate = DateTime.Parse(oElRecMap.getValueMap(QIF_DATE_FIELD).Value.ToString());
			decimal dAmount = GetDecimal(oElRecMap.getValueMap(QIF_AMOUNT_FIELD));
			string sCategory = GetText(oElRecMap.getValueMap(QIF_CATEGORY_FIELD));
			string sMemo = GetText(oElRecMap.getValueMap(QIF_MEMO_FIELD));

			strData.Append("D" + dtDate.ToString(sDATE_FORMAT, System.Globalization.CultureInfo.InvariantCulture) + "\r\n");
			// A receipt is money spent, so it is written as a withdrawal.
			strData.Append("T" + (-dAmount).ToString("#0.00", System.Globalization.CultureInfo.InvariantCulture) + "\r\n");
			strData.Append("P" + GetText(oElRecMap.getValueMap(QIF_PAYEE_FIELD)) + "\r\n");
			if (sMemo != "")
			{
				strData.Append("M" + sMemo + "\r\n");
			}
			if (sCategory != "")
			{
				strData.Append("L" + sCategory + "\r\n");
			}

			decimal dSalesTax = GetDecimal(oElRecMap.getValueMap(QIF_SALES_TAX_FIELD));
			if (bSplitSalesTax && dSalesTax > 0)
			{
				// The category gets the amount less the tax and the tax gets its own split; the
				// splits add up to the transaction amount.
				strData.Append("S" + sCategory + "\r\n");
				strData.Append("$" + (-(dAmount - dSalesTax)).ToString("#0.00", System.Globalization.CultureInfo.InvariantCulture) + "\r\n");
				strData.Append("S" + sSALES_TAX_CATEGORY + "\r\n");
				strData.Append("$" + (-dSalesTax).ToString("#0.00", System.Globalization.CultureInfo.InvariantCulture) + "\r\n");
			}
			strData.Append("^\r\n");
		}

		/// <summary>
		/// A receipt needs a date and an amount, and its payee and memo must fit Quicken's fields.
		/// </summary>
		private static bool CheckRecord(ccElRecMap oElRecMap, ref string errors)
		{
			bool bPassed = true;

			ccValueMap vm = oElRecMap.getValueMap(QIF_DATE_FIELD);
			DateTime dtDate;
			if (vm == null || vm.Value is DBNull || !DateTime.TryParse(vm.Value.ToString(), out dtDate))
			{
				errors += "A transaction date is required for Quicken and does not exist for this receipt.\r\n";
				bPassed = false;
			}

			vm = oElRecMap.getValueMap(QIF_AMOUNT_FIELD);
			decimal dAmount;
			if (vm == null || vm.Value is DBNull || !decimal.TryParse(vm.Value.ToString(), out dAmount))
			{
				errors += "An amount is required for Quicken and does not exist for this receipt.\r\n";
				bPassed = false;
			}

			if (IsTooLong(GetText(oElRecMap.getValueMap(QIF_PAYEE_FIELD)), MAX_PAYEE_LENGTH, ref errors))
			{
				bPassed = false;
			}
			if (IsTooLong(GetText(oElRecMap.getValueMap(QIF_MEMO_FIELD)), MAX_MEMO_LENGTH, ref errors))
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

		/// <summary>
		/// Text of a value with line breaks removed, since every QIF field is one line.
		/// </summary>
		private static string GetText(ccValueMap oValueMap)
		{
			if (oValueMap == null || oValueMap.Value is DBNull || oValueMap.Value == null)
			{
				return "";
			}
			return oValueMap.Value.ToString().Replace("\r", "").Replace("\n", " ").Trim();
		}

		private static decimal GetDecimal(ccValueMap oValueMap)
		{
			decimal dValue;
			if (oValueMap == null || oValueMap.Value is DBNull || !decimal.TryParse(oValueMap.Value.ToString(), out dValue))
			{
				return 0;
			}
			return dValue;
		}
	}
}
