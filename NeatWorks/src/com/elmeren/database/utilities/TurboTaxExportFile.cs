using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;

namespace com.elmeren.database.utilities
{
    /// <summary>
    /// Writes receipts as a Tax Exchange Format (TXF, version 042) file for tax software: a header
    /// naming the program and the export date, then one detail record (TD) per receipt under the
    /// TXF category of its tax category. Records are read from the rows of
    /// DBPSP_SelectTXFRecordsForExport (TXFCategoryId, TXFRecordFormatId, TotalAmount,
    /// ReceiptDate, VendorName).
    /// </summary>
    internal class TurboTaxExportFile
    {
        private const string sDATE_FORMAT = "MM/dd/yyyy";

        private readonly string sProgramName;
        private readonly DateTime dtExportDate;
        private readonly DataTable oRecords;

        public TurboTaxExportFile(string sProgramName, DateTime dtExportDate, DataTable oRecords)
        {
            this.sProgramName = sProgramName;
            this.dtExportDate = dtExportDate;
            this.oRecords = oRecords;
        }

        /// <summary>
        /// Writes the file when at least one record can be exported. A record is left out when its
        /// tax category has no TXF category or a record format other than 1 (amount), 3 (amount and
        /// description) or 6 (date, amount and payee).
        /// </summary>
        public void Export(string sFileName, out int iRecordsProcessed, out int iRecordsNotProcessed)
        {
            iRecordsProcessed = 0;
            iRecordsNotProcessed = 0;

            StringBuilder oText = new StringBuilder();
            oText.Append("V042\r\n");
            oText.Append("A" + sProgramName + "\r\n");
            oText.Append("D" + dtExportDate.ToString(sDATE_FORMAT, CultureInfo.InvariantCulture) + "\r\n");
            oText.Append("^\r\n");

            foreach (DataRow oRow in oRecords.Rows)
            {
                int iCategory = Convert.ToInt32(oRow["TXFCategoryId"]);
                int iFormat = Convert.ToInt32(oRow["TXFRecordFormatId"]);
                if (iCategory <= 0 || (iFormat != 1 && iFormat != 3 && iFormat != 6))
                {
                    iRecordsNotProcessed++;
                    continue;
                }

                string sAmount = "$" + Convert.ToDecimal(oRow["TotalAmount"]).ToString("0.00", CultureInfo.InvariantCulture);
                string sVendor = Convert.ToString(oRow["VendorName"]).Replace("\r", "").Replace("\n", " ");

                oText.Append("TD\r\n");
                oText.Append("N" + iCategory + "\r\n");
                oText.Append("C1\r\n");
                oText.Append("L1\r\n");
                if (iFormat == 6)
                {
                    oText.Append("D" + Convert.ToDateTime(oRow["ReceiptDate"]).ToString(sDATE_FORMAT, CultureInfo.InvariantCulture) + "\r\n");
                    oText.Append(sAmount + "\r\n");
                    oText.Append("P" + sVendor + "\r\n");
                }
                else
                {
                    oText.Append(sAmount + "\r\n");
                    if (iFormat == 3)
                    {
                        oText.Append("X" + sVendor + "\r\n");
                    }
                }
                oText.Append("^\r\n");
                iRecordsProcessed++;
            }

            if (iRecordsProcessed > 0)
            {
                File.WriteAllText(sFileName, oText.ToString(), Encoding.ASCII);
            }
        }
    }
}
