/*
 * Parameterless callbacks to abort, resume or suspend a thread.
 */
namespace com.elmeren.utilities
{

    internal delegate void ThreadAbortDelegate();
    internal delegate void ThreadResumeDelegate();
    internal delegate void ThreadSuspendDelegate();

}
