namespace MiraTro.Components.IO
{
  /// <summary>
  /// Free space on the drive of the folder the scans are written to.
  /// </summary>
  public class DiskSpaceCheck : IDiskSpaceCheck
  {
    private readonly IFileUtilities _fileUtilities;
    private readonly string _scanningFolder;

    public DiskSpaceCheck(IFileUtilities fileUtilities, string scanningFolder)
    {
      _fileUtilities = fileUtilities;
      _scanningFolder = scanningFolder;
    }

    public long GetFreeSpaceLeftOnTheScanningDrive()
    {
      return _fileUtilities.GetDiskFreeSpace(_scanningFolder);
    }
  }
}
