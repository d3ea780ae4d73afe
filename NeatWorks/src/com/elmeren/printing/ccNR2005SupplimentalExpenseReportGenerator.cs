using DataDynamics.ActiveReports;
using System.Data;
using com.elmeren.containers;
using com.elmeren.gui.controls.printing;
using com.elmeren.printing.reports;

namespace com.elmeren.printing
{
	/// <summary>
	/// Builds the comments report of the container (expense report or folder) the printed items
	/// belong to.
	/// </summary>
	internal class ccNR2005SupplimentalExpenseReportGenerator
	{
		private readonly ccPrinterUserSelectionData oUserChoices;
		private readonly acContainer oContainer;
		private readonly int iStartPageSubReport;

		public ccNR2005SupplimentalExpenseReportGenerator(ccPrinterUserSelectionData oUserChoices, acContainer oContainer, int iStartPageSubReport)
		{
			this.oUserChoices = oUserChoices;
			this.oContainer = oContainer;
			this.iStartPageSubReport = iStartPageSubReport;
		}

		/// <summary>
		/// Without a container the report has no rows.
		/// </summary>
		public ActiveReport getSupplimentalReport()
		{
			DataTable oTable = ccNR2005SupplimentalReportGenerator.CreateCommentTable();
			if (oContainer != null)
			{
				ccNR2005SupplimentalReportGenerator.AddComments(oTable, oUserChoices.sContainerLabel, oContainer);
			}

			return new ccNR2005SupplimentalExpenseReport(new DataView(oTable), oUserChoices.sContainerLabel + " Comments",
				oUserChoices.sContainerLabel, iStartPageSubReport, oUserChoices.bIncludePageNumbers);
		}
	}
}
