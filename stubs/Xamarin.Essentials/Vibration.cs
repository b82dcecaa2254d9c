// Replaces Xamarin.Essentials' Vibration off a phone: there is no motor, so it prints a line.
namespace Xamarin.Essentials
{
    using System;

    /// <summary>
    /// Vibrates the phone.
    /// </summary>
    public static class Vibration
    {
        /// <summary>
        /// Prints the vibration and its length.
        /// </summary>
        public static void Vibrate(double duration)
        {
            Console.WriteLine($"[vibrate] {duration} ms");
        }
    }
}
