// Stands in for the phone: the platform's system resources, which Xamarin.Forms' Application asks for.
namespace Brarenix.Mobile.BTReader.Host
{
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;

    /// <summary>
    /// Gives the platform's system resources to Forms.
    /// </summary>
    public class SystemResourcesProvider : ISystemResourcesProvider
    {
        /// <summary>
        /// Gets an empty dictionary: the app names no system style.
        /// </summary>
        public IResourceDictionary GetSystemResources()
        {
            return new ResourceDictionary();
        }
    }
}
