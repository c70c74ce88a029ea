using System;
using System.Data;
using System.Windows.Forms;
using NordeNia;
using WELDEBEX;

namespace SeldaNex
{
    /// <summary>
    /// Contents of the task panels of the home page: tasks show the list of the panel's saved
    /// query, home tasks the user's work orders of the query's list category (objvariant, JH when
    /// none), the calendar the user's bookings from today in a cJTScheduler.
    /// </summary>
    public partial class cJTTaskPanelControl
    {
        private cJTScheduler cal_scheduler;

        private void GetMyTasks()
        {
            if (s_paneltype == "hometasks")
            {
                string s_listtype = "";
                DataSet ds = usr_qry.DSObject;
                if (ds != null && ds.Tables.Contains("brukersporringer") && ds.Tables["brukersporringer"].Rows.Count > 0)
                {
                    s_listtype = ds.Tables["brukersporringer"].Rows[0]["objvariant"].ToString();
                }
                homeitempanel.Controls.Clear();
                GetMyWorkOrders(s_listtype.Length > 0 ? s_listtype : "JH");
            }
            else
            {
                GetMyTasks(usr_qry.ObjectID);
            }
        }

        private void GetCalendarTasks()
        {
            if (cal_scheduler != null)
            {
                homeitempanel.Controls.Remove(cal_scheduler);
                cal_scheduler.Dispose();
                cal_scheduler = null;
            }
            cJTScheduler sch = new cJTScheduler(activeconn, "ShowResources", "MyCalendar", DateTime.Today, null);
            if (sch.IsDisposed)
            {
                return;
            }
            cal_scheduler = sch;
            cal_scheduler.Dock = DockStyle.Fill;
            cal_scheduler.jtresselected += new EventHandler(task_grid_jtlistgridperformevent);
            homeitempanel.Controls.Add(cal_scheduler);
        }

        /// <summary>An event of the list or calendar goes to the home page's owner.</summary>
        private void task_grid_jtlistgridperformevent(object sender, EventArgs e)
        {
            if (homeitemclick != null)
            {
                homeitemclick(sender, e);
            }
        }
    }
}
