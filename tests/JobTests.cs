/*
 * Each test drives the app end to end through a PhoneSession. It types the same text commands a
 * user would type, such as tap, type, toggle, pick, menu, back, sleep and bt off, then checks the
 * page type, the drawn screen, the printed output of the mail and toast stubs, and the simulated
 * Bluetooth readers. The numbers in these commands refer to the [n] markers on whichever screen is
 * current at that step. App settings, the static log cache and a static licence flag are shared
 * across tests, so some tests filter logs by a start time and one resets a static by reflection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Brarenix.Mobile.BTReader.Helpers;
using Brarenix.Mobile.BTReader.ViewModels;
using Brarenix.Mobile.BTReader.Views;
using Brarenix.Mobile.Core.Bluetooth.Commands.UHF;
using Brarenix.Mobile.Core.Helpers;
using Brarenix.Mobile.Core.Model;
using Brarenix.Mobile.Core.Model.UHF;
using Brarenix.Mobile.Core.Services;
using Xunit;
using static Brarenix.Mobile.BTReader.Tests.PhoneSession;

namespace Brarenix.Mobile.BTReader.Tests
{
    /// <summary>
    /// One test a job of the app, each run as the user runs it on the console phone.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void Start_ShowsTheReaderListAndSleepReturnsToItAndStopsScanning()
        {
            // The log cache is read through a static helper and can hold entries from other tests,
            // so only events at or after this moment are counted.
            var started = DateTime.Now;
            using var phone = new PhoneSession();
            Assert.IsType<MainPageDetail>(phone.Page);
            // The first target on the reader list is the first reader row, which opens the
            // password page.
            phone.Do("tap 1");
            Assert.IsType<PasswordSettingsPage>(phone.Page);

            // Sleeping from a page deeper in the app must stop the scan, and resuming must land
            // back on the reader list rather than the password page.
            phone.Do("sleep");
            Assert.False(phone.Ble.IsRunning);
            phone.Do("resume");

            Assert.IsType<MainPageDetail>(phone.Page);
            // Only the first word of each Analytics message is compared, and the sequence must
            // match exactly, so any other Analytics event in this window fails the test.
            var events = LogsCacheHelper.GetLogs(1000).Where(e => e.Time >= started && e.Level == "Analytics").Select(e => e.Message.Split(' ')[0]);
            Assert.Equal(new[] { "App.Start", "App.Sleep", "App.Resume" }, events);
        }

        [Fact]
        public void Licence_IsPushedOnceByItselfAndTheChoiceSurvivesARestart()
        {
            // EulaShowed is a private static of the view model and may already be set by an
            // earlier session in this process, so it is set back to false here.
            typeof(MainPageViewModel).GetProperty("EulaShowed", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            // A fresh preferences file lets the second session read the choice made in the first
            // without sharing it with other tests.
            var preferences = Path.Combine(Path.GetTempPath(), $"btreader-{Guid.NewGuid()}.txt");
            using (var phone = new PhoneSession(acceptEula: false, preferences: preferences))
            {
                Assert.Contains(Text("MustAcceptEULA"), phone.Screen);
                phone.WaitFor(() => phone.Page is EULAPage);
                Assert.IsType<EULAPage>(phone.Page);
                Assert.Contains($"[2] button: {Text("Agree")} (disabled)", phone.Screen);
                // Agree is [2] and disabled, so [3] is the other button; pressing it stores the
                // rejected state.
                phone.Do("tap 3");
                Assert.Equal(EULATerms.Rejcted, AppSettings.EULA.TermsAccepted);
                phone.WaitFor(() => phone.Page is MainPageDetail);
                Assert.IsType<MainPageDetail>(phone.Page);

                // Tapping a reader after rejecting the licence brings the licence page back;
                // toggling switch [1] then enables Agree at [2].
                phone.Do("tap 1");
                phone.WaitFor(() => phone.Page is EULAPage);
                phone.Do("toggle 1", "tap 2");
                Assert.IsType<MainPageDetail>(phone.Page);
            }

            // The same preferences file with acceptEula false shows that the accepted choice was
            // persisted: there is no licence notice, and readers are listed at once.
            using (var phone = new PhoneSession(acceptEula: false, preferences: preferences))
            {
                Assert.Equal(EULATerms.Accepted, AppSettings.EULA.TermsAccepted);
                Assert.DoesNotContain(Text("MustAcceptEULA"), phone.Screen);
                Assert.Contains("row: Main Door", phone.Screen);
            }
        }

        [Fact]
        public void Scan_ListsReadersByStrengthAndBluetoothOffShowsItsNotice()
        {
            using var phone = new PhoneSession();
            var rows = phone.Rows;
            Assert.Equal(3, rows.Length);
            // Rows are ordered by signal strength, not by the order of Ble.Readers.
            Assert.Contains("Main Door | Signal strength | (ic_ble_signal_good)", rows[0]);
            Assert.Contains("Warehouse | Signal strength | (ic_ble_signal_poor)", rows[2]);

            // Readers[1] is Warehouse, which was listed last; raising its RSSI to -40 moves it to
            // row 0. The scan updates arrive asynchronously, so the test waits for them.
            phone.Ble.Readers[1].Rssi = -40;
            phone.WaitFor(() => phone.Rows[0].Contains("Warehouse"));
            rows = phone.Rows;
            Assert.Equal(3, rows.Length);
            Assert.Contains("Warehouse | Signal strength | (ic_ble_signal_good)", rows[0]);

            // With Bluetooth off, the rows disappear and the settings button becomes target [1];
            // after it is tapped, the list fills again.
            phone.Do("bt off");
            Assert.DoesNotContain("row:", phone.Screen);
            Assert.Contains($"[1] button: {Text("BluetoothSettings")}", phone.Screen);
            phone.Do("tap 1");
            phone.WaitFor(() => phone.Screen.Contains("row: Warehouse"));
            Assert.Contains("row: Warehouse", phone.Screen);
        }

        [Fact]
        public void OpenReader_WrongPasswordStaysAndTheRightOneOpensReaderSettings()
        {
            using var phone = new PhoneSession();
            var reader = phone.Ble.Readers[0];
            // The wrong password leaves the password page open and prints an error toast.
            phone.OpenReader(reader, "11111111");
            Assert.IsType<PasswordSettingsPage>(phone.Page);
            Assert.Contains($"[toast] error: {Text("PasswordInvalid")}", phone.Output);

            // Entry [1] takes the reader's password, and button [2] submits it.
            phone.Do($"type 1 {reader.Password}", "tap 2");
            Assert.IsType<ReaderSettingsPage>(phone.Page);
            // The stack holds only the root and Reader Settings, so the password page was replaced
            // rather than left underneath, and back returns straight to the list.
            Assert.Equal(2, phone.Navigation.NavigationStack.Count);
            phone.Do("back");
            Assert.IsType<MainPageDetail>(phone.Page);
        }

        [Fact]
        public void ReaderSettings_ShowsTheReaderAndRenamesIdentifiesAndSendsCredentials()
        {
            var started = DateTime.Now;
            using var phone = new PhoneSession();
            var reader = phone.Ble.Readers[0];
            // The name is changed on the simulated reader, and the test waits until the list shows
            // it before opening the reader.
            reader.Name = "Main Door of the North Wing";
            phone.WaitFor(() => phone.Screen.Contains(reader.Name));
            phone.OpenReader(reader);
            var vm = (ReaderSettingsViewModel)phone.Page.BindingContext;
            // The address, the word Type and the reader type are drawn as three consecutive lines.
            Assert.Contains($"{reader.Address}\nType\nUHF-R1", phone.Screen);
            Assert.True(vm.EnableReaderConfiguration);
            Assert.False(vm.EnableReaderUpdateFirmware);

            // The leading and trailing spaces in the typed name check that it is trimmed: "  Front
            // Door  " becomes "Front Door".
            phone.Do("tap 2", "type 1   Front Door  ", "tap 2", "tap 6", "tap 7");

            Assert.DoesNotContain("[exception]", phone.Output);
            Assert.Equal("Front Door", reader.Name);
            var logs = LogsCacheHelper.GetLogs(1000).Where(e => e.Time >= started).Select(e => e.Message).ToList();
            Assert.Contains($"Reader {reader.Address} (Front Door) identifies itself", logs);
            // The credentials sent are the phone's BLE id taken from IDeviceInfo.
            Assert.Contains($"Reader {reader.Address} (Front Door) received the credentials {CoreServicesHelper.Get<IDeviceInfo>().AsBleId()}", logs);
            Assert.Contains($"[toast] success: {Text("RequestSent")}", phone.Output);
        }

        [Fact]
        public void ChangePassword_ChangesTheReadersPasswordAndReturnsToTheList()
        {
            using var phone = new PhoneSession();
            var reader = phone.Ble.Readers[2];
            phone.OpenReader(reader);
            phone.Do("tap 3");
            Assert.Contains("Door (Unlabeled)", phone.Screen);

            // The old password goes into entry [1] and the new one into entry [2]; the reader then
            // stores 55667788 as a number.
            phone.Do("type 1 11223344", "type 2 55667788", "tap 3");

            Assert.Equal(55667788, reader.Password);
            Assert.Contains($"[toast] success: {Text("PasswordUpdated")}!", phone.Output);
            Assert.IsType<MainPageDetail>(phone.Page);
        }

        [Fact]
        public void ReaderConfiguration_LoadsEditsAndUpdatesTheReader()
        {
            using var phone = new PhoneSession();
            var reader = phone.Ble.Readers[0];
            phone.OpenReader(reader);
            var vm = phone.OpenConfiguration();
            Assert.True(vm.HasReaderConfiguration);

            // The power and tag mode are changed through the view model, not through screen
            // commands.
            vm.DecreaseTransmissionPowerCommand.Execute(null);
            vm.TagModeViewModel.SelectedItem = vm.TagModeViewModel.Items.Single(item => item.Value == TagMode.Multiple);
            // NumberOf looks up the Update button's marker, so the test does not depend on where
            // the button sits on the screen.
            phone.Do("tap " + phone.NumberOf($"button: {Text("Update")}"));

            // The bytes the simulated reader stored are parsed back to check what was actually
            // sent: after one decrease the power is 23, and reopening the page reads that value
            // back.
            var stored = SetConfigurationCommandArgs.FromBytes(reader.Configuration);
            Assert.Equal(23, stored.TransmitionPower);
            Assert.Equal(TagMode.Multiple, stored.TagMode);
            phone.Do("back");
            Assert.Equal(23, phone.OpenConfiguration().TransmissionPower.SelectedValue);
        }

        [Fact]
        public void FirmwareUpdate_SendsTheFileInAcknowledgedFragments()
        {
            using var phone = new PhoneSession();
            var (reader, vm, bytes) = OpenFirmwareUpdate(phone, 5000);
            var received = new System.Collections.Generic.List<int>();
            // Each sent message records how many firmware bytes the reader holds so far, giving
            // running totals.
            phone.Ble.MessageSent += (s, e) => received.Add(reader.Firmware.Count);

            vm.UpdateFirmwareReaderCommand.Execute(null);
            phone.WaitFor(() => phone.Output.Contains(Text("FirmwareUpdated")));

            // A 5000-byte file is expected in fragments of 2048 bytes, giving totals of 2048, 4096
            // and then 5000, where the last fragment is 904 bytes. The three fragments match
            // "Updating #3/3".
            Assert.Equal(new[] { 2048, 4096, 5000 }, received);
            Assert.Equal(bytes, reader.Firmware);
            Assert.Equal("Updating #3/3", vm.FragmentsProgress);
            Assert.Contains($"[toast] success: {Text("FirmwareUpdated")}", phone.Output);
        }

        [Fact]
        public void Settings_SwitchesEveryTextToTheLanguageAndStoresTheDetectionRange()
        {
            using var phone = new PhoneSession();
            phone.Do("menu", "tap 2");
            var vm = (SettingsPageViewModel)phone.Page.BindingContext;
            // The picker choice is looked up by its enum value, so reordering the items does not
            // break the pick command.
            var close = vm.RangeOfDetectionViewModel.Items.ToList().FindIndex(item => item.Value == RangeOfDetection.Close);

            // Choice 0 of the second picker is a language whose Settings text is "Ajustes"; Text
            // then resolves strings in that language.
            phone.Do($"pick 1 {close}", "pick 2 0");

            Assert.Equal(RangeOfDetection.Close, AppSettings.BLE.RangeOfDetectionOption);
            // The chosen range is also handed to the scanner as its RSSI filter, equal to the
            // enum's integer value.
            Assert.Equal((int)RangeOfDetection.Close, phone.Ble.RssiFilter);
            Assert.Equal("Ajustes", Text("Settings"));
            Assert.Contains($"== Ajustes ==\n-- {Text("ReaderSettings")} --\n{Text("Range")}", phone.Screen);
            Assert.Contains($"= {Text("RangeOfDetection_Close")} (", phone.Screen);
            phone.Do("menu");
            Assert.Contains($"row: {Text("Info")}", phone.Screen);
        }

        [Fact]
        public void Info_ShowsThePhonesIdAndSendsItByMail()
        {
            using var phone = new PhoneSession();
            var id = CoreServicesHelper.Get<IDeviceInfo>().AsBleId();
            // Menu choice [1] is Info.
            phone.Do("menu", "tap 1");
            Assert.Contains(id, phone.Screen);

            phone.Do("tap 1");

            // The subject is built from the app's name and version, which the AppInfo stub reads
            // from the assembly's attributes.
            Assert.Contains("[mail] Subject: My device id for the Access Admin V 1.0.0.7", phone.Output);
            Assert.Contains($"[mail] Body: {id}", phone.Output);
        }

        [Fact]
        public void About_ShowsNameVersionAndCopyrightAndOpensTheLicence()
        {
            using var phone = new PhoneSession();
            phone.Do("menu", "tap 3");
            Assert.Contains("Access Admin V 1.0.0.7\nJaldadex© 2021, access systems", phone.Screen);

            phone.Do("tap 1");

            Assert.IsType<EULAPage>(phone.Page);
        }

        [Fact]
        public void HelpAndFeedback_ComposesAMailWithTheLogsWhenAsked()
        {
            using var phone = new PhoneSession();
            phone.Do("menu", "tap 4");
            Assert.IsType<HelpPage>(phone.Page);
            // Without the logs switch, the mail body is empty; turning switch [2] on puts the
            // cached logs, headed "Logs:", into the body.
            phone.Do("tap 1");
            Assert.Contains("[mail] Body: \n", phone.Output);

            phone.Do("toggle 2", "tap 1");

            Assert.Matches(@"(?s)\[mail\] Body: Logs:\n.*\[Analytics\] Logger: App.Start", phone.Output);
        }

        [Fact]
        public void Menu_OpensInfoSettingsAboutAndHelpFromTheRoot()
        {
            using var phone = new PhoneSession();
            phone.Do("menu");
            Assert.IsType<MenuPage>(phone.Page);
            phone.Do("tap 1");
            Assert.IsType<InfoPage>(phone.Page);
            phone.Do("menu", "tap 2");
            Assert.IsType<SettingsPage>(phone.Page);
            phone.Do("menu", "tap 3");
            Assert.IsType<AboutPage>(phone.Page);
            phone.Do("menu", "tap 4");

            Assert.IsType<HelpPage>(phone.Page);
            // Each menu choice replaces the previous page above the root, so the stack never grows
            // beyond two pages.
            Assert.Equal(2, phone.Navigation.NavigationStack.Count);
        }

        /// <summary>
        /// Opens the first reader's firmware page through Reader Settings' command and picks a file of
        /// the given size.
        /// </summary>
        internal static (Core.Bluetooth.DebugReader, FirmwareUpdateViewModel, byte[]) OpenFirmwareUpdate(PhoneSession phone, int size)
        {
            var reader = phone.Ble.Readers[0];
            phone.OpenReader(reader);
            ((ReaderSettingsViewModel)phone.Page.BindingContext).UpdateFirmwareReaderCommand.Execute(null);
            // This short wait gives the navigation to the firmware page time to finish before its
            // binding context is read.
            phone.Wait(0.2);
            var bytes = new byte[size];
            // Seeding Random with the size makes the file's bytes the same on every run for a
            // given size.
            new Random(size).NextBytes(bytes);
            var file = Path.Combine(Path.GetTempPath(), $"firmware-{Guid.NewGuid()}.bin");
            File.WriteAllBytes(file, bytes);
            var vm = (FirmwareUpdateViewModel)phone.Page.BindingContext;
            // The file's path is placed on standard input just before the browse command runs, so
            // the command can take it as the chosen file.
            Console.SetIn(new StringReader(file));
            vm.BrowseFileCommand.Execute(null);
            return (reader, vm, bytes);
        }
    }
}
