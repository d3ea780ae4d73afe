/*
 * A blocking queue guarded by one lock. Produce enqueues an item and wakes one waiting consumer,
 * while Consume blocks as long as the queue is empty. Stop and Pause both make Consume return
 * default(T) instead of an item, and neither clears the queue. Resume lets consumers dequeue
 * again.
 */
using System.Collections.Generic;
using System.Threading;

namespace MiraTro.Components.Utilities
{
    /// <summary>
    /// A threadsafe producer/consumer queue.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ProducerConsumerQueue<T>
    {
        private readonly object listLock = new object();
        private Queue<T> queue = new Queue<T>();
        public bool HasItems
        {
            get
            {
                lock (listLock)
                {
                    return queue.Count > 0;
                }
            }
        }
        private volatile bool _stopped;
        public bool Stopped { get { return _stopped; } }
        private bool _paused;
        public bool Paused { get { return _paused; } }

        public void Produce(T o)
        {
            lock (listLock)
            {
                queue.Enqueue(o);
                Monitor.Pulse(listLock);
            }
        }

        public T Consume()
        {
            lock (listLock)
            {
                // Waiting ends when an item arrives or when Stop or Pause is called. While the
                // queue is paused, Consume does not wait at all and returns default(T) at once,
                // even with items queued.
                while (queue.Count == 0 && !_stopped && !_paused)
                {
                    Monitor.Wait(listLock);
                }

                if (!_stopped && !_paused)
                    return queue.Dequeue();
                // For reference types this is null, so a caller cannot tell a stop or pause from a
                // queued null item.
                return default(T);
            }
        }

        public void Stop()
        {
            // The flag is set before PulseAll, so every woken consumer sees it when it rechecks
            // the wait condition.
            _stopped = true;
            lock (listLock)
            {
                Monitor.PulseAll(listLock);
            }
        }

        public void Pause()
        {
            _paused = true;
            lock (listLock)
            {
                Monitor.PulseAll(listLock);
            }
        }

        public void Resume()
        {
            _paused = false;
            lock (listLock)
            {
                // Pulse wakes only one waiting consumer; any others stay blocked until Produce
                // pulses them.
                Monitor.Pulse(listLock);
            }
        }
    }
}
