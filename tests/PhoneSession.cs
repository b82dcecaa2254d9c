using System;
using System.IO;
using System.Linq;
using Brarenix.Mobile.BTReader.Helpers;
using Brarenix.Mobile.BTReader.Host;
using Brarenix.Mobile.BTReader.ViewModels;
using Brarenix.Mobile.Core.Bluetooth;
using Brarenix.Mobile.Core.L10N;
using Brarenix.Mobile.Core.Model;
using Xamarin.Essentials;
using Xamarin.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Brarenix.Mobile.BTReader.Tests
{
    /// <summary>
    /// The app started on the console phone with fresh preferences, its printed output captured.
    /// </summary>
    public sealed class PhoneSession : IDisposable
    {
        private readonly StringWriter output = new StringWriter();
        private readonly TextWriter console = Console.Out;

        public PhoneSession(bool acceptEula = true, string preferences = null)
        {
            Preferences.FilePath = preferences ?? Path.Combine(Path.GetTempPath(), $"btreader-{Guid.NewGuid()}.txt");
            LocalizationManager.Instance.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            if (acceptEula)
            {
                AppSettings.EULA.TermsAccepted = EULATerms.Accepted;
            }

            Console.SetOut(TextWriter.Synchronized(this.output));
            this.Phone.Start();
        }

        public Phone Phone { get; } = new Phone();

        public string Output => this.output.ToString();

        public string Screen => this.Phone.Screen();

        public string[] Rows => this.Screen.Split('\n').Where(line => line.Contains("row:")).ToArray();

        public Page Page => this.Phone.CurrentPage;

        public DebugBleService Ble => (DebugBleService)DependencyService.Get<IBleService>();

        public INavigation Navigation => ((FlyoutPage)Application.Current.MainPage).Detail.Navigation;

        public static string Text(string key) => LocalizationManager.Instance.ResourceLocalizer[key];

        public void Do(params string[] commands)
        {
            foreach (var command in commands)
            {
                this.Phone.Execute(command);
            }
        }

        /// <summary>
        /// Gets the number of the first element on screen whose line holds the text.
        /// </summary>
        public string NumberOf(string text)
        {
            var line = this.Screen.Split('\n').First(l => l.Contains(text));
            return line.Substring(1, line.IndexOf(']') - 1);
        }

        public void Wait(double seconds) => this.Phone.Wait(TimeSpan.FromSeconds(seconds));

        /// <summary>
        /// Lets the app run until the condition holds, for at most 15 s, then a little longer for its main-thread work.
        /// </summary>
        public void WaitFor(Func<bool> condition)
        {
            for (var waited = 0; waited < 150 && !condition(); waited++)
            {
                this.Wait(0.1);
            }

            this.Wait(0.3);
        }

        /// <summary>
        /// Taps the reader's row, verifies its password and waits for its settings.
        /// </summary>
        public void OpenReader(DebugReader reader, string password = null)
        {
            this.Do("tap " + this.NumberOf("row: " + (reader.Name ?? "Signal")), "type 1 " + (password ?? reader.Password.ToString()), "tap 2");
            this.WaitFor(() => !(this.Page?.BindingContext is ReaderSettingsViewModel settings) || settings.HasReaderSettings);
        }

        /// <summary>
        /// Taps Configuration on the reader's settings and waits for the reader's configuration.
        /// </summary>
        public ReaderConfigurationViewModel OpenConfiguration()
        {
            this.Do("tap 4");
            this.WaitFor(() => (this.Page?.BindingContext as ReaderConfigurationViewModel)?.HasReaderConfiguration == true);
            return (ReaderConfigurationViewModel)this.Page.BindingContext;
        }

        public void Dispose()
        {
            Console.SetOut(this.console);
        }
    }
}
