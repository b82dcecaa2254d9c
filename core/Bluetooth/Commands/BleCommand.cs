using System;

namespace Brarenix.Mobile.Core.Bluetooth.Commands
{
    /// <summary>
    /// A command for a reader: the message type and payload bytes that the reader receives.
    /// </summary>
    public abstract class BleCommand
    {
        #region Public properties

        /// <summary>
        /// Message type, one of <see cref="BleMessageTypes"/>.
        /// </summary>
        public byte MessageType { get; }

        /// <summary>
        /// Payload bytes.
        /// </summary>
        public byte[] Payload { get; }

        #endregion Public properties

        #region Constructor

        /// <summary>
        /// .ctor
        /// </summary>
        protected BleCommand(byte messageType, byte[] payload)
        {
            MessageType = messageType;
            Payload = payload ?? Array.Empty<byte>();
        }

        #endregion Constructor

        #region Public methods

        /// <summary>
        /// The protocol message that carries this command.
        /// </summary>
        public BleProtocolMessage ToMessage()
        {
            return new BleProtocolMessage(MessageType, Payload);
        }

        #endregion Public methods
    }
}
