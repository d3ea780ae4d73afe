/*
 * Saves one folder record of DIGITALDOCCONTAINER from either a named parameter collection or typed
 * arguments. The collection overload reads each value by its key, converts it to its nullable
 * type, and hands all 21 values in order to the typed overload. The typed overload first counts
 * rows carrying the given ID, then runs exactly one of two statements: an INSERT that writes the
 * ID, every data column and the creation date, or an UPDATE that rewrites the data columns and
 * stamps DateModified while leaving the ID and DATECREATED alone. No state is kept between calls,
 * so each save costs two database round trips, with the count always first.
 */
using System;
namespace MiraTro.Components.Database.Procedures
{
   /// <summary>
   /// Upserts one folder row of DIGITALDOCCONTAINER keyed by DIGITALDOCCONTAINERID and returns the
   /// rows changed.
   /// </summary>
   internal class DBPSP_SaveDigitalDocContainer : IStoredProcedureReplacementNonQuery
   {

      /// <summary>
      /// Entry point reached through the interface; it does no checking of its own and only
      /// translates keys into typed values, so a key spelled differently from what the caller
      /// stored is read under that spelling and not matched.
      /// </summary>
      public int Execute( ParameterCollection parameters )
      {
         // This ID does double duty, as the lookup key for the existence count and as the WHERE
         // key of the update, so it also decides which of the two statements runs.
         System.Guid? parameter_DigitalDocContainerID = DatabaseCalls.GetParameterValue<System.Guid?>( parameters["@DigitalDocContainerID"] );   
         // USERID is written on both paths, so a later save with a different user ID moves the
         // folder to that user.
         System.Guid? parameter_UserId = DatabaseCalls.GetParameterValue<System.Guid?>( parameters["@UserId"] );   
         // Integer keys carry no width argument; only the three text values are given one.
         System.Int32? parameter_CabinetNameId = DatabaseCalls.GetParameterValue<System.Int32?>( parameters["@CabinetNameId"] );   
         System.Int32? parameter_DrawerNameId = DatabaseCalls.GetParameterValue<System.Int32?>( parameters["@DrawerNameId"] );   
         // The container name is passed with a width of 25, much narrower than the 255 used for
         // the user texts.
         string parameter_ContainerName = DatabaseCalls.GetParameterValue<string>( parameters["@ContainerName"], 25 );   
         // Start and end of the period are stored as given on both paths, and nothing here checks
         // that the start comes before the end or that either is present.
         System.DateTime? parameter_StartPeriod = DatabaseCalls.GetParameterValue<System.DateTime?>( parameters["@StartPeriod"] );   
         System.DateTime? parameter_EndPeriod = DatabaseCalls.GetParameterValue<System.DateTime?>( parameters["@EndPeriod"] );   
         System.Int32? parameter_ClientNameId = DatabaseCalls.GetParameterValue<System.Int32?>( parameters["@ClientNameId"] );   
         System.Int32? parameter_ProjectNameId = DatabaseCalls.GetParameterValue<System.Int32?>( parameters["@ProjectNameId"] );   
         System.Int32? parameter_LocationNameId = DatabaseCalls.GetParameterValue<System.Int32?>( parameters["@LocationNameId"] );   
         System.Int32? parameter_PurposeNameId = DatabaseCalls.GetParameterValue<System.Int32?>( parameters["@PurposeNameId"] );   
         // The flags travel as nullable bytes rather than bool, like HASCOMMENTS and DELETED
         // below, so a null is distinct from zero and is written through as a null column.
         System.Byte? parameter_UserBool1 = DatabaseCalls.GetParameterValue<System.Byte?>( parameters["@UserBool1"] );   
         System.Byte? parameter_UserBool2 = DatabaseCalls.GetParameterValue<System.Byte?>( parameters["@UserBool2"] );   
         // The two lookup IDs share a type, so mixing them up compiles without error and silently
         // stores each in the other's column.
         System.Int32? parameter_DigDocConUserLookup1Id = DatabaseCalls.GetParameterValue<System.Int32?>( parameters["@DigDocConUserLookup1Id"] );   
         System.Int32? parameter_DigDocConUserLookup2Id = DatabaseCalls.GetParameterValue<System.Int32?>( parameters["@DigDocConUserLookup2Id"] );   
         string parameter_UserText1 = DatabaseCalls.GetParameterValue<string>( parameters["@UserText1"], 255 );   
         string parameter_UserText2 = DatabaseCalls.GetParameterValue<string>( parameters["@UserText2"], 255 );   
         // DATESENT is a caller value on both paths; unlike DateModified it is never filled in by
         // the database.
         System.DateTime? parameter_DateSent = DatabaseCalls.GetParameterValue<System.DateTime?>( parameters["@DateSent"] );   
         System.Byte? parameter_HasComments = DatabaseCalls.GetParameterValue<System.Byte?>( parameters["@HasComments"] );   
         // Deletion here is only a column value: both paths write whatever DELETED holds, so
         // saving with the flag set keeps the row in the table.
         System.Byte? parameter_Deleted = DatabaseCalls.GetParameterValue<System.Byte?>( parameters["@Deleted"] );   
         // This value is written to DATECREATED on insert only and is ignored when the row already
         // exists.
         System.DateTime? parameter_CreationDate = DatabaseCalls.GetParameterValue<System.DateTime?>( parameters["@CreationDate"] );   
         // Arguments are matched by position, not by name, and many neighbours share a type
         // (Int32? IDs, the two texts, the dates), so any change to the typed signature must keep
         // this list in the same order.
         return Execute( parameter_DigitalDocContainerID, parameter_UserId, parameter_CabinetNameId, parameter_DrawerNameId, parameter_ContainerName, parameter_StartPeriod, parameter_EndPeriod, parameter_ClientNameId, parameter_ProjectNameId, parameter_LocationNameId, parameter_PurposeNameId, parameter_UserBool1, parameter_UserBool2, parameter_DigDocConUserLookup1Id, parameter_DigDocConUserLookup2Id, parameter_UserText1, parameter_UserText2, parameter_DateSent, parameter_HasComments, parameter_Deleted, parameter_CreationDate );
      }

      /// <summary>
      /// Typed overload doing the save; nulls are written through as given, so a null argument
      /// clears that column on update.
      /// </summary>
      public int Execute( System.Guid? DIGITALDOCCONTAINERID, System.Guid? USERID, System.Int32? CABINETNAMEID, System.Int32? DRAWERNAMEID, string CONTAINERNAME, System.DateTime? STARTPERIOD, System.DateTime? ENDPERIOD, System.Int32? CLIENTNAMEID, System.Int32? PROJECTNAMEID, System.Int32? LOCATIONNAMEID, System.Int32? PURPOSENAMEID, System.Byte? USERBOOL1, System.Byte? USERBOOL2, System.Int32? DIGDOCCONUSERLOOKUP1ID, System.Int32? DIGDOCCONUSERLOOKUP2ID, string USERTEXT1, string USERTEXT2, System.DateTime? DATESENT, System.Byte? HASCOMMENTS, System.Byte? DELETED, System.DateTime? CREATIONDATE )   
      {
         // Only one of the two branches adds to this, so the return value is the row count of that
         // single statement.
         int recordsAffected = 0;
         int recordCount = 0;
         // A zero count selects the insert. Any other value selects the update, which matches
         // every row carrying that ID.
         recordCount = (int)DatabaseCalls.ExecuteScalar(@"SELECT COUNT(*) FROM DIGITALDOCCONTAINER WHERE DIGITALDOCCONTAINERID = @DIGITALDOCCONTAINERID", new Parameter[] { Parameter.New("@DIGITALDOCCONTAINERID", DIGITALDOCCONTAINERID) }, recordCount );

         // For example, a GUID not yet in the table gives a count of 0 and runs the INSERT of all
         // 21 columns; a GUID already saved gives a count of 1 and runs the UPDATE of 19 columns
         // plus DateModified.
         if( recordCount == 0 )   
         {      
            // The @CREATIONDATE parameter feeds the DATECREATED column, and DateModified is not
            // written on insert.
            recordsAffected += DatabaseCalls.ExecuteNonQuery(@"INSERT INTO [DIGITALDOCCONTAINER] ( [DIGITALDOCCONTAINERID], [USERID], [CABINETNAMEID], [DRAWERNAMEID], [CONTAINERNAME], [STARTPERIOD], [ENDPERIOD], [CLIENTNAMEID], [PROJECTNAMEID], [LOCATIONNAMEID], [PURPOSENAMEID], [USERBOOL1], [USERBOOL2], [DIGDOCCONUSERLOOKUP1ID], [DIGDOCCONUSERLOOKUP2ID], [USERTEXT1], [USERTEXT2], [DATESENT], HASCOMMENTS, [DELETED], [DATECREATED] ) VALUES ( @DIGITALDOCCONTAINERID, @USERID, @CABINETNAMEID, @DRAWERNAMEID, @CONTAINERNAME, @STARTPERIOD, @ENDPERIOD, @CLIENTNAMEID, @PROJECTNAMEID, @LOCATIONNAMEID, @PURPOSENAMEID, @USERBOOL1, @USERBOOL2, @DIGDOCCONUSERLOOKUP1ID, @DIGDOCCONUSERLOOKUP2ID, @USERTEXT1, @USERTEXT2, @DATESENT, @HASCOMMENTS, @DELETED, @CREATIONDATE )",
               new Parameter[] {
               Parameter.New("@DIGITALDOCCONTAINERID", DIGITALDOCCONTAINERID),
               Parameter.New("@USERID", USERID),
               Parameter.New("@CABINETNAMEID", CABINETNAMEID),
               Parameter.New("@DRAWERNAMEID", DRAWERNAMEID),
               Parameter.New("@CONTAINERNAME", CONTAINERNAME),
               Parameter.New("@STARTPERIOD", STARTPERIOD),
               Parameter.New("@ENDPERIOD", ENDPERIOD),
               Parameter.New("@CLIENTNAMEID", CLIENTNAMEID),
               Parameter.New("@PROJECTNAMEID", PROJECTNAMEID),
               Parameter.New("@LOCATIONNAMEID", LOCATIONNAMEID),
               Parameter.New("@PURPOSENAMEID", PURPOSENAMEID),
            Parameter.New("@USERBOOL1", USERBOOL1),
            Parameter.New("@USERBOOL2", USERBOOL2),
            Parameter.New("@DIGDOCCONUSERLOOKUP1ID", DIGDOCCONUSERLOOKUP1ID),
            Parameter.New("@DIGDOCCONUSERLOOKUP2ID", DIGDOCCONUSERLOOKUP2ID),
            Parameter.New("@USERTEXT1", USERTEXT1),
            Parameter.New("@USERTEXT2", USERTEXT2),
            Parameter.New("@DATESENT", DATESENT),
               Parameter.New("@HASCOMMENTS", HASCOMMENTS),
               Parameter.New("@DELETED", DELETED),
               Parameter.New("@CREATIONDATE", CREATIONDATE)
               }
            );
         }
         else
         {   
            // DateModified comes from the database clock via getdate(), and DATECREATED is left
            // out so the original creation time survives every later save.
            recordsAffected += DatabaseCalls.ExecuteNonQuery(@"UPDATE [DIGITALDOCCONTAINER] SET DateModified = getdate(), [USERID] = @USERID, [CABINETNAMEID] = @CABINETNAMEID, [DRAWERNAMEID] = @DRAWERNAMEID, [CONTAINERNAME] = @CONTAINERNAME, [STARTPERIOD] = @STARTPERIOD, [ENDPERIOD] = @ENDPERIOD, [CLIENTNAMEID] = @CLIENTNAMEID, [PROJECTNAMEID] = @PROJECTNAMEID, [LOCATIONNAMEID] = @LOCATIONNAMEID, [PURPOSENAMEID] = @PURPOSENAMEID, [USERBOOL1] = @USERBOOL1, [USERBOOL2] = @USERBOOL2, [DIGDOCCONUSERLOOKUP1ID] = @DIGDOCCONUSERLOOKUP1ID, [DIGDOCCONUSERLOOKUP2ID] = @DIGDOCCONUSERLOOKUP2ID, [USERTEXT1] = @USERTEXT1, [USERTEXT2] = @USERTEXT2, [DATESENT] = @DATESENT, HASCOMMENTS = @HASCOMMENTS, [DELETED] = @DELETED WHERE ( [DIGITALDOCCONTAINERID] = @DIGITALDOCCONTAINERID )",
               new Parameter[] {
               Parameter.New("@USERID", USERID),
               Parameter.New("@CABINETNAMEID", CABINETNAMEID),
               Parameter.New("@DRAWERNAMEID", DRAWERNAMEID),
               Parameter.New("@CONTAINERNAME", CONTAINERNAME),
               Parameter.New("@STARTPERIOD", STARTPERIOD),
               Parameter.New("@ENDPERIOD", ENDPERIOD),
               Parameter.New("@CLIENTNAMEID", CLIENTNAMEID),
               Parameter.New("@PROJECTNAMEID", PROJECTNAMEID),
               Parameter.New("@LOCATIONNAMEID", LOCATIONNAMEID),
               Parameter.New("@PURPOSENAMEID", PURPOSENAMEID),
               Parameter.New("@USERBOOL1", USERBOOL1),
               Parameter.New("@USERBOOL2", USERBOOL2),
               Parameter.New("@DIGDOCCONUSERLOOKUP1ID", DIGDOCCONUSERLOOKUP1ID),
               Parameter.New("@DIGDOCCONUSERLOOKUP2ID", DIGDOCCONUSERLOOKUP2ID),
               Parameter.New("@USERTEXT1", USERTEXT1),
               Parameter.New("@USERTEXT2", USERTEXT2),
               Parameter.New("@DATESENT", DATESENT),
               Parameter.New("@HASCOMMENTS", HASCOMMENTS),
               Parameter.New("@DELETED", DELETED),
               Parameter.New("@DIGITALDOCCONTAINERID", DIGITALDOCCONTAINERID)
               }
            );
         }
         // One for a normal save; zero if the row was deleted between the count and the update.
         return recordsAffected;
      }

   }
}
