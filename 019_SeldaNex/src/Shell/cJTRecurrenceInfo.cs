/*
 * Shows a recurrence pattern as a set of WinForms controls and turns it into one
 * semicolon-separated text, and back, through RecurrenceInfo. The typed properties read and write
 * the controls directly and clamp each number into its control's range. The RecurrenceInfo setter
 * fills the controls from the text with b_setting raised, so loading a pattern does not raise
 * RecurrenceTypeChanged. Choosing a type enables only the controls that type uses and then tells
 * listeners. The weekday checkboxes, Days and the On... properties share one index, from Monday at
 * 0 to Sunday at 6.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NordeNia;

namespace SeldaNex
{
    /// <summary>
    /// Editor of a job specification's recurrence: type (N none, D daily, W weekly, M monthly,
    /// Y yearly), every n'th day/week/month, weekdays, the n'th weekday of the month or a fixed day
    /// number, month, start, and end (EndType "0" none, "1" after a number of occurrences, "2" on
    /// an end date). RecurrenceInfo holds the whole pattern as text:
    /// type;weekdays;periodicity;weekofmonth;daynumber;month;start;endtype;end;occurrences, where
    /// weekdays is "None" for a fixed day number and else the chosen days (Monday,Friday).
    /// The weekday flags are J/N as the table stores them.
    /// </summary>
    public class cJTRecurrenceInfo : XtraUserControl
    {
        /// <summary>
        /// Index i here is the same index as in chk_days and DayFlag. DayOfWeek.ToString() of these
        /// values gives the day names stored in the weekdays part of the text.
        /// </summary>
        private static readonly DayOfWeek[] Days =
            { DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday, DayOfWeek.Thursday, DayOfWeek.Friday, DayOfWeek.Saturday, DayOfWeek.Sunday };
        /// <summary>
        /// A code's position in this array is its index in com_type, so the type box's items must
        /// be added in this order.
        /// </summary>
        private static readonly string[] Types = { "N", "D", "W", "M", "Y" };

        private ComboBox com_type;
        private NumericUpDown num_period;
        private NumericUpDown num_weekofmonth;
        private NumericUpDown num_daynumber;
        private NumericUpDown num_month;
        private RadioButton rad_daynumber;
        private RadioButton rad_weekday;
        private CheckBox[] chk_days = new CheckBox[7];
        private DateTimePicker dtp_start;
        private ComboBox com_endtype;
        private DateTimePicker dtp_end;
        private NumericUpDown num_occur;
        /// <summary>
        /// True while RecurrenceInfo is being set. It suppresses RecurrenceTypeChanged, so a loaded
        /// pattern is not reported as a user's choice.
        /// </summary>
        private bool b_setting = false;

        public event EventHandler RecurrenceTypeChanged;

        public cJTRecurrenceInfo()
        {
            this.Height = 150;
            com_type = new ComboBox();
            com_type.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (string s_type in Types)
            {
                // Captions come from the message keys RECURR_ plus the code. Only an item's index
                // is read back, never its caption.
                com_type.Items.Add(cJTApplicationText.GetUserMessage("RECURR_" + s_type));
            }
            com_type.SetBounds(5, 5, 140, 21);
            com_type.SelectedIndexChanged += new EventHandler(com_type_SelectedIndexChanged);
            num_period = NewNumber(150, 5, 1, 999);
            num_weekofmonth = NewNumber(5, 60, 1, 5);
            num_daynumber = NewNumber(150, 60, 1, 31);
            num_month = NewNumber(250, 60, 1, 12);
            rad_weekday = new RadioButton();
            rad_weekday.SetBounds(60, 60, 20, 20);
            rad_daynumber = new RadioButton();
            rad_daynumber.SetBounds(205, 60, 20, 20);
            // Day number is the default choice. Both radio buttons sit in this one control, so
            // checking one clears the other.
            rad_daynumber.Checked = true;
            for (int i = 0; i < 7; i++)
            {
                chk_days[i] = new CheckBox();
                chk_days[i].Text = CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedDayName(Days[i]);
                chk_days[i].SetBounds(5 + i * 55, 32, 55, 22);
            }
            dtp_start = new DateTimePicker();
            dtp_start.Format = DateTimePickerFormat.Short;
            dtp_start.SetBounds(5, 90, 110, 21);
            com_endtype = new ComboBox();
            com_endtype.DropDownStyle = ComboBoxStyle.DropDownList;
            com_endtype.Items.AddRange(new object[] { cJTApplicationText.GetUserMessage("RECURR_END0"), cJTApplicationText.GetUserMessage("RECURR_END1"), cJTApplicationText.GetUserMessage("RECURR_END2") });
            // Starts at index 0, so EndType reads "0" until it is set.
            com_endtype.SelectedIndex = 0;
            com_endtype.SetBounds(120, 90, 120, 21);
            num_occur = NewNumber(245, 90, 1, 9999);
            dtp_end = new DateTimePicker();
            dtp_end.Format = DateTimePickerFormat.Short;
            dtp_end.SetBounds(300, 90, 110, 21);

            this.Controls.AddRange(new Control[] { com_type, num_period, num_weekofmonth, num_daynumber, num_month, rad_weekday, rad_daynumber, dtp_start, com_endtype, num_occur, dtp_end });
            this.Controls.AddRange(chk_days);
            // Set after the controls are added. It raises com_type_SelectedIndexChanged once, so
            // the enabled states match type N from the start.
            com_type.SelectedIndex = 0;
        }

        /// <summary>
        /// Every number box starts at its minimum, so an unset period, week, day, month or count
        /// reads 1.
        /// </summary>
        private static NumericUpDown NewNumber(int x, int y, int min, int max)
        {
            NumericUpDown num = new NumericUpDown();
            num.Minimum = min;
            num.Maximum = max;
            num.Value = min;
            num.SetBounds(x, y, 50, 21);
            return num;
        }

        public string RecurrenceType
        {
            get { return com_type.SelectedIndex < 0 ? "" : Types[com_type.SelectedIndex]; }
            // An unknown or null code gives index -1, which Math.Max turns into 0; for example,
            // "X" selects type N.
            set { com_type.SelectedIndex = Math.Max(0, Array.IndexOf(Types, value ?? "")); }
        }

        public int Periodicity
        {
            get { return (int)num_period.Value; }
            set { num_period.Value = Clamp(num_period, value); }
        }

        public int WeekOfMonth
        {
            get { return (int)num_weekofmonth.Value; }
            // Setting the week of the month also picks the n'th-weekday option, and DayNumber
            // picks the day-number option, so whichever of the two is set last wins.
            set { num_weekofmonth.Value = Clamp(num_weekofmonth, value); rad_weekday.Checked = true; }
        }

        public int DayNumber
        {
            get { return (int)num_daynumber.Value; }
            set { num_daynumber.Value = Clamp(num_daynumber, value); rad_daynumber.Checked = true; }
        }

        public int Month
        {
            get { return (int)num_month.Value; }
            set { num_month.Value = Clamp(num_month, value); }
        }

        public DateTime StartDate
        {
            get { return dtp_start.Value.Date; }
            // A value earlier than the picker's MinDate is ignored, and the previous date stays.
            set { if (value >= dtp_start.MinDate) dtp_start.Value = value; }
        }

        public DateTime EndDate
        {
            get { return dtp_end.Value.Date; }
            set { if (value >= dtp_end.MinDate) dtp_end.Value = value; }
        }

        public string EndType
        {
            get { return com_endtype.SelectedIndex.ToString(); }
            set
            {
                int i_end;
                // Anything other than 0, 1 or 2 leaves the current end type unchanged.
                if (int.TryParse(value, out i_end) && i_end >= 0 && i_end < 3)
                    com_endtype.SelectedIndex = i_end;
            }
        }

        public int NoofOccurences
        {
            get { return (int)num_occur.Value; }
            set { num_occur.Value = Clamp(num_occur, value); }
        }

        public string OnMonday { get { return DayFlag(0); } }
        public string OnTuesday { get { return DayFlag(1); } }
        public string OnWednesday { get { return DayFlag(2); } }
        public string OnThursday { get { return DayFlag(3); } }
        public string OnFriday { get { return DayFlag(4); } }
        public string OnSaturday { get { return DayFlag(5); } }
        public string OnSunday { get { return DayFlag(6); } }

        private string DayFlag(int i_day)
        {
            return chk_days[i_day].Checked ? "J" : "N";
        }

        private static decimal Clamp(NumericUpDown num, int value)
        {
            // Keeps a value inside the control's Minimum..Maximum, because NumericUpDown rejects
            // values outside it. For example, 7 for the week of the month gives 5, and 0 gives 1.
            return Math.Min(num.Maximum, Math.Max(num.Minimum, value));
        }

        /// <summary>The whole pattern as text (see the class summary).</summary>
        public string RecurrenceInfo
        {
            get
            {
                List<string> al_days = new List<string>();
                for (int i = 0; i < 7; i++)
                {
                    if (chk_days[i].Checked)
                        al_days.Add(Days[i].ToString());
                }
                // A weekly pattern always names its days; monthly and yearly ones name them only
                // when the n'th weekday is chosen.
                string s_days = (RecurrenceType == "W" || rad_weekday.Checked) && al_days.Count > 0 ? string.Join(",", al_days.ToArray()) : "None";
                // The fields are always written in the same fixed order. Dates use yyyy-MM-dd in
                // the invariant culture, so the text reads back the same in any locale.
                return string.Join(";", new string[] {
                    RecurrenceType, s_days, Periodicity.ToString(), WeekOfMonth.ToString(), DayNumber.ToString(), Month.ToString(),
                    StartDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), EndType,
                    EndDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), NoofOccurences.ToString() });
            }
            set
            {
                string[] s_parts = (value ?? "").Split(';');
                // Text with fewer than ten parts leaves every control as it was; parts after the
                // tenth are ignored.
                if (s_parts.Length < 10)
                {
                    return;
                }
                b_setting = true;
                try
                {
                    // Set first. Because b_setting is true, the type change updates the enabled
                    // states without raising RecurrenceTypeChanged.
                    RecurrenceType = s_parts[0];
                    for (int i = 0; i < 7; i++)
                        chk_days[i].Checked = Array.IndexOf(s_parts[1].Split(','), Days[i].ToString()) > -1;
                    Periodicity = ToInt(s_parts[2], 1);
                    // Week and day number go straight to the controls rather than through
                    // WeekOfMonth and DayNumber. Those setters would switch the radio buttons, and
                    // the choice is taken from the weekday part just below instead.
                    num_weekofmonth.Value = Clamp(num_weekofmonth, ToInt(s_parts[3], 1));
                    num_daynumber.Value = Clamp(num_daynumber, ToInt(s_parts[4], 1));
                    // A list of weekdays means the n'th-weekday option; "None" means the fixed day
                    // number.
                    rad_weekday.Checked = s_parts[1] != "None";
                    rad_daynumber.Checked = s_parts[1] == "None";
                    Month = ToInt(s_parts[5], 1);
                    DateTime d;
                    // A date that does not parse exactly keeps the picker's current date.
                    if (DateTime.TryParseExact(s_parts[6], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                        StartDate = d;
                    EndType = s_parts[7];
                    if (DateTime.TryParseExact(s_parts[8], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                        EndDate = d;
                    NoofOccurences = ToInt(s_parts[9], 1);
                }
                finally
                {
                    // Reset in finally, so a failing part cannot leave the change event
                    // suppressed.
                    b_setting = false;
                }
            }
        }

        private static int ToInt(string s, int i_default)
        {
            int i;
            // Non-numeric text gives the default. Callers pass 1, which is the lowest value of
            // every number box.
            return int.TryParse(s, out i) ? i : i_default;
        }

        private void com_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            string s_type = RecurrenceType;
            // Periodicity is used by daily, weekly and monthly patterns; the month is used only by
            // yearly ones.
            num_period.Enabled = s_type == "D" || s_type == "W" || s_type == "M";
            num_month.Enabled = s_type == "Y";
            num_weekofmonth.Enabled = num_daynumber.Enabled = rad_weekday.Enabled = rad_daynumber.Enabled = s_type == "M" || s_type == "Y";
            foreach (CheckBox chk in chk_days)
                chk.Enabled = s_type == "W" || s_type == "M" || s_type == "Y";
            // Type N also disables the start and end controls.
            dtp_start.Enabled = com_endtype.Enabled = num_occur.Enabled = dtp_end.Enabled = s_type != "N";
            // Listeners hear only about changes made through the control itself, not those made by
            // the RecurrenceInfo setter.
            if (!b_setting && RecurrenceTypeChanged != null)
            {
                RecurrenceTypeChanged(this, e);
            }
        }
    }
}
