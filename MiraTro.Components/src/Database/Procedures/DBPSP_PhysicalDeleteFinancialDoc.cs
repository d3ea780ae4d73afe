/*
 * Permanently removes one financial document and the images linked to it through DocImageLink,
 * gated on the document's Deleted flag or an override of 1. The financial container delete also
 * calls the typed overload once per document and passes its own override along.
 */
using PeltaBex.SynoNix.SDK.Interop;
using System;
using System.Data;

namespace MiraTro.Components.Database.Procedures{
    class DBPSP_PhysicalDeleteFinancialDoc : IStoredProcedureReplacementNonQuery {
        public int Execute(ParameterCollection parameters) {
            Guid? financialDocId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@FinancialDocId"]);
            byte? @override = DatabaseCalls.GetParameterValue<byte?>(parameters["@OverRide"]);
            return Execute(financialDocId, @override);
        }

        public int Execute(Guid? FINANCIALDOCID , byte? OVERRIDE ) {
            byte deleted;
            int retval = 0;
            // Worked case: with an override of null or 0 the stored flag decides, so a document
            // whose Deleted is 0 returns 0 and is left untouched.
            if (OVERRIDE == (byte)1 && OVERRIDE.HasValue) {
                deleted = (byte)1;
            } else {
                // A missing row or a null Deleted flag counts as not deleted.
                object deletedValue = DatabaseCalls.ExecuteScalar("SELECT Deleted FROM FinancialDoc WHERE FinancialDocId = @FinancialDocId"
                    , new Parameter[] { Parameter.New("@FinancialDocId", FINANCIALDOCID) }
                    , false);
                deleted = deletedValue is byte ? (byte)deletedValue : (byte)0;
            }
            if (deleted == 1) {
                // DocImageLink rows are matched on DocId, the same column the digital document
                // delete uses, and each linked image is removed through DBPSP_DeleteImage before
                // the document row.
                using (IDataReader ImageIds = DatabaseCalls.ExecuteReader("SELECT ImageId FROM DocImageLink WHERE DocId = @FinancialDocId"
                    , new Parameter[] { Parameter.New("@FinancialDocId", FINANCIALDOCID) })) {
                    while (ImageIds.Read()) {
                        object ImageId = ImageIds.GetValue(0);
                        DBPSP_DeleteImage deleteImgResult = new DBPSP_DeleteImage();
                        retval += deleteImgResult.Execute((Guid?)ImageId);
                    }
                }
                retval += DatabaseCalls.ExecuteNonQuery("DELETE [FinancialDoc] WHERE ( [FinancialDocId]  = @FinancialDocId)"
                    , new Parameter[] { Parameter.New("@FinancialDocId", FINANCIALDOCID) });
            }
            return retval;
        }
    }
}
