namespace Brarenix.Mobile.Core.Model.UHF
{
    /// <summary>
    /// Radio regulation region whose frequency plan the UHF reader follows.
    /// </summary>
    public enum Regulation
    {
        CN,
        CN2,
        EU,
        EU2,
        IN,
        JP,
        KR,
        TW,
        US,
        VN
    }
}
