// Stands in for the phone: the UI thread's synchronization context, so awaits resume on the main thread.
namespace Brarenix.Mobile.BTReader.Host
{
    using System.Threading;

    /// <summary>
    /// Sends the continuations of awaits that began on the main thread back to its queue.
    /// </summary>
    public class MainThreadSynchronizationContext : SynchronizationContext
    {
        private readonly MainThreadQueue queue;

        /// <summary>
        /// Initializes a new instance of the <see cref="MainThreadSynchronizationContext"/> class.
        /// </summary>
        public MainThreadSynchronizationContext(MainThreadQueue queue)
        {
            this.queue = queue;
        }

        /// <summary>
        /// Queues the callback for the main thread.
        /// </summary>
        public override void Post(SendOrPostCallback d, object state)
        {
            this.queue.Post(() => d(state));
        }

        /// <summary>
        /// Runs the callback on the main thread and returns when it has run.
        /// </summary>
        public override void Send(SendOrPostCallback d, object state)
        {
            if (this.queue.IsMainThread)
            {
                d(state);
                return;
            }

            using (var done = new ManualResetEventSlim())
            {
                this.queue.Post(() =>
                {
                    try
                    {
                        d(state);
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
            }
        }

        /// <summary>
        /// Returns this context: there is one main thread.
        /// </summary>
        public override SynchronizationContext CreateCopy()
        {
            return this;
        }
    }
}
