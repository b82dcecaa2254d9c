// Stands in for the phone: its HUD of short messages, printed on the console.
namespace Brarenix.Mobile.BTReader.Host
{
    using System;
    using System.Globalization;
    using Brarenix.Mobile.Core.Services;
    using Brarenix.Mobile.Core.Utilites;

    /// <summary>
    /// Prints each toast with its kind and text.
    /// </summary>
    public class ConsoleToastNotifier : IToastNotifier
    {
        /// <summary>
        /// Prints the message, with its progress when there is one.
        /// </summary>
        public void Show(string status, float progress = -1, ToastMaskType maskType = ToastMaskType.None, double timeout = -1)
        {
            var percent = progress >= 0 ? " " + progress.ToString("P0", CultureInfo.InvariantCulture) : string.Empty;
            Console.WriteLine($"[toast] info: {status}{percent}");
        }

        /// <summary>
        /// Prints the success message.
        /// </summary>
        public void ShowSuccessWithStatus(string status, double timeout)
        {
            Console.WriteLine($"[toast] success: {status}");
        }

        /// <summary>
        /// Prints the error message.
        /// </summary>
        public void ShowErrorWithStatus(string status, double timeout)
        {
            Console.WriteLine($"[toast] error: {status}");
        }
    }
}
