/*
 * Saves a car rental comment keyed by a caller-supplied Guid, inserting a new CARRENTALCOMMENT row
 * or updating the existing one. The parameter-collection Execute reads the dates, the rate, the
 * other charges and a free-text note, then passes them to the typed Execute. The typed Execute
 * decides between INSERT and UPDATE from a COUNT(*) on the id. No value is written back, since the
 * caller already owns the id.
 */
using System;
using log4net;

namespace MiraTro.Components.Database.Procedures
{
    internal class DBPSP_SaveCarRentalComment : IStoredProcedureReplacementNonQuery
    {
        /// <summary>
        /// The free-text note is read with a size argument of 255; the decimal and date values are
        /// read as nullable, so absent values pass through as null.
        /// </summary>
        public int Execute(ParameterCollection parameters)
        {
            Guid? CARRENTALCOMMENTID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@CarRentalCommentId"]);
            Guid? LINEITEMID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@LineItemId"]);
            DateTime? RETURNDATE = DatabaseCalls.GetParameterValue<DateTime?>(parameters["@ReturnDate"]);
            DateTime? PICKUPDATE = DatabaseCalls.GetParameterValue<DateTime?>(parameters["@PickUpDate"]);
            decimal? RATEPERDAY = DatabaseCalls.GetParameterValue<decimal?>(parameters["@RatePerDay"]);
            string OTHER = DatabaseCalls.GetParameterValue<string>(parameters["@Other"], 255);
            decimal? OTHERCHARGES = DatabaseCalls.GetParameterValue<decimal?>(parameters["@OtherCharges"]);
            // The return is the typed overload's row count, with no parameter written back.
            return Execute(CARRENTALCOMMENTID, LINEITEMID, RETURNDATE, PICKUPDATE, RATEPERDAY, OTHER, OTHERCHARGES);
        }

		/// <summary>
		/// The result is the affected-row count of the single statement that runs.
		/// </summary>
		public int Execute(Guid? CARRENTALCOMMENTID, Guid? LINEITEMID, DateTime? RETURNDATE, DateTime? PICKUPDATE, decimal? RATEPERDAY, string OTHER, decimal? OTHERCHARGES)
		{
			int iResult = 0;
			#region Save into lookup
			#region Determine If Add or Update
			int iCheck = 0;
			// Counting instead of selecting the id means the result is never empty, so the test
			// below only compares against 0.
			iCheck = (int) DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM CARRENTALCOMMENT WHERE CARRENTALCOMMENTID = @CARRENTALCOMMENTID",
                               new Parameter[] {
                               Parameter.New("@CARRENTALCOMMENTID", CARRENTALCOMMENTID)}, iCheck);
			#endregion
			// Zero rows means a new id and therefore an insert; one or more rows means an update.
			if (iCheck == 0)
			{
				// LINEITEMID is written only on insert, and the update below never changes it.
				iResult += DatabaseCalls.ExecuteNonQuery("INSERT INTO [CARRENTALCOMMENT] ( " +
                                                        "[CARRENTALCOMMENTID], [LINEITEMID], [RETURNDATE], [PICKUPDATE], [RATEPERDAY], " +
                                                        "[OTHER], OTHERCHARGES) VALUES ( " +
                                                        "@CARRENTALCOMMENTID, @LINEITEMID, @RETURNDATE, @PICKUPDATE, @RATEPERDAY, @OTHER, @OTHERCHARGES)",
                                                        new Parameter[] {
                                                        Parameter.New("@CARRENTALCOMMENTID", CARRENTALCOMMENTID),
                                                        Parameter.New("@LINEITEMID", LINEITEMID),
                                                        Parameter.New("@RETURNDATE", RETURNDATE),
                                                        Parameter.New("@PICKUPDATE", PICKUPDATE),
                                                        Parameter.New("@RATEPERDAY", RATEPERDAY),
                                                        Parameter.New("@OTHER", OTHER),
                                                        Parameter.New("@OTHERCHARGES", OTHERCHARGES)});
			} 
			else
			{
				//Update Instead
				iResult += DatabaseCalls.ExecuteNonQuery("UPDATE [CARRENTALCOMMENT] SET [RETURNDATE] = @RETURNDATE, " +
                                                        "[PICKUPDATE] = @PICKUPDATE, [RATEPERDAY] = @RATEPERDAY, [OTHER] = @OTHER, " +
                                                        "OTHERCHARGES = @OTHERCHARGES WHERE ( [CARRENTALCOMMENTID] = @CARRENTALCOMMENTID)", new Parameter[] {
                                                             Parameter.New("@RETURNDATE", RETURNDATE),
                                                             Parameter.New("@PICKUPDATE", PICKUPDATE),
                                                             Parameter.New("@RATEPERDAY", RATEPERDAY),
                                                             Parameter.New("@OTHER", OTHER),
                                                             Parameter.New("@OTHERCHARGES", OTHERCHARGES),
                                                             Parameter.New("@CARRENTALCOMMENTID", CARRENTALCOMMENTID)});
			}
            #endregion
            return iResult;
		}
	}
}
