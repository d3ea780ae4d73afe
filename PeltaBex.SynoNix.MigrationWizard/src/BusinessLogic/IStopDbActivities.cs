/*
 * Stops database activities; it takes no input and returns nothing.
 */
namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic
{
    public interface IStopDbActivities
    {
        void Stop();
    }
}
