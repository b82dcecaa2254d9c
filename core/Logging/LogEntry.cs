namespace Brarenix.Mobile.Core.Logging
{
    using System;

    /// <summary>
    /// One entry of the log.
    /// </summary>
    public class LogEntry
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LogEntry"/> class, stamped now.
        /// </summary>
        public LogEntry(string logger, string level, string message)
        {
            this.Time = DateTime.Now;
            this.Logger = logger;
            this.Level = level;
            this.Message = message;
        }

        /// <summary>
        /// Gets when the entry was written.
        /// </summary>
        public DateTime Time { get; }

        /// <summary>
        /// Gets the name of the logger that wrote it.
        /// </summary>
        public string Logger { get; }

        /// <summary>
        /// Gets the level: Debug, Error or Analytics.
        /// </summary>
        public string Level { get; }

        /// <summary>
        /// Gets the text.
        /// </summary>
        public string Message { get; }

        /// <inheritdoc />
        public override string ToString()
        {
            return $"{this.Time:yyyy-MM-dd HH:mm:ss} [{this.Level}] {this.Logger}: {this.Message}";
        }
    }
}
