/*
 * Sends a firmware file to the selected BLE reader in fragments of at most 2048 bytes, waiting for
 * the reader's acknowledgement before sending the next. Picking a file through IFileService sets
 * FirmwareFile, which sets CanUpdateFirmware only when the file holds data. Each fragment is
 * queued as an UpdateFirmwareCommand by ExecuteReaderCommand, which attaches
 * BleService_MessageSent; that handler sets the shared IsReadyForNextRequest flag on an
 * acknowledgement, and the update loop polls the flag once a second. The cancel command, leaving
 * the page and an acknowledgement timeout all stop the run through one CancellationTokenSource.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Brarenix.Mobile.BTReader.Helpers;
using Brarenix.Mobile.BTReader.Services;
using Brarenix.Mobile.Core.Bluetooth;
using Brarenix.Mobile.Core.Bluetooth.Commands;
using Brarenix.Mobile.Core.Helpers;
using Brarenix.Mobile.Core.Logging;
using Brarenix.Mobile.Core.Services;
using Brarenix.Mobile.Core.Util;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Brarenix.Mobile.BTReader.ViewModels
{
    public class FirmwareUpdateViewModel : BaseViewModel
    {
        BleDeviceData reader;
        FileData firmwareFile;
        bool canUpdateFirmware;
        decimal updateProgress;
        string fragmentsProgress;
        ICommand browseFileCommand;
        /// <summary>
        /// Volatile because the MessageSent handler writes it while the update loop reads it, and
        /// after ConfigureAwait(false) that loop may resume on a thread-pool thread.
        /// </summary>
        volatile bool IsReadyForNextRequest;
        ICommand updateFirmwareReaderCommand;
        ICommand cancelUpdateFirmwareReaderCommand;

        /// <summary>
        /// Gets the BLE service
        /// </summary>
        IBleService BleService { get; set; }

        /// <summary>
        /// selected reader
        /// </summary>
        public BleDeviceData Reader { get => reader; set => SetValue(ref reader, value); }

        /// <summary>
        /// Gets the the firmware file data
        /// </summary>
        public FileData FirmwareFile
        {
            get => firmwareFile; set
            {
                SetValue(ref firmwareFile, value);
                OnPropertyChanged(nameof(Filename));
                // True only when the file and its byte array are non-null and the array has at
                // least one element; a null anywhere yields false through GetValueOrDefault.
                CanUpdateFirmware = (value?.DataArray?.Any()).GetValueOrDefault() == true;
            }
        }

        /// <summary>
        /// Gets the firmware filename
        /// </summary>
        public string Filename
        {
            get => firmwareFile?.FileName;
        }

        /// <summary>
        /// Gets/ sets if can update fireware
        /// </summary>
        public bool CanUpdateFirmware
        {
            get => canUpdateFirmware;
            set => SetValue(ref canUpdateFirmware, value);
        }

        /// <summary>
        /// progress of firmware update
        /// </summary>
        public decimal UpdateProgress
        {
            get => updateProgress;
            set
            {
                SetValue(ref updateProgress, value);
                OnPropertyChanged(nameof(ShowProgress));
            }
        }

        /// <summary>
        /// Indicates should it show the update proress bar 
        /// </summary>
        public bool ShowProgress
        {
            // False at 0 and at exactly 1: with 3 fragments progress runs 0.33, 0.67, 1, so the
            // bar hides while the last fragment is sent and again after the reset to 0.
            get => UpdateProgress > 0 && UpdateProgress < 1;
        }

        /// <summary>
        /// Update binary files progress indicator
        /// </summary>
        public string FragmentsProgress
        {
            get => fragmentsProgress;
            set => SetValue(ref fragmentsProgress, value);
        }

        /// <summary>
        /// On browse for file command
        /// </summary>
        public ICommand BrowseFileCommand
        {
            get => browseFileCommand ?? (browseFileCommand = new Command(async () =>
            {
                var fileService = CoreServicesHelper.Get<IFileService>();
                if (fileService == null)
                {
                    return;
                }

                try
                {
                    FirmwareFile = await fileService.PickFile();
                }
                catch
                {
                    // Any exception from picking clears the file, which also sets
                    // CanUpdateFirmware to false.
                    FirmwareFile = null;
                }
            }));
        }

        /// <summary>
        /// Update cancellation token source
        /// </summary>
        CancellationTokenSource UpdateCancellation { get; set; }

        /// <summary>
        /// Gets the update fireware command
        /// </summary>
        public ICommand UpdateFirmwareReaderCommand
        {
            get => updateFirmwareReaderCommand ?? (updateFirmwareReaderCommand = new Command(async () =>
            {
                try
                {
                    CanUpdateFirmware = false;
                    IsReadyForNextRequest = true;

                    // Rounded up. For example, 5000 bytes give 3 fragments of 2048, 2048 and 904
                    // bytes, and 4096 bytes give 2.
                    decimal fragmentsCount = (FirmwareFile.DataArray.Length + 2047) / 2048;
                    Logger.Debug($"Starting firmware update, Name:{FirmwareFile.FileName}, maxFragmentSize:{2048}, totalFragments:{fragmentsCount}");

                    UpdateCancellation = new CancellationTokenSource();
                    var ct = UpdateCancellation.Token;

                    decimal fragmentIndex = 1;
                    System.Collections.Generic.IEnumerable<byte> fileArray = FirmwareFile.DataArray;
                    // Take and Skip are chained on the remaining sequence, so each pass takes the
                    // next 2048 bytes off the front, and the loop ends once nothing is left.
                    while (fileArray.Any())
                    {
                        ct.ThrowIfCancellationRequested();

                        var fragment = fileArray.Take(2048);
                        fileArray = fileArray.Skip(2048);

                        // Set before the fragment is sent, so fragment 2 of 4 shows 0.5 while it
                        // is in flight.
                        UpdateProgress = fragmentIndex / fragmentsCount;
                        // Cleared before sending, so the wait below finishes only once an
                        // acknowledgement arrives after this fragment was queued.
                        IsReadyForNextRequest = false;

                        FragmentsProgress = $"Updating #{fragmentIndex}/{fragmentsCount}";
                        var command = new UpdateFirmwareCommand(fragment.ToArray());
                        ExecuteReaderCommand(command);

                        Logger.Debug($"fragment #{fragmentIndex}/{fragmentsCount} sent, waiting for ACK...");

                        //wait for firmware to process
                        int attempt = 1;
                        // Polls once a second; attempt reaches 11 after the tenth delay, so the
                        // reader has about ten seconds to acknowledge before the update is
                        // abandoned.
                        while (!IsReadyForNextRequest)
                        {
                            await Task.Delay(1000, ct).ConfigureAwait(false);
                            Logger.Debug($"#[{attempt}] still waiting for ACK...");

                            if (++attempt > 10)
                            {
                                // Cancels the token source and returns without throwing, so unlike
                                // a user cancel this path shows an error toast and vibration
                                // before the finally block resets the state.
                                UpdateCancellation?.Cancel(true);

                                // Posted to the main thread because after ConfigureAwait(false)
                                // this code may be running off it.
                                MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    CoreServicesHelper.Get<IToastNotifier>().ShowErrorWithStatus(LocalizedStrings["FirmwareUpdateTimeout"], 2000);
                                    Vibration.Vibrate(500);
                                });

                                return;
                            }
                        }

                        fragmentIndex++;

                        // A one-second pause after each acknowledgement before the next fragment,
                        // which also observes cancellation.
                        await Task.Delay(1000, ct).ConfigureAwait(false);
                    }

                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        CoreServicesHelper.Get<IToastNotifier>().ShowSuccessWithStatus(LocalizedStrings["FirmwareUpdated"], 1000);
                        Vibration.Vibrate(500);
                    });
                }
                catch (OperationCanceledException)
                {
                }
                finally
                {
                    // A cancel from the command or from OnDisappearing surfaces as
                    // OperationCanceledException from ThrowIfCancellationRequested or Task.Delay
                    // and ends the run silently; this block then resets state on every exit.
                    CanUpdateFirmware = true;
                    UpdateProgress = 0;
                }
            }));
        }

        /// <summary>
        /// Gets the cancel update fireware command
        /// </summary>
        public ICommand CancelUpdateFirmwareReaderCommand
        {
            get => cancelUpdateFirmwareReaderCommand ?? (cancelUpdateFirmwareReaderCommand = new Command(() =>
            {
                UpdateCancellation?.Cancel(true);
            }));
        }

        /// <summary>
        /// Executes a reader command
        /// </summary>
        /// <param name="bleCommand"></param>
        void ExecuteReaderCommand(BleCommand bleCommand)
        {
            BleCommandHelper.EnqueuCommandForDevice(reader.Address, bleCommand);
            // Removing before adding keeps a single subscription from this view model even when an
            // earlier fragment's handler was never detached.
            BleService.MessageSent -= BleService_MessageSent;
            BleService.MessageSent += BleService_MessageSent;

            reader.Execute();
        }

        /// <summary>
        /// response from fireware
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BleService_MessageSent(object sender, BleProtocolMessageEventArgs e)
        {
            // Detaches on the first message of any type, so a reply that is not an acknowledgement
            // leaves the flag false and the loop waits until its timeout.
            BleService.MessageSent -= BleService_MessageSent;
            Logger.Debug($"Got response - {e.Message?.MessageType}");

            // Only the reader's acknowledgement marks the fragment as accepted.
            if (e.Message.MessageType != BleMessageTypes.Acknowledgement)
                return;

            IsReadyForNextRequest = true;
            Logger.Debug("Got ACK response - ready for next fragment...");
        }

        #region Online

        /// <summary>
        /// .ctor
        /// </summary>
        public FirmwareUpdateViewModel(BleDeviceData reader)
        {
            Reader = reader;
            BleService = DependencyService.Get<IBleService>();
        }

        /// <summary>
        /// Called when a page is disappearing
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Leaving the page cancels a running update and detaches the handler, so the service
            // keeps no subscription to this view model.
            UpdateCancellation?.Cancel(true);
            BleService.MessageSent -= BleService_MessageSent;
        }
        #endregion

        #region Logger
        /// <summary>
        /// logger instance
        /// </summary>
        static ILogger Logger = LoggerFactory.CreateLogger("Logger");
        #endregion
    }
}
