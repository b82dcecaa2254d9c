using System;

namespace Brarenix.Mobile.Core.Bluetooth.Commands
{
    /// <summary>
    /// Sends one fragment of a firmware file to the reader.
    /// </summary>
    public class UpdateFirmwareCommand : BleCommand
    {
        /// <summary>
        /// .ctor
        /// </summary>
        public UpdateFirmwareCommand(byte[] fragment)
            : base(BleMessageTypes.UpdateFirmware, fragment ?? throw new ArgumentNullException(nameof(fragment)))
        {
        }
    }
}
