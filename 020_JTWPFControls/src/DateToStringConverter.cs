/*
 * Formats a bound date as its short date text in the current culture, with "Ingen" for
 * DateTime.MinValue.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace JTWPFControls
{
    public class DateToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return "";

            DateTime date = (DateTime)value;
            // DateTime.MinValue stands for no date set; a null binding gives an empty string
            // instead.
            if (date == DateTime.MinValue)
                return "Ingen";
            return date.Date.ToShortDateString();
        }

        public object ConvertBack(object value, Type targetTypes, object parameter, CultureInfo culture)
        {
            throw new InvalidOperationException("ValueDifferentFromNull can only be used OneWay.");
        }
    }
}
