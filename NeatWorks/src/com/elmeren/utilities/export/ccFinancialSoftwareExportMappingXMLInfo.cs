using System.Collections.Generic;

namespace com.elmeren.utilities.export
{
	/// <summary>
	/// Mapped receipts for Quicken (QIF), QuickBooks (IIF) or MS Money (OFX).
	/// </summary>
	internal class ccFinancialSoftwareExportMappingXMLInfo : acExportMappingXMLInfo
	{
		private string sCompanyName = "";
		private string sAccountName = "";

		public ccFinancialSoftwareExportMappingXMLInfo()
		{
		}

		public ccFinancialSoftwareExportMappingXMLInfo(enumExportOutputType eOutputType, enumDestinationProduct eDestinationProduct, string sCompanyName, string sAccountName, List<ccElRecMap> lstElRecMappings)
		{
			IntuitOutputType = eOutputType;
			DestinationProduct = eDestinationProduct;
			this.sCompanyName = sCompanyName;
			this.sAccountName = sAccountName;
			ElRecMappings = lstElRecMappings;
		}

		public string CompanyName
		{
			get { return sCompanyName; }
		}

		public string AccountName
		{
			get { return sAccountName; }
		}
	}
}
