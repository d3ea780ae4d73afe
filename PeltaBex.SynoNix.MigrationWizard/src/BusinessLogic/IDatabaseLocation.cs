/*
 * Describes where the database lives: its image data files, main data files, all files, file names
 * and path, plus a check that compares it with another directory.
 */
using System.Collections.Generic;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic
{
	public interface IDatabaseLocation
	{
		List<string> ImageDataFiles { get;}

		List<string> MainDataFiles { get;}
		List<string> AllFiles { get; }

		List<string> GetFileNames();

		string GetFilePath();
	    bool IsDatabaseLocationEqual(string directoryToCheck);
	}
}
