namespace Brarenix.Mobile.Core.Model
{
    /// <summary>
    /// How near a reader must be to be listed: the weakest signal (RSSI, in dBm) that is shown.
    /// </summary>
    public enum RangeOfDetection
    {
        /// <summary>
        /// Every reader that is heard.
        /// </summary>
        Any = -127,

        /// <summary>
        /// Only readers with a strong signal.
        /// </summary>
        Close = -60,

        /// <summary>
        /// Readers with a fair signal or better.
        /// </summary>
        Medium = -75,

        /// <summary>
        /// Readers with a weak signal or better.
        /// </summary>
        Far = -90
    }
}
