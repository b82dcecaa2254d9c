/*
 * Performs one-time startup setup from the App constructor. It initializes the analytics helper
 * with per-platform keys, registers the supported cultures and a resource localizer, and registers
 * the debug BLE service in a test environment. IsTestEnvironment has to be set before Initialize
 * runs, or the debug service is not registered.
 */
namespace Brarenix.Mobile.BTReader
{
    using System.Collections.Generic;
    using System.Globalization;
    using Brarenix.Mobile.BTReader.Resources;
    using Brarenix.Mobile.Core;
    using Brarenix.Mobile.Core.Bluetooth;
    using Brarenix.Mobile.Core.L10N;
    using Xamarin.Forms;

    public static class Bootstrapper
    {
        private const string AndroidKey = "android={android-app-secret};";
        private const string IosKey = "ios={ios-app-secret};";
        private const string UwpKey = "";

        public static bool IsTestEnvironment { get; set; }

        private static void InitializeLocalization()
        {
            LocalizationManager.Instance.AddSupportedCultures(new List<CultureInfo>
            {
                new CultureInfo("es-ES"),
                new CultureInfo("en-US"),
                new CultureInfo("pt-BR")
            });

            var localizer = new ResourceLocalizer(AppResources.ResourceManager);
            localizer.OnCultureUpdated = ci =>
            {
                // Keeps the generated AppResources class on the localizer's culture, so strings
                // read through it follow culture changes.
                AppResources.Culture = ci;
            };

            LocalizationManager.Instance.ResourceLocalizer = localizer;
        }

        internal static void Initialize()
        {
            MobileCenterHelper.Initialize(
                AndroidKey,
                IosKey,
                UwpKey);

            InitializeLocalization();

            if (IsTestEnvironment)
            {
                // Later DependencyService lookups for IBleService, such as the one in App.OnSleep,
                // then resolve to DebugBleService.
                DependencyService.Register<IBleService, DebugBleService>();
            }
        }
    }
}
