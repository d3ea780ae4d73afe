/*
 * Permanently removes a digital document container and the documents in it, cascading through
 * DBPSP_PhysicalDeleteDigitalDoc so each document's linked images go too. Nothing happens unless
 * the container is flagged as deleted or the override is 1. The override is then forwarded to each
 * child document call.
 */
using PeltaBex.SynoNix.SDK.Interop;
using System;
using System.Data;

namespace MiraTro.Components.Database.Procedures{
    class DBPSP_PhysicalDeleteDigitalDocContainer : IStoredProcedureReplacementNonQuery {
        public int Execute(ParameterCollection parameters) {
            Guid? digitalDocContainerId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@DigitalDocContainerId"]);
            byte? @override = DatabaseCalls.GetParameterValue<byte?>(parameters["@OverRide"]);
            return Execute(digitalDocContainerId, @override);
        }

        public int Execute(Guid? DIGITALDOCCONTAINERID , byte? OVERRIDE ) {
            byte deleted;
            int retval = 0;
            // An override of 1 forces the delete; any other value, including null, reads the
            // container's Deleted flag, and a missing row or a non-byte value counts as 0.
            if (OVERRIDE == (byte)1 && OVERRIDE.HasValue) {
                deleted = (byte)1;
            } else {
                object deletedValue = DatabaseCalls.ExecuteScalar("SELECT Deleted FROM DigitalDocContainer WHERE DigitalDocContainerId = @DigitalDocContainerId"
                    , new Parameter[] { Parameter.New("@DigitalDocContainerId", DIGITALDOCCONTAINERID) }
                    , false);
                deleted = deletedValue is byte ? (byte)deletedValue : (byte)0;
            }
            if (deleted == 1) {
                using (IDataReader digitalDocIds = DatabaseCalls.ExecuteReader("SELECT DigitalDocId FROM DigitalDoc WHERE DigitalDocContainerId = @DigitalDocContainerId"
                    , new Parameter[] { Parameter.New("@DigitalDocContainerId", DIGITALDOCCONTAINERID) })) {
                    while (digitalDocIds.Read()) {
                        object digitalDocId = digitalDocIds.GetValue(0);
                        DBPSP_PhysicalDeleteDigitalDoc digitalDocResult = new DBPSP_PhysicalDeleteDigitalDoc();
                        // Each child gets the same override: with 1, every document in the
                        // container is removed; otherwise a document is removed only if its own
                        // Deleted flag is 1.
                        retval += digitalDocResult.Execute((Guid?)digitalDocId, OVERRIDE);
                    }
                }
                // This runs after the using block has disposed the reader, and its result is added
                // to the sum from the child calls.
                retval += DatabaseCalls.ExecuteNonQuery("DELETE DigitalDocContainer WHERE DigitalDocContainerId = @DigitalDocContainerId"
                    , new Parameter[] { Parameter.New("@DigitalDocContainerId", DIGITALDOCCONTAINERID) });
            }
            return retval;
        }
    }
}
