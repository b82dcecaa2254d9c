using System;
using Brarenix.Mobile.Core.Bluetooth.Commands;
using Xamarin.Forms;

namespace Brarenix.Mobile.Core.Bluetooth
{
    /// <summary>
    /// A reader seen during a scan. Readers are the same when their addresses are.
    /// </summary>
    public class BleDeviceData : IComparable<BleDeviceData>, IEquatable<BleDeviceData>
    {
        #region Public properties

        /// <summary>
        /// Bluetooth address, e.g. "C4:4F:33:0A:12:01".
        /// </summary>
        public string Address { get; }

        /// <summary>
        /// Advertised name; null when the reader has none.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Signal strength in dBm.
        /// </summary>
        public int RSSI { get; set; }

        /// <summary>
        /// When the reader was last seen.
        /// </summary>
        public DateTime UpdatedAt { get; set; }

        #endregion Public properties

        #region Constructor

        /// <summary>
        /// .ctor
        /// </summary>
        public BleDeviceData(string address)
        {
            Address = address;
        }

        #endregion Constructor

        #region Public methods

        /// <summary>
        /// Takes the name, signal strength and time of a newer sighting.
        /// </summary>
        public void Update(BleDeviceData other)
        {
            Name = other.Name;
            RSSI = other.RSSI;
            UpdatedAt = other.UpdatedAt;
        }

        /// <summary>
        /// Sends the commands queued for this address through the reader service, in order.
        /// </summary>
        public void Execute()
        {
            var bleService = DependencyService.Get<IBleService>();
            while (BleCommandHelper.TryDequeueCommandForDevice(Address, out var command))
            {
                bleService.Send(this, command);
            }
        }

        #endregion Public methods

        #region IComparable, IEquatable

        /// <summary>
        /// Stronger signal first, then by name, then by address.
        /// </summary>
        public int CompareTo(BleDeviceData other)
        {
            var result = other.RSSI.CompareTo(RSSI);
            if (result == 0)
            {
                result = string.Compare(Name, other.Name, StringComparison.CurrentCultureIgnoreCase);
            }
            return result != 0 ? result : string.Compare(Address, other.Address, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Same address, ignoring case.
        /// </summary>
        public bool Equals(BleDeviceData other)
        {
            return other != null && string.Equals(Address, other.Address, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Same address, ignoring case.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as BleDeviceData);
        }

        /// <summary>
        /// Hash of the address, ignoring case.
        /// </summary>
        public override int GetHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(Address);
        }

        #endregion IComparable, IEquatable
    }
}
