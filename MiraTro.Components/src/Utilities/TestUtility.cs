/*
 * Holds one process-wide flag that code can set to mark a functional test run.
 */
namespace MiraTro.Components.Utilities
{
    public class TestUtility
    {
        public static bool IsFunctionalTestRunning;
    }
}
