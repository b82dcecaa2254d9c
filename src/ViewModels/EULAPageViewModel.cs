/*
 * Backs the EULA page: on construction it records a Show analytics event and loads the
 * platform-specific EULA HTML from an embedded resource into EulaHTML. Agree and Disagree each
 * record their own analytics event, store their choice in AppSettings.EULA.TermsAccepted and pop
 * the dialog stack to its root. The toggle starts from the stored acceptance, read when the view
 * model is created, and records an analytics event each time it changes.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using Brarenix.Mobile.BTReader.Helpers;
using Brarenix.Mobile.Core.Helpers;
using Brarenix.Mobile.Core.Logging;
using Brarenix.Mobile.Core.Model;
using Brarenix.Mobile.Core.Services;
using Brarenix.Mobile.Core.Util;
using Xamarin.Forms;

namespace Brarenix.Mobile.BTReader.ViewModels
{
    public class EULAPageViewModel : BaseViewModel
    {
        #region Commands
        /// <summary>
        /// Gets the agree command
        /// </summary>
        public ICommand AgreeCommand { get; } = new Command(async () =>
        {
            Logger.TrackAnalytics(AnalyticsKeys.BLE.EULA.Agree);

            // The stored choice is where IsToggle's initial value comes from the next time this
            // view model is created.
            AppSettings.EULA.TermsAccepted = EULATerms.Accepted;

            await Close();
        });

        /// <summary>
        /// Gets the disagree command
        /// </summary>
        public ICommand DisagreeCommand { get; } = new Command(async () =>
        {
            Logger.TrackAnalytics(AnalyticsKeys.BLE.EULA.Disagree);

            AppSettings.EULA.TermsAccepted = EULATerms.Rejcted;

            await Close();
        });
        #endregion

        /// <summary>
        /// toggle state
        /// </summary>
        bool isToggle = AppSettings.EULA.TermsAccepted == EULATerms.Accepted;

        /// <summary>
        /// html
        /// </summary>
        string eulaHTML;

        /// <summary>
        /// html of EULA
        /// </summary>
        public string EulaHTML
        {
            get => eulaHTML;
            set => SetValue(ref eulaHTML, value);
        }

        /// <summary>
        /// Gets/sets the toggle state
        /// </summary>
        public bool IsToggle
        {
            get => isToggle;
            set
            {
                if (!SetValue(ref isToggle, value))
                {
                    return;
                }
                // Reached only when SetValue returns true; the State value is the bool's text,
                // "True" or "False".
                Logger.TrackAnalytics(AnalyticsKeys.BLE.EULA.Toggle, new System.Collections.Generic.Dictionary<string, string> { { "State", value.ToString() } });
            }
        }

        /// <summary>
        /// close page
        /// </summary>
        /// <returns></returns>
        static async Task Close()
        {
            // Pops to the root rather than one page, so both commands return to the root page
            // however many pages sit above it.
            await DependencyService.Get<IDialogService>().PopToRootAsync();
        }

        /// <summary>
        /// .ctor
        /// </summary>
        public EULAPageViewModel()
        {
            Logger.TrackAnalytics(AnalyticsKeys.BLE.EULA.Show);
            LoadEULA();
        }

        /// <summary>
        /// Loads EULA content
        /// </summary>
        void LoadEULA()
        {
            var assembly = typeof(EULAPageViewModel).GetTypeInfo().Assembly;
            string resource = string.Empty;
            // Platforms other than iOS and Android match no case, so resource stays empty, nothing
            // is loaded and EulaHTML stays null.
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    resource = "Brarenix.Mobile.BTReader.EULA.EULA_iOS.htm";
                    break;
                case Device.Android:
                    resource = "Brarenix.Mobile.BTReader.EULA.EULA_Android.htm";
                    break;
            }
            if (!string.IsNullOrWhiteSpace(resource))
            {
                // If the named resource is not embedded in this assembly,
                // GetManifestResourceStream returns null and the StreamReader constructor throws,
                // which fails construction of the view model.
                using (var stream = new StreamReader(assembly.GetManifestResourceStream(resource)))
                {
                    EulaHTML = stream.ReadToEnd();
                }

                OnPropertyChanged(nameof(EulaHTML));
            }
        }

        #region Logger
        /// <summary>
        /// logger instance
        /// </summary>
        static ILogger Logger = LoggerFactory.CreateLogger("Logger");
        #endregion
    }
}
