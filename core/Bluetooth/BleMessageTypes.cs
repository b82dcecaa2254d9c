namespace Brarenix.Mobile.Core.Bluetooth
{
    /// <summary>
    /// Message types of the reader protocol: the first byte of each message.
    /// </summary>
    public static class BleMessageTypes
    {
        #region Requests and answers

        /// <summary>
        /// Request for the reader's settings, and the answer: 6 address bytes, then the reader type in
        /// ASCII padded with NULs.
        /// </summary>
        public const byte ReaderSettings = 1;

        /// <summary>
        /// New reader name in ASCII.
        /// </summary>
        public const byte Rename = 3;

        /// <summary>
        /// Asks the reader to make itself known.
        /// </summary>
        public const byte Identify = 5;

        /// <summary>
        /// Credentials of this phone (its id in ASCII).
        /// </summary>
        public const byte Activate = 7;

        /// <summary>
        /// Request for the UHF configuration, and the answer carrying it.
        /// </summary>
        public const byte Configuration = 10;

        /// <summary>
        /// New UHF configuration.
        /// </summary>
        public const byte SetConfiguration = 11;

        /// <summary>
        /// Current and new password, and the answer: first payload byte 1 when processed.
        /// </summary>
        public const byte EditPassword = 17;

        /// <summary>
        /// One fragment of a firmware file.
        /// </summary>
        public const byte UpdateFirmware = 20;

        /// <summary>
        /// The reader's acknowledgement of a command that changes it; the payload names the acknowledged
        /// type.
        /// </summary>
        public const byte Acknowledgement = 121;

        #endregion Requests and answers
    }
}
