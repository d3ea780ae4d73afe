/*
 * Reports whether a path has enough free space, and exposes the size a backup is estimated to
 * require.
 */
namespace MiraTro.Components.Backup.Interface
{
    public interface IBackupDiskSpaceCheck
    {
        bool EnoughFreeSpaceIsAvailable(string path);

        long EstimatedSizeRequired { get; }
    }
}
