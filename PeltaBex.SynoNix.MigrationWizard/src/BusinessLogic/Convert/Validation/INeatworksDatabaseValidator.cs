/*
 * Validates the data in a SQL Server Compact file at a given location, and exposes result
 * messages, the names of invalid tables and progress as an integer.
 */
using System.Collections.Generic;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert.Validation
{
	public interface INeatworksDatabaseValidator
	{
        event System.Action<int> ProgressChanged;
		List<string> ValidationResult { get; }
		List<string> InvalidTables { get; }

		bool ValidateData( string sqlCeLocation );
	}
}
