/*
 * Backs the app settings page: a range-of-detection picker whose choice sets the BLE service's
 * RSSI filter and is saved in app settings, and a language picker over the supported cultures.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Brarenix.Mobile.BTReader.Helpers;
using Brarenix.Mobile.Core;
using Brarenix.Mobile.Core.Bluetooth;
using Brarenix.Mobile.Core.L10N;
using Brarenix.Mobile.Core.Model;
using Xamarin.Forms;

namespace Brarenix.Mobile.BTReader.ViewModels
{
    public class SettingsPageViewModel : BaseViewModel
    {
        public EnumItemsViewModel<RangeOfDetection> RangeOfDetectionViewModel { get; }

        /// <summary>
        /// The enum's numeric value is used directly as the RSSI filter, and the option is saved so
        /// the picker's getter returns it next time.
        /// </summary>
        private void OnRangeOfDetectionChanged(RangeOfDetection value)
        {
            var bleService = DependencyService.Get<IBleService>();
            bleService.RssiFilter = (int)value;
            AppSettings.BLE.RangeOfDetectionOption = value;
        }

        // supported languages
        public IList<CultureInfo> AvailableLanguages { get; set; } = LocalizationManager.Instance.SupportedCultures.ToArray();
            
        // selected language
        private CultureInfo selectedLanguage = LocalizationManager.Instance.CurrentCulture;
        public CultureInfo SelectedLanguage
        {
            get => this.selectedLanguage;
            set
            {
                // The culture is switched only when SetValue reports a change, so choosing the
                // current language again does nothing.
                if (this.SetValue(ref this.selectedLanguage, value))
                {
                    // not using CurrentCulture setter, since we need to ignore CultureInfo.CurrentUICulture value
                    LocalizationManager.Instance.CurrentCulture = value;

                    // totaly reset enum view model (in case localization was changed)
                    this.RangeOfDetectionViewModel.Reset();
                }
            }
        }

        public SettingsPageViewModel()
        {
            // The picker reads its current value from the saved setting and reports each change to
            // OnRangeOfDetectionChanged.
            this.RangeOfDetectionViewModel = new EnumItemsViewModel<RangeOfDetection>(() => AppSettings.BLE.RangeOfDetectionOption, this.OnRangeOfDetectionChanged);
        }
    }
}
