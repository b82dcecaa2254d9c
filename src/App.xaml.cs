/*
 * Runs the application lifecycle. The constructor runs the bootstrapper and resolves one main view
 * model, OnStart builds the main page bound to that model, and start, sleep and resume each send
 * device details to analytics. Bootstrapper.Initialize runs before the view model is resolved, so
 * services it registers, such as the debug BLE service, are in place first. On sleep the detail
 * navigation stack is popped to its root and the BLE service is stopped.
 */
namespace Brarenix.Mobile.BTReader
{
    using System;
    using System.Threading.Tasks;
    using Brarenix.Mobile.BTReader.ViewModels;
    using Brarenix.Mobile.BTReader.Views;
    using Brarenix.Mobile.Core.Bluetooth;
    using Brarenix.Mobile.Core.Helpers;
    using Brarenix.Mobile.Core.Logging;
    using Brarenix.Mobile.Core.Services;
    using Brarenix.Mobile.Core.Util;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class App : Application
    {
        /// <summary>
        /// Subtracting one second moves the cutoff to the last instant of the day before the given
        /// date.
        /// </summary>
        private readonly DateTime expiredEvaluationDate = new DateTime(2021, 6, 1).AddSeconds(-1d);

        private MainPageViewModel MainAppModel { get; }

        public App()
        {
            this.InitializeComponent();
            Bootstrapper.Initialize();
            this.MainAppModel = CoreServicesHelper.Get<MainPageViewModel>();
        }

        private static ILogger Logger = LoggerFactory.CreateLogger("Logger");

        private void TrackDeviceInfo(string name)
        {
            var deviceInfo = CoreServicesHelper.Get<IDeviceInfo>();
            // Analytics is skipped, rather than throwing, when no IDeviceInfo is available.
            if (deviceInfo == null)
            {
                return;
            }

            Logger.TrackAnalytics(name, new System.Collections.Generic.Dictionary<string, string>
            {
                { "Id", deviceInfo.Id },
                { "Model", deviceInfo.Model },
                { "Version", deviceInfo.Version },
                { "Platform", $"{deviceInfo.Platform}" }
            });
        }

        private int EvaluateExpiration()
        {
            // TimeSpan.Days truncates toward zero. For example, 36 hours remaining gives 1, and 20
            // hours past the cutoff still gives 0.
            return (this.expiredEvaluationDate - DateTime.UtcNow).Days;
        }

        public void Reload()
        {
            // A new page is built on each call, but the same view model is reused, so state held
            // in the model survives a reload.
            this.MainPage = new MainPage() { BindingContext = this.MainAppModel };
        }

        private async Task DispalyMesasgeAsync(int daysLeft)
        {
            // The alert appears ten seconds after the call. It is not shown at all if no dialog
            // service is registered.
            await Task.Delay(10000);
            var dialogService = DependencyService.Get<IDialogService>();
            if (dialogService != null)
            {
                await dialogService.DisplayAlertAsync("Alert", $"Evaluation app for demo purposes only {daysLeft} days left", "OK");
            }
        }

        protected override void OnStart()
        {
            this.Reload();

            this.TrackDeviceInfo(AnalyticsKeys.App.Start);
        }

        protected override void OnSleep()
        {
            ((Current.MainPage as MasterDetailPage)?.Detail as NavigationPage)?.PopToRootAsync();
            // BLE activity stops while the app is in the background, and OnResume does not restart
            // it.
            DependencyService.Get<IBleService>().Stop();
            this.TrackDeviceInfo(AnalyticsKeys.App.Sleep);
        }

        protected override void OnResume()
        {
            this.TrackDeviceInfo(AnalyticsKeys.App.Resume);
        }
    }
}
