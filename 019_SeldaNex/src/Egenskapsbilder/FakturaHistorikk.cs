/*
 * Shows the invoice history of one lease contract. The view has a header label and a field group
 * bound to the contract's dataset, a grid of invoice rows not yet booked (leaout) and a grid of
 * booked log rows (lealog); both grids share one local DataSet. The constructor builds the layout
 * and then calls GetData, which empties and refills both tables from the database; each action
 * that changes data ends by calling GetData again. The top toolbar can generate invoice rows for a
 * chosen period, or save approval flags and then book the approved rows into one batch and write
 * its invoice file. The log grid can open that file or create a credit note for a row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using NordeNia;
using WELDEBEX;
using WELDEBEX.Objektklasser;
using JTDBConn;
using JTUserMessage;
using RaldaFen;

namespace SeldaNex.Egenskapsbilder
{
    public partial class FakturaHistorikk : DevExpress.XtraEditors.XtraUserControl
    {
        public FakturaHistorikk(LeieKontrakt kont)
            : base()
        {
            // The contract is stored first because its DSObject feeds the bindings below and its
            // Lealease_ID filters the queries in GetData and TransferToLog.
            kontrakt = kont;

            InitializeComponent();

            pan_main = new cJTPanelControl();
            pan_main.Dock = DockStyle.Fill;

            det_tstr = new cJTDevExToolStrip(cActiveConn.ActiveConn, "FORM", "Get", null);
            // The first argument of each item is one of the names that det_tstr_ItemClicked
            // compares the clicked item's Tag against.
            det_tstr.AddToolbarItem("GenerateInvoice", cJTApplicationText.GetUserMessage("GENFAKT"), "isye56");
            det_tstr.AddToolbarItem("Fakturer", "Utfør fakturering av godkjente bilag", "isye56");
            det_tstr.ItemClicked += new EventHandler(det_tstr_ItemClicked);
            det_tstr.Dock = DockStyle.Top;

            _DataModel = kontrakt.DSObject;
            // li_ypos is the next free vertical position, and each group placed adds its height
            // plus a 10-pixel gap: the overview sits at 60 with height 120, giving 190; leaout
            // sits at 190 with height 300, giving 500; lealog then sits at 500.
            int li_ypos = 0;

            DevExpress.XtraEditors.LabelControl lbl_plan_ident = new DevExpress.XtraEditors.LabelControl();
            lbl_plan_ident.Location = new Point(10, 10);
            // The binding path requires _DataModel to hold a lealease table with a lease_ident
            // column.
            lbl_plan_ident.DataBindings.Add("Text", _DataModel, "lealease.lease_ident");
            lbl_plan_ident.Font = cJTFonts.HeaderFont(14);
            pan_main.Controls.Add(lbl_plan_ident);

            li_ypos = 60;

            DevExpress.XtraEditors.GroupControl grp_leaoverview = new DevExpress.XtraEditors.GroupControl();
            grp_leaoverview.Size = new Size(1000, 120);
            grp_leaoverview.Location = new Point(10, li_ypos);
            li_ypos += grp_leaoverview.Height + 10;

            cDetPanel el_main;
            el_main = new cDetPanel(cActiveConn.ActiveConn);
            DataSet ds_ledetekster = new DataSet();
            // The overview fields come from data, not code: they are the objektledetekster rows
            // with vis 'J', category LEALEASE_FAKT and tab GRP_MAIN, in sortering order. Binding
            // to _DataModel comes after the fields are added.
            cActiveConn.ActiveConn.GetDataSet(ref ds_ledetekster, "objektledetekster", "select * from objektledetekster where vis = 'J' and kategori = 'LEALEASE_FAKT' and tabpage = 'GRP_MAIN' order by sortering");
            el_main.AddFieldsForGroup(grp_leaoverview, ref ds_ledetekster, true);
            el_main.UpdatePanelBinding(_DataModel);

            // The extra leaout columns take the values that GetData's query computes by subqueries
            // under the same names. Save leaves exactly these five names out when it writes leaout
            // back.
            ds_fakt = new DataSet();
            ds_fakt.Tables.Add(HelpClasses.CreateDataTable("leaout"));
            ds_fakt.Tables["leaout"].Columns.Add(new DataColumn("dsp_type", typeof(string)));
            ds_fakt.Tables["leaout"].Columns.Add(new DataColumn("dsp_status", typeof(string)));
            ds_fakt.Tables["leaout"].Columns.Add(new DataColumn("kundenr", typeof(string)));
            ds_fakt.Tables["leaout"].Columns.Add(new DataColumn("kundenavn", typeof(string)));
            ds_fakt.Tables["leaout"].Columns.Add(new DataColumn("sum_det_amount", typeof(double)));

            // Order matters here: leaout is table 0 and lealog is table 1, which is how GetData
            // clears them.
            ds_fakt.Tables.Add(HelpClasses.CreateDataTable("lealog"));

            DevExpress.XtraEditors.XtraUserControl grid_host1 = new DevExpress.XtraEditors.XtraUserControl();
            // The unbooked grid's only toolbar reaction in this class is Delete, in
            // gridleaout_jttoolbarclicked, and the NewRel item is hidden.
            gridleaout = new cJTDetailGridControl(ref ds_fakt, "LEAOUT", ref grid_host1, null, false, true);
            gridleaout.HideToolbarItem("NewRel");
            gridleaout.HandleToolbarEvent = false;
            gridleaout.jttoolbarclicked += new EventHandler(gridleaout_jttoolbarclicked);
            grid_host1.Dock = DockStyle.Fill;

            DevExpress.XtraEditors.GroupControl grp_leaout = new DevExpress.XtraEditors.GroupControl();
            grp_leaout.Name = "grp_leaout";
            grp_leaout.Size = new Size(900, 300);
            grp_leaout.Location = new Point(10, li_ypos);
            grp_leaout.Text = cJTApplicationText.GetUserMessage("FAKT_IKKEBOK");
            grp_leaout.Controls.Add(grid_host1);
            li_ypos += grp_leaout.Height + 10;

            DevExpress.XtraEditors.XtraUserControl grid_host2 = new DevExpress.XtraEditors.XtraUserControl();
            gridlealog = new cJTDetailGridControl(ref ds_fakt, "LEALOG", ref grid_host2, null, true, false);
            gridlealog.AddToolbarItem("ShowInvoiceFile", "Vis fakturafil", "ZoomIn");
            gridlealog.AddToolbarItem("CreateCredit", "Lag kreditnota", "CoinSmall");
            gridlealog.HandleToolbarEvent = false;
            gridlealog.jttoolbarclicked += new EventHandler(gridlealog_jttoolbarclicked);
            grid_host2.Dock = DockStyle.Fill;

            DevExpress.XtraEditors.GroupControl grp_lealog = new DevExpress.XtraEditors.GroupControl();
            grp_lealog.Name = "grp_lealog";
            grp_lealog.Size = new Size(900, 450);
            grp_lealog.Location = new Point(10, li_ypos);
            grp_lealog.Text = cJTApplicationText.GetUserMessage("FAKT_BOK");
            grp_lealog.Controls.Add(grid_host2);

            pan_main.Controls.Add(grp_leaoverview);
            pan_main.Controls.Add(grp_lealog);
            pan_main.Controls.Add(grp_leaout);
            // pan_main (Fill) is added before det_tstr (Top). WinForms docks controls starting
            // from the last one added, so the tool strip takes the top edge first and the panel
            // fills the rest.
            Controls.Add(pan_main);
            Controls.Add(det_tstr);

            // The grids are loaded only now, after both tables and both grids exist.
            GetData();
        }

        /// <summary>
        /// Get opens the focused row through cJTEvent, while CreateCredit and ShowInvoiceFile act
        /// on the first selected row. Each test uses StartsWith, so any event type beginning with
        /// one of these words matches.
        /// </summary>
        void gridlealog_jttoolbarclicked(object sender, EventArgs e)
        {
            cJTEventArgs ea = (cJTEventArgs)e;

            if (ea.EventType.StartsWith("Get"))
            {
                cJTEvent jte = new cJTEvent();
                System.Collections.ArrayList paths = new System.Collections.ArrayList();
                paths.Add(gridlealog.FocusedRowNode);
                jte.PerformEvent("Get", paths);
                return;
            }

            if (ea.EventType.StartsWith("CreateCredit"))
            {
                DataRow dr = gridlealog.FirstSelectedRowNode.NodeRow;
                // A row without a leaout_id column is ignored. After a credit is created, GetData
                // reloads both grids so the new entries show.
                if (dr != null && dr.Table.Columns.Contains("leaout_id"))
                {
                    string ls_leaout_id = dr["leaout_id"].ToString();
                    Fakturering fakt = new Fakturering();
                    fakt.CreateCredit(ls_leaout_id);
                    GetData();
                }
                return;
            }
            else if (ea.EventType.StartsWith("ShowInvoiceFile"))
            {
                DataRow dr = gridlealog.FirstSelectedRowNode.NodeRow;
                // Nothing happens unless the selected row has a batch_ident column. batch_id is
                // read from the same row to find the debug rows.
                if (dr != null && dr.Table.Columns.Contains("batch_ident"))
                {
                    string ls_type = cStartData.GetJTParameter("InvoiceFileType");
                    string ls_loc = cStartData.GetJTParameter("InvoiceFileLocation");
                    string ls_file_ext = cStartData.GetJTParameter("InvoiceFileExtension");
                    string ls_batch_ident = dr["batch_ident"].ToString();
                    string ls_batch_id = dr["batch_id"].ToString();

                    // The path is joined by plain concatenation, so InvoiceFileLocation must end
                    // with a separator. For example, loc\ + 790305GARDETO003 + . + xml gives
                    // loc\790305GARDETO003.xml. TransferToLog builds the same path, so the two must
                    // stay in step.
                    string ls_path = ls_loc + ls_batch_ident + "." + ls_file_ext;
                    if (File.Exists(ls_path))
                        Process.Start(ls_path);
                    else
                        cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("INVFILENOTEXISTS"));

                    // When WriteDebugFaktFil is set, the faktfildebug rows of this batch are shown
                    // in a modal 1000x800 window, whether or not the file was found. The form is
                    // disposed once the window closes.
                    if (cStartData.GetJTParameterBool("WriteDebugFaktFil"))
                    {
                        DataSet ds_faktfildebug = new DataSet();
                        ds_faktfildebug.Tables.Add(HelpClasses.GetDataTable("select * from faktfildebug where batch_id = " + ls_batch_id));

                        DevExpress.XtraEditors.XtraUserControl grid_host = new DevExpress.XtraEditors.XtraUserControl();
                        cJTDetailGridControl gridFaktBilag = new cJTDetailGridControl(ref ds_faktfildebug, "faktfildebug", ref grid_host, null, false);

                        DevExpress.XtraEditors.XtraForm frm = new DevExpress.XtraEditors.XtraForm();
                        grid_host.Dock = DockStyle.Fill;
                        frm.Controls.Add(grid_host);
                        frm.Size = new Size(1000, 800);
                        frm.ShowDialog();
                        frm.Dispose();
                    }
                }
            }
        }

        void gridleaout_jttoolbarclicked(object sender, EventArgs e)
        {
            // Only Delete does anything here: the focused row is passed to cJTEvent, and then both
            // tables are reloaded.
            cJTEventArgs ea = (cJTEventArgs)e;

            if (ea.EventType.StartsWith("Delete"))
            {
                cJTEvent jte = new cJTEvent();
                System.Collections.ArrayList paths = new System.Collections.ArrayList();
                paths.Add(gridleaout.FocusedRowNode);
                jte.PerformEvent("Delete", paths);
                GetData();
                return;
            }
        }

        void GetData()
        {
            // Both tables are emptied before the reload. The count check skips this step when
            // ds_fakt does not yet hold two tables.
            if (ds_fakt != null && ds_fakt.Tables.Count > 1)
            {
                ds_fakt.Tables[0].Rows.Clear();
                ds_fakt.Tables[1].Rows.Clear();
            }

            // The query returns one row per leaout of this contract, ordered by year and then
            // period. Type and status are shown as descriptions. Customer number and name come
            // from the ecorep with the lowest ecorep_id among the contract's leaserep rows that
            // have contract_flag -1. The summed amount uses gardetoNvl of det_amount_correction
            // and det_amount over the row's leaoutdet lines.
            string SQLstring = "select leaout.*, (select description from leatype where lea_type = lealease.lea_type) dsp_type," +
                        " (select description from leastatus where lea_status = lealease.lea_status) dsp_status," +
                        " (select ecorep.rep_ident from ecorep where ecorep_id in (select min(ecorep_id) from leaserep where leaserep.lealease_id = lealease.lealease_id and leaserep.contract_flag = - 1)) kundenr," +
                        " (select ecorep.name from ecorep where ecorep_id in (select min(ecorep_id) from leaserep where leaserep.lealease_id = lealease.lealease_id and leaserep.contract_flag = - 1)) kundenavn," +
                        " (select sum(" + gardetoDBC.gardetoNvl("det_amount_correction", "det_amount") + ") from leaoutdet where leaout_id=leaout.leaout_id) as sum_det_amount" +
                        " from leaout, lealease where leaout.lealease_id=lealease.lealease_id and lealease.lealease_id = " + kontrakt.Lealease_ID +
                        " order by leaout.year, leaout.period";

            cActiveConn.ActiveConn.GetDataSet(ref ds_fakt, "leaout", SQLstring);
            cActiveConn.ActiveConn.GetDataSet(ref ds_fakt, "lealog", "select * from lealog where lealease_id = " + kontrakt.Lealease_ID + " order by year, period");
        }

        void Save()
        {
            // Closing the editor and updating the current row pushes a pending grid edit into its
            // DataRow first, so a check box the user has just ticked is counted.
            gridleaout.MainView.CloseEditor();
            gridleaout.MainView.UpdateCurrentRow();

            foreach (DataRow dr in ds_fakt.Tables["leaout"].Rows)
            {
                // Only rows whose check_flag differs from its original value are stamped. A change
                // from 0 to -1 records the current user and time; a change to any other value
                // clears both fields.
                if ((dr.RowState == DataRowState.Modified) && (dr["check_flag"].ToString() != dr["check_flag", DataRowVersion.Original].ToString()))
                {
                    if (dr["check_flag"].ToString() == "-1")
                    {
                        dr["check_id"] = cStartData.JTUser;
                        dr["check_date"] = DateTime.Now;
                    }
                    else
                    {
                        dr["check_id"] = DBNull.Value;
                        dr["check_date"] = DBNull.Value;
                    }
                    dr.EndEdit();
                }
            }

            // The five computed display columns are excluded from the write to leaout.
            HelpClasses.UpdateTable(ds_fakt, "leaout", "leaout", null, new List<string> { "dsp_type", "dsp_status", "kundenr", "kundenavn", "sum_det_amount" });
        }

        /// <summary>
        /// The batch number bn is one more than the highest batch_id in lealog: with 41 as the
        /// maximum, bn is 42. The day sequence is one more than the number of distinct batches run
        /// today: after two batches, it is 3.
        /// </summary>
        string TransferToLog()
        {
            try
            {
                string ls_type = cStartData.GetJTParameter("InvoiceFileType");
                string ls_loc = cStartData.GetJTParameter("InvoiceFileLocation");
                string ls_file_ext = cStartData.GetJTParameter("InvoiceFileExtension");

                int bn = HelpClasses.GetDBInt("select " + gardetoDBC.gardetoNvl("max (batch_id)", "0") + " + 1 from lealog");
                int li_seq_no = HelpClasses.GetDBInt("select count(distinct(batch_id)) + 1 from lealog where trunc(date_run) = trunc(sysdate)");

                // On 5 March with a sequence of 3, the ident becomes 790305GARDETO003.
                string ls_batch_ident = "79";
                ls_batch_ident += DateTime.Now.Month.ToString("00");
                ls_batch_ident += DateTime.Now.Day.ToString("00");
                ls_batch_ident += "GARDETO";
                ls_batch_ident += li_seq_no.ToString("000");

                // Approved rows are read from the database, not from the grid, so flags set in the
                // grid count only after Save has written them.
                string sqlstr = "select leaout.leaout_id, leaout.check_flag from leaout where check_flag = -1 and lealease_id = " + kontrakt.Lealease_ID;
                System.Data.DataTable dt = HelpClasses.GetDataTable(sqlstr);
                foreach (DataRow ledr in dt.Rows)
                {
                    if (ledr["check_flag"].ToString() == "-1")
                    {
                        Fakturering fakt = new Fakturering();
                        // Every approved row is booked under the same bn and ident, which ties
                        // them into one batch.
                        fakt.Fakturer(bn, ls_batch_ident, cFunctions.ObjectIdToInt(ledr["leaout_id"]));
                    }
                }
                GenererFiler gf = new GenererFiler(null);
                // GenerateFile is called once, after every row of the batch has been passed to
                // Fakturer.
                gf.GenerateFile(ls_type, "H", bn, ls_batch_ident, ls_loc + ls_batch_ident + "." + ls_file_ext);

            }
            catch (cDBException ex)
            {
                cUserMessage.ShowMessage(ex.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }
            return "OK";
        }

        void det_tstr_ItemClicked(object sender, EventArgs e)
        {
            string ls_item = ((DevExpress.XtraBars.ItemClickEventArgs)e).Item.Tag.ToString();
            if (ls_item == "GenerateInvoice")
            {
                // The period dialog is given the contract's LeaFreqType. The text that Generate
                // returns is shown to the user as it is.
                Dialogbilder.ChooseInvPeriod frm = new Dialogbilder.ChooseInvPeriod(kontrakt.LeaFreqType);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    RaldaFen.Fakturering fakt = new RaldaFen.Fakturering();
                    bool bAvslutt = false;
                    string res = fakt.Generate(Convert.ToInt32(kontrakt.Lealease_ID), frm.ChosenYear, frm.ChosenPeriod, true, "P", out bAvslutt);

                    DevExpress.XtraEditors.XtraMessageBox.Show(res);
                }
                frm.Dispose();
                frm = null;
                // GetData runs whether the dialog was confirmed or cancelled.
                GetData();
            }
            else if (ls_item == "Fakturer")
            {
                // The order matters: Save stores the flags that TransferToLog reads from the
                // database, and GetData then shows the result.
                Save();
                TransferToLog();
                GetData();
            }
            else if (ls_item == "Save")
            {
                Save();
            }
        }

    }
}
