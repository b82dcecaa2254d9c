namespace Brarenix.Mobile.Core.Model.UHF
{
    /// <summary>
    /// Serial speed of the reader's output line.
    /// </summary>
    public enum BaudRate
    {
        Bd4800,
        Bd9600,
        Bd14400,
        Bd19200,
        Bd38400,
        Bd57600,
        Bd115200,
        Bd230400
    }
}
