/*
 * Builds the week-number and date-range headings for a planning interval and publishes them
 * through change notification. MakeWeekNumberHeading computes ISO week numbers for both ends of
 * the interval with GetIsoWeekNumber and then sets both heading properties. Their setters notify
 * only when the text actually changes.
 */
using System;
using System.ComponentModel;
using WELDEBEX.Repository;
using System.Globalization;

namespace ResourceManagement
{
    public class WeekNumberAndDateManager : INotifyPropertyChanged
    {
        private string weekNumberHeading = "";
        private string dateHeading = "";

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void RaisePropertyChanged(string propName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
        }

        public string WeekNumberHeading
        {
            get
            {
                return weekNumberHeading;
            }
            set
            {
                // Skipping equal values avoids redundant PropertyChanged events and needless
                // rebinding.
                if (value != weekNumberHeading)
                {
                    weekNumberHeading = value;
                    RaisePropertyChanged("WeekNumberHeading");
                }
            }
        }

        public string DateHeading
        {
            get
            {
                return dateHeading;
            }
            set
            {
                if (value != dateHeading)
                {
                    dateHeading = value;
                    RaisePropertyChanged("DateHeading");
                }
            }
        }

        /// <summary>
        /// Weeks start on Monday, and week numbers follow ISO 8601 (week 1 contains
        /// the first Thursday of the year), using the current culture's calendar.
        /// </summary>
        public void MakeWeekNumberHeading(cJobTimeInterval interval)
        {
            Calendar cal = DateTimeFormatInfo.CurrentInfo.Calendar;
            int startWeekNumber, endWeekNumber;
            startWeekNumber = GetIsoWeekNumber(cal, interval.StartTime);
            endWeekNumber = GetIsoWeekNumber(cal, interval.EndTime);

            // Only the two ends are compared. A start in week 5 and an end in week 6 gives "Uke 5
            // - 6", both ends in week 5 give "Uke 5", and an interval across New Year can read
            // "Uke 52 - 1".
            if (startWeekNumber == endWeekNumber)
                WeekNumberHeading = "Uke " + startWeekNumber;
            else
               WeekNumberHeading =  "Uke " + startWeekNumber + " - " + endWeekNumber;

            // Dates use the current culture's short date format.
            DateHeading = interval.StartTime.ToShortDateString() + " - " + interval.EndTime.ToShortDateString();
        }

        private static int GetIsoWeekNumber(Calendar cal, DateTime time)
        {
            // Monday to Wednesday share their ISO week with the Thursday of that week.
            DayOfWeek day = cal.GetDayOfWeek(time);
            // Thursday to Sunday stay as they are. After the shift, FirstFourDayWeek with Monday
            // as the first day gives the ISO number, so a late-December Monday whose Thursday
            // falls in January becomes week 1 instead of 53.
            if (day >= DayOfWeek.Monday && day <= DayOfWeek.Wednesday)
                time = time.AddDays(3);
            return cal.GetWeekOfYear(time, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
        }
    }
}
