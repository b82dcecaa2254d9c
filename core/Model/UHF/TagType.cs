namespace Brarenix.Mobile.Core.Model.UHF
{
    /// <summary>
    /// Air protocol of the tags the reader reads.
    /// </summary>
    public enum TagType
    {
        EPC_GEN2,
        ISO18000_6B
    }
}
