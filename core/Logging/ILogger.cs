namespace Brarenix.Mobile.Core.Logging
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Writes the app's log entries and analytics events.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Logs a debug message.
        /// </summary>
        void Debug(string message);

        /// <summary>
        /// Logs an error with the member where it was caught.
        /// </summary>
        void Error(Exception exception, [CallerMemberName] string member = null);

        /// <summary>
        /// Logs an analytics event with its properties.
        /// </summary>
        void TrackAnalytics(string name, IDictionary<string, string> properties = null);
    }
}
