namespace Brarenix.Mobile.Core.Logging
{
    /// <summary>
    /// Creates the app's loggers.
    /// </summary>
    public static class LoggerFactory
    {
        /// <summary>
        /// Creates a logger whose entries carry the name.
        /// </summary>
        public static ILogger CreateLogger(string name)
        {
            return new Logger(name);
        }
    }
}
