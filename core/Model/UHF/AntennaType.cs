namespace Brarenix.Mobile.Core.Model.UHF
{
    /// <summary>
    /// Antenna fitted to the UHF reader.
    /// </summary>
    public enum AntennaType
    {
        AYU915,
        AYU920
    }
}
