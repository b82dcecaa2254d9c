namespace Brarenix.Mobile.Core.Model.UHF
{
    /// <summary>
    /// Format of the card data that the reader sends to the access controller.
    /// </summary>
    public enum TransmissionProtocolType
    {
        BIT26,
        BIT32,
        BIT32Reverse,
        BIT34,
        BIT40,
        BIT56,
        BIT64,
        ClockData,
        Custom
    }
}
