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
                // PropertyChanged is raised only when the value actually changes.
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
        /// Weeks start on Monday, and week 1 is the week containing 1 January
        /// (CalendarWeekRule.FirstDay), using the current culture's calendar.
        /// </summary>
        public void MakeWeekNumberHeading(cJobTimeInterval interval)
        {
            Calendar cal = DateTimeFormatInfo.CurrentInfo.Calendar;
            int startWeekNumber, endWeekNumber;
            startWeekNumber = cal.GetWeekOfYear(interval.StartTime, CalendarWeekRule.FirstDay, DayOfWeek.Monday);
            endWeekNumber = cal.GetWeekOfYear(interval.EndTime, CalendarWeekRule.FirstDay, DayOfWeek.Monday);

            // An interval inside one week gives "Uke 5", and one spanning weeks gives "Uke 5 - 6".
            // Across a year end the end number can be smaller, as in "Uke 53 - 1".
            if (startWeekNumber == endWeekNumber)
                WeekNumberHeading = "Uke " + startWeekNumber;
            else
               WeekNumberHeading =  "Uke " + startWeekNumber + " - " + endWeekNumber;

            // Dates follow the current culture's short date format.
            DateHeading = interval.StartTime.ToShortDateString() + " - " + interval.EndTime.ToShortDateString();
        }
    }
}
