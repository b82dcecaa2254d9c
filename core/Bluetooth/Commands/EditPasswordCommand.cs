namespace Brarenix.Mobile.Core.Bluetooth.Commands
{
    /// <summary>
    /// Changes the reader's password when the current one matches; the same password twice only
    /// checks it. Payload: the current and the new password, each a 4-byte big-endian int.
    /// </summary>
    public class EditPasswordCommand : BleCommand
    {
        /// <summary>
        /// .ctor
        /// </summary>
        public EditPasswordCommand(int currentPassword, int newPassword)
            : base(BleMessageTypes.EditPassword, Encode(currentPassword, newPassword))
        {
        }

        private static byte[] Encode(int currentPassword, int newPassword)
        {
            return new[]
            {
                (byte)(currentPassword >> 24), (byte)(currentPassword >> 16),
                (byte)(currentPassword >> 8), (byte)currentPassword,
                (byte)(newPassword >> 24), (byte)(newPassword >> 16),
                (byte)(newPassword >> 8), (byte)newPassword
            };
        }
    }
}
