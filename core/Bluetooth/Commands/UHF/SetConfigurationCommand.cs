using System;

namespace Brarenix.Mobile.Core.Bluetooth.Commands.UHF
{
    /// <summary>
    /// Sends a new configuration to a UHF reader.
    /// </summary>
    public class SetConfigurationCommand : BleCommand
    {
        /// <summary>
        /// .ctor
        /// </summary>
        public SetConfigurationCommand(SetConfigurationCommandArgs args)
            : base(BleMessageTypes.SetConfiguration, (args ?? throw new ArgumentNullException(nameof(args))).ToBytes())
        {
        }
    }
}
