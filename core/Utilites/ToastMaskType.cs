namespace Brarenix.Mobile.Core.Utilites
{
    /// <summary>
    /// How a toast covers the page under it.
    /// </summary>
    public enum ToastMaskType
    {
        /// <summary>
        /// The page stays usable under the toast.
        /// </summary>
        None,

        /// <summary>
        /// A clear mask keeps the page from being touched while the toast shows.
        /// </summary>
        Clear
    }
}
