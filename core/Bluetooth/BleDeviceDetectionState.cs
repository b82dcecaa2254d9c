namespace Brarenix.Mobile.Core.Bluetooth
{
    /// <summary>
    /// Start and end of one scan for readers.
    /// </summary>
    public enum BleDeviceDetectionState
    {
        Begin,
        End
    }
}
