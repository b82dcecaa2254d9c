namespace Brarenix.Mobile.Core.L10N
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Brarenix.Mobile.Core.Helpers;

    /// <summary>
    /// Holds the app's languages and the one in use.
    /// </summary>
    public class LocalizationManager
    {
        private readonly List<CultureInfo> supportedCultures = new List<CultureInfo>();
        private CultureInfo currentCulture;
        private ResourceLocalizer resourceLocalizer;

        /// <summary>
        /// Raised after the language changed.
        /// </summary>
        public event EventHandler CultureChanged;

        /// <summary>
        /// Gets the one manager of the app.
        /// </summary>
        public static LocalizationManager Instance { get; } = new LocalizationManager();

        /// <summary>
        /// Gets the languages the app offers.
        /// </summary>
        public IEnumerable<CultureInfo> SupportedCultures => this.supportedCultures;

        /// <summary>
        /// Gets or sets the language in use: the stored choice, else the phone's language where the
        /// app offers it. Setting it switches every text and stores the choice.
        /// </summary>
        public CultureInfo CurrentCulture
        {
            get => this.currentCulture ?? (this.currentCulture = this.FindSupported(Settings.CurrentCulture) ?? this.FindSupported(CultureInfo.CurrentUICulture.Name) ?? CultureInfo.CurrentUICulture);
            set
            {
                this.currentCulture = value;
                Settings.CurrentCulture = value.Name;
                this.resourceLocalizer?.Update(value);
                this.CultureChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets the localizer of the app's texts; it is brought to the current language.
        /// </summary>
        public ResourceLocalizer ResourceLocalizer
        {
            get => this.resourceLocalizer;
            set
            {
                this.resourceLocalizer = value;
                value?.Update(this.CurrentCulture);
            }
        }

        /// <summary>
        /// Adds languages to those the app offers.
        /// </summary>
        public void AddSupportedCultures(IEnumerable<CultureInfo> cultures)
        {
            this.supportedCultures.AddRange(cultures.Except(this.supportedCultures));
        }

        private CultureInfo FindSupported(string name)
        {
            return this.supportedCultures.FirstOrDefault(culture => culture.Name == name);
        }
    }
}
