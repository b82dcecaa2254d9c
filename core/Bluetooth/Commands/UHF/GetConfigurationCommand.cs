namespace Brarenix.Mobile.Core.Bluetooth.Commands.UHF
{
    /// <summary>
    /// Asks a UHF reader for its configuration.
    /// </summary>
    public class GetConfigurationCommand : BleCommand
    {
        /// <summary>
        /// .ctor
        /// </summary>
        public GetConfigurationCommand()
            : base(BleMessageTypes.Configuration, null)
        {
        }
    }
}
