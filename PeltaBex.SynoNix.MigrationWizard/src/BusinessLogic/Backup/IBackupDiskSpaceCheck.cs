/*
 * Reports whether a path has enough free room for a backup, and gives the estimated size that
 * backup needs.
 */
namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Backup
{
	public interface IBackupDiskSpaceCheck
	{
		bool EnoughFreeSpaceIsAvailable(string path);

    	long EstimatedSizeRequired { get; }
	}
}
