using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using com.elmeren.documents;
using com.elmeren.gui.controls.printing;
using com.elmeren.gui.forms;
using com.elmeren.utilities;

namespace com.elmeren.printing
{
	/// <summary>
	/// Writes the grid's visible, printable columns of the chosen items to a comma separated file:
	/// a header row of column names, then one row per item with the values as the grid report
	/// prints them.
	/// </summary>
	internal class ccCSVExport : acPrintPreviewExport
	{
		private readonly ccGridDescriptorManager oGridDescriptorManager;
		private readonly ArrayList oActiveRecords;

		public ccCSVExport(ccGridDescriptorManager oGridDescriptorManager, ArrayList oActiveRecords)
		{
			this.oGridDescriptorManager = oGridDescriptorManager;
			this.oActiveRecords = oActiveRecords;
		}

		protected override ExportType PrintExportType
		{
			get { return ExportType.CSVExport; }
		}

		internal override void GenerateOutput(IPrintDocument oCurrentScreen, ccPrinterUserSelectionData oUserChoices, FormType eFormType, ccImageCacheManager imageCacheManager)
		{
			if (this.oGridDescriptorManager == null || this.oActiveRecords == null)
			{
				return;
			}

			string sFileName = GetExportFileName("Comma separated values (*.csv)|*.csv|All files (*.*)|*.*", "csv");
			if (sFileName.Length > 0)
			{
				WriteFile(sFileName);
			}
		}

		private void WriteFile(string sFileName)
		{
			List<ccGridDescriptor> lstColumns = ccGridReportGenerator.GetPrintedDescriptors(this.oGridDescriptorManager);
			StringBuilder oBuilder = new StringBuilder();

			List<string> lstFields = new List<string>();
			foreach (ccGridDescriptor oDescriptor in lstColumns)
			{
				lstFields.Add(Quote(oDescriptor.DisplayName));
			}
			oBuilder.Append(string.Join(",", lstFields.ToArray())).Append("\r\n");

			foreach (object oItem in this.oActiveRecords)
			{
				acNRBase oRecord = oItem as acNRBase;
				lstFields.Clear();
				foreach (ccGridDescriptor oDescriptor in lstColumns)
				{
					object oValue = ccGridReportGenerator.FormatValue(oDescriptor, oRecord == null ? null : oRecord.getValue(oDescriptor));
					lstFields.Add(Quote(oValue is decimal ? ((decimal)oValue).ToString("0.00", CultureInfo.InvariantCulture) : Convert.ToString(oValue)));
				}
				oBuilder.Append(string.Join(",", lstFields.ToArray())).Append("\r\n");
			}

			File.WriteAllText(sFileName, oBuilder.ToString(), new UTF8Encoding(false));
		}

		/// <summary>
		/// A field holding a comma, quote or line break is quoted, with its quotes doubled.
		/// </summary>
		private static string Quote(string sValue)
		{
			if (sValue.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
			{
				return sValue;
			}
			return "\"" + sValue.Replace("\"", "\"\"") + "\"";
		}
	}
}
