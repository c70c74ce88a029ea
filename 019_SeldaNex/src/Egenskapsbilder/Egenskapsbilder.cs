/*
 * Holds a stub NewObject that always reports false, and LoggTabeller, a panel for viewing log
 * tables from a DataSet. The combo box lists the values of the supplied hashtable in the
 * hashtable's own unordered key order. Picking one sets the grid's DataMember to that text, so the
 * grid shows the DataSet table with that name.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing;

using WELDEBEX;
using NordeNia;
using JTImageRes;
using SeldaNex;
using JTDBConn;
using JTWin32;
using JTCharts;


namespace SeldaNex.Egenskapsbilder
{
    public class Egenskapsbilder
    {
        public static bool NewObject(string sevent, cNodeType jtnode)
        {
            return false;
        }
    }

    public class LoggTabeller: DevExpress.XtraEditors.XtraUserControl
    {
        private DevExpress.XtraEditors.ComboBoxEdit logtab;
        private DevExpress.XtraGrid.GridControl grid;

        public LoggTabeller(DataSet _DataModel, System.Collections.Hashtable ht_logtables)
        {
            cJTPanelControl panel_0 = new cJTPanelControl();

            panel_0.Dock = DockStyle.Top;
            panel_0.Height = 60;

            cJTPanelControl panel_1 = new cJTPanelControl();

            panel_1.Dock = DockStyle.Fill;

            logtab = new DevExpress.XtraEditors.ComboBoxEdit();

            logtab.Location = new Point(10, 10);
            logtab.Width = 150;
            logtab.EditValueChanged +=
                new EventHandler(logtab_EditValueChanged);

            foreach (object key in ht_logtables.Keys)
            {
                // Adds only the hashtable's values, so they must be table names in _DataModel for
                // the grid to bind.
                logtab.Properties.Items.Add(ht_logtables[key]);
            }
            

            grid = new DevExpress.XtraGrid.GridControl();
            grid.Dock = DockStyle.Fill;
            grid.DataSource = _DataModel;

            panel_0.Controls.Add(logtab);
            panel_1.Controls.Add(grid);

            this.Controls.Add(panel_1);
            this.Controls.Add(panel_0);
        }

        private void logtab_EditValueChanged(Object sender, EventArgs e)
        {
            // Switching DataMember rebinds the grid to the chosen table without reloading the
            // data.
            grid.DataMember = logtab.EditValue.ToString();
        }

    }
}
