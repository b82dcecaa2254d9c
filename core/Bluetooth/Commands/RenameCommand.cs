using System.Text;

namespace Brarenix.Mobile.Core.Bluetooth.Commands
{
    /// <summary>
    /// Gives the reader a new name, sent in ASCII.
    /// </summary>
    public class RenameCommand : BleCommand
    {
        /// <summary>
        /// .ctor
        /// </summary>
        public RenameCommand(string name)
            : base(BleMessageTypes.Rename, Encoding.ASCII.GetBytes(name ?? string.Empty))
        {
        }
    }
}
