/*
 * Two choices, Restart or Exit, for what follows a completed restore.
 */
namespace MiraTro.Components.Backup.UI
{
  public enum ActionAfterRestore
  {
    Restart,
    Exit
  }
}
