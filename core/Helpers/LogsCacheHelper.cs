namespace Brarenix.Mobile.Core.Helpers
{
    using System.Collections.Generic;
    using System.Linq;
    using Brarenix.Mobile.Core.Logging;

    /// <summary>
    /// Keeps the newest log entries in memory, so they can be sent with feedback.
    /// </summary>
    public static class LogsCacheHelper
    {
        private const int Capacity = 1000;

        private static readonly Queue<LogEntry> Entries = new Queue<LogEntry>();

        /// <summary>
        /// Gets the newest entries, oldest first.
        /// </summary>
        public static IList<LogEntry> GetLogs(int count)
        {
            lock (Entries)
            {
                return Entries.Skip(Entries.Count - count).ToList();
            }
        }

        /// <summary>
        /// Adds an entry, dropping the oldest one when the cache is full.
        /// </summary>
        internal static void Add(LogEntry entry)
        {
            lock (Entries)
            {
                Entries.Enqueue(entry);
                if (Entries.Count > Capacity)
                {
                    Entries.Dequeue();
                }
            }
        }
    }
}
