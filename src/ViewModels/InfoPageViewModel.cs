/*
 * Shows the device's BLE identifier, read once in the constructor from the registered IDeviceInfo
 * through AsBleId, and offers a command that emails it to AppSettings.EmailAddress with the app's
 * name and version in the subject.
 */
using Brarenix.Mobile.BTReader.Helpers;
using Brarenix.Mobile.Core.Helpers;
using Brarenix.Mobile.Core.Services;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Brarenix.Mobile.BTReader.ViewModels
{
    public class InfoPageViewModel: BaseViewModel
    {
        string deviceId;

        public InfoPageViewModel()
        {
            var info = CoreServicesHelper.Get<Core.Services.IDeviceInfo>();
            DeviceId = info.AsBleId();

            EmailDeviceIDCommand = new Command(() =>
            {
                var to = new List<string> { AppSettings.EmailAddress };
                var subject = $"My device id for the {AppInfo.Name} V {AppInfo.VersionString}";
                // DeviceId is read when the command runs, so any later change to it is what gets
                // sent; a null id gives an empty body.
                var body = $"{DeviceId ?? ""}";

                Email.ComposeAsync(new EmailMessage()
                {
                    To = to,
                    Subject = subject,
                    Body = body
                });
            });
        }

        public string DeviceId { 
            get => deviceId;
            set => SetValue(ref deviceId, value);
        }

        public ICommand EmailDeviceIDCommand { get; }
    }
}
