using WELDEBEX.Repository;
using System;
using System.Globalization;
using System.Windows.Data;

namespace JTWPFControls
{
    public class AllocatedDateToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return "";

            // With at least one task the start of work is shown, otherwise (no task list or an
            // empty one) "Ingen".
            cJobWorkOrder workOrder = (cJobWorkOrder)value;
            if (workOrder.Tasks != null && workOrder.Tasks.Count > 0)
                return workOrder.StartWorkDateTime.ToShortDateString();
            return "Ingen";
        }

        public object ConvertBack(object value, Type targetTypes, object parameter, CultureInfo culture)
        {
            throw new InvalidOperationException("ValueDifferentFromNull can only be used OneWay.");
        }
    }
}
