using System.Collections.Generic;
using System.Threading;

namespace com.elmeren.utilities
{
    /// <summary>
    /// Names the program's threads (for the logs) and runs the few objects that live on a
    /// thread of their own (the progress dialog, except under Mono, where it keeps its window on
    /// the UI thread): created once, then shown and hidden through their inThreadedObject methods.
    /// </summary>
    internal static class ccThreadManager
    {
        private static readonly Dictionary<enumThreads, Thread> _threads = new Dictionary<enumThreads, Thread>();
        private static readonly Dictionary<enumThreads, inThreadedObject> _threadedObjects = new Dictionary<enumThreads, inThreadedObject>();
        private static readonly object _lock = new object();

        /// <summary>
        /// Names the calling thread unless it has a name already (a thread's name is set once).
        /// </summary>
        public static void NameMyThread(string sName)
        {
            if (Thread.CurrentThread.Name == null)
            {
                Thread.CurrentThread.Name = sName;
            }
        }

        /// <summary>
        /// Makes the thread that will run the object's ThreadStart; RunThread starts it.
        /// </summary>
        public static void CreateThread(enumThreads eThread, inThreadedObject oThreadedObject, bool bBackground)
        {
            lock (_lock)
            {
                Thread oThread = new Thread(new ThreadStart(oThreadedObject.ThreadStart));
                oThread.IsBackground = bBackground;
                oThread.SetApartmentState(ApartmentState.STA);
                _threads[eThread] = oThread;
                _threadedObjects[eThread] = oThreadedObject;
            }
        }

        public static bool DoesThreadExist(enumThreads eThread)
        {
            lock (_lock)
            {
                return _threads.ContainsKey(eThread);
            }
        }

        /// <summary>
        /// Starts the thread the first time, later resumes its object.
        /// </summary>
        public static void RunThread(enumThreads eThread)
        {
            Thread oThread;
            inThreadedObject oThreadedObject;
            lock (_lock)
            {
                if (!_threads.TryGetValue(eThread, out oThread))
                {
                    return;
                }
                oThreadedObject = _threadedObjects[eThread];
            }
            if ((oThread.ThreadState & ThreadState.Unstarted) != 0)
            {
                oThread.Start();
            }
            else
            {
                oThreadedObject.ThreadResume();
            }
        }

        /// <summary>
        /// Suspends the object; its thread stays, for the next RunThread.
        /// </summary>
        public static void StopThread(enumThreads eThread)
        {
            inThreadedObject oThreadedObject;
            lock (_lock)
            {
                if (!_threadedObjects.TryGetValue(eThread, out oThreadedObject))
                {
                    return;
                }
            }
            oThreadedObject.ThreadSuspend();
        }

        /// <summary>
        /// Ends the object and its thread for good.
        /// </summary>
        public static void KillThread(enumThreads eThread)
        {
            Thread oThread;
            inThreadedObject oThreadedObject;
            lock (_lock)
            {
                if (!_threads.TryGetValue(eThread, out oThread))
                {
                    return;
                }
                oThreadedObject = _threadedObjects[eThread];
                _threads.Remove(eThread);
                _threadedObjects.Remove(eThread);
            }
            oThreadedObject.ThreadAbort();
            if (oThread.IsAlive)
            {
                oThread.Abort();
            }
        }

        /// <summary>
        /// The thread's state; Stopped for a thread that was never created.
        /// </summary>
        public static ThreadState GetStateOfThread(enumThreads eThread)
        {
            lock (_lock)
            {
                Thread oThread;
                if (!_threads.TryGetValue(eThread, out oThread))
                {
                    return ThreadState.Stopped;
                }
                return oThread.ThreadState;
            }
        }
    }
}
