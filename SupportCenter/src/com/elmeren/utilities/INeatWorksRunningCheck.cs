/*
 * Declares one parameterless boolean check, IsRunning, for implementations.
 */
namespace com.elmeren.utilities
{
    public interface INeatWorksRunningCheck
    {
        bool IsRunning();
    }
}
