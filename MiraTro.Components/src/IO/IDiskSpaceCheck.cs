/*
 * Returns the free space on the scanning drive as a long.
 */
namespace MiraTro.Components.IO
{
  public interface IDiskSpaceCheck
  {
    long GetFreeSpaceLeftOnTheScanningDrive();
  }
}
