/*
 * Saves one fuel comment as an insert-or-update keyed by FUELCOMMENTID. The parameter-collection
 * overload reads the caller's named parameters into typed nullable values and hands them to the
 * typed overload. That overload counts rows with the id and then runs one INSERT or one UPDATE. It
 * returns that statement's affected-row count.
 */
using System;

namespace MiraTro.Components.Database.Procedures
{
	internal class DBPSP_SaveFuelComment: IStoredProcedureReplacementNonQuery 
    {
        public int Execute(ParameterCollection parameters)
        {
			// The collection keys are the mixed-case names callers send. The upper-case names are
			// only the ones bound in the SQL below, so a renamed caller parameter must be changed
			// here, not in the SQL.
			Guid? @FUELCOMMENTID = DatabaseCalls.GetParameterValue<Guid?>( parameters["@FuelCommentId"]);
			Guid? @LINEITEMID = DatabaseCalls.GetParameterValue<Guid?>( parameters["@LineItemId"]);
			decimal? @RATEPERMILE = DatabaseCalls.GetParameterValue<decimal?>( parameters["@RatePerMile"]);
			decimal? @TOTALMILES = DatabaseCalls.GetParameterValue<decimal?>( parameters["@TotalMiles"]);
			String @OTHER = DatabaseCalls.GetParameterValue<String>( parameters["@Other"], 255);
			Int16? @OTHERCHARGES = DatabaseCalls.GetParameterValue<Int16?>( parameters["@OtherCharges"]);

			return Execute(@FUELCOMMENTID, @LINEITEMID, @RATEPERMILE, @TOTALMILES, @OTHER, @OTHERCHARGES);
        }

		public int Execute(Guid? FUELCOMMENTID, Guid? LINEITEMID, decimal? RATEPERMILE, decimal? TOTALMILES, String OTHER, Int16? OTHERCHARGES)
        {
			int retVal = 0, cnt = 0;

			//check for existence
			cnt = (int)DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM FUELCOMMENT WHERE FUELCOMMENTID = @FUELCOMMENTID", new Parameter[]{Parameter.New("@FUELCOMMENTID", FUELCOMMENTID)}, cnt);
			// A count of 0 picks the insert and any other count picks the update. Under SQL's
			// usual null comparison a null id matches no row, so a null id goes to the insert.
			if (cnt == 0)
			{
				retVal += DatabaseCalls.ExecuteNonQuery( "INSERT INTO [FUELCOMMENT] ( [FUELCOMMENTID], [LINEITEMID], [RATEPERMILE], [TOTALMILES], [OTHER], OTHERCHARGES) VALUES ( @FUELCOMMENTID, @LINEITEMID, @RATEPERMILE, @TOTALMILES, @OTHER, @OTHERCHARGES)", new[] { Parameter.New("@FUELCOMMENTID", FUELCOMMENTID), Parameter.New("@LINEITEMID", LINEITEMID), Parameter.New("@RATEPERMILE", RATEPERMILE), Parameter.New("@TOTALMILES", TOTALMILES), Parameter.New("@OTHER", OTHER), Parameter.New("@OTHERCHARGES",OTHERCHARGES) });
			}
			else
			{
				// LINEITEMID is written only on insert, so an existing comment keeps its first
				// line item even when a different one is passed.
				retVal += DatabaseCalls.ExecuteNonQuery( "UPDATE [FUELCOMMENT] SET [RATEPERMILE] = @RATEPERMILE, [TOTALMILES] = @TOTALMILES, [OTHER] = @OTHER, OTHERCHARGES = @OTHERCHARGES WHERE ( [FUELCOMMENTID] = @FUELCOMMENTID)", new[] { Parameter.New("@RATEPERMILE", RATEPERMILE), Parameter.New("@TOTALMILES", TOTALMILES), Parameter.New("@OTHER", OTHER), Parameter.New("@OTHERCHARGES",OTHERCHARGES), Parameter.New("@FUELCOMMENTID", FUELCOMMENTID) });
			}			

			return retVal;
        }
    }
}
