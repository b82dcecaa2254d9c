// Stands in for the phone: it starts the app as its platform project would and takes the user's
// commands in place of the touch screen.
namespace Brarenix.Mobile.BTReader.Host
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using System.Threading;
    using Brarenix.Mobile.BTReader.Services;
    using Brarenix.Mobile.Core.Bluetooth;
    using Brarenix.Mobile.Core.Services;
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;

    /// <summary>
    /// An Android phone on the console that runs the app. The thread that calls <see cref="Start"/> is
    /// its main thread and must make every call; while a call runs, the main thread's queue is
    /// pumped and awaits that began on it resume on it.
    /// </summary>
    public class Phone
    {
        private const string Help =
            "commands: show | tap N | type N text | toggle N | pick N I | back | menu | wait S | bt off | bt on | sleep | resume | help | quit";

        /// <summary>
        /// Main-thread work runs only inside a command or a wait. After each command the queue is
        /// drained until 50 ms pass with nothing posted, or for at most one second. A timer or
        /// delay that fires later waits for the next command, unlike a phone, whose main loop runs
        /// all the time.
        /// </summary>
        private static readonly TimeSpan SettleTime = TimeSpan.FromMilliseconds(50);
        private static readonly TimeSpan MaxSettleTime = TimeSpan.FromSeconds(1);
        private static readonly PropertyInfo IsPlatformEnabledProperty = typeof(VisualElement).GetProperty(nameof(VisualElement.IsPlatformEnabled));

        private MainThreadQueue queue;
        private MainThreadSynchronizationContext context;
        private App app;
        private Page shownPage;
        private bool isAsleep;

        /// <summary>
        /// Gets the page on screen: the menu while it is open, else the current page of the navigation;
        /// null while the app is in the background.
        /// </summary>
        public Page CurrentPage => this.isAsleep ? null : LeafOf(this.app?.MainPage);

        /// <summary>
        /// Sets up the Forms platform and the platform services, creates and starts the app, and shows
        /// its first page.
        /// </summary>
        public void Start()
        {
            this.queue = new MainThreadQueue();
            this.context = new MainThreadSynchronizationContext(this.queue);
            this.OnMainThread(() =>
            {
                Device.PlatformServices = new ConsolePlatformServices(this.queue);
                Device.SetIdiom(TargetIdiom.Phone);
                if (string.IsNullOrEmpty(CultureInfo.CurrentUICulture.Name))
                {
                    // A phone always has a language; a machine without one gets American English.
                    CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("en-US");
                    CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = CultureInfo.DefaultThreadCurrentUICulture;
                }

                DependencyService.RegisterSingleton<ISystemResourcesProvider>(new SystemResourcesProvider());
                DependencyService.RegisterSingleton<IToastNotifier>(new ConsoleToastNotifier());
                DependencyService.RegisterSingleton<IDeviceInfo>(new ConsoleDeviceInfo());
                DependencyService.RegisterSingleton<IFileService>(new ConsoleFileService());
                MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) => this.ShowAlert(alert));

                Bootstrapper.IsTestEnvironment = true;
                this.app = new App();
                this.app.SendStart();
                this.Settle();
            });
        }

        /// <summary>
        /// Runs one command, then lets the main-thread work that it starts run; false for quit. Empty
        /// lines and lines that start with # do nothing; an exception of the app is printed.
        /// </summary>
        public bool Execute(string commandLine)
        {
            var goOn = true;
            this.OnMainThread(() =>
            {
                try
                {
                    goOn = this.Run(commandLine);
                }
                catch (Exception e)
                {
                    Console.WriteLine($"[exception] {e}");
                    this.Settle();
                }
            });
            return goOn;
        }

        /// <summary>
        /// Gets the screen as text, as the show command prints it.
        /// </summary>
        public string Screen()
        {
            return new ScreenRenderer(this.CurrentPage).Text;
        }

        /// <summary>
        /// Lets the app's timers, delays and main-thread work run for the given real time.
        /// </summary>
        public void Wait(TimeSpan duration)
        {
            this.OnMainThread(() => this.Pump(duration));
        }

        private bool Run(string commandLine)
        {
            var words = commandLine.Split(' ', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            if (words.Length == 0 || words[0].StartsWith("#", StringComparison.Ordinal))
            {
                return true;
            }

            switch (words[0].ToLowerInvariant())
            {
                case "quit":
                    return false;
                case "show":
                    Console.Write(this.Screen());
                    break;
                case "help":
                    Console.WriteLine(Help);
                    break;
                case "tap":
                    this.OnTarget(words, 2, target => Tap(target));
                    break;
                case "type":
                    var typed = Regex.Match(commandLine, @"^\s*\S+\s+\S+ (.*)$");
                    this.OnTarget(words, 2, target => Type(target, typed.Success ? typed.Groups[1].Value : string.Empty));
                    break;
                case "toggle":
                    this.OnTarget(words, 2, target => Toggle(target));
                    break;
                case "pick":
                    this.OnTarget(words, 3, target => Pick(target, words[2]));
                    break;
                case "back":
                    this.Back();
                    break;
                case "menu":
                    if (this.app.MainPage is FlyoutPage flyoutPage && !this.isAsleep)
                    {
                        flyoutPage.IsPresented = true;
                    }

                    break;
                case "wait" when words.Length == 2 && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
                    this.Pump(TimeSpan.FromSeconds(seconds));
                    break;
                case "bt" when words.Length == 2 && (words[1] == "on" || words[1] == "off"):
                    ((DebugBleService)DependencyService.Get<IBleService>()).IsEnabled = words[1] == "on";
                    break;
                case "sleep" when !this.isAsleep:
                    this.app.SendSleep();
                    this.isAsleep = true;
                    break;
                case "resume" when this.isAsleep:
                    this.isAsleep = false;
                    this.app.SendResume();
                    break;
                case "sleep":
                case "resume":
                    break;
                default:
                    Console.WriteLine($"[host] unknown command: {commandLine.Trim()}; {Help}");
                    break;
            }

            this.Settle();
            return true;
        }

        private static Page LeafOf(Page page)
        {
            switch (page)
            {
                case FlyoutPage flyoutPage:
                    return flyoutPage.IsPresented ? flyoutPage.Flyout : LeafOf(flyoutPage.Detail);
                case NavigationPage navigationPage:
                    return LeafOf(navigationPage.CurrentPage);
                default:
                    return page;
            }
        }

        private void ShowAlert(AlertArguments alert)
        {
            if (Application.Current != this.app)
            {
                return;
            }

            var accept = alert.Accept == null ? string.Empty : $" [{alert.Accept}]";
            Console.WriteLine($"[alert] {alert.Title}: {alert.Message}{accept} [{alert.Cancel}]");
            // Unlike a phone, which waits for the user to press a button, the alert is only
            // printed and its task completes at once with false. That is the result a tap on the
            // cancel button gives, so an alert with an accept button never gets true.
            alert.SetResult(false);
        }

        private static void Tap(object target)
        {
            switch (target)
            {
                case Button button:
                    button.SendClicked();
                    break;
                case ToolbarItem toolbarItem:
                    ((IMenuItemController)toolbarItem).Activate();
                    break;
                case ListRow row:
                    row.ListView.NotifyRowTapped(row.Index, row.Cell);
                    break;
                case Label label:
                    foreach (var gesture in label.GestureRecognizers.OfType<TapGestureRecognizer>())
                    {
                        if (gesture.Command?.CanExecute(gesture.CommandParameter) == true)
                        {
                            gesture.Command.Execute(gesture.CommandParameter);
                        }
                    }

                    break;
                default:
                    Console.WriteLine("[host] that element cannot be tapped");
                    break;
            }
        }

        private static void Type(object target, string text)
        {
            if (target is Entry entry)
            {
                entry.Text = text;
            }
            else
            {
                Console.WriteLine("[host] that element is not an entry");
            }
        }

        private static void Toggle(object target)
        {
            if (target is Switch toggle)
            {
                toggle.IsToggled = !toggle.IsToggled;
            }
            else
            {
                Console.WriteLine("[host] that element is not a switch");
            }
        }

        private static void Pick(object target, string choice)
        {
            if (!(target is Picker picker))
            {
                Console.WriteLine("[host] that element is not a picker");
            }
            else if (!int.TryParse(choice, NumberStyles.Integer, CultureInfo.InvariantCulture, out var index) || index < 0 || index >= picker.Items.Count)
            {
                Console.WriteLine($"[host] the picker has no choice {choice}");
            }
            else
            {
                picker.SelectedIndex = index;
            }
        }

        private void OnTarget(string[] words, int wordCount, Action<object> action)
        {
            if (words.Length < wordCount || !int.TryParse(words[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out var number))
            {
                Console.WriteLine($"[host] {Help}");
                return;
            }

            var targets = new ScreenRenderer(this.CurrentPage).Targets;
            if (number < 1 || number > targets.Count)
            {
                Console.WriteLine($"[host] no element [{number}] on screen");
                return;
            }

            var target = targets[number - 1];
            if (target is VisualElement visual && !visual.IsEnabled)
            {
                return;
            }

            action(target);
        }

        private void Back()
        {
            if (this.isAsleep)
            {
                return;
            }

            if (this.app.MainPage is FlyoutPage flyoutPage && flyoutPage.IsPresented)
            {
                flyoutPage.IsPresented = false;
            }
            else
            {
                // Its result is ignored. On an Android phone a back press that no page handles
                // sends the app away, while here the app stays on its page.
                this.app.MainPage.SendBackButtonPressed();
            }
        }

        private void OnMainThread(Action action)
        {
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(this.context);
            try
            {
                action();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        private void Pump(TimeSpan duration)
        {
            var end = DateTime.UtcNow + duration;
            while (true)
            {
                this.RunMainThread();
                var left = end - DateTime.UtcNow;
                if (left <= TimeSpan.Zero)
                {
                    return;
                }

                this.queue.WaitForWork(left);
            }
        }

        private void Settle()
        {
            var end = DateTime.UtcNow + MaxSettleTime;
            do
            {
                this.RunMainThread();
            }
            while (this.queue.WaitForWork(SettleTime) && DateTime.UtcNow < end);
        }

        private void RunMainThread()
        {
            do
            {
                this.queue.RunPending();
            }
            while (this.ShowCurrentPage());
        }

        private bool ShowCurrentPage()
        {
            var page = this.CurrentPage;
            if (page == this.shownPage)
            {
                return false;
            }

            var previous = this.shownPage;
            this.shownPage = page;
            if (page != null)
            {
                IsPlatformEnabledProperty.SetValue(page, true);
            }

            previous?.SendDisappearing();
            page?.SendAppearing();
            return true;
        }
    }
}
