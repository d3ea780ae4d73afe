/*
 * Hard-deletes one Excel map row by its id and returns the delete call's result directly, with no
 * flag check, no cascade and no accumulator variable.
 */
using PeltaBex.SynoNix.SDK.Interop;
using System;

namespace MiraTro.Components.Database.Procedures{
    class DBPSP_PhysicalDeleteExcelMap : IStoredProcedureReplacementNonQuery {
        public int Execute(ParameterCollection parameters) {
            Guid? excelMapId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@ExcelMapID"]);
            return Execute(excelMapId);
        }

        public int Execute(Guid? EXCELMAPID) {
            return DatabaseCalls.ExecuteNonQuery("DELETE [EXCELMAP] WHERE ( [EXCELMAPID] = @EXCELMAPID)",
            new Parameter[] { Parameter.New("@EXCELMAPID", EXCELMAPID) });
        }
    }
}
