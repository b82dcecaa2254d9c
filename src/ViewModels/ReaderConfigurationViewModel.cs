/*
 * View model for a Bluetooth reader's configuration page. It keeps one bindable selector per
 * setting, reads the current settings from the connected reader, and writes edited settings back.
 * The constructor resets every selector from the shared default args and subscribes to incoming
 * messages. It then starts a background loop that requests the configuration every two seconds
 * until a reply arrives, the page becomes inactive, or the retries run out. A Configuration reply
 * is parsed into the static default args and pushed into the selectors. Update builds args from
 * the selectors, enqueues them for the reader's address and runs the reader, and a toast confirms
 * when the sent message type equals ExpectedResponse.
 */
using Brarenix.Mobile.Core;
using Brarenix.Mobile.Core.Bluetooth;
using Brarenix.Mobile.Core.Bluetooth.Commands;
using Brarenix.Mobile.Core.Bluetooth.Commands.UHF;
using Brarenix.Mobile.Core.Extensions;
using Brarenix.Mobile.Core.Helpers;
using Brarenix.Mobile.Core.Logging;
using Brarenix.Mobile.Core.Model.UHF;
using Brarenix.Mobile.Core.Services;
using Brarenix.Mobile.Core.Utilites;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Brarenix.Mobile.BTReader.ViewModels
{
    /// <summary>
    /// The selector view models are the single source of truth for the form; the args object sent
    /// to the reader is rebuilt from them on every update.
    /// </summary>
    public class ReaderConfigurationViewModel : BaseViewModel
    {
        #region Properties

        #region -- Service --

        /// <summary>
        /// Resolved once in the constructor; both the request path and the reply handlers subscribe
        /// to and unsubscribe from its events.
        /// </summary>
        private IBleService BleService { get; set; }

        #endregion

        #region -- Reader --

        private BleDeviceData reader;
        /// <summary>
        /// ExecuteReaderCommand reads the backing field directly for the address and Execute call,
        /// so sending needs a non-null reader.
        /// </summary>
        public BleDeviceData Reader
        {
            get => this.reader;
            set => SetValue(ref this.reader, value);
        }

        #endregion

        #region -- Commands --

        private ICommand restoreDefaultCommand;
        /// <summary>
        /// Restores from ConfigurationCommandDefaultArgs, which holds the last configuration read
        /// from a device once a read has succeeded. Passing false means regulation, antenna, tag
        /// type and protocol are only restored when EnableFullConfiguration is on.
        /// </summary>
        public ICommand RestoreDefaultCommand => this.restoreDefaultCommand ?? (this.restoreDefaultCommand = new Command(() =>
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                this.SetConfigurationUIArgs(ConfigurationCommandDefaultArgs, false);
            });
        }));

        /// <summary>
        /// Each step is clamped to the slider range, e.g. power at the minimum of 18 stays at 18.
        /// The command is created on first access and reused after that.
        /// </summary>
        private ICommand decreaseTransmissionPowerCommand;
        public ICommand DecreaseTransmissionPowerCommand => this.decreaseTransmissionPowerCommand ?? (this.decreaseTransmissionPowerCommand = new Command(() =>
        {
            if (this.TransmissionPower.SelectedValue > this.TransmissionPower.MinValue)
                this.TransmissionPower.SelectedValue--;
        }));

        private ICommand increaseTransmissionPowerCommand;
        /// <summary>
        /// Same pattern upward: power at the maximum of 27 stays at 27.
        /// </summary>
        public ICommand IncreaseTransmissionPowerCommand => increaseTransmissionPowerCommand ?? (increaseTransmissionPowerCommand = new Command(() =>
        {
            if (this.TransmissionPower.SelectedValue < this.TransmissionPower.MaxValue)
                this.TransmissionPower.SelectedValue++;
        }));

        private ICommand decreaseOutputIntervalCommand;
        /// <summary>
        /// The step and clamp pattern repeats for every slider below, each against its own range
        /// set where the slider is created.
        /// </summary>
        public ICommand DecreaseOutputIntervalCommand => decreaseOutputIntervalCommand ?? (decreaseOutputIntervalCommand = new Command(() =>
        {
            if (this.OutputInterval.SelectedValue > this.OutputInterval.MinValue)
                this.OutputInterval.SelectedValue--;
        }));

        private ICommand increaseOutputIntervalCommand;
        public ICommand IncreaseOutputIntervalCommand => increaseOutputIntervalCommand ?? (increaseOutputIntervalCommand = new Command(() =>
        {
            if (this.OutputInterval.SelectedValue < this.OutputInterval.MaxValue)
                this.OutputInterval.SelectedValue++;
        }));

        private ICommand decreaseOSDPAddressCommand;
        public ICommand DecreaseOSDPAddressCommand => decreaseOSDPAddressCommand ?? (decreaseOSDPAddressCommand = new Command(() =>
        {
            if (this.OSDPAddress.SelectedValue > this.OSDPAddress.MinValue)
                this.OSDPAddress.SelectedValue--;
        }));

        private ICommand increaseOSDPAddressCommand;
        public ICommand IncreaseOSDPAddressCommand => increaseOSDPAddressCommand ?? (increaseOSDPAddressCommand = new Command(() =>
        {
            if (this.OSDPAddress.SelectedValue < this.OSDPAddress.MaxValue)
                this.OSDPAddress.SelectedValue++;
        }));

        private ICommand decreaseStartingAddressCommand;
        public ICommand DecreaseStartingAddressCommand => decreaseStartingAddressCommand ?? (decreaseStartingAddressCommand = new Command(() =>
        {
            if (this.StartingAddress.SelectedValue > this.StartingAddress.MinValue)
                this.StartingAddress.SelectedValue--;
        }));

        private ICommand increaseStartingAddressCommand;
        public ICommand IncreaseStartingAddressCommand => increaseStartingAddressCommand ?? (increaseStartingAddressCommand = new Command(() =>
        {
            if (this.StartingAddress.SelectedValue < this.StartingAddress.MaxValue)
                this.StartingAddress.SelectedValue++;
        }));

        private ICommand decreaseReadTriggerCommand;
        public ICommand DecreaseReadTriggerCommand => decreaseReadTriggerCommand ?? (decreaseReadTriggerCommand = new Command(() =>
        {
            if (this.ReadTrigger.SelectedValue > this.ReadTrigger.MinValue)
                this.ReadTrigger.SelectedValue--;
        }));

        private ICommand increaseReadTriggerCommand;
        public ICommand IncreaseReadTriggerCommand => increaseReadTriggerCommand ?? (increaseReadTriggerCommand = new Command(() =>
        {
            if (this.ReadTrigger.SelectedValue < this.ReadTrigger.MaxValue)
                this.ReadTrigger.SelectedValue++;
        }));

        private ICommand decreaseMultimodeTimingIntervalCommand;
        public ICommand DecreaseMultimodeTimingIntervalCommand => decreaseMultimodeTimingIntervalCommand ?? (decreaseMultimodeTimingIntervalCommand = new Command(() =>
        {
            if (this.MultimodeTimingInterval.SelectedValue > this.MultimodeTimingInterval.MinValue)
                this.MultimodeTimingInterval.SelectedValue--;
        }));

        private ICommand increaseMultimodeTimingIntervalCommand;
        public ICommand IncreaseMultimodeTimingIntervalCommand => increaseMultimodeTimingIntervalCommand ?? (increaseMultimodeTimingIntervalCommand = new Command(() =>
        {
            if (this.MultimodeTimingInterval.SelectedValue < this.MultimodeTimingInterval.MaxValue)
                this.MultimodeTimingInterval.SelectedValue++;
        }));

        private ICommand updateConfigurationCommand;
        /// <summary>
        /// Sends every field on the form in one command, including the restricted ones that the
        /// user cannot change without full configuration.
        /// </summary>
        public ICommand UpdateConfigurationCommand => updateConfigurationCommand ?? (updateConfigurationCommand = new Command(() =>
        {
            // Apart from the slider ranges, values are taken from the selectors as they stand and
            // are not checked here.
            var args = this.GetConfigurationUIArgs();
            var command = new SetConfigurationCommand(args);
            // Compared with the type of the next sent message to decide whether the confirmation
            // toast appears; GetReaderConfiguration expects the configuration instead.
            ExpectedResponse = BleMessageTypes.Acknowledgement;
            // ExpectedResponse has to be set before this call, because the MessageSent handler may
            // fire as soon as the reader executes.
            this.ExecuteReaderCommand(command);
        }));

        /// <summary>
        /// Maps each selector into the outgoing args. The timing interval comes from the
        /// collection's SelectedItem, not from a SelectedValue like the other selectors.
        /// </summary>
        private SetConfigurationCommandArgs GetConfigurationUIArgs()
        {
            return new SetConfigurationCommandArgs()
            {
                Regulation = this.RegulationViewModel.SelectedValue,
                TransmitionPower = this.TransmissionPower.SelectedValue,
                TransmissionProtocol = this.TransmissionProtocolViewModel.SelectedValue,
                TransmissionProtocolType = this.TransmissionProtocolTypeViewModel.SelectedValue,
                TagMode = this.TagModeViewModel.SelectedValue,
                ReadMode = this.ReadModeViewModel.SelectedValue,
                AntennaType = this.AntennaTypeViewModel.SelectedValue,
                OutputInterval = this.OutputInterval.SelectedValue,
                OSDPAddress = this.OSDPAddress.SelectedValue,
                BaudRate = this.BaudRateViewModel.SelectedValue,
                TagType = this.TagTypeViewModel.SelectedValue,
                ReadTrigger = this.ReadTrigger.SelectedValue,
                TimingInterval = this.TimingIntervalViewModel.SelectedItem,
                BLEFunctionality = this.BLEFunctionality,
                UHFFunctionality = this.UHFFunctionality,
                LedActivation = this.LedActivation,
                StartingAddress = this.StartingAddress.SelectedValue,
                MultimodeTimingInterval = this.MultimodeTimingInterval.SelectedValue
            };
        }

        /// <summary>
        /// Attached as the StartingAddress change callback. With the slider range of 0 to 13, the
        /// values 10 to 13 show a warning, but the value stays selected.
        /// </summary>
        private void ValidateStartingAddress(byte value)
        {
            if (value < 10)
                return;

            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await DependencyService.Get<IDialogService>().DisplayAlertAsync(this.LocalizedStrings["Warning"], this.LocalizedStrings["ThisOptionIsAvailableForSites"], "OK").ConfigureAwait(false);
            });
        }

        /// <summary>
        /// When fromDevice is true, every field is applied. When it is false (restore default), the
        /// first four fields are skipped unless full configuration is enabled. Enum selectors go
        /// through SetValueOrDefault, while sliders, the timing collection and the three flags are
        /// assigned directly.
        /// </summary>
        private void SetConfigurationUIArgs(SetConfigurationCommandArgs args, bool fromDevice)
        {
            if (this.EnableFullConfiguration || fromDevice)
            {
                this.RegulationViewModel.SetValueOrDefault(args.Regulation);
                this.AntennaTypeViewModel.SetValueOrDefault(args.AntennaType);
                this.TagTypeViewModel.SetValueOrDefault(args.TagType);
                this.TransmissionProtocolViewModel.SetValueOrDefault(args.TransmissionProtocol);
            }

            this.TransmissionPower.SelectedValue = args.TransmitionPower;
            this.TransmissionProtocolTypeViewModel.SetValueOrDefault(args.TransmissionProtocolType);
            this.TagModeViewModel.SetValueOrDefault(args.TagMode);
            this.ReadModeViewModel.SetValueOrDefault(args.ReadMode);
            this.OutputInterval.SelectedValue = args.OutputInterval;
            this.OSDPAddress.SelectedValue = args.OSDPAddress;
            this.BaudRateViewModel.SetValueOrDefault(args.BaudRate);
            this.ReadTrigger.SelectedValue = args.ReadTrigger;
            this.TimingIntervalViewModel.SelectedItem = args.TimingInterval;
            this.BLEFunctionality = args.BLEFunctionality;
            this.UHFFunctionality = args.UHFFunctionality;
            this.LedActivation = args.LedActivation;
            this.StartingAddress.SelectedValue = args.StartingAddress;
            this.MultimodeTimingInterval.SelectedValue = args.MultimodeTimingInterval;
        }

        #endregion

        #region -- Configuration --

        /// <summary>
        /// Static and shared by all instances; it is used only when a configuration reply fails to
        /// parse.
        /// </summary>
        private static ILogger Logger = LoggerFactory.CreateLogger("Logger");

        private bool enableFullConfiguration;
        /// <summary>
        /// Raises a broader property-change notification after the value is set, so that bindings
        /// depending on it refresh. It also decides whether RestoreDefault touches the restricted
        /// fields.
        /// </summary>
        public bool EnableFullConfiguration
        {
            get => enableFullConfiguration;
            set
            {
                SetValue(ref this.enableFullConfiguration, value);
                OnPropertiesChanged();
            }
        }

        private bool hasReaderConfiguration;
        /// <summary>
        /// Written by the reply handler and polled by the background retry loop; the loop ends once
        /// this becomes true.
        /// </summary>
        public bool HasReaderConfiguration
        {
            get => this.hasReaderConfiguration;
            set
            {
                SetValue(ref this.hasReaderConfiguration, value);
                OnPropertiesChanged();
            }
        }

        /// <summary>
        /// The three flags are copied into and out of the args as they stand; Reload does not reset
        /// them.
        /// </summary>
        private bool bleFunctionality;
        public bool BLEFunctionality
        {
            get => this.bleFunctionality;
            set => SetValue(ref this.bleFunctionality, value);
        }

        private bool uhfFunctionality;
        public bool UHFFunctionality
        {
            get => this.uhfFunctionality;
            set => SetValue(ref this.uhfFunctionality, value);
        }

        private bool ledActivation;
        public bool LedActivation
        {
            get => this.ledActivation;
            set => SetValue(ref this.ledActivation, value);
        }

        public SliderViewModel<byte> TransmissionPower { get; }

        /// <summary>
        /// Maps a tap key to the localized key of its help text; OnTapped uses the tap key itself
        /// as the localized title.
        /// </summary>
        private Dictionary<string, string> HelpDictionary { get; set; } = new Dictionary<string, string>()
        {
            {"LedActivation",              "LEDActivationHelp"             },
            {"UHFFunctionality",           "UHFFunctionalityHelp"          },
            {"TransmissionPower",          "TransmissionPowerHelp"         },
            {"TransmissionProtocolType",   "TransmissionProtocolTypeHelp"  },
            {"TagMode",                    "TagModeHelp"                   },
            {"OutputInterval",             "OutputIntervalHelp"            },
            {"OSDPAddress",                "OSDPAddressHelp"               },
            {"TimingInterval",             "TimingIntervalHelp"            },
            {"StartingAddress",            "StartingAddressHelp"           },
            {"ReadMode",                   "ReadModeHelp"                  },
            {"ReadTrigger",                "ReadTriggerHelp"               },
            {"MultimodeTimingInterval",    "MultimodeTimingIntervalHelp"   },
        };

        #endregion

        public ReaderConfigurationViewModel(BleDeviceData reader)
        {
            // Created here with a range of 18 to 27 rather than as an initializer, but still
            // before Reload resets it.
            this.TransmissionPower = new SliderViewModel<byte>(18, 27, () => ConfigurationCommandDefaultArgs.TransmitionPower, null);
            this.Reader = reader;
            // The callback is set after the property initializers have built the slider.
            StartingAddress.OnSelectedItemChanged = ValidateStartingAddress;
            this.BleService = DependencyService.Get<IBleService>();
            // Subscribed before any request is sent, so that a reply to the first request is not
            // missed.
            this.BleService.MessageRecieved += this.BleService_MessageRecieved;

            this.Reload();

            // No request is sent right away; the first GetReaderConfiguration call comes only
            // after the first two-second wait.
            _ = Task.Run(async () =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    CoreServicesHelper.Get<IToastNotifier>().Show(LocalizedStrings["LoadingConfiguration"], -1f, ToastMaskType.Clear, -1d);
                });
                int retries = 0;

                // Traced through: requests go out at about 2, 4, 6, 8, 10 and 12 seconds while
                // retries goes from 0 to 6. On the seventh pass (about 14 s), retries is 6, so the
                // error toast is shown and the loop ends after six requests.
                while (this.HasReaderConfiguration == false)
                {
                    await Task.Delay(2000);

                    // Checked again after the wait so no extra request is sent when the answer
                    // arrived during the delay or the page was left.
                    if (this.HasReaderConfiguration || !this.IsActive)
                        return;

                    // The error toast and vibration are marshalled to the main thread because this
                    // loop runs on a pool thread.
                    if (retries > 5)
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            CoreServicesHelper.Get<IToastNotifier>().ShowSuccessWithStatus(LocalizedStrings["LoadingError"], 1000);
                            Vibration.Vibrate(500);
                        });
                        return;
                    }

                    this.GetReaderConfiguration();
                    retries++;
                }
            });
        }


        #region -- Selected Values --

        /// <summary>
        /// Each default provider reads the static args when it is called, so Reset picks up a
        /// configuration that replaced the args after a device read.
        /// </summary>
        public EnumItemsViewModel<Regulation> RegulationViewModel { get; } = new EnumItemsViewModel<Regulation>(() => ConfigurationCommandDefaultArgs.Regulation);
        public EnumItemsViewModel<TagType> TagTypeViewModel { get; } = new EnumItemsViewModel<TagType>(() => ConfigurationCommandDefaultArgs.TagType);
        public EnumItemsViewModel<TransmissionProtocol> TransmissionProtocolViewModel { get; } = new EnumItemsViewModel<TransmissionProtocol>(() => ConfigurationCommandDefaultArgs.TransmissionProtocol);
        public EnumItemsViewModel<TransmissionProtocolType> TransmissionProtocolTypeViewModel { get; } = new EnumItemsViewModel<TransmissionProtocolType>(() => ConfigurationCommandDefaultArgs.TransmissionProtocolType);
        public EnumItemsViewModel<TagMode> TagModeViewModel { get; } = new EnumItemsViewModel<TagMode>(() => ConfigurationCommandDefaultArgs.TagMode);
        public EnumItemsViewModel<BaudRate> BaudRateViewModel { get; } = new EnumItemsViewModel<BaudRate>(() => ConfigurationCommandDefaultArgs.BaudRate);
        public EnumItemsViewModel<ReadMode> ReadModeViewModel { get; } = new EnumItemsViewModel<ReadMode>(() => ConfigurationCommandDefaultArgs.ReadMode);
        public EnumItemsViewModel<AntennaType> AntennaTypeViewModel { get; } = new EnumItemsViewModel<AntennaType>(() => ConfigurationCommandDefaultArgs.AntennaType);
        /// <summary>
        /// Ranges: OutputInterval 1 to 255, OSDPAddress 1 to 31, ReadTrigger 1 to 255,
        /// StartingAddress 0 to 13, MultimodeTimingInterval 5 to 255.
        /// </summary>
        public SliderViewModel<byte> OutputInterval { get; } = new SliderViewModel<byte>(1, 255, () => ConfigurationCommandDefaultArgs.OutputInterval, null);
        public SliderViewModel<byte> OSDPAddress { get; } = new SliderViewModel<byte>(1, 31, () => ConfigurationCommandDefaultArgs.OSDPAddress, null);
        public SliderViewModel<byte> ReadTrigger { get; } = new SliderViewModel<byte>(1, 255, () => ConfigurationCommandDefaultArgs.ReadTrigger, null);
        public SliderViewModel<byte> StartingAddress { get; } = new SliderViewModel<byte>(0, 13, () => ConfigurationCommandDefaultArgs.StartingAddress, null);
        public SliderViewModel<byte> MultimodeTimingInterval { get; } = new SliderViewModel<byte>(5, 255, () => ConfigurationCommandDefaultArgs.MultimodeTimingInterval, null);

        /// <summary>
        /// Offers the fixed list of ten intervals, from 10 to 2500; unlike the other selectors,
        /// this property has a public setter.
        /// </summary>
        public CollectionItemsViewModel<short> TimingIntervalViewModel { get; set; } = new CollectionItemsViewModel<short>(() => ConfigurationCommandDefaultArgs.TimingInterval, () => new short[] { 10, 20, 50, 100, 200, 500, 1000, 1500, 2000, 2500 });

        /// <summary>
        /// Static, so a configuration read on one page stays the default for every later instance,
        /// including a page opened for a different reader.
        /// </summary>
        private static SetConfigurationCommandArgs ConfigurationCommandDefaultArgs { get; set; } = new SetConfigurationCommandArgs();

        #endregion

        #endregion

        /// <summary>
        /// Resets each selector through its default provider, then raises one property-change
        /// notification; the boolean flags are not touched.
        /// </summary>
        public void Reload()
        {
            this.RegulationViewModel.Reset();
            this.TagTypeViewModel.Reset();
            this.TransmissionProtocolViewModel.Reset();
            this.TransmissionProtocolTypeViewModel.Reset();
            this.TagModeViewModel.Reset();
            this.BaudRateViewModel.Reset();
            this.ReadModeViewModel.Reset();
            this.AntennaTypeViewModel.Reset();
            this.TransmissionPower.Reset();
            this.OutputInterval.Reset();
            this.OSDPAddress.Reset();
            this.ReadTrigger.Reset();
            this.StartingAddress.Reset();
            this.MultimodeTimingInterval.Reset();
            this.TimingIntervalViewModel.Reset();

            OnPropertiesChanged();
        }
        /// <summary>
        /// Removes both event subscriptions; the background retry loop stops on its own through the
        /// IsActive check.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            this.BleService.MessageRecieved -= this.BleService_MessageRecieved;
            this.BleService.MessageSent -= this.BleService_MessageSent;
        }

        /// <summary>
        /// Set just before each send and compared with the type of the next sent message in
        /// BleService_MessageSent.
        /// </summary>
        private byte ExpectedResponse { get; set; }

        /// <summary>
        /// Removing the handler before adding it leaves exactly one subscription, whether the
        /// handler was still attached or had already removed itself, since removing a handler that
        /// is not attached does nothing.
        /// </summary>
        private void GetReaderConfiguration()
        {
            var command = new GetConfigurationCommand();
            this.BleService.MessageRecieved -= this.BleService_MessageRecieved;
            this.BleService.MessageRecieved += this.BleService_MessageRecieved;
            ExpectedResponse = BleMessageTypes.Configuration;
            this.ExecuteReaderCommand(command);
        }

        /// <summary>
        /// The command is queued first and sent by Execute. MessageSent uses the same
        /// remove-then-add pattern so that only one handler is attached per send.
        /// </summary>
        private void ExecuteReaderCommand(BleCommand bleCommand)
        {
            BleCommandHelper.EnqueuCommandForDevice(this.reader.Address, bleCommand);
            this.BleService.MessageSent -= this.BleService_MessageSent;
            this.BleService.MessageSent += this.BleService_MessageSent;
            this.reader.Execute();
        }

        #region -- Event Handlers --

        /// <summary>
        /// One-shot handler: it detaches on the first sent message after subscribing, whatever its
        /// type, and shows the confirmation toast only when that type matches.
        /// </summary>
        private void BleService_MessageSent(object sender, BleProtocolMessageEventArgs e)
        {
            BleService.MessageSent -= this.BleService_MessageSent;
            if (e.Message.MessageType != ExpectedResponse)
                return ;

            MainThread.BeginInvokeOnMainThread(() =>
            {
                CoreServicesHelper.Get<IToastNotifier>().ShowSuccessWithStatus(LocalizedStrings["ConfigurationConfirmed"], 1000);
                Vibration.Vibrate(500);
            });
        }

        /// <summary>
        /// UI changes from this handler are marshalled to the main thread.
        /// </summary>
        private void BleService_MessageRecieved(object sender, BleProtocolMessageEventArgs e)
        {
            // The handler removes itself before checking the type, so a message of any other type
            // still ends listening; only the next GetReaderConfiguration call subscribes it again.
            this.BleService.MessageRecieved -= this.BleService_MessageRecieved;
            var msg = e.Message;
            if (msg.MessageType != BleMessageTypes.Configuration)
                return;

            // Set before parsing so the retry loop stops; when FromBytes throws, it is cleared again
            // so the loop asks once more and the fields keep their previous values.
            this.HasReaderConfiguration = true;

            MainThread.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    // Replacing the static args makes this device state the target of a later
                    // RestoreDefault and of any Reload.
                    ConfigurationCommandDefaultArgs = SetConfigurationCommandArgs.FromBytes(msg.Payload);
                    // Passing true applies every field, including the restricted ones, whether or
                    // not full configuration is enabled.
                    this.SetConfigurationUIArgs(ConfigurationCommandDefaultArgs, true);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, member: nameof(BleService_MessageRecieved));
                    this.HasReaderConfiguration = false;
                    return;
                }
                // Shown only when the configuration was parsed.
                CoreServicesHelper.Get<IToastNotifier>().ShowSuccessWithStatus(LocalizedStrings["ConfigurationConfirmed"], 1000);
                Vibration.Vibrate(500);
            });
        }

        private ICommand tapCommand;

        public ICommand TapCommand
        {
            get
            {
                // The parameter is cast with as, so a parameter that is not a string becomes null
                // and OnTapped ignores it.
                return tapCommand ?? (tapCommand = new Command<object>(b => this.OnTapped(b as string)));
            }
        }

        /// <summary>
        /// Keys that are empty or not in HelpDictionary are ignored; a known key opens an alert
        /// titled with its own localized text.
        /// </summary>
        private void OnTapped(string helpKey)
        {
            if (string.IsNullOrEmpty(helpKey))
                return;

            if (this.HelpDictionary.TryGetValue(helpKey, out var helpDescription))
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await DependencyService.Get<IDialogService>().DisplayAlertAsync(this.LocalizedStrings[helpKey], this.LocalizedStrings[helpDescription], "OK").ConfigureAwait(false);
                });
            }
        }

        #endregion
    }
}
