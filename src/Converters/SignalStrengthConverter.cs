/*
 * Maps a boxed RSSI integer to the name of a signal-strength icon by sorting it into good, fair,
 * poor or none bands.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Brarenix.Mobile.BTReader.Converters
{
    public class SignalStrengthConverter : IValueConverter
    {
		private string FromRssiValue(int rssi)
		{
			string value = "none";

			// The bounds are strict: -70 gives "fair", and -100 or lower stays "none".
			if (rssi > -70)
			{
				value = "good";
			}
			else if (rssi > -85)
			{
				value = "fair";
			}
			else if (rssi > -100)
			{
				value = "poor";
			}

			return value;
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
			// The value must be a boxed int, or unboxing throws.
			var rssi = (int)value;
			var signal = FromRssiValue(rssi);

			// For example, -80 becomes "ic_ble_signal_fair".
			return $"ic_ble_signal_{signal}";
        }

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
