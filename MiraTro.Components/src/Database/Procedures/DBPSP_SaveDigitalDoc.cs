/*
 * Saves one DIGITALDOC row as an upsert keyed on DIGITALDOCID. A caller either hands over a
 * ParameterCollection, whose named values are read one by one and forwarded in fixed order to the
 * typed Execute, or calls the typed Execute directly. That method first counts the rows that
 * already carry the ID. It then runs either an INSERT of every column or an UPDATE of everything
 * except the key and the creation time, and returns the row count of that one write. The class
 * holds no state, and each call issues two separate statements: the count and then the write.
 */
namespace MiraTro.Components.Database.Procedures
{
   /// <summary>
   /// There are no fields, so each Execute call is independent of the previous one and one instance
   /// can be reused for many saves.
   /// </summary>
   internal class DBPSP_SaveDigitalDoc : IStoredProcedureReplacementNonQuery
   {

      public int Execute( ParameterCollection parameters )
      {
         System.Guid? parameter_DigitalDocID = DatabaseCalls.GetParameterValue<System.Guid?>( parameters["@DigitalDocID"] );   
         System.Guid? parameter_DigitalDocContainerID = DatabaseCalls.GetParameterValue<System.Guid?>( parameters["@DigitalDocContainerID"] );   
         System.Guid? parameter_UserId = DatabaseCalls.GetParameterValue<System.Guid?>( parameters["@UserId"] );   
         string parameter_DocTitle = DatabaseCalls.GetParameterValue<string>( parameters["@DocTitle"], 100 );   
         System.Int32? parameter_ExpenseCategoryId = DatabaseCalls.GetParameterValue<System.Int32?>( parameters["@ExpenseCategoryId"] );   
         System.Int32? parameter_DigitalDocTypeId = DatabaseCalls.GetParameterValue<System.Int32?>( parameters["@DigitalDocTypeId"] );   
         System.Int32? parameter_ActionTypeId = DatabaseCalls.GetParameterValue<System.Int32?>( parameters["@ActionTypeId"] );   
         System.Int32? parameter_ClientNameId = DatabaseCalls.GetParameterValue<System.Int32?>( parameters["@ClientNameId"] );   
         System.Int32? parameter_ProjectNameId = DatabaseCalls.GetParameterValue<System.Int32?>( parameters["@ProjectNameId"] );   
         System.Int32? parameter_DigitalDocTopicId = DatabaseCalls.GetParameterValue<System.Int32?>( parameters["@DigitalDocTopicId"] );   
         System.Int32? parameter_AuthorId = DatabaseCalls.GetParameterValue<System.Int32?>( parameters["@AuthorId"] );   
         System.Guid? parameter_ReceivedFromID = DatabaseCalls.GetParameterValue<System.Guid?>( parameters["@ReceivedFromID"] );   
         System.Guid? parameter_SentToID = DatabaseCalls.GetParameterValue<System.Guid?>( parameters["@SentToID"] );   
         // Flag-like fields (Personal, Billable, the two user bools, HasComments and Deleted) are
         // carried as Byte? rather than bool, and they are bound unchanged to the SQL parameters.
         System.Byte? parameter_Personal = DatabaseCalls.GetParameterValue<System.Byte?>( parameters["@Personal"] );   
         System.Byte? parameter_Billable = DatabaseCalls.GetParameterValue<System.Byte?>( parameters["@Billable"] );   
         System.DateTime? parameter_UserDate1 = DatabaseCalls.GetParameterValue<System.DateTime?>( parameters["@UserDate1"] );   
         System.Byte? parameter_UserBool1 = DatabaseCalls.GetParameterValue<System.Byte?>( parameters["@UserBool1"] );   
         System.Byte? parameter_UserBool2 = DatabaseCalls.GetParameterValue<System.Byte?>( parameters["@UserBool2"] );   
         System.Int32? parameter_DigDocUserLookup1Id = DatabaseCalls.GetParameterValue<System.Int32?>( parameters["@DigDocUserLookup1Id"] );   
         System.Int32? parameter_DigDocUserLookup2Id = DatabaseCalls.GetParameterValue<System.Int32?>( parameters["@DigDocUserLookup2Id"] );   
         string parameter_UserText1 = DatabaseCalls.GetParameterValue<string>( parameters["@UserText1"], 255 );   
         string parameter_UserText2 = DatabaseCalls.GetParameterValue<string>( parameters["@UserText2"], 255 );   
         System.DateTime? parameter_DateSent = DatabaseCalls.GetParameterValue<System.DateTime?>( parameters["@DateSent"] );   
         System.DateTime? parameter_DocDate = DatabaseCalls.GetParameterValue<System.DateTime?>( parameters["@DocDate"] );   
         System.Int32? parameter_TaxScheduleId = DatabaseCalls.GetParameterValue<System.Int32?>( parameters["@TaxScheduleId"] );   
         System.Byte? parameter_HasComments = DatabaseCalls.GetParameterValue<System.Byte?>( parameters["@HasComments"] );   
         System.Byte? parameter_Deleted = DatabaseCalls.GetParameterValue<System.Byte?>( parameters["@Deleted"] );   
         // CreatedAt is only used when the row is inserted. On the update path it is ignored, and
         // the stored creation time stays as it was.
         System.DateTime? parameter_CreatedAt = DatabaseCalls.GetParameterValue<System.DateTime?>( parameters["@CreatedAt"] );   
         return Execute( parameter_DigitalDocID, parameter_DigitalDocContainerID, parameter_UserId, parameter_DocTitle, parameter_ExpenseCategoryId, parameter_DigitalDocTypeId, parameter_ActionTypeId, parameter_ClientNameId, parameter_ProjectNameId, parameter_DigitalDocTopicId, parameter_AuthorId, parameter_ReceivedFromID, parameter_SentToID, parameter_Personal, parameter_Billable, parameter_UserDate1, parameter_UserBool1, parameter_UserBool2, parameter_DigDocUserLookup1Id, parameter_DigDocUserLookup2Id, parameter_UserText1, parameter_UserText2, parameter_DateSent, parameter_DocDate, parameter_TaxScheduleId, parameter_HasComments, parameter_Deleted, parameter_CreatedAt );
      }

      /// <summary>
      /// The typed entry point. The uppercase argument names match the SQL parameter names one for
      /// one, and every value is bound as a parameter instead of being written into the SQL text.
      /// </summary>
      public int Execute( System.Guid? DIGITALDOCID, System.Guid? DIGITALDOCCONTAINERID, System.Guid? USERID, string DOCTITLE, System.Int32? EXPENSECATEGORYID, System.Int32? DIGITALDOCTYPEID, System.Int32? ACTIONTYPEID, System.Int32? CLIENTNAMEID, System.Int32? PROJECTNAMEID, System.Int32? DIGITALDOCTOPICID, System.Int32? AUTHORID, System.Guid? RECEIVEDFROMID, System.Guid? SENTTOID, System.Byte? PERSONAL, System.Byte? BILLABLE, System.DateTime? USERDATE1, System.Byte? USERBOOL1, System.Byte? USERBOOL2, System.Int32? DIGDOCUSERLOOKUP1ID, System.Int32? DIGDOCUSERLOOKUP2ID, string USERTEXT1, string USERTEXT2, System.DateTime? DATESENT, System.DateTime? DOCDATE, System.Int32? TAXSCHEDULEID, System.Byte? HASCOMMENTS, System.Byte? DELETED, System.DateTime? CREATEDAT )   
      {
         // This starts at zero and exactly one branch adds to it, so the result is the count from
         // that single statement.
         int recordsAffected = 0;
         int recordCount = 0;
         // The existence check decides between insert and update. Only the key is bound here, and
         // the other arguments play no part in the choice.
         recordCount = (int)DatabaseCalls.ExecuteScalar(@"SELECT COUNT(*) FROM DIGITALDOC WHERE DIGITALDOCID = @DIGITALDOCID", new Parameter[] { Parameter.New("@DIGITALDOCID", DIGITALDOCID) }, recordCount );
         // For example, an ID not yet stored gives a count of 0, so the INSERT runs. An ID stored
         // once gives a count of 1, so the UPDATE runs. In both cases the method typically returns
         // 1.
         if( recordCount == 0 )   
         {      
            // The insert writes all 28 columns. The column list and the VALUES list pair up by
            // position, which is how @CREATEDAT ends up in DATECREATED. Adding a column means
            // adding it at the same position in both lists and adding a matching Parameter.New
            // entry. DateModified is not set on this path.
            recordsAffected += DatabaseCalls.ExecuteNonQuery(@"INSERT INTO [DIGITALDOC] ( [DIGITALDOCID], [DIGITALDOCCONTAINERID], [USERID], [DOCTITLE], [EXPENSECATEGORYID], [DIGITALDOCTYPEID], [ACTIONTYPEID], [CLIENTNAMEID], [PROJECTNAMEID], [DIGITALDOCTOPICID], [AUTHORID], [RECEIVEDFROMID], [SENTTOID], [PERSONAL], [BILLABLE], [USERDATE1], [USERBOOL1], [USERBOOL2], [DIGDOCUSERLOOKUP1ID], [DIGDOCUSERLOOKUP2ID], [USERTEXT1], [USERTEXT2], [DATESENT], [DOCDATE], TAXSCHEDULEID, HASCOMMENTS, [DELETED], [DATECREATED] ) VALUES ( @DIGITALDOCID, @DIGITALDOCCONTAINERID, @USERID, @DOCTITLE, @EXPENSECATEGORYID, @DIGITALDOCTYPEID, @ACTIONTYPEID, @CLIENTNAMEID, @PROJECTNAMEID, @DIGITALDOCTOPICID, @AUTHORID, @RECEIVEDFROMID, @SENTTOID, @PERSONAL, @BILLABLE, @USERDATE1, @USERBOOL1, @USERBOOL2, @DIGDOCUSERLOOKUP1ID, @DIGDOCUSERLOOKUP2ID, @USERTEXT1, @USERTEXT2, @DATESENT, @DOCDATE, @TAXSCHEDULEID, @HASCOMMENTS, @DELETED, @CREATEDAT )",
               new Parameter[] {
               Parameter.New("@DIGITALDOCID", DIGITALDOCID),
               Parameter.New("@DIGITALDOCCONTAINERID", DIGITALDOCCONTAINERID),
               Parameter.New("@USERID", USERID),
               Parameter.New("@DOCTITLE", DOCTITLE),
               Parameter.New("@EXPENSECATEGORYID", EXPENSECATEGORYID),
               Parameter.New("@DIGITALDOCTYPEID", DIGITALDOCTYPEID),
               Parameter.New("@ACTIONTYPEID", ACTIONTYPEID),
               Parameter.New("@CLIENTNAMEID", CLIENTNAMEID),
               Parameter.New("@PROJECTNAMEID", PROJECTNAMEID),
               Parameter.New("@DIGITALDOCTOPICID", DIGITALDOCTOPICID),
               Parameter.New("@AUTHORID", AUTHORID),
               Parameter.New("@RECEIVEDFROMID", RECEIVEDFROMID),
               Parameter.New("@SENTTOID", SENTTOID),
               Parameter.New("@PERSONAL", PERSONAL),
               Parameter.New("@BILLABLE", BILLABLE),
               Parameter.New("@USERDATE1", USERDATE1),
               Parameter.New("@USERBOOL1", USERBOOL1),
               Parameter.New("@USERBOOL2", USERBOOL2),
               Parameter.New("@DIGDOCUSERLOOKUP1ID", DIGDOCUSERLOOKUP1ID),
               Parameter.New("@DIGDOCUSERLOOKUP2ID", DIGDOCUSERLOOKUP2ID),
               Parameter.New("@USERTEXT1", USERTEXT1),
               Parameter.New("@USERTEXT2", USERTEXT2),
               Parameter.New("@DATESENT", DATESENT),
               Parameter.New("@DOCDATE", DOCDATE),
               Parameter.New("@TAXSCHEDULEID", TAXSCHEDULEID),
               Parameter.New("@HASCOMMENTS", HASCOMMENTS),
               Parameter.New("@DELETED", DELETED),
               Parameter.New("@CREATEDAT", CREATEDAT)
               }
            );
         }
         else
         {   
            // The update sets DateModified from the database server's clock through getdate()
            // instead of from a caller value. It rewrites every other column except DIGITALDOCID,
            // which appears only in the WHERE, and DATECREATED. This means a document can be moved
            // to another container while keeping its creation time. Every field, including
            // DELETED, is written from the arguments, so a caller must pass the current values of
            // any fields it does not intend to change.
            recordsAffected += DatabaseCalls.ExecuteNonQuery(@"UPDATE [DIGITALDOC] SET DateModified = getdate(), [DIGITALDOCCONTAINERID] = @DIGITALDOCCONTAINERID, [USERID] = @USERID, [DOCTITLE] = @DOCTITLE, [EXPENSECATEGORYID] = @EXPENSECATEGORYID, [DIGITALDOCTYPEID] = @DIGITALDOCTYPEID, [ACTIONTYPEID] = @ACTIONTYPEID, [CLIENTNAMEID] = @CLIENTNAMEID, [PROJECTNAMEID] = @PROJECTNAMEID, [DIGITALDOCTOPICID] = @DIGITALDOCTOPICID, [AUTHORID] = @AUTHORID, [RECEIVEDFROMID] = @RECEIVEDFROMID, [SENTTOID] = @SENTTOID, [PERSONAL] = @PERSONAL, [BILLABLE] = @BILLABLE, [USERDATE1] = @USERDATE1, [USERBOOL1] = @USERBOOL1, [USERBOOL2] = @USERBOOL2, [DIGDOCUSERLOOKUP1ID] = @DIGDOCUSERLOOKUP1ID, [DIGDOCUSERLOOKUP2ID] = @DIGDOCUSERLOOKUP2ID, [USERTEXT1] = @USERTEXT1, [USERTEXT2] = @USERTEXT2, [DATESENT] = @DATESENT, [DOCDATE] = @DOCDATE, TAXSCHEDULEID = @TAXSCHEDULEID, HASCOMMENTS = @HASCOMMENTS, [DELETED] = @DELETED WHERE ( [DIGITALDOCID] = @DIGITALDOCID )",
               new Parameter[] {
               Parameter.New("@DIGITALDOCCONTAINERID", DIGITALDOCCONTAINERID),
               Parameter.New("@USERID", USERID),
               Parameter.New("@DOCTITLE", DOCTITLE),
               Parameter.New("@EXPENSECATEGORYID", EXPENSECATEGORYID),
               Parameter.New("@DIGITALDOCTYPEID", DIGITALDOCTYPEID),
               Parameter.New("@ACTIONTYPEID", ACTIONTYPEID),
               Parameter.New("@CLIENTNAMEID", CLIENTNAMEID),
               Parameter.New("@PROJECTNAMEID", PROJECTNAMEID),
               Parameter.New("@DIGITALDOCTOPICID", DIGITALDOCTOPICID),
               Parameter.New("@AUTHORID", AUTHORID),
               Parameter.New("@RECEIVEDFROMID", RECEIVEDFROMID),
               Parameter.New("@SENTTOID", SENTTOID),
               Parameter.New("@PERSONAL", PERSONAL),
               Parameter.New("@BILLABLE", BILLABLE),
               Parameter.New("@USERDATE1", USERDATE1),
               Parameter.New("@USERBOOL1", USERBOOL1),
               Parameter.New("@USERBOOL2", USERBOOL2),
               Parameter.New("@DIGDOCUSERLOOKUP1ID", DIGDOCUSERLOOKUP1ID),
               Parameter.New("@DIGDOCUSERLOOKUP2ID", DIGDOCUSERLOOKUP2ID),
               Parameter.New("@USERTEXT1", USERTEXT1),
               Parameter.New("@USERTEXT2", USERTEXT2),
               Parameter.New("@DATESENT", DATESENT),
               Parameter.New("@DOCDATE", DOCDATE),
               Parameter.New("@TAXSCHEDULEID", TAXSCHEDULEID),
               Parameter.New("@HASCOMMENTS", HASCOMMENTS),
               Parameter.New("@DELETED", DELETED),
               Parameter.New("@DIGITALDOCID", DIGITALDOCID)
               }
            );
         }
         // The returned value is whatever ExecuteNonQuery reported for the insert or the update.
         // The COUNT query never adds to it.
         return recordsAffected;
      }

   }
}
