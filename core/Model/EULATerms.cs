namespace Brarenix.Mobile.Core.Model
{
    /// <summary>
    /// The user's answer to the licence agreement.
    /// </summary>
    public enum EULATerms
    {
        /// <summary>
        /// Not answered yet.
        /// </summary>
        None = 0,

        /// <summary>
        /// The terms were accepted.
        /// </summary>
        Accepted,

        /// <summary>
        /// The terms were rejected.
        /// </summary>
        Rejcted
    }
}
