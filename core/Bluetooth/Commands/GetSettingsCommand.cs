namespace Brarenix.Mobile.Core.Bluetooth.Commands
{
    /// <summary>
    /// Asks the reader for its address and type.
    /// </summary>
    public class GetSettingsCommand : BleCommand
    {
        /// <summary>
        /// .ctor
        /// </summary>
        public GetSettingsCommand()
            : base(BleMessageTypes.ReaderSettings, null)
        {
        }
    }
}
