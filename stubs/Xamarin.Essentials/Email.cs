// Replaces Xamarin.Essentials' Email off a phone: there is no mail app, so the composed mail is printed.
namespace Xamarin.Essentials
{
    using System;
    using System.Threading.Tasks;

    /// <summary>
    /// Opens the mail composer.
    /// </summary>
    public static class Email
    {
        /// <summary>
        /// Prints the mail as the composer would show it.
        /// </summary>
        public static Task ComposeAsync(EmailMessage message)
        {
            Console.WriteLine($"[mail] To: {string.Join(", ", message.To)}");
            Console.WriteLine($"[mail] Subject: {message.Subject}");
            Console.WriteLine($"[mail] Body: {message.Body}");
            return Task.CompletedTask;
        }
    }
}
