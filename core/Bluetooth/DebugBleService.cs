// Simulates the BLE radio and the readers for runs without the hardware: Bootstrapper registers it
// when IsTestEnvironment is set; scans report the readers below, and the addressed reader answers each
// command from the command's own bytes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Brarenix.Mobile.Core.Bluetooth.Commands;
using Brarenix.Mobile.Core.Logging;

namespace Brarenix.Mobile.Core.Bluetooth
{
    /// <summary>
    /// Reader service with simulated Bluetooth and readers. Events are raised on the calling thread
    /// before the call returns.
    /// </summary>
    public class DebugBleService : IBleService
    {
        #region Finals

        private const int ReaderTypeLength = 16;
        private const byte Processed = 1;
        private const byte Rejected = 0;

        #endregion Finals

        #region Static properties

        private static readonly ILogger Logger = LoggerFactory.CreateLogger(nameof(DebugBleService));

        #endregion Static properties

        #region Private fields

        private readonly object sync = new object();
        private bool isEnabled = true;

        #endregion Private fields

        #region Events

        /// <summary>
        /// A scan began or ended.
        /// </summary>
        public event EventHandler<BleDeviceDetectionEventArgs> DeviceDetectionStateChanged;

        /// <summary>
        /// A reader was seen during a scan.
        /// </summary>
        public event EventHandler<BleDeviceEventArgs> DeviceDetected;

        /// <summary>
        /// The simulated Bluetooth was switched on or off.
        /// </summary>
        public event EventHandler<BleStateEventArgs> StateChanged;

        /// <summary>
        /// A reader took a command: its acknowledgement, or the request itself for a request.
        /// </summary>
        public event EventHandler<BleProtocolMessageEventArgs> MessageSent;

        /// <summary>
        /// A reader answered a command.
        /// </summary>
        public event EventHandler<BleProtocolMessageEventArgs> MessageRecieved;

        #endregion Events

        #region Public properties

        /// <summary>
        /// The simulated readers.
        /// </summary>
        public IReadOnlyList<DebugReader> Readers { get; } = new[]
        {
            new DebugReader("C4:4F:33:0A:12:01", "Main Door", -45, "UHF-R1", 12345678),
            new DebugReader("C4:4F:33:0A:12:02", "Warehouse", -86, "BLE-P1", 87654321),
            new DebugReader("C4:4F:33:0A:12:03", null, -68, "UHF-R2", 11223344)
        };

        /// <summary>
        /// Whether the simulated Bluetooth is on; a change raises <see cref="StateChanged"/>, and off ends
        /// the scan.
        /// </summary>
        public bool IsEnabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value)
                {
                    return;
                }

                isEnabled = value;
                if (!value)
                {
                    IsRunning = false;
                }
                StateChanged?.Invoke(this, new BleStateEventArgs(value, value ? "Bluetooth on" : "Bluetooth off"));
            }
        }

        /// <summary>
        /// Whether a scan is running: from Start until Stop or Bluetooth off.
        /// </summary>
        public bool IsRunning { get; private set; }

        /// <summary>
        /// Always true: the simulation needs no permission.
        /// </summary>
        public bool HasRequiredPermissions => true;

        /// <summary>
        /// Weakest signal, in dBm, of a reader that a scan reports.
        /// </summary>
        public int RssiFilter { get; set; } = int.MinValue;

        #endregion Public properties

        #region IBleService

        /// <summary>
        /// Reports every reader at or above <see cref="RssiFilter"/>, between Begin and End; nothing while
        /// Bluetooth is off.
        /// </summary>
        public Task Start()
        {
            if (!IsEnabled)
            {
                return Task.CompletedTask;
            }

            IsRunning = true;
            DeviceDetectionStateChanged?.Invoke(this, new BleDeviceDetectionEventArgs(BleDeviceDetectionState.Begin));
            foreach (var device in Scan())
            {
                DeviceDetected?.Invoke(this, new BleDeviceEventArgs(device));
            }
            DeviceDetectionStateChanged?.Invoke(this, new BleDeviceDetectionEventArgs(BleDeviceDetectionState.End));
            return Task.CompletedTask;
        }

        /// <summary>
        /// Ends the scan.
        /// </summary>
        public Task Stop()
        {
            IsRunning = false;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Stands in for the phone's Bluetooth settings: switches Bluetooth on.
        /// </summary>
        public void OpenSettings()
        {
            IsEnabled = true;
        }

        /// <summary>
        /// The addressed reader carries out the command. MessageSent then gives its acknowledgement, or
        /// echoes a request, and MessageRecieved its answer where there is one. Nothing happens for an
        /// unknown address or while Bluetooth is off.
        /// </summary>
        public void Send(BleDeviceData device, BleCommand command)
        {
            BleProtocolMessage sent;
            BleProtocolMessage answer;
            lock (sync)
            {
                var reader = IsEnabled
                    ? Readers.FirstOrDefault(r => r.Address.Equals(device.Address, StringComparison.OrdinalIgnoreCase))
                    : null;
                if (reader == null)
                {
                    Logger.Debug($"No reader answers at {device.Address} - {command}");
                    return;
                }

                answer = Process(reader, command);
                var isRequest = command.MessageType == BleMessageTypes.ReaderSettings
                    || command.MessageType == BleMessageTypes.Configuration;
                sent = isRequest
                    ? command
                    : new BleProtocolMessage(BleMessageTypes.Acknowledgement, new[] { command.MessageType });
            }

            Logger.Debug($"Sent to {device.Address} - {sent}");
            MessageSent?.Invoke(this, new BleProtocolMessageEventArgs(sent));
            if (answer != null)
            {
                Logger.Debug($"Received from {device.Address} - {answer}");
                MessageRecieved?.Invoke(this, new BleProtocolMessageEventArgs(answer));
            }
        }

        #endregion IBleService

        #region Readers

        private IList<BleDeviceData> Scan()
        {
            lock (sync)
            {
                return Readers
                    .Where(r => r.Rssi >= RssiFilter)
                    .Select(r => new BleDeviceData(r.Address)
                    {
                        Name = r.Name,
                        RSSI = r.Rssi,
                        UpdatedAt = DateTime.Now
                    })
                    .ToList();
            }
        }

        private static BleProtocolMessage Process(DebugReader reader, BleCommand command)
        {
            var payload = command.Payload;
            switch (command.MessageType)
            {
                case BleMessageTypes.ReaderSettings:
                    var type = Encoding.ASCII.GetBytes(reader.Type);
                    Array.Resize(ref type, ReaderTypeLength);
                    var address = reader.Address.Split(':').Select(b => Convert.ToByte(b, 16));
                    return new BleProtocolMessage(
                        BleMessageTypes.ReaderSettings, address.Concat(type).ToArray());

                case BleMessageTypes.Rename:
                    reader.Name = payload.Length == 0 ? null : payload.FromAsciiBytes();
                    return null;

                case BleMessageTypes.Identify:
                    Logger.Debug($"Reader {reader.Address} ({reader.Name}) identifies itself");
                    return null;

                case BleMessageTypes.Activate:
                    Logger.Debug($"Reader {reader.Address} ({reader.Name}) received the credentials "
                        + payload.FromAsciiBytes());
                    return null;

                case BleMessageTypes.Configuration:
                    return new BleProtocolMessage(
                        BleMessageTypes.Configuration, (byte[])reader.Configuration.Clone());

                case BleMessageTypes.SetConfiguration:
                    reader.Configuration = (byte[])payload.Clone();
                    return null;

                case BleMessageTypes.EditPassword:
                    var matches = payload.Length >= 8 && ReadInt32(payload, 0) == reader.Password;
                    if (matches)
                    {
                        reader.Password = ReadInt32(payload, 4);
                    }
                    return new BleProtocolMessage(
                        BleMessageTypes.EditPassword, new[] { matches ? Processed : Rejected });

                case BleMessageTypes.UpdateFirmware:
                    reader.Firmware.AddRange(payload);
                    return null;

                default:
                    Logger.Debug($"Reader {reader.Address} ignores {command}");
                    return null;
            }
        }

        private static int ReadInt32(byte[] bytes, int offset)
        {
            return (bytes[offset] << 24) | (bytes[offset + 1] << 16) | (bytes[offset + 2] << 8) | bytes[offset + 3];
        }

        #endregion Readers
    }
}
