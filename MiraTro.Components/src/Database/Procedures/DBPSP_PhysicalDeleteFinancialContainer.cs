/*
 * Permanently removes a financial container and its financial documents, cascading through
 * DBPSP_PhysicalDeleteFinancialDoc so each document's linked images are deleted as well. The work
 * happens only when the container's Deleted flag is 1 or the override is 1. The override is passed
 * unchanged to every child document call.
 */
using PeltaBex.SynoNix.SDK.Interop;
using System;
using System.Data;

namespace MiraTro.Components.Database.Procedures{
    class DBPSP_PhysicalDeleteFinancialContainer : IStoredProcedureReplacementNonQuery {
        public int Execute(ParameterCollection parameters) {
            Guid? financialContainerId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@FinancialContainerId"]);
            byte? @override = DatabaseCalls.GetParameterValue<byte?>(parameters["@OverRide"]);
            return Execute(financialContainerId, @override);
        }

        public int Execute(Guid? FINANCIALCONTAINERID , byte? OVERRIDE ) {
            byte deleted;
            int retval = 0;
            if (OVERRIDE == (byte)1 && OVERRIDE.HasValue) {
                deleted = (byte)1;
            } else {
                // A missing row, or a Deleted value that is not a byte, leaves deleted at 0, so
                // nothing is removed and 0 is returned.
                object deletedValue = DatabaseCalls.ExecuteScalar("SELECT Deleted FROM FinancialContainer WHERE FinancialContainerId = @FinancialContainerId"
                    , new Parameter[] { Parameter.New("@FinancialContainerId", FINANCIALCONTAINERID) }
                    , false);
                deleted = deletedValue is byte ? (byte)deletedValue : (byte)0;
            }
            if (deleted == 1) {
                using (IDataReader financialDocIds =DatabaseCalls.ExecuteReader("SELECT FinancialDocId FROM FinancialDoc WHERE FinancialContainerId = @FinancialContainerId"
                    , new Parameter[] { Parameter.New("@FinancialContainerId", FINANCIALCONTAINERID) })) {
                    while (financialDocIds.Read()) {
                        object financialDocId = financialDocIds.GetValue(0);
                        DBPSP_PhysicalDeleteFinancialDoc financialDocResult = new DBPSP_PhysicalDeleteFinancialDoc();
                        // Each child is deleted while the reader is still open, adding its own
                        // image and document results into retval before the container row is
                        // removed.
                        retval += financialDocResult.Execute((Guid?)financialDocId, OVERRIDE);
                    }
                }
                retval += DatabaseCalls.ExecuteNonQuery("DELETE FinancialContainer WHERE FinancialContainerId = @FinancialContainerId"
                    , new Parameter[] { Parameter.New("@FinancialContainerId", FINANCIALCONTAINERID) });
            }
            return retval;
        }
    }
}
