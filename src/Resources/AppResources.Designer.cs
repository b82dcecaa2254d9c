namespace Brarenix.Mobile.BTReader.Resources {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class AppResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal AppResources() {}

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Brarenix.Mobile.BTReader.Resources.AppResources", typeof(AppResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        internal static string About {
            get {
                return ResourceManager.GetString("About", resourceCulture);
            }
        }
        
        internal static string Address {
            get {
                return ResourceManager.GetString("Address", resourceCulture);
            }
        }
        
        internal static string Agree {
            get {
                return ResourceManager.GetString("Agree", resourceCulture);
            }
        }
        
        internal static string AntennaType {
            get {
                return ResourceManager.GetString("AntennaType", resourceCulture);
            }
        }
        
        internal static string AntennaType_AYU915 {
            get {
                return ResourceManager.GetString("AntennaType_AYU915", resourceCulture);
            }
        }
        
        internal static string AntennaType_AYU920 {
            get {
                return ResourceManager.GetString("AntennaType_AYU920", resourceCulture);
            }
        }
        
        internal static string ApplicationSettings {
            get {
                return ResourceManager.GetString("ApplicationSettings", resourceCulture);
            }
        }
        
        internal static string Automation {
            get {
                return ResourceManager.GetString("Automation", resourceCulture);
            }
        }
        
        internal static string BaudRate {
            get {
                return ResourceManager.GetString("BaudRate", resourceCulture);
            }
        }
        
        internal static string BaudRate_Bd115200 {
            get {
                return ResourceManager.GetString("BaudRate_Bd115200", resourceCulture);
            }
        }
        
        internal static string BaudRate_Bd14400 {
            get {
                return ResourceManager.GetString("BaudRate_Bd14400", resourceCulture);
            }
        }
        
        internal static string BaudRate_Bd19200 {
            get {
                return ResourceManager.GetString("BaudRate_Bd19200", resourceCulture);
            }
        }
        
        internal static string BaudRate_Bd230400 {
            get {
                return ResourceManager.GetString("BaudRate_Bd230400", resourceCulture);
            }
        }
        
        internal static string BaudRate_Bd38400 {
            get {
                return ResourceManager.GetString("BaudRate_Bd38400", resourceCulture);
            }
        }
        
        internal static string BaudRate_Bd4800 {
            get {
                return ResourceManager.GetString("BaudRate_Bd4800", resourceCulture);
            }
        }
        
        internal static string BaudRate_Bd57600 {
            get {
                return ResourceManager.GetString("BaudRate_Bd57600", resourceCulture);
            }
        }
        
        internal static string BaudRate_Bd9600 {
            get {
                return ResourceManager.GetString("BaudRate_Bd9600", resourceCulture);
            }
        }
        
        internal static string BLEFunctionality {
            get {
                return ResourceManager.GetString("BLEFunctionality", resourceCulture);
            }
        }
        
        internal static string BLEFunctionalityHelp {
            get {
                return ResourceManager.GetString("BLEFunctionalityHelp", resourceCulture);
            }
        }
        
        internal static string BLESettings {
            get {
                return ResourceManager.GetString("BLESettings", resourceCulture);
            }
        }
        
        internal static string Bluetooth {
            get {
                return ResourceManager.GetString("Bluetooth", resourceCulture);
            }
        }
        
        internal static string BluetoothIsNotSupported {
            get {
                return ResourceManager.GetString("BluetoothIsNotSupported", resourceCulture);
            }
        }
        
        internal static string BluetoothSettings {
            get {
                return ResourceManager.GetString("BluetoothSettings", resourceCulture);
            }
        }
        
        internal static string Browse {
            get {
                return ResourceManager.GetString("Browse", resourceCulture);
            }
        }
        
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        internal static string Configuration {
            get {
                return ResourceManager.GetString("Configuration", resourceCulture);
            }
        }
        
        internal static string ConfigurationConfirmed {
            get {
                return ResourceManager.GetString("ConfigurationConfirmed", resourceCulture);
            }
        }
        
        internal static string CurrentPassword {
            get {
                return ResourceManager.GetString("CurrentPassword", resourceCulture);
            }
        }
        
        internal static string DeviceId {
            get {
                return ResourceManager.GetString("DeviceId", resourceCulture);
            }
        }
        
        internal static string Disagree {
            get {
                return ResourceManager.GetString("Disagree", resourceCulture);
            }
        }
        
        internal static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        internal static string Enable {
            get {
                return ResourceManager.GetString("Enable", resourceCulture);
            }
        }
        
        internal static string EULA {
            get {
                return ResourceManager.GetString("EULA", resourceCulture);
            }
        }
        
        internal static string Feedback {
            get {
                return ResourceManager.GetString("Feedback", resourceCulture);
            }
        }
        
        internal static string Firmware {
            get {
                return ResourceManager.GetString("Firmware", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdate {
            get {
                return ResourceManager.GetString("FirmwareUpdate", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdated {
            get {
                return ResourceManager.GetString("FirmwareUpdated", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateTimeout {
            get {
                return ResourceManager.GetString("FirmwareUpdateTimeout", resourceCulture);
            }
        }
        
        internal static string GeneralSettings {
            get {
                return ResourceManager.GetString("GeneralSettings", resourceCulture);
            }
        }
        
        internal static string Help {
            get {
                return ResourceManager.GetString("Help", resourceCulture);
            }
        }
        
        internal static string HelpAndFeedback {
            get {
                return ResourceManager.GetString("HelpAndFeedback", resourceCulture);
            }
        }
        
        internal static string HelpTopics {
            get {
                return ResourceManager.GetString("HelpTopics", resourceCulture);
            }
        }
        
        internal static string IdentifyReader {
            get {
                return ResourceManager.GetString("IdentifyReader", resourceCulture);
            }
        }
        
        internal static string IHaveReadEULATerms {
            get {
                return ResourceManager.GetString("IHaveReadEULATerms", resourceCulture);
            }
        }
        
        internal static string Info {
            get {
                return ResourceManager.GetString("Info", resourceCulture);
            }
        }
        
        internal static string Interval {
            get {
                return ResourceManager.GetString("Interval", resourceCulture);
            }
        }
        
        internal static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        internal static string LedActivation {
            get {
                return ResourceManager.GetString("LedActivation", resourceCulture);
            }
        }
        
        internal static string LEDActivationHelp {
            get {
                return ResourceManager.GetString("LEDActivationHelp", resourceCulture);
            }
        }
        
        internal static string LoadingConfiguration {
            get {
                return ResourceManager.GetString("LoadingConfiguration", resourceCulture);
            }
        }
        
        internal static string LoadingError {
            get {
                return ResourceManager.GetString("LoadingError", resourceCulture);
            }
        }
        
        internal static string LoadingSettings {
            get {
                return ResourceManager.GetString("LoadingSettings", resourceCulture);
            }
        }
        
        internal static string LocationServices {
            get {
                return ResourceManager.GetString("LocationServices", resourceCulture);
            }
        }
        
        internal static string MultimodeTimingInterval {
            get {
                return ResourceManager.GetString("MultimodeTimingInterval", resourceCulture);
            }
        }
        
        internal static string MultimodeTimingIntervalHelp {
            get {
                return ResourceManager.GetString("MultimodeTimingIntervalHelp", resourceCulture);
            }
        }
        
        internal static string MustAcceptEULA {
            get {
                return ResourceManager.GetString("MustAcceptEULA", resourceCulture);
            }
        }
        
        internal static string NewPassword {
            get {
                return ResourceManager.GetString("NewPassword", resourceCulture);
            }
        }
        
        internal static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        internal static string OSDPAddress {
            get {
                return ResourceManager.GetString("OSDPAddress", resourceCulture);
            }
        }
        
        internal static string OSDPAddressHelp {
            get {
                return ResourceManager.GetString("OSDPAddressHelp", resourceCulture);
            }
        }
        
        internal static string OutputInterval {
            get {
                return ResourceManager.GetString("OutputInterval", resourceCulture);
            }
        }
        
        internal static string OutputIntervalHelp {
            get {
                return ResourceManager.GetString("OutputIntervalHelp", resourceCulture);
            }
        }
        
        internal static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        internal static string PasswordConfirmed {
            get {
                return ResourceManager.GetString("PasswordConfirmed", resourceCulture);
            }
        }
        
        internal static string PasswordInvalid {
            get {
                return ResourceManager.GetString("PasswordInvalid", resourceCulture);
            }
        }
        
        internal static string PasswordSettings {
            get {
                return ResourceManager.GetString("PasswordSettings", resourceCulture);
            }
        }
        
        internal static string PasswordUpdated {
            get {
                return ResourceManager.GetString("PasswordUpdated", resourceCulture);
            }
        }
        
        internal static string PermissionsRequired {
            get {
                return ResourceManager.GetString("PermissionsRequired", resourceCulture);
            }
        }
        
        internal static string PleaseActivateYour {
            get {
                return ResourceManager.GetString("PleaseActivateYour", resourceCulture);
            }
        }
        
        internal static string PleaseReviewTheRequiredPermissions {
            get {
                return ResourceManager.GetString("PleaseReviewTheRequiredPermissions", resourceCulture);
            }
        }
        
        internal static string Range {
            get {
                return ResourceManager.GetString("Range", resourceCulture);
            }
        }
        
        internal static string RangeOfDetection {
            get {
                return ResourceManager.GetString("RangeOfDetection", resourceCulture);
            }
        }
        
        internal static string RangeOfDetection_Any {
            get {
                return ResourceManager.GetString("RangeOfDetection_Any", resourceCulture);
            }
        }
        
        internal static string RangeOfDetection_Close {
            get {
                return ResourceManager.GetString("RangeOfDetection_Close", resourceCulture);
            }
        }
        
        internal static string RangeOfDetection_Far {
            get {
                return ResourceManager.GetString("RangeOfDetection_Far", resourceCulture);
            }
        }
        
        internal static string RangeOfDetection_Medium {
            get {
                return ResourceManager.GetString("RangeOfDetection_Medium", resourceCulture);
            }
        }
        
        internal static string ReaderConfiguration {
            get {
                return ResourceManager.GetString("ReaderConfiguration", resourceCulture);
            }
        }
        
        internal static string ReaderSettings {
            get {
                return ResourceManager.GetString("ReaderSettings", resourceCulture);
            }
        }
        
        internal static string ReadMode {
            get {
                return ResourceManager.GetString("ReadMode", resourceCulture);
            }
        }
        
        internal static string ReadMode_Timing {
            get {
                return ResourceManager.GetString("ReadMode_Timing", resourceCulture);
            }
        }
        
        internal static string ReadMode_Trigger {
            get {
                return ResourceManager.GetString("ReadMode_Trigger", resourceCulture);
            }
        }
        
        internal static string ReadModeHelp {
            get {
                return ResourceManager.GetString("ReadModeHelp", resourceCulture);
            }
        }
        
        internal static string ReadTrigger {
            get {
                return ResourceManager.GetString("ReadTrigger", resourceCulture);
            }
        }
        
        internal static string ReadTriggerHelp {
            get {
                return ResourceManager.GetString("ReadTriggerHelp", resourceCulture);
            }
        }
        
        internal static string Regulation {
            get {
                return ResourceManager.GetString("Regulation", resourceCulture);
            }
        }
        
        internal static string Regulation_CN {
            get {
                return ResourceManager.GetString("Regulation_CN", resourceCulture);
            }
        }
        
        internal static string Regulation_CN2 {
            get {
                return ResourceManager.GetString("Regulation_CN2", resourceCulture);
            }
        }
        
        internal static string Regulation_EU {
            get {
                return ResourceManager.GetString("Regulation_EU", resourceCulture);
            }
        }
        
        internal static string Regulation_EU2 {
            get {
                return ResourceManager.GetString("Regulation_EU2", resourceCulture);
            }
        }
        
        internal static string Regulation_IN {
            get {
                return ResourceManager.GetString("Regulation_IN", resourceCulture);
            }
        }
        
        internal static string Regulation_JP {
            get {
                return ResourceManager.GetString("Regulation_JP", resourceCulture);
            }
        }
        
        internal static string Regulation_KR {
            get {
                return ResourceManager.GetString("Regulation_KR", resourceCulture);
            }
        }
        
        internal static string Regulation_TW {
            get {
                return ResourceManager.GetString("Regulation_TW", resourceCulture);
            }
        }
        
        internal static string Regulation_US {
            get {
                return ResourceManager.GetString("Regulation_US", resourceCulture);
            }
        }
        
        internal static string Regulation_VN {
            get {
                return ResourceManager.GetString("Regulation_VN", resourceCulture);
            }
        }
        
        internal static string Rename {
            get {
                return ResourceManager.GetString("Rename", resourceCulture);
            }
        }
        
        internal static string RequestSent {
            get {
                return ResourceManager.GetString("RequestSent", resourceCulture);
            }
        }
        
        internal static string RestoreDefault {
            get {
                return ResourceManager.GetString("RestoreDefault", resourceCulture);
            }
        }
        
        internal static string Brarenix {
            get {
                return ResourceManager.GetString("Brarenix", resourceCulture);
            }
        }
        
        internal static string SearchNearByReaders {
            get {
                return ResourceManager.GetString("SearchNearByReaders", resourceCulture);
            }
        }
        
        internal static string SendAsEmail {
            get {
                return ResourceManager.GetString("SendAsEmail", resourceCulture);
            }
        }
        
        internal static string SendFeedback {
            get {
                return ResourceManager.GetString("SendFeedback", resourceCulture);
            }
        }
        
        internal static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        internal static string SettingsConfirmed {
            get {
                return ResourceManager.GetString("SettingsConfirmed", resourceCulture);
            }
        }
        
        internal static string ShowEULA {
            get {
                return ResourceManager.GetString("ShowEULA", resourceCulture);
            }
        }
        
        internal static string SignalStrength {
            get {
                return ResourceManager.GetString("SignalStrength", resourceCulture);
            }
        }
        
        internal static string StartingAddress {
            get {
                return ResourceManager.GetString("StartingAddress", resourceCulture);
            }
        }
        
        internal static string StartingAddressHelp {
            get {
                return ResourceManager.GetString("StartingAddressHelp", resourceCulture);
            }
        }
        
        internal static string TagMode {
            get {
                return ResourceManager.GetString("TagMode", resourceCulture);
            }
        }
        
        internal static string TagMode_Multiple {
            get {
                return ResourceManager.GetString("TagMode_Multiple", resourceCulture);
            }
        }
        
        internal static string TagMode_Single {
            get {
                return ResourceManager.GetString("TagMode_Single", resourceCulture);
            }
        }
        
        internal static string TagModeHelp {
            get {
                return ResourceManager.GetString("TagModeHelp", resourceCulture);
            }
        }
        
        internal static string TagType {
            get {
                return ResourceManager.GetString("TagType", resourceCulture);
            }
        }
        
        internal static string TagType_EPC_GEN2 {
            get {
                return ResourceManager.GetString("TagType_EPC_GEN2", resourceCulture);
            }
        }
        
        internal static string TagType_ISO18000_6B {
            get {
                return ResourceManager.GetString("TagType_ISO18000_6B", resourceCulture);
            }
        }
        
        internal static string TheAppRequiresPermissions {
            get {
                return ResourceManager.GetString("TheAppRequiresPermissions", resourceCulture);
            }
        }
        
        internal static string ThisOptionIsAvailableForSites {
            get {
                return ResourceManager.GetString("ThisOptionIsAvailableForSites", resourceCulture);
            }
        }
        
        internal static string TimingInterval {
            get {
                return ResourceManager.GetString("TimingInterval", resourceCulture);
            }
        }
        
        internal static string TimingIntervalHelp {
            get {
                return ResourceManager.GetString("TimingIntervalHelp", resourceCulture);
            }
        }
        
        internal static string TransmissionPower {
            get {
                return ResourceManager.GetString("TransmissionPower", resourceCulture);
            }
        }
        
        internal static string TransmissionPowerHelp {
            get {
                return ResourceManager.GetString("TransmissionPowerHelp", resourceCulture);
            }
        }
        
        internal static string TransmissionProtocol {
            get {
                return ResourceManager.GetString("TransmissionProtocol", resourceCulture);
            }
        }
        
        internal static string TransmissionProtocol_OSDP {
            get {
                return ResourceManager.GetString("TransmissionProtocol_OSDP", resourceCulture);
            }
        }
        
        internal static string TransmissionProtocol_Wiegand {
            get {
                return ResourceManager.GetString("TransmissionProtocol_Wiegand", resourceCulture);
            }
        }
        
        internal static string TransmissionProtocolType {
            get {
                return ResourceManager.GetString("TransmissionProtocolType", resourceCulture);
            }
        }
        
        internal static string TransmissionProtocolType_BIT26 {
            get {
                return ResourceManager.GetString("TransmissionProtocolType_BIT26", resourceCulture);
            }
        }
        
        internal static string TransmissionProtocolType_BIT32 {
            get {
                return ResourceManager.GetString("TransmissionProtocolType_BIT32", resourceCulture);
            }
        }
        
        internal static string TransmissionProtocolType_BIT32Reverse {
            get {
                return ResourceManager.GetString("TransmissionProtocolType_BIT32Reverse", resourceCulture);
            }
        }
        
        internal static string TransmissionProtocolType_BIT34 {
            get {
                return ResourceManager.GetString("TransmissionProtocolType_BIT34", resourceCulture);
            }
        }
        
        internal static string TransmissionProtocolType_BIT40 {
            get {
                return ResourceManager.GetString("TransmissionProtocolType_BIT40", resourceCulture);
            }
        }
        
        internal static string TransmissionProtocolType_BIT56 {
            get {
                return ResourceManager.GetString("TransmissionProtocolType_BIT56", resourceCulture);
            }
        }
        
        internal static string TransmissionProtocolType_BIT64 {
            get {
                return ResourceManager.GetString("TransmissionProtocolType_BIT64", resourceCulture);
            }
        }
        
        internal static string TransmissionProtocolType_ClockData {
            get {
                return ResourceManager.GetString("TransmissionProtocolType_ClockData", resourceCulture);
            }
        }
        
        internal static string TransmissionProtocolType_Custom {
            get {
                return ResourceManager.GetString("TransmissionProtocolType_Custom", resourceCulture);
            }
        }
        
        internal static string TransmissionProtocolTypeHelp {
            get {
                return ResourceManager.GetString("TransmissionProtocolTypeHelp", resourceCulture);
            }
        }
        
        internal static string TransmitCredentials {
            get {
                return ResourceManager.GetString("TransmitCredentials", resourceCulture);
            }
        }
        
        internal static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        
        internal static string UHFFunctionality {
            get {
                return ResourceManager.GetString("UHFFunctionality", resourceCulture);
            }
        }
        
        internal static string UHFFunctionalityHelp {
            get {
                return ResourceManager.GetString("UHFFunctionalityHelp", resourceCulture);
            }
        }
        
        internal static string UHFSettings {
            get {
                return ResourceManager.GetString("UHFSettings", resourceCulture);
            }
        }
        
        internal static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }
        
        internal static string UpdatePassword {
            get {
                return ResourceManager.GetString("UpdatePassword", resourceCulture);
            }
        }
        
        internal static string VerifyPassword {
            get {
                return ResourceManager.GetString("VerifyPassword", resourceCulture);
            }
        }
        
        internal static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
    }
}
