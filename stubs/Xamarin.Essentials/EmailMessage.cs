// Replaces Xamarin.Essentials' EmailMessage off a phone.
namespace Xamarin.Essentials
{
    using System.Collections.Generic;

    /// <summary>
    /// A mail to compose.
    /// </summary>
    public class EmailMessage
    {
        /// <summary>
        /// Gets or sets the recipients.
        /// </summary>
        public List<string> To { get; set; }

        /// <summary>
        /// Gets or sets the subject.
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// Gets or sets the body.
        /// </summary>
        public string Body { get; set; }
    }
}
