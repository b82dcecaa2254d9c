namespace Brarenix.Mobile.Core.Bluetooth.Commands
{
    /// <summary>
    /// A command for a reader: the protocol message that the reader receives.
    /// </summary>
    public abstract class BleCommand : BleProtocolMessage
    {
        #region Constructor

        /// <summary>
        /// .ctor
        /// </summary>
        protected BleCommand(byte messageType, byte[] payload)
            : base(messageType, payload)
        {
        }

        #endregion Constructor
    }
}
