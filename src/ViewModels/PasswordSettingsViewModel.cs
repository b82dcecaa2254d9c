/*
 * View model for a page that verifies a reader's eight-digit password, or changes it when
 * changePassword is true. EditPasswordCommand parses the digits, queues a device command for the
 * reader's address and calls Execute on the reader. The reply arrives through the BLE service's
 * MessageRecieved event. An edit-password reply whose first payload item is 1 completes the task
 * from WaitAsync with Confirmed; CancelCommand completes it with Canceled. The handler is removed
 * on success or when the page disappears.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

using Xamarin.Essentials;
using Xamarin.Forms;

using Brarenix.Mobile.Core.Helpers;
using Brarenix.Mobile.Core.Bluetooth;
using Brarenix.Mobile.Core.Bluetooth.Commands;
using Brarenix.Mobile.Core.Logging;
using Brarenix.Mobile.Core.Services;
using Brarenix.Mobile.Core.L10N;
using Brarenix.Mobile.BTReader.Resources;

namespace Brarenix.Mobile.BTReader.ViewModels
{
	public class PasswordSettingsViewModel : BaseViewModel
	{
		#region Static properties

		private static ILogger Logger = LoggerFactory.CreateLogger("Logger");

		const int PasswordLength = 8;

		/// <summary>
		/// A password is exactly eight of the digits 0 to 9, which int.Parse reads.
		/// </summary>
		private static bool IsPassword(string value) => value?.Length == PasswordLength && value.All(c => c >= '0' && c <= '9');
		#endregion Static properties

		#region Finals

		private const int EditPasswordMessageType = BleMessageTypes.EditPassword;
		private const int ProcessedResult = 1;

		#endregion Finals

		#region Fields

		private BleDeviceData reader;
		private string currentPassword = string.Empty;
		private string newPassword = string.Empty;
		private Command editPasswordCommand;
		private ICommand cancelCommand;

		/// <summary>
		/// TrySetResult ignores every attempt after the first and the source is never replaced, so
		/// each instance reports one outcome only.
		/// </summary>
		private volatile TaskCompletionSource<PasswordConfirmationResult> tcs = new TaskCompletionSource<PasswordConfirmationResult>();

		#endregion Fields

		#region Public Properties

		public BleDeviceData Reader
		{
			get => reader;
			set => SetValue(ref reader, value);
		}
		/// <summary>
		/// Only a null name falls back to the default; a name of only spaces trims to an empty
		/// string.
		/// </summary>
		public string ReaderName => Reader.Name?.Trim() ?? "Door (Unlabeled)";
		
		public bool CanChangePassword { get; set; }

		public string EditPasswordText => CanChangePassword ? LocalizedStrings["UpdatePassword"] : LocalizedStrings["VerifyPassword"];

		public string CurrentPassword
		{
			get => currentPassword;
			set
			{
				// Longer input is not stored. The notification sends the old value back to the
				// bound entry, so typing a ninth digit after "12345678" leaves "12345678".
				if (value?.Length > PasswordLength)
				{
					OnPropertyChanged(nameof(CurrentPassword)); // Temp fix to clear char in screen that is not handle by database convertor.
				}
				else
				{
					SetValue(ref currentPassword, value);
				}
				// Refreshed on every keystroke so the button enables only at exactly eight
				// digits.
				EditPasswordCommand.ChangeCanExecute();
			}
		}
		public string NewPassword 
		{
			get => newPassword;
			set
			{
				if (value?.Length > PasswordLength)
				{
					OnPropertyChanged(nameof(NewPassword)); // Temp fix to clear char in screen that is not handle by database convertor.
				}
				else
				{
					SetValue(ref newPassword, value);
				}
				EditPasswordCommand.ChangeCanExecute();
			}
		}

		public Command EditPasswordCommand => editPasswordCommand ?? (editPasswordCommand =
			new Command(() =>
			{
				// The can-execute check guarantees exactly eight digits, so parsing cannot fail;
				// the largest value, 99999999, fits in an int.
				var currentPasswordValue = int.Parse(CurrentPassword, CultureInfo.InvariantCulture);

				// In verify mode, the new value equals the current one.
				var newPasswordValue = currentPasswordValue;
				if (CanChangePassword) 
				{
					newPasswordValue = int.Parse(NewPassword, CultureInfo.InvariantCulture);
				}

				var command = new EditPasswordCommand(currentPasswordValue, newPasswordValue);
				BleCommandHelper.EnqueuCommandForDevice(reader.Address, command);
				reader.Execute();
			}, () =>
			{
				// For example, "1234567" fails; in change mode both fields must be eight digits.
				return IsPassword(CurrentPassword) && (!CanChangePassword || IsPassword(NewPassword));
			}));

		public ICommand CancelCommand => cancelCommand ?? (cancelCommand = 
			new Command(() => 
			{
				tcs.TrySetResult(PasswordConfirmationResult.Canceled);
			}));

		#endregion Public Properties

		#region Private Properties

		private IBleService BleService { get; set; }

		#endregion Private Properties

		#region Public Methods 

		public Task<PasswordConfirmationResult> WaitAsync()
		{
			return tcs.Task;
		}

		#endregion Public Methods 
		
		#region Constructor
		public PasswordSettingsViewModel(BleDeviceData reader, bool changePassword)
		{
			Reader = reader;
			CanChangePassword = changePassword;

			BleService = DependencyService.Get<IBleService>();
			BleService.MessageRecieved += BleService_MessageRecieved;
		}
		#endregion Constructor
		
		#region Overrides
		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			// Removes the handler so the BLE service stops calling this instance.
			BleService.MessageRecieved -= BleService_MessageRecieved;
		}

		#endregion Overrides

		#region BleService Event Handlers
		private void BleService_MessageRecieved(object sender, BleProtocolMessageEventArgs e)
		{
			var message = e.Message;
			if (message?.MessageType != EditPasswordMessageType)
			{
				return;
			}

			// The null-conditional chain makes a missing payload count as failure.
			var isSuccess = (message?.Payload?.FirstOrDefault() == ProcessedResult);
			var passwordAction = CanChangePassword ? LocalizedStrings["PasswordUpdated"] : LocalizedStrings["PasswordConfirmed"];
			Logger.Debug($"{passwordAction} message recieved, Success:{isSuccess} => {e.Message}");

			MainThread.BeginInvokeOnMainThread(() =>
			{
				var toastNotifier = CoreServicesHelper.Get<IToastNotifier>();
				if (isSuccess)
				{
					toastNotifier.ShowSuccessWithStatus($"{passwordAction}!", 1000);
				}
				else
				{
					toastNotifier.ShowErrorWithStatus(LocalizedStrings["PasswordInvalid"], 1000);
				}
				Vibration.Vibrate(500);
			});

			// On failure the handler stays subscribed and the task stays pending, so the user can
			// try again.
			if (!isSuccess)
			{
				return;
			}

			// Removed before completing the task, so later replies cannot show a second toast.
			BleService.MessageRecieved -= BleService_MessageRecieved;
			tcs.TrySetResult(PasswordConfirmationResult.Confirmed);
		}
		#endregion BleService Event Handlers
	}
}
