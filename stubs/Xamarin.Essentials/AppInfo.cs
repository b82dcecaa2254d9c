// Replaces Xamarin.Essentials' AppInfo off a phone: it reads the running app's assembly.
namespace Xamarin.Essentials
{
    using System;
    using System.Reflection;
    using Xamarin.Forms;

    /// <summary>
    /// Name and version of the running app.
    /// </summary>
    public static class AppInfo
    {
        private static Assembly AppAssembly => Application.Current?.GetType().Assembly ?? Assembly.GetEntryAssembly();

        /// <summary>
        /// Gets the app's title.
        /// </summary>
        public static string Name => AppAssembly.GetCustomAttribute<AssemblyTitleAttribute>()?.Title;

        /// <summary>
        /// Gets the app's file version.
        /// </summary>
        public static string VersionString => AppAssembly.GetCustomAttribute<AssemblyFileVersionAttribute>()?.Version;

        /// <summary>
        /// Gets the app's build number, the last part of its version.
        /// </summary>
        public static string BuildString => AppAssembly.GetName().Version.Revision.ToString();

        /// <summary>
        /// Prints that the phone's settings of the app would open.
        /// </summary>
        public static void ShowSettingsUI()
        {
            Console.WriteLine($"[settings] the phone's settings of {Name} open");
        }
    }
}
