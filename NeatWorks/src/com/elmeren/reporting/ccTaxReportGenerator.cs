#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using com.elmeren.database.sql;
using com.elmeren.database.utilities;
using com.elmeren.gui.forms;
using com.elmeren.gui.popupmessages;
using com.elmeren.reporting.reports;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;

#endregion

namespace com.elmeren.reporting
{
    /// <summary>
    /// Report generator of the tax reports. The receipts are read from the tax view, filtered by
    /// tax category, date and folder type, and grouped by tax category (then expense category) as
    /// the tax definitions give for the report. GenerateTaxReports builds the reports the tax
    /// screen asked for and shows them there: a tax form report for each tax form of the chosen
    /// categories, a basic report for each chosen category without a form report, and the
    /// summary reports.
    /// </summary>
    internal class ccTaxReportGenerator : ccBasicReportGenerator
    {
        #region Variables
        private readonly int _iTaxReportId;
        private readonly ccSearchConditionCriteria _oDateCondition;
        private readonly ccSearchConditionCriteria _oFolderCondition;
        private readonly List<int> _lstTaxScheduleIds;
        #endregion

        /// <summary>
        /// A generator for the receipts filed under the given tax categories. iTaxReportId picks
        /// the tax definition (columns and grouping) of the report: a summary report id or a tax
        /// category id.
        /// </summary>
        public ccTaxReportGenerator(int iTaxReportId, List<int> lstTaxScheduleIds, ccSearchConditionCriteria oDateCondition,
            ccSearchConditionCriteria oFolderCondition, string sReportTitle)
        {
            _iTaxReportId = iTaxReportId;
            _lstTaxScheduleIds = lstTaxScheduleIds;
            _oDateCondition = oDateCondition;
            _oFolderCondition = oFolderCondition;

            ReportTitle = sReportTitle;
            DateCriteria = GetReportDateCriteriaString(CopyCriteria(oDateCondition));
            FilterCriteria = CreateFilterCriteria();

            List<ccReportField> lstFields = GetTaxReportFields(iTaxReportId);
            SetSortInformation(ref lstFields);
            ReportFields = lstFields;
        }

        #region Public Methods
        /// <summary>
        /// Builds and shows the tax reports for the chosen report types (tax categories and summary
        /// reports), dated and foldered as chosen. Each report is run and added to the tax screen.
        /// </summary>
        public static void GenerateTaxReports(ccSearchConditionCriteria oReportCondition, ccSearchConditionCriteria oDateCondition,
            ccSearchConditionCriteria oFolderCondition, int iTaxYear, bool bIsSubReport)
        {
            try
            {
                ccCursor.WaitCursor();
                ccInProgressDialog.RunInProgressDialog("Generating Tax Reports");

                List<INeatReport> lstReports = CreateTaxReports(oReportCondition, oDateCondition, oFolderCondition, bIsSubReport);

                ccTaxManagerScreen oTaxScreen = ccObjectManager.GetManagerScreen(enumObjectTypes.TaxManagerScreen) as ccTaxManagerScreen;
                for (int i = 0; i < lstReports.Count; i++)
                {
                    INeatReport oReport = lstReports[i];
                    ccInProgressDialog.SetProgressText("Generating " + oReport.Title + " (" + iTaxYear + ")");
                    ccInProgressDialog.StepToProgressValue(10 + 90 * i / lstReports.Count);
                    oReport.Run(true);
                    if (oTaxScreen != null)
                    {
                        oTaxScreen.AddReport(oReport, HasDocuments(oReport.BasicReportGenerator.FilterCriteria));
                    }
                }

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
        /// The reports for the chosen report types, not yet run: the summary reports in the order
        /// chosen, then one report per tax form, then a basic report per category without one.
        /// </summary>
        public static List<INeatReport> CreateTaxReports(ccSearchConditionCriteria oReportCondition, ccSearchConditionCriteria oDateCondition,
            ccSearchConditionCriteria oFolderCondition, bool bIsSubReport)
        {
            List<INeatReport> lstReports = new List<INeatReport>();
            List<int> lstCategoryIds = new List<int>();
            List<int> lstSummaryIds = new List<int>();
            foreach (object oValue in oReportCondition.ValueList)
            {
                int iId = new ccID(oValue.ToString()).ToInt();
                if (iId == acTaxReportDefinitions.iTAX_FORM_SUMMARY || ccTaxUtil.TaxReportIsForSalesTaxSummary(iId))
                {
                    lstSummaryIds.Add(iId);
                }
                else
                {
                    lstCategoryIds.Add(iId);
                }
            }

            foreach (int iSummaryId in lstSummaryIds)
            {
                // The tax form summary covers every category that is on a US tax form; the tax
                // summaries cover every receipt of the period.
                List<int> lstIds = null;
                if (iSummaryId == acTaxReportDefinitions.iTAX_FORM_SUMMARY)
                {
                    lstIds = new List<int>();
                    foreach (ccListItem oItem in ccObjectManager.getListManager().getList(enumObjectTypes.TaxScheduleId).SortedItems)
                    {
                        int iFormId = GetFormId(oItem.ID.ToInt());
                        if (!oItem.Deleted && iFormId != ccTaxUtil.NO_FORM_ID && iFormId != ccTaxUtil.CANADIAN_TAX_FORM_ID)
                        {
                            lstIds.Add(oItem.ID.ToInt());
                        }
                    }
                }
                ccTaxReportGenerator oGenerator = new ccTaxReportGenerator(iSummaryId, lstIds, oDateCondition, oFolderCondition, GetSummaryTitle(iSummaryId));
                lstReports.Add(oGenerator.CreateSubReport(bIsSubReport));
            }

            // Categories grouped by their tax form, in the order chosen.
            List<int> lstFormIds = new List<int>();
            Dictionary<int, List<int>> dicCategoriesByForm = new Dictionary<int, List<int>>();
            foreach (int iId in lstCategoryIds)
            {
                int iFormId = GetFormId(iId);
                if (!dicCategoriesByForm.ContainsKey(iFormId))
                {
                    dicCategoriesByForm.Add(iFormId, new List<int>());
                    lstFormIds.Add(iFormId);
                }
                dicCategoriesByForm[iFormId].Add(iId);
            }

            ccList oScheduleList = ccObjectManager.getListManager().getList(enumObjectTypes.TaxScheduleId);
            foreach (int iFormId in lstFormIds)
            {
                ccTaxUtil.TaxFormInfo oForm = ccObjectManager.TaxUtil.GetTaxForm(dicCategoriesByForm[iFormId][0]);
                string sFormName = oForm.sFormName ?? "";

                // Form 1040 carries the totals of the other forms too, so it reads every chosen category.
                List<int> lstIds = IsForm(sFormName, "1040") ? lstCategoryIds : dicCategoriesByForm[iFormId];
                ccTaxReportGenerator oGenerator = new ccTaxReportGenerator(acTaxReportDefinitions.iTAX_FORM_SUMMARY, lstIds,
                    oDateCondition, oFolderCondition, GetFormTitle(oForm));
                INeatReport oReport = oGenerator.CreateFormReport(sFormName);
                if (oReport != null)
                {
                    // a form report reads its generator's grouped data (a few forms make it again
                    // at their report start)
                    oGenerator.GenerateGroupedReportData();
                    oReport.IsSubReport = bIsSubReport;
                    lstReports.Add(oReport);
                    continue;
                }

                foreach (int iId in dicCategoriesByForm[iFormId])
                {
                    List<int> lstId = new List<int>();
                    lstId.Add(iId);
                    string sTitle = oScheduleList.GetItemById(iId).ItemValue;
                    ccTaxReportGenerator oCategoryGenerator = new ccTaxReportGenerator(iId, lstId, oDateCondition, oFolderCondition, sTitle);
                    lstReports.Add(oCategoryGenerator.CreateSubReport(bIsSubReport));
                }
            }

            return lstReports;
        }

        /// <summary>
        /// A basic report of this generator's date and folders for one tax category, as a form
        /// report embeds it.
        /// </summary>
        public INeatReport GenerateTaxSubReport(int iTaxScheduleId)
        {
            List<int> lstId = new List<int>();
            lstId.Add(iTaxScheduleId);
            string sTitle = ccObjectManager.getListManager().getList(enumObjectTypes.TaxScheduleId).GetItemById(iTaxScheduleId).ItemValue;
            ccTaxReportGenerator oGenerator = new ccTaxReportGenerator(iTaxScheduleId, lstId, _oDateCondition, _oFolderCondition, sTitle);
            return oGenerator.CreateSubReport(true);
        }
        #endregion

        #region Private Methods
        private ccBasicReport CreateSubReport(bool bIsSubReport)
        {
            ccBasicReport oReport = CreateBasicReport();
            oReport.IsSubReport = bIsSubReport;
            return oReport;
        }

        /// <summary>
        /// The tax form report for a form name, or null for a form without one.
        /// </summary>
        private INeatReport CreateFormReport(string sFormName)
        {
            if (IsForm(sFormName, "1040")) return new ccForm1040Report(this);
            if (IsForm(sFormName, "2106")) return new ccForm2106Report(this);
            if (IsForm(sFormName, "2441")) return new ccForm2441Report(this);
            if (IsForm(sFormName, "3903")) return new ccForm3903Report(this);
            if (IsForm(sFormName, "8829")) return new ccForm8829Report(this);
            if (IsForm(sFormName, "8839")) return new ccForm8839Report(this);
            if (IsForm(sFormName, "8863")) return new ccForm8863Report(this);
            if (IsForm(sFormName, "W2G")) return new ccFormW2GReport(this);
            if (IsForm(sFormName, "ScheduleA")) return new ccScheduleAReport(this);
            if (IsForm(sFormName, "ScheduleB")) return new ccScheduleBReport(this);
            if (IsForm(sFormName, "ScheduleC")) return new ccScheduleCReport(this);
            if (IsForm(sFormName, "ScheduleD")) return new ccScheduleDReport(this);
            if (IsForm(sFormName, "ScheduleE")) return new ccScheduleEReport(this);
            if (IsForm(sFormName, "ScheduleF")) return new ccScheduleFReport(this);
            return null;
        }

        /// <summary>
        /// Form names are compared without blanks and dashes, so "Form W-2G" is the W2G form and
        /// "Schedule A" the ScheduleA form.
        /// </summary>
        private static bool IsForm(string sFormName, string sForm)
        {
            string sName = sFormName.Replace(" ", "").Replace("-", "").ToUpperInvariant();
            sForm = sForm.ToUpperInvariant();
            return sName.Equals(sForm) || sName.Equals("FORM" + sForm);
        }

        private static int GetFormId(int iTaxScheduleId)
        {
            return ccObjectManager.TaxUtil.GetTaxForm(iTaxScheduleId).iFormId;
        }

        private static string GetFormTitle(ccTaxUtil.TaxFormInfo oForm)
        {
            if (string.IsNullOrEmpty(oForm.sFormDescription))
            {
                return oForm.sFormName;
            }
            return oForm.sFormName + " - " + oForm.sFormDescription;
        }

        private static string GetSummaryTitle(int iSummaryId)
        {
            switch (iSummaryId)
            {
                case acTaxReportDefinitions.iGST:
                    return acTaxReportDefinitions.sGST_REPORT_NAME;
                case acTaxReportDefinitions.iPST:
                    return acTaxReportDefinitions.sPST_REPORT_NAME;
                case acTaxReportDefinitions.iSALES_TAX:
                    return acTaxReportDefinitions.sSALES_TAX_NAME;
                default:
                    return acTaxReportDefinitions.sTAX_FORM_SUMMARY_NAME;
            }
        }

        /// <summary>
        /// Date, folder type and (when there are any) tax category conditions, each on its own
        /// copy of the criteria, as the search code may change the criteria it is given.
        /// </summary>
        private ccMultiValueHashTable CreateFilterCriteria()
        {
            ccMultiValueHashTable htCriteria = new ccMultiValueHashTable();
            ccSearchConditionCriteria oDate = CopyCriteria(_oDateCondition);
            htCriteria.Add(oDate.Descriptor, oDate);
            if (_oFolderCondition != null)
            {
                ccSearchConditionCriteria oFolder = CopyCriteria(_oFolderCondition);
                htCriteria.Add(oFolder.Descriptor, oFolder);
            }

            if (_lstTaxScheduleIds != null)
            {
                ccSearchConditionCriteria oSchedule = new ccSearchConditionCriteria();
                oSchedule.Descriptor = acTaxReportDefinitions.oTaxReportScheduleIdDescriptor;
                oSchedule.DBOperations = enumDBOperations.DBPStandardFindQuery;
                oSchedule.Comparator = ccSQLFactory.sIN;
                ArrayList alValues = new ArrayList();
                foreach (int iId in _lstTaxScheduleIds)
                {
                    alValues.Add(iId);
                }
                oSchedule.ValueList = alValues;
                oSchedule.VisibleSearchCriteria = "Tax categories";
                htCriteria.Add(oSchedule.Descriptor, oSchedule);
            }
            return htCriteria;
        }

        private static ccSearchConditionCriteria CopyCriteria(ccSearchConditionCriteria oCriteria)
        {
            return (ccSearchConditionCriteria)oCriteria.Clone();
        }

        /// <summary>
        /// True when the documents screen has documents matching the report's criteria.
        /// </summary>
        private static bool HasDocuments(ccMultiValueHashTable htReportCriteria)
        {
            ccMultiValueHashTable htCriteria = new ccMultiValueHashTable();
            foreach (DictionaryEntry oEntry in htReportCriteria)
            {
                foreach (ccSearchConditionCriteria oCriteria in (ArrayList)oEntry.Value)
                {
                    ccSearchConditionCriteria oCopy = CopyCriteria(oCriteria);
                    htCriteria.Add(oCopy.Descriptor, oCopy);
                }
            }
            return ccObjectManager.TaxUtil.GetTaxDocumentCount(htCriteria) > 0;
        }

        /// <summary>
        /// The report's fields: the receipt id (read, not shown), then the tax definition's
        /// grouping and shown columns, all read from the tax view.
        /// </summary>
        private static List<ccReportField> GetTaxReportFields(int iTaxReportId)
        {
            List<ccReportField> lstFields = new List<ccReportField>();
            ccGridDescriptorManager oReceiptDescriptors = ccObjectManager.getGridDescriptorManager(FormType.Receipt);
            lstFields.Add(new ccReportField(TaxViewDescriptor(oReceiptDescriptors.GetDescriptor("FinancialDocId"), "FinancialDocId"),
                true, false, -1, false, -1, false, -1, false));

            ArrayList alGroupBy = acTaxReportDefinitions.getGroupByColumns(iTaxReportId);
            ArrayList alColumns = acTaxReportDefinitions.getOrderedReportColumns(iTaxReportId);
            int iNextSelectIndex = 0;
            int iNextGroupIndex = 0;
            foreach (string sColumn in alColumns)
            {
                string[] asTableField = sColumn.Split(".".ToCharArray(), 2);
                ccReportField oField;
                if (asTableField[0].Equals("None"))
                {
                    ccGridDescriptor oDescriptor = ccObjectManager.getGridDescriptorManager(enumObjectTypes.ReportDescriptorManager).GetDescriptor(asTableField[1]);
                    oField = new ccReportField(oDescriptor, false, true, iNextSelectIndex, false, -1, false, -1, false);
                }
                else
                {
                    // the receipt's own descriptor of the column: the sales taxes are amounts, which
                    // the reports total and take shares of, and the tax category is a list, shown
                    // (and grouped, as the forms look their lines up) by its text (the tax
                    // definitions' descriptors of these columns have no data type and no list)
                    ccGridDescriptor oDescriptor = TaxViewDescriptor(oReceiptDescriptors.GetDescriptor(asTableField[1]), asTableField[1]);
                    oField = new ccReportField(oDescriptor, true, true, iNextSelectIndex, false, -1, false, -1, false);
                }

                if (alGroupBy.Contains(sColumn))
                {
                    oField.IsGrouped = true;
                    oField.GroupOrder = iNextGroupIndex++;
                }
                lstFields.Add(oField);
                iNextSelectIndex++;
            }
            return lstFields;
        }

        /// <summary>
        /// A copy of a receipt descriptor that reads its column from the tax view. A column with no
        /// receipt descriptor (a comment field) is read as text under its own name.
        /// </summary>
        private static ccGridDescriptor TaxViewDescriptor(ccGridDescriptor oDescriptor, string sFieldName)
        {
            if (oDescriptor == null)
            {
                return new ccGridDescriptor(enumObjectTypes.ReceiptDescriptor, null, 0, sFieldName, "FinancialDocTaxView", "",
                    true, 255, 0, (byte)ccDatabaseUtility.enumFieldDataTypes.Text, true, 0, null, null, 50, 1, true, true, false, null);
            }
            if (oDescriptor.TableName.Equals("FinancialDocTaxView"))
            {
                return oDescriptor;
            }
            return new ccGridDescriptor(enumObjectTypes.ReceiptDescriptor, null, oDescriptor.DescriptorId, oDescriptor.FieldName,
                "FinancialDocTaxView", oDescriptor.DBDataTypeName, true, oDescriptor.FieldLength, oDescriptor.ControlTypeId,
                oDescriptor.DataTypeId, oDescriptor.IsSystem, oDescriptor.DescriptorTypeId, null, null, oDescriptor.ColumnWidth,
                oDescriptor.ColumnOrder, true, true, oDescriptor.IsList, oDescriptor.DescriptorNameID);
        }
        #endregion
    }
}
