using System;

namespace Brarenix.Mobile.Core.Bluetooth
{
    /// <summary>
    /// A reader was seen during a scan.
    /// </summary>
    public class BleDeviceEventArgs : EventArgs
    {
        /// <summary>
        /// The reader as it advertised itself.
        /// </summary>
        public BleDeviceData Device { get; }

        /// <summary>
        /// .ctor
        /// </summary>
        public BleDeviceEventArgs(BleDeviceData device)
        {
            Device = device;
        }
    }
}
