using System.Data;

namespace com.elmeren.printing.reports
{
	/// <summary>
	/// Comments report of the expense report (container) itself, laid out as the items' comments
	/// report.
	/// </summary>
	internal class ccNR2005SupplimentalExpenseReport : ccNR2005SupplimentalReport
	{
		public ccNR2005SupplimentalExpenseReport(DataView oComments, string sTitle, string sItemLabel, int iStartPage, bool bIncludePageNumbers)
			: base(oComments, sTitle, sItemLabel, iStartPage, bIncludePageNumbers)
		{
		}
	}
}
