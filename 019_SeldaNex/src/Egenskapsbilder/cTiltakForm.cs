/*
 * Shows a TILTAK record and, beside it, two cost totals summed from the jobs linked to it. Each
 * total turns red when it is above the record's entr_kost. The constructor finds the TILT_AO grid
 * and the SUM_EST and SUM_FAKT text fields on the detail panel by name, then computes the totals.
 * GetData and Save compute them again after the base call has run. Add, update and delete events
 * from the TILT_AO grid reload its table with the select command stored in objektklassedefinisjon.
 * Dispose saves the grid layout that the constructor restored.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using JTDBConn;
using NordeNia;
using WELDEBEX;
using WELDEBEX.Objektklasser;
using JTWin32;
using SeldaNex.GARDETOControls;

namespace SeldaNex.Egenskapsbilder
{
    /// <summary>
    /// Form for TILTAK. Shows the estimated and used job costs and marks them red when they exceed the contractor cost.
    /// </summary>
    public class cTiltakForm : cObjectForm
    {
        private cJTDevExToolStrip det_tstr;
        private cJTPanelControl pan_main;
        private GARDETOVerticalGrid vgrid;
        private cJTDetailGridControl gridao;
        private Dictionary<string, string> texts;

        private bool  b_isreadonly;
        private cNodeType propnode;
        cJTTextEdit sum_est, sum_fakt;

        /// <summary>
        /// Reads the first row of the "tiltak" table, so that table must have at least one row. An
        /// objectid that does not parse as a long skips both totals, and they keep their earlier
        /// values and colours.
        /// </summary>
        private void GetCosts()
        {
            var cur_objid = dbval_object.DSObject.Tables["tiltak"].Rows[0]["objectid"].ToString();

            double entr_kost = 0;
            // An empty entr_kost leaves the limit at 0, so any positive cost is shown red.
            if (dbval_object.DSObject.Tables["tiltak"].Rows[0]["entr_kost"].ToString().Length > 0)
                entr_kost = Convert.ToDouble(dbval_object.DSObject.Tables["tiltak"].Rows[0]["entr_kost"]);
            long objid;
            if (long.TryParse(cur_objid, out objid))
            {
                if (this.sum_est != null)
                {
                    //Du vil ha kostnadene på tiltak
                    var kostnad_est = HelpClasses.GetDBDouble("select sum(costs_job.kostnad) from costs_job inner join t24jobb_historikk on costs_job.objectid = t24jobb_historikk.objectid where t24jobb_historikk.tiltak_id = " + objid);
                    this.sum_est.EditValue = kostnad_est;
                    // The comparison is strict. With entr_kost 1000, a total of 1200 turns red and
                    // a total of exactly 1000 does not. Color.Empty puts back the control's
                    // default background.
                    if (entr_kost < kostnad_est)
                        this.sum_est.BackColor = System.Drawing.Color.Red;
                    else
                        this.sum_est.BackColor = System.Drawing.Color.Empty;
                }
                if (this.sum_fakt != null)
                {
                    //Du vil ha kostnadene på tiltak
                    var kostnad_brukt = HelpClasses.GetDBDouble("select sum(costs_job.kostnad_brukt) from costs_job inner join t24jobb_historikk on costs_job.objectid = t24jobb_historikk.objectid where t24jobb_historikk.tiltak_id = " + objid);
                    this.sum_fakt.EditValue = kostnad_brukt;

                    if (entr_kost < kostnad_brukt)
                        this.sum_fakt.BackColor = System.Drawing.Color.Red;
                    else
                        this.sum_fakt.BackColor = System.Drawing.Color.Empty;
                }
            }
        }

        /// <summary>
        /// The base call loads the record first, so the totals are computed from the freshly loaded
        /// row. The base result is returned unchanged.
        /// </summary>
        public override bool GetData(string s_nodecode)
        {
            var ret = base.GetData(s_nodecode);
            GetCosts();
            return ret;
        }

        /// <summary>
        /// The totals are computed again whether or not the base save succeeded.
        /// </summary>
        public override bool Save()
        {
            var ret = base.Save();
            GetCosts();
            return ret;
        }

        public cTiltakForm(JTDBConn.cDBConn conn,
            WELDEBEX.cNodeType jtnode, string s_category, string s_objevent)
            : base(conn, jtnode, s_category, s_objevent)
        {
            this.s_db_event = s_objevent;
            // Only a grid named TILT_AO (any case) gets grouping, a restored layout and the reload
            // handlers. Its groups are expanded once the layout is in place.
            for (int i = 0; i < pan_detpanel.ListGrids.Count; i++)
            {
                switch (pan_detpanel.ListGrids[i].Name.ToUpper())
                {
                    case "TILT_AO":
                        gridao = (cJTDetailGridControl)pan_detpanel.ListGrids[i];
                        gridao.ShowGridGroupPanel = true;
                        gridao.RestoreLayout();
                        gridao.jtafterpopupevent += gridao_jtafterpopupevent;
                        gridao.jtaftertoolbarevent += gridao_jtaftertoolbarevent;

                        ((GridView)gridao.MainView).ExpandAllGroups();
                        break;
                }
            }

            // The sum fields must be found before GetCosts runs. A field that is missing is
            // skipped there.
            for (int i = 0; i < pan_detpanel.TextControlsVal.Count; i++)
            {
                switch (pan_detpanel.TextControlsVal[i].Name.ToUpper())

                {
                    case "SUM_EST":
                        sum_est = (cJTTextEdit)pan_detpanel.TextControlsVal[i];
                        break;
                    case "SUM_FAKT":
                        sum_fakt = (cJTTextEdit)pan_detpanel.TextControlsVal[i];
                        break;
                }
            }

            GetCosts();
        }

        /// <summary>
        /// After an add, update or delete from the grid's toolbar, the tilt_ao table is emptied and
        /// refilled. The refill uses the stored select command, with {objectid} replaced by the
        /// tiltak id and "_lang" replaced by "_" plus the current language suffix. If the id does
        /// not parse, the table stays empty. Groups are expanded again for every event type.
        /// </summary>
        private void gridao_jtaftertoolbarevent(object sender, EventArgs e)
        {
            string eventtype = ((cJTEventArgs)e).EventType;
            if (eventtype == "NodeAdded" ||
              eventtype == "NodeUpdated" ||
          eventtype == "NodeDeleted")
            {
                if (dbval_object.DSObject.Tables.Contains("tilt_ao"))
                {
                    dbval_object.DSObject.Tables["tilt_ao"].Clear();
                    DataSet ds = dbval_object.DSObject;
                    string sqlselectfromdefinition = HelpClasses.GetDBText("select select_kommando from objektklassedefinisjon where kategori = 'TILTAK' and child_kategori = 'TILT_AO'").ToString();
                    long objid;
                    if (long.TryParse(ds.Tables["tiltak"].Rows[0]["objectid"].ToString(), out objid))
                        formactiveconn.GetDataSet(ref ds, "tilt_ao", sqlselectfromdefinition.Replace("{objectid}", objid.ToString()).Replace("_lang", "_" + cStartData.LangSuffix));
                }
            }
            ((GridView)gridao.MainView).ExpandAllGroups();
        }

        /// <summary>
        /// Does the same tilt_ao reload for changes made through the grid's popup.
        /// </summary>
        private void gridao_jtafterpopupevent(object sender, EventArgs e)
        {
            string eventtype = ((cJTEventArgs)e).EventType;
            if (eventtype == "NodeAdded" ||
              eventtype == "NodeUpdated" ||
          eventtype == "NodeDeleted")
            {
                if (dbval_object.DSObject.Tables.Contains("tilt_ao"))
                {
                    dbval_object.DSObject.Tables["tilt_ao"].Clear();
                    DataSet ds = dbval_object.DSObject;
                    string sqlselectfromdefinition = HelpClasses.GetDBText("select select_kommando from objektklassedefinisjon where kategori = 'TILTAK' and child_kategori = 'TILT_AO'").ToString();
                    long objid;
                    if (long.TryParse(ds.Tables["tiltak"].Rows[0]["objectid"].ToString(), out objid))
                        formactiveconn.GetDataSet(ref ds, "tilt_ao", sqlselectfromdefinition.Replace("{objectid}", objid.ToString()).Replace("_lang", "_" + cStartData.LangSuffix));
                }
            }
            ((GridView)gridao.MainView).ExpandAllGroups();
        }

        private static System.Collections.Hashtable ht_currentlayoutid =
            new System.Collections.Hashtable();

        /// <summary>
        /// Saving the TILT_AO layout here lets RestoreLayout in the constructor bring back the same
        /// grouping the next time the form opens.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (gridao != null)
            {
                gridao.SaveLayout();
            }

            base.Dispose(disposing);
        }

    }
}
