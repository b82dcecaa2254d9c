/*
 * Builds a feedback email to AppSettings.EmailAddress with the app's name and version in the
 * subject and hands it to the platform email composer. When IncludeLogs is set, the entries
 * returned by LogsCacheHelper.GetLogs(1000) become the body, one per line under a "Logs:" heading.
 */
using System.Collections.Generic;
using System.Linq;
using Brarenix.Mobile.BTReader.Helpers;
using Brarenix.Mobile.Core.Helpers;
using System.Text;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Brarenix.Mobile.BTReader.ViewModels
{
    public class HelpAndFeedbackPageViewModel : BaseViewModel
    {
        #region Instance Variables
        bool includeLogs;
        ICommand sendFeedbackCommand;
        #endregion

        #region Settings
        public bool IncludeLogs
        {
            get => includeLogs;
            set => SetValue(ref includeLogs, value);
        }
        #endregion

        #region Commands
        /// <summary>
        /// Sends an email to a predefined email address
        /// </summary>
        public ICommand SendFeedbackCommand => sendFeedbackCommand ?? (sendFeedbackCommand = new Command(() =>
        {
            //Format the email's to, subject, and body
            var to = new List<string> { AppSettings.EmailAddress };
            var subject = $"Feedback for {AppInfo.Name} V {AppInfo.VersionString}";

            var msg = new EmailMessage()
            {
                Subject = subject,
                To = to
            };

            //Check if the user requested to send the Errors logs
            if (IncludeLogs)
            {
                var logs = LogsCacheHelper.GetLogs(1000);
                // With no log entries, or with IncludeLogs off, Body stays unset and only the
                // subject and recipient are filled in.
                if (logs.Any())
                {
                    var sb = new StringBuilder();
                    sb.AppendLine("Logs:");

                    foreach(var item in logs)
                    {
                        // Each entry is written with its own ToString, so the body's format
                        // depends on the log entry type.
                        sb.AppendLine(item.ToString());
                    }

                    msg.Body = sb.ToString();
                }
           }

            //Send the email
            Email.ComposeAsync(msg);
        }));
        #endregion
        #region Ctor
        public HelpAndFeedbackPageViewModel() { }
        #endregion
    }

}
