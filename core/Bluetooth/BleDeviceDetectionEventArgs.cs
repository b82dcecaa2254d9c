using System;

namespace Brarenix.Mobile.Core.Bluetooth
{
    /// <summary>
    /// A scan began or ended.
    /// </summary>
    public class BleDeviceDetectionEventArgs : EventArgs
    {
        /// <summary>
        /// Whether the scan began or ended.
        /// </summary>
        public BleDeviceDetectionState State { get; }

        /// <summary>
        /// .ctor
        /// </summary>
        public BleDeviceDetectionEventArgs(BleDeviceDetectionState state)
        {
            State = state;
        }
    }
}
