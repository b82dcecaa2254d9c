using System;
using System.Windows.Input;
using Brarenix.Mobile.Core.Logging;
using Brarenix.Mobile.Core.Helpers;
using Brarenix.Mobile.Core.Services;
using Brarenix.Mobile.BTReader.Views;
using Xamarin.Forms;
using Xamarin.Essentials;
using Brarenix.Mobile.Core.Util;

namespace Brarenix.Mobile.BTReader.ViewModels
{
    public class AboutPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Copyrights
        /// </summary>
        public string Copyrights { get; } = "Jaldadex© 2021, access systems";

        /// <summary>
        /// Eula command
        /// </summary>
        public ICommand EulaCommand { get; } = new Command(async () =>
        {
            await DependencyService.Get<IDialogService>().PushAsync(new EULAPage());
        });


        string appVersion;
        string appBuild;
        string appName;

        /// <summary>
        /// .ctor
        /// </summary>
        public AboutPageViewModel()
        {
            ReadApplicationInfo();
        }

        /// <summary>
        /// Application info string
        /// </summary>
        public string ApplicationInfo
        {
            // For example, name "App" and version "1.2.0" give "App V 1.2.0"; if the read failed,
            // the unset fields format as empty text, giving " V ".
            get => $"{appName} V {appVersion}";
        }

        /// <summary>
        /// Reads the application name, version and build
        /// </summary>
        void ReadApplicationInfo()
        {
            try
            {
                appVersion = AppInfo.VersionString;
                appBuild = AppInfo.BuildString;
                appName = AppInfo.Name;
            }
            catch (Exception e)
            {
                // Failures are only logged, so construction still completes and any field not yet
                // assigned stays null.
                Logger.Error(e);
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
