// Stands in for the phone: its main (UI) thread's message loop, run by whoever drives the phone.
namespace Brarenix.Mobile.BTReader.Host
{
    using System;
    using System.Collections.Generic;
    using System.Threading;

    /// <summary>
    /// The work waiting for the main thread: actions posted from any thread, run in order by
    /// <see cref="RunPending"/> on the thread that created the queue.
    /// </summary>
    public class MainThreadQueue
    {
        private readonly object sync = new object();
        private readonly Queue<Action> actions = new Queue<Action>();
        private readonly AutoResetEvent posted = new AutoResetEvent(false);
        private readonly int mainThreadId = Environment.CurrentManagedThreadId;

        /// <summary>
        /// Gets whether the caller runs on the main thread.
        /// </summary>
        public bool IsMainThread => Environment.CurrentManagedThreadId == this.mainThreadId;

        /// <summary>
        /// Queues the action for the main thread.
        /// </summary>
        public void Post(Action action)
        {
            lock (this.sync)
            {
                this.actions.Enqueue(action);
            }

            this.posted.Set();
        }

        /// <summary>
        /// Runs the callback on the main thread after the interval, again and again while it returns true.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(
                _ => this.Post(() =>
                {
                    if (callback())
                    {
                        timer.Change(interval, Timeout.InfiniteTimeSpan);
                    }
                    else
                    {
                        timer.Dispose();
                    }
                }),
                null,
                interval,
                Timeout.InfiniteTimeSpan);
        }

        /// <summary>
        /// Runs the actions queued so far, and those that they queue, until none is left; an action
        /// that throws is reported and the rest still run.
        /// </summary>
        public void RunPending()
        {
            while (true)
            {
                Action action;
                lock (this.sync)
                {
                    if (this.actions.Count == 0)
                    {
                        return;
                    }

                    action = this.actions.Dequeue();
                }

                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Console.WriteLine($"[exception] {e}");
                }
            }
        }

        /// <summary>
        /// Blocks until an action is posted or the timeout passes; false on timeout.
        /// </summary>
        public bool WaitForWork(TimeSpan timeout)
        {
            lock (this.sync)
            {
                if (this.actions.Count > 0)
                {
                    return true;
                }
            }

            return this.posted.WaitOne(timeout);
        }
    }
}
