namespace Brarenix.Mobile.Core.Converters
{
    using System;
    using System.Globalization;
    using Brarenix.Mobile.Core.L10N;
    using Xamarin.Forms;

    /// <summary>
    /// Turns a resource key into its text in the current language.
    /// </summary>
    public class LocalizationConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return LocalizationManager.Instance.ResourceLocalizer[(string)value];
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
