using System.ComponentModel;
using System.Timers;

namespace com.elmeren.utilities
{
    /// <summary>
    /// A one-shot timer whose handler runs on the thread of the given control, so it may touch
    /// the control. With bStartNow it runs at once, else on Start.
    /// </summary>
    internal class ccTimer : Timer
    {
        public ccTimer(double dInterval, bool bStartNow, ElapsedEventHandler oHandler, ISynchronizeInvoke oSynchronizingObject)
            : base(dInterval)
        {
            AutoReset = false;
            SynchronizingObject = oSynchronizingObject;
            Elapsed += oHandler;
            if (bStartNow)
            {
                Start();
            }
        }
    }
}
