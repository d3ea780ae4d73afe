/*
 * Saves one meals comment row for a line item, inserting it when no row has the given
 * MEALSCOMMENTID and updating it otherwise. The parameter overload converts the named values and
 * forwards them. The typed overload counts rows with that id, then runs exactly one insert or
 * update and returns its affected row count.
 */
using System;

namespace MiraTro.Components.Database.Procedures
{
	/// <summary>
	/// Inserts or updates one meals comment row keyed by MEALSCOMMENTID.
	/// </summary>
	internal class DBPSP_SaveMealsComment: IStoredProcedureReplacementNonQuery 
    {
        public int Execute(ParameterCollection parameters)
        {
			Guid? @MEALSCOMMENTID = DatabaseCalls.GetParameterValue<Guid?>( parameters["@MealsCommentId"]);
			Guid? @LINEITEMID = DatabaseCalls.GetParameterValue<Guid?>( parameters["@LineItemId"]);
			// MealType is read as a byte, so it must fit 0 to 255.
			byte? @MEALTYPE = DatabaseCalls.GetParameterValue<byte?>( parameters["@MealType"]);
			// Parties and Other are each limited to 255 characters before saving.
			String @PARTIES = DatabaseCalls.GetParameterValue<String>( parameters["@Parties"], 255);
			String @OTHER = DatabaseCalls.GetParameterValue<String>( parameters["@Other"], 255);

			return Execute(@MEALSCOMMENTID, @LINEITEMID, @MEALTYPE, @PARTIES, @OTHER);
        }

		/// <summary>
		/// No id is generated here, so the caller must supply MEALSCOMMENTID, and a null one is
		/// inserted as given.
		/// </summary>
		public int Execute(Guid? MEALSCOMMENTID, Guid? LINEITEMID, byte? MEALTYPE, String PARTIES, String OTHER)
        {
			int retVal = 0, cnt = 0;

			//check for existence
			cnt = (int)DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM MEALSCOMMENT WHERE MEALSCOMMENTID = @MEALSCOMMENTID", new Parameter[]{Parameter.New("@MEALSCOMMENTID", MEALSCOMMENTID)}, cnt);
			if (cnt == 0)
			{
				// The insert is the only place LINEITEMID is written for this comment.
				retVal += DatabaseCalls.ExecuteNonQuery( "INSERT INTO [MEALSCOMMENT] ( [MEALSCOMMENTID], [LINEITEMID], [MEALTYPE], [PARTIES], [OTHER]) VALUES ( @MEALSCOMMENTID, @LINEITEMID, @MEALTYPE, @PARTIES, @OTHER)", new[] { Parameter.New("@MEALSCOMMENTID", MEALSCOMMENTID), Parameter.New("@LINEITEMID", LINEITEMID), Parameter.New("@MEALTYPE", MEALTYPE), Parameter.New("@PARTIES", PARTIES), Parameter.New("@OTHER",OTHER) });
			}
			else
			{
				// Every field except LINEITEMID is rewritten on update.
				retVal += DatabaseCalls.ExecuteNonQuery( "UPDATE [MEALSCOMMENT] SET [MEALTYPE] = @MEALTYPE, [PARTIES] = @PARTIES, [OTHER] = @OTHER WHERE ( [MEALSCOMMENTID] = @MEALSCOMMENTID)", new[] { Parameter.New("@MEALTYPE", MEALTYPE), Parameter.New("@PARTIES", PARTIES), Parameter.New("@OTHER", OTHER), Parameter.New("@MEALSCOMMENTID", MEALSCOMMENTID) });
			}			

			return retVal;
        }
    }
}
