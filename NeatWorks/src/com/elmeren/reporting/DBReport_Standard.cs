using System;
using System.Collections;

using com.elmeren.utilities;
using com.elmeren.gui.forms;
using com.elmeren.database;
using com.elmeren.state;


namespace com.elmeren.reporting
{
	internal abstract class acStandardReportDefinitions
	{
		/// <summary>
		/// Indexed by enumReceiptReports, one entry per built-in report. Only the first two reports
		/// have no summary/detail choice, so they get neither the common columns nor the secondary
		/// grouping.
		/// </summary>
		private static readonly bool[] abOffersDetailChoice = {
																  false,
																  false,
																  true,
																  true,
																  true,
																  true,
																  true,
																  true,
																  true,
																  true,
																  true,
																  true,
																  true,
																  true,
																  true,
																  true,
																  true
															  };

		/// <summary>
		/// Indexed by enumReceiptReports. Each entry holds the columns added after the group-by
		/// columns for that report. Duplicates of group-by columns are skipped when assembled.
		/// </summary>
		private static readonly object[] aoReportSpecificFields = {
																	  new string[] {
														"FinancialContainer.UserId",
														"FinancialContainer.EndPeriod",
														"FinancialContainer.ClientNameId",
														"FinancialContainer.ProjectNameId",
														"ExpenseReportTotalsView.TotalAmount"
																	  },
																	  new string[] {
														"FinancialContainer.EndPeriod",
														"FinancialContainer.UserId",
														"FinancialContainer.ClientNameId",
														"FinancialContainer.ProjectNameId",
														"ExpenseReportTotalsView.TotalAmount"
																	  },
																	  new string[] {
														"FinancialDocLineItem.Billable"
																	  },
																	  new string[] {
														"FinancialContainer.ClientNameId"
																	  },
																	  new string[] {
														"FinancialDocLineItem.ClientNameId"
																	   },
																	  new string[] {
														"FinancialDocLineItem.ExpenseCategoryId"
																	   },
																	  new string[] {
														"FinancialContainer.LocationNameId"
																	   },
																	  new string[] {
														"FinancialDocLineItem.PaidByCo"
																	   },
																	  new string[] {
														"FinancialDoc.PaymentTypeId"
																	   },
																	  new string[] {
														"FinancialDocLineItem.Personal"
																	   },
																	  new string[] {
														"FinancialContainer.ProjectNameId"
																	   },
																	  new string[] {
														"FinancialDocLineItem.ProjectNameId"
																	   },
																	  new string[] {
														"FinancialContainer.PurposeNameId"
																	   },
																	  new string[] {
														"FinancialDocLineItem.Reimbursable"
																	   },
																	  new string[] {
														"FinancialContainer.EndPeriod"
																	   },
																	  new string[] {
														"FinancialDocLineItem.Taxable"
																	   },
																	  new string[] {
														"FinancialDocLineItem.VendorNameId"
																	   }
																  };

		// REMEMBER that the following must be in the same order as the enumReceiptReports enum list
		private static readonly string[] asReportTitleTemplate = 
			{
				"#4$ by #51$",
				"#4$ by #18$",
				"Spending by #6$ @detail_level ",
				"Spending by #9$ @detail_level",
				"Spending by #9$ @detail_level",
				"Spending by #20$ @detail_level",
				"Spending by #26$ @detail_level",
				"Spending by #28$ @detail_level",
				"Spending by #29$ @detail_level",
				"Spending by #30$ @detail_level",
				"Spending by #32$ @detail_level",
				"Spending by #32$ @detail_level",
				"Spending by #33$ @detail_level",
				"Spending by #34$ @detail_level",
				"Spending by #18$ @detail_level",
				"Spending by #42$ @detail_level",
				"Spending by #52$ @detail_level"
			};

		// used when assembling the columns to display on a detail report,
		private static readonly string[] asCommonDetailFields =
			{
				"FinancialDocLineItem.VendorNameId",
				"FinancialDoc.DocDate",
				"FinancialDoc.UserId",
				"FinancialDocLineItem.ClientNameId",
				"FinancialDocLineItem.TotalAmount",
				"None.PercentOfTotal"
			};

		// used when assembling the columns to display on a summary report,  
		private static readonly string[] asCommonSummaryFields =
			{
				"FinancialDocLineItem.ExpenseCategoryId",
				"None.NumberOfExpenses", // special mechanism needed to produce this column
				"None.SummaryTotal",  // special mechanism needed to produce this column
				"None.PercentOfTotal"
			};

		// Index is a member of the enumReceiptReports enum
		// The value is the primary "group by" field,
		// especally important in the summary reports, but also used in certain instances in the detail reports
		private static readonly string[] asPrimaryGroupings =
			{
				"FinancialContainer.UserId",
				"FinancialContainer.EndPeriod",
				"FinancialDocLineItem.Billable",
				"FinancialContainer.ClientNameId",
				"FinancialDocLineItem.ClientNameId",
				"FinancialDocLineItem.ExpenseCategoryId",
				"FinancialContainer.LocationNameId",
				"FinancialDocLineItem.PaidByCo",
				"FinancialDoc.PaymentTypeId",
				"FinancialDocLineItem.Personal",
				"FinancialContainer.ProjectNameId",
				"FinancialDocLineItem.ProjectNameId",
				"FinancialContainer.PurposeNameId",
				"FinancialDocLineItem.Reimbursable",
				"FinancialContainer.EndPeriod",
				"FinancialDocLineItem.Taxable",
				"FinancialDocLineItem.VendorNameId"
			};

		// Sorting by this field is a requirement of "summary" reports
		private static readonly string sSecondarySummaryGrouping = "FinancialDocLineItem.ExpenseCategoryId";


		// *******************

		public static String getReportTitle(enumReceiptReports eReport, bool bIncludeSummaryLevel, bool bIsSummary)
		{
			// Custom has no entry in the per-report arrays, so it must be handled before any array
			// indexing.
			if (eReport != enumReceiptReports.Custom)
			{
				// eReport indexes straight into the template array, so the enum order (minus
				// Custom) must match these 17 entries. The same is true of abOffersDetailChoice,
				// aoReportSpecificFields and asPrimaryGroupings.
				string sReportTitle = asReportTitleTemplate[(int)eReport];

				// fill in the level of detail
				if (bIncludeSummaryLevel)
				{
					if (bIsSummary)
						sReportTitle = sReportTitle.Replace("@detail_level", "(Summary Report)");
					else
						sReportTitle = sReportTitle.Replace("@detail_level", "(Detailed Report)");
				}
				else
				{
					// With no detail level wanted, the title is cut just before the placeholder.
					// The -1 also drops the single space in front of it. Example: "Spending by #9$
					// @detail_level" becomes "Spending by #9$". The third template has a trailing
					// space after the placeholder, and that is cut away too.
					if (sReportTitle.IndexOf("@detail_level") != -1)
						sReportTitle = sReportTitle.Substring(0, sReportTitle.IndexOf("@detail_level")-1);
				}

				// only the report author has the right to change the standard reports,
				// so I'm guarenteed to be able to find all the descriptors that are named here
				int iPossibleNameStart = 0;
				while (sReportTitle.IndexOf("#", iPossibleNameStart) != -1)
				{
					int iNameStart = sReportTitle.IndexOf("#", iPossibleNameStart);
					// The end marker is searched from the scan position rather than from
					// iNameStart, so a stray "$" before the next "#" would give a wrong range.
					// Every shown template pairs each "#" with a following "$".
					int iNameEnd = sReportTitle.IndexOf("$", iPossibleNameStart);

					// A "#" with no later "$" ends the substitution and leaves the rest of the
					// title as written.
					if (iNameEnd < 0)
						break;

					// The text between "#" and "$" is the descriptor id, without the markers.
					// Example: "#51$" starting at 7 and ending at 10 yields Substring(8, 2), which
					// is "51".
					ccID oDescriptorRef = new ccID(sReportTitle.Substring(iNameStart + 1, iNameEnd - iNameStart - 1));
					// should be a valid text or numeric id
					try
					{
						// will throw an exception if oDescriptorRef contains a text id instead of a valid number
						oDescriptorRef.ToInt();
						// Any failure here, whether a non-numeric id or a lookup that throws,
						// lands in the catch below. The title then keeps the raw "#n$" token and
						// the scan moves one character on.
						ccDescriptorName oDescriptor = ccObjectManager.getDescriptorNameManager().getDescriptorName(oDescriptorRef);
						int iNameLength = oDescriptor.DisplayName.Length;
						sReportTitle = sReportTitle.Replace(sReportTitle.Substring(iNameStart, iNameEnd - iNameStart + 1), oDescriptor.DisplayName);
						// Moves the search past the substituted display name so the next scan
						// starts near its end. Example: a title "#4$ by #51$" whose first name has
						// 8 characters resumes at index 7, just before " by #51$". The Replace
						// call swaps every copy of the same "#n$" token at once, so titles with a
						// repeated token are handled in one pass.
						iPossibleNameStart = iNameStart + (iNameLength - 1);
					}
					catch (Exception)
					{
						// we're simply skipping the invalid descriptorref, hopefully no one else does this also!
						iPossibleNameStart = iNameStart + 1;
					}
				}

				return sReportTitle;
			}
			else
			{
				return "Custom Report";
			}
		}


		public static Boolean getDoesReportHaveDetailChoice(enumReceiptReports eReport)
		{
			// Custom is screened out here because indexing the array with it would fall outside
			// the 17 built-in entries.
			if (eReport == enumReceiptReports.Custom)
				return false;
			else
				return abOffersDetailChoice[(int)eReport];
		}


		/// <summary>
		/// convenience function for assembling the columns to display in either detail or summary reports
		/// </summary>
		/// <param name="eReport">standard report</param>
		/// <param name="bIsSummary">false to assemble a detail report column list</param>
		/// <returns> an ordered list (can be empty) of attribute data type names and logicalinfo element names</returns>
		public static ArrayList getOrderedReportColumns(enumReceiptReports eReport, bool bIsSummary)
		{
			// Column order is group-by columns first, then report-specific, then common fields.
			// Each column appears once; the first position wins.
			ArrayList oColumns = new ArrayList();

			// get first all the columns which are part of the group by
			oColumns.AddRange(getGroupByColumns(eReport, bIsSummary));

			// add in all the columns which are specific to each instance of this report
			string[] asReportSpecificFields = (string[])aoReportSpecificFields[(int)eReport];
			for (int i=0; i<asReportSpecificFields.Length; i++)
			{
				if (!oColumns.Contains(asReportSpecificFields[i]))
					oColumns.Add(asReportSpecificFields[i]);
			}

			// The common summary or detail fields are appended only for reports that offer the
			// detail choice.
			if (abOffersDetailChoice[(int)eReport])
			{
				string[] asCommonFields;

				if (bIsSummary)
					asCommonFields = acStandardReportDefinitions.asCommonSummaryFields;
				else
					asCommonFields = acStandardReportDefinitions.asCommonDetailFields;

				for (int j=0; j<asCommonFields.Length; j++)
				{
					if (!oColumns.Contains(asCommonFields[j]))
						oColumns.Add(asCommonFields[j]);
				}
			}

			return oColumns;
		}


		/// <summary>
		/// The primary grouping always comes first. The expense-category secondary grouping is
		/// added only for summary views of reports with the detail choice, and only when it is not
		/// already the primary one. Example: for the ExpenseCategoryId report, the list stays one
		/// entry long.
		/// </summary>
		public static ArrayList getGroupByColumns(enumReceiptReports eReport, bool bIsSummary)
		{
			ArrayList oGroupingFields = new ArrayList();

			// get the primary grouping,
			oGroupingFields.Add(asPrimaryGroupings[(int)eReport]);

			// then,  get secondary grouping, if there is one to add
			if(abOffersDetailChoice[(int)eReport])
				if (bIsSummary && !oGroupingFields.Contains(sSecondarySummaryGrouping))
					oGroupingFields.Add(sSecondarySummaryGrouping);

			return oGroupingFields;
		}
	}

	internal abstract class acTaxReportDefinitions
	{
		/// <summary>
		/// The order here sets the index into aoAdditionalGroupings and aoDisplayedFields, which
		/// must have the same length and order.
		/// </summary>
		private static readonly int[] aiTaxScheduleIds =
			{
			iTAX_FORM_SUMMARY,
			CHILD_AND_DEPENDANTCARE_EXPENSE,
			iSALES_TAX,
			iGST,
			iPST,
			-2385
			};

		// there must be an entry in this list for every element in aiTaxScheduleIds
		private static readonly object[] aoAdditionalGroupings =
			{
			new string[] { "FinancialDocTaxView.TaxScheduleId" },
			new string[] { },
			new string[] { },
			new string[] { },
			new string[] { },
			new string[] { }
			};

		// there must be an entry in this list for every element in aiTaxScheduleIds
		private static readonly object[] aoDisplayedFields =
			{
			new string[] { 	"FinancialDocTaxView.DocDate",
							"FinancialDocTaxView.VendorNameId",
							"FinancialDocTaxView.TotalAmount",
							"FinancialDocTaxView.SalesTax",
							"None.PercentOfTotal" },
			new string[] { 	"FinancialDocTaxView.DocDate",
							"FinancialDocTaxView.VendorNameId",
							"FinancialDocTaxView.VendorAddress",
							"FinancialDocTaxView.CareProviderId",
							"FinancialDocTaxView.TotalAmount",
							"None.PercentOfTotal" },
			new string[] { 	"FinancialDocTaxView.DocDate",
							"FinancialDocTaxView.VendorNameId",
							"FinancialDocTaxView.SalesTax",
							"None.PercentOfTotal" },
			new string[] { 	"FinancialDocTaxView.DocDate",
							"FinancialDocTaxView.VendorNameId",
							"FinancialDocTaxView.GST",
							"None.PercentOfTotal" },
			new string[] { 	"FinancialDocTaxView.DocDate",
							"FinancialDocTaxView.VendorNameId",
							"FinancialDocTaxView.PST",
							"None.PercentOfTotal" },
			new string[] { 	"FinancialDocTaxView.DocDate",
							"FinancialDocTaxView.VendorNameId",
							"FinancialDocTaxView.TotalAmount",
							"FinancialDocTaxView.Cost",
							"None.PercentOfTotal" }
			};

		// these fields are always added to the grouping list after the secondary grouping;
		// NOTE, if you change this, you'll need to review how the grouping list is interpreted downstream 
		// also, the implied order of aoAdditionalGroupings will likely have to be changed
		private static readonly string[] asCommonGroupings = { "FinancialDocTaxView.ExpenseCategoryId" };

		/// <summary>
		/// iGST through iTAX_FORM_SUMMARY are the ids that GetTaxReportDefinitionIndex looks up in
		/// aiTaxScheduleIds.
		/// </summary>
		public const int iNON_DEDUCTIBLE_ID			=	-2367;
		public const int iGST						=	999996;
		public const int iPST						=	999997;
		public const int iSALES_TAX					=	999998;
		public const int iTAX_FORM_SUMMARY			=	999999;
		public const int CHILD_AND_DEPENDANTCARE_EXPENSE = -2370;
		public const int CHILD_CARE_EXPENSE         =   -2479;
		public const int HOUSEHOLD_EXPENSE          =   -2480;

		public const string sGST_REPORT_NAME		=	"CAN GST/HST Summary";
		public const string sPST_REPORT_NAME		=	"CAN PST/QST Summary";
		public const string sSALES_TAX_NAME			=	"US Sales Tax Summary";
		public const string sTAX_FORM_SUMMARY_NAME	=	"US Tax Form Summary";

		/// <summary>
		/// The grid descriptors below differ only in the numeric argument, the field name and the
		/// ccID; all read from FinancialDocTaxView.
		/// </summary>
		public static ccGridDescriptor oUSSalesTaxDescriptor = new ccGridDescriptor(
			enumObjectTypes.ReceiptDescriptor, null,
			159, "SalesTax",
			"FinancialDocTaxView", "",
			true, 10, 0, 0,
			true, 0, null, null,
			50, 1, true, true, false, new ccID("94"));

		public static ccGridDescriptor oGSTDescriptor = new ccGridDescriptor(
			enumObjectTypes.ReceiptDescriptor, null,
			160, "GST",
			"FinancialDocTaxView", "",
			true, 10, 0, 0,
			true, 0, null, null,
			50, 1, true, true, false, new ccID("95"));

		public static ccGridDescriptor oPSTDescriptor = new ccGridDescriptor(
			enumObjectTypes.ReceiptDescriptor, null,
			161, "PST",
			"FinancialDocTaxView", "",
			true, 10, 0, 0,
			true, 0, null, null,
			50, 1, true, true, false, new ccID("96"));

		public static ccGridDescriptor oTaxReportScheduleIdDescriptor = new ccGridDescriptor(
			enumObjectTypes.ReceiptDescriptor, null,
			87, "TaxScheduleId",
			"FinancialDocTaxView", "",
			true, 10, 0, 0,
			true, 0, null, null,
			50, 1, true, true, false, new ccID("101"));

		public static ccGridDescriptor oTaxReportUserIdDescriptor = new ccGridDescriptor(
			enumObjectTypes.ReceiptDescriptor, null,
			172, "UserId",
			"FinancialDocTaxView", "",
			true, 10, 0, 0,
			true, 0, null, null,
			50, 1, true, true, false, new ccID("51"));

		/// <summary>
		/// converts from a tax schedule id to an index in the tax report definition arrays
		/// </summary>
		/// <param name="iTaxScheduleId">one of the assumptions built in to this class; must be in aiTaxScheduleIds</param>
		/// <returns>index, or -1 if the passed in tax schedule id isn't among the assumptions of the code {built in tax report type}</returns>
		public static int GetTaxReportDefinitionIndex(int iTaxScheduleId)
		{
			// Linear search; the first match wins if an id were listed twice.
			for (int i=0;i<aiTaxScheduleIds.Length;i++)
			{
				int iID = aiTaxScheduleIds[i];

				if (iID == iTaxScheduleId)
					return i;
			}

			return -1;
		}


		/// <summary>
		/// building the correct group by list;
		/// NOTE that the doc date is never included in the group by list
		/// </summary>
		/// <param name="iTaxScheduleId">a valid tax schedule id</param>
		/// <returns>non-null list of group by columns</returns>
		public static ArrayList getGroupByColumns(int iTaxScheduleId)
		{
			ArrayList oGroupingFields = new ArrayList();

			int iTaxReportIndex = GetTaxReportDefinitionIndex(iTaxScheduleId);

			// An id that is not in aiTaxScheduleIds falls back to grouping on expense category
			// alone, which matches asCommonGroupings.
			if (iTaxReportIndex != -1)
			{
				// special way of sorting this one
				string[] asReportSpecificGroup = (string[])aoAdditionalGroupings[iTaxReportIndex];

				// Report-specific groupings come before the common ones. Only the tax form summary
				// adds TaxScheduleId ahead of expense category.
				for (int i=0; i<asReportSpecificGroup.Length; i++)
					oGroupingFields.Add(asReportSpecificGroup[i]);
			
				// add all the common elements to the grouping list
				for (int j=0; j<asCommonGroupings.Length; j++)
					oGroupingFields.Add(asCommonGroupings[j]);
			}
			else
			{
				// custom report, or something else unexpected happened
				oGroupingFields.Add("FinancialDocTaxView.ExpenseCategoryId");
			}

			return oGroupingFields;
		}


		/// <summary>
		/// convenience function for retrieving an ordered list of columns, cool for coming up with a field list
		/// </summary>
		/// <param name="iTaxScheduleId">standard report</param>
		/// <returns> an ordered list (can be empty) of attribute data type names and logicalinfo element names</returns>
		public static ArrayList getOrderedReportColumns(int iTaxScheduleId)
		{
			ArrayList oColumns = new ArrayList();

			int iTaxReportIndex = GetTaxReportDefinitionIndex(iTaxScheduleId);

			// get first all the columns which are part of the group by;  this is coupled with the
			// groupby columns so they can adequately conceptualized as a single set;  RULE: if you modify
			// one, you must modify the other; they are the sort columns and groupings.  nothing more.
			oColumns.AddRange(getGroupByColumns(iTaxScheduleId));

			// add in all the columns which are specific to each instance of this report
			if (iTaxReportIndex != -1)
			{
				// The displayed fields are appended without a duplicate check, so they must not
				// repeat a grouping column.
				oColumns.AddRange((string[])aoDisplayedFields[iTaxReportIndex]);
			}
			else
			{
				// The fallback column set used for an unrecognised schedule id.
				oColumns.Add("FinancialDocTaxView.DocDate");
				oColumns.Add("FinancialDocTaxView.VendorNameId");
				oColumns.Add("FinancialDocTaxView.TotalAmount");
				oColumns.Add("None.PercentOfTotal");
			}

			return oColumns;
		}
	}
}
