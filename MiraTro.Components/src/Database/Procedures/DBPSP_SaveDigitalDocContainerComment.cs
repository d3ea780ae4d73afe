/*
 * Saves one DIGITALDOCCONTAINERCOMMENT row as an upsert keyed on DIGITALDOCCONTAINERCOMMENTID. The
 * collection overload reads the comment ID, the container ID and the comment text by name and
 * forwards them. The typed overload counts the existing rows for the ID, then either inserts or
 * updates, and returns that statement's row count.
 */
namespace MiraTro.Components.Database.Procedures
{
   internal class DBPSP_SaveDigitalDocContainerComment : IStoredProcedureReplacementNonQuery
   {

      public int Execute( ParameterCollection parameters )
      {
         System.Guid? parameter_DigitalDocContainerCommentID = DatabaseCalls.GetParameterValue<System.Guid?>( parameters["@DigitalDocContainerCommentID"] );   
         System.Guid? parameter_DigitalDocContainerID = DatabaseCalls.GetParameterValue<System.Guid?>( parameters["@DigitalDocContainerID"] );   
         string parameter_DigitalDocContainerComment = DatabaseCalls.GetParameterValue<string>( parameters["@DigitalDocContainerComment"], 255 );   
         return Execute( parameter_DigitalDocContainerCommentID, parameter_DigitalDocContainerID, parameter_DigitalDocContainerComment );
      }

      /// <summary>
      /// The container ID is used only when the row is first inserted. Later saves change the text
      /// alone, so the comment cannot be moved to another container through this method.
      /// </summary>
      public int Execute( System.Guid? DIGITALDOCCONTAINERCOMMENTID, System.Guid? DIGITALDOCCONTAINERID, string DIGITALDOCCONTAINERCOMMENT )
      {
         int recordsAffected = 0;
         int recordCount = 0;
         recordCount = (int)DatabaseCalls.ExecuteScalar(@"SELECT COUNT(*) FROM DIGITALDOCCONTAINERCOMMENT WHERE DIGITALDOCCONTAINERCOMMENTID = @DIGITALDOCCONTAINERCOMMENTID", new Parameter[] { Parameter.New("@DIGITALDOCCONTAINERCOMMENTID", DIGITALDOCCONTAINERCOMMENTID) }, recordCount );

         // For example, a new comment ID gives a count of 0 and the full row is inserted. An ID
         // already present gives a count of 1 and only its text is replaced.
         if( recordCount == 0 )
         {      
            recordsAffected += DatabaseCalls.ExecuteNonQuery(@"INSERT INTO [DIGITALDOCCONTAINERCOMMENT] ( DIGITALDOCCONTAINERCOMMENTID, [DIGITALDOCCONTAINERID], [DIGITALDOCCONTAINERCOMMENT] ) VALUES ( @DIGITALDOCCONTAINERCOMMENTID, @DIGITALDOCCONTAINERID, @DIGITALDOCCONTAINERCOMMENT )",
               new Parameter[] {
               Parameter.New("@DIGITALDOCCONTAINERCOMMENTID", DIGITALDOCCONTAINERCOMMENTID),
               Parameter.New("@DIGITALDOCCONTAINERID", DIGITALDOCCONTAINERID),
               Parameter.New("@DIGITALDOCCONTAINERCOMMENT", DIGITALDOCCONTAINERCOMMENT)
               }
            );
         }
         else
         {   
            // The update touches the comment text column only. The key is used solely in the
            // WHERE, and DIGITALDOCCONTAINERID is passed but left unchanged.
            recordsAffected += DatabaseCalls.ExecuteNonQuery(@"UPDATE [DIGITALDOCCONTAINERCOMMENT] SET [DIGITALDOCCONTAINERCOMMENT] = @DIGITALDOCCONTAINERCOMMENT WHERE ( [DIGITALDOCCONTAINERCOMMENTID] = @DIGITALDOCCONTAINERCOMMENTID )",
               new Parameter[] {
               Parameter.New("@DIGITALDOCCONTAINERCOMMENT", DIGITALDOCCONTAINERCOMMENT),
               Parameter.New("@DIGITALDOCCONTAINERCOMMENTID", DIGITALDOCCONTAINERCOMMENTID)
               }
            );
         }
         // Only the insert or the update contributes to this result, so for a single matching row
         // it is typically 1.
         return recordsAffected;
      }

   }
}
