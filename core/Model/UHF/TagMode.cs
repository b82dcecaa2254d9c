namespace Brarenix.Mobile.Core.Model.UHF
{
    /// <summary>
    /// Whether the reader reports one tag or several tags per read.
    /// </summary>
    public enum TagMode
    {
        Single,
        Multiple
    }
}
