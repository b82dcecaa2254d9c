/*
 * Main-page view model: it subscribes to a BLE service's events in its constructor, keeps an
 * observable list of detected devices, and works out which of the EULA, Bluetooth-off, permissions
 * or device-list views to show. When the page appears, it pushes the EULA page once per process if
 * the terms are not accepted. It then starts a loop that calls Start on the service and refreshes
 * the permission state every five seconds while the page is active. When the page disappears, it
 * stops the service. Device additions and removals run on the main thread under one shared lock,
 * which AllDevicesData also takes to copy the list. Choosing a device runs a password check before
 * the reader settings page is pushed.
 */
using Brarenix.Mobile.Core.Bluetooth;
using Brarenix.Mobile.Core;
using Brarenix.Mobile.Core.L10N;
using Brarenix.Mobile.Core.Logging;
using Brarenix.Mobile.Core.Helpers;
using Brarenix.Mobile.Core.Services;
using Brarenix.Mobile.BTReader.Helpers;
using Brarenix.Mobile.BTReader.Views;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

using Xamarin.Forms;
using Xamarin.Essentials;

namespace Brarenix.Mobile.BTReader.ViewModels
{
	public class MainPageViewModel : BaseViewModel
	{
		#region Static properties

		private static ILogger Logger = LoggerFactory.CreateLogger("Logger");
		/// <summary>
		/// Static, so the value lasts across instances; after the first OnAppearing it stays true
		/// for the rest of the process.
		/// </summary>
		private static bool EulaShowed { get; set; }

		#endregion Static properties

		#region Private fields

		/// <summary>
		/// Starts true, so the device list shows rather than the Bluetooth-off view until a
		/// StateChanged event says otherwise.
		/// </summary>
		private bool isBleEnabled = true; 
		private bool isEULAVisible = false;
		
		private bool hasRequiredPermissions = true;
		private bool isSearchingForDevicesVisible = true;

		private BLEDeviceDataViewModel selectedDevice = null;
		private ICommand readerSettingsCommand;
		private ICommand showBluetoothSettingsCommand;
		private ICommand showApplicationSettingsCommand;
		private ICommand showEulaCommand;

		/// <summary>
		/// Stops a second OnAppearing from starting another polling loop while one is still
		/// running.
		/// </summary>
		private bool IsMonitoring;

		#endregion Private fields

		#region Private properties 

		private IDialogService DialogService { get; set; }
		private IBleService BleService { get; set; }

		/// <summary>
		/// Shared by AllDevicesData, ClearBleDevices and AddBleDevice, so the list is never read or
		/// changed by two of them at once.
		/// </summary>
		private object lockFoundDevices { get; set; } = new object();
		private ObservableCollection<BLEDeviceDataViewModel> foundDevices = new ObservableCollection<BLEDeviceDataViewModel>();
		#endregion Private properties 

		#region Public properties 

		public bool IsBleEnabled
		{
			get => isBleEnabled;
			set
			{
				// IsBluetoothStateVisible, NeedRequiredPermissions and IsDevicesVisible are worked
				// out from this flag and have no setters, so a change must also notify them.
				SetValue(ref isBleEnabled, value);
				OnPropertiesChanged();
			}
		}
		public bool IsEULAVisible
		{
			get => isEULAVisible;
			set
			{
				SetValue(ref isEULAVisible, value);
				OnPropertiesChanged();
			}
		}

		public bool IsBluetoothStateVisible => !IsEULAVisible && !IsBleEnabled;

		/// <summary>
		/// Views take precedence in order: EULA, then Bluetooth off, then permissions. For example,
		/// with terms accepted, BLE enabled and permissions missing, this is true and
		/// IsDevicesVisible is also true.
		/// </summary>
		public bool NeedRequiredPermissions => !IsEULAVisible && !IsBluetoothStateVisible && !HasRequiredPermissions;

		private bool HasRequiredPermissions 
		{
			get => hasRequiredPermissions;
			set
			{
				SetValue(ref hasRequiredPermissions, value);
				OnPropertiesChanged();
			}
		}

		public bool IsDevicesVisible => !IsEULAVisible && IsBleEnabled;

		public bool IsSearchingForDevicesVisible
		{
			get => isSearchingForDevicesVisible;
			set => SetValue(ref isSearchingForDevicesVisible, value);
		}
		
		public ObservableCollection<BLEDeviceDataViewModel> FoundDevices
		{
			get => foundDevices;
			set => SetValue(ref foundDevices, value);
		}

		public IList<BleDeviceData> AllDevicesData
		{
			get
			{
				IList<BleDeviceData> data = null;
				lock (lockFoundDevices)
				{
					// Copied into an array under the lock, so callers can enumerate it while the
					// main thread keeps adding and removing devices.
					data = FoundDevices.Select((vm) => vm.Data).ToArray();
				}
				return data;
			}
		}

		public BLEDeviceDataViewModel SelectedDevice
		{
			get => selectedDevice;
			set => SetValue(ref selectedDevice, value);
		}

		public ICommand ReaderSettingsCommand => readerSettingsCommand ?? (readerSettingsCommand =
			new Command<BLEDeviceDataViewModel>(async device => 
			{
				// Until the terms are accepted, tapping a device only shows a toast and vibrates.
				if ( AppSettings.EULA.TermsAccepted != Brarenix.Mobile.Core.Model.EULATerms.Accepted)
				{
					MainThread.BeginInvokeOnMainThread(() =>
					{
						CoreServicesHelper.Get<IToastNotifier>().ShowSuccessWithStatus(LocalizedStrings["MustAcceptEULA"], 1000);
						Vibration.Vibrate(500);
					});
					await Task.Delay(10).ConfigureAwait(false);
				}
				else
				{
					var dialogService = DependencyService.Get<IDialogService>();

					var readerPasswordPage = new PasswordSettingsPage();
					// changePassword is false, so the page only verifies the password; the command
					// it sends carries the current value as the new one.
					var vm = new PasswordSettingsViewModel(device.Data, changePassword: false);
					readerPasswordPage.BindingContext = vm;
					await dialogService.PushAsync(readerPasswordPage, animated: false).ConfigureAwait(true);

					// Completes with Confirmed after a successful reply from the reader, or with
					// Canceled from the page's cancel command.
					var confirmationResult = await vm.WaitAsync().ConfigureAwait(true);
					if (confirmationResult != PasswordConfirmationResult.Confirmed)
					{
						await dialogService.PopAsync(animated: false).ConfigureAwait(true);
					}
					else
					{
						try
						{
							var readerSettingsPage = new ReaderSettingsPage();
							readerSettingsPage.BindingContext = new ReaderSettingsViewModel(device.Data);
							await dialogService.PushAsync(readerSettingsPage, animated: false).ConfigureAwait(true);
						}
						finally
						{
							// Runs even if pushing the settings page throws, and takes the
							// password page off the stack, so going back from reader settings
							// returns to the main page.
							dialogService.RemovePage(readerPasswordPage);
						}
					}
				}
				// Reached on every path, so the selection is reset after each tap.
				SelectedDevice = null;
			}));		

		public ICommand ShowBluetoothSettingsCommand => showBluetoothSettingsCommand ?? (showBluetoothSettingsCommand =
			new Command(() => 
			{
				BleService?.OpenSettings();
			}));

		public ICommand ShowApplicationSettingsCommand => showApplicationSettingsCommand ?? (showApplicationSettingsCommand =
			new Command(() => 
			{
				AppInfo.ShowSettingsUI();
			}));

		public ICommand ShowEulaCommand => showEulaCommand ?? (showEulaCommand =
			new Command(async () =>
			{
				await Task.Delay(1_000);
				await DialogService.PushAsync(new EULAPage(), animated: false);
			}));

		#endregion Public properties 

		#region Overrides
		protected override void OnAppearing()
		{
			base.OnAppearing();

			// Checked on every appearance, but the EULA page is pushed only on the first one in
			// the process.
			IsEULAVisible = AppSettings.EULA.TermsAccepted != Brarenix.Mobile.Core.Model.EULATerms.Accepted;
			if (IsEULAVisible && !EulaShowed)  
			{
				ShowEulaCommand.Execute(null); 
			}

			EulaShowed = true;
			// Not awaited, so OnAppearing returns while the loop runs in the background.
			MonitorBleService().ConfigureAwait(false);
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			StopBleService().ConfigureAwait(false);
		}

		#endregion Overrides

		#region Constructor
		public MainPageViewModel()
		{
			BleService = DependencyService.Get<IBleService>();
			DialogService = DependencyService.Get<IDialogService>();

			BleService.RssiFilter = (int)AppSettings.BLE.RangeOfDetectionOption;
			BleService.DeviceDetectionStateChanged += BleService_DeviceDetectionStateChanged;
			BleService.StateChanged += BleService_StateChanged;
			BleService.DeviceDetected += BleService_DeviceDetected;
		}
		#endregion Constructor

		#region BleService
		/// <summary>
		/// Each pass calls Start, copies the service's permission state, waits five seconds and
		/// checks IsActive again. The loop can therefore run up to five seconds after the page
		/// disappears.
		/// </summary>
		private async Task MonitorBleService()
		{
			if (!IsMonitoring)
			{
				while (IsActive) // Execute while page active only.
				{
					IsMonitoring = true;
					await StartBleService().ConfigureAwait(false);
					HasRequiredPermissions = BleService.HasRequiredPermissions;
					OnPropertyChanged(nameof(NeedRequiredPermissions));
					await Task.Delay(TimeSpan.FromSeconds(5));
				}
				IsMonitoring = false;
			}						
		}

		private async Task StartBleService()
		{
			if (!IsActive)
			{
				return;
			}

			try
			{
				await BleService.Start().ConfigureAwait(false);
			}
			catch (NotSupportedException)
			{
				await MainThread.InvokeOnMainThreadAsync(async () =>
				{
					await DialogService.DisplayAlertAsync("Access Admin", LocalizedStrings["BluetoothIsNotSupported"], LocalizedStrings["OK"])
						.ConfigureAwait(false);
				}).ConfigureAwait(false);
			}
			catch (Exception e)
			{
				Logger.Error(e);
			}
		}

		private async Task StopBleService()
		{
			await BleService.Stop().ConfigureAwait(true);
		}

		private void ClearBleDevices(bool allDevices = false)
		{
			MainThread.BeginInvokeOnMainThread(() =>
			{
				lock (lockFoundDevices)
				{
					if (allDevices)
					{
						FoundDevices.Clear();
					}
					else
					{
						// A device counts as stale after 1.5 scan timeouts. With a 10 s scan
						// timeout the limit is 15 s, so a device last updated 16 s ago is removed.
						var timeoutSeconds = BTReaderSettings.Timeouts.Scan.TotalSeconds * 1.5;
						var now = DateTime.Now;
						var outdated = 
							from d in FoundDevices
							where (now.Subtract(d.UpdatedAt).TotalSeconds > timeoutSeconds)
							select d;

						// The query is copied before removal, because removing items while
						// enumerating the collection would throw.
						foreach (var o in outdated.ToArray())
						{
							FoundDevices.Remove(o);
						}
					}
					// The searching view shows again only when the list is empty.
					IsSearchingForDevicesVisible = !FoundDevices.Any();
				}
			});
		}
		
		private void AddBleDevice(BLEDeviceDataViewModel e)
		{
			MainThread.BeginInvokeOnMainThread(() =>
			{
				lock (lockFoundDevices)
				{
					IsSearchingForDevicesVisible = false;
					// Devices are matched by Address; a repeat detection updates the existing
					// entry in place instead of adding a duplicate.
					var existing = FoundDevices.FirstOrDefault(d => d.Address == e.Address);
					if (existing == null)
					{
						FoundDevices.Add(e);
					}
					else
					{
						existing.Update(e);
					}
					FoundDevices.Sort();
				}
			});
		}
		#endregion BleService

		#region BleService Events

		private void BleService_DeviceDetectionStateChanged(object sender, BleDeviceDetectionEventArgs e)
		{
			switch (e.State)
			{
				// Each new detection round prunes stale devices; End and any other state are
				// ignored.
				case BleDeviceDetectionState.Begin:
					ClearBleDevices();
					break;
				case BleDeviceDetectionState.End:
					break;
				default:
					break;
			}
		}

		private void BleService_DeviceDetected(object sender, BleDeviceEventArgs e)
		{
			var device = e.Device;
			Logger.Debug($"BLE device detected - {device.Name}, {device.Address}, {device.RSSI}");
			AddBleDevice(new BLEDeviceDataViewModel(device));
		}
		
		private void BleService_StateChanged(object sender, BleStateEventArgs e)
		{
			Logger.Debug($"BLE state changed - Enabled:{e.Enabled}, {e.Description}");

			if (!e.Enabled)
			{
				// With Bluetooth off, every device is dropped, not just the stale ones.
				ClearBleDevices(allDevices: true);
			}
			else if ( !BleService.IsRunning && Device.RuntimePlatform == Device.iOS) // Retry restart service on iOS in case the user enable ble after the app is already running.
			{
				// On iOS, the service is started again when BLE is enabled and the service is not
				// running; on other platforms the monitoring loop's next pass does it.
				StartBleService().ConfigureAwait(false);
			}

			IsBleEnabled = e.Enabled;
		}

		#endregion BleService Events
	}
}
