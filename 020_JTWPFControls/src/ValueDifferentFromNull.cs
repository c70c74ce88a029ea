/*
 * Turns a bound value into a bool that is true only when its text parses as a non-zero decimal;
 * null, zero and unparsable text all give false.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace JTWPFControls
{
    public class ValueDifferentFromNull : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return false;

            try
            {
                // The value's text is parsed with the current culture, so e.g. "0.0" gives false
                // and "2" gives true.
                decimal time = decimal.Parse(value.ToString());
                if (time == 0)
                    return false;
            }
            catch (FormatException)
            {
                return false;
            }
            return true;
        }

        public object ConvertBack(object value, Type targetTypes, object parameter, CultureInfo culture)
        {
            throw new InvalidOperationException("ValueDifferentFromNull can only be used OneWay.");
        }
    }
}
