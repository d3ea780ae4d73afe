/*
 * Maps the caller's named parameters to typed values and saves one general comment row. It inserts
 * the row when none has the given id and updates it otherwise. The parameter overload only
 * converts and forwards. The typed overload runs a count query first, then exactly one insert or
 * update, and returns that statement's affected row count.
 */
using System;

namespace MiraTro.Components.Database.Procedures
{
	/// <summary>
	/// Inserts or updates one general comment row keyed by GENERALCOMMENTID.
	/// </summary>
	internal class DBPSP_SaveGeneralComment: IStoredProcedureReplacementNonQuery 
    {
        public int Execute(ParameterCollection parameters)
        {
			Guid? @GENERALCOMMENTID = DatabaseCalls.GetParameterValue<Guid?>( parameters["@GeneralCommentId"]);
			Guid? @LINEITEMID = DatabaseCalls.GetParameterValue<Guid?>( parameters["@LineItemId"]);
			String @OTHER = DatabaseCalls.GetParameterValue<String>( parameters["@Other"], 255);
			Int16? @DESCRIPTORID = DatabaseCalls.GetParameterValue<Int16?>( parameters["@DescriptorId"]);

			return Execute(@GENERALCOMMENTID, @LINEITEMID, @OTHER, @DESCRIPTORID);
        }

		/// <summary>
		/// No id is generated here, so a null GENERALCOMMENTID is passed to both the count query
		/// and the insert as given.
		/// </summary>
		public int Execute(Guid? GENERALCOMMENTID, Guid? LINEITEMID, String OTHER, Int16? DESCRIPTORID)
        {
			int retVal = 0, cnt = 0;

			//check for existence
			cnt = (int)DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM GENERALCOMMENT WHERE GENERALCOMMENTID = @GENERALCOMMENTID", new Parameter[]{Parameter.New("@GENERALCOMMENTID", GENERALCOMMENTID)}, cnt);
			// Any count above zero, including several rows sharing the id, takes the update path.
			if (cnt == 0)
			{
				retVal += DatabaseCalls.ExecuteNonQuery( "INSERT INTO [GENERALCOMMENT] ( [GENERALCOMMENTID], [LINEITEMID], [OTHER], DESCRIPTORID) VALUES ( @GENERALCOMMENTID, @LINEITEMID, @OTHER, @DESCRIPTORID)", new[] { Parameter.New("@GENERALCOMMENTID", GENERALCOMMENTID), Parameter.New("@LINEITEMID", LINEITEMID), Parameter.New("@OTHER", OTHER), Parameter.New("@DESCRIPTORID",DESCRIPTORID) });
			}
			else
			{
				// Only OTHER changes on update; LINEITEMID and DESCRIPTORID stay as first
				// inserted.
				retVal += DatabaseCalls.ExecuteNonQuery( "UPDATE [GENERALCOMMENT] SET [OTHER] = @OTHER WHERE ( [GENERALCOMMENTID] = @GENERALCOMMENTID)", new[] { Parameter.New("@OTHER", OTHER), Parameter.New("@GENERALCOMMENTID", GENERALCOMMENTID) });
			}			

			return retVal;
        }
    }
}
