/*
 * Saves one DIGITALDOCCOMMENT row as an upsert keyed on DIGITALDOCCOMMENTID. The collection
 * overload reads the comment ID, the parent document ID and three text fields by name and forwards
 * them in order. The typed overload counts the existing rows for the ID, then either inserts or
 * updates, and returns the row count of that write.
 */
namespace MiraTro.Components.Database.Procedures
{
   
   internal class DBPSP_SaveDigitalDocComment : IStoredProcedureReplacementNonQuery
   {

      public int Execute( ParameterCollection parameters )
      {
         System.Guid? parameter_DigitalDocCommentId = DatabaseCalls.GetParameterValue<System.Guid?>( parameters["@DigitalDocCommentId"] );   
         System.Guid? parameter_DigitalDocId = DatabaseCalls.GetParameterValue<System.Guid?>( parameters["@DigitalDocId"] );   
         string parameter_Notes = DatabaseCalls.GetParameterValue<string>( parameters["@Notes"], 255 );   
         string parameter_Address = DatabaseCalls.GetParameterValue<string>( parameters["@Address"], 255 );   
         string parameter_Attendees = DatabaseCalls.GetParameterValue<string>( parameters["@Attendees"], 255 );   
         return Execute( parameter_DigitalDocCommentId, parameter_DigitalDocId, parameter_Notes, parameter_Address, parameter_Attendees );
      }

      /// <summary>
      /// The document ID is only written on insert. The update leaves it untouched, so a comment
      /// stays attached to the document it was first saved under, whatever DIGITALDOCID is passed
      /// later.
      /// </summary>
      public int Execute( System.Guid? DIGITALDOCCOMMENTID, System.Guid? DIGITALDOCID, string NOTES, string ADDRESS, string ATTENDEES )   
      {
         int recordsAffected = 0;
         int recordCount = 0;
         recordCount = (int)DatabaseCalls.ExecuteScalar(@"SELECT COUNT(*) FROM DIGITALDOCCOMMENT WHERE DIGITALDOCCOMMENTID = @DIGITALDOCCOMMENTID", new Parameter[] { Parameter.New("@DIGITALDOCCOMMENTID", DIGITALDOCCOMMENTID) }, recordCount );
         // A comment ID not yet stored gives a count of 0, so the row is created with all five
         // values. Otherwise the existing row is rewritten.
         if( recordCount == 0 )   
         {      
            recordsAffected += DatabaseCalls.ExecuteNonQuery(@"INSERT INTO [DIGITALDOCCOMMENT] ( [DIGITALDOCCOMMENTID], [DIGITALDOCID], NOTES, ADDRESS, ATTENDEES ) VALUES ( @DIGITALDOCCOMMENTID, @DIGITALDOCID, @NOTES, @ADDRESS, @ATTENDEES )",
               new Parameter[] {
               Parameter.New("@DIGITALDOCCOMMENTID", DIGITALDOCCOMMENTID),
               Parameter.New("@DIGITALDOCID", DIGITALDOCID),
               Parameter.New("@NOTES", NOTES),
            Parameter.New("@ADDRESS", ADDRESS),
            Parameter.New("@ATTENDEES", ATTENDEES)
               }
            );
         }
         else
         {   
            // Only NOTES, ADDRESS and ATTENDEES are changed, and all three come from the
            // arguments. A caller editing one of them must pass the other two as they currently
            // are.
            recordsAffected += DatabaseCalls.ExecuteNonQuery(@"UPDATE [DIGITALDOCCOMMENT] SET NOTES = @NOTES, ADDRESS = @ADDRESS, ATTENDEES = @ATTENDEES WHERE ( [DIGITALDOCCOMMENTID] = @DIGITALDOCCOMMENTID )",
               new Parameter[] {
               Parameter.New("@NOTES", NOTES),
               Parameter.New("@ADDRESS", ADDRESS),
               Parameter.New("@ATTENDEES", ATTENDEES),
               Parameter.New("@DIGITALDOCCOMMENTID", DIGITALDOCCOMMENTID)
               }
            );
         }
         // This is the row count of the one write that ran. The existence query is not included.
         return recordsAffected;
      }

   }
}
