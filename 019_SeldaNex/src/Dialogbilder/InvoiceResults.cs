/*
 * Shows a grid of invoice run results from a DataSet the caller supplies, grouped by message with
 * a row count per group. The list key, upper-cased, names both the grid layout and the DataSet
 * table. Double-click and toolbar clicks open the focused row's invoice or lease contract through
 * a Get event. For the yearly result list two extra buttons reload the table with only changed or
 * only unchanged amounts.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using WELDEBEX;
using NordeNia;
using JTDBConn;

namespace SeldaNex.Dialogbilder
{
    public partial class InvoiceResults : XtraForm
    {
        cJTDetailGridControl gridinvres;
        private DataSet _DataModel;
        /// <summary>
        /// Upper-cased list key, used as the grid's list name and as the table name inside
        /// _DataModel.
        /// </summary>
        string invtypelist;

        public InvoiceResults(DataSet in_DataModel,string in_invtypelist)
        {
            InitializeComponent();
            Size = new System.Drawing.Size(1000, 1000);
            _DataModel = in_DataModel;
            invtypelist = in_invtypelist.ToUpper();

            cJTPanelControl jtpan_objgrid = new cJTPanelControl();
            jtpan_objgrid.Dock = DockStyle.Fill;
            Controls.Add(jtpan_objgrid);

            DevExpress.XtraEditors.XtraUserControl usercontrol = new DevExpress.XtraEditors.XtraUserControl();
            // The grid is built over _DataModel and invtypelist; the user control passed in is
            // docked inside the group box below.
            gridinvres = new cJTDetailGridControl(ref _DataModel, invtypelist, ref usercontrol, null, false, true);
            gridinvres.ShowGridAutoFilterRow = true;
            gridinvres.HideToolbarItem("NewRel");
            gridinvres.HideToolbarItem("Delete");
            gridinvres.AddToolbarItem("ShowContract", "Vis leiekontrakt", "PropSmall");
            gridinvres.AddToolbarItem("ShowInvoice", "Vis faktura", "PropSmall");

            // Only the yearly list gets the changed and not-changed filters, whose queries read
            // invoiceresultyear.
            if (invtypelist == "INVOICERESULTYEAR")
            {
                gridinvres.AddToolbarItem("ShowChanged", "Vis bare endrede", "ZoomOut");
                gridinvres.AddToolbarItem("ShowNotChanged", "Vis bare ikke endrede", "ZoomOut");
            }
            // Turns off the grid's own toolbar handling and double-click before the handlers in
            // this form are hooked up.
            gridinvres.HandleToolbarEvent = false;
            gridinvres.RemoveDoubleClickEvent();
            gridinvres.DoubleClick += new EventHandler(gridinvres_DoubleClick);
            gridinvres.jttoolbarclicked += new EventHandler(gridinvres_jttoolbarclicked);

            usercontrol.Dock = DockStyle.Fill;
            DevExpress.XtraEditors.GroupControl grpBoxInvoiceResult = new DevExpress.XtraEditors.GroupControl();
            grpBoxInvoiceResult.Size = new System.Drawing.Size(600, 480);
            grpBoxInvoiceResult.Location = new System.Drawing.Point(10, 100);
            grpBoxInvoiceResult.Controls.Add(usercontrol);
            // Docking to fill overrides the size and location set just above.
            grpBoxInvoiceResult.Dock=System.Windows.Forms.DockStyle.Fill;
            jtpan_objgrid.Controls.Add(grpBoxInvoiceResult);

            // Groups rows by message in ascending order; the count summary below shows how many
            // rows share each message.
            gridinvres.GroupByColumn("message", ColumnGroupInterval.Default, DevExpress.Data.ColumnSortOrder.Ascending);
            // add totals by group
            DevExpress.XtraGrid.GridGroupSummaryItem gItem = new GridGroupSummaryItem();
            gItem.FieldName = "message";
            gItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
            gridinvres.MainView.GroupSummary.Add(gItem);
        }
        private void gridinvres_DoubleClick(object sender, EventArgs e)
        {
            // The invoice is tried first; the contract opens only when ShowInvoice finds nothing
            // to show.
            if (!ShowInvoice())
            {
                ShowContract();
            }
        }
        private bool ShowInvoice()
        {
            // GetFocusedDataRow returns null when no row is focused, so nothing is shown then.
            DataRow currow = gridinvres.MainView.GetFocusedDataRow();
            if (currow == null)
                return false;
            if (currow.Table.Columns.Contains("leaout_id"))
            {
                // A leaout_id of "0" is skipped and the method returns false.
                if(currow["leaout_id"].ToString()!="0")
                {
                    cNodeType nd = new cNodeType();
                    nd.ObjectCategory = "LEAOUT";
                    nd.NodeCode = currow["leaout_id"].ToString();
                    long leaoutid;
                    // The id must parse as a long and exist in leaout. The found id is compared as
                    // text, so "00042" parses to 42 but fails against "42"; non-numeric text gives
                    // null and also fails.
                    string invid = long.TryParse(nd.NodeCode, out leaoutid) ? HelpClasses.GetDBInt("select leaout_id from leaout where leaout_id = " + leaoutid.ToString()).ToString() : null;
                    if (invid == nd.NodeCode)
                    {
                        cJTEvent jte = new cJTEvent();
                        System.Collections.ArrayList args = new System.Collections.ArrayList();
                        args.Add(nd);
                        // Passes the LEAOUT node to the Get event as its only argument.
                        jte.PerformEvent("Get", args);
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Returns true when a row is focused. It needs a lealease_id column in the focused row.
        /// </summary>
        private bool ShowContract()
        {
            DataRow currow = gridinvres.MainView.GetFocusedDataRow();
            if (currow == null)
                return false;
            cNodeType nd = new cNodeType();
            nd.ObjectCategory = "LEALEASE";
            // A DBNull value gives an empty node code.
            nd.NodeCode = currow["lealease_id"].ToString();
            cJTEvent jte = new cJTEvent();
            System.Collections.ArrayList args = new System.Collections.ArrayList();
            args.Add(nd);
            jte.PerformEvent("Get", args);
            return true;
        }
        private void gridinvres_jttoolbarclicked(object sender, System.EventArgs e)
        {
            WELDEBEX.cJTEventArgs tbea = (WELDEBEX.cJTEventArgs)e;
            // Matched by prefix of the event type, so any type starting with ShowContract lands
            // here.
            if (tbea.EventType.StartsWith("ShowContract"))
            {
                ShowContract();
            }
            else if (tbea.EventType.StartsWith("ShowInvoice"))
            { 
                ShowInvoice();
            }
            else if (tbea.EventType.StartsWith("ShowChanged"))
            {
                DataTable dt = _DataModel.Tables[invtypelist];
                // Clears and refills the same DataTable instance, so the DataSet keeps its table
                // object; only rows with changed amounts are loaded.
                dt.Clear();
                HelpClasses.GetDataForTable(cActiveConn.ActiveConn, ref dt, "select * from invoiceresultyear where prev_year_amount <> current_year_amount");
            }
            else if (tbea.EventType.StartsWith("ShowNotChanged"))
            {
                DataTable dt = _DataModel.Tables[invtypelist];
                dt.Clear();
                // The same refill, keeping only rows whose previous and current amounts are equal.
                HelpClasses.GetDataForTable(cActiveConn.ActiveConn, ref dt, "select * from invoiceresultyear where prev_year_amount = current_year_amount");
            }
        }
        public void Dispose()
        {
        }
    }
}
