/*
 * Builds a query for expense items (ElRec) or expense reports that lack key data and passes it to
 * QueriedExpenseReportFactory. Any other object type throws.
 */
using System;
using System.Collections.Generic;
using com.elmeren.containers;
using com.elmeren.utilities;

namespace com.elmeren.database.factories
{
    class MissingKeyDataExpenseReportFactory : IExpenseReportFactory
    {
        private readonly enumObjectTypes _objectType;

        public MissingKeyDataExpenseReportFactory(enumObjectTypes objectType)
        {
            _objectType = objectType;
        }

        public List<ccExpenseReport> LoadExpenseReports()
        {
            string query;
            if (_objectType == enumObjectTypes.ElRec)
            {
                // The join yields one row per line item, and DISTINCT folds these to one row per
                // document. A non-deleted document qualifies when any joined row has a zero total,
                // no date, or a zero vendor, category or payment type id.
                query = "SELECT DISTINCT FinancialDoc.FinancialDocId, FinancialDoc.DateModified FROM FinancialDoc, FinancialDocLineItem WHERE FinancialDoc.Deleted = 0 AND FinancialDoc.FinancialDocId = FinancialDocLineItem.FinancialDocId AND (TotalAmount = 0 Or DocDate IS NULL Or VendorNameId = 0 Or ExpenseCategoryId = 0 or PaymentTypeId = 0)";
                return new QueriedExpenseReportFactory(query, _objectType).LoadExpenseReports();
            }

            if (_objectType == enumObjectTypes.ExpenseReport)
            {
                // Reports count as incomplete when they are not deleted and have no end period.
                query = "SELECT DISTINCT FinancialContainer.FinancialContainerId, FinancialContainer.UserId, FinancialContainer.UserProfileId, FinancialContainer.Deleted, FinancialContainer.ProjectNameId, FinancialContainer.ClientNameId, " +
                "FinancialContainer.LocationNameId, FinancialContainer.PurposeNameId, FinancialContainer.StartPeriod, FinancialContainer.EndPeriod, FinancialContainer.DateSubmitted, FinancialContainer.ERName, FinancialContainer.LastTimeViewed, FinancialContainer.DateCreated, FinancialContainer.DateModified, FinancialContainer.ColumnComments, " +
                "FinancialContainer.CabinetNameId, FinancialContainer.DrawerNameId " +
                "FROM FinancialContainer WHERE FinancialContainer.Deleted = 0 AND FinancialContainer.EndPeriod IS NULL";
                return new QueriedExpenseReportFactory(query, _objectType).LoadExpenseReports();
            }
            // Reached only when neither branch returned, so each supported type must return inside
            // its own block.
            throw new Exception("Unsupported object type " + _objectType);
        }
    }
}
