/*
 * A calendar with three buttons; the caller reads ChosenDate and NullValueChosen after the dialog
 * closes with OK. ChosenDate always holds the calendar's selection, even after the no-date button.
 * A caller must therefore check NullValueChosen first to tell the no-date choice from a real date.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NordeNia;

namespace SeldaNex
{
    /// <summary>
    /// Dialog for choosing a date, starting at a given date or today. Besides OK and Cancel it
    /// has a button for "no date": the dialog then closes with OK and NullValueChosen set.
    /// </summary>
    public class cJTChooseDate : Form
    {
        private MonthCalendar calendar;
        private bool b_nullchosen = false;

        public cJTChooseDate() : this(DateTime.Today)
        {
        }

        public cJTChooseDate(DateTime d_start)
        {
            calendar = new MonthCalendar();
            calendar.Location = new Point(0, 0);
            // Only one day can be selected, so SelectionStart is the whole choice.
            calendar.MaxSelectionCount = 1;
            calendar.SetDate(d_start);
            // Picking a day in the calendar closes the dialog with OK at once, without the OK
            // button.
            calendar.DateSelected += new DateRangeEventHandler(calendar_DateSelected);

            Button btn_ok = new Button();
            btn_ok.Text = cJTApplicationText.GetUserMessage("OK");
            btn_ok.DialogResult = DialogResult.OK;
            btn_ok.Location = new Point(5, 200);
            btn_ok.Width = 70;

            Button btn_null = new Button();
            btn_null.Text = cJTApplicationText.GetUserMessage("NODATE");
            btn_null.Location = new Point(80, 200);
            btn_null.Width = 70;
            btn_null.Click += new EventHandler(btn_null_Click);

            Button btn_cancel = new Button();
            btn_cancel.Text = cJTApplicationText.GetUserMessage("CANCEL");
            btn_cancel.DialogResult = DialogResult.Cancel;
            btn_cancel.Location = new Point(155, 200);
            btn_cancel.Width = 70;

            this.Controls.Add(calendar);
            this.Controls.Add(btn_ok);
            this.Controls.Add(btn_null);
            this.Controls.Add(btn_cancel);
            this.AcceptButton = btn_ok;
            this.CancelButton = btn_cancel;
            // The buttons sit at top 200 below the calendar, 70 wide and 75 apart; the client size
            // of 230 by 232 is fixed for that layout.
            this.ClientSize = new Size(230, 232);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = cStartData.JTFormTitle;
        }

        public DateTime ChosenDate
        {
            // .Date drops any time part, so the result is midnight of the chosen day.
            get { return calendar.SelectionStart.Date; }
        }

        public bool NullValueChosen
        {
            get { return b_nullchosen; }
        }

        private void calendar_DateSelected(object sender, DateRangeEventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void btn_null_Click(object sender, EventArgs e)
        {
            // The flag is set before the result, so it is true when the caller reads it after the
            // dialog returns; nothing resets it.
            b_nullchosen = true;
            this.DialogResult = DialogResult.OK;
        }
    }
}
