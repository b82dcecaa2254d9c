/*
 * Backs the settings page for one Bluetooth reader. On construction it polls the reader for its
 * settings in the background and fills in the address, type and feature flags from the reply. It
 * also offers commands that rename, identify or activate the reader, or that open the password,
 * configuration and firmware pages. Every reader command goes through ExecuteReaderCommand, which
 * queues it for the reader's address and then calls Execute on the reader. Replies and send
 * confirmations arrive through BleService events: each handler is attached just before a request,
 * detaches itself on its first call, and is also removed when the page disappears.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Brarenix.Mobile.Core.Bluetooth;
using Brarenix.Mobile.Core.Bluetooth.Commands;
using Brarenix.Mobile.Core.Helpers;
using Brarenix.Mobile.Core.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Brarenix.Mobile.BTReader.ViewModels
{
    using System.Linq;

    public class ReaderSettingsViewModel : BaseViewModel
    {
        /// <summary>
        /// This phone's id in BLE form, set once in the constructor and sent with the activate
        /// command.
        /// </summary>
        private readonly string DeviceId;

        private IDialogService DialogService { get; set; }
        private IBleService BleService { get; set; }

        private BleDeviceData reader;

        public BleDeviceData Reader
        {
            get => reader;
            set => SetValue(ref reader, value);
        }
        
        private bool hasReaderSettings;
        /// <summary>
        /// Becomes true once a settings reply is parsed, and the background polling loop in the
        /// constructor ends when it reads true.
        /// </summary>
        public bool HasReaderSettings
        {
            get => hasReaderSettings;
            set
            {
                SetValue(ref hasReaderSettings, value);
                OnPropertiesChanged();
            }
        }

        private string readerName;
        /// <summary>
        /// A name longer than 23 characters is not stored: the setter only raises a change
        /// notification, so bindings read the previous name back. Null counts as length zero and is
        /// stored.
        /// </summary>
        public string ReaderName
        {
            get => readerName;
            set
            {
                if ((value?.Length ?? 0) > 23)
                {
                    OnPropertyChanged();
                    return;
                }

                SetValue(ref readerName, value);
            }
        }

        private string readerType;
        public string ReaderType
        {
            get => readerType;
            set => SetValue(ref readerType, value);
        }
        
        private bool enableReaderConfiguration;
        public bool EnableReaderConfiguration
        {
            get => enableReaderConfiguration;
            set => SetValue(ref enableReaderConfiguration, value);
        }

        private bool enableReaderUpdateFirmware;
        public bool EnableReaderUpdateFirmware
        {
            get => enableReaderUpdateFirmware;
            set => SetValue(ref enableReaderUpdateFirmware, value);
        }

        private string readerAddress;
        public string ReaderAddress
        {
            get => readerAddress;
            set => SetValue(ref readerAddress, value);
        }

        private ICommand renameReaderCommand;

        /// <summary>
        /// The name is trimmed through the setter before sending, so the stored value and the one
        /// in RenameCommand match; for example, "  Front  " becomes "Front".
        /// </summary>
        public ICommand RenameReaderCommand => this.renameReaderCommand ??= new Command(() =>
        {
            this.ReaderName = this.ReaderName?.Trim();
            var command = new RenameCommand(this.ReaderName);
            this.ExecuteReaderCommand(command);
        });

        private ICommand identifyReaderCommand;

        public ICommand IdentifyReaderCommand => this.identifyReaderCommand ??= new Command(() =>
        {
            var command = new IdentifyCommand();
            this.ExecuteReaderCommand(command);
        });

        private ICommand activateReaderCommand;

        public ICommand ActivateReaderCommand => this.activateReaderCommand ??= new Command(() =>
        {
            // Activation carries this phone's BLE id, not the reader's.
            var command = new ActivateCommand(this.DeviceId);
            this.ExecuteReaderCommand(command);
        });

        private ICommand editPasswordReaderCommand;

        /// <summary>
        /// Opens the password page and waits for its result. The page is popped in either case, and
        /// a confirmed change also clears the stack back to the root page.
        /// </summary>
        public ICommand EditPasswordReaderCommand => this.editPasswordReaderCommand ??= new Command(async () =>
        {
            var dialogService = DependencyService.Get<IDialogService>();
            var page = new Brarenix.Mobile.BTReader.Views.PasswordSettingsPage();
            var vm = new PasswordSettingsViewModel(this.reader, true);
            page.BindingContext = vm;
            await dialogService.PushAsync(page, false);
            var result = await vm.WaitAsync();
            await dialogService.PopAsync(false);

            if (result == PasswordConfirmationResult.Confirmed)
            {
                await dialogService.PopToRootAsync(false);
            }
        });

        private ICommand updateConfigurationReaderCommand;

        /// <summary>
        /// Unlike the password flow, the configuration and firmware commands push their page and
        /// return without waiting for a result.
        /// </summary>
        public ICommand UpdateConfigurationReaderCommand => this.updateConfigurationReaderCommand ??= new Command(async () =>
        {
            var dialogService = DependencyService.Get<IDialogService>();
            var page = new Brarenix.Mobile.BTReader.Views.ReaderConfigurationPage();
            var vm = new ReaderConfigurationViewModel(reader);
            page.BindingContext = vm;
            await dialogService.PushAsync(page, false);
        });

        private ICommand updateFirmwareReaderCommand;

        public ICommand UpdateFirmwareReaderCommand => this.updateFirmwareReaderCommand ??= new Command(async () =>
        {
            var dialogService = DependencyService.Get<IDialogService>();
            var page = new Brarenix.Mobile.BTReader.Views.FirmwareUpdatePage();
            var vm = new FirmwareUpdateViewModel(reader);
            page.BindingContext = vm;
            await dialogService.PushAsync(page, false);
        });

        private void GetReaderSettings()
        {
            var command = new GetSettingsCommand();
            // Removing before adding keeps at most one subscription of this handler, even though
            // the polling loop calls this method every two seconds.
            this.BleService.MessageRecieved -= this.BleService_MessageRecieved;
            this.BleService.MessageRecieved += this.BleService_MessageRecieved;
            this.ExecuteReaderCommand(command);
        }

        /// <summary>
        /// The command is queued for the reader's address before Execute is called on the reader.
        /// MessageSent is attached once, with the same remove-then-add step.
        /// </summary>
        private void ExecuteReaderCommand(BleCommand bleCommand)
        {
            BleCommandHelper.EnqueuCommandForDevice(this.reader.Address, bleCommand);
            this.BleService.MessageSent -= this.BleService_MessageSent;
            this.BleService.MessageSent += this.BleService_MessageSent;
            this.reader.Execute();
        }
        
        private void BleService_MessageRecieved(object sender, BleProtocolMessageEventArgs e)
        {
            // The handler detaches on the first message of any type. A non-settings message leaves
            // HasReaderSettings false, so the next polling pass attaches the handler again.
            this.BleService.MessageRecieved -= this.BleService_MessageRecieved;
            var message = e.Message;
            if (message.MessageType != BleMessageTypes.ReaderSettings)
            {
                return;
            }

            // The payload starts with six address bytes, which are formatted as colon-separated
            // hex pairs: bytes 0A 1B 2C 3D 4E 5F give "0A:1B:2C:3D:4E:5F".
            this.ReaderAddress = System.BitConverter.ToString(message.Payload, 0, 6).Replace("-", ":");
            // The bytes after the address hold the type as ASCII, padded with NUL bytes; "ABC
            // \0\0" first loses its NULs and then its trailing space, ending as "ABC".
            this.ReaderType = message.Payload.Skip(6).FromAsciiBytes().TrimEnd('\0').Trim();

            // Configuration is offered only for types in the supported list, matched in lower
            // case, and firmware update stays off in every case here.
            this.EnableReaderConfiguration = BTReaderSettings.Configuration.SupportedDevices.Contains(this.ReaderType.ToLowerInvariant());
            this.EnableReaderUpdateFirmware = false;

            // Setting this stops any further settings requests from the polling loop.
            this.HasReaderSettings = true;

            // Toast and vibration are posted to the main thread, where UI calls belong.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                CoreServicesHelper.Get<IToastNotifier>().ShowSuccessWithStatus(LocalizedStrings["SettingsConfirmed"], 1000);
                Vibration.Vibrate(500);
            });
        }

        private void BleService_MessageSent(object sender, BleProtocolMessageEventArgs e)
        {
            // Detaching on the first sent message means each attachment yields at most one
            // "request sent" toast.
            this.BleService.MessageSent -= this.BleService_MessageSent;

            MainThread.BeginInvokeOnMainThread(() =>
            {
                CoreServicesHelper.Get<IToastNotifier>().ShowSuccessWithStatus(LocalizedStrings["RequestSent"], 1000);
                Vibration.Vibrate(500);
            });
        }

        /// <summary>
        /// Leaving the page removes both handlers, so later replies no longer update this view
        /// model or show toasts.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            this.BleService.MessageRecieved -= this.BleService_MessageRecieved;
            this.BleService.MessageSent -= this.BleService_MessageSent;
        }

        public ReaderSettingsViewModel(BleDeviceData reader)
        {
            this.Reader = reader;

            // A null name falls back to a fixed label, and a non-null name is trimmed.
            this.ReaderName = reader.Name?.Trim() ?? "Door (Unlabeled)";
            var deviceInfo = CoreServicesHelper.Get<IDeviceInfo>();
            this.DeviceId = deviceInfo.AsBleId();

            this.BleService = DependencyService.Get<IBleService>();

            this.DialogService = DependencyService.Get<IDialogService>();

            // This makes at most six settings requests, each after a 2-second wait. When the sixth
            // gets no reply within another 2 seconds, the loop shows the error and stops.
            _ = Task.Run(async () =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    CoreServicesHelper.Get<IToastNotifier>().Show(LocalizedStrings["LoadingSettings"], -1);
                });

                int retries = 0;
                while (!this.HasReaderSettings)
                {
                    await Task.Delay(2000);
                    // Checking again after the wait avoids sending another request when a reply
                    // arrived during the delay or the page was left.
                    if (this.HasReaderSettings || !this.IsActive)
                    {
                        return;
                    }

                    if (retries > 5)
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            CoreServicesHelper.Get<IToastNotifier>().ShowSuccessWithStatus(LocalizedStrings["LoadingError"], 1000);
                            Vibration.Vibrate(500);
                        });
                        return;
                    }

                    this.GetReaderSettings();
                    retries++;
                }
            });
        }
    }
}
