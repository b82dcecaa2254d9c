/*
 * Typed static accessors over Xamarin.Essentials Preferences. Each getter falls back to a default
 * when its key was never stored. Enum settings are saved as their int value and cast back when
 * read.
 */
using Brarenix.Mobile.BTReader.Resources;
using Brarenix.Mobile.Core.L10N;
using Brarenix.Mobile.Core.Model;
using Xamarin.Essentials;

namespace Brarenix.Mobile.BTReader.Helpers
{
	public static class AppSettings
	{
		private const string EmailAddressKey = "EmailAddressKey";

		private static readonly string EmailAddressDefault = string.Empty;

		public static string CurrentCulture => Core.Helpers.Settings.CurrentCulture;

		public static string EmailAddress
		{
			// Returns the empty default until a value has been set.
			get { return Preferences.Get(EmailAddressKey, EmailAddressDefault); }
			set { Preferences.Set(EmailAddressKey, value); }
		}

		public static class EULA
		{
			private const string TermsAcceptedKey = "TermsAcceptedKey";

			private static readonly int TermsAcceptedDefault = 0;

			public static EULATerms TermsAccepted
			{
				// Before any save, the stored 0 is cast to EULATerms.
				get { return (EULATerms)Preferences.Get(TermsAcceptedKey, TermsAcceptedDefault); }
				set { Preferences.Set(TermsAcceptedKey, (int)value); }
			}
		}

		public static class BLE
		{
			private const string RangeOfDetectionOptionKey = "RangeOfDetectionOptionKey";

			/// <summary>
			/// An enum cast does not check the value, so an unset option reads back as int.MinValue
			/// even if no RangeOfDetection member has it.
			/// </summary>
			private static readonly int RangeOfDetectionOptionDefault = int.MinValue;

			public static RangeOfDetection RangeOfDetectionOption
			{
				get { return (RangeOfDetection)Preferences.Get(RangeOfDetectionOptionKey, RangeOfDetectionOptionDefault); }
				set { Preferences.Set(RangeOfDetectionOptionKey, (int)value); }
			}
		}
	}
}
