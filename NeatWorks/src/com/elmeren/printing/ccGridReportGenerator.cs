using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using DataDynamics.ActiveReports;
using com.elmeren.containers;
using com.elmeren.database.sql;
using com.elmeren.documents;
using com.elmeren.gui.controls.printing;
using com.elmeren.gui.forms;
using com.elmeren.printing.reports;
using com.elmeren.state;
using com.elmeren.utilities;

namespace com.elmeren.printing
{
	/// <summary>
	/// Sets up the grid report of a screen: one column for each visible, printable column of the
	/// screen's grid, in the grid's order, bound to a table of the printed rows' values as text.
	/// It also makes the cover page that goes in front of the grid.
	/// </summary>
	internal class ccGridReportGenerator
	{
		#region Constants
		private const int iMAX_COLUMNS = 26;
		private const float fLINE_NUMBER_COMP = 0.3f;
		private const float fCOLUMN_START_VALUE_X = 0.07f;
		private const float fFIXED_COLUMN_WIDTH = 1f;
		private const float fMIN_COLUMN_WIDTH = 0.3f;
		private const string sAMOUNT_FIELD = "TotalAmount";
		#endregion

		#region Variables
		private readonly ccPrinterUserSelectionData oUserChoices;
		private readonly ArrayList olstElRecs;
		private readonly acContainer oContainer;
		private readonly ccGridDescriptorManager oContainerDescriptors;
		private readonly ccGridDescriptorManager oFormDescriptors;
		private readonly bool bIsDigitalDoc;
		private readonly ccGridReport oGridReport;
		private int iTotalNotPrinted;
		#endregion

		public ccGridReportGenerator(ccPrinterUserSelectionData oUserChoices, DataView oDataView, ArrayList olstElRecs, acContainer oContainer,
			ccGridDescriptorManager oContainerDescriptors, ccGridDescriptorManager oFormDescriptors, ccGridDescriptorManager oGridDescriptors,
			bool bIsDigitalDoc, ExportType ePrintExportType)
		{
			this.oUserChoices = oUserChoices;
			this.olstElRecs = olstElRecs;
			this.oContainer = oContainer;
			this.oContainerDescriptors = oContainerDescriptors;
			this.oFormDescriptors = oFormDescriptors;
			this.bIsDigitalDoc = bIsDigitalDoc;

			this.oGridReport = new ccGridReport(oUserChoices, ePrintExportType);

			List<ccGridDescriptor> lstColumns = GetPrintedDescriptors(oGridDescriptors);
			DataTable oTable = CreateReportTable(lstColumns, oDataView);
			SetupColumns(lstColumns, oTable);

			this.oGridReport.setDataSource(new DataView(oTable));
			this.oGridReport.RowCount = oTable.Rows.Count;
			this.oGridReport.PrintAlternatingBands = oUserChoices.bAlternatingLineColors;
			this.oGridReport.SetWidth(ccGridReport.ReportWidth, ccGridReport.ReportWidth);
			this.oGridReport.CalculateReceiptColumnPostion(0f);

			if (oUserChoices.ePrintOptions == enumPrintOptions.ImageOnly || oUserChoices.ePrintOptions == enumPrintOptions.NoImageNoGrid)
			{
				this.oGridReport.SetDoNotPrintGrid();
			}
		}

		#region Properties
		public ccGridReport GridReport
		{
			get { return this.oGridReport; }
		}

		/// <summary>
		/// Grid columns that were to be printed but did not fit on the page.
		/// </summary>
		public int TotalNotPrinted
		{
			get { return this.iTotalNotPrinted; }
		}

		/// <summary>
		/// The cover page for the printed items: the folder information page for documents, the
		/// expense report page when the whole report is printed, and the receipts page otherwise.
		/// </summary>
		public ActiveReport CoverPage
		{
			get
			{
				if (this.bIsDigitalDoc)
				{
					return new ccDocumentCoverPage(this.oFormDescriptors, this.oContainerDescriptors, this.oContainer, this.olstElRecs,
						this.oUserChoices.bIncludePageNumbers, this.oUserChoices);
				}

				if (this.oContainer != null && this.oUserChoices.eWhichLineItems == enumWhichLineItems.EntireER)
				{
					return new ccERCoverPage(this.oFormDescriptors, this.oContainerDescriptors, this.oContainer, this.olstElRecs, this.oUserChoices);
				}

				return new ccReceiptsCoverPage(this.oFormDescriptors, this.oContainer, this.olstElRecs, this.oUserChoices);
			}
		}
		#endregion

		#region Private Methods
		internal static List<ccGridDescriptor> GetPrintedDescriptors(ccGridDescriptorManager oGridDescriptors)
		{
			List<ccGridDescriptor> lstColumns = new List<ccGridDescriptor>();
			int iVisibleCount = oGridDescriptors.VisibleCount;
			for (int i = 0; i < iVisibleCount; i++)
			{
				ccGridDescriptor oDescriptor = oGridDescriptors.GetVisibleDescriptor(i);
				if (oDescriptor.IsPrintable)
				{
					lstColumns.Add(oDescriptor);
				}
			}
			return lstColumns;
		}

		/// <summary>
		/// One row per printed item, in the view's order, one text column per printed grid column.
		/// A value is taken from the item itself, or from the view's row when there is no item.
		/// </summary>
		private DataTable CreateReportTable(List<ccGridDescriptor> lstColumns, DataView oDataView)
		{
			DataTable oTable = new DataTable("GridReport");
			foreach (ccGridDescriptor oDescriptor in lstColumns)
			{
				oTable.Columns.Add(oDescriptor.FieldName, GetColumnType(oDescriptor) == enumColumnType.iMONEY_VALUE ? typeof(decimal) : typeof(string));
			}

			for (int iRow = 0; iRow < this.olstElRecs.Count; iRow++)
			{
				acNRBase oRecord = this.olstElRecs[iRow] as acNRBase;
				DataRow oViewRow = (oDataView != null && iRow < oDataView.Count) ? oDataView[iRow].Row : null;
				DataRow oRow = oTable.NewRow();
				foreach (ccGridDescriptor oDescriptor in lstColumns)
				{
					object oValue;
					if (oRecord != null)
					{
						oValue = oRecord.getValue(oDescriptor);
					}
					else
					{
						oValue = (oViewRow != null && oViewRow.Table.Columns.Contains(oDescriptor.FieldName)) ? oViewRow[oDescriptor.FieldName] : null;
					}
					oRow[oDescriptor.FieldName] = FormatValue(oDescriptor, oValue);
				}
				oTable.Rows.Add(oRow);
			}

			return oTable;
		}

		/// <summary>
		/// The value as the grid report prints it: list ids as their list text, dates as short
		/// dates, check boxes as "True"/"False" and amounts as numbers.
		/// </summary>
		internal static object FormatValue(ccGridDescriptor oDescriptor, object oValue)
		{
			enumColumnType eType = GetColumnType(oDescriptor);
			if (eType == enumColumnType.iMONEY_VALUE)
			{
				try
				{
					return (oValue == null || oValue == DBNull.Value) ? 0m : Convert.ToDecimal(oValue);
				}
				catch (Exception)
				{
					return 0m;
				}
			}

			if (oValue == null || oValue == DBNull.Value || eType == enumColumnType.iATTACHED_VALUE)
			{
				return "";
			}

			if (eType == enumColumnType.iBOOLEAN_VALUE)
			{
				return Convert.ToBoolean(oValue) ? "True" : "False";
			}

			if (oValue is DateTime)
			{
				return ((DateTime)oValue).ToShortDateString();
			}

			string sValue = oValue.ToString();
			if (oDescriptor.IsList || oDescriptor.FieldName.Equals("UserId"))
			{
				try
				{
					ccList oList = ccObjectManager.getListManager().getList(oDescriptor.FieldName);
					if (oList != null)
					{
						sValue = oList.getValueById(new ccID(sValue)).ItemValue;
					}
				}
				catch (Exception) { } // the id is not in the list (yet): print it as it is
			}

			return sValue;
		}

		private static enumColumnType GetColumnType(ccGridDescriptor oDescriptor)
		{
			if (oDescriptor.IsList)
			{
				return enumColumnType.iOTHER_VALUE;
			}

			switch (oDescriptor.DataTypeId)
			{
				case (byte)ccDatabaseUtility.enumFieldDataTypes.Boolean:
					return enumColumnType.iBOOLEAN_VALUE;
				case (byte)ccDatabaseUtility.enumFieldDataTypes.Currency:
				case (byte)ccDatabaseUtility.enumFieldDataTypes.Decimal:
					return enumColumnType.iMONEY_VALUE;
				case (byte)ccDatabaseUtility.enumFieldDataTypes.Date:
					return enumColumnType.iDATE_VALUE;
				case (byte)ccDatabaseUtility.enumFieldDataTypes.Picture:
					return enumColumnType.iATTACHED_VALUE;
				default:
					return enumColumnType.iOTHER_VALUE;
			}
		}

		/// <summary>
		/// Puts the printed grid columns into the report's columns, left to right, as far as they
		/// fit across the page. Columns that do not fit are counted in TotalNotPrinted.
		/// </summary>
		private void SetupColumns(List<ccGridDescriptor> lstColumns, DataTable oTable)
		{
			List<float> lstWidths = new List<float>();
			foreach (ccGridDescriptor oDescriptor in lstColumns)
			{
				lstWidths.Add(GetColumnWidth(oDescriptor, oTable));
			}

			float fAvailable = ccGridReport.ReportWidth - fLINE_NUMBER_COMP - fCOLUMN_START_VALUE_X;
			if (this.oUserChoices.eColumnWidth == enumColumnWidth.UseAutoSize)
			{
				// Auto-sized columns are narrowed together until they fit.
				float fNeeded = 0f;
				for (int i = 0; i < lstWidths.Count && i < iMAX_COLUMNS; i++)
				{
					fNeeded += lstWidths[i] + ccGridReport.ColumnSpacing;
				}
				if (fNeeded > fAvailable)
				{
					for (int i = 0; i < lstWidths.Count; i++)
					{
						lstWidths[i] = Math.Max(fMIN_COLUMN_WIDTH, lstWidths[i] * fAvailable / fNeeded);
					}
				}
			}

			bool bHasAmountColumn = false;
			foreach (ccGridDescriptor oDescriptor in lstColumns)
			{
				if (oDescriptor.FieldName.Equals(sAMOUNT_FIELD))
				{
					bHasAmountColumn = true;
				}
			}

			float fUsed = 0f;
			int iColumn = 0;
			for (int i = 0; i < lstColumns.Count; i++)
			{
				if (iColumn >= iMAX_COLUMNS || fUsed + lstWidths[i] > fAvailable)
				{
					this.iTotalNotPrinted++;
					continue;
				}

				ccGridDescriptor oDescriptor = lstColumns[i];
				ccReportColumn oColumn = this.oGridReport.ReportColumnList[iColumn++];
				enumColumnType eType = GetColumnType(oDescriptor);

				oColumn.Label2 = oDescriptor.DisplayName;
				oColumn.DataField = oDescriptor.FieldName;
				oColumn.Width = lstWidths[i];
				oColumn.ColumnType = eType;
				oColumn.ColumnRowText.Font = ccGridReport.GridFont;
				oColumn.InUse = true;

				if (eType == enumColumnType.iMONEY_VALUE)
				{
					// amounts are bound as numbers and print as currency, like the amount column and the totals
					oColumn.ColumnRowText.OutputFormat = "c";
					oColumn.Alignment = TextAlignment.Right;
					oColumn.ColumnHeaderLabel.Alignment = TextAlignment.Right;
					if (oDescriptor.FieldName.Equals(sAMOUNT_FIELD))
					{
						oColumn.IsAmountField = true;
						oColumn.TotalField = true;
					}
				}
				else if (eType == enumColumnType.iBOOLEAN_VALUE)
				{
					oColumn.Alignment = TextAlignment.Center;
					oColumn.ColumnHeaderLabel.Alignment = TextAlignment.Center;
					// A checked flag adds the row's amount to the flag's own total.
					oColumn.TotalField = bHasAmountColumn;
				}

				fUsed += lstWidths[i] + ccGridReport.ColumnSpacing;
			}
		}

		private float GetColumnWidth(ccGridDescriptor oDescriptor, DataTable oTable)
		{
			switch (this.oUserChoices.eColumnWidth)
			{
				case enumColumnWidth.UseCurrentColumnWidth:
					// Grid widths are screen pixels at 96 per inch.
					return Math.Max(fMIN_COLUMN_WIDTH, oDescriptor.ColumnWidth / 96f);
				case enumColumnWidth.UseFixedWidth:
					return fFIXED_COLUMN_WIDTH;
				default:
					return MeasureColumn(oDescriptor, oTable);
			}
		}

		/// <summary>
		/// The width of the widest of the caption and the column's values in the grid font.
		/// </summary>
		private static float MeasureColumn(ccGridDescriptor oDescriptor, DataTable oTable)
		{
			using (Bitmap oBitmap = new Bitmap(1, 1))
			using (Graphics oGraphics = Graphics.FromImage(oBitmap))
			using (Font oHeaderFont = ccGridReport.GridHeaderFont)
			using (Font oFont = ccGridReport.GridFont)
			{
				float fWidth = oGraphics.MeasureString(oDescriptor.DisplayName, oHeaderFont).Width / oGraphics.DpiX;
				foreach (DataRow oRow in oTable.Rows)
				{
					object oValue = oRow[oDescriptor.FieldName];
					string sText = oValue is decimal ? ((decimal)oValue).ToString("c") : Convert.ToString(oValue);
					fWidth = Math.Max(fWidth, oGraphics.MeasureString(sText, oFont).Width / oGraphics.DpiX);
				}
				return Math.Max(fMIN_COLUMN_WIDTH, fWidth + 0.05f);
			}
		}
		#endregion
	}
}
