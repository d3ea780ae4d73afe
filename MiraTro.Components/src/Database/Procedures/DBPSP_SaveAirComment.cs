/*
 * Saves an air travel comment keyed by a caller-supplied Guid, inserting it when no row has that
 * id and otherwise overwriting its fields. The parameter-collection Execute reads the named
 * parameters and passes them to the typed Execute, which counts matching AIRCOMMENT rows to choose
 * between INSERT and UPDATE. Nothing is written back to the parameters, because the id is never
 * generated here.
 */
using System;
using log4net;

namespace MiraTro.Components.Database.Procedures
{
    internal class DBPSP_SaveAirComment : IStoredProcedureReplacementNonQuery
    {
        /// <summary>
        /// Reads each named parameter; the city names and the free-text field are read with size
        /// arguments of 25, 25 and 255.
        /// </summary>
        public int Execute(ParameterCollection parameters)
        {
            Guid? AIRCOMMENTID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@AirCommentId"]);
            Guid? LINEITEMID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@LineItemId"]);
            string DEPARTURECITY = DatabaseCalls.GetParameterValue<string>(parameters["@DepartureCity"], 25);
            DateTime? DEPARTUREDATE = DatabaseCalls.GetParameterValue<DateTime?>(parameters["@DepartureDate"]);
            string ARRIVALCITY = DatabaseCalls.GetParameterValue<string>(parameters["@ArrivalCity"], 25);
            DateTime? ARRIVALDATE = DatabaseCalls.GetParameterValue<DateTime?>(parameters["@ArrivalDate"]);
            string OTHER = DatabaseCalls.GetParameterValue<string>(parameters["@Other"], 255);
            // Forwards the values unchanged and returns the typed overload's row count directly.
            return Execute(AIRCOMMENTID, LINEITEMID, DEPARTURECITY, DEPARTUREDATE, ARRIVALCITY, ARRIVALDATE,
                                      OTHER);
        }

		/// <summary>
		/// The result is the row count of the single INSERT or UPDATE that runs, for example 1 when
		/// one comment row is written.
		/// </summary>
		public int Execute(Guid? AIRCOMMENTID, Guid? LINEITEMID, string DEPARTURECITY, DateTime? DEPARTUREDATE, string ARRIVALCITY, DateTime? ARRIVALDATE, string OTHER)
		{
			int iResult = 0;
			#region Save into lookup
			#region Determine If Add or Update
			int iCheck = 0;
			// COUNT(*) always yields a row, so the branch below depends only on whether any row
			// has this id.
			iCheck = (int) DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM AIRCOMMENT WHERE AIRCOMMENTID = @AIRCOMMENTID",
                new Parameter[] {Parameter.New("@AIRCOMMENTID", AIRCOMMENTID)}, iCheck);
			#endregion
			// A count of 0 means the id is new; any count above 0, including a duplicate, goes to
			// the update.
			if (iCheck == 0)
			{
				// LINEITEMID is stored only here; the update below leaves it untouched, so a
				// comment stays tied to its first line item.
				iResult += DatabaseCalls.ExecuteNonQuery("INSERT INTO [AIRCOMMENT] ( " +
                                                        "[AIRCOMMENTID], [LINEITEMID], [DEPARTURECITY], [DEPARTUREDATE], [ARRIVALCITY], " +
                                                        "[ARRIVALDATE], [OTHER]) VALUES ( " + 
                                                        "@AIRCOMMENTID, @LINEITEMID, @DEPARTURECITY, @DEPARTUREDATE, @ARRIVALCITY, @ARRIVALDATE, @OTHER)",
                                                         new Parameter[] {
                                                            Parameter.New("@AIRCOMMENTID", AIRCOMMENTID),
                                                            Parameter.New("@LINEITEMID", LINEITEMID),
                                                            Parameter.New("@DEPARTURECITY", DEPARTURECITY),
                                                            Parameter.New("@DEPARTUREDATE", DEPARTUREDATE),
                                                            Parameter.New("@ARRIVALCITY", ARRIVALCITY),
                                                            Parameter.New("@ARRIVALDATE", ARRIVALDATE),
                                                            Parameter.New("@OTHER", OTHER)});
			} 
			else
			{
				//Update Instead
				iResult += DatabaseCalls.ExecuteNonQuery("UPDATE [AIRCOMMENT] SET [DEPARTURECITY] = " +
                                                        "@DEPARTURECITY, [DEPARTUREDATE] = @DEPARTUREDATE, [ARRIVALCITY] = @ARRIVALCITY, " +
                                                        "[ARRIVALDATE] = @ARRIVALDATE, [OTHER] = @OTHER WHERE ( [AIRCOMMENTID] = @AIRCOMMENTID)", new Parameter[] {
                                                        Parameter.New("@DEPARTURECITY", DEPARTURECITY),
                                                        Parameter.New("@DEPARTUREDATE", DEPARTUREDATE),
                                                        Parameter.New("@ARRIVALCITY", ARRIVALCITY),
                                                        Parameter.New("@ARRIVALDATE", ARRIVALDATE),
                                                        Parameter.New("@OTHER", OTHER),
                                                        Parameter.New("@AIRCOMMENTID", AIRCOMMENTID)});
			}
            #endregion
            return iResult;
		}
	}
}
