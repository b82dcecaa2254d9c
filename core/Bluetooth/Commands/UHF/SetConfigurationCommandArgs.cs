using System;
using Brarenix.Mobile.Core.Model.UHF;

namespace Brarenix.Mobile.Core.Bluetooth.Commands.UHF
{
    /// <summary>
    /// Configuration of a UHF reader. A new instance holds the defaults; <see cref="ToBytes"/> and
    /// <see cref="FromBytes"/> give its wire form: one byte a field, the timing interval as two big-endian bytes.
    /// </summary>
    public class SetConfigurationCommandArgs
    {
        #region Finals

        /// <summary>
        /// Length of the wire form.
        /// </summary>
        public const int Length = 19;

        #endregion Finals

        #region Public properties

        /// <summary>
        /// Radio regulation region.
        /// </summary>
        public Regulation Regulation { get; set; } = Regulation.US;

        /// <summary>
        /// Transmission power, 18 to 27.
        /// </summary>
        public byte TransmitionPower { get; set; } = 24;

        /// <summary>
        /// Output protocol.
        /// </summary>
        public TransmissionProtocol TransmissionProtocol { get; set; } = TransmissionProtocol.Wiegand;

        /// <summary>
        /// Output data format.
        /// </summary>
        public TransmissionProtocolType TransmissionProtocolType { get; set; } = TransmissionProtocolType.BIT26;

        /// <summary>
        /// One or several tags per read.
        /// </summary>
        public TagMode TagMode { get; set; } = TagMode.Single;

        /// <summary>
        /// What starts a read.
        /// </summary>
        public ReadMode ReadMode { get; set; } = ReadMode.Timing;

        /// <summary>
        /// Fitted antenna.
        /// </summary>
        public AntennaType AntennaType { get; set; } = AntennaType.AYU915;

        /// <summary>
        /// Output interval, 1 to 255.
        /// </summary>
        public byte OutputInterval { get; set; } = 3;

        /// <summary>
        /// OSDP address, 1 to 31.
        /// </summary>
        public byte OSDPAddress { get; set; } = 1;

        /// <summary>
        /// Output serial speed.
        /// </summary>
        public BaudRate BaudRate { get; set; } = BaudRate.Bd9600;

        /// <summary>
        /// Tag air protocol.
        /// </summary>
        public TagType TagType { get; set; } = TagType.EPC_GEN2;

        /// <summary>
        /// Read trigger, 1 to 255.
        /// </summary>
        public byte ReadTrigger { get; set; } = 1;

        /// <summary>
        /// Timing interval in milliseconds.
        /// </summary>
        public short TimingInterval { get; set; } = 100;

        /// <summary>
        /// Whether the reader's Bluetooth functions are on.
        /// </summary>
        public bool BLEFunctionality { get; set; } = true;

        /// <summary>
        /// Whether UHF tag reading is on.
        /// </summary>
        public bool UHFFunctionality { get; set; } = true;

        /// <summary>
        /// Whether the LED lights on a read.
        /// </summary>
        public bool LedActivation { get; set; } = true;

        /// <summary>
        /// Starting address of the card data, 0 to 13.
        /// </summary>
        public byte StartingAddress { get; set; } = 0;

        /// <summary>
        /// Timing interval in multiple tag mode, 5 to 255.
        /// </summary>
        public byte MultimodeTimingInterval { get; set; } = 10;

        #endregion Public properties

        #region Public methods

        /// <summary>
        /// The wire form, <see cref="Length"/> bytes.
        /// </summary>
        public byte[] ToBytes()
        {
            return new[]
            {
                (byte)Regulation,
                TransmitionPower,
                (byte)TransmissionProtocol,
                (byte)TransmissionProtocolType,
                (byte)TagMode,
                (byte)ReadMode,
                (byte)AntennaType,
                OutputInterval,
                OSDPAddress,
                (byte)BaudRate,
                (byte)TagType,
                ReadTrigger,
                (byte)(TimingInterval >> 8),
                (byte)TimingInterval,
                (byte)(BLEFunctionality ? 1 : 0),
                (byte)(UHFFunctionality ? 1 : 0),
                (byte)(LedActivation ? 1 : 0),
                StartingAddress,
                MultimodeTimingInterval
            };
        }

        /// <summary>
        /// Reads the wire form; bytes past <see cref="Length"/> are ignored.
        /// </summary>
        /// <exception cref="ArgumentException">Fewer than <see cref="Length"/> bytes.</exception>
        public static SetConfigurationCommandArgs FromBytes(byte[] bytes)
        {
            if (bytes == null || bytes.Length < Length)
            {
                throw new ArgumentException(
                    $"A configuration takes {Length} bytes, got {bytes?.Length ?? 0}.", nameof(bytes));
            }

            return new SetConfigurationCommandArgs
            {
                Regulation = (Regulation)bytes[0],
                TransmitionPower = bytes[1],
                TransmissionProtocol = (TransmissionProtocol)bytes[2],
                TransmissionProtocolType = (TransmissionProtocolType)bytes[3],
                TagMode = (TagMode)bytes[4],
                ReadMode = (ReadMode)bytes[5],
                AntennaType = (AntennaType)bytes[6],
                OutputInterval = bytes[7],
                OSDPAddress = bytes[8],
                BaudRate = (BaudRate)bytes[9],
                TagType = (TagType)bytes[10],
                ReadTrigger = bytes[11],
                TimingInterval = (short)((bytes[12] << 8) | bytes[13]),
                BLEFunctionality = bytes[14] != 0,
                UHFFunctionality = bytes[15] != 0,
                LedActivation = bytes[16] != 0,
                StartingAddress = bytes[17],
                MultimodeTimingInterval = bytes[18]
            };
        }

        #endregion Public methods
    }
}
