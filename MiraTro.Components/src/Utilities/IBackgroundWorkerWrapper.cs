/*
 * Reports percent progress, optionally with a state object, and requests cancellation.
 */
namespace MiraTro.Components.Utilities
{
  public interface IBackgroundWorkerWrapper
  {
    void ReportProgress(int progressPercent);
    void ReportProgress(int progressPercent, object state);
    void Cancel();
  }
}
