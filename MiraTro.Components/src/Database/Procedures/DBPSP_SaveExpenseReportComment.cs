/*
 * Inserts or updates one EXPENSEREPORTCOMMENT row keyed by the caller's GUID. The collection-based
 * Execute reads four named parameters and hands them to the typed Execute. The typed Execute
 * counts rows with that id and inserts when there are none. No id is generated, so the caller must
 * supply the key.
 */
using System;

using MiraTro.Components;
using MiraTro.Components.Database.Procedures;

namespace MiraTro.Components.Database.Procedures
{
	internal class DBPSP_SaveExpenseReportComment : IStoredProcedureReplacementNonQuery
	{
		///<summary />
		public int Execute(ParameterCollection parameters)
		{
			Guid? EXPENSEREPORTCOMMENTID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@ExpenseReportCommentId"]);
			Guid? FINANCIALCONTAINERID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@FinancialContainerId"]);
			string EXPENSEREPORTCOMMENT = DatabaseCalls.GetParameterValue<string>(parameters["@ExpenseReportComment"], 255);
			short? DESCRIPTORID = DatabaseCalls.GetParameterValue<short?>(parameters["@DescriptorId"]);

			return this.Execute(EXPENSEREPORTCOMMENTID, FINANCIALCONTAINERID, EXPENSEREPORTCOMMENT, DESCRIPTORID);
		}

		///<summary />
		public int Execute(
			Guid? EXPENSEREPORTCOMMENTID,
			Guid? FINANCIALCONTAINERID,
			string EXPENSEREPORTCOMMENT,
			short? DESCRIPTORID
		)
		{
			int returncode = 0;
			int rowcount = 0;

			// A null id matches nothing under standard SQL comparison, so it leads to an insert
			// with a null key.
			rowcount = (int)DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM EXPENSEREPORTCOMMENT WHERE EXPENSEREPORTCOMMENTID = @EXPENSEREPORTCOMMENTID",
				new Parameter[] {
					Parameter.New("@EXPENSEREPORTCOMMENTID", EXPENSEREPORTCOMMENTID),
				},
				rowcount
			);

			if (rowcount == 0)
			{
				returncode += DatabaseCalls.ExecuteNonQuery("INSERT INTO [EXPENSEREPORTCOMMENT] ( [EXPENSEREPORTCOMMENTID], [FINANCIALCONTAINERID], [EXPENSEREPORTCOMMENT], DESCRIPTORID) VALUES ( @EXPENSEREPORTCOMMENTID, @FINANCIALCONTAINERID, @EXPENSEREPORTCOMMENT, @DESCRIPTORID)",
					new Parameter[] {
						Parameter.New("@EXPENSEREPORTCOMMENTID", EXPENSEREPORTCOMMENTID),
						Parameter.New("@FINANCIALCONTAINERID", FINANCIALCONTAINERID),
						Parameter.New("@EXPENSEREPORTCOMMENT", EXPENSEREPORTCOMMENT),
						Parameter.New("@DESCRIPTORID", DESCRIPTORID)
					}
				);
			}
			else
			{
				// Only the comment text changes on update. A different FINANCIALCONTAINERID or
				// DESCRIPTORID passed for an existing id is ignored, so the comment stays with the
				// container it was first saved under.
				returncode += DatabaseCalls.ExecuteNonQuery("UPDATE [EXPENSEREPORTCOMMENT] SET [EXPENSEREPORTCOMMENT] = @EXPENSEREPORTCOMMENT WHERE ( [EXPENSEREPORTCOMMENTID] = @EXPENSEREPORTCOMMENTID)",
					new Parameter[] {
						Parameter.New("@EXPENSEREPORTCOMMENT", EXPENSEREPORTCOMMENT),
						Parameter.New("@EXPENSEREPORTCOMMENTID", EXPENSEREPORTCOMMENTID)
					}
				);
			}
			// Returns the value from whichever ExecuteNonQuery call ran.
			return returncode;
		}
	}
}
