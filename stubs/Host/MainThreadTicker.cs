// Stands in for the phone: the display's frame clock that drives Xamarin.Forms animations.
namespace Brarenix.Mobile.BTReader.Host
{
    using System;
    using Xamarin.Forms.Internals;

    /// <summary>
    /// Sends the animation signals on the main thread about sixty times a second while animations run.
    /// </summary>
    public class MainThreadTicker : Ticker
    {
        private static readonly TimeSpan Frame = TimeSpan.FromMilliseconds(16);

        private readonly MainThreadQueue queue;
        private bool enabled;
        private bool running;

        /// <summary>
        /// Initializes a new instance of the <see cref="MainThreadTicker"/> class.
        /// </summary>
        public MainThreadTicker(MainThreadQueue queue)
        {
            this.queue = queue;
        }

        /// <inheritdoc />
        protected override void EnableTimer()
        {
            this.enabled = true;
            if (!this.running)
            {
                this.running = true;
                this.queue.StartTimer(Frame, this.Tick);
            }
        }

        /// <inheritdoc />
        protected override void DisableTimer()
        {
            this.enabled = false;
        }

        private bool Tick()
        {
            if (this.enabled)
            {
                this.SendSignals();
            }

            this.running = this.enabled;
            return this.running;
        }
    }
}
