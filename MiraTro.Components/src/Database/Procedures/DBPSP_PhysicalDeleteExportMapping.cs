/*
 * Hard-deletes one export mapping row by its id; the parameter-collection overload only unpacks
 * the id and defers to the typed overload.
 */
using PeltaBex.SynoNix.SDK.Interop;
using System;

namespace MiraTro.Components.Database.Procedures{
    class DBPSP_PhysicalDeleteExportMapping : IStoredProcedureReplacementNonQuery {
        public int Execute(ParameterCollection parameters) {
            Guid? exportMappingId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@ExportMappingID"]);
            return Execute(exportMappingId);
        }

        public int Execute(Guid? EXPORTMAPPINGID) {
            int retval = 0;
            // Only one statement runs, so the accumulated value equals that call's result.
            retval += DatabaseCalls.ExecuteNonQuery("DELETE [EXPORTMAPPING] WHERE ( [EXPORTMAPPINGID] = @EXPORTMAPPINGID)"
                , new Parameter[] { Parameter.New("@EXPORTMAPPINGID", EXPORTMAPPINGID) });
            return retval;
        }
    }
}
