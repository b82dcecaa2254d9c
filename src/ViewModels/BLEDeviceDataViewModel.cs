using System;
using Brarenix.Mobile.Core.Bluetooth;
using System.Runtime.CompilerServices;
using Brarenix.Mobile.Core.Converters;


namespace Brarenix.Mobile.BTReader.ViewModels
{
    /// <summary>
    /// Wraps a BleDeviceData for binding. The pass-through properties read the wrapped data, so
    /// Data must not be null.
    /// </summary>
    public class BLEDeviceDataViewModel : BaseViewModel, IComparable<BLEDeviceDataViewModel>, IEquatable<BLEDeviceDataViewModel>
    {
        BleDeviceData data;
        /// <summary>
        /// data
        /// </summary>
        public BleDeviceData Data { get => data; set => SetValue(ref data, value); }

        /// <summary>
        /// reader name
        /// </summary>
        public string Name => data.Name;

        /// <summary>
        /// reader address
        /// </summary>
        public string Address => data.Address;

        /// <summary>
        /// reader RSSI
        /// </summary>
        public int RSSI => data.RSSI;

        /// <summary>
        /// Date time of last update
        /// </summary>
        public DateTime UpdatedAt => data.UpdatedAt;


        /// <summary>
        /// .ctor
        /// </summary>
        /// <param name="bleData"></param>
        public BLEDeviceDataViewModel(BleDeviceData bleData)
        {
            Data = bleData;
        }

        /// <summary>
        /// data update
        /// </summary>
        /// <param name="vm"></param>
        public void Update(BLEDeviceDataViewModel vm)
        {
            // Merges the other item's data into this instance's existing Data object instead of
            // replacing it. The refresh then updates the bound properties.
            Data.Update(vm.data);
            OnPropertiesChanged();
        }

        #region IComparable
        /// <summary>
        /// compare for List sort support
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public int CompareTo(BLEDeviceDataViewModel other)
        {
            // Sorting and equality follow BleDeviceData. Other must not be null.
            return data.CompareTo(other.data);
        }

        public bool Equals(BLEDeviceDataViewModel other)
        {
            return Data.Equals(other.Data);
        }
        #endregion
    }
}
