/*
 * Value converter that shows a value as text and parses text back to a double, giving 0.0 when
 * parsing fails.
 */
using System;
using System.Windows.Data;

namespace CyleMex.Controls
{
    public class DoubleToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Uses the current culture rather than the culture argument.
            return value.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double x;
            if (double.TryParse(value.ToString(), out x))
            {
                return x;
            }
            return 0.0;
        }
    }
}
