/*
 * Records one document export in EXPORTDOCUMENTHISTORY, keyed by a caller-supplied GUID. The
 * collection-based Execute reads seven named parameters and passes them to the typed Execute. The
 * typed Execute counts rows with that HISTORYID, then either inserts the full record or edits only
 * its note.
 */
using System;

using MiraTro.Components;
using MiraTro.Components.Database.Procedures;

namespace MiraTro.Components.Database.Procedures
{
	internal class DBPSP_SaveExportDocumentHistory : IStoredProcedureReplacementNonQuery
	{
		///<summary />
		public int Execute(ParameterCollection parameters)
		{
			Guid? HISTORYID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@HistoryId"]);
			Guid? DOCUMENTID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@DocumentId"]);
			byte? DOCUMENTTYPEID = DatabaseCalls.GetParameterValue<byte?>(parameters["@DocumentTypeId"]);
			byte? EXPORTTYPEID = DatabaseCalls.GetParameterValue<byte?>(parameters["@ExportTypeId"]);
			DateTime? EXPORTDATE = DatabaseCalls.GetParameterValue<DateTime?>(parameters["@ExportDate"]);
			string NOTE = DatabaseCalls.GetParameterValue<string>(parameters["@Note"], 500);
			Guid? USERID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);

			return this.Execute(HISTORYID, DOCUMENTID, DOCUMENTTYPEID, EXPORTTYPEID, EXPORTDATE, NOTE, USERID);
		}

		///<summary />
		public int Execute(
			Guid? HISTORYID,
			Guid? DOCUMENTID,
			byte? DOCUMENTTYPEID,
			byte? EXPORTTYPEID,
			DateTime? EXPORTDATE,
			string NOTE,
			Guid? USERID
		)
		{
			int returncode = 0;
			int rowcount = 0;

			// A null HISTORYID matches no row under standard SQL comparison, so it is inserted
			// with a null key.
			rowcount = (int)DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM EXPORTDOCUMENTHISTORY WHERE HISTORYID = @HISTORYID",
				new Parameter[] {
					Parameter.New("@HISTORYID", HISTORYID),
				},
				rowcount
			);

			if (rowcount == 0)
			{
				returncode += DatabaseCalls.ExecuteNonQuery("INSERT INTO EXPORTDOCUMENTHISTORY (HISTORYID, DOCUMENTID, DOCUMENTTYPEID, EXPORTTYPEID, EXPORTDATE, NOTE, USERID) VALUES (@HISTORYID, @DOCUMENTID, @DOCUMENTTYPEID, @EXPORTTYPEID, @EXPORTDATE, @NOTE, @USERID)",
					new Parameter[] {
						Parameter.New("@HISTORYID", HISTORYID),
						Parameter.New("@DOCUMENTID", DOCUMENTID),
						Parameter.New("@DOCUMENTTYPEID", DOCUMENTTYPEID),
						Parameter.New("@EXPORTTYPEID", EXPORTTYPEID),
						Parameter.New("@EXPORTDATE", EXPORTDATE),
						Parameter.New("@NOTE", NOTE),
						Parameter.New("@USERID", USERID)
					}
				);
			}
			else
			{
				// An existing history row keeps its document, types, export date and user, and
				// only NOTE is replaced. Resaving with other values leaves those fields as first
				// recorded.
				returncode += DatabaseCalls.ExecuteNonQuery("UPDATE EXPORTDOCUMENTHISTORY SET NOTE = @NOTE WHERE HISTORYID = @HISTORYID",
					new Parameter[] {
						Parameter.New("@NOTE", NOTE),
						Parameter.New("@HISTORYID", HISTORYID)
					}
				);
			}

			// Returns the value from the single ExecuteNonQuery call of the branch that ran.
			return returncode;
		}
	}
}
