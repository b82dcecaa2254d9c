namespace Brarenix.Mobile.Core.Logging
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Brarenix.Mobile.Core.Helpers;

    /// <summary>
    /// Writes each entry to the debug output and to the log cache.
    /// </summary>
    internal class Logger : ILogger
    {
        private readonly string name;

        /// <summary>
        /// Initializes a new instance of the <see cref="Logger"/> class.
        /// </summary>
        public Logger(string name)
        {
            this.name = name;
        }

        /// <inheritdoc />
        public void Debug(string message)
        {
            this.Write("Debug", message);
        }

        /// <inheritdoc />
        public void Error(Exception exception, string member = null)
        {
            this.Write("Error", $"{member}: {exception}");
        }

        /// <inheritdoc />
        public void TrackAnalytics(string name, IDictionary<string, string> properties = null)
        {
            var details = properties == null ? string.Empty : string.Join(", ", properties.Select(p => $"{p.Key}={p.Value}"));
            this.Write("Analytics", $"{name} {details}".TrimEnd());
        }

        private void Write(string level, string message)
        {
            var entry = new LogEntry(this.name, level, message);
            LogsCacheHelper.Add(entry);
            System.Diagnostics.Debug.WriteLine(entry);
        }
    }
}
