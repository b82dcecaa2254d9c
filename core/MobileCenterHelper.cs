namespace Brarenix.Mobile.Core
{
    using Brarenix.Mobile.Core.Logging;
    using Xamarin.Forms;

    /// <summary>
    /// Starts the analytics of the app. The analytics service itself is not part of this build:
    /// the events stay in the app's log.
    /// </summary>
    public static class MobileCenterHelper
    {
        private static readonly ILogger Logger = LoggerFactory.CreateLogger(nameof(MobileCenterHelper));

        /// <summary>
        /// Takes the running platform's key and starts the analytics.
        /// </summary>
        public static void Initialize(string androidKey, string iosKey, string uwpKey)
        {
            var key = Device.RuntimePlatform == Device.iOS ? iosKey : Device.RuntimePlatform == Device.UWP ? uwpKey : androidKey;
            Logger.Debug($"Analytics started on {Device.RuntimePlatform}, key set: {!string.IsNullOrEmpty(key)}");
        }
    }
}
