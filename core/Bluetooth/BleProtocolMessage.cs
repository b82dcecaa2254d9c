using System;

namespace Brarenix.Mobile.Core.Bluetooth
{
    /// <summary>
    /// One message of the reader protocol: its type and payload bytes.
    /// </summary>
    public class BleProtocolMessage
    {
        #region Public properties

        /// <summary>
        /// Message type, one of <see cref="BleMessageTypes"/>.
        /// </summary>
        public byte MessageType { get; }

        /// <summary>
        /// Payload bytes, empty when the message has none.
        /// </summary>
        public byte[] Payload { get; }

        #endregion Public properties

        #region Constructor

        /// <summary>
        /// Creates a message; a null payload becomes an empty one.
        /// </summary>
        public BleProtocolMessage(byte messageType, byte[] payload)
        {
            MessageType = messageType;
            Payload = payload ?? Array.Empty<byte>();
        }

        #endregion Constructor

        #region Overrides

        /// <summary>
        /// Type and payload in hex, e.g. "Type:17 Payload:01".
        /// </summary>
        public override string ToString()
        {
            return $"Type:{MessageType} Payload:{BitConverter.ToString(Payload).Replace("-", " ")}";
        }

        #endregion Overrides
    }
}
