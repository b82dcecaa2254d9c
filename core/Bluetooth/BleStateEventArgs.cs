using System;

namespace Brarenix.Mobile.Core.Bluetooth
{
    /// <summary>
    /// Bluetooth was switched on or off.
    /// </summary>
    public class BleStateEventArgs : EventArgs
    {
        /// <summary>
        /// Whether Bluetooth is on.
        /// </summary>
        public bool Enabled { get; }

        /// <summary>
        /// Readable state, for the log.
        /// </summary>
        public string Description { get; }

        /// <summary>
        /// .ctor
        /// </summary>
        public BleStateEventArgs(bool enabled, string description)
        {
            Enabled = enabled;
            Description = description;
        }
    }
}
