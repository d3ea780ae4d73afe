/*
 * Saves one CONTACTSYNC row, which ties a contact to an external ID for a sync product and records
 * a deleted flag and a last sync date. The interface Execute reads six values from the parameter
 * collection. The typed overload counts rows with the given CONTACTSYNCID, inserts every column
 * when there are none and otherwise updates three of them.
 */
using System;

namespace MiraTro.Components.Database.Procedures
{
	internal class DBPSP_SaveContactSync : IStoredProcedureReplacementNonQuery
	{
		#region Implementation of IStoredProcedureReplacementNonQuery

		public int Execute(ParameterCollection parameters)
		{
			Guid? CONTACTSYNCID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@ContactSyncID"]);
			Guid? CONTACTID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@ContactID"]);
			// The external ID is read with length 250 and the product ID as a nullable short.
			string EXTERNALID = DatabaseCalls.GetParameterValue<string>(parameters["@ExternalID"], 250);
			short? CONTACTSYNCPRODUCTID = DatabaseCalls.GetParameterValue<short?>(parameters["@ContactSyncProductId"]);
			byte? DELETED = DatabaseCalls.GetParameterValue<byte?>(parameters["@Deleted"]);
			DateTime? LASTSYNCDATE = DatabaseCalls.GetParameterValue<DateTime?>(parameters["@LastSyncDate"]);
			return Execute(CONTACTSYNCID, CONTACTID, EXTERNALID, CONTACTSYNCPRODUCTID, DELETED, LASTSYNCDATE);
		}

		#endregion Implementation of IStoredProcedureReplacementNonQuery

		#region SPRoc

		public int Execute(
			Guid? CONTACTSYNCID,
			Guid? CONTACTID,
			string EXTERNALID,
			short? CONTACTSYNCPRODUCTID,
			byte? DELETED,
			DateTime? LASTSYNCDATE
		)
		{
			int result = 0;
			int hasRows = 0;
			// Existence is checked only by CONTACTSYNCID, not by contact or product.
			hasRows = (int)DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM CONTACTSYNC WHERE CONTACTSYNCID = @CONTACTSYNCID", new Parameter[] { Parameter.New("@CONTACTSYNCID", CONTACTSYNCID) }, hasRows);
			if (hasRows == 0)
			{
				// CONTACTID and CONTACTSYNCPRODUCTID are set only here, on first save.
				result += DatabaseCalls.ExecuteNonQuery("INSERT INTO [CONTACTSYNC] ( CONTACTSYNCID, [CONTACTID], [EXTERNALID], [CONTACTSYNCPRODUCTID], [DELETED], [LASTSYNCDATE]) VALUES ( @CONTACTSYNCID, @CONTACTID, @EXTERNALID, @CONTACTSYNCPRODUCTID, @DELETED, @LASTSYNCDATE)",
						Parameter.New("@CONTACTSYNCID", CONTACTSYNCID),
						Parameter.New("@CONTACTID", CONTACTID),
						Parameter.New("@EXTERNALID", EXTERNALID),
						Parameter.New("@CONTACTSYNCPRODUCTID", CONTACTSYNCPRODUCTID),
						Parameter.New("@DELETED", DELETED),
						Parameter.New("@LASTSYNCDATE", LASTSYNCDATE)
					 );
			}
			else
			{
				// Only the external ID, the deleted flag and the last sync date change. The row
				// keeps its original contact and product even if different values are passed.
				result += DatabaseCalls.ExecuteNonQuery("UPDATE [CONTACTSYNC] SET EXTERNALID = @EXTERNALID, [DELETED] = @DELETED, [LASTSYNCDATE] = @LASTSYNCDATE WHERE ( CONTACTSYNCID = @CONTACTSYNCID)",
						Parameter.New("@EXTERNALID", EXTERNALID),
						Parameter.New("@DELETED", DELETED),
						Parameter.New("@LASTSYNCDATE", LASTSYNCDATE),
						Parameter.New("@CONTACTSYNCID", CONTACTSYNCID)
					 );
			}

			return result;
		}

		#endregion SPRoc
	}
}
