using System;
using System.Threading.Tasks;
using Brarenix.Mobile.Core.Bluetooth.Commands;

namespace Brarenix.Mobile.Core.Bluetooth
{
    /// <summary>
    /// The phone's Bluetooth: scans for readers and exchanges protocol messages with them.
    /// </summary>
    public interface IBleService
    {
        #region Events

        /// <summary>
        /// A scan began or ended.
        /// </summary>
        event EventHandler<BleDeviceDetectionEventArgs> DeviceDetectionStateChanged;

        /// <summary>
        /// A reader was seen during a scan.
        /// </summary>
        event EventHandler<BleDeviceEventArgs> DeviceDetected;

        /// <summary>
        /// Bluetooth was switched on or off.
        /// </summary>
        event EventHandler<BleStateEventArgs> StateChanged;

        /// <summary>
        /// A reader took a command: its acknowledgement, or the request itself for a request.
        /// </summary>
        event EventHandler<BleProtocolMessageEventArgs> MessageSent;

        /// <summary>
        /// A reader answered a command.
        /// </summary>
        event EventHandler<BleProtocolMessageEventArgs> MessageRecieved;

        #endregion Events

        #region Properties

        /// <summary>
        /// Whether a scan is running.
        /// </summary>
        bool IsRunning { get; }

        /// <summary>
        /// Whether the app holds the permissions that scanning needs.
        /// </summary>
        bool HasRequiredPermissions { get; }

        /// <summary>
        /// Weakest signal, in dBm, of a reader that a scan reports.
        /// </summary>
        int RssiFilter { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Scans for readers.
        /// </summary>
        Task Start();

        /// <summary>
        /// Stops scanning.
        /// </summary>
        Task Stop();

        /// <summary>
        /// Opens the phone's Bluetooth settings.
        /// </summary>
        void OpenSettings();

        /// <summary>
        /// Sends a command to the reader.
        /// </summary>
        void Send(BleDeviceData device, BleCommand command);

        #endregion Methods
    }
}
