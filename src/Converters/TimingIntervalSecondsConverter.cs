/*
 * Formats a boxed millisecond interval as text, in milliseconds below 500 and in seconds from 500
 * up.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Brarenix.Mobile.BTReader.Converters
{
	public class TimingIntervalSecondsConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Only a boxed short unboxes here.
			var interval = (short)value;

			if (interval < 500)
			{
				return $"{interval} mSec";
			}
			else
			{
				// For example, 500 gives "0.5 Sec" and 1500 gives "1.5 Sec".
				return $"{interval / 1000.0:G} Sec";
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
