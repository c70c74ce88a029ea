/*
 * Lets the user sign off a batch of job nodes in one step. A modal dialog collects a note, a
 * performer list and a start date. Each job is then run through cJob.DecodeJobEvent in its own
 * transaction; when the job is updated, its history row is stamped with those values and
 * committed. The ids of the committed jobs are gathered, and if SHOW_TILST is ticked their
 * condition and checklist rows are loaded into ds_tilst and shown in a second dialog. The fields
 * ds_tilst, pan_tilst and oRelTables are set just before the toolbar Save handler is attached, and
 * that handler relies on them.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraSpellChecker.Parser;
using JTDBConn;
using NordeNia;
using WELDEBEX;
using JTWin32;
using System.Windows.Forms;

namespace SeldaNex {
    public class ExecuteSeveral {
        /// <summary>
        /// Holds two tables, t161tilstander_verdi_t for conditions and t161tilstander_verdi_s for
        /// checklist items, for the jobs committed in the last batch; the panel and the toolbar
        /// Save handler both work on it.
        /// </summary>
        private DataSet ds_tilst;
        private cDetPanel pan_tilst;
        /// <summary>
        /// Supplies the table schema, the select text and the save routine for
        /// t161tilstander_verdi, and is reused by det_tstr_ItemClicked.
        /// </summary>
        private WELDEBEX.cRelTables oRelTables;
        /// <summary>
        /// The al_nodes list is expected to hold cNodeType items. Any s_event that starts with
        /// "JobEvent_NotExecuted" decodes each job as "NotExecuted"; any other value decodes it as
        /// "Execute".
        /// </summary>
        public void ExecuteSeveralJobs(string s_event, ArrayList al_nodes) {
            using (XtraForm pop_kvitt = new XtraForm()) {

                //har noen av jobbene tilstandsvalg?
                Boolean b_isCond = false;
                // Stops at the first node that has condition rows. JS and ESTIMATEDJOB nodes are
                // looked up in t246js_tilstander by js_objectid, and other nodes in
                // t161tilstander_verdi by job_objectid. The result only decides how the two check
                // boxes below start.
                for (int i = 0; i < al_nodes.Count; i++) {
                    cNodeType oNode = (cNodeType)al_nodes[i];
                    if (oNode != null && (oNode.ObjectCategory == "JS" || oNode.NodeType == "ESTIMATEDJOB")) {
                        if (HelpClasses.GetDBInt("select count(*) from t246js_tilstander where js_objectid = " + oNode.NodeCode) > 0) {
                            b_isCond = true;
                            break;
                        }
                    } else if (HelpClasses.GetDBInt("select count(*) from t161tilstander_verdi where job_objectid = " + oNode.NodeCode) > 0) {
                        b_isCond = true;
                        break;
                    }
                }

                cJTPanelControl pan_kvitt = new cJTPanelControl();
                pan_kvitt.Dock = DockStyle.Fill;
                cDetPanel det_kvitt = new cDetPanel(cActiveConn.ActiveConn);
                DataSet ds_kvitt = new DataSet();
                // The editors on the sign-off panel come from the objektledetekster rows for
                // SEVERALJOBS/KVITT/GRP_KVITT. The loops below find them by control name and leave
                // a variable null when no matching field is set up.
                cActiveConn.ActiveConn.GetDataSet(ref ds_kvitt, "objektledetekster", "select * from objektledetekster where vis = 'J' and kategori = 'SEVERALJOBS' and variant = 'KVITT' and tabpage = 'GRP_KVITT' order by sortering");
                det_kvitt.AddFieldsForGroup(pan_kvitt, ref ds_kvitt);
                pan_kvitt.Height = 280;
                cJTDateEdit da_pabegynt = null;
                cJTCheckedComboBoxEdit ccb_utforteam = null;
                cJTMemoEdit memo_kvittert = null;
                cJTCheckEdit chk_kvitt = null;
                cJTCheckEdit chk_tilst = null;
                if (det_kvitt.DateEdits != null) {
                    for (int i = 0; i < det_kvitt.DateEdits.Count; i++) {
                        if (det_kvitt.DateEdits[i].Name.ToUpper() == "PABEGYNT_DATO")
                            da_pabegynt = (cJTDateEdit)det_kvitt.DateEdits[i];
                    }
                    for (int i = 0; i < det_kvitt.CheckedComboBoxes.Count; i++) {
                        if (det_kvitt.CheckedComboBoxes[i].Name.ToUpper() == "UTFOR_ID")
                            ccb_utforteam = (cJTCheckedComboBoxEdit)det_kvitt.CheckedComboBoxes[i];
                    }
                    for (int i = 0; i < det_kvitt.MemoEdits.Count; i++) {
                        if (det_kvitt.MemoEdits[i].Name.ToUpper() == "KVITTERT_TEKST")
                            memo_kvittert = (cJTMemoEdit)det_kvitt.MemoEdits[i];
                    }
                    for (int i = 0; i < det_kvitt.CheckEdits.Count; i++) {
                        // With conditions, KVITT_TILST is visible and unticked, so signing
                        // conditions is opt-in, and SHOW_TILST is visible and ticked. Without
                        // conditions, KVITT_TILST is hidden but ticked, and SHOW_TILST is hidden
                        // and unticked, so the condition dialog is skipped.
                        if (det_kvitt.CheckEdits[i].Name.ToUpper() == "KVITT_TILST") {
                            chk_kvitt = (cJTCheckEdit)det_kvitt.CheckEdits[i];
                            chk_kvitt.Visible = b_isCond;
                            chk_kvitt.Checked = !b_isCond;
                         } else if(det_kvitt.CheckEdits[i].Name.ToUpper() == "SHOW_TILST") {
                             chk_tilst = (cJTCheckEdit)det_kvitt.CheckEdits[i];
                             chk_tilst.Visible = b_isCond;
                             chk_tilst.Checked = b_isCond;
                         }
                    }
                }

                cJTPanelControl pan_knapp = new cJTPanelControl();
                pan_knapp.Height = 50;
                pan_knapp.Dock = DockStyle.Bottom;
                
                DevExpress.XtraEditors.SimpleButton btn_ok = new DevExpress.XtraEditors.SimpleButton();
                btn_ok.Location = new System.Drawing.Point(100, 10);
                btn_ok.Text = cJTApplicationText.GetUserMessage("BtnOK");
                btn_ok.Size = new System.Drawing.Size(60, 30);
                btn_ok.Parent = pop_kvitt;
                // The DialogResult on each button closes the modal form and becomes the return
                // value of ShowDialog.
                btn_ok.DialogResult = DialogResult.OK;
                pan_knapp.Controls.Add(btn_ok);

                DevExpress.XtraEditors.SimpleButton btn_cancel = new DevExpress.XtraEditors.SimpleButton();
                btn_cancel.Location = new System.Drawing.Point(380, 10);
                btn_cancel.Text = cJTApplicationText.GetUserMessage("BTNCancel");
                btn_cancel.Size = new System.Drawing.Size(60, 30);
                btn_cancel.Parent = pop_kvitt;
                btn_cancel.DialogResult = DialogResult.Cancel;
                pan_knapp.Controls.Add(btn_cancel);

                pop_kvitt.Controls.Add(pan_kvitt);
                pop_kvitt.Controls.Add(pan_knapp);

                pop_kvitt.Size = new System.Drawing.Size(875, 380);
                pop_kvitt.StartPosition = FormStartPosition.CenterParent;

                // Receives the NodeCode of each job whose changes were committed, and drives which
                // condition rows the second dialog loads.
                System.Collections.Generic.List<string> al_objectidTemp = new System.Collections.Generic.List<string>();
                if (pop_kvitt.ShowDialog() == DialogResult.OK) {
                    // A missing or empty editor gives an empty string, so the history update
                    // always gets a non-null value.
                    string s_kvittert = memo_kvittert != null && memo_kvittert.EditValue != null ? memo_kvittert.EditValue.ToString() : "";
                    string s_utforID = ccb_utforteam != null && ccb_utforteam.EditValue != null ? ccb_utforteam.EditValue.ToString() : "";
                    DateTime dt_pabegynt = da_pabegynt.DateTime;
                    string s_DecodeEvent = "Execute";
                    if (s_event.StartsWith("JobEvent_NotExecuted"))
                        s_DecodeEvent = "NotExecuted";
                    for (int i = 0; i < al_nodes.Count; i++) {
                        cNodeType oNode = (cNodeType)al_nodes[i];
                        // JS nodes are rewritten in place into category J with ObjectCatType2 "B"
                        // so that they pass the next check. This changes the caller's node
                        // objects. Nodes of any other category except J are skipped.
                        if (oNode != null && oNode.ObjectCategory == "JS") {
                            oNode.ObjectCatType2 = "B";
                            oNode.ObjectCategory = "J";
                        }
                        if (oNode != null && oNode.ObjectCategory == "J") {
                            // Each job gets its own transaction, so one cancelled job rolls back
                            // only its own changes. A result that is neither Cancel nor
                            // NodeUpdated, or an exception, rolls the transaction back.
                            bool b_inTrans = true;
                            cActiveConn.ActiveConn.BeginTransaction(); 
                            try {
                            string s_result = cJob.DecodeJobEvent(cActiveConn.ActiveConn, ref oNode, s_DecodeEvent, false, false, null);
                            // Cancel clears b_inTrans before the rollback so the finally block
                            // does not roll back a second time. The job is then left unchanged and
                            // is not added to al_objectidTemp.
                            if (s_result == "Cancel") {
                                b_inTrans = false;
                                cActiveConn.ActiveConn.Rollback();
                                s_result = "Finished";
                            } else if (s_result.IndexOf("NodeUpdated") > -1) {
                                string s_addObjectID = "";
                                // These two relation outcomes are kept so that, after the commit,
                                // cJobPackage can be opened with the exact result text.
                                if (s_result == "NodeUpdated_JobRelNotAdded" || s_result == "NodeUpdated_JobRelExists")
                                    s_addObjectID = s_result;

                                al_objectidTemp.Add(oNode.NodeCode);
                                // Conditions are signed only when the user ticked KVITT_TILST.
                                // This happens in the same transaction as the decode, so a later
                                // failure rolls the signing back too.
                                if (b_isCond && chk_kvitt != null && chk_kvitt.Checked) {
                                    cJob oJobTemp = new cJob(cActiveConn.ActiveConn, oNode.NodeCode);
                                    oJobTemp.SignCondParams();
                                    oJobTemp.Save();
                                }

                                // The three values are bound as parameters in the order of the ?
                                // placeholders, while the node id is joined into the SQL text.
                                string s_Update = "update t24jobb_historikk set kvittert_tekst = ?, utfor_id = ?, pabegynt_dato = ? where objectid = " + oNode.NodeCode;
                                cActiveConn.ActiveConn.NewUpdateCommand(s_Update);
                                cActiveConn.ActiveConn.NewParameterValue("Update", "kvittert_tekst", "varchar2", 4000, s_kvittert);
                                cActiveConn.ActiveConn.NewParameterValue("Update", "utfor_id", "varchar2", 255, s_utforID);
                                cActiveConn.ActiveConn.NewParameterValue("Update", "pabegynt_dato", "date", 70, dt_pabegynt);
                                int iRowsAffected = -1;
                                cActiveConn.ActiveConn.ExecuteUpdateSQL(ref iRowsAffected);
                                // The flag is cleared just before Commit, so from this point the
                                // finally block leaves the transaction alone.
                                b_inTrans = false;
                                cActiveConn.ActiveConn.Commit();

                                // Normalising the result here means the e-mail check below runs
                                // for every updated job, including the two relation outcomes.
                                s_result = "NodeUpdated";

                                // The package dialog opens after the commit, so whatever it does
                                // falls outside this job's transaction.
                                if (s_addObjectID.Length > 0) {
                                    //har ev lenketype, neste trinn sett for jobb?
                                    cJobPackage objForm = new cJobPackage(cActiveConn.ActiveConn, oNode.NodeCode, oNode.JSCode, oNode.NodeDate, s_addObjectID, s_DecodeEvent);
                                    objForm.ShowDialog();
                                    objForm.Dispose();
                                }

                                //epost oppretter dersom innstilling? - avsluttet
                                if (s_result == "NodeUpdated") {
                                    Int32 i_parentNodeCode = 0;
                                    Int32.TryParse(oNode.ParentNodeCode, out i_parentNodeCode);
                                    // A fresh cJob is loaded from the committed data for the
                                    // automatic e-mail check.
                                    cObjectForm.CheckAutoSendEMail(new cJob(cActiveConn.ActiveConn, oNode.NodeCode));
                                }
                            }
                            } finally {
                                if (b_inTrans)
                                    cActiveConn.ActiveConn.Rollback();
                            }
                        }
                    }
                }

                // This check sits outside the OK branch. If the first dialog was cancelled,
                // al_objectidTemp is empty and no job rows are requested.
                if (chk_tilst != null && chk_tilst.Checked) {
                    string s_result = "OK";
                    try {
                        //TILSTANDSVALG
                        cObject oJTObj = new cObject();
                        ds_tilst = new DataSet();
                        oJTObj.DSObject = ds_tilst;
                        oRelTables = new WELDEBEX.cRelTables(cActiveConn.ActiveConn);
                        // Both tables get the same schema. The paramnr filters below split rows
                        // between them: values of -2 and up go to _t, and values of -3 and below
                        // go to _s. For example, paramnr 0 lands in _t and paramnr -5 lands in _s.
                        oRelTables.t161tilstander_verdi_DataSet(ref ds_tilst, "t161tilstander_verdi_t");
                        oRelTables.t161tilstander_verdi_DataSet(ref ds_tilst, "t161tilstander_verdi_s");

                        foreach (string s_objid in al_objectidTemp) {
                            s_result = cActiveConn.ActiveConn.GetDataSet(ref ds_tilst, "t161tilstander_verdi_t", oRelTables.Select_t161tilstander_verdi_equip + " and tv.job_objectid = " + s_objid + " and t.paramnr > -3 order by tv.sortering");
                            // A non-"OK" result is thrown as cDBException. The catch below
                            // swallows it, so the condition form is not shown at all.
                            if (s_result != "OK")
                                throw new cDBException(s_result);
                            s_result = cActiveConn.ActiveConn.GetDataSet(ref ds_tilst, "t161tilstander_verdi_s", oRelTables.Select_t161tilstander_verdi_equip + " and tv.job_objectid = " + s_objid + " and t.paramnr < -2 order by tv.sortering");
                            if (s_result != "OK")
                                throw new cDBException(s_result);
                        }

                        using (XtraForm f = new XtraForm()) {
                            cJTDevExToolStrip tstrip = new cJTDevExToolStrip(cActiveConn.ActiveConn, "MANUAL", "Get", null);
                            tstrip.Name = "det_tstr";
                            tstrip.AddToolbarItem("Save", cJTApplicationText.GetUserMessage("MSave"), "SaveSmall");
                            tstrip.ItemClicked += new EventHandler(det_tstr_ItemClicked);
                            tstrip.Dock = DockStyle.Top;

                            string s_TilstKat = "SEVERALTILST";
                            // Picks the panel layout from the row counts. Rows only in _s give
                            // SEVERALCHECKONLY, and rows only in _t give SEVERALTILSTONLY. Rows in
                            // both, or in neither, keep SEVERALTILST.
                            if (ds_tilst.Tables["t161tilstander_verdi_t"].Rows.Count == 0) {
                                if (ds_tilst.Tables["t161tilstander_verdi_s"].Rows.Count > 0)
                                    s_TilstKat = "SEVERALCHECKONLY";
                            } else if (ds_tilst.Tables["t161tilstander_verdi_s"].Rows.Count == 0) {
                                s_TilstKat = "SEVERALTILSTONLY";
                            }

                            // The panel is bound through oJTObj, whose DSObject is ds_tilst, so
                            // grid edits land in the same DataSet that the Save handler checks.
                            pan_tilst = new cDetPanel(cActiveConn.ActiveConn, null, oJTObj, s_TilstKat, "STD", null, null);
                            if (pan_tilst.ListGrids != null) {
                                for (int i = 0; i < pan_tilst.ListGrids.Count; i++) {
                                    // Grids are matched by a substring of their name: TILS_T_J for
                                    // conditions and TILS_S_J for checklist items. The add,
                                    // delete, move-up and default actions are hidden on each, so
                                    // rows can be edited but not added, removed or reordered here.
                                    if (pan_tilst.ListGrids[i].Name.ToUpper().IndexOf("TILS_T_J") > -1) {
                                        cJTDetailGridControl grd_temp = (cJTDetailGridControl)pan_tilst.ListGrids[i];
                                        grd_temp.jthyperlinkclicked += new EventHandler(temp_jthyperlinkclicked);
                                        // The ShowCondInList start parameter set to "J" switches
                                        // each grid to list view.
                                        if (cStartData.GetJTParameter("ShowCondInList") == "J")
                                            grd_temp.ToggleListView();
                                        grd_temp.HideToolbarItem("NewRel_CondToJ");
                                        grd_temp.HideToolbarItem("NewRel_CondOtherEquip");
                                        grd_temp.HideToolbarItem("Delete");
                                        grd_temp.HideToolbarItem("MoveUp");
                                        grd_temp.HideToolbarItem("DefaultForCond");
                                    } else if (pan_tilst.ListGrids[i].Name.ToUpper().IndexOf("TILS_S_J") > -1) {
                                        cJTDetailGridControl grd_temp = (cJTDetailGridControl)pan_tilst.ListGrids[i];
                                        grd_temp.jthyperlinkclicked += new EventHandler(temp_jthyperlinkclicked);
                                        if (cStartData.GetJTParameter("ShowCondInList") == "J")
                                            grd_temp.ToggleListView();
                                        grd_temp.HideToolbarItem("NewRel_CheckListItemJ");
                                        grd_temp.HideToolbarItem("NewRel_CheckListOtherEquip");
                                        grd_temp.HideToolbarItem("Delete");
                                        grd_temp.HideToolbarItem("MoveUp");
                                        grd_temp.HideToolbarItem("DefaultForCheck");
                                    }
                                }
                            }

                            pan_tilst.Dock = DockStyle.Fill;
                            f.Controls.Add(pan_tilst);
                            f.Controls.Add(tstrip);

                            f.StartPosition = FormStartPosition.CenterParent;
                            f.Size = new System.Drawing.Size(1000, 900);
                            f.ShowDialog();
                        }
                    } catch (cDBException) {
                    } catch (Exception) {
                    }
                }
            }
        }

        /// <summary>
        /// Acts only when the click carries a non-empty id and the clicked column is
        /// nyfeil_objectid, compared without regard to case. It then opens that defect by sending a
        /// one-node "Get" event with category F.
        /// </summary>
        private void temp_jthyperlinkclicked(object sender, EventArgs e) {
            cJTEventArgs oevent = (cJTEventArgs)e;
            if (oevent.EventParameter.Length > 0) {
                if (oevent.EventParameter2.ToLower() == "nyfeil_objectid") {
                    cJTEvent oJTEvent = new cJTEvent(cActiveConn.ActiveConn);
                    cNodeType oNode = new cNodeType();
                    oNode.NodeType = "DEFECT";
                    oNode.ObjectCategory = "F";
                    oNode.NodeCode = oevent.EventParameter;
                    ArrayList al_temp = new ArrayList();
                    al_temp.Add(oNode);
                    oJTEvent.PerformEvent("Get", al_temp);
                }
            }
        }

        /// <summary>
        /// Does not check which toolbar item was clicked. PostDataChanges pushes pending grid edits
        /// into ds_tilst first, so HasChanges sees them, and a save is attempted only when
        /// something changed. A non-"OK" save result is thrown as cDBException.
        /// </summary>
        private void det_tstr_ItemClicked(object sender, EventArgs e) {
            pan_tilst.PostDataChanges();
            if (ds_tilst.HasChanges()) {
                string s_result = oRelTables.Save_t161tilstander_verdi_update(ref ds_tilst, DateTime.Now);
                if (s_result != "OK")
                    throw new cDBException(s_result);
            }
        }
    }
}
