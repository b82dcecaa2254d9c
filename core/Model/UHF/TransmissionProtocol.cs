namespace Brarenix.Mobile.Core.Model.UHF
{
    /// <summary>
    /// Protocol of the reader's output to the access controller.
    /// </summary>
    public enum TransmissionProtocol
    {
        Wiegand,
        OSDP
    }
}
