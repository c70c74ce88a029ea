/*
 * Holds two grid forms built on cJTDetailGridControl. Kontraktsliste wraps a table of lease
 * contracts supplied by the caller, groups it by message with a count per group, and opens the
 * focused contract by raising a "Get" event from a double-click or its toolbar button.
 * LagerTelling loads the stock lines of one storage location and lets the user enter new counts in
 * nyttantall. On Save, it turns each modified line with a non-zero difference into a t135ressurser
 * row, then reloads the grid with the same query. In both forms, the grid's own double-click and
 * toolbar handling are switched off and replaced by the form's handlers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NordeNia;
using JTDBConn;
using JTUserMessage;
using WELDEBEX;

namespace SeldaNex.Dialogbilder
{
#pragma warning disable 612, 618
    public class Kontraktsliste : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Private DataSet that takes in the caller's table so the grid can bind to it; Dispose()
        /// detaches the table again.
        /// </summary>
        private DataSet _DataModel;
        private cJTDetailGridControl gridinvres;

        public Kontraktsliste(DataTable dt)
        {
#pragma warning disable 612, 618
            this.Size = new System.Drawing.Size(1000, 1000);
            _DataModel = new DataSet();
            // A DataTable can belong to only one DataSet, so Tables.Add throws if dt is already in
            // another one.
            _DataModel.Tables.Add(dt);

            cJTPanelControl oPanel = new cJTPanelControl();
            oPanel.Dock = DockStyle.Fill;
            Controls.Add(oPanel);
            // Parent Detail
            DevExpress.XtraEditors.XtraUserControl gridtabpage = new DevExpress.XtraEditors.XtraUserControl();
            // The table needs a lealease_id column for ShowContract and a message column for the
            // grouping below.
            gridinvres = new cJTDetailGridControl(ref _DataModel, "LEALEASE", ref gridtabpage, null, false, true);
            gridinvres.ShowGridAutoFilterRow = true;
            gridinvres.HideToolbarItem("NewRel");
            gridinvres.HideToolbarItem("Delete");
            // The key "ShowContract" is the one gridinvres_jttoolbarclicked checks for.
            gridinvres.AddToolbarItem("ShowContract", "Vis leiekontrakt", "PropSmall");
            gridinvres.HandleToolbarEvent = false;
            gridinvres.RemoveDoubleClickEvent();
            gridinvres.DoubleClick += new EventHandler(gridinvres_DoubleClick);
            gridinvres.jttoolbarclicked += new EventHandler(gridinvres_jttoolbarclicked);

            gridtabpage.Dock = DockStyle.Fill;

            DevExpress.XtraEditors.GroupControl GC = new DevExpress.XtraEditors.GroupControl();
            GC.Size = new System.Drawing.Size(600, 480);
            GC.Location = new Point(10, 100);
            GC.Controls.Add(gridtabpage);
            GC.Dock = DockStyle.Fill;
            oPanel.Controls.Add(GC);

            // Rows are grouped by message in ascending order, and the Count summary on the same
            // field shows how many rows each group holds.
            gridinvres.GroupByColumn("message", DevExpress.XtraGrid.ColumnGroupInterval.Default, 
                DevExpress.Data.ColumnSortOrder.Ascending);
            DevExpress.XtraGrid.GridGroupSummaryItem gsummaryitem = new DevExpress.XtraGrid.GridGroupSummaryItem();
            gsummaryitem.FieldName = "message";
            gsummaryitem.SummaryType = DevExpress.Data.SummaryItemType.Count;
            ((DevExpress.XtraGrid.Views.Grid.GridView)gridinvres.MainView).GroupSummary.Add(gsummaryitem);

        }

        private void gridinvres_DoubleClick(object sender, EventArgs e)
        {
            ShowContract();
        }

        /// <summary>
        /// Returns false and raises nothing when no data row has focus. Otherwise it passes a
        /// LEALEASE node carrying the row's lealease_id to cJTEvent as a "Get" event.
        /// </summary>
        private bool ShowContract()
        {
            DataRow ddcurrRow = ((DevExpress.XtraGrid.Views.Grid.GridView)gridinvres.MainView).GetFocusedDataRow();
            if (ddcurrRow == null)
            {
                return false;
            }
#pragma warning disable 612, 618
            WELDEBEX.cNodeType jtnode = new WELDEBEX.cNodeType();
            jtnode.ObjectCategory = "LEALEASE";
            jtnode.NodeCode = ddcurrRow["lealease_id"].ToString();

            cJTEvent doit = new cJTEvent();
            ArrayList ar = new ArrayList();
            ar.Add(jtnode);
            doit.PerformEvent("Get", ar);
            return true;
        }

        private void gridinvres_jttoolbarclicked(object sender, EventArgs e)
        {
            // The cast assumes that the grid raises its toolbar event with cJTEventArgs;
            // StartsWith matches the key added in the constructor.
            if (((WELDEBEX.cJTEventArgs)e).EventType.StartsWith("ShowContract"))
            {
                ShowContract();
            }
        }

        /// <summary>
        /// Removes the first table from the private DataSet so that the caller's table can be added
        /// to another DataSet; the count check makes a second call do nothing.
        /// </summary>
        public void Dispose()
        {
            if (_DataModel.Tables.Count > 0)
                _DataModel.Tables.RemoveAt(0);
        }

    }

    public class LagerTelling : DevExpress.XtraEditors.XtraForm
    {
        private DataTable dttelling;
        private cJTDetailGridControl gridtelling;
        private DataSet _DataModel;
        private IContainer components;

        /// <summary>
        /// Chains to the parameterless constructor so InitializeComponent runs first; the node's
        /// NodeCode chooses the storage location, and a null code is treated as empty.
        /// </summary>
        public LagerTelling(WELDEBEX.cNodeType jtnode)
            : this()
        {
            _DataModel = new DataSet();
            // Columns come from t45reserve_del_pa_lager plus three extra ones: the query fills
            // dsp_art and enhet, and nyttantall stays empty for the user's new count.
            dttelling = HelpClasses.CreateDataTable("t45reserve_del_pa_lager");
            dttelling.Columns.Add("dsp_art", typeof(string));
            dttelling.Columns.Add("nyttantall", typeof(double));
            dttelling.Columns.Add("enhet", typeof(string));
            _DataModel.Tables.Add(dttelling);
            s_sql = "select r.*, (select resdel_k || ' - ' || navn" +
                    " from t45reserve_del where resdel_k = r.resdel_k) dsp_art, " +
                    " (select enhet from t45reserve_del" +
                    " where resdel_k = r.resdel_k) enhet" +
                    " from t45reserve_del_pa_lager r where r.reslager_k = '" + (jtnode.NodeCode ?? "").Replace("'", "''") + "'";
            string sRetur = HelpClasses.GetDataForTable(cActiveConn.ActiveConn, ref dttelling,s_sql);
            // A failed load is only reported, and the form is still built.
            if (sRetur != "OK")
            {
                cUserMessage.ShowMessage(sRetur);
            }
            cJTPanelControl oPanel = new cJTPanelControl();
            oPanel.Dock = DockStyle.Fill;
            Controls.Add(oPanel);

            DevExpress.XtraEditors.XtraUserControl gridtabpage = new DevExpress.XtraEditors.XtraUserControl();
            gridtelling = new cJTDetailGridControl(ref _DataModel, "LAGERTELLING", ref gridtabpage, null, false, true);
            gridtelling.ShowGridAutoFilterRow = true;
            gridtelling.HideToolbarItem("NewRel");
            gridtelling.HideToolbarItem("Delete");
            gridtelling.AddToolbarItem("Save", cJTApplicationText.GetUserMessage("MSave"), "SaveSmall");
            gridtelling.HandleToolbarEvent = false;
            gridtelling.RemoveDoubleClickEvent();
            gridtelling.DoubleClick += new EventHandler(gridtelling_DoubleClick);
            gridtelling.jttoolbarclicked += new EventHandler(gridtelling_jttoolbarclicked);

            gridtabpage.Dock = DockStyle.Fill;

            DevExpress.XtraEditors.GroupControl GC = new DevExpress.XtraEditors.GroupControl();
            GC.Size = new System.Drawing.Size(600, 480);
            GC.Location = new Point(10, 100);
            GC.Controls.Add(gridtabpage);
            GC.Dock = DockStyle.Fill;
            oPanel.Controls.Add(GC);

        }

        /// <summary>
        /// The query is kept from the constructor so that Save can reload the same storage
        /// location.
        /// </summary>
        private string s_sql;

        /// <summary>
        /// Replaces the grid's default double-click handling, so double-clicking a row has no
        /// effect.
        /// </summary>
        private void gridtelling_DoubleClick(object sender, EventArgs e)
        {
        }

        private void gridtelling_jttoolbarclicked(object sender, EventArgs e)
        {
            if (((WELDEBEX.cJTEventArgs)e).EventType == "Save")
            {   // Må legge inn transaksjon i resourcedatabasen ..
                // Nothing is written when there are no pending edits, but the reload below still
                // runs.
                if (_DataModel.HasChanges())
                {
                    DataTable dtrestranssave = HelpClasses.CreateDataTable("t135ressurser");
                    DataSet dsrestranssave = new DataSet();
                    dsrestranssave.Tables.Add(dtrestranssave);

                    foreach (DataRow ddcurrRow in _DataModel.GetChanges(DataRowState.Modified).Tables[0].Rows)
                    {
                        if (ddcurrRow.RowState == DataRowState.Modified)
                        {
                            double telt_forskjell = 0;
                            if (ddcurrRow["nuant"].ToString().Length > 0 &&
                                ddcurrRow["nyttantall"].ToString().Length > 0)
                            {
                                // The difference is nuant minus the new count: 12 and 10 give 2,
                                // nuant 5 alone gives 5, and nyttantall 3 alone gives -3. Equal
                                // values give 0 and add no row.
                                telt_forskjell = Convert.ToDouble(ddcurrRow["nuant"]) - Convert.ToDouble(ddcurrRow["nyttantall"]);
                            }
                            else if (ddcurrRow["nuant"].ToString().Length > 0)
                            {
                                telt_forskjell = Convert.ToDouble(ddcurrRow["nuant"]);
                            }
                            else if (ddcurrRow["nyttantall"].ToString().Length > 0)
                            {
                                telt_forskjell = 0 - Convert.ToDouble(ddcurrRow["nyttantall"]);
                            }
                            if (telt_forskjell != 0)
                            {
                                DataRow ddresRow = dtrestranssave.NewRow();
                                // Her skal ressursene registreres med 0 i restransaksjonen
                                // Dette blir så plukket opp av den påfølgende sql'en som korrigerer
                                ddresRow["objectid"] = "0";
                                ddresRow["restype"] = "R";
                                ddresRow["kode"] = ddcurrRow["resdel_k"];
                                ddresRow["lager"] = ddcurrRow["reslager_k"];
                                ddresRow["antall"] = telt_forskjell;
                                ddresRow["dato"] = DateTime.Now;
                                ddresRow["rekvisisjon"] = cJTApplicationText.GetUserMessage("Lagertelling");
                                dtrestranssave.Rows.Add(ddresRow);
                            }
                        }
                    }
                    // All collected rows are saved in one call, and the table may be empty if
                    // every difference was 0.
                    cRelTables retrans = new cRelTables(cActiveConn.ActiveConn);
                    retrans.Save_t135ressurser_insert(ref dsrestranssave, "TELLING", "U", "0", DateTime.Now, DateTime.Now);
                }
                // Clear drops every row, including edits that were not saved, and the refill from
                // s_sql shows the database state after the save.
                _DataModel.Clear();
                string sRetur = HelpClasses.GetDataForTable(cActiveConn.ActiveConn, ref dttelling,s_sql);
                if (sRetur != "OK")
                {
                    cUserMessage.ShowMessage(sRetur);
                }
            }
        }

        /// <summary>
        /// Used by the node constructor's chain; it applies only the designer settings.
        /// </summary>
        public LagerTelling()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the container only when one exists, then the base form's controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Uses font-based scaling with 7x16 dimensions and an 828x573 client area.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(7F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(828, 573);
            Name = "LagerTelling";
            Text = "LagerTelling";
            ResumeLayout(false);
        }
    }
#pragma warning restore 612, 618
}
