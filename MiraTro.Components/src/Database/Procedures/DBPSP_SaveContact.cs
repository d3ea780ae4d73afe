/*
 * Saves one contact row by inserting it or updating it. The interface Execute reads every field
 * from a named parameter collection into typed nullable locals and passes them to the typed
 * overload, which does all the database work. That overload counts CONTACT rows with the given
 * CONTACTID. If there are none it runs an INSERT of every column; otherwise it runs an UPDATE
 * keyed on that ID. No state is kept between calls, so each call works only from its own
 * arguments.
 */
using System;

namespace MiraTro.Components.Database.Procedures
{
	/// <summary>
	/// Has no fields; each call depends only on its arguments and the DatabaseCalls helpers.
	/// </summary>
	internal class DBPSP_SaveContact : IStoredProcedureReplacementNonQuery
	{
		#region Implementation of IStoredProcedureReplacementNonQuery

		public int Execute(ParameterCollection parameters)
		{
			// The collection key differs in case from the SQL parameter @CONTACTID used below, so
			// the two naming schemes must be kept in step by hand when a field is added.
			Guid? CONTACTID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@ContactID"]);
			int? PREFIXID = DatabaseCalls.GetParameterValue<int?>(parameters["@PrefixId"]);
			// String fields carry an extra length argument: 25 for name parts, 128 for display
			// name and column comments, 64 for company and 255 for OTHER. Numeric and ID fields
			// take none.
			string FIRSTNAME = DatabaseCalls.GetParameterValue<string>(parameters["@FirstName"], 25);
			string MIDDLENAME = DatabaseCalls.GetParameterValue<string>(parameters["@MiddleName"], 25);
			string LASTNAME = DatabaseCalls.GetParameterValue<string>(parameters["@LastName"], 25);
			int? SUFFIXID = DatabaseCalls.GetParameterValue<int?>(parameters["@SuffixId"]);
			string DISPLAYNAME = DatabaseCalls.GetParameterValue<string>(parameters["@DisplayName"], 128);
			int? TITLEID = DatabaseCalls.GetParameterValue<int?>(parameters["@TitleId"]);
			string COMPANY = DatabaseCalls.GetParameterValue<string>(parameters["@Company"], 64);
			Guid? ADDRESSID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@AddressID"]);
			Guid? PHONEID1 = DatabaseCalls.GetParameterValue<Guid?>(parameters["@PhoneID1"]);
			Guid? PHONEID2 = DatabaseCalls.GetParameterValue<Guid?>(parameters["@PhoneID2"]);
			Guid? PHONEID3 = DatabaseCalls.GetParameterValue<Guid?>(parameters["@PhoneID3"]);
			Guid? PHONEID4 = DatabaseCalls.GetParameterValue<Guid?>(parameters["@PhoneID4"]);
			Guid? PHONEID5 = DatabaseCalls.GetParameterValue<Guid?>(parameters["@PhoneID5"]);
			Guid? EMAILID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@EmailID"]);
			Guid? URLID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UrlID"]);
			int? PROJECTNAMEID = DatabaseCalls.GetParameterValue<int?>(parameters["@ProjectNameId"]);
			int? CLIENTNAMEID = DatabaseCalls.GetParameterValue<int?>(parameters["@ClientNameId"]);
			int? MEETINGPOINTID = DatabaseCalls.GetParameterValue<int?>(parameters["@MeetingPointId"]);
			int? CONTACTTYPEID = DatabaseCalls.GetParameterValue<int?>(parameters["@ContactTypeId"]);
			// Both dates come from the caller; no timestamp is generated anywhere in this class.
			DateTime? DATECREATED = DatabaseCalls.GetParameterValue<DateTime?>(parameters["@DateCreated"]);
			DateTime? DATEMODIFIED = DatabaseCalls.GetParameterValue<DateTime?>(parameters["@DateModified"]);
			// DELETED, ISPUBLIC and FAVORITE are read as nullable bytes, so these flags travel as
			// numbers rather than bool.
			byte? DELETED = DatabaseCalls.GetParameterValue<byte?>(parameters["@Deleted"]);
			Guid? USERID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserID"]);
			byte? ISPUBLIC = DatabaseCalls.GetParameterValue<byte?>(parameters["@IsPublic"]);
			string COLUMNCOMMENTS = DatabaseCalls.GetParameterValue<string>(parameters["@ColumnComments"], 128);
			string OTHER = DatabaseCalls.GetParameterValue<string>(parameters["@Other"], 255);
			byte? FAVORITE = DatabaseCalls.GetParameterValue<byte?>(parameters["@Favorite"]);
			return Execute(CONTACTID, PREFIXID, FIRSTNAME, MIDDLENAME, LASTNAME, SUFFIXID, DISPLAYNAME, TITLEID, COMPANY, ADDRESSID, PHONEID1, PHONEID2, PHONEID3, PHONEID4, PHONEID5, EMAILID, URLID, PROJECTNAMEID, CLIENTNAMEID, MEETINGPOINTID, CONTACTTYPEID, DATECREATED, DATEMODIFIED, DELETED, USERID, ISPUBLIC, COLUMNCOMMENTS, OTHER, FAVORITE);
		}

		#endregion Implementation of IStoredProcedureReplacementNonQuery

		#region SPRoc

		/// <summary>
		/// Typed entry point that can also be called directly. Every argument may be null, and the
		/// method fills in no defaults of its own.
		/// </summary>
		public int Execute(
			Guid? CONTACTID,
			int? PREFIXID,
			string FIRSTNAME,
			string MIDDLENAME,
			string LASTNAME,
			int? SUFFIXID,
			string DISPLAYNAME,
			int? TITLEID,
			string COMPANY,
			Guid? ADDRESSID,
			Guid? PHONEID1,
			Guid? PHONEID2,
			Guid? PHONEID3,
			Guid? PHONEID4,
			Guid? PHONEID5,
			Guid? EMAILID,
			Guid? URLID,
			int? PROJECTNAMEID,
			int? CLIENTNAMEID,
			int? MEETINGPOINTID,
			int? CONTACTTYPEID,
			DateTime? DATECREATED,
			DateTime? DATEMODIFIED,
			byte? DELETED,
			Guid? USERID,
			byte? ISPUBLIC,
			string COLUMNCOMMENTS,
			string OTHER,
			byte? FAVORITE
		)
		{
			// Starts at 0, and only one branch adds to it, so the final value is the single write
			// statement's result.
			int result = 0;
			int hasRows = 0;
			// Existence check on the primary ID: COUNT(*) is 0 or more, and the cast assumes the
			// scalar comes back as an int.
			hasRows = (int)DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM CONTACT WHERE CONTACTID = @CONTACTID", new Parameter[] { Parameter.New("@CONTACTID", CONTACTID) }, hasRows);
			// Zero rows means the ID is new. Any other count, even above 1, takes the update path.
			if (hasRows == 0)
			{
				// The column list and the value list follow the same order, with OTHER before
				// USERID, and the Parameter.New calls below follow that order too; keep all three
				// aligned when changing columns.
				result += DatabaseCalls.ExecuteNonQuery("INSERT INTO [CONTACT] ( [CONTACTID], [PREFIXID], [FIRSTNAME], [MIDDLENAME], [LASTNAME], [SUFFIXID], [DISPLAYNAME], [TITLEID], [COMPANY], [ADDRESSID], [PHONEID1], [PHONEID2], [PHONEID3], [PHONEID4], [PHONEID5], [EMAILID], [URLID], [PROJECTNAMEID], [CLIENTNAMEID], [MEETINGPOINTID], [CONTACTTYPEID], [DATECREATED], [DATEMODIFIED], [DELETED], OTHER, USERID, ISPUBLIC, COLUMNCOMMENTS, FAVORITE) VALUES ( @CONTACTID, @PREFIXID, @FIRSTNAME, @MIDDLENAME, @LASTNAME, @SUFFIXID, @DISPLAYNAME, @TITLEID, @COMPANY, @ADDRESSID, @PHONEID1, @PHONEID2, @PHONEID3, @PHONEID4, @PHONEID5, @EMAILID, @URLID, @PROJECTNAMEID, @CLIENTNAMEID, @MEETINGPOINTID, @CONTACTTYPEID, @DATECREATED, @DATEMODIFIED, @DELETED, @OTHER, @USERID, @ISPUBLIC, @COLUMNCOMMENTS, @FAVORITE)",
						Parameter.New("@CONTACTID", CONTACTID),
						Parameter.New("@PREFIXID", PREFIXID),
						Parameter.New("@FIRSTNAME", FIRSTNAME),
						Parameter.New("@MIDDLENAME", MIDDLENAME),
						Parameter.New("@LASTNAME", LASTNAME),
						Parameter.New("@SUFFIXID", SUFFIXID),
						Parameter.New("@DISPLAYNAME", DISPLAYNAME),
						Parameter.New("@TITLEID", TITLEID),
						Parameter.New("@COMPANY", COMPANY),
						Parameter.New("@ADDRESSID", ADDRESSID),
						Parameter.New("@PHONEID1", PHONEID1),
						Parameter.New("@PHONEID2", PHONEID2),
						Parameter.New("@PHONEID3", PHONEID3),
						Parameter.New("@PHONEID4", PHONEID4),
						Parameter.New("@PHONEID5", PHONEID5),
						Parameter.New("@EMAILID", EMAILID),
						Parameter.New("@URLID", URLID),
						Parameter.New("@PROJECTNAMEID", PROJECTNAMEID),
						Parameter.New("@CLIENTNAMEID", CLIENTNAMEID),
						Parameter.New("@MEETINGPOINTID", MEETINGPOINTID),
						Parameter.New("@CONTACTTYPEID", CONTACTTYPEID),
						Parameter.New("@DATECREATED", DATECREATED),
						Parameter.New("@DATEMODIFIED", DATEMODIFIED),
						Parameter.New("@DELETED", DELETED),
						Parameter.New("@OTHER", OTHER),
						Parameter.New("@USERID", USERID),
						Parameter.New("@ISPUBLIC", ISPUBLIC),
						Parameter.New("@COLUMNCOMMENTS", COLUMNCOMMENTS),
						Parameter.New("@FAVORITE", FAVORITE)
					 );
			}
			else
			{
				// Rewrites every column except CONTACTID, which only selects the row, and USERID,
				// which is written only on insert. DATECREATED is overwritten with whatever the
				// caller passes, so a caller must resend the original creation date to keep it.
				result += DatabaseCalls.ExecuteNonQuery("UPDATE [CONTACT] SET [PREFIXID] = @PREFIXID, [FIRSTNAME] = @FIRSTNAME, [MIDDLENAME] = @MIDDLENAME, [LASTNAME] = @LASTNAME, [SUFFIXID] = @SUFFIXID, [DISPLAYNAME] = @DISPLAYNAME, [TITLEID] = @TITLEID, [COMPANY] = @COMPANY, [ADDRESSID] = @ADDRESSID, [PHONEID1] = @PHONEID1, [PHONEID2] = @PHONEID2, [PHONEID3] = @PHONEID3, [PHONEID4] = @PHONEID4, [PHONEID5] = @PHONEID5, [EMAILID] = @EMAILID, [URLID] = @URLID, [PROJECTNAMEID] = @PROJECTNAMEID, [CLIENTNAMEID] = @CLIENTNAMEID, [MEETINGPOINTID] = @MEETINGPOINTID, [CONTACTTYPEID] = @CONTACTTYPEID, [DATECREATED] = @DATECREATED, [DATEMODIFIED] = @DATEMODIFIED, [DELETED] = @DELETED, OTHER = @OTHER, ISPUBLIC = @ISPUBLIC, COLUMNCOMMENTS = @COLUMNCOMMENTS, FAVORITE = @FAVORITE WHERE ( [CONTACTID] = @CONTACTID)",
						Parameter.New("@PREFIXID", PREFIXID),
						Parameter.New("@FIRSTNAME", FIRSTNAME),
						Parameter.New("@MIDDLENAME", MIDDLENAME),
						Parameter.New("@LASTNAME", LASTNAME),
						Parameter.New("@SUFFIXID", SUFFIXID),
						Parameter.New("@DISPLAYNAME", DISPLAYNAME),
						Parameter.New("@TITLEID", TITLEID),
						Parameter.New("@COMPANY", COMPANY),
						Parameter.New("@ADDRESSID", ADDRESSID),
						Parameter.New("@PHONEID1", PHONEID1),
						Parameter.New("@PHONEID2", PHONEID2),
						Parameter.New("@PHONEID3", PHONEID3),
						Parameter.New("@PHONEID4", PHONEID4),
						Parameter.New("@PHONEID5", PHONEID5),
						Parameter.New("@EMAILID", EMAILID),
						Parameter.New("@URLID", URLID),
						Parameter.New("@PROJECTNAMEID", PROJECTNAMEID),
						Parameter.New("@CLIENTNAMEID", CLIENTNAMEID),
						Parameter.New("@MEETINGPOINTID", MEETINGPOINTID),
						Parameter.New("@CONTACTTYPEID", CONTACTTYPEID),
						Parameter.New("@DATECREATED", DATECREATED),
						Parameter.New("@DATEMODIFIED", DATEMODIFIED),
						Parameter.New("@DELETED", DELETED),
						Parameter.New("@OTHER", OTHER),
						Parameter.New("@ISPUBLIC", ISPUBLIC),
						Parameter.New("@COLUMNCOMMENTS", COLUMNCOMMENTS),
						Parameter.New("@FAVORITE", FAVORITE),
						Parameter.New("@CONTACTID", CONTACTID)
					 );
			}

			// Returns the ExecuteNonQuery result of whichever branch ran, unchanged.
			return result;
		}

		#endregion SPRoc
	}
}
