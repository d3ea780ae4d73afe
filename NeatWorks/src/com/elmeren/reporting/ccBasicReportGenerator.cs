/*
 * Builds a receipt report from standard report definitions, runs its query and shows the result in
 * a report viewer. The entry method stores the title, date text, summary flag and filter criteria
 * on the instance. It then builds an ordered list of report fields and marks which ones group and
 * sort before storing that list. When the report object is created, the stored fields and criteria
 * are turned into one SQL select. Each returned row is mapped back onto the field list by position
 * and handed to a grouping object. The later helpers, such as column counts, widths and format
 * strings, all read that same field list, so its order is the contract shared by the query, the
 * record layout and the grouping.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MiraTro.Components.Database;
using com.elmeren.database.sql;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;
using com.elmeren.gui.forms;
using com.elmeren.gui.popupmessages;
using com.elmeren.reporting.reports;
using com.elmeren.state;

#endregion

namespace com.elmeren.reporting
{
    internal class ccBasicReportGenerator
    {
        /// <summary>
        /// Set by the entry method from the date condition's visible text, with its leading word
        /// replaced by the descriptor's display name.
        /// </summary>
        private string _sDateCriteria = "";
        /// <summary>
        /// Stored raw, with tokens left in place; the getter detokenizes it on every read.
        /// </summary>
        private string _sReportTitle = "{ProdName} Report";
        private string _sSupplimentalInfo = "";
        /// <summary>
        /// Field order is significant: a field's position is also its column index in every
        /// generated record and in the grouping and sort index lists.
        /// </summary>
        private List<ccReportField> _lstFields = new List<ccReportField>();
        private bool _bIsSummary;
        /// <summary>
        /// Keyed by each condition's descriptor; passed unchanged to the SQL factory when the
        /// report data is generated.
        /// </summary>
        private ccMultiValueHashTable _mvhtFilterCriteria;
        /// <summary>
        /// Stays null until GenerateGroupedReportData runs, which CreateBasicReport does before
        /// constructing the report.
        /// </summary>
        private ccDataGrouping _oGroupedResults;

        public List<ccReportField> ReportFields
        {
            get { return _lstFields; }
            set { _lstFields = value; }
        }

        public bool IsSummary
        {
            get { return _bIsSummary; }
            set { _bIsSummary = value; }
        }

        public string ReportTitle
        {
            // Detokenizing happens here rather than in the setter, so the stored title keeps its
            // tokens and is expanded on each read.
            get { return ccTokenManager.DeTokenize(_sReportTitle); }
            set { _sReportTitle = value; }
        }

        public string DateCriteria
        {
            get { return _sDateCriteria; }
            set { _sDateCriteria = value; }
        }

        public string SupplimentalInfo
        {
            get { return _sSupplimentalInfo; }
            set { _sSupplimentalInfo = value; }
        }

        public ccMultiValueHashTable FilterCriteria
        {
            get { return _mvhtFilterCriteria; }
            set { _mvhtFilterCriteria = value; }
        }

        public ccDataGrouping GroupedResults
        {
            // Read-only; only GenerateGroupedReportData assigns the backing field.
            get { return _oGroupedResults; }
        }

        /// <summary>
        /// Sets all instance state in a fixed order, then builds, runs and opens the report while
        /// the wait cursor and progress dialog are shown. ReportFields and FilterCriteria must both
        /// be assigned before CreateBasicReport, because that call reads them to build and run the
        /// query.
        /// </summary>
        public void GenerateBasicReceiptReport(ccSearchConditionCriteria oCategoryCondition
            , ccSearchConditionCriteria oDateCondition
            , enumReportSelectionTypes eReportType, enumReceiptReports eReport, bool bIsSummary)
        {
            try
            {
                ccCursor.WaitCursor();

                ccInProgressDialog.RunInProgressDialog("Generating Report");

                ReportTitle = acStandardReportDefinitions.getReportTitle(eReport, true, bIsSummary);
                DateCriteria = GetReportDateCriteriaString(oDateCondition);
                IsSummary = bIsSummary;
                FilterCriteria = GetReportCriteria(oCategoryCondition, oDateCondition);

                // The field list is finished locally and assigned only after grouping and sorting
                // flags are applied, so the data generation sees the final flags.
                List<ccReportField> aoFields = GetReportFields(eReportType, eReport, bIsSummary);
                SetGroupByInformation(eReport, bIsSummary, ref aoFields);
                SetSortInformation(ref aoFields);
                ReportFields = aoFields;

                // CreateBasicReport runs the query and groups the rows before the report object is
                // constructed, so the report can read GroupedResults right away.
                INeatReport oReport = CreateBasicReport();
                oReport.Run(true);
                OpenReportInViewer(oReport);

                ccInProgressDialog.SetProgressText("Completing");
                ccInProgressDialog.StepToProgressValue(100);
            }
            finally
            {
                ccInProgressDialog.StopInProgressDialog();
                ccCursor.Default();
            }
        }

        /// <summary>
        /// The data must be generated first, because the new report receives this generator and
        /// reads its grouped results.
        /// </summary>
        protected ccBasicReport CreateBasicReport()
        {
            GenerateGroupedReportData();

            return new ccBasicReport(this);
        }

        /// <summary>
        /// Swaps the first word of the visible criteria for the descriptor's display name. For
        /// example, "Date is Today" with display name "Receipt Date" becomes "Receipt Date is
        /// Today". String.Replace swaps every occurrence of that word, not only the first one. If
        /// the text has no space, IndexOf returns -1 and Substring throws
        /// ArgumentOutOfRangeException. As a side effect the raw visible text is written to
        /// _sDateCriteria, which the caller then overwrites with the returned value.
        /// </summary>
        protected virtual string GetReportDateCriteriaString(ccSearchConditionCriteria oDateCondition)
        {
            _sDateCriteria = oDateCondition.VisibleSearchCriteria;
            var sDateMarker = _sDateCriteria.Substring(0, _sDateCriteria.IndexOf(" "));
            return _sDateCriteria.Replace(sDateMarker, oDateCondition.Descriptor.DisplayName);
        }

        /// <summary>
        /// Makes every displayed field an ascending sort column, numbered in list order. For
        /// example, flags [not displayed, displayed, displayed] give sort orders -, 0, 1. Fields
        /// that are not displayed keep whatever sort settings they already had.
        /// </summary>
        protected static void SetSortInformation(ref List<ccReportField> lstFields)
        {
            int iSortOrder = 0;
            for (int li = 0, lj = lstFields.Count; li < lj; li++)
            {
                ccReportField oReportField = lstFields[li];

                if (oReportField.IsForDisplay)
                {
                    oReportField.IsSortColumn = true;
                    oReportField.SortOrder = iSortOrder;
                    oReportField.IsSortedAscending = true;
                    iSortOrder++;
                }
            }
        }

        /// <summary>
        /// Holds exactly two entries, the category condition and the date condition, each keyed by
        /// its own descriptor.
        /// </summary>
        private ccMultiValueHashTable GetReportCriteria(ccSearchConditionCriteria oCategoryCondition
            , ccSearchConditionCriteria oDateCondition)
        {
            var htCriteria = new ccMultiValueHashTable
                             	{
                             		{oCategoryCondition.Descriptor, oCategoryCondition},
                             		{oDateCondition.Descriptor, oDateCondition}
                             	};
            return htCriteria;
        }

        /// <summary>
        /// Returns an empty list for Custom reports. Otherwise it returns an optional parent id
        /// field first, followed by the definition's ordered columns.
        /// </summary>
        private static List<ccReportField> GetReportFields(enumReportSelectionTypes eReportType, enumReceiptReports eReport,
            bool bIsSummary)
        {
            var lstReportFields = new List<ccReportField>();
            if (eReport != enumReceiptReports.Custom)
            {
                ccGridDescriptor oGridDescriptor = null;

                // Get the parent information of the container or document descriptor (depending on the selected report type)
                if (eReportType == enumReportSelectionTypes.ContainerReport)
                {
                    oGridDescriptor = ccObjectManager.getGridDescriptorManager(
                        enumObjectTypes.ERMContainerDescriptorManager).GetDescriptor("FinancialContainerId");
                }
                else if (eReportType == enumReportSelectionTypes.DocumentReport)
                {
                    oGridDescriptor = ccObjectManager.getGridDescriptorManager(
                        enumObjectTypes.ERMDocumentDescriptorManager).GetDescriptor("FinancialDocId");
                }
                // The parent id field is added only for container or document report types; any
                // other selection type starts the list with the definition columns.
                if (oGridDescriptor != null)
                {
                    var oReportField = new ccReportField(oGridDescriptor, true, false, -1, false, -1, false, -1, false);
                    lstReportFields.Add(oReportField);
                }

                // Now add in the child information details
                ArrayList aReportDescriptors = acStandardReportDefinitions.getOrderedReportColumns(eReport, bIsSummary);
                // Numbers only the columns that come from the definition list, as 0, 1, 2 and so
                // on. The extra fields added here (the parent id and the TotalAmount companion)
                // are created with -1 instead and do not consume a number.
                int nextSelectIndex = 0;
                for (int li = 0, lj = aReportDescriptors.Count; li < lj; li++)
                {
                    // Splits "Table.Field" at the first dot only, so the field part keeps any
                    // further dots. An entry with no dot yields a single element, and reading
                    // index 1 below would then throw.
                    string[] aFieldDescriptor = ((string)(aReportDescriptors[li])).Split(".".ToCharArray(), 2);

                    // A "None" table prefix means the column is resolved through the report
                    // descriptor manager rather than a form's descriptor manager.
                    if (aFieldDescriptor[0].Equals("None"))
                    {
                        ccGridDescriptor oGridDescriptorTmp =
                            ccObjectManager.getGridDescriptorManager(enumObjectTypes.ReportDescriptorManager).GetDescriptor(
                                aFieldDescriptor[1]);
                        var oReportField = new ccReportField(oGridDescriptorTmp, false, true, nextSelectIndex, false, -1, false,
                                                             -1, false);
                        lstReportFields.Add(oReportField);
                        // A SummaryTotal column is followed by the receipt TotalAmount field. For
                        // example, the entries ["None.SummaryTotal", "Receipt.DocDate"] produce
                        // SummaryTotal with index 0, TotalAmount with -1 and DocDate with index 1.
                        if (aFieldDescriptor[1].Equals("SummaryTotal"))
                        {
                            var oGridDescriptorReceiptTotalAmount = ccObjectManager.getGridDescriptorManager(
                                FormType.Receipt).GetDescriptor("TotalAmount");
                            var oReportFieldTmp = new ccReportField(oGridDescriptorReceiptTotalAmount, true, false, -1, false,
                                                                    -1, false, -1, false);
                            lstReportFields.Add(oReportFieldTmp);
                        }
                        nextSelectIndex++;
                    }
                    else
                    {
                        ccGridDescriptor oGridDescriptorTmp;
                        // These two table prefixes resolve against the expense report descriptors;
                        // every other prefix resolves against receipt descriptors.
                        if (aFieldDescriptor[0].Equals("FinancialContainer")
                            || aFieldDescriptor[0].Equals("ExpenseReportTotalsView"))
                        {
                            oGridDescriptorTmp =
                                ccObjectManager.getGridDescriptorManager(FormType.ExpenseReport).GetDescriptor(aFieldDescriptor[1]);
                        }
                        else
                        {
                            oGridDescriptorTmp = ccObjectManager.getGridDescriptorManager(FormType.Receipt).GetDescriptor(aFieldDescriptor[1]);
                        }
                        var oReportField = new ccReportField(oGridDescriptorTmp, true, true, nextSelectIndex, false, -1, false,
                                                             -1, false);
                        lstReportFields.Add(oReportField);
                        nextSelectIndex++;
                    }
                }
            }

            return lstReportFields;
        }

        /// <summary>
        /// Marks a field as grouped when its "TableName.FieldName" string matches an entry in the
        /// definition's group-by list exactly, including case. Group orders follow field-list
        /// order, not the order of the group-by list.
        /// </summary>
        private static void SetGroupByInformation(enumReceiptReports eReport, bool bIsSummary, ref List<ccReportField> lstFields)
        {
            ArrayList oGroupByInfo = acStandardReportDefinitions.getGroupByColumns(eReport, bIsSummary);

            int nextGroupByIndex = 0;
            for (int li = 0, lj = lstFields.Count; li < lj; li++)
            {
                ccReportField oReportField = lstFields[li];
                ccGridDescriptor oGridDescriptorTmp = oReportField.FieldDescriptor;
                // The key is built from the descriptor, so the parent id and TotalAmount fields
                // can be grouped too if the definition lists them.
                string sTableField = oGridDescriptorTmp.TableName + "." + oGridDescriptorTmp.FieldName;

                oReportField.IsGrouped = oGroupByInfo.Contains(sTableField);
                if (oReportField.IsGrouped)
                {
                    oReportField.GroupOrder = nextGroupByIndex;
                    nextGroupByIndex++;
                }
            }
        }

        /// <summary>
        /// Shows the viewer non-modally. The caption comes from the generator the report holds,
        /// which is read through the detokenizing ReportTitle getter.
        /// </summary>
        private static void OpenReportInViewer(INeatReport oReport)
        {
            var oViewer = new ccReportViewer(oReport);
            oViewer.Text = oReport.BasicReportGenerator.ReportTitle;
            oViewer.Show();
        }

        /// <summary>
        /// Queried fields become the selected columns, in field-list order, and grouped fields
        /// become the group-by columns. GenerateObjectDataArrayRecord later relies on that same
        /// order to read each row by position.
        /// </summary>
        public void GenerateGroupedReportData()
        {
            var alFields = new ArrayList();
            var alGroupByFields = new ArrayList();
            foreach (ccReportField oReportField in _lstFields)
            {
                if (oReportField.IsQueried)
                {
                    alFields.Add(oReportField.FieldDescriptor);
                }
                if (oReportField.IsGrouped)
                {
                    alGroupByFields.Add(oReportField.FieldDescriptor);
                }
            }
            string sSQL = ccSQLFactory.getSQLSelectStatement(alFields, FilterCriteria, alGroupByFields, false);
            List<ccBasicReportData> aoResults = FetchReportData(sSQL);
            _oGroupedResults = GroupRecords(aoResults);
        }

        private List<ccBasicReportData> FetchReportData(string sSQL)
        {
            var aoResults = new List<ccBasicReportData>();

            // All rows are copied into arrays and the reader is closed before any value is
            // converted. This means the lookups done during conversion run only after the reader
            // is released.
            var oCommand = new NeatCommand(sSQL, DBConnection.GetConnection());
            using (IDataReader oReader = oCommand.ExecuteReader())
            {
                var alResults = new ArrayList();
                while (oReader.Read())
                {
                    var aoRecord = new object[oReader.FieldCount];
                    oReader.GetValues(aoRecord);
                    alResults.Add(aoRecord);
                }
                oReader.Close();

                foreach (object oResult in alResults)
                {
                    var aoResult = (object[])oResult;
                    aoResults.Add(new ccBasicReportData(GenerateObjectDataArrayRecord(aoResult)));
                }
            }
            return aoResults;
        }

        /// <summary>
        /// Builds one record with a slot for every report field, in field-list order. The select
        /// index advances only on queried fields, because only those produced result columns. For
        /// example, fields [A queried, B not queried, C queried] with the row [x, DBNull] give
        /// [converted x, default for B, default for C].
        /// </summary>
        private object[] GenerateObjectDataArrayRecord(object[] rowData)
        {
            int iFieldCount = _lstFields.Count;
            var aoReportRecord = new object[iFieldCount];
            int iSelectIndex = 0;
            for (int li = 0; li < iFieldCount; li++)
            {
                ccReportField oReportField = _lstFields[li];
                ccGridDescriptor oDescriptor = oReportField.FieldDescriptor;
                bool bRequiresDefaultValue = true;
                if (oReportField.IsQueried)
                {
                    // A database null uses the type default, but the select index still advances,
                    // so the later columns stay aligned.
                    if (rowData[iSelectIndex] != DBNull.Value)
                    {
                        aoReportRecord[li] = GetFetchedValue(rowData, iSelectIndex, oDescriptor);
                        bRequiresDefaultValue = false;
                    }
                    iSelectIndex++;
                }
                if (bRequiresDefaultValue)
                {
                    aoReportRecord[li] = GetDefaultValue(oDescriptor);
                }
            }

            return aoReportRecord;
        }

        /// <summary>
        /// The checks run in a fixed order: a name containing "Total", then list fields, then a
        /// name containing "UserId", then the raw value. A field that matches an earlier check
        /// never reaches a later one.
        /// </summary>
        private static object GetFetchedValue(object[] rowData, int iSelectIndex, ccGridDescriptor oDescriptor)
        {
            object oValue = "";
            if (oDescriptor.FieldName.IndexOf("Total") != -1)
            {
                // Unboxing cast: this throws InvalidCastException unless the column value is a
                // boxed decimal.
                oValue = (decimal)rowData[iSelectIndex];
            }
            else if (oDescriptor.IsList)
            {
                // Finds the list type whose enum name equals the field name and swaps the stored
                // id for the list's display value. If no list type matches, the value stays an
                // empty string.
                for (int li = 0; li < ccListManager.aoListObjectTypes.Length; li++)
                {
                    enumObjectTypes eListObjectType = ccListManager.aoListObjectTypes[li];
                    if (eListObjectType.ToString().Equals(oDescriptor.FieldName))
                    {
                        ccList oList = ccObjectManager.getListManager().getList(eListObjectType);
                        var oListItemId = new ccID(rowData[iSelectIndex].ToString());
                        oValue = oList.getValueById(oListItemId).ToString();
                        break;
                    }
                }
            }
            // Display the user's name instead of the user ID
            else if (oDescriptor.FieldName.IndexOf("UserId") != -1)
            {
                ccList lstUsers = ccObjectManager.getListManager().getList(enumObjectTypes.UserId);
                var oListItemId = new ccID(rowData[iSelectIndex].ToString());
                oValue = lstUsers.getValueById(oListItemId).ToString();
            }
            else
            {
                oValue = rowData[iSelectIndex];
            }
            return oValue;
        }

        /// <summary>
        /// Data type id 4 gets a boxed int 0, ids 3 and 9 get a decimal 0.0M, and every other id
        /// gets an empty string. The boxed type matters to code that later casts these values.
        /// </summary>
        private static object GetDefaultValue(ccGridDescriptor oDescriptor)
        {
            object oDefaultValue;
            switch (oDescriptor.DataTypeId)
            {
                case 4:
                    oDefaultValue = 0;
                    break;
                case 3:
                case 9:
                    oDefaultValue = 0.0M;
                    break;
                default:
                    oDefaultValue = "";
                    break;
            }
            return oDefaultValue;
        }

        /// <summary>
        /// Converts the field flags into parallel index lists and hands them, together with the
        /// records, to the grouping object that does the grouping and sorting.
        /// </summary>
        private ccDataGrouping GroupRecords(ICollection aoRecords)
        {
            List<int> lstGroupByFieldIndex = GetGroupByFieldIndexList();
            Dictionary<string, int> htNumericFieldIndexByFieldName = GetNumericFieldIndexByFieldNameDictionary();
            List<int> lstSortedFieldIndex = GetSortByFieldIndexList();
            List<bool> lstSortedAscending = GetSortedAscendingList();
            var oGroupedData = new ccDataGrouping(aoRecords, lstGroupByFieldIndex, lstSortedFieldIndex, lstSortedAscending,
                                                  htNumericFieldIndexByFieldName);
            return oGroupedData;
        }

        /// <summary>
        /// The index counts every field, not only numeric ones, so it is the column position in
        /// each record. A field name that appears twice with type 3 or 9 makes Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        private Dictionary<string, int> GetNumericFieldIndexByFieldNameDictionary()
        {
            var htNumericFieldIndexByFieldName = new Dictionary<string, int>();
            int index = 0;
            foreach (ccReportField oReportField in _lstFields)
            {
                ccGridDescriptor oDescriptor = oReportField.FieldDescriptor;
                if (oDescriptor.DataTypeId == 3
                    || oDescriptor.DataTypeId == 9)
                {
                    htNumericFieldIndexByFieldName.Add(oDescriptor.FieldName, index);
                }
                index++;
            }
            return htNumericFieldIndexByFieldName;
        }

        /// <summary>
        /// Relabels some columns when the filter contains the tax schedule criterion, based on its
        /// first value. When that key is absent, its value is not a search condition, or no case
        /// matches the field, the descriptor's own display name is returned.
        /// </summary>
        public string GetFieldDisplayNameForReport(ccMultiValueHashTable oFilterCriteria
            , ccGridDescriptor oGridDescriptor)
        {
            if (oFilterCriteria.ContainsKey(acTaxReportDefinitions.oTaxReportScheduleIdDescriptor))
            {
                var oScheduleCriteria = oFilterCriteria.Get(acTaxReportDefinitions.oTaxReportScheduleIdDescriptor, 0) as ccSearchConditionCriteria;
                if (oScheduleCriteria != null)
                {
                    // Unboxing cast: this throws unless the first value is a boxed int.
                    int iCurrentValue = (int)oScheduleCriteria.getNextValue(0);
                    string sVendorNameField = enumObjectTypes.VendorNameId.ToString();
                    // Each case relabels only the field names it tests for; any other field falls
                    // through to the break and gets the default display name.
                    switch (iCurrentValue)
                    {
                        case acTaxReportDefinitions.HOUSEHOLD_EXPENSE:
                        case acTaxReportDefinitions.CHILD_CARE_EXPENSE:
                        case acTaxReportDefinitions.CHILD_AND_DEPENDANTCARE_EXPENSE:
                            if (oGridDescriptor.FieldName.Equals(sVendorNameField))
                            {
                                return "Care Provider's Name";
                            }

                            if (oGridDescriptor.FieldName.Equals("VendorAddress"))
                            {
                                return "Care Provider's Address";
                            }

                            if (oGridDescriptor.FieldName.Equals("CareProviderId"))
                            {
                                return "Care Provider's ID #";
                            }
                            break;
                        case -2372:
                        case -2371:
                            if (oGridDescriptor.FieldName.Equals(sVendorNameField))
                            {
                                return "Payer Name";
                            }

                            break;
                        case -2373:
                            if (oGridDescriptor.FieldName.Equals(sVendorNameField))
                            {
                                return "Charity Name";
                            }

                            break;
                        case -2374:
                            if (oGridDescriptor.FieldName.Equals(sVendorNameField))
                            {
                                return "Lending Institution";
                            }

                            break;
                        case -2376:
                            if (oGridDescriptor.FieldName.Equals(sVendorNameField))
                            {
                                return "Governmental Entity";
                            }

                            break;
                        case -2377:
                            if (oGridDescriptor.FieldName.Equals(sVendorNameField))
                            {
                                return "Payer Name";
                            }

                            break;
                        case -2378:
                            if (oGridDescriptor.FieldName.Equals(sVendorNameField))
                            {
                                return "Lending Institution";
                            }

                            break;
                        case -2379:
                            if (oGridDescriptor.FieldName.Equals(sVendorNameField))
                            {
                                return "Health Care Provider";
                            }

                            break;
                        case -2380:
                            if (oGridDescriptor.FieldName.Equals(sVendorNameField))
                            {
                                return "Deduction";
                            }

                            break;
                        case -2381:
                            if (oGridDescriptor.FieldName.Equals(sVendorNameField))
                            {
                                return "Property";
                            }

                            break;
                        case -2382:
                            if (oGridDescriptor.FieldName.Equals(sVendorNameField))
                            {
                                return "Real Estate Name";
                            }
                            break;
                        case -2384:
                            if (oGridDescriptor.FieldName.Equals(sVendorNameField))
                            {
                                return "Description Of Property";
                            }

                            if (oGridDescriptor.FieldName.Equals("DocDate"))
                            {
                                return "Date Acquired";
                            }

                            if (oGridDescriptor.FieldName.Equals("TotalAmount"))
                            {
                                return "Buy Price";
                            }

                            break;
                        case -2385:
                            if (oGridDescriptor.FieldName.Equals(sVendorNameField))
                            {
                                return "Description Of Property";
                            }

                            if (oGridDescriptor.FieldName.Equals("DocDate"))
                            {
                                return "Date Sold";
                            }

                            if (oGridDescriptor.FieldName.Equals("TotalAmount"))
                            {
                                return "Sale Price";
                            }

                            if (oGridDescriptor.FieldName.Equals("Cost"))
                            {
                                return "Cost";
                            }
                            break;
                        case -2386:
                            if (oGridDescriptor.FieldName.Equals(sVendorNameField))
                            {
                                return "College Name";
                            }

                            break;
                        case -2388:
                            if (oGridDescriptor.FieldName.Equals(sVendorNameField))
                            {
                                return "Original Purchase / Lease";
                            }
                            break;
                    }
                }
            }
            return oGridDescriptor.DisplayName;
        }

        /// <summary>
        /// Returns the positions of the grouped fields in list order, which matches the GroupOrder
        /// numbering set by SetGroupByInformation.
        /// </summary>
        private List<int> GetGroupByFieldIndexList()
        {
            var lstFieldIndex = new List<int>();

            for (int li = 0, lj = _lstFields.Count; li < lj; li++)
            {
                ccReportField oReportField = _lstFields[li];

                if (oReportField.IsGrouped)
                {
                    lstFieldIndex.Add(li);
                }
            }

            return lstFieldIndex;
        }

        /// <summary>
        /// This list and GetSortedAscendingList walk the same displayed fields in the same order,
        /// so their entries pair up by position.
        /// </summary>
        private List<int> GetSortByFieldIndexList()
        {
            var lstFieldIndex = new List<int>();

            for (int li = 0, lj = _lstFields.Count; li < lj; li++)
            {
                ccReportField oReportField = _lstFields[li];

                if (oReportField.IsForDisplay)
                {
                    lstFieldIndex.Add(li);
                }
            }

            return lstFieldIndex;
        }

        private List<bool> GetSortedAscendingList()
        {
            var lstSortedAscending = new List<bool>();

            for (int li = 0, lj = _lstFields.Count; li < lj; li++)
            {
                ccReportField oReportField = _lstFields[li];

                if (oReportField.IsForDisplay)
                {
                    lstSortedAscending.Add(oReportField.IsSortedAscending);
                }
            }

            return lstSortedAscending;
        }

        /// <summary>
        /// With the flag set, the count is reduced by one for each NumberOfExpenses column, whether
        /// or not that column is grouped. For example, two grouped fields plus one ungrouped
        /// NumberOfExpenses field give 1.
        /// </summary>
        public int GetNumberOfGroupingLevels(bool bExcludeInlineGroupingLevel)
        {
            int iCount = 0;

            for (int li = 0, lj = _lstFields.Count; li < lj; li++)
            {
                ccReportField oReportField = _lstFields[li];

                if (oReportField.IsGrouped)
                {
                    iCount++;
                }

                // if bExcludeInlineGroupingLevel and field is the numberofexpenses column...
                if (bExcludeInlineGroupingLevel
                    && oReportField.FieldDescriptor.FieldName.Equals(enumCustomColumns.NumberOfExpenses.ToString()))
                {
                    iCount--;
                }
            }

            return iCount;
        }

        public int GetNumberOfFieldsToDisplay()
        {
            int iCount = 0;
            for (int li = 0, lj = _lstFields.Count; li < lj; li++)
            {
                ccReportField oReportField = _lstFields[li];
                if (oReportField.IsForDisplay)
                {
                    iCount++;
                }
            }
            return iCount;
        }

        /// <summary>
        /// Splits the full width equally among the displayed columns that are not grouping levels.
        /// For example, 5 displayed fields and 2 levels give 1/3, about 0.333. If the two counts
        /// are equal, float division returns positive infinity rather than throwing.
        /// </summary>
        public float GetColumnWidth()
        {
            return 1f / ((float)(GetNumberOfFieldsToDisplay() - GetNumberOfGroupingLevels(true)));
        }

        /// <summary>
        /// Maps the nth grouped field to its position in the field list, or returns -1 if there are
        /// fewer grouped fields. For example, with grouped fields at positions 1 and 4, index 1
        /// returns 4.
        /// </summary>
        public int GetFieldIndexOfGroupByIndex(int iGroupByIndex)
        {
            int index = 0;
            int iFieldIndex = -1;

            for (int li = 0, lj = _lstFields.Count; li < lj; li++)
            {
                ccReportField oReportField = _lstFields[li];

                if (oReportField.IsGrouped)
                {
                    if (index == iGroupByIndex)
                    {
                        iFieldIndex = li;
                        break;
                    }

                    index++;
                }
            }

            return iFieldIndex;
        }

        public string GetFieldOutputFormatString(ccGridDescriptor oField)
        {
            // Checked before the data type, so the PercentOfTotal column gets the percent format
            // even if its type is numeric. In .NET the "%" specifier multiplies the value by 100,
            // so 0.125 prints as "12.50%".
            if (oField.FieldName.Equals(enumCustomColumns.PercentOfTotal.ToString()))
            {
                return "0.00%";
            }
            else if ((oField.DataTypeId == 3)
                || (oField.DataTypeId == 9))
            {
                // Custom .NET format: 1234.5 prints as "$1,234.50".
                return "$#,##0.00";
            }
            else if (oField.DataTypeId == 5)
            {
                return "MM/dd/yyyy";
            }

            // An empty format string leaves the value's default text unchanged.
            return "";
        }
    }
}
