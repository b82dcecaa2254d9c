/*
 * Turns a boxed byte into display text by subtracting a fixed offset.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Brarenix.Mobile.BTReader.Converters
{
	public class TransmissionPowerConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Unboxing needs a boxed byte, so a boxed int would throw.
			int txPower =(byte)value;
			// This is int arithmetic, so 30 gives "13" and 16 gives "-1".
			txPower -= 17;
			return $"{txPower}";
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
