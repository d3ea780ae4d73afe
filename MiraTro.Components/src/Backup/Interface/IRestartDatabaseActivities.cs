/*
 * Declares one parameterless Start call with no result for implementers to provide.
 */
namespace MiraTro.Components.Backup.Interface
{
  public interface IRestartDatabaseActivities
  {
    void Start();
  }
}
