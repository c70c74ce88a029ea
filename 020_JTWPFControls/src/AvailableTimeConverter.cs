/*
 * Maps the time left on one date to a small code that a multi-binding can style on. values[1] must
 * be a dictionary of availability keyed by date text and values[2] the date. The key is built with
 * the date's default ToString, so the dictionary must use that same current-culture format.
 */
using WELDEBEX.Repository;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace JTWPFControls
{
    public class AvailableTimeConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            Dictionary<string, cJobAvailability> availableWorkHours = values[1] as Dictionary<string, cJobAvailability>;
            if (availableWorkHours != null)
            {
                if (values[2] is DateTime)
                {
                    DateTime currentDate = (DateTime)values[2];
                    String selectedDate = currentDate.ToString();

                    // A date with no entry, like input of the wrong type, falls through to the
                    // final return.
                    if (availableWorkHours.ContainsKey(selectedDate))
                    {
                        if (availableWorkHours[selectedDate].AvailableTime == 0)
                            return 0;

                        if (availableWorkHours[selectedDate].AvailableTime < 0)
                            return -1;

                        // Bands: below zero gives -1, exactly zero gives 0, above zero and under 4
                        // gives 1, 4 up to under 8 gives 2; e.g. 5 hours gives 2.
                        if (availableWorkHours[selectedDate].AvailableTime > 0 && availableWorkHours[selectedDate].AvailableTime < 4)
                            return 1;

                        if (availableWorkHours[selectedDate].AvailableTime >= 4 && availableWorkHours[selectedDate].AvailableTime < 8)
                            return 2;
                    }
                }
            }
            // Reached for 8 or more hours, a missing key or inputs of the wrong type.
            return true;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

    }
}
