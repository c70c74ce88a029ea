/*
 * Lists the calendar data of one period in a read-only grid and turns the chosen row into events
 * for the caller. The period runs from d_start to EndDate, which the view type fixes. LoadData
 * picks one of five queries from s_event and s_param and binds the result to the grid.
 * PerformEvent moves the period or changes the view and reloads; its Select case calls
 * SelectPerson, which books or chooses the focused person. Outside person search, a selection
 * change reports the row's job as the active node, and Print pages through the same table with
 * i_printrow as its cursor between pages.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraScheduler;
using JTDBConn;
using JTUserMessage;
using NordeNia;
using WELDEBEX;

namespace SeldaNex
{
    /// <summary>
    /// Resource calendar. The view (day, week, month ...) gives the period shown from the start
    /// date. FindResources lists the persons (t146person; ALLPERS all of them, else those of the
    /// personnel category named) with the hours they are booked for in the period, so one can be
    /// chosen: with a parent job the chosen person is booked on it (t219person_timer) and
    /// PersonAdded is raised, else PersonSelected. ShowResources lists the bookings of the period
    /// per person (ExportOneJob: all bookings of the parent job; MyCalendar: the current user's
    /// bookings); ShowJobs lists the jobs planned
    /// in the period. A focused booking or job raises ActiveNodeChanged. The events go out through
    /// jtresselected. A scheduler whose data can't be read disposes itself.
    /// </summary>
    public class cJTScheduler : XtraUserControl
    {
        private cDBConn activeconn;
        /// <summary>
        /// s_event picks person search or the job list. s_param is a personnel category or a
        /// calendar mode, and s_parent is the job a chosen person is booked on.
        /// </summary>
        private string s_event;
        private string s_param;
        private string s_parent;
        private DateTime d_start;
        private SchedulerViewType viewtype = SchedulerViewType.Week;
        private bool b_lovview = false;
        private DataGridView grid;
        private DataTable dt_data;
        /// <summary>
        /// The next row to print. It is kept between PrintPage calls, so each page continues where
        /// the last one stopped.
        /// </summary>
        private int i_printrow;

        public event EventHandler jtresselected;

        public cJTScheduler(cDBConn conn, string s_ev, string s_par, DateTime d_startdate, string s_parentid)
        {
            activeconn = conn;
            s_event = s_ev ?? "";
            s_param = s_par ?? "";
            s_parent = s_parentid;
            // Dates before 1900, such as an unset DateTime.MinValue, start the calendar today, and
            // any time of day is dropped.
            d_start = d_startdate.Year < 1900 ? DateTime.Today : d_startdate.Date;

            grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.CellDoubleClick += new DataGridViewCellEventHandler(grid_CellDoubleClick);
            grid.SelectionChanged += new EventHandler(grid_SelectionChanged);
            this.Controls.Add(grid);
            try
            {
                // Data is read at once, so a failing query happens during construction.
                LoadData();
            }
            catch (cDBException dbe)
            {
                cUserMessage.ShowMessage(dbe.JTMessage);
                // The error is shown and the control disposed, so the caller gets a disposed
                // control instead of an exception.
                this.Dispose();
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);
                this.Dispose();
            }
        }

        /// <summary>True when the scheduler is a dialog for choosing a person.</summary>
        public bool LOVView
        {
            get { return b_lovview; }
            set { b_lovview = value; }
        }

        public SchedulerViewType CurrentView
        {
            get { return viewtype; }
            set
            {
                viewtype = value;
                // Every view change reloads, because EndDate changes with the view.
                LoadData();
            }
        }

        public DateTime StartDate
        {
            get { return d_start; }
        }

        /// <summary>The end of the period shown (not included).</summary>
        public DateTime EndDate
        {
            get
            {
                // Week and any view not named below show seven days. A start on a Monday in Week
                // view ends on the next Monday, which the queries exclude by using <.
                switch (viewtype)
                {
                    case SchedulerViewType.Day:
                        return d_start.AddDays(1);
                    case SchedulerViewType.WorkWeek:
                        return d_start.AddDays(5);
                    case SchedulerViewType.Month:
                        return d_start.AddMonths(1);
                    case SchedulerViewType.Timeline:
                    case SchedulerViewType.Gantt:
                        return d_start.AddDays(14);
                    case SchedulerViewType.Year:
                        return d_start.AddYears(1);
                    default:
                        return d_start.AddDays(7);
                }
            }
        }

        public DataTable Data
        {
            get { return dt_data; }
        }

        private void LoadData()
        {
            if (s_event == "FindResources")
            {
                // Booked hours are summed per person only inside the shown period. A person with
                // no bookings gets a null sum but is still listed.
                string s_sql = "select p.person_k, p.person_t, p.firma_k, "
                    + "(select sum(pt.timer_est) from t219person_timer pt where pt.person_k = p.person_k and pt.dayofwork >= ? and pt.dayofwork < ?) as timer "
                    + "from t146person p";
                // Here s_param is a personnel category, and ALLPERS or an empty value lists
                // everyone. The period parameters are passed before the category because their
                // placeholders come first in the text.
                if (s_param != "ALLPERS" && s_param.Length > 0)
                {
                    dt_data = WELDEBEX.cDBQuery.Select(activeconn, s_sql + " where p.pers_kat = ? order by p.person_t", d_start, EndDate, s_param);
                }
                else
                {
                    dt_data = WELDEBEX.cDBQuery.Select(activeconn, s_sql + " order by p.person_t", d_start, EndDate);
                }
            }
            else if (s_event == "ShowJobs")
            {
                dt_data = WELDEBEX.cDBQuery.Select(activeconn,
                    "select objectid, navn, plan_dato, ferdig_dato, status_k from t24jobb_historikk where plan_dato >= ? and plan_dato < ? order by plan_dato",
                    d_start, EndDate);
            }
            else if (s_param == "MyCalendar")
            {
                dt_data = WELDEBEX.cDBQuery.Select(activeconn,
                    "select pt.dayofwork, pt.timer_est, pt.objectid, pt.person_k from t219person_timer pt inner join t146person p on pt.person_k = p.person_k "
                    + "where upper(p.brukerid) = ? and pt.dayofwork >= ? and pt.dayofwork < ? order by pt.dayofwork",
                    cStartData.JTUser.ToUpper(), d_start, EndDate);
            }
            else if (s_param == "ExportOneJob")
            {
                // ExportOneJob ignores the period and lists every booking of the parent job.
                dt_data = WELDEBEX.cDBQuery.Select(activeconn,
                    "select pt.person_k, p.person_t, pt.dayofwork, pt.timer_est, pt.objectid from t219person_timer pt inner join t146person p on pt.person_k = p.person_k "
                    + "where pt.objectid = ? order by pt.dayofwork",
                    cFunctions.ObjectIdToInt(s_parent));
            }
            else
            {
                // Any other mode lists all bookings of the period, ordered by person and then by
                // day.
                dt_data = WELDEBEX.cDBQuery.Select(activeconn,
                    "select pt.person_k, p.person_t, pt.dayofwork, pt.timer_est, pt.objectid from t219person_timer pt inner join t146person p on pt.person_k = p.person_k "
                    + "where pt.dayofwork >= ? and pt.dayofwork < ? order by p.person_t, pt.dayofwork",
                    d_start, EndDate);
            }
            // Rebinding shows the new table. FocusedRow and printing depend on dt_data being the
            // table bound here.
            grid.DataSource = dt_data;
        }

        private DataRow FocusedRow
        {
            get
            {
                // No current row, or an index outside the table, gives null. Otherwise the bound
                // item is the DataRowView of the table row.
                if (grid.CurrentRow == null || grid.CurrentRow.Index < 0 || grid.CurrentRow.Index >= dt_data.Rows.Count)
                {
                    return null;
                }
                return ((DataRowView)grid.CurrentRow.DataBoundItem).Row;
            }
        }

        /// <summary>
        /// Chooses the focused person: with a parent job the person is booked on the job for the
        /// start date (PersonAdded), else only chosen (PersonSelected).
        /// </summary>
        public void SelectPerson()
        {
            DataRow dr = FocusedRow;
            // Only a person search can choose a person.
            if (dr == null || s_event != "FindResources")
            {
                return;
            }
            cNodeType jtnode = new cNodeType();
            jtnode.NodeCode = dr["person_k"].ToString();
            jtnode.NodeName = dr["person_t"].ToString();
            jtnode.DspName = jtnode.NodeName;
            jtnode.ObjectCategory = "PERS";
            jtnode.NodeDate = d_start;
            string s_type = "PersonSelected";
            // Without a parent job the person is only reported, and nothing is written.
            if (!string.IsNullOrEmpty(s_parent))
            {
                // The six parameters fill the placeholders in order. Start, end and work day are
                // all the shown start date, so the booking covers that one day and gives no hours.
                activeconn.NewInsertCommand("insert into t219person_timer (objectid, firma_k, person_k, startdate, enddate, dayofwork) values (?, ?, ?, ?, ?, ?)");
                activeconn.NewParameterValue("Insert", "p0", "int", 10, cFunctions.ObjectIdToInt(s_parent));
                // An empty company code is booked as INTERN.
                activeconn.NewParameterValue("Insert", "p1", "varchar2", 10, dr["firma_k"].ToString().Length > 0 ? dr["firma_k"].ToString() : "INTERN");
                activeconn.NewParameterValue("Insert", "p2", "varchar2", 10, jtnode.NodeCode);
                activeconn.NewParameterValue("Insert", "p3", "date", 8, d_start);
                activeconn.NewParameterValue("Insert", "p4", "date", 8, d_start);
                activeconn.NewParameterValue("Insert", "p5", "date", 8, d_start);
                int i_rows = 0;
                string s_ret = activeconn.ExecuteInsertSQL(ref i_rows);
                // A failed insert throws before any event is raised; when called through
                // PerformEvent it ends as a message.
                if (s_ret != "OK")
                {
                    throw new cDBException(s_ret);
                }
                s_type = "PersonAdded";
            }
            if (jtresselected != null)
            {
                // The event carries the person as a PERS node dated on the start date.
                jtresselected(this, new cJTEventArgs(s_type, jtnode));
            }
        }

        /// <summary>
        /// Events of the window's ribbon: Previous and Next move a period, Today goes to today,
        /// Day, Week, WorkWeek and Month change the view, Refresh reads again, Select chooses.
        /// </summary>
        public void PerformEvent(EventArgs e)
        {
            cJTEventArgs jte = e as cJTEventArgs;
            // Only cJTEventArgs carry an event type, so other arguments are ignored.
            if (jte == null)
            {
                return;
            }
            try
            {
                switch (jte.EventType)
                {
                    case "Previous":
                        // Steps back by the current period length: 7 days in Week view and 1 in
                        // Day view. In Month view it steps back by the length of the month being
                        // left, so 31 days when that month has 31.
                        d_start = d_start - (EndDate - d_start);
                        LoadData();
                        break;
                    case "Next":
                        // The old end becomes the new start, since the end itself is not shown.
                        d_start = EndDate;
                        LoadData();
                        break;
                    case "Today":
                        d_start = DateTime.Today;
                        LoadData();
                        break;
                    case "Day":
                        // Setting CurrentView reloads the data itself.
                        CurrentView = SchedulerViewType.Day;
                        break;
                    case "Week":
                        CurrentView = SchedulerViewType.Week;
                        break;
                    case "WorkWeek":
                        CurrentView = SchedulerViewType.WorkWeek;
                        break;
                    case "Month":
                        CurrentView = SchedulerViewType.Month;
                        break;
                    case "Refresh":
                        LoadData();
                        break;
                    case "Select":
                        SelectPerson();
                        break;
                }
            }
            catch (cDBException dbe)
            {
                cUserMessage.ShowMessage(dbe.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);
            }
        }

        /// <summary>Prints the rows shown, one line each.</summary>
        public void Print()
        {
            using (PrintDocument doc = new PrintDocument())
            using (PrintDialog dlg = new PrintDialog())
            {
                dlg.Document = doc;
                // Reset before printing, so each print starts at the first row.
                i_printrow = 0;
                doc.PrintPage += new PrintPageEventHandler(doc_PrintPage);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    doc.Print();
                }
            }
        }

        private void doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            float f_y = e.MarginBounds.Top;
            // Each line is the font height plus 2 units of spacing.
            float f_line = this.Font.GetHeight(e.Graphics) + 2;
            // Rows are drawn until the table ends or the next line would cross the bottom margin.
            while (i_printrow < dt_data.Rows.Count && f_y + f_line < e.MarginBounds.Bottom)
            {
                // Columns are joined by three spaces. Dates print in the short date format and
                // other values through ToString, so a DBNull prints as empty.
                e.Graphics.DrawString(string.Join("   ", Array.ConvertAll(dt_data.Rows[i_printrow].ItemArray, o => o is DateTime ? ((DateTime)o).ToShortDateString() : o.ToString())),
                    this.Font, Brushes.Black, e.MarginBounds.Left, f_y);
                f_y += f_line;
                i_printrow++;
            }
            // More pages are requested while rows remain, and the next page starts at i_printrow.
            e.HasMorePages = i_printrow < dt_data.Rows.Count;
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row, which is not a choice.
            if (e.RowIndex >= 0)
            {
                // Goes through PerformEvent, so a failed booking is shown as a message.
                PerformEvent(new cJTEventArgs("Select"));
            }
        }

        private void grid_SelectionChanged(object sender, EventArgs e)
        {
            DataRow dr = FocusedRow;
            // A person search reports only on Select, not on selection. A table without an
            // objectid column has no job to report.
            if (dr == null || jtresselected == null || s_event == "FindResources" || !dt_data.Columns.Contains("objectid"))
            {
                return;
            }
            cNodeType jtnode = new cNodeType();
            // The row's objectid becomes a node of category JH.
            jtnode.NodeCode = dr["objectid"].ToString();
            jtnode.ObjectCategory = "JH";
            jtresselected(this, new cJTEventArgs("ActiveNodeChanged", jtnode));
        }
    }
}
