namespace Brarenix.Mobile.Core.L10N
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Gives the texts of a resource set in the current language; bindings to its indexer follow a
    /// change of language.
    /// </summary>
    public class ResourceLocalizer : INotifyPropertyChanged
    {
        private readonly ResourceManager resourceManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceLocalizer"/> class.
        /// </summary>
        public ResourceLocalizer(ResourceManager resourceManager)
        {
            this.resourceManager = resourceManager;
        }

        /// <summary>
        /// Raised for every text when the language changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets the action called with the new culture when the language changes.
        /// </summary>
        public Action<CultureInfo> OnCultureUpdated { get; set; }

        /// <summary>
        /// Gets the text of the key in the current language.
        /// </summary>
        public string this[string key] => this.resourceManager.GetString(key, LocalizationManager.Instance.CurrentCulture);

        /// <summary>
        /// Brings the localizer and the bound texts to the culture.
        /// </summary>
        internal void Update(CultureInfo culture)
        {
            this.OnCultureUpdated?.Invoke(culture);
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }
    }
}
