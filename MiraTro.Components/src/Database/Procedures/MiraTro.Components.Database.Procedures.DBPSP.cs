/*
 * Maps named database calls onto inline SQL. Each class here gives one query behind
 * IStoredProcedureReplacementReader, or behind IStoredProcedureReplacementNonQuery for the two
 * counts. The interface method Execute(ParameterCollection) reads each input by its "@" name
 * through DatabaseCalls.GetParameterValue, converts it to a nullable type and passes it to a typed
 * Execute overload. That overload runs the SQL with DatabaseCalls.ExecuteReader or ExecuteScalar
 * and returns the reader or a status code. The classes keep no state, so a caller can use either
 * entry point and call them in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

namespace MiraTro.Components.Database.Procedures
{
    // DBPSP_GetDescriptorName
    internal class DBPSP_GetDescriptorName : IStoredProcedureReplacementReader
    {
        public IDataReader Execute(ParameterCollection parameters)
        {
            short? DescriptorNameId = DatabaseCalls.GetParameterValue<short?>(parameters["@DescriptorNameId"]);
            return Execute(DescriptorNameId);
        }

        /// <summary>
        /// Returns the one DESCRIPTORNAME row whose key matches, or an empty reader when none does.
        /// </summary>
        public IDataReader Execute(short? DESCRIPTORNAMEID)
        {
            // The key is passed as a parameter and is never concatenated into the SQL text, so the
            // statement text stays the same for every id.
            return DatabaseCalls.ExecuteReader(@"SELECT DESCRIPTORNAMEID, DEFAULTNAME, CUSTOMNAME, USEDEFAULT, ISEDITABLE FROM DESCRIPTORNAME WHERE DESCRIPTORNAMEID = @DESCRIPTORNAMEID", new Parameter[]
            {
                Parameter.New("@DESCRIPTORNAMEID", DESCRIPTORNAMEID)
            });
        }
    }

    // DBPSP_GetDescriptorNames
    internal class DBPSP_GetDescriptorNames : IStoredProcedureReplacementReader
    {
        /// <summary>
        /// Takes no inputs, so the incoming collection is not read at all.
        /// </summary>
        public IDataReader Execute(ParameterCollection parameters)
        {
            return Execute();
        }

        /// <summary>
        /// Returns every DESCRIPTORNAME row. There is no WHERE and no ORDER BY, so the row order is
        /// whatever the database produces.
        /// </summary>
        public IDataReader Execute()
        {
            // Null is cast to Parameter[] so the call binds to the ExecuteReader overload that
            // takes a parameter array, with no parameters given.
            return DatabaseCalls.ExecuteReader(@"SELECT DESCRIPTORNAMEID, DEFAULTNAME, CUSTOMNAME, USEDEFAULT, ISEDITABLE FROM DESCRIPTORNAME", (Parameter[])null);
        }
    }

    // DBPSP_GetDigDocConUserLookup1
    internal class DBPSP_GetDigDocConUserLookup1 : IStoredProcedureReplacementReader
    {
        public IDataReader Execute(ParameterCollection parameters)
        {
            int? DigDocConUserLookup1Id = DatabaseCalls.GetParameterValue<int?>(parameters["@DigDocConUserLookup1Id"]);
            return Execute(DigDocConUserLookup1Id);
        }

        /// <summary>
        /// Fetches one row of the first container user lookup by its key.
        /// </summary>
        public IDataReader Execute(int? DIGDOCCONUSERLOOKUP1ID)
        {
            // Unlike the list query, this one does not exclude id 0, so row 0 can still be fetched
            // by its id. The ORDER BY only sorts the rows that share one id.
            return DatabaseCalls.ExecuteReader(@"SELECT DIGDOCCONUSERLOOKUP1ID, DIGDOCCONUSERLOOKUP1 FROM DIGDOCCONUSERLOOKUP1LOOKUP WHERE DIGDOCCONUSERLOOKUP1ID = @DIGDOCCONUSERLOOKUP1ID ORDER BY DIGDOCCONUSERLOOKUP1", new Parameter[]
            {
                Parameter.New("@DIGDOCCONUSERLOOKUP1ID", DIGDOCCONUSERLOOKUP1ID)
            });
        }
    }

    // DBPSP_GetDigDocConUserLookup1s
    internal class DBPSP_GetDigDocConUserLookup1s : IStoredProcedureReplacementReader
    {
        public IDataReader Execute(ParameterCollection parameters)
        {
            Guid? UserId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            return Execute(UserId);
        }

        /// <summary>
        /// Every user gets the same list, because USERID takes no part in the query.
        /// </summary>
        public IDataReader Execute(Guid? USERID)
        {
            // "<> 0" leaves the row with id 0 out of the list. The remaining rows are sorted by
            // the lookup text, so a list holding ids 1 and 2 with texts "B" and "A" comes back as
            // 2, then 1.
            return DatabaseCalls.ExecuteReader(@"SELECT DIGDOCCONUSERLOOKUP1LOOKUP.DIGDOCCONUSERLOOKUP1ID, DIGDOCCONUSERLOOKUP1LOOKUP.DIGDOCCONUSERLOOKUP1 FROM DIGDOCCONUSERLOOKUP1LOOKUP WHERE DIGDOCCONUSERLOOKUP1LOOKUP.DIGDOCCONUSERLOOKUP1ID <> 0 ORDER BY DIGDOCCONUSERLOOKUP1");
        }
    }

    // DBPSP_GetDigDocConUserLookup2
    internal class DBPSP_GetDigDocConUserLookup2 : IStoredProcedureReplacementReader
    {
        public IDataReader Execute(ParameterCollection parameters)
        {
            int? DigDocConUserLookup2Id = DatabaseCalls.GetParameterValue<int?>(parameters["@DigDocConUserLookup2Id"]);
            return Execute(DigDocConUserLookup2Id);
        }

        /// <summary>
        /// Fetches one row of the second container user lookup by its key, with id 0 included.
        /// </summary>
        public IDataReader Execute(int? DIGDOCCONUSERLOOKUP2ID)
        {
            // The table and column names differ from the first lookup only by the digit.
            return DatabaseCalls.ExecuteReader(@"SELECT DIGDOCCONUSERLOOKUP2ID, DIGDOCCONUSERLOOKUP2 FROM DIGDOCCONUSERLOOKUP2LOOKUP WHERE DIGDOCCONUSERLOOKUP2ID = @DIGDOCCONUSERLOOKUP2ID ORDER BY DIGDOCCONUSERLOOKUP2", new Parameter[]
            {
                Parameter.New("@DIGDOCCONUSERLOOKUP2ID", DIGDOCCONUSERLOOKUP2ID)
            });
        }
    }

    // DBPSP_GetDigDocConUserLookup2s
    internal class DBPSP_GetDigDocConUserLookup2s : IStoredProcedureReplacementReader
    {
        public IDataReader Execute(ParameterCollection parameters)
        {
            Guid? UserId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            return Execute(UserId);
        }

        /// <summary>
        /// Returns the second container lookup list, the same for every user.
        /// </summary>
        public IDataReader Execute(Guid? USERID)
        {
            // Excludes id 0 and sorts by the lookup text, just as the first container list does.
            return DatabaseCalls.ExecuteReader(@"SELECT DIGDOCCONUSERLOOKUP2LOOKUP.DIGDOCCONUSERLOOKUP2ID, DIGDOCCONUSERLOOKUP2LOOKUP.DIGDOCCONUSERLOOKUP2 FROM DIGDOCCONUSERLOOKUP2LOOKUP WHERE DIGDOCCONUSERLOOKUP2LOOKUP.DIGDOCCONUSERLOOKUP2ID <> 0 ORDER BY DIGDOCCONUSERLOOKUP2");
        }
    }

    // DBPSP_GetDigDocUserLookup1
    internal class DBPSP_GetDigDocUserLookup1 : IStoredProcedureReplacementReader
    {
        public IDataReader Execute(ParameterCollection parameters)
        {
            int? DigDocUserLookup1Id = DatabaseCalls.GetParameterValue<int?>(parameters["@DigDocUserLookup1Id"]);
            return Execute(DigDocUserLookup1Id);
        }

        public IDataReader Execute(int? DIGDOCUSERLOOKUP1ID)
        {
            // Fetches a single row from DIGDOCUSERLOOKUP1LOOKUP by key, with id 0 included.
            return DatabaseCalls.ExecuteReader(@"SELECT DIGDOCUSERLOOKUP1ID, DIGDOCUSERLOOKUP1 FROM DIGDOCUSERLOOKUP1LOOKUP WHERE DIGDOCUSERLOOKUP1ID = @DIGDOCUSERLOOKUP1ID ORDER BY DIGDOCUSERLOOKUP1", new Parameter[]
            {
                Parameter.New("@DIGDOCUSERLOOKUP1ID", DIGDOCUSERLOOKUP1ID)
            });
        }
    }

    // DBPSP_GetDigDocUserLookup1s
    internal class DBPSP_GetDigDocUserLookup1s : IStoredProcedureReplacementReader
    {
        public IDataReader Execute(ParameterCollection parameters)
        {
            Guid? UserId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            return Execute(UserId);
        }

        public IDataReader Execute(Guid? USERID)
        {
            // Lists every document lookup-1 row except id 0, ordered by its text.
            return DatabaseCalls.ExecuteReader(@"SELECT DIGDOCUSERLOOKUP1LOOKUP.DIGDOCUSERLOOKUP1ID, DIGDOCUSERLOOKUP1LOOKUP.DIGDOCUSERLOOKUP1 FROM DIGDOCUSERLOOKUP1LOOKUP WHERE DIGDOCUSERLOOKUP1LOOKUP.DIGDOCUSERLOOKUP1ID <> 0 ORDER BY DIGDOCUSERLOOKUP1");
        }
    }

    // DBPSP_GetDigDocUserLookup2
    internal class DBPSP_GetDigDocUserLookup2 : IStoredProcedureReplacementReader
    {
        public IDataReader Execute(ParameterCollection parameters)
        {
            int? DigDocUserLookup2Id = DatabaseCalls.GetParameterValue<int?>(parameters["@DigDocUserLookup2Id"]);
            return Execute(DigDocUserLookup2Id);
        }

        public IDataReader Execute(int? DIGDOCUSERLOOKUP2ID)
        {
            // Fetches a single row from DIGDOCUSERLOOKUP2LOOKUP by key.
            return DatabaseCalls.ExecuteReader(@"SELECT DIGDOCUSERLOOKUP2ID, DIGDOCUSERLOOKUP2 FROM DIGDOCUSERLOOKUP2LOOKUP WHERE DIGDOCUSERLOOKUP2ID = @DIGDOCUSERLOOKUP2ID ORDER BY DIGDOCUSERLOOKUP2", new Parameter[]
            {
                Parameter.New("@DIGDOCUSERLOOKUP2ID", DIGDOCUSERLOOKUP2ID)
            });
        }
    }

    // DBPSP_GetDigDocUserLookup2s
    internal class DBPSP_GetDigDocUserLookup2s : IStoredProcedureReplacementReader
    {
        public IDataReader Execute(ParameterCollection parameters)
        {
            Guid? UserId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            return Execute(UserId);
        }

        public IDataReader Execute(Guid? USERID)
        {
            // Lists every document lookup-2 row except id 0, ordered by its text.
            return DatabaseCalls.ExecuteReader(@"SELECT DIGDOCUSERLOOKUP2LOOKUP.DIGDOCUSERLOOKUP2ID, DIGDOCUSERLOOKUP2LOOKUP.DIGDOCUSERLOOKUP2 FROM DIGDOCUSERLOOKUP2LOOKUP WHERE DIGDOCUSERLOOKUP2LOOKUP.DIGDOCUSERLOOKUP2ID <> 0 ORDER BY DIGDOCUSERLOOKUP2");
        }
    }

    // DBPSP_GetDigitalDoc
    internal class DBPSP_GetDigitalDoc : IStoredProcedureReplacementReader
    {
        public IDataReader Execute(ParameterCollection parameters)
        {
            Guid? DigitalDocID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@DigitalDocID"]);
            return Execute(DigitalDocID);
        }

        /// <summary>
        /// Returns the DIGITALDOC row for one document, joined with its DOCIMAGELINK data.
        /// </summary>
        public IDataReader Execute(Guid? DIGITALDOCID)
        {
            // The LEFT OUTER JOIN keeps a document that has no DOCIMAGELINK row and returns
            // DATABASENAME as null for it. A document with two link rows comes back as two rows,
            // since there is no DISTINCT. The deleted flag is not filtered, so a deleted document
            // is still returned.
            return DatabaseCalls.ExecuteReader(@"SELECT [DIGITALDOCID], [DIGITALDOCCONTAINERID], [USERID], [DOCTITLE], [EXPENSECATEGORYID], [DIGITALDOCTYPEID], [ACTIONTYPEID], [CLIENTNAMEID], [PROJECTNAMEID], [DIGITALDOCTOPICID], [AUTHORID], [RECEIVEDFROMID], [SENTTOID], [PERSONAL], [BILLABLE], [USERDATE1], [USERBOOL1], [USERBOOL2], [DIGDOCUSERLOOKUP1ID], [DIGDOCUSERLOOKUP2ID], [USERTEXT1], [USERTEXT2], [DATESENT], [DOCDATE], TAXSCHEDULEID, HASCOMMENTS, [DATECREATED], [DATEMODIFIED], [DELETED], DOCIMAGELINK.DATABASENAME FROM DIGITALDOC LEFT OUTER JOIN DOCIMAGELINK ON DIGITALDOC.DIGITALDOCID = DOCIMAGELINK.DOCID WHERE DIGITALDOCID = @DIGITALDOCID", new Parameter[]
            {
                Parameter.New("@DIGITALDOCID", DIGITALDOCID)
            });
        }
    }

    // DBPSP_GetDigitalDocCommentByDigitalDocId
    internal class DBPSP_GetDigitalDocCommentByDigitalDocId : IStoredProcedureReplacementReader
    {
        public IDataReader Execute(ParameterCollection parameters)
        {
            Guid? DigitalDocId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@DigitalDocId"]);
            return Execute(DigitalDocId);
        }

        /// <summary>
        /// Returns every DIGITALDOCCOMMENT row attached to the document, in no set order, because
        /// there is no ORDER BY.
        /// </summary>
        public IDataReader Execute(Guid? DIGITALDOCID)
        {
            return DatabaseCalls.ExecuteReader(@"SELECT DIGITALDOCCOMMENTID, DIGITALDOCID, NOTES, ADDRESS, ATTENDEES FROM DIGITALDOCCOMMENT WHERE DIGITALDOCID = @DIGITALDOCID", new Parameter[]
            {
                Parameter.New("@DIGITALDOCID", DIGITALDOCID)
            });
        }
    }

    // DBPSP_GetDigitalDocContainer
    internal class DBPSP_GetDigitalDocContainer : IStoredProcedureReplacementReader
    {
        public IDataReader Execute(ParameterCollection parameters)
        {
            Guid? DigitalDocContainerID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@DigitalDocContainerID"]);
            return Execute(DigitalDocContainerID);
        }

        /// <summary>
        /// Returns the container row with that key, whatever its DELETED value.
        /// </summary>
        public IDataReader Execute(Guid? DIGITALDOCCONTAINERID)
        {
            // This query has no join, so at most one row comes back for each container key that
            // the table holds once.
            return DatabaseCalls.ExecuteReader(@"SELECT [DIGITALDOCCONTAINERID], [USERID], [CABINETNAMEID], [DRAWERNAMEID], [CONTAINERNAME], [STARTPERIOD], [ENDPERIOD], [CLIENTNAMEID], [PROJECTNAMEID], [LOCATIONNAMEID], [PURPOSENAMEID], [USERBOOL1], [USERBOOL2], [DIGDOCCONUSERLOOKUP1ID], [DIGDOCCONUSERLOOKUP2ID], [USERTEXT1], [USERTEXT2], [DATESENT], HASCOMMENTS, [DATECREATED], [DATEMODIFIED], [DELETED] FROM DIGITALDOCCONTAINER WHERE DIGITALDOCCONTAINERID = @DIGITALDOCCONTAINERID", new Parameter[]
            {
                Parameter.New("@DIGITALDOCCONTAINERID", DIGITALDOCCONTAINERID)
            });
        }
    }

    // DBPSP_GetDigitalDocContainerCommentByDigitalDocContainerID
    internal class DBPSP_GetDigitalDocContainerCommentByDigitalDocContainerID : IStoredProcedureReplacementReader
    {
        public IDataReader Execute(ParameterCollection parameters)
        {
            Guid? DigitalDocContainerID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@DigitalDocContainerID"]);
            return Execute(DigitalDocContainerID);
        }

        /// <summary>
        /// Returns every comment row for the container, unordered.
        /// </summary>
        public IDataReader Execute(Guid? DIGITALDOCCONTAINERID)
        {
            return DatabaseCalls.ExecuteReader(@"SELECT DIGITALDOCCONTAINERCOMMENTID, DIGITALDOCCONTAINERID, DIGITALDOCCONTAINERCOMMENT FROM DIGITALDOCCONTAINERCOMMENT WHERE DIGITALDOCCONTAINERID = @DIGITALDOCCONTAINERID", new Parameter[]
            {
                Parameter.New("@DIGITALDOCCONTAINERID", DIGITALDOCCONTAINERID)
            });
        }
    }

    // DBPSP_GetDigitalDocContainerCount
    internal class DBPSP_GetDigitalDocContainerCount : IStoredProcedureReplacementNonQuery
    {
        public int Execute(ParameterCollection parameters)
        {
            Guid? UserId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            // The current "@DocumentCount" value is read first, so that it can be passed by ref
            // and also handed to ExecuteScalar.
            int? DocumentCount = DatabaseCalls.GetParameterValue<int?>(parameters["@DocumentCount"]);
            int _retValue = Execute(UserId, ref DocumentCount);
            // This write-back must come after the typed call returns. Without it, a caller using
            // the collection would never see the count.
            parameters["@DocumentCount"].Value = DocumentCount;
            return _retValue;
        }

        /// <summary>
        /// Counts the containers that are not deleted. The count goes out through DOCUMENTCOUNT,
        /// while the return value is a status.
        /// </summary>
        public int Execute(Guid? USERID, ref int? DOCUMENTCOUNT)
        {
            // Nothing ever changes this value, so both paths return 0.
            int _retValue = 0;

            // For this one fixed Guid, the count covers every user's containers. For any other
            // value, including null, the else branch filters by USERID.
            if (USERID == new Guid("00000000-0000-0000-0000-000000000001"))
            {
                // No parameters are bound here, so USERID has no effect in this branch.
                DOCUMENTCOUNT = (int?)DatabaseCalls.ExecuteScalar(@"SELECT COUNT(*) FROM DIGITALDOCCONTAINER WHERE DELETED = 0", null, DOCUMENTCOUNT);
            }
            else
            {
                // For a non-matching user, the count covers only rows owned by that user with
                // DELETED = 0. For example, 5 containers of which 2 are deleted give a count of 3.
                DOCUMENTCOUNT = (int?)DatabaseCalls.ExecuteScalar(@"SELECT COUNT(*) FROM DIGITALDOCCONTAINER WHERE DELETED = 0 AND USERID = @USERID ", new Parameter[]
                {
                    Parameter.New("@USERID", USERID)
                }, DOCUMENTCOUNT);
            }

            return _retValue;
        }
    }

    // DBPSP_GetDigitalDocCount
    internal class DBPSP_GetDigitalDocCount : IStoredProcedureReplacementNonQuery
    {
        /// <summary>
        /// Does the same read, run and write back as the container count, but for documents.
        /// </summary>
        public int Execute(ParameterCollection parameters)
        {
            Guid? UserId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            int? DocumentCount = DatabaseCalls.GetParameterValue<int?>(parameters["@DocumentCount"]);
            int _retValue = Execute(UserId, ref DocumentCount);
            parameters["@DocumentCount"].Value = DocumentCount;
            return _retValue;
        }

        /// <summary>
        /// Counts the documents that are not deleted and returns the count through DOCUMENTCOUNT.
        /// The return value stays 0.
        /// </summary>
        public int Execute(Guid? USERID, ref int? DOCUMENTCOUNT)
        {
            int _retValue = 0;

            // The same fixed Guid switches off the user filter, just as in the container count.
            if (USERID == new Guid("00000000-0000-0000-0000-000000000001"))
            {
                DOCUMENTCOUNT = (int?)DatabaseCalls.ExecuteScalar(@"SELECT COUNT(*) FROM DIGITALDOC WHERE DELETED = 0", null, DOCUMENTCOUNT);
            }
            else
            {
                // With the filter on, only DIGITALDOC rows owned by USERID and not deleted are
                // counted.
                DOCUMENTCOUNT = (int?)DatabaseCalls.ExecuteScalar(@"SELECT COUNT(*) FROM DIGITALDOC WHERE DELETED = 0 AND USERID = @USERID", new Parameter[]
                {
                    Parameter.New("@USERID", USERID)
                }, DOCUMENTCOUNT);
            }

            return _retValue;
        }
    }

    // DBPSP_GetDigitalDocs
    internal class DBPSP_GetDigitalDocs : IStoredProcedureReplacementReader
    {
        public IDataReader Execute(ParameterCollection parameters)
        {
            Guid? DigitalDocContainerId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@DigitalDocContainerId"]);
            // A null flag is let through here and is settled by the test in the typed overload.
            byte? IncludeDeleted = DatabaseCalls.GetParameterValue<byte?>(parameters["@IncludeDeleted"]);
            return Execute(DigitalDocContainerId, IncludeDeleted);
        }

        /// <summary>
        /// Lists the documents in one container, oldest DATECREATED first, and optionally includes
        /// the deleted ones.
        /// </summary>
        public IDataReader Execute(Guid? DIGITALDOCCONTAINERID, byte? INCLUDEDELETED)
        {
            // Only the exact value 1 includes deleted rows. A null flag, 0, or any other value
            // such as 2 falls to the filtered query.
            if (INCLUDEDELETED == 1)
            {
                // DISTINCT removes only rows that are identical in every column. A document linked
                // to two different DATABASENAME values still appears twice.
                return DatabaseCalls.ExecuteReader(@"SELECT DISTINCT [DIGITALDOCID], [DIGITALDOCCONTAINERID], [USERID], [DOCTITLE], [EXPENSECATEGORYID], [DIGITALDOCTYPEID], [ACTIONTYPEID], [CLIENTNAMEID], [PROJECTNAMEID], [DIGITALDOCTOPICID], [AUTHORID], [RECEIVEDFROMID], [SENTTOID], [PERSONAL], [BILLABLE], [USERDATE1], [USERBOOL1], [USERBOOL2], [DIGDOCUSERLOOKUP1ID], [DIGDOCUSERLOOKUP2ID], [USERTEXT1], [USERTEXT2], [DATESENT], [DOCDATE], TAXSCHEDULEID, HASCOMMENTS, [DATECREATED], [DATEMODIFIED], [DELETED], DOCIMAGELINK.DATABASENAME FROM DIGITALDOC LEFT OUTER JOIN DOCIMAGELINK ON DIGITALDOC.DIGITALDOCID = DOCIMAGELINK.DOCID WHERE DIGITALDOCCONTAINERID = @DIGITALDOCCONTAINERID ORDER BY DATECREATED", new Parameter[]
                {
                    Parameter.New("@DIGITALDOCCONTAINERID", DIGITALDOCCONTAINERID)
                });
            }
            else
            {
                // This query is the same as the one above, except for "DIGITALDOC.DELETED = 0".
                // The table name is needed there because DELETED appears only in the DIGITALDOC
                // column list.
                return DatabaseCalls.ExecuteReader(@"SELECT DISTINCT [DIGITALDOCID], [DIGITALDOCCONTAINERID], [USERID], [DOCTITLE], [EXPENSECATEGORYID], [DIGITALDOCTYPEID], [ACTIONTYPEID], [CLIENTNAMEID], [PROJECTNAMEID], [DIGITALDOCTOPICID], [AUTHORID], [RECEIVEDFROMID], [SENTTOID], [PERSONAL], [BILLABLE], [USERDATE1], [USERBOOL1], [USERBOOL2], [DIGDOCUSERLOOKUP1ID], [DIGDOCUSERLOOKUP2ID], [USERTEXT1], [USERTEXT2], [DATESENT], [DOCDATE], TAXSCHEDULEID, HASCOMMENTS, [DATECREATED], [DATEMODIFIED], [DELETED], DOCIMAGELINK.DATABASENAME FROM DIGITALDOC LEFT OUTER JOIN DOCIMAGELINK ON DIGITALDOC.DIGITALDOCID = DOCIMAGELINK.DOCID WHERE DIGITALDOCCONTAINERID = @DIGITALDOCCONTAINERID AND DIGITALDOC.DELETED = 0 ORDER BY DATECREATED", new Parameter[]
                {
                    Parameter.New("@DIGITALDOCCONTAINERID", DIGITALDOCCONTAINERID)
                });
            }
        }
    }

    // DBPSP_GetDigitalDocTopic
    internal class DBPSP_GetDigitalDocTopic : IStoredProcedureReplacementReader
    {
        public IDataReader Execute(ParameterCollection parameters)
        {
            int? DigitalDocTopicId = DatabaseCalls.GetParameterValue<int?>(parameters["@DigitalDocTopicId"]);
            return Execute(DigitalDocTopicId);
        }

        /// <summary>
        /// Fetches one topic row by key, with id 0 included.
        /// </summary>
        public IDataReader Execute(int? DIGITALDOCTOPICID)
        {
            return DatabaseCalls.ExecuteReader(@"SELECT DIGITALDOCTOPICID, DIGITALDOCTOPIC FROM DIGITALDOCTOPICLOOKUP WHERE DIGITALDOCTOPICID = @DIGITALDOCTOPICID", new Parameter[]
            {
                Parameter.New("@DIGITALDOCTOPICID", DIGITALDOCTOPICID)
            });
        }
    }

    // DBPSP_GetDigitalDocTopics
    internal class DBPSP_GetDigitalDocTopics : IStoredProcedureReplacementReader
    {
        public IDataReader Execute(ParameterCollection parameters)
        {
            Guid? UserId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            return Execute(UserId);
        }

        public IDataReader Execute(Guid? USERID)
        {
            // Lists every topic except id 0, in alphabetical order by topic text.
            return DatabaseCalls.ExecuteReader(@"SELECT DIGITALDOCTOPICLOOKUP.DIGITALDOCTOPICID, DIGITALDOCTOPICLOOKUP.DIGITALDOCTOPIC FROM DIGITALDOCTOPICLOOKUP WHERE DIGITALDOCTOPICLOOKUP.DIGITALDOCTOPICID <> 0 ORDER BY DIGITALDOCTOPIC");
        }
    }

    // DBPSP_GetDigitalDocType
    internal class DBPSP_GetDigitalDocType : IStoredProcedureReplacementReader
    {
        public IDataReader Execute(ParameterCollection parameters)
        {
            int? DigitalDocTypeId = DatabaseCalls.GetParameterValue<int?>(parameters["@DigitalDocTypeId"]);
            return Execute(DigitalDocTypeId);
        }

        /// <summary>
        /// Fetches one document type row by key.
        /// </summary>
        public IDataReader Execute(int? DIGITALDOCTYPEID)
        {
            return DatabaseCalls.ExecuteReader(@"SELECT DIGITALDOCTYPEID, DIGITALDOCTYPE FROM DIGITALDOCTYPELOOKUP WHERE DIGITALDOCTYPEID = @DIGITALDOCTYPEID", new Parameter[]
            {
                Parameter.New("@DIGITALDOCTYPEID", DIGITALDOCTYPEID)
            });
        }
    }

    // DBPSP_GetDigitalDocTypes
    internal class DBPSP_GetDigitalDocTypes : IStoredProcedureReplacementReader
    {
        public IDataReader Execute(ParameterCollection parameters)
        {
            Guid? UserId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            return Execute(UserId);
        }

        public IDataReader Execute(Guid? USERID)
        {
            // Lists every document type except id 0, ordered by type name.
            return DatabaseCalls.ExecuteReader(@"SELECT DIGITALDOCTYPELOOKUP.DIGITALDOCTYPEID, DIGITALDOCTYPELOOKUP.DIGITALDOCTYPE FROM DIGITALDOCTYPELOOKUP WHERE  DIGITALDOCTYPELOOKUP.DIGITALDOCTYPEID <> 0 ORDER BY DIGITALDOCTYPE");
        }
    }

    // DBPSP_GetDrawerName
    internal class DBPSP_GetDrawerName : IStoredProcedureReplacementReader
    {
        public IDataReader Execute(ParameterCollection parameters)
        {
            int? DrawerNameId = DatabaseCalls.GetParameterValue<int?>(parameters["@DrawerNameId"]);
            return Execute(DrawerNameId);
        }

        /// <summary>
        /// Fetches the drawer name row for one key. No drawer list query sits beside it in this
        /// file.
        /// </summary>
        public IDataReader Execute(int? DRAWERNAMEID)
        {
            // As in the other single-row lookups, id 0 is not excluded, and the ORDER BY only
            // sorts the rows that match the one key.
            return DatabaseCalls.ExecuteReader(@"SELECT DRAWERNAMEID, DRAWERNAME FROM DRAWERNAMELOOKUP WHERE DRAWERNAMEID = @DRAWERNAMEID ORDER BY DRAWERNAME", new Parameter[]
            {
                Parameter.New("@DRAWERNAMEID", DRAWERNAMEID)
            });
        }
    }
}
