namespace Brarenix.Mobile.Core.Helpers
{
    using System;
    using Xamarin.Forms;

    /// <summary>
    /// Finds the app's services.
    /// </summary>
    public static class CoreServicesHelper
    {
        /// <summary>
        /// Gets the service registered for T; a class that nobody registers is created, an interface
        /// that nobody registers gives null.
        /// </summary>
        public static T Get<T>()
            where T : class
        {
            var type = typeof(T);
            return DependencyService.Get<T>() ?? (type.IsInterface || type.IsAbstract ? null : (T)Activator.CreateInstance(type));
        }
    }
}
