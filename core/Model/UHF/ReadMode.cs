namespace Brarenix.Mobile.Core.Model.UHF
{
    /// <summary>
    /// What starts a tag read: a fixed interval or the read trigger.
    /// </summary>
    public enum ReadMode
    {
        Timing,
        Trigger
    }
}
