namespace Brarenix.Mobile.Core.Bluetooth.Commands
{
    /// <summary>
    /// Asks the reader to make itself known.
    /// </summary>
    public class IdentifyCommand : BleCommand
    {
        /// <summary>
        /// .ctor
        /// </summary>
        public IdentifyCommand()
            : base(BleMessageTypes.Identify, null)
        {
        }
    }
}
