// Replaces Xamarin.Essentials' MainThread off a phone: it hands the work to Xamarin.Forms' main thread.
namespace Xamarin.Essentials
{
    using System;
    using System.Threading.Tasks;
    using Xamarin.Forms;

    /// <summary>
    /// Runs code on the app's main thread.
    /// </summary>
    public static class MainThread
    {
        /// <summary>
        /// Queues the action on the main thread.
        /// </summary>
        public static void BeginInvokeOnMainThread(Action action)
        {
            Device.BeginInvokeOnMainThread(action);
        }

        /// <summary>
        /// Runs the function on the main thread and completes when its task does.
        /// </summary>
        public static Task InvokeOnMainThreadAsync(Func<Task> function)
        {
            return Device.InvokeOnMainThreadAsync(function);
        }
    }
}
