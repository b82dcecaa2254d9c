using System.Text;

namespace Brarenix.Mobile.Core.Bluetooth.Commands
{
    /// <summary>
    /// Transmits this phone's credentials (its id, in ASCII) to the reader.
    /// </summary>
    public class ActivateCommand : BleCommand
    {
        /// <summary>
        /// .ctor
        /// </summary>
        public ActivateCommand(string deviceId)
            : base(BleMessageTypes.Activate, Encoding.ASCII.GetBytes(deviceId ?? string.Empty))
        {
        }
    }
}
