/*
 * Shows, as text for a grid cell, the hours one resource is planned for on one work order and
 * date. values[1] is the work order, values[2] the date and values[3] the resource. The first task
 * that matches both resource id and calendar day supplies its WorkTime; otherwise the result is
 * empty.
 */
using WELDEBEX.Repository;
using System;
using System.Globalization;
using System.Windows.Data;

namespace JTWPFControls
{
    public class WorkOrderHoursForResourceConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values != null && values[1] != null && values[2] is DateTime)
            {
                DateTime currentDate = (DateTime)values[2];
                cJobWorkOrder workOrder = (cJobWorkOrder)values[1];
                cJobResource resource = (cJobResource)values[3];
                if (workOrder.Tasks == null)
                    return "";
                foreach (cJobWorkOrderTask task in workOrder.Tasks)
                {
                    // Dates compare by day only, so times of day are ignored; when two tasks
                    // match, only the first in list order is shown.
                    if (task.Resource.Id == resource.Id && task.PlannedDate.Date == currentDate.Date)
                        return task.WorkTime.ToString();
                }
            }
            return "";
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new InvalidOperationException("Ingen tid er angitt for denne arbeidsordren.");
        }
    }
}
