/*
 * Saves one grid column setting for a descriptor, type, user and group, matched either by its own
 * id or by that combination. The parameter overload converts the named values and forwards them.
 * The typed overload counts matching rows, then runs one statement. That is either an insert,
 * which fills in a new id if none was given, or an update of width, order and visibility. The
 * result is that statement's affected row count.
 */
using System;

namespace MiraTro.Components.Database.Procedures
{
	/// <summary>
	/// Saves one grid column setting, matched either by its own id or by the descriptor, type, user
	/// and group combination.
	/// </summary>
	internal class DBPSP_SaveGridDescriptor: IStoredProcedureReplacementNonQuery 
    {
        public int Execute(ParameterCollection parameters)
        {
			Guid? @GRIDDESCRIPTORID = DatabaseCalls.GetParameterValue<Guid?>( parameters["@GridDescriptorId"]);
			Int16? @DESCRIPTORID = DatabaseCalls.GetParameterValue<Int16?>( parameters["@DescriptorId"]);
			// DescriptorTypeId and IsVisible are read as bytes, so their values must fit 0 to 255.
			byte? @DESCRIPTORTYPEID = DatabaseCalls.GetParameterValue<byte?>( parameters["@DescriptorTypeId"]);
			Guid? @USERID = DatabaseCalls.GetParameterValue<Guid?>( parameters["@UserId"]);
			Guid? @GROUPID = DatabaseCalls.GetParameterValue<Guid?>( parameters["@GroupId"]);
			Int16? @COLUMNWIDTH = DatabaseCalls.GetParameterValue<Int16?>( parameters["@ColumnWidth"]);
			Int16? @COLUMNORDER = DatabaseCalls.GetParameterValue<Int16?>( parameters["@ColumnOrder"]);
			byte? @ISVISIBLE = DatabaseCalls.GetParameterValue<byte?>( parameters["@IsVisible"]);

			return Execute(@GRIDDESCRIPTORID, @DESCRIPTORID, @DESCRIPTORTYPEID, @USERID, @GROUPID, @COLUMNWIDTH, @COLUMNORDER, @ISVISIBLE);
        }

		public int Execute(Guid? GRIDDESCRIPTORID, Int16? DESCRIPTORID, byte? DESCRIPTORTYPEID, Guid? USERID, Guid? GROUPID, Int16? COLUMNWIDTH, Int16? COLUMNORDER, byte? ISVISIBLE)
        {
			int retVal = 0, cnt = 0;

			//check for existence
			cnt = (int)DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM GRIDDESCRIPTOR WHERE (GRIDDESCRIPTORID = @GRIDDESCRIPTORID OR (DESCRIPTORID = @DESCRIPTORID AND DESCRIPTORTYPEID = @DESCRIPTORTYPEID AND USERID = @USERID AND GROUPID = @GROUPID))", new Parameter[]{Parameter.New("@GRIDDESCRIPTORID", GRIDDESCRIPTORID),Parameter.New("@DESCRIPTORID", DESCRIPTORID),Parameter.New("@DESCRIPTORTYPEID", DESCRIPTORTYPEID),Parameter.New("@USERID", USERID),Parameter.New("@GROUPID", GROUPID)}, cnt);
			// A row counts as existing if its id equals GRIDDESCRIPTORID or all four combination
			// columns match, so a caller without the id still reaches the saved setting for that
			// user and group. Under standard SQL null comparison, a null in any of the four values
			// leaves only the id match.
			if (cnt == 0)
			{
				//assign an id if null
				GRIDDESCRIPTORID = DatabaseCalls.COALESCE( GRIDDESCRIPTORID, Guid.NewGuid());
				retVal += DatabaseCalls.ExecuteNonQuery( "INSERT INTO [GRIDDESCRIPTOR] ( [GRIDDESCRIPTORID], [DESCRIPTORID], [DESCRIPTORTYPEID], [USERID], [GROUPID], [COLUMNWIDTH], [COLUMNORDER], [ISVISIBLE]) VALUES ( @GRIDDESCRIPTORID, @DESCRIPTORID, @DESCRIPTORTYPEID, @USERID, @GROUPID, @COLUMNWIDTH, @COLUMNORDER, @ISVISIBLE)", new[] { Parameter.New("@GRIDDESCRIPTORID", GRIDDESCRIPTORID), Parameter.New("@DESCRIPTORID", DESCRIPTORID), Parameter.New("@DESCRIPTORTYPEID", DESCRIPTORTYPEID), Parameter.New("@USERID", USERID), Parameter.New("@GROUPID", GROUPID), Parameter.New("@COLUMNWIDTH", COLUMNWIDTH), Parameter.New("@COLUMNORDER", COLUMNORDER), Parameter.New("@ISVISIBLE",ISVISIBLE) });
			}
			else
			{
				// The update matches the row by its id or by the descriptor combination,
				// the same way the existence check does.
				retVal += DatabaseCalls.ExecuteNonQuery( "UPDATE [GRIDDESCRIPTOR] SET [COLUMNWIDTH] = @COLUMNWIDTH, [COLUMNORDER] = @COLUMNORDER, [ISVISIBLE] = @ISVISIBLE WHERE ( [GRIDDESCRIPTORID] = @GRIDDESCRIPTORID OR ( [DESCRIPTORID] = @DESCRIPTORID AND [DESCRIPTORTYPEID] = @DESCRIPTORTYPEID AND [USERID] = @USERID AND [GROUPID] = @GROUPID ) )", new[] { Parameter.New("@COLUMNWIDTH", COLUMNWIDTH), Parameter.New("@COLUMNORDER", COLUMNORDER), Parameter.New("@ISVISIBLE",ISVISIBLE), Parameter.New("@GRIDDESCRIPTORID", GRIDDESCRIPTORID), Parameter.New("@DESCRIPTORID", DESCRIPTORID), Parameter.New("@DESCRIPTORTYPEID", DESCRIPTORTYPEID), Parameter.New("@USERID", USERID), Parameter.New("@GROUPID", GROUPID) });
			}			

			// The update matches on either condition, so it can change more than one row when the
			// id and the combination point at different rows, and the count returned then exceeds
			// 1.
			return retVal;
        }
    }
}
