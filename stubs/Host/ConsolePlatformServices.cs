// Stands in for the phone: the platform services that a Xamarin.Forms platform project gives to Forms.
namespace Brarenix.Mobile.BTReader.Host
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;

    /// <summary>
    /// Xamarin.Forms' view of an Android phone whose screen is the console.
    /// </summary>
    public class ConsolePlatformServices : IPlatformServices
    {
        private readonly MainThreadQueue queue;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConsolePlatformServices"/> class.
        /// </summary>
        public ConsolePlatformServices(MainThreadQueue queue)
        {
            this.queue = queue;
        }

        /// <summary>
        /// Gets whether the caller must hand its work to the main thread.
        /// </summary>
        public bool IsInvokeRequired => !this.queue.IsMainThread;

        /// <summary>
        /// Gets the platform that the app sees: Android.
        /// </summary>
        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// Gets the light theme.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        /// <summary>
        /// Queues the action for the main thread.
        /// </summary>
        public void BeginInvokeOnMainThread(Action action)
        {
            this.queue.Post(action);
        }

        /// <summary>
        /// Creates the frame clock of animations.
        /// </summary>
        public Ticker CreateTicker()
        {
            return new MainThreadTicker(this.queue);
        }

        /// <summary>
        /// Gets the loaded assemblies, where Forms looks for [Dependency] implementations.
        /// </summary>
        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        /// <summary>
        /// Gets the hexadecimal MD5 hash of the text.
        /// </summary>
        public string GetHash(string input)
        {
            return this.GetMD5Hash(input);
        }

        /// <summary>
        /// Gets the hexadecimal MD5 hash of the text.
        /// </summary>
        public string GetMD5Hash(string input)
        {
            return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();
        }

        /// <summary>
        /// Gets Android's font size, in points, of the named size.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro:
                    return 10;
                case NamedSize.Small:
                    return 14;
                case NamedSize.Medium:
                    return 17;
                case NamedSize.Large:
                    return 22;
                case NamedSize.Body:
                    return 16;
                case NamedSize.Caption:
                    return 12;
                case NamedSize.Header:
                    return 96;
                case NamedSize.Title:
                    return 24;
                case NamedSize.Subtitle:
                    return 16;
                default:
                    return 14;
            }
        }

        /// <summary>
        /// Gets no system colour: the console has none.
        /// </summary>
        public Color GetNamedColor(string name)
        {
            return Color.Default;
        }

        /// <summary>
        /// The host shows no images, so it downloads none.
        /// </summary>
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            throw new NotSupportedException("The console host loads no images.");
        }

        /// <summary>
        /// Not available: only remote images use the store, and the console shows no images.
        /// </summary>
        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            throw new NotSupportedException("The console host has no isolated storage; it shows no images.");
        }

        /// <summary>
        /// Prints the address that the phone would open.
        /// </summary>
        public void OpenUriAction(Uri uri)
        {
            Console.WriteLine($"[open] {uri}");
        }

        /// <summary>
        /// Runs the callback on the main thread after the interval, again while it returns true.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            this.queue.StartTimer(interval, callback);
        }

        /// <summary>
        /// Prints that the app asked to close.
        /// </summary>
        public void QuitApplication()
        {
            Console.WriteLine("[quit] the app asks to close");
        }

        /// <summary>
        /// Gets an empty size: the console draws text, not native views.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            return new SizeRequest(Size.Zero);
        }
    }
}
