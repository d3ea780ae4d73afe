/*
 * Each class performs one save against the database through DatabaseCalls and implements
 * IStoredProcedureReplacementNonQuery with two Execute overloads. The ParameterCollection overload
 * reads named parameters into typed values and calls the typed overload. Where the typed overload
 * takes a ref argument, the wrapper copies the result back into the collection so the caller can
 * read it. Most typed overloads first check whether a row exists, then insert or update, and
 * return the sum of the results of every ExecuteNonQuery they run. The state, suffix and title
 * savers number new entries from the USERLISTID counter they share in LOOKUPTABLEIDGENERATOR, and
 * the user-access saver calls two other operation classes once per row of a reader.
 */
using System;

using System.Data;

// ReSharper disable once CheckNamespace
namespace MiraTro.Components.Database.Procedures
{
    #region DBPSP_SaveStateLookup
    /// <summary>
    /// Saves an entry of the STATE lookup. When the given id is not found, it inserts a row under a
    /// generated id. Otherwise it renames the existing row and removes the current user's row from
    /// LOOKUPTABLEDELETEDUSERACCESSLINK.
    /// </summary>
    class DBPSP_SaveStateLookup : IStoredProcedureReplacementNonQuery
    {
        public int Execute(ParameterCollection parameters)
        {
            var stateId = DatabaseCalls.GetParameterValue<int?>(parameters["@StateId"]);
            var state = DatabaseCalls.GetParameterValue<string>(parameters["@State"], 30);
            var userId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            var outcome = Execute(ref stateId, state, userId);
            parameters["@StateId"].Value = stateId;
            return outcome;
        }

        /// <summary>
        /// Example: STATEID is null and USERLISTID holds 500. The existence check finds nothing, so
        /// (500, STATE) is inserted, the counter becomes 501, and STATEID comes back as 500. The
        /// result is the sum of the two ExecuteNonQuery results.
        /// </summary>
        public int Execute(ref int? STATEID, string STATE, Guid? USERID )
        {
            int returnValue = 0;
            byte? LOOKUPTABLEID = 0;
            int? STATEID_EXISTS = 0;

            // Resolves the numeric id of the STATE lookup table. Only the delete in the update
            // branch uses it.
            LOOKUPTABLEID = (byte?)DatabaseCalls.ExecuteScalar( "SELECT LOOKUPTABLEID FROM LOOKUPTABLELOOKUP_SYSTEM WHERE LOOKUPTABLENAME = 'STATE'"
                , null
                , LOOKUPTABLEID );

            // Preset to -1 and passed to ExecuteScalar as its third argument. A matching row
            // returns its own id, because COALESCE never applies when the WHERE already requires
            // that id. So only a -1 result selects the insert branch.
            STATEID_EXISTS = -1;
            // The query excludes id 0, and a null id equals nothing under SQL comparison, so
            // neither can match an existing row.
            STATEID_EXISTS = (int?)DatabaseCalls.ExecuteScalar( "SELECT COALESCE(STATEID, -1) FROM STATELOOKUP_SYSTEM WHERE STATEID = @STATEID AND STATEID <> 0"
                , new Parameter[]{ Parameter.New( "@STATEID", STATEID ) }
                , STATEID_EXISTS );

            // A null result fails the == -1 test, so it takes the update branch just like a found
            // id.
            if (STATEID_EXISTS == -1
                && STATEID_EXISTS.HasValue)
            {
                // Takes the next free id from the counter shared with the suffix and title savers.
                // This overwrites the caller's STATEID, which returns through the ref parameter.
                STATEID = (int?)DatabaseCalls.ExecuteScalar( "SELECT USERLISTID FROM LOOKUPTABLEIDGENERATOR"
                    , null
                    , STATEID );

                // Uses the id just read from the counter. The counter is advanced only after this
                // insert, so the next insert gets the following number.
                returnValue += DatabaseCalls.ExecuteNonQuery( "INSERT INTO [STATELOOKUP_SYSTEM] ( [STATEID], [STATE]) VALUES ( @STATEID, @STATE)"
                    , new Parameter[]{ Parameter.New( "@STATEID", STATEID )
                        , Parameter.New( "@STATE", STATE )
                    } );

                // New in 4.3.51.8 - since we are using the "USERLISTID" field we need to update it when we add a new entry

                returnValue += DatabaseCalls.ExecuteNonQuery( "UPDATE LOOKUPTABLEIDGENERATOR SET USERLISTID = @STATEID + 1"
                    , new Parameter[]{ Parameter.New( "@STATEID", STATEID ) } );
            }
            else
            {
                // Renames the existing row and keeps its id.
                returnValue += DatabaseCalls.ExecuteNonQuery( "UPDATE STATELOOKUP_SYSTEM SET STATE = @STATE WHERE STATEID = @STATEID"
                    , new Parameter[]{ Parameter.New( "@STATE", STATE )
                        , Parameter.New( "@STATEID", STATEID )
                    } );

                // Removes the row that links the STATE table id, this state id and this user.
                // LOOKUPTABLEID comes from the query at the top.
                returnValue += DatabaseCalls.ExecuteNonQuery( "DELETE LOOKUPTABLEDELETEDUSERACCESSLINK WHERE LOOKUPTABLEID = @LOOKUPTABLEID AND LOOKUPNAMEID = @STATEID AND USERID = @USERID"
                    , new Parameter[]{ Parameter.New( "@LOOKUPTABLEID", LOOKUPTABLEID )
                        , Parameter.New( "@STATEID", STATEID )
                        , Parameter.New( "@USERID", USERID )
                    } );
            }

            // Sum of the two ExecuteNonQuery results from whichever branch ran.
            return returnValue;
        }
    }
    #endregion

    #region DBPSP_SaveSuffixLookup
    /// <summary>
    /// Same flow as the state saver, against SUFFIXLOOKUP and the SUFFIX lookup table. Each insert
    /// advances the shared USERLISTID counter past the id it took.
    /// </summary>
    class DBPSP_SaveSuffixLookup : IStoredProcedureReplacementNonQuery
    {
       public int Execute(ParameterCollection parameters)
        {
            var suffixId = DatabaseCalls.GetParameterValue<int?>(parameters["@SuffixId"]);
            var suffix = DatabaseCalls.GetParameterValue<string>(parameters["@Suffix"], 10);
            var userId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            var outcome = Execute(ref suffixId, suffix, userId);
            parameters["@SuffixId"].Value = suffixId;
            return outcome;
        }


        /// <summary>
        /// Example: SUFFIXID 7 exists, so the row is renamed, the user link row is deleted, and
        /// SUFFIXID stays 7. An unknown id, 0 or null instead produces a new row numbered from
        /// USERLISTID.
        /// </summary>
        public int Execute(ref int? SUFFIXID, string SUFFIX, Guid? USERID )
        {
            int returnValue = 0;
            byte? LOOKUPTABLEID = 0;
            int? SUFFIXID_EXISTS = 0;

            // Only the delete in the update branch uses this table id.
            LOOKUPTABLEID = (byte?)DatabaseCalls.ExecuteScalar( "SELECT LOOKUPTABLEID FROM LOOKUPTABLELOOKUP_SYSTEM WHERE LOOKUPTABLENAME = 'SUFFIX'"
                , null
                , LOOKUPTABLEID );

            // As in the state saver, -1 is handed to ExecuteScalar as its third argument. A found
            // row returns its own id, so -1 marks the insert case.
            SUFFIXID_EXISTS = -1;
            SUFFIXID_EXISTS = (int?)DatabaseCalls.ExecuteScalar( "SELECT COALESCE(SUFFIXID, -1) FROM SUFFIXLOOKUP WHERE SUFFIXID = @SUFFIXID AND SUFFIXID <> 0"
                , new Parameter[]{ Parameter.New( "@SUFFIXID", SUFFIXID ) }
                , SUFFIXID_EXISTS );

            // A null result fails the == -1 comparison and goes to the update branch.
            if (SUFFIXID_EXISTS == -1
                && SUFFIXID_EXISTS.HasValue)
            {
                // Replaces the caller's id with the counter value before the insert uses it.
                SUFFIXID = (int?)DatabaseCalls.ExecuteScalar( "SELECT USERLISTID FROM LOOKUPTABLEIDGENERATOR"
                    , null
                    , SUFFIXID );

                // Must run before the counter is advanced to SUFFIXID + 1 below.
                returnValue += DatabaseCalls.ExecuteNonQuery( "INSERT INTO [SUFFIXLOOKUP] ( [SUFFIXID], [SUFFIX]) VALUES ( @SUFFIXID, @SUFFIX)"
                    , new Parameter[]{ Parameter.New( "@SUFFIXID", SUFFIXID )
                        , Parameter.New( "@SUFFIX", SUFFIX )
                    } );


                // New in 4.3.51.8 - since we are using the "USERLISTID" field we need to update it when we add a new entry

                returnValue += DatabaseCalls.ExecuteNonQuery( "UPDATE LOOKUPTABLEIDGENERATOR SET USERLISTID = @SUFFIXID + 1"
                    , new Parameter[]{ Parameter.New( "@SUFFIXID", SUFFIXID ) }
                );
            }
            else
            {
                // Renames the existing suffix in place.
                returnValue += DatabaseCalls.ExecuteNonQuery( "UPDATE SUFFIXLOOKUP SET SUFFIX = @SUFFIX WHERE SUFFIXID = @SUFFIXID"
                    , new Parameter[]{ Parameter.New( "@SUFFIX", SUFFIX )
                        , Parameter.New( "@SUFFIXID", SUFFIXID )
                    } );

                // Removes this user's link row for this suffix in the SUFFIX table.
                returnValue += DatabaseCalls.ExecuteNonQuery( "DELETE LOOKUPTABLEDELETEDUSERACCESSLINK WHERE LOOKUPTABLEID = @LOOKUPTABLEID AND LOOKUPNAMEID = @SUFFIXID AND USERID = @USERID"
                    , new Parameter[]{ Parameter.New( "@LOOKUPTABLEID", LOOKUPTABLEID )
                        , Parameter.New( "@SUFFIXID", SUFFIXID )
                        , Parameter.New( "@USERID", USERID )
                    } );
            }

            // Sum of the statements of the branch taken.
            return returnValue;
        }
    }
    #endregion

    #region DBPSP_SaveSystemSession
    /// <summary>
    /// Writes a user id into the SYSTEMSESSION table. It takes no output parameters.
    /// </summary>
    class DBPSP_SaveSystemSession : IStoredProcedureReplacementNonQuery
    {
        public int Execute(ParameterCollection parameters)
        {
            var userId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            return Execute(userId);
        }
        
        /// <summary>
        /// Returns whatever ExecuteNonQuery reports for the single update.
        /// </summary>
        public int Execute(Guid? USERID )
        {
            int returnValue = 0;

            // The statement has no WHERE clause, so every row of SYSTEMSESSION gets this USERID.
            // If the parameter is null, every row gets null.
            returnValue += DatabaseCalls.ExecuteNonQuery( "UPDATE [SYSTEMSESSION] SET [USERID] = @USERID"
                , new Parameter[]{ Parameter.New( "@USERID", USERID ) }
            );

            // The result is the ExecuteNonQuery result for that update.
            return returnValue;
        }
    }
    #endregion

    #region DBPSP_SaveTaxiComment
    /// <summary>
    /// Inserts or updates one TAXICOMMENT row, keyed by TAXICOMMENTID.
    /// </summary>
    class DBPSP_SaveTaxiComment : IStoredProcedureReplacementNonQuery
    {
        /// <summary>
        /// The three strings are read with 50, 50 and 255 as the second argument. No value is
        /// written back to the collection.
        /// </summary>
        public int Execute(ParameterCollection parameters)
        {
            var taxiCommentId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@TaxiCommentId"]);
            var lineItemId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@LineItemId"]);
            var fromLocation = DatabaseCalls.GetParameterValue<string>(parameters["@FromLocation"], 50);
            var toLocation = DatabaseCalls.GetParameterValue<string>(parameters["@ToLocation"], 50);
            var other = DatabaseCalls.GetParameterValue<string>(parameters["@Other"], 255);
            return Execute(taxiCommentId, lineItemId, fromLocation, toLocation, other);
        }

        /// <summary>
        /// Example: an id with no row gives a count of 0, so all five columns are inserted. A
        /// second call with the same id updates only the three text columns.
        /// </summary>
        public int Execute(Guid? TAXICOMMENTID,
                    Guid? LINEITEMID,
                    string FROMLOCATION,
                    string TOLOCATION,
                    string OTHER)
        {
            int returnValue = 0;
            int ROWCOUNT = 0;

            // Counts rows with this id. A null id equals nothing in SQL, so it counts 0 and leads
            // to an insert.
            ROWCOUNT = (int)DatabaseCalls.ExecuteScalar( "SELECT COUNT(*) FROM TAXICOMMENT WHERE TAXICOMMENTID = @TAXICOMMENTID"
                , new Parameter[]{ Parameter.New( "@TAXICOMMENTID", TAXICOMMENTID ) }
                , ROWCOUNT );

            // Any count above zero takes the update branch.
            if (ROWCOUNT == 0)
            {
                // This is the only place LINEITEMID is stored. The update below leaves it
                // unchanged.
                returnValue += DatabaseCalls.ExecuteNonQuery( "INSERT INTO [TAXICOMMENT] ( [TAXICOMMENTID], [LINEITEMID], [FROMLOCATION], [TOLOCATION], [OTHER]) VALUES ( @TAXICOMMENTID, @LINEITEMID, @FROMLOCATION, @TOLOCATION, @OTHER)"
                    , new Parameter[]{ Parameter.New( "@TAXICOMMENTID", TAXICOMMENTID )
                        , Parameter.New( "@LINEITEMID", LINEITEMID )
                        , Parameter.New( "@FROMLOCATION", FROMLOCATION )
                        , Parameter.New( "@TOLOCATION", TOLOCATION )
                        , Parameter.New( "@OTHER", OTHER )
                    } );
            }
            else
            {
                // Updates FROMLOCATION, TOLOCATION and OTHER only. The row keeps the line item it
                // was inserted with.
                returnValue += DatabaseCalls.ExecuteNonQuery( "UPDATE [TAXICOMMENT] SET [FROMLOCATION] = @FROMLOCATION, [TOLOCATION] = @TOLOCATION, [OTHER] = @OTHER WHERE ( [TAXICOMMENTID] = @TAXICOMMENTID)"
                    , new Parameter[]{ Parameter.New( "@FROMLOCATION", FROMLOCATION )
                        , Parameter.New( "@TOLOCATION", TOLOCATION )
                        , Parameter.New( "@OTHER", OTHER )
                        , Parameter.New( "@TAXICOMMENTID", TAXICOMMENTID )
                    } );
            }

            // Result of the single insert or update.
            return returnValue;
        }
    }
    #endregion

    #region DBPSP_SaveTaxPrepChildCareComment
    /// <summary>
    /// Inserts or updates one TAXPREPCHILDCARECOMMENT row, keyed by its id.
    /// </summary>
    class DBPSP_SaveTaxPrepChildCareComment : IStoredProcedureReplacementNonQuery
    {
        /// <summary>
        /// CAREPROVIDERID is read with 12 and OTHERCOMMENT with 255 as the second argument. Nothing
        /// is written back.
        /// </summary>
        public int Execute(ParameterCollection parameters)
        {
            var taxPrepChildCareCommentId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@TaxPrepChildCareCommentID"]);
            var lineItemId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@LineItemID"]);
            var careProviderId = DatabaseCalls.GetParameterValue<string>(parameters["@CareProviderId"], 12);
            var otherComment = DatabaseCalls.GetParameterValue<string>(parameters["@OtherComment"], 255);
            return Execute(taxPrepChildCareCommentId, lineItemId, careProviderId, otherComment);
        }

        /// <summary>
        /// Same count-then-insert-or-update flow as the taxi comment saver.
        /// </summary>
        public int Execute(Guid? TAXPREPCHILDCARECOMMENTID,
                     Guid? LINEITEMID,
                     string CAREPROVIDERID,
                     string OTHERCOMMENT)
        {
            int returnValue = 0;
            int ROWCOUNT = 0;

            // A count of 0, including for a null id, leads to the insert.
            ROWCOUNT = (int)DatabaseCalls.ExecuteScalar( "SELECT COUNT(*) FROM TAXPREPCHILDCARECOMMENT WHERE TAXPREPCHILDCARECOMMENTID = @TAXPREPCHILDCARECOMMENTID"
                , new Parameter[]{ Parameter.New( "@TAXPREPCHILDCARECOMMENTID", TAXPREPCHILDCARECOMMENTID ) }
                , ROWCOUNT );

            // A count above zero means the row exists and is updated.
            if (ROWCOUNT == 0)
            {
                // LINEITEMID is written only here, when the row is created.
                returnValue += DatabaseCalls.ExecuteNonQuery( "INSERT INTO [TAXPREPCHILDCARECOMMENT] ( [TAXPREPCHILDCARECOMMENTID], [LINEITEMID], [CAREPROVIDERID], [OTHERCOMMENT]) VALUES ( @TAXPREPCHILDCARECOMMENTID, @LINEITEMID, @CAREPROVIDERID, @OTHERCOMMENT)"
                    , new Parameter[]{ Parameter.New( "@TAXPREPCHILDCARECOMMENTID", TAXPREPCHILDCARECOMMENTID )
                        , Parameter.New( "@LINEITEMID", LINEITEMID )
                        , Parameter.New( "@CAREPROVIDERID", CAREPROVIDERID )
                        , Parameter.New( "@OTHERCOMMENT", OTHERCOMMENT )
                    } );
            }
            else
            {
                // Only CAREPROVIDERID and OTHERCOMMENT change. LINEITEMID keeps its inserted
                // value.
                returnValue += DatabaseCalls.ExecuteNonQuery( "UPDATE [TAXPREPCHILDCARECOMMENT] SET [CAREPROVIDERID] = @CAREPROVIDERID, [OTHERCOMMENT] = @OTHERCOMMENT WHERE ( [TAXPREPCHILDCARECOMMENTID] = @TAXPREPCHILDCARECOMMENTID)"
                    , new Parameter[]{ Parameter.New( "@CAREPROVIDERID", CAREPROVIDERID )
                        , Parameter.New( "@OTHERCOMMENT", OTHERCOMMENT )
                        , Parameter.New( "@TAXPREPCHILDCARECOMMENTID", TAXPREPCHILDCARECOMMENTID )
                    } );
            }

            // Result of the one statement that ran.
            return returnValue;
        }
    }
    #endregion

    #region DBPSP_SaveTaxPrepStocksBondsSellComment
    /// <summary>
    /// Inserts or updates one TAXPREPSTOCKSBONDSSELLCOMMENT row, keyed by its id.
    /// </summary>
    class DBPSP_SaveTaxPrepStocksBondsSellComment : IStoredProcedureReplacementNonQuery
    {
        /// <summary>
        /// Cost is read as a nullable decimal with no second argument. OtherComment is read with
        /// 255.
        /// </summary>
        public int Execute(ParameterCollection parameters)
        {
            var taxPrepStocksBondsSellCommentId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@TaxPrepStocksBondsSellCommentID"]);
            var lineItemId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@LineItemID"]);
            var cost = DatabaseCalls.GetParameterValue<decimal?>(parameters["@Cost"]);
            var otherComment = DatabaseCalls.GetParameterValue<string>(parameters["@OtherComment"], 255);
            return Execute(taxPrepStocksBondsSellCommentId, lineItemId, cost, otherComment);
        }

        /// <summary>
        /// Example: with an existing id, a new COST and OTHERCOMMENT replace the old values while
        /// LINEITEMID stays as it was.
        /// </summary>
        public int Execute(Guid? TAXPREPSTOCKSBONDSSELLCOMMENTID,
                     Guid? LINEITEMID,
                     decimal? COST,
                     string OTHERCOMMENT)
        {
            int returnValue = 0;
            int ROWCOUNT = 0;

            // Counts rows with this id. A null id counts 0 and is inserted.
            ROWCOUNT = (int)DatabaseCalls.ExecuteScalar( "SELECT COUNT(*) FROM TAXPREPSTOCKSBONDSSELLCOMMENT WHERE TAXPREPSTOCKSBONDSSELLCOMMENTID = @TAXPREPSTOCKSBONDSSELLCOMMENTID"
                , new Parameter[]{ Parameter.New( "@TAXPREPSTOCKSBONDSSELLCOMMENTID", TAXPREPSTOCKSBONDSSELLCOMMENTID ) }
                , ROWCOUNT );

            // Zero means the row is inserted, and any other count means it is updated.
            if (ROWCOUNT == 0)
            {
                // LINEITEMID is set only on insert.
                returnValue += DatabaseCalls.ExecuteNonQuery( "INSERT INTO [TAXPREPSTOCKSBONDSSELLCOMMENT] ( [TAXPREPSTOCKSBONDSSELLCOMMENTID], [LINEITEMID], [COST], [OTHERCOMMENT]) VALUES ( @TAXPREPSTOCKSBONDSSELLCOMMENTID, @LINEITEMID, @COST, @OTHERCOMMENT)"
                    , new Parameter[]{ Parameter.New( "@TAXPREPSTOCKSBONDSSELLCOMMENTID", TAXPREPSTOCKSBONDSSELLCOMMENTID )
                        , Parameter.New( "@LINEITEMID", LINEITEMID )
                        , Parameter.New( "@COST", COST )
                        , Parameter.New( "@OTHERCOMMENT", OTHERCOMMENT )
                    } );
            }
            else
            {
                // Updates COST and OTHERCOMMENT only.
                returnValue += DatabaseCalls.ExecuteNonQuery( "UPDATE [TAXPREPSTOCKSBONDSSELLCOMMENT] SET [COST] = @COST, [OTHERCOMMENT] = @OTHERCOMMENT WHERE ( [TAXPREPSTOCKSBONDSSELLCOMMENTID] = @TAXPREPSTOCKSBONDSSELLCOMMENTID)"
                    , new Parameter[]{ Parameter.New( "@COST", COST )
                        , Parameter.New( "@OTHERCOMMENT", OTHERCOMMENT )
                        , Parameter.New( "@TAXPREPSTOCKSBONDSSELLCOMMENTID", TAXPREPSTOCKSBONDSSELLCOMMENTID )
                    } );
            }

            // Result of the insert or update.
            return returnValue;
        }
    }
    #endregion

    #region DBPSP_SaveTaxScheduleLookup
    /// <summary>
    /// Saves an entry of the TAXSCHEDULE lookup. Unlike the state, suffix and title savers, it
    /// never draws an id from the counter and never renames an existing entry.
    /// </summary>
    class DBPSP_SaveTaxScheduleLookup : IStoredProcedureReplacementNonQuery
    {
        public int Execute(ParameterCollection parameters)
        {
            // @TaxSchedule is read with 50 as the second argument. @TaxScheduleId is written back,
            // but the typed overload does not change it.
            var taxScheduleId = DatabaseCalls.GetParameterValue<int?>(parameters["@TaxScheduleId"]);
            var taxSchedule = DatabaseCalls.GetParameterValue<string>(parameters["@TaxSchedule"], 50);
            var userId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            var outcome = Execute(ref taxScheduleId, taxSchedule, userId);
            parameters["@TaxScheduleId"].Value = taxScheduleId;
            return outcome;
        }

        /// <summary>
        /// On the insert path it adds rows to three tables under the caller's own id. On the
        /// existing path it only deletes the user link row.
        /// </summary>
        public int Execute(ref int? TAXSCHEDULEID,
                    string TAXSCHEDULE,
                    Guid? USERID)
        {
            int returnValue = 0;
            byte? LOOKUPTABLEID = 0;
            int? TAXSCHEDULEID_EXISTS = 0;

            // Only the delete on the existing path uses this table id.
            LOOKUPTABLEID = (byte?)DatabaseCalls.ExecuteScalar("SELECT LOOKUPTABLEID FROM LOOKUPTABLELOOKUP_SYSTEM WHERE LOOKUPTABLENAME = 'TAXSCHEDULE'"
                , null
                , LOOKUPTABLEID);

            // -1 is passed to ExecuteScalar as its third argument. A found row returns its own id,
            // so -1 selects the insert path.
            TAXSCHEDULEID_EXISTS = -1;
            TAXSCHEDULEID_EXISTS = (int?)DatabaseCalls.ExecuteScalar("SELECT COALESCE(TAXSCHEDULEID, -1) FROM TAXSCHEDULELOOKUP_SYSTEM WHERE TAXSCHEDULEID = @TAXSCHEDULEID AND TAXSCHEDULEID <> 0"
                , new Parameter[] { Parameter.New("@TAXSCHEDULEID", TAXSCHEDULEID) }
                , TAXSCHEDULEID_EXISTS);

            // A null result fails the == -1 test and goes to the existing path.
            if (TAXSCHEDULEID_EXISTS == -1
                && TAXSCHEDULEID_EXISTS.HasValue)
            {
                // Inserts under TAXSCHEDULEID exactly as passed in. The name goes into the
                // NRTAXPREPCATEGORYNAME column.
                returnValue += DatabaseCalls.ExecuteNonQuery("INSERT INTO TAXSCHEDULELOOKUP_SYSTEM (TAXSCHEDULEID, NRTAXPREPCATEGORYNAME) VALUES (@TAXSCHEDULEID, @TAXSCHEDULE)"
                    , new Parameter[] { Parameter.New("@TAXSCHEDULEID", TAXSCHEDULEID)
                        , Parameter.New("@TAXSCHEDULE", TAXSCHEDULE)
                    });

                // Adds the matching TAXSCHEDULEINFO row with 0 in each of its four other columns.
                returnValue += DatabaseCalls.ExecuteNonQuery("INSERT INTO TAXSCHEDULEINFO (TAXSCHEDULEID, TAXFORMID, TXFCATEGORYID, TXFRECORDFORMATID, EXPORTSIGN) VALUES (@TAXSCHEDULEID, 0, 0, 0, 0)"
                    , new Parameter[] { Parameter.New("@TAXSCHEDULEID", TAXSCHEDULEID)
                    });

                // Adds a yearly row for the server's current year from YEAR(GETDATE()), with an
                // empty LINE. The QUICKTIP text is stored as written, {ProdName} token included.
                returnValue += DatabaseCalls.ExecuteNonQuery("INSERT INTO TAXSCHEDULEYEARLYINFO (TAXSCHEDULEID, TAXYEAR, LINE, QUICKTIP) VALUES (@TAXSCHEDULEID, YEAR(GETDATE()), '', 'This item is not fully supported by your version of {ProdName}')"
                    , new Parameter[] { Parameter.New("@TAXSCHEDULEID", TAXSCHEDULEID)
                    });
            }
            else
            {
                // The TAXSCHEDULE text is not written here, so an existing entry keeps its name.
                // This statement only removes this user's link row.
                returnValue += DatabaseCalls.ExecuteNonQuery("DELETE LOOKUPTABLEDELETEDUSERACCESSLINK WHERE LOOKUPTABLEID = @LOOKUPTABLEID AND LOOKUPNAMEID = @TAXSCHEDULEID AND USERID = @USERID"
                    , new Parameter[] { Parameter.New("@LOOKUPTABLEID", LOOKUPTABLEID)
                        , Parameter.New("@TAXSCHEDULEID", TAXSCHEDULEID)
                        , Parameter.New("@USERID", USERID)
                    });
            }

            // Sum of the three inserts, or the one delete.
            return returnValue;
        }
    }
    #endregion

    #region DBPSP_SaveTitleLookup
    /// <summary>
    /// Saves an entry of the TITLE lookup with the same flow as the state saver, against
    /// TITLELOOKUP.
    /// </summary>
    class DBPSP_SaveTitleLookup : IStoredProcedureReplacementNonQuery
    {
        public int Execute(ParameterCollection parameters)
        {
            var titleId = DatabaseCalls.GetParameterValue<int?>(parameters["@TitleId"]);
            var title = DatabaseCalls.GetParameterValue<string>(parameters["@Title"], 100);
            var userId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            var outcome = Execute(ref titleId, title, userId);
            parameters["@TitleId"].Value = titleId;
            return outcome;
        }

        /// <summary>
        /// Example: TITLEID 0 never matches, so it becomes the current USERLISTID value, say 42.
        /// Row (42, TITLE) is inserted and the counter moves to 43.
        /// </summary>
        public int Execute(ref int? TITLEID,
                     string TITLE,
                     Guid? USERID)
        {
            int returnValue = 0;
            byte? LOOKUPTABLEID = 0;
            int? TITLEID_EXISTS = 0;

            // Only the delete in the update branch uses this table id.
            LOOKUPTABLEID = (byte?)DatabaseCalls.ExecuteScalar( "SELECT LOOKUPTABLEID FROM LOOKUPTABLELOOKUP_SYSTEM WHERE LOOKUPTABLENAME = 'TITLE'"
                , null
                , LOOKUPTABLEID );

            TITLEID_EXISTS = -1;
            // -1 is passed as the third argument. A found row returns its own id, and id 0 and
            // null never match.
            TITLEID_EXISTS = (int?)DatabaseCalls.ExecuteScalar( "SELECT COALESCE(TITLEID, -1) FROM TITLELOOKUP WHERE TITLEID = @TITLEID AND TITLEID <> 0"
                , new Parameter[]{ Parameter.New( "@TITLEID", TITLEID ) }
                , TITLEID_EXISTS );

            // A null result goes to the update branch, because it does not equal -1.
            if (TITLEID_EXISTS == -1
                && TITLEID_EXISTS.HasValue)
            {
                // Takes the next id from the counter shared with the state and suffix savers.
                TITLEID = (int?)DatabaseCalls.ExecuteScalar( "SELECT USERLISTID FROM LOOKUPTABLEIDGENERATOR"
                    , null
                    , TITLEID );

                // Runs before the counter is advanced to TITLEID + 1.
                returnValue += DatabaseCalls.ExecuteNonQuery( "INSERT INTO [TITLELOOKUP] ( [TITLEID], [TITLE]) VALUES ( @TITLEID, @TITLE)"
                    , new Parameter[]{ Parameter.New( "@TITLEID", TITLEID )
                        , Parameter.New( "@TITLE", TITLE )
                    } );

                // New in 4.3.51.8 - since we are using the "USERLISTID" field we need to update it when we add a new entry

                returnValue += DatabaseCalls.ExecuteNonQuery( "UPDATE LOOKUPTABLEIDGENERATOR SET USERLISTID = @TITLEID + 1"
                    , new Parameter[]{ Parameter.New( "@TITLEID", TITLEID ) }
                );
            }
            else
            {
                // Renames the existing title in place.
                returnValue += DatabaseCalls.ExecuteNonQuery( "UPDATE TITLELOOKUP SET TITLE = @TITLE WHERE TITLEID = @TITLEID"
                    , new Parameter[]{ Parameter.New( "@TITLE", TITLE )
                        , Parameter.New( "@TITLEID", TITLEID )
                    } );

                // Removes this user's link row for this title in the TITLE table.
                returnValue += DatabaseCalls.ExecuteNonQuery( "DELETE LOOKUPTABLEDELETEDUSERACCESSLINK WHERE LOOKUPTABLEID = @LOOKUPTABLEID AND LOOKUPNAMEID = @TITLEID AND USERID = @USERID"
                    , new Parameter[]{ Parameter.New( "@LOOKUPTABLEID", LOOKUPTABLEID )
                        , Parameter.New( "@TITLEID", TITLEID )
                        , Parameter.New( "@USERID", USERID )
                    } );
            }
            // Sum of the two statements of the branch taken.
            return returnValue;
        }
    }
    #endregion

    #region DBPSP_SaveUserAccess
    /// <summary>
    /// Saves a user's login name in UserAccess. A new user also gets form tip settings and vendor
    /// entries set up.
    /// </summary>
    class DBPSP_SaveUserAccess : IStoredProcedureReplacementNonQuery
    {
        public int Execute(ParameterCollection parameters)
        {
            var userId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            var loginName = DatabaseCalls.GetParameterValue<string>(parameters["@LoginName"], 25);
            var returnValue = DatabaseCalls.GetParameterValue<byte?>(parameters["@ReturnValue"]);
            var outcome = Execute(userId, loginName, ref returnValue);
            parameters["@ReturnValue"].Value = returnValue;
            return outcome;
        }

        /// <summary>
        /// Has two outputs: the summed statement results, and RETURNVALUE. RETURNVALUE is 1 when
        /// the login name belongs to another user and 0 otherwise. Example: if a different UserId
        /// already has the name, nothing is written, the method returns 0, and RETURNVALUE is 1.
        /// </summary>
        public int Execute(Guid? USERID,
                     string LOGINNAME,
                     ref byte? RETURNVALUE)
        {
            int returnValue = 0;
            // Cleared first, so each path that does not flag a conflict reports 0.
            RETURNVALUE = 0;

            // Looks for the same login name under any other UserId.
            int ROWCOUNT = (int)DatabaseCalls.ExecuteScalar( "SELECT Count(*) FROM UserAccess WHERE UserId <> @UserId AND LoginName = @LoginName"
                , new Parameter[]{ Parameter.New( "@UserId", USERID )
                    , Parameter.New( "@LoginName", LOGINNAME )
                }
                , 0 );

            // A conflict stops the save. Neither the insert nor the update runs.
            if (ROWCOUNT > 0)
            {
                RETURNVALUE = 1;
            }
            else
            {
                // No conflict, so the next check decides between creating the user and renaming
                // it.
                ROWCOUNT = (int)DatabaseCalls.ExecuteScalar( "SELECT Count(*) FROM UserAccess WHERE UserId = @UserId"
                    , new Parameter[]{ Parameter.New( "@UserId", USERID ) }
                    , 0 );

                // A count of 0 leads to creating the user and its related setup rows.
                if (ROWCOUNT == 0)
                {
                    // this user does not exist for some reason, so create it 
                    returnValue += DatabaseCalls.ExecuteNonQuery( "INSERT INTO [UserAccess] ( [UserId], [LoginName]) VALUES  ( @UserId, @LoginName)"
                        , new Parameter[]{ Parameter.New( "@UserId", USERID )
                            , Parameter.New( "@LoginName", LOGINNAME )
                        } );

                    //The following code replaces:
                    //EXEC @RETURNVALUE =  DBPSP_SaveFormTipsUserSettings NULL, @FORMID, @USERID, 1
                    using (var reader = DatabaseCalls.ExecuteReader( "SELECT FormId FROM FormTips_System"
                        , null ))
                    {
                        // Runs once per FormId in FormTips_System.
                        while (reader.Read())
                        {
                            // Cast to Guid? below before it is passed on.
                            var id = reader.GetValue( 0 );
                            // A new DBPSP_SaveFormTipsUserSettings is created for each row. Its
                            // result is added to the total.
                            var task = new DBPSP_SaveFormTipsUserSettings();
                            returnValue += task.Execute((Guid?)id, USERID, 1);
                        }
                    }

                    //The following code replaces:
                    //EXEC @RETURNVALUE = DBPSP_LogicalDeleteLookupTableValue  @LOOKUPTABLEID,  @VENDORNAMEID,  @USERID
                    using (var reader = DatabaseCalls.ExecuteReader( "SELECT VendorNameId FROM VendorNameLookup"
                        , null ))
                    {
                        // Runs once per VendorNameId in VendorNameLookup.
                        while (reader.Read())
                        {
                            var id = reader.GetValue( 0 );
                            var task = new DBPSP_LogicalDeleteLookupTableValue();
                            // Passes 11 as the first argument, with each vendor id cast to int?
                            // and this user. The result is added to the total.
                            returnValue += task.Execute( 11, (int?)id, USERID );
                        }
                    }

                    // Runs after the per-vendor calls and removes this user's rows from
                    // SystemVendorDeletedUserAccesslink.
                    returnValue += DatabaseCalls.ExecuteNonQuery( "DELETE SystemVendorDeletedUserAccesslink WHERE UserId = @UserId"
                        , new Parameter[]{ Parameter.New( "@UserId", USERID ) } );
                }
                else
                {
                    // For an existing user, only LoginName changes.
                    returnValue += DatabaseCalls.ExecuteNonQuery( "UPDATE [UserAccess] SET   [LoginName]   = @LoginName WHERE ( [UserId]    = @UserId)"
                        , new Parameter[]{ Parameter.New( "@LoginName", LOGINNAME )
                            , Parameter.New( "@UserId", USERID )
                        } );
                }
            }
            // RETURNVALUE stays 0 on both write paths. Only a name conflict sets it to 1.
            return returnValue;
        }
    }
    #endregion
}
