/*
 * Permanently removes one digital document row, together with every image linked to it through
 * DocImageLink. It does so only when the document is already flagged as deleted or the caller
 * forces it with an override of 1. The parameter-collection entry point unpacks the id and the
 * override and hands them to the typed overload. The container-level delete also calls that typed
 * overload once per document.
 */
using PeltaBex.SynoNix.SDK.Interop;
using System;
using System.Data;

namespace MiraTro.Components.Database.Procedures{
    class DBPSP_PhysicalDeleteDigitalDoc : IStoredProcedureReplacementNonQuery {
        public int Execute(ParameterCollection parameters) {
            Guid? digitalDocId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@DigitalDocId"]);
            byte? @override = DatabaseCalls.GetParameterValue<byte?>(parameters["@OverRide"]);
            return Execute(digitalDocId, @override);
        }

        public int Execute(Guid? DIGITALDOCID , byte? OVERRIDE ) {
            byte deleted;
            int retval = 0;
            // Only an override of exactly 1 skips the flag lookup; null, 0 or 2 all fall through
            // to reading the stored Deleted value.
            if (OVERRIDE == (byte)1 && OVERRIDE.HasValue) {
                deleted = (byte)1;
            } else {
                // The cast to byte assumes the Deleted column holds a byte; a missing row or a null
                // flag is treated as not deleted.
                object deletedValue = DatabaseCalls.ExecuteScalar("SELECT Deleted FROM DigitalDoc WHERE DigitalDocId = @DigitalDocId"
                    , new Parameter[] { Parameter.New("@DigitalDocId", DIGITALDOCID) }
                    , false);
                deleted = deletedValue is byte ? (byte)deletedValue : (byte)0;
            }
            if (deleted == 1) {
                // Linked images go first, one DeleteImage call per link row, and their results are
                // added into retval before the document row itself is removed.
                using (IDataReader ImageIds = DatabaseCalls.ExecuteReader("SELECT ImageId FROM DocImageLink WHERE DocId = @DigitalDocId"
                    , new Parameter[] { Parameter.New("@DigitalDocId", DIGITALDOCID) })) {
                    while (ImageIds.Read()) {
                        object ImageId = ImageIds.GetValue(0);
                        DBPSP_DeleteImage deleteImgResult = new DBPSP_DeleteImage();
                        retval += deleteImgResult.Execute((Guid?)ImageId);
                    }
                }
                retval += DatabaseCalls.ExecuteNonQuery("DELETE [DigitalDoc] WHERE ( [DigitalDocId]  = @DigitalDocId)"
                    , new Parameter[] { Parameter.New("@DigitalDocId", DIGITALDOCID) });
            }
            return retval;
        }
    }
}
