/*
 * Saves one lodging comment as an insert-or-update keyed by LODGINGCOMMENTID. The collection
 * overload converts the caller's named parameters into typed nullable values for the typed
 * overload. That overload counts rows with the id, then runs one INSERT or one UPDATE and returns
 * that statement's affected-row count.
 */
using System;

namespace MiraTro.Components.Database.Procedures
{
	internal class DBPSP_SaveLodgingComment: IStoredProcedureReplacementNonQuery 
    {
        public int Execute(ParameterCollection parameters)
        {
			Guid? @LODGINGCOMMENTID = DatabaseCalls.GetParameterValue<Guid?>( parameters["@LodgingCommentId"]);
			Guid? @LINEITEMID = DatabaseCalls.GetParameterValue<Guid?>( parameters["@LineItemId"]);
			decimal? @NIGHTLYRATE = DatabaseCalls.GetParameterValue<decimal?>( parameters["@NightlyRate"]);
			// NUMBERNIGHTS is a nullable byte, so only night counts from 0 to 255 fit the typed
			// overload.
			byte? @NUMBERNIGHTS = DatabaseCalls.GetParameterValue<byte?>( parameters["@NumberNights"]);
			String @OTHER = DatabaseCalls.GetParameterValue<String>( parameters["@Other"], 255);
			Int16? @OTHERCHARGES = DatabaseCalls.GetParameterValue<Int16?>( parameters["@OtherCharges"]);

			return Execute(@LODGINGCOMMENTID, @LINEITEMID, @NIGHTLYRATE, @NUMBERNIGHTS, @OTHER, @OTHERCHARGES);
        }

		public int Execute(Guid? LODGINGCOMMENTID, Guid? LINEITEMID, decimal? NIGHTLYRATE, byte? NUMBERNIGHTS, String OTHER, Int16? OTHERCHARGES)
        {
			int retVal = 0, cnt = 0;

			//check for existence
			cnt = (int)DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM LODGINGCOMMENT WHERE LODGINGCOMMENTID = @LODGINGCOMMENTID", new Parameter[]{Parameter.New("@LODGINGCOMMENTID", LODGINGCOMMENTID)}, cnt);
			// Any count other than 0 takes the update. Under SQL's usual null comparison a null id
			// matches no row, so a null id is inserted.
			if (cnt == 0)
			{
				retVal += DatabaseCalls.ExecuteNonQuery( "INSERT INTO [LODGINGCOMMENT] ( [LODGINGCOMMENTID], [LINEITEMID], [NIGHTLYRATE], [NUMBERNIGHTS], [OTHER], OTHERCHARGES) VALUES ( @LODGINGCOMMENTID, @LINEITEMID, @NIGHTLYRATE, @NUMBERNIGHTS, @OTHER, @OTHERCHARGES)", new[] { Parameter.New("@LODGINGCOMMENTID", LODGINGCOMMENTID), Parameter.New("@LINEITEMID", LINEITEMID), Parameter.New("@NIGHTLYRATE", NIGHTLYRATE), Parameter.New("@NUMBERNIGHTS", NUMBERNIGHTS), Parameter.New("@OTHER", OTHER), Parameter.New("@OTHERCHARGES",OTHERCHARGES) });
			}
			else
			{
				// LINEITEMID is set only on insert, so an update never moves a comment to another
				// line item.
				retVal += DatabaseCalls.ExecuteNonQuery( "UPDATE [LODGINGCOMMENT] SET [NIGHTLYRATE] = @NIGHTLYRATE, [NUMBERNIGHTS] = @NUMBERNIGHTS, [OTHER] = @OTHER, OTHERCHARGES = @OTHERCHARGES WHERE ( [LODGINGCOMMENTID] = @LODGINGCOMMENTID)", new[] { Parameter.New("@NIGHTLYRATE", NIGHTLYRATE), Parameter.New("@NUMBERNIGHTS", NUMBERNIGHTS), Parameter.New("@OTHER", OTHER), Parameter.New("@OTHERCHARGES",OTHERCHARGES), Parameter.New("@LODGINGCOMMENTID", LODGINGCOMMENTID) });
			}			

			return retVal;
        }
    }
}
