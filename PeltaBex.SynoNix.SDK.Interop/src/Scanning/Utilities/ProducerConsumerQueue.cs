using System.Collections.Generic;
using System.Threading;

namespace PeltaBex.SynoNix.SDK.Interop.Scanning.Utilities
{
    /// <summary>
    /// An implementation of a thread-safe producer consumer queue
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ProducerConsumerQueue<T>
    {
        /// <summary>
        /// Volatile because Stop sets it outside the lock and consumers read it.
        /// </summary>
        private volatile bool _stopped;
        private bool _paused;
        private readonly object ListLock = new object();
        private readonly Queue<T> Queue = new Queue<T>();

        /// <summary>
        /// Creates a thread-safe producer consumer queue
        /// </summary>
        public ProducerConsumerQueue()
        {
            _paused = false;
            _stopped = false;
        }

        /// <summary>
        /// Returns true if any items are in the queue
        /// </summary>
        public bool HasItems
        {
            get { lock (ListLock) { return Queue.Count > 0; } }
        }

        /// <summary>
        /// Returns true if the queue has been stopped
        /// </summary>
        public bool Stopped
        {
            get { return _stopped; }
        }

        /// <summary>
        /// Returns true if the queue has been paused
        /// </summary>
        public bool Paused
        {
            get { return _paused; }
        }

        /// <summary>
        /// A producer thread or thread supplying items to the queue
        /// </summary>
        /// <param name="o">An item to push into the queue.</param>
        public void Produce(T o)
        {
            lock (ListLock)
            {
                Queue.Enqueue(o);
                Monitor.Pulse(ListLock);
            }
        }

        /// <summary>
        /// A consumer thread or thread pulling items off the queue.
        /// </summary>
        /// <returns></returns>
        public T Consume()
        {
            lock (ListLock)
            {
                // Loop, not if, because Pulse may wake a thread that finds the queue still empty;
                // stop or pause also ends the wait.
                while (0 == Queue.Count && false == _stopped && false == _paused)
                {
                    Monitor.Wait(ListLock);
                }
                // Yields default(T), null for reference types, when woken by Stop or Pause with
                // nothing queued.
                return 0 != Queue.Count ? Queue.Dequeue() : default(T);
            }
        }

        /// <summary>
        /// Stops the queue, allowing the threads to exit.
        /// </summary>
        public void Stop()
        {
            // PulseAll wakes every waiter, so each consumer sees the stop and can exit.
            _stopped = true;
            lock (ListLock)
                Monitor.PulseAll(ListLock);
        }

        /// <summary>
        /// Pauses the queue, freezing the threads waiting for work
        /// </summary>
        public void Pause()
        {
            _paused = true;
            lock (ListLock)
                Monitor.Pulse(ListLock);
        }

        /// <summary>
        /// Resumes the queue, allowing threads to send and receive data again.
        /// </summary>
        public void Resume()
        {
            // Resume also clears the stopped state, so a stopped queue can be used again.
            _paused = false;
            _stopped = false;
            lock (ListLock)
                Monitor.Pulse(ListLock);
        }
    }
}
