/*
 * Checks the rules and error paths under the reader jobs: most tests drive the console phone
 * through a fresh PhoneSession and read its screen, printed output and view models, while two
 * tests call the configuration bytes and value converters directly. Each PhoneSession points
 * preferences at a new temp file and redirects Console output until disposed, so a test must
 * create it first and keep it in a using declaration. FirmwareUpdate tests borrow
 * JobTests.OpenFirmwareUpdate, which returns the debug reader, the page's view model and a third
 * value these tests ignore.
 */
using System;
using System.Globalization;
using System.Linq;
using Brarenix.Mobile.BTReader.Converters;
using Brarenix.Mobile.BTReader.ViewModels;
using Brarenix.Mobile.BTReader.Views;
using Brarenix.Mobile.Core.Bluetooth.Commands.UHF;
using Brarenix.Mobile.Core.Helpers;
using Brarenix.Mobile.Core.Model;
using Brarenix.Mobile.Core.Model.UHF;
using Xunit;
using static Brarenix.Mobile.BTReader.Tests.PhoneSession;

namespace Brarenix.Mobile.BTReader.Tests
{
    /// <summary>
    /// The rules and error paths that the jobs rest on.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void PasswordPage_TakesExactlyEightDigitsAndCancelGoesBack()
        {
            using var phone = new PhoneSession();
            // The first tap opens the password page for the first listed reader; a letter among
            // eight characters must leave Verify disabled, as must seven digits.
            phone.Do("tap 1", "type 1 1234567a");
            var vm = (PasswordSettingsViewModel)phone.Page.BindingContext;
            Assert.Contains($"[2] button: {Text("VerifyPassword")} (disabled)", phone.Screen);
            phone.Do("type 1 1234567");
            Assert.Contains($"[2] button: {Text("VerifyPassword")} (disabled)", phone.Screen);

            // A ninth digit is dropped, so the entry keeps exactly the first eight digits and only
            // then can the edit command run.
            phone.Do("type 1 12345678", "type 1 123456789");
            Assert.Equal("12345678", vm.CurrentPassword);
            Assert.True(vm.EditPasswordCommand.CanExecute(null));

            phone.Do("tap 3");
            Assert.IsType<MainPageDetail>(phone.Page);
        }

        [Fact]
        public void ReaderSettings_StopAskingWhenLeftAndShowLoadingErrorAfterSixUnansweredRequests()
        {
            using var phone = new PhoneSession();
            var reader = phone.Ble.Readers[0];
            // Counts logged unanswered requests to this reader at or after a moment; each request
            // to a switched-off radio logs one such line.
            int Requests(DateTime since) => LogsCacheHelper.GetLogs(1000).Count(e => e.Time >= since && e.Message == $"No reader answers at {reader.Address} - Type:1 Payload:");
            // Bluetooth goes off before leaving the settings page, so any request after leaving
            // would be logged; the 2.5 s wait expects none.
            phone.Do("tap 1", $"type 1 {reader.Password}", "tap 2", "bt off", "back");
            var left = DateTime.Now;
            phone.Wait(2.5);
            Assert.Equal(0, Requests(left));

            phone.Do("bt on");
            // After the radio returns, the scan must list all three debug readers again before the
            // first row can be tapped.
            phone.WaitFor(() => phone.Rows.Length == 3);
            var started = DateTime.Now;
            phone.Do("tap 1", $"type 1 {reader.Password}", "tap 2", "bt off");

            // At the sixth unanswered request the error is not yet printed; it appears afterwards,
            // and no seventh request is sent.
            phone.WaitFor(() => Requests(started) == 6);
            Assert.DoesNotContain(Text("LoadingError"), phone.Output);
            phone.WaitFor(() => phone.Output.Contains(Text("LoadingError")));

            Assert.Contains($"[toast] success: {Text("LoadingError")}", phone.Output);
            Assert.Equal(6, Requests(started));
            Assert.False(((ReaderSettingsViewModel)phone.Page.BindingContext).HasReaderSettings);
        }

        [Fact]
        public void ReaderConfiguration_KeepsBoundsWarnsOnHighStartingAddressRestoresDefaultsAndShowsHelp()
        {
            using var phone = new PhoneSession();
            phone.OpenReader(phone.Ble.Readers[0]);
            var vm = phone.OpenConfiguration();

            // 27 is the upper bound for power and 1 the lower bound for the OSDP address, so
            // stepping past either leaves the value unchanged.
            vm.TransmissionPower.SelectedValue = 27;
            vm.IncreaseTransmissionPowerCommand.Execute(null);
            vm.OSDPAddress.SelectedValue = 1;
            vm.DecreaseOSDPAddressCommand.Execute(null);
            Assert.Equal(27, vm.TransmissionPower.SelectedValue);
            Assert.Equal(1, vm.OSDPAddress.SelectedValue);

            // Starting from 8, the first increase raises no alert and the second shows the sites
            // warning.
            vm.StartingAddress.SelectedValue = 8;
            vm.IncreaseStartingAddressCommand.Execute(null);
            phone.Wait(0.2);
            Assert.DoesNotContain("[alert]", phone.Output);
            vm.IncreaseStartingAddressCommand.Execute(null);
            phone.Wait(0.2);
            Assert.Contains($"[alert] {Text("Warning")}: {Text("ThisOptionIsAvailableForSites")}", phone.Output);

            vm.RegulationViewModel.SelectedItem = vm.RegulationViewModel.Items.Single(item => item.Value == Regulation.VN);
            // Without full configuration, Restore Default resets power to 24 but keeps the chosen
            // regulation; with it enabled, the regulation also returns to US.
            phone.Do("tap " + phone.NumberOf($"button: {Text("RestoreDefault")}"));
            Assert.Equal(24, vm.TransmissionPower.SelectedValue);
            Assert.Equal(Regulation.VN, vm.RegulationViewModel.SelectedValue);
            vm.EnableFullConfiguration = true;
            phone.Do("tap " + phone.NumberOf($"button: {Text("RestoreDefault")}"));
            Assert.Equal(Regulation.US, vm.RegulationViewModel.SelectedValue);

            // Tapping the Tag Mode label shows its help text as an alert.
            phone.Do("tap " + phone.NumberOf($"label: {Text("TagMode")}"));
            Assert.Contains($"[alert] {Text("TagMode")}: {Text("TagModeHelp")}", phone.Output);

            // A three-byte configuration stored on the reader must leave Update disabled once the
            // configuration page is opened again.
            phone.Ble.Readers[0].Configuration = new byte[3];
            phone.Do("back", "tap 4");
            phone.Wait(3);
            Assert.Contains($"button: {Text("Update")} (disabled)", phone.Screen);
        }

        [Fact]
        public void ConfigurationArgs_RoundTripThroughBytesAndRefuseAShortPayload()
        {
            var args = new SetConfigurationCommandArgs
            {
                Regulation = Regulation.EU2,
                TransmitionPower = 27,
                TransmissionProtocol = TransmissionProtocol.OSDP,
                TransmissionProtocolType = TransmissionProtocolType.BIT32Reverse,
                TagMode = TagMode.Multiple,
                ReadMode = ReadMode.Trigger,
                AntennaType = AntennaType.AYU920,
                OutputInterval = 200,
                OSDPAddress = 31,
                BaudRate = BaudRate.Bd115200,
                TagType = TagType.ISO18000_6B,
                ReadTrigger = 7,
                TimingInterval = 2500,
                BLEFunctionality = false,
                UHFFunctionality = false,
                LedActivation = false,
                StartingAddress = 13,
                MultimodeTimingInterval = 255
            };

            // Uses values away from defaults, then compares every public property after ToBytes
            // and FromBytes, so a field dropped or misplaced in either direction fails here.
            var back = SetConfigurationCommandArgs.FromBytes(args.ToBytes());

            foreach (var property in typeof(SetConfigurationCommandArgs).GetProperties())
            {
                Assert.Equal(property.GetValue(args), property.GetValue(back));
            }

            // A payload cut to 18 bytes must be rejected with ArgumentException rather than read
            // partially.
            Assert.Throws<ArgumentException>(() => SetConfigurationCommandArgs.FromBytes(args.ToBytes().Take(18).ToArray()));
        }

        [Fact]
        public void FirmwareUpdate_StopsWhenCancelledOrLeft()
        {
            using var phone = new PhoneSession();
            // 20 × 2048 bytes gives 20 fragments, which FragmentsProgress shows as its "/20"
            // total.
            var (reader, vm, _) = JobTests.OpenFirmwareUpdate(phone, 20 * 2048);
            vm.UpdateFirmwareReaderCommand.Execute(null);
            phone.Wait(1.5);

            vm.CancelUpdateFirmwareReaderCommand.Execute(null);
            phone.Wait(1.5);
            var received = reader.Firmware.Count;
            phone.Wait(1.5);

            // About 1.5 s of sending before the cancel must deliver between one and four
            // fragments, and the count must not grow after the cancel.
            Assert.InRange(received, 2048, 4 * 2048);
            Assert.EndsWith("/20", vm.FragmentsProgress);
            Assert.Equal(received, reader.Firmware.Count);
            Assert.True(vm.CanUpdateFirmware);
            Assert.DoesNotContain(Text("FirmwareUpdated"), phone.Output);

            vm.UpdateFirmwareReaderCommand.Execute(null);
            phone.Wait(1.5);
            // Leaving the page during a second run must stop the transfer the same way as
            // cancelling.
            phone.Do("back");
            received = reader.Firmware.Count;
            phone.Wait(1.5);
            Assert.Equal(received, reader.Firmware.Count);
        }

        [Fact]
        public void FirmwareUpdate_TimesOutWithoutAcknowledgement()
        {
            using var phone = new PhoneSession();
            var (reader, vm, _) = JobTests.OpenFirmwareUpdate(phone, 5000);
            // With the radio off no fragment is acknowledged; the timeout is not reported within 9
            // s but must appear within WaitFor's further 15 s, with nothing received.
            phone.Do("bt off");
            vm.UpdateFirmwareReaderCommand.Execute(null);

            phone.Wait(9);
            Assert.DoesNotContain(Text("FirmwareUpdateTimeout"), phone.Output);
            phone.WaitFor(() => phone.Output.Contains(Text("FirmwareUpdateTimeout")));

            Assert.Contains($"[toast] error: {Text("FirmwareUpdateTimeout")}", phone.Output);
            Assert.Empty(reader.Firmware);
            Assert.True(vm.CanUpdateFirmware);
        }

        [Fact]
        public void DetectionRange_HidesWeakReadersWhichDropAfterOneAndAHalfScanTimeouts()
        {
            using var phone = new PhoneSession();
            Assert.Contains("row: Warehouse", phone.Screen);
            phone.Do("menu", "tap 2");
            var vm = (SettingsPageViewModel)phone.Page.BindingContext;
            // Picks the Close range by its index in the picker items, since the pick command takes
            // a position.
            var close = vm.RangeOfDetectionViewModel.Items.ToList().FindIndex(item => item.Value == RangeOfDetection.Close);
            phone.Do($"pick 1 {close}", "back");

            // After 11 s the weak Warehouse reader is still listed; it disappears later, leaving
            // Main Door as the only row.
            phone.Wait(11);
            Assert.Contains("row: Warehouse", phone.Screen);
            phone.WaitFor(() => phone.Rows.Length == 1);

            var rows = phone.Rows;
            Assert.Single(rows);
            Assert.Contains("Main Door", rows[0]);
        }

        [Fact]
        public void ReaderTap_WithoutAcceptedTermsOnlyToasts()
        {
            // Without accepted terms, the reader command only shows a toast and does not open the
            // password page.
            using var phone = new PhoneSession(acceptEula: false);
            var vm = (MainPageViewModel)phone.Page.BindingContext;

            vm.ReaderSettingsCommand.Execute(vm.FoundDevices[0]);
            phone.Wait(0.2);

            Assert.Contains($"[toast] success: {Text("MustAcceptEULA")}", phone.Output);
            Assert.IsNotType<PasswordSettingsPage>(phone.Page);
        }

        [Fact]
        public void Converters_SwitchAtTheirEdges()
        {
            // Fixes the current culture so the "0.5" formatting does not depend on the machine.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            var signal = new SignalStrengthConverter();
            var timing = new TimingIntervalSecondsConverter();
            var power = new TransmissionPowerConverter();

            // Signal icons change between -69 and -70, and -85 and -100 fall to poor and none.
            Assert.Equal(
                new[] { "ic_ble_signal_good", "ic_ble_signal_fair", "ic_ble_signal_poor", "ic_ble_signal_none" },
                new[] { -69, -70, -85, -100 }.Select(rssi => signal.Convert(rssi, typeof(string), null, CultureInfo.InvariantCulture)));
            // Intervals under 500 ms are shown in milliseconds; 500 switches to seconds.
            Assert.Equal("499 mSec", timing.Convert((short)499, typeof(string), null, CultureInfo.InvariantCulture));
            Assert.Equal("0.5 Sec", timing.Convert((short)500, typeof(string), null, CultureInfo.InvariantCulture));
            // Power values 18 and 27 are shown as levels 1 and 10.
            Assert.Equal("1", power.Convert((byte)18, typeof(string), null, CultureInfo.InvariantCulture));
            Assert.Equal("10", power.Convert((byte)27, typeof(string), null, CultureInfo.InvariantCulture));
        }
    }
}
