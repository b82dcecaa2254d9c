using System.Collections.Generic;
using Brarenix.Mobile.Core.Bluetooth.Commands.UHF;

namespace Brarenix.Mobile.Core.Bluetooth
{
    /// <summary>
    /// State of one reader simulated by <see cref="DebugBleService"/>.
    /// </summary>
    public class DebugReader
    {
        #region Public properties

        /// <summary>
        /// Bluetooth address.
        /// </summary>
        public string Address { get; }

        /// <summary>
        /// Advertised name; null for none.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Signal strength in dBm.
        /// </summary>
        public int Rssi { get; set; }

        /// <summary>
        /// Reader type reported in its settings.
        /// </summary>
        public string Type { get; }

        /// <summary>
        /// Eight-digit password.
        /// </summary>
        public int Password { get; set; }

        /// <summary>
        /// UHF configuration in wire form, as get configuration returns it.
        /// </summary>
        public byte[] Configuration { get; set; } = new SetConfigurationCommandArgs().ToBytes();

        /// <summary>
        /// Firmware bytes received, in order.
        /// </summary>
        public List<byte> Firmware { get; } = new List<byte>();

        #endregion Public properties

        #region Constructor

        /// <summary>
        /// .ctor
        /// </summary>
        public DebugReader(string address, string name, int rssi, string type, int password)
        {
            Address = address;
            Name = name;
            Rssi = rssi;
            Type = type;
            Password = password;
        }

        #endregion Constructor
    }
}
