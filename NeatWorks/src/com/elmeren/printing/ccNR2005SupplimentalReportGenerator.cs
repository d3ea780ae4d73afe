using System;
using System.Collections;
using System.Data;
using DataDynamics.ActiveReports;
using com.elmeren.documents;
using com.elmeren.documents.lineitem.comment;
using com.elmeren.gui.controls.printing;
using com.elmeren.printing.reports;

namespace com.elmeren.printing
{
	/// <summary>
	/// Builds the comments report of the printed items: every comment that is not empty, labelled
	/// with the item's line number on the grid report ("Receipt 3").
	/// </summary>
	internal class ccNR2005SupplimentalReportGenerator
	{
		private readonly ccPrinterUserSelectionData oUserChoices;
		private readonly ArrayList oElRecList;
		private readonly int iStartPageSubReport;

		public ccNR2005SupplimentalReportGenerator(ccPrinterUserSelectionData oUserChoices, ArrayList oElRecList, int iStartPageSubReport)
		{
			this.oUserChoices = oUserChoices;
			this.oElRecList = oElRecList;
			this.iStartPageSubReport = iStartPageSubReport;
		}

		public ActiveReport getSupplimentalReport()
		{
			DataTable oTable = CreateCommentTable();
			for (int i = 0; i < oElRecList.Count; i++)
			{
				acDocument oDocument = oElRecList[i] as acDocument;
				if (oDocument != null)
				{
					AddComments(oTable, oUserChoices.sDocumentLabel + " " + (i + 1), oDocument);
				}
			}

			return new ccNR2005SupplimentalReport(new DataView(oTable), oUserChoices.sDocumentLabel + " Comments",
				oUserChoices.sDocumentLabel, iStartPageSubReport, oUserChoices.bIncludePageNumbers);
		}

		/// <summary>
		/// The table the comments reports are bound to.
		/// </summary>
		internal static DataTable CreateCommentTable()
		{
			DataTable oTable = new DataTable("Comments");
			oTable.Columns.Add("Item", typeof(string));
			oTable.Columns.Add("CommentType", typeof(string));
			oTable.Columns.Add("Comment", typeof(string));
			return oTable;
		}

		/// <summary>
		/// Adds a row for each comment of the document's line item that holds something.
		/// </summary>
		internal static void AddComments(DataTable oTable, string sItem, acDocument oDocument)
		{
			ArrayList olstComments = oDocument.getLineItem().getCommentList();
			if (olstComments == null)
			{
				return;
			}

			foreach (acComment oComment in olstComments)
			{
				if (oComment == null || oComment.IsDeleted || oComment.isEmpty())
				{
					continue;
				}

				string sText = Convert.ToString(oComment.ToString()).Replace("\t", " ").Trim();
				if (sText.Length > 0)
				{
					oTable.Rows.Add(sItem, oComment.getWhoIAm(), sText);
				}
			}
		}
	}
}
