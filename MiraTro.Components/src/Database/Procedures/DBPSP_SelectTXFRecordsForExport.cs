/*
 * Runs one SQL query that gathers the non-deleted financial document line items filed under the
 * chosen tax schedules and cabinets and dated within a start and end date, joined with their tax
 * form, yearly schedule info, container, cabinet name and vendor name, and hands back the reader.
 * The parameter-collection overload unpacks four named values and forwards them to the typed
 * overload. The two ID lists are written into the query text as comma-joined integers, while the
 * two dates are sent as bound parameters. For each schedule, the tax year used is the one closest
 * to the end date's year.
 */
namespace MiraTro.Components.Database.Procedures
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    class DBPSP_SelectTXFRecordsForExport : IStoredProcedureReplacementReader
    {
        /// <summary>
        /// Reads the four named values from the collection and passes them on unchanged.
        /// </summary>
        public IDataReader Execute(ParameterCollection parameters)
        {
            List<int> tax_schedule_id_list = DatabaseCalls.GetParameterValue<List<int>>(parameters["@tax_schedule_id_list"]);
            List<int> cabinet_name_id_list = DatabaseCalls.GetParameterValue<List<int>>(parameters["@cabinet_name_id_list"]);
            DateTime? start_date = DatabaseCalls.GetParameterValue<DateTime?>(parameters["@start_date"]);
            DateTime? end_date = DatabaseCalls.GetParameterValue<DateTime?>(parameters["@end_date"]);
            return Execute(tax_schedule_id_list, cabinet_name_id_list, start_date, end_date);
        }

        public IDataReader Execute(List<int> TAX_SCHEDULE_ID_LIST, List<int> CABINET_NAME_ID_LIST, DateTime? START_DATE, DateTime? END_DATE)
        {
            // END_DATE must have a value, because .Value throws InvalidOperationException when it
            // is null; START_DATE is only bound as a parameter and is not dereferenced here.
            int endDateYear = END_DATE.Value.Year;
            // For example, [3, 7] becomes "3,7". An empty list gives an empty string, which leaves
            // the IN list in the query empty.
            string idsOfTaxSchedules = GetStringOfIds(TAX_SCHEDULE_ID_LIST);
            string idsOfCabinets = GetStringOfIds(CABINET_NAME_ID_LIST);

            // WARNING: The Format method requires that the string be exactly {0}, {1}, and {2}. 
            // No other variations were created (like {0:D}) in this file so there shouldn't be a problem with format. 
            Parameter[] parameters = {
                Parameter.New("@start_date", START_DATE), 
                Parameter.New("@end_date", END_DATE)
                                     };
            // TotalAmount is multiplied by the schedule's ExportSign, so a schedule can flip the
            // sign of its amounts. For the year, the subquery takes the yearly row nearest to the
            // end year. For example, with rows for 2019 and 2021 and an end year of 2022, it picks
            // 2021. The ORDER BY does not decide between two equally distant years.
            string query = string.Format(@"select fc.UserId, fc.UserProfileId, fdli.FinancialDocId, fc.CabinetNameId, cnl.CabinetName, 
                                fdli.TotalAmount * tsi.ExportSign As TotalAmount, fdli.TaxScheduleId, fd.DocDate as ReceiptDate, fdli.DateCreated, 
                                fdli.DateModified, tf.TaxFormName, tsi.TaxFormId, tsi.TXFCategoryId, tsi.TXFRecordFormatId, tsyi.TaxYear, tsyi.Line, 
                                vnl.VendorName 
                            from TaxScheduleInfo tsi, TaxScheduleYearlyInfo tsyi, TaxForm tf, FinancialDocLineItem fdli, FinancialDoc fd, 
                                FinancialContainer fc, CabinetNameLookup cnl, VendorNameLookup vnl 
                            where tsi.TaxScheduleId = tsyi.TaxScheduleId and
                                    tf.TaxFormId = tsi.TaxFormId and
                                    fdli.TaxScheduleId = tsi.TaxScheduleId and
                                    fd.FinancialDocId = fdli.FinancialDocId and
                                    fc.FinancialContainerId = fd.FinancialContainerId and
                                    cnl.CabinetNameId = fc.CabinetNameId and
                                    fdli.TaxScheduleId in ({0}) and
                                    cnl.CabinetNameId in ({1}) and
                                    fd.Deleted = 0 and
                                    fc.Deleted = 0 and
                                    fdli.Deleted = 0 and
                                    tsyi.TaxYear IN (SELECT TOP (1) TaxYear FROM  TaxScheduleYearlyInfo where TaxScheduleId= tsyi.TaxScheduleId ORDER BY ABS(TaxYear - {2})) and 
                                    fd.DocDate >= @start_date and 
                                    fd.DocDate <= @end_date and
                                    vnl.VendorNameId = fdli.VendorNameId", idsOfTaxSchedules, idsOfCabinets, endDateYear);
            return DatabaseCalls.ExecuteReader(query, parameters);
        }

        /// <summary>
        /// Appends each id followed by a comma and then drops the last character. For example, [5,
        /// 12] gives "5,12," and then "5,12". A null list throws on the foreach.
        /// </summary>
        private static string GetStringOfIds(List<int> idsList)
        {
            string result = "";
            foreach (int id in idsList)
            {
                result += id + ",";
            }
            if (result.Length > 0)
            {
                result = result.Substring(0, result.Length - 1);
            }
            return result;
        }
    }
}
