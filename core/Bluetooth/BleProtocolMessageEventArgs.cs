using System;

namespace Brarenix.Mobile.Core.Bluetooth
{
    /// <summary>
    /// A protocol message sent to or received from a reader.
    /// </summary>
    public class BleProtocolMessageEventArgs : EventArgs
    {
        /// <summary>
        /// The message.
        /// </summary>
        public BleProtocolMessage Message { get; }

        /// <summary>
        /// .ctor
        /// </summary>
        public BleProtocolMessageEventArgs(BleProtocolMessage message)
        {
            Message = message;
        }
    }
}
