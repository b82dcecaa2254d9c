using System;
using System.Collections.Generic;

namespace Brarenix.Mobile.Core.Bluetooth
{
    /// <summary>
    /// Fixed settings of the reader app.
    /// </summary>
    public static class BTReaderSettings
    {
        /// <summary>
        /// Time limits of the Bluetooth work.
        /// </summary>
        public static class Timeouts
        {
            /// <summary>
            /// Length of one scan for readers.
            /// </summary>
            public static TimeSpan Scan { get; } = TimeSpan.FromSeconds(10);
        }

        /// <summary>
        /// Reader configuration.
        /// </summary>
        public static class Configuration
        {
            /// <summary>
            /// Reader types, in lower case, whose UHF configuration the app edits.
            /// </summary>
            public static IReadOnlyList<string> SupportedDevices { get; } = new[] { "uhf-r1", "uhf-r2" };
        }
    }
}
