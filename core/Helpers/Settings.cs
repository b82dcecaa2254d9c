namespace Brarenix.Mobile.Core.Helpers
{
    using Xamarin.Essentials;

    /// <summary>
    /// The library's stored settings.
    /// </summary>
    public static class Settings
    {
        private const string CurrentCultureKey = "CurrentCultureKey";

        /// <summary>
        /// Gets or sets the name of the chosen culture; empty until one is chosen.
        /// </summary>
        public static string CurrentCulture
        {
            get => Preferences.Get(CurrentCultureKey, string.Empty);
            set => Preferences.Set(CurrentCultureKey, value);
        }
    }
}
