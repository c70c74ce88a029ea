/*
 * Lets a user attach condition points, checklist items, concepts and measurement points to a job
 * (category J), a job specification (JS) or a piece of equipment (U), whose DataSet is held in
 * dataval_object. The constructor reads the equipment id from the object's parent row, then acts
 * on its s_param event string. It builds a cJTPickList from SQL-loaded source and destination
 * tables, builds a cLOV tree chooser, or opens a cObjectWindow form modally and saves at once.
 * ShowPickList must be called afterwards to show a picklist or LOV, whose choices flow into
 * SaveCondValues; that method edits the object's tables and calls its Save. Most methods show
 * errors through cUserMessage instead of throwing them.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using JTDBConn;
using NordeNia;
using WELDEBEX;
using JTUserMessage;
using System.Windows.Forms;

namespace SeldaNex
{
    /// <summary>
    /// Each constructor branch sets only one of cond_choose, lov or obj_form, and ShowPickList
    /// checks them in that order to decide what to show. An s_param that matches no branch leaves
    /// all three null, so ShowPickList then returns Cancel.
    /// </summary>
    public class cJTNewConditionForJob 
    {   
        /// <summary>
        /// The job, job specification or equipment being edited. Its ObjectCategory ("J", "JS" or
        /// "U") selects the tables used throughout, and SaveCondValues edits its DSObject tables
        /// before calling its Save.
        /// </summary>
        private cObject dataval_object = null;
        /// <summary>
        /// Connection supplied by the caller. It is reused for every query, every new cCondition
        /// and the BeginTransaction call in SaveCondValues.
        /// </summary>
        private cDBConn formactiveconn = null;
        /// <summary>
        /// Two-list picker used by the CondToJ, ConseptToJ, CondToJS, ConseptToJS and CondToU
        /// events. Its OK event triggers SaveCondValues with b_usepicklist true.
        /// </summary>
        private cJTPickList cond_choose = null;
        /// <summary>
        /// Tree chooser used by CondOtherEquip, CheckListOtherEquip, CounterJS and MeterJS.
        /// ShowPickList turns its chosen nodes into a NAVN/KODE/objid table.
        /// </summary>
        private cLOV lov = null;
        /// <summary>
        /// Shared DataSet filled by GetCondForEquip and GetConseptForEquip. Each call loads into
        /// the table name it is given, so for CondToU the "Source" and "Destination" lists sit side
        /// by side here.
        /// </summary>
        private DataSet pl_dataset = null;
        /// <summary>
        /// Modal form for the events that create a single new point. It is shown inside the
        /// constructor, so ShowPickList only reports its DialogResult.
        /// </summary>
        private cObjectWindow obj_form = null;
        /// <summary>
        /// The s_param the object was built with; SaveCondValues reads it to choose the target
        /// table.
        /// </summary>
        private string s_event = null;
        /// <summary>
        /// Text editor on the NYCHECK / NYCHECKJOB form. Its value becomes the new condition's
        /// beskrivelse, and SetCheckListValues also copies it into the checklist row.
        /// </summary>
        private cJTTextEdit newcheck = null;
        private cJTLabel newchecklabel = null;

        /// <summary>
        /// Lookup of existing conditions, shown instead of newcheck when chb_useexist is checked.
        /// Its EditValue is the objectid loaded with cCondition.GetData, and it is reloaded with
        /// UpdateData whenever the chosen equipment changes.
        /// </summary>
        private cJTLookUpEdit newcheckexists = null;
        private cJTLabel newcheckexistslabel = null;
        /// <summary>
        /// These three check boxes are fetched only for the NYCHECKJOB form. The CheckedChanged
        /// handlers of chb_new and chb_useexist keep those two opposite.
        /// </summary>
        private cJTCheckEdit chb_new = null;
        private cJTCheckEdit chb_useexist = null;
        private cJTCheckEdit chb_otherequip = null;
        /// <summary>
        /// Equipment chooser shown when chb_otherequip is checked. Its value, either a cNodeType or
        /// an id string, decides which existing conditions newcheckexists lists.
        /// </summary>
        private cJTCodeTextEdit equip = null;
        private cJTLabel equiplabel = null;

        /// <summary>
        /// First row of the object's parent table (t24jobb_historikk, t29jobb_spesifikasjon or
        /// utstyr), captured in the constructor.
        /// </summary>
        private DataRow parentrow = null;
        
        /// <summary>
        /// Starts true, and every branch that assigns it sets it true again; exposed through
        /// ShowWindow.
        /// </summary>
        private bool b_showwind = true;
        /// <summary>
        /// Equipment id as a string, taken in the constructor from the parent row's objid; it stays
        /// "0" for categories other than J, JS and U. It filters the equipment SQL, seeds the LOV,
        /// and becomes uts_objectid on new conditions and checklist rows.
        /// </summary>
        private string s_utsobj = "0";

        /// <summary>
        /// Merges a NAVN/KODE table of chosen entries into the dataval_object table that matches
        /// its category and s_event, then saves the object. A KODE of "T&lt;id&gt;" refers to an
        /// existing row, with the id compared against s_itemcodecolumn; "P&lt;paramnr&gt;" names a
        /// parameter from which a new entry is made. With b_usepicklist true, dtnew is the full
        /// wanted list, so existing rows missing from it are deleted. With false it holds only
        /// additions, and a duplicate aborts with the CONDEXISTSJOB message.
        /// </summary>
        private void SaveCondValues(DataTable dtnew, bool b_usepicklist)
        {
            string s_return = "OK";
            try
            {
                // Called on the shared connection before any row is changed. The cCondition
                // objects created below and the final dataval_object.Save are made with this same
                // connection.
                formactiveconn.BeginTransaction();

                //Les inn eksisterende
                string s_tablename = "";
                // b_itemcolumn marks concept tables, which are keyed by paramnr rather than by a
                // condition objectid. s_itemcodecolumn names the column whose value, prefixed with
                // "T", is compared with KODE.
                bool b_itemcolumn = false; 
                string s_itemcodecolumn = "tilst_objectid"; 
                // Table choice for a job: condition and other-equipment events use the _t table,
                // checklist events the _s table, and concepts t260vedlkonsepter. Any other event
                // falls back to the _t table.
                if (dataval_object.ObjectCategory == "J")
                {
                    if (s_event == "CondToJ" || s_event == "CondOtherEquip")
                        s_tablename = "t161tilstander_verdi_t";
                    else if (s_event == "CheckToJ" || s_event == "CheckListOtherEquip")
                        s_tablename = "t161tilstander_verdi_s";
                    else if (s_event == "ConseptToJ")
                    {
                        // Concepts are matched and stored by paramnr, so the insert loop below
                        // takes its second branch for this table.
                        s_tablename = "t260vedlkonsepter";
                        b_itemcolumn = true;
                        s_itemcodecolumn = "paramnr";
                    }
                    else
                        s_tablename = "t161tilstander_verdi_t";
                }
                else if (dataval_object.ObjectCategory == "JS")
                {
                    // Job specification mapping: each JS event has its own t246js_tilstander_*
                    // table, and unknown events default to the _t table. As for jobs,
                    // CheckListOtherEquip maps to the _s table.
                    if (s_event == "CondToJS")
                        s_tablename = "t246js_tilstander_t";
                    else if (s_event == "CheckListOtherEquip")
                        s_tablename = "t246js_tilstander_s";
                    else if (s_event == "ConseptToJS")
                    {
                        s_tablename = "t260vedlkonsepter";
                        b_itemcolumn = true;
                        s_itemcodecolumn = "paramnr";
                    }
                    else if (s_event == "CounterJS")
                        s_tablename = "t246js_tilstander_e";
                    else if (s_event == "MeterJS")
                        s_tablename = "t246js_tilstander_m";
                    else
                        s_tablename = "t246js_tilstander_t";
                }
                else if (dataval_object.ObjectCategory == "U")
                {
                    // Equipment keeps its conditions directly in t160tilstander, keyed by
                    // objectid. New entries for it go through cEquipment.GetNewCondParam instead
                    // of a new row here.
                    s_tablename = "t160tilstander";
                    s_itemcodecolumn = "objectid";
                }
                // The table must already be loaded in the object's DataSet. Its rows are edited in
                // place and reach the database only through the Save at the end.
                DataTable dt1 = dataval_object.DSObject.Tables[s_tablename];

                //Skill ut nye mot eksisterende
                bool b_exists = false;
                // i_sorting numbers the kept rows first and then continues into newly added rows.
                // If a picklist keeps two rows, they get sortering 0 and 1 and the first new row
                // gets 2. Without a picklist, numbering of added rows starts at 0.
                int i_sorting = 0;
                // Deletion pass. It runs only for picklist results, where dtnew is the complete
                // wanted list.
                if (b_usepicklist && dt1.Rows.Count > 0)
                {
                    foreach (DataRow r1 in dt1.Rows)
                    {
                        b_exists = false;
                        if (r1.RowState != DataRowState.Deleted)
                        {
                            // Scans dtnew for "T" plus this row's key, so a row whose key string
                            // is 42 is kept by a KODE of "T42". The lookup by "KODE" also matches
                            // a column named "Kode", because DataTable column lookup falls back to
                            // a case-insensitive match.
                            foreach (DataRow r2 in dtnew.Rows)
                            {
                                if (r2["KODE"].ToString() == "T" + cFunctions.ObjectIdToString(r1[s_itemcodecolumn]))
                                {
                                    b_exists = true;
                                }
                            }
                        }
                        if (!b_exists)
                        {
                            //Slett
                            if (r1.Table.Columns.Contains("paramnr")){
                                // In tables with a paramnr column, only rows with a non-empty,
                                // positive paramnr are removed. Rows whose paramnr is empty, zero
                                // or negative, such as the -3 rows SetCheckListValues adds,
                                // survive a picklist save even when not chosen.
                                if (r1["paramnr"].ToString().Length > 0 && Convert.ToInt32(r1["paramnr"]) > 0){
                                    r1.Delete();}
                            }
                            else
                                r1.Delete();
                        }
                        else
                        {
                            // Kept rows are renumbered in their current table order when the table
                            // has a sortering column.
                            if (r1.RowState != DataRowState.Deleted && r1.Table.Columns.Contains("sortering"))
                            {
                                r1["sortering"] = i_sorting;
                                i_sorting = i_sorting + 1;
                            }
                        }
                    }
                }

                //Opprett nye tilstandssjekkpunkt
                if (dtnew.Rows.Count > 0)
                {
                    // Insert pass: each chosen entry that is not already present as a live row is
                    // added. Rows deleted in the pass above count as absent.
                    foreach (DataRow rl in dtnew.Rows)
                    {
                        // The existence test compares only rows not in the Deleted state, so an
                        // entry deleted above and chosen again is added anew.
                        b_exists = false;
                        foreach (DataRow rp in dt1.Rows)
                        {
                            if (rp.RowState != DataRowState.Deleted && rl["KODE"].ToString() == "T" + cFunctions.ObjectIdToString(rp[s_itemcodecolumn]))
                            {
                                b_exists = true;
                            }
                        }

                        if (!b_exists)
                        {
                            if (!b_itemcolumn)
                            {
                                // A "P" code names a parameter: a new cCondition is created from
                                // it and saved first, so its generated objectid can be linked. Any
                                // other code is taken as a condition objectid after its first
                                // character, so "T42" gives "42". An empty KODE makes Substring
                                // throw, and the general catch shows that as a message.
                                string s_cond_objectid = "";
                                //Nytt tilstandspunkt
                                if (rl["KODE"].ToString().Substring(0,1) == "P")
                                {
                                    // DetailsUsed is switched off before NewObject on every
                                    // cCondition this class creates.
                                    cCondition cond = new cCondition(formactiveconn);
                                    cond.DetailsUsed = false;
                                    cond.NewObject(rl["KODE"].ToString().Substring(1), "", null);

                                    // LOV results carry an objid column holding the chosen node's
                                    // parent code, which becomes the condition's equipment.
                                    // Picklist results lack that column and use s_utsobj instead.
                                    if (rl.Table.Columns.Contains("objid")){cond.DSObject.Tables["t160tilstander"].Rows[0]["uts_objectid"] = rl["objid"];}
                                    else{cond.DSObject.Tables["t160tilstander"].Rows[0]["uts_objectid"] = s_utsobj;}

                                    // A non-OK return text becomes a cDBException. This skips the
                                    // remaining entries and the final object save, and the text is
                                    // shown to the user.
                                    s_return = cond.Save();
                                    if (s_return != "OK")
                                    {
                                        throw new cDBException(s_return);
                                    }
                                    s_cond_objectid = cFunctions.ObjectIdToString(cond.DSObject.Tables["t160tilstander"].Rows[0]["objectid"]);
                                }
                                else
                                {
                                    s_cond_objectid = rl["KODE"].ToString().Substring(1);
                                }

                                // Equipment gets its entry through cEquipment.GetNewCondParam. The
                                // cast requires category U objects to be cEquipment instances.
                                if (dataval_object.ObjectCategory == "U")
                                {
                                    //Opprett standardtilstandspunkt for det utstyret
                                    ((cEquipment)dataval_object).GetNewCondParam(s_cond_objectid);
                                }
                                else
                                {
                                    //Check if already added
                                    bool b_already_added = false;

                                    // The duplicate check runs only for LOV additions, since
                                    // picklist entries were already filtered by the existence scan
                                    // above. It compares tilst_objectid as text.
                                    if (!b_usepicklist)
                                    {
                                        foreach (DataRow row in dt1.Rows){
                                            if (row["tilst_objectid"].ToString() == s_cond_objectid){
                                                b_already_added = true;}
                                        }
                                    }

                                    if (!b_already_added)
                                    {
                                        //Opprett tilstandspunkt for jobben
                                        DataRow r_val = dt1.NewRow();
                                        // The new job row takes its equipment and parameter number
                                        // from the condition via cCondition.GetEquipId and
                                        // GetParamNr. It also gets vis_arbordr "J" and the running
                                        // sortering value.
                                        r_val["tilst_objectid"] = s_cond_objectid;
                                        r_val["vis_arbordr"] = "J";
                                        r_val["uts_objectid"] = cCondition.GetEquipId(formactiveconn,s_cond_objectid);
                                        r_val["paramnr"] = cCondition.GetParamNr(formactiveconn, s_cond_objectid);
                                        r_val["sortering"] = i_sorting;
                                        dt1.Rows.Add(r_val);
                                        i_sorting = i_sorting + 1;
                                    }
                                    else
                                    {
                                        // Reached when a LOV pick repeats a condition already on
                                        // the object. The exception stops the whole merge before
                                        // Save.
                                        throw new cDBException(cJTApplicationText.GetUserMessage("CONDEXISTSJOB"));
                                    }
                                }
                            }
                            else
                            {
                                // Concept rows: a "P" code gives the paramnr to link. For any
                                // other prefix, s_param stays empty.
                                string s_param = "";
                                //Parameterpunkt
                                if (rl["KODE"].ToString().Substring(0, 1) == "P")
                                {
                                    s_param = rl["KODE"].ToString().Substring(1);
                                }

                                //Check if already added
                                bool b_already_added = false;

                                // As in the condition branch, only LOV additions are checked, here
                                // by paramnr text.
                                if (!b_usepicklist){
                                    foreach (DataRow row in dt1.Rows){
                                        if (row["paramnr"].ToString() == s_param) {
                                            b_already_added = true;}
                                    }
                                }

                                if (!b_already_added)
                                {
                                    // Only paramnr is set on the new concept row.
                                    DataRow r_val = dt1.NewRow();
                                    r_val["paramnr"] = s_param;
                                    dt1.Rows.Add(r_val);
                                }
                                else
                                {
                                    throw new cDBException(cJTApplicationText.GetUserMessage("CONDEXISTSJOB"));
                                }
                            }
                        }
                    }
                }

                // Writes every change from both passes through the object's own Save. A non-OK
                // text is shown like the other errors.
                s_return = dataval_object.Save();
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }                
            }
            catch (cDBException e) { cUserMessage.ShowMessage(e.JTMessage); }
            catch (System.Exception e) { cUserMessage.ShowMessage(e.Message); }
        }

        /// <summary>
        /// Default overload: loads both new parameters and existing conditions into the "Source"
        /// table.
        /// </summary>
        private DataTable GetCondForEquip()
        {
            return GetCondForEquip(true, true, "Source");
        }
        /// <summary>
        /// Builds one SQL statement for the equipment in s_utsobj, loads it into pl_dataset under
        /// s_tablename and returns that table. b_includenew adds parameters with no condition yet
        /// for the equipment, coded "P&lt;paramnr&gt;". b_includeexist adds the equipment's
        /// existing conditions, coded "T&lt;objectid&gt;", joined by union when both are wanted.
        /// Returns null when there is no DataSet, when s_utsobj is empty, or when loading fails.
        /// </summary>
        private DataTable GetCondForEquip(bool b_includenew, bool b_includeexist, string s_tablename)
        {
            string s_return = "OK";
            DataTable pickList = null;
            try
            {
                if (dataval_object != null && dataval_object.DSObject != null)
                {
                    if (pl_dataset == null)
                    {
                        pl_dataset = new DataSet();
                    }

                    // For jobs and job specifications, new-parameter names get the localized MNew
                    // text and " - " prefixed in SQL, which sets them apart from existing
                    // conditions in the list. Equipment lists get no prefix.
                    string s_nytt = "";
                    if (dataval_object.ObjectCategory == "J")
                    {
                        s_nytt = "'" + cJTApplicationText.GetUserMessage("MNew") + " - ' || ";
                    }
                    else if (dataval_object.ObjectCategory == "JS")
                    {
                        s_nytt = "'" + cJTApplicationText.GetUserMessage("MNew") + " - ' || ";
                    }

                    if (s_utsobj.Length > 0)
                    {
                        string s_parameqp = "";
                        if (s_utsobj != "0")
                        {
                            s_parameqp = "t.uts_objectid = " + s_utsobj;
                        }

                        string s = "";
                        if (b_includenew)
                        {
                            // Selects parameters that match cCodeEquipRelations.RelCodeWhere for
                            // the equipment, have a non-negative paramnr and a kategori of TILST,
                            // and have no t160tilstander row for this equipment. A null kategori
                            // counts as TILST through gardetoNvl. The name column is beskrivelse_
                            // plus the language suffix from cStartData.
                            s = "select " + s_nytt +
                                         " p.beskrivelse_" + cStartData.LangSuffix + " Navn, " +
                                         "'P' || " + gardetoDBC.gardetoNumberToString("p.paramnr") + " Kode " +
                                 "from t159tilstandsparam p where" + cCodeEquipRelations.RelCodeWhere(formactiveconn, s_utsobj) +
                                       "and p.paramnr >= 0 " +
                                       "and " + gardetoDBC.gardetoNvl("p.kategori", "'TILST'") + " = 'TILST' " +
                                       "and p.paramnr not in (select t.paramnr from t160tilstander t where " + s_parameqp + ")";
                        }


                        if (b_includeexist)
                        {
                            // The existing-conditions query is appended with union only if a
                            // new-parameter query was built first.
                            if (s.Length > 0) { s = s + " union "; }
                            // Lists existing conditions of the equipment with their parameter
                            // joined in. A condition's own beskrivelse wins over the parameter's
                            // localized text, and rows with paramnr -3 are left out.
                            s = s + "select " + gardetoDBC.gardetoNvl("t.beskrivelse", "p.beskrivelse_" + cStartData.LangSuffix) + " Navn, " +
                                                  "'T' || " + gardetoDBC.gardetoNumberToString("t.objectid") + " Kode " +
                                    "from t159tilstandsparam p, t160tilstander t where p.paramnr = t.paramnr and p.paramnr <> -3 " +
                                         "and " + s_parameqp;
                        }

                        // "order by 1" sorts the combined list by its first column, the name.
                        s = s + " order by 1";
                        // GetDataSet fills pl_dataset by reference and returns "OK" or an error
                        // text.
                        s_return = formactiveconn.GetDataSet(ref pl_dataset, s_tablename, s);
                        if (s_return != "OK")
                        {
                            throw new cDBException(s_return);
                        }

                        // The returned table stays part of pl_dataset, so a later call with the
                        // same name reloads into it.
                        pickList = pl_dataset.Tables[s_tablename];
                    }
                }
            }
            catch (cDBException e) { cUserMessage.ShowMessage(e.JTMessage); }
            catch (System.Exception e) { cUserMessage.ShowMessage(e.Message); }

            return pickList;
        }

        /// <summary>
        /// Works like GetCondForEquip but for concepts. It lists parameters of kategori KONSEPT
        /// that suit the parent's equipment and are not yet linked to this job or job specification
        /// in t260vedlkonsepter. There is only a new-parameter part, so every row has a "P" code.
        /// Returns null if the object or its DataSet is missing, or if loading fails.
        /// </summary>
        private DataTable GetConseptForEquip(string s_tablename)
        {
            string s_return = "OK";
            DataTable pickList = null;
            try
            {
                if (dataval_object != null && dataval_object.DSObject != null)
                {
                    if (pl_dataset == null)
                    {
                        pl_dataset = new DataSet();
                    }

                    // s_category is set to the job's or specification's objectid and s_parentid to
                    // its equipment objid; for other categories both stay "0".
                    string s_category = "0";
                    string s_parentid = "0";
                    string s_nytt = "";
                    if (dataval_object.ObjectCategory == "J")
                    {
                        s_category = cFunctions.ObjectIdToString(dataval_object.DSObject.Tables["t24jobb_historikk"].Rows[0]["objectid"]);
                        s_parentid = cFunctions.ObjectIdToString(dataval_object.DSObject.Tables["t24jobb_historikk"].Rows[0]["objid"]);
                        s_nytt = "'" + cJTApplicationText.GetUserMessage("MNew") + " - ' || ";
                    }
                    else if (dataval_object.ObjectCategory == "JS")
                    {
                        s_category = cFunctions.ObjectIdToString(dataval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["objectid"]);
                        s_parentid = cFunctions.ObjectIdToString(dataval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["objid"]);
                        s_nytt = "'" + cJTApplicationText.GetUserMessage("MNew") + " - ' || ";
                    }

                    if (s_category.Length > 0)
                    {
                        string s = "";
                        // A null kategori defaults to 'TILST' through gardetoNvl, so it never
                        // equals 'KONSEPT' and such parameters are excluded.
                        s = "select " + s_nytt +
                                     " p.beskrivelse_" + cStartData.LangSuffix + " Navn, " +
                                     "'P' || " + gardetoDBC.gardetoNumberToString("p.paramnr") + " Kode " +
                             "from t159tilstandsparam p where" + cCodeEquipRelations.RelCodeWhere(formactiveconn, s_parentid) +
                                   "and p.paramnr >= 0 " +
                                   "and " + gardetoDBC.gardetoNvl("p.kategori", "'TILST'") + " = 'KONSEPT' " +
                                   "and p.paramnr not in (select t.paramnr from t260vedlkonsepter t where objectid = " + s_category + ")";

                        s += " order by 1";
                        // Loads into pl_dataset under the given name, as GetCondForEquip does.
                        s_return = formactiveconn.GetDataSet(ref pl_dataset, s_tablename, s);
                        if (s_return != "OK")
                        {
                            throw new cDBException(s_return);
                        }

                        pickList = pl_dataset.Tables[s_tablename];
                    }
                }
            }
            catch (cDBException e) { cUserMessage.ShowMessage(e.JTMessage); }
            catch (System.Exception e) { cUserMessage.ShowMessage(e.Message); }

            return pickList;
        }

        /// <summary>
        /// Builds the picklist's destination list for a job from t161tilstander_verdi_t, one
        /// NAVN/KODE row per source row. The name is fetched per row with cCondition.GetCondName,
        /// and KODE is "T" plus tilst_objectid, the form SaveCondValues compares. AcceptChanges
        /// leaves all rows Unchanged. Returns null if the object or its DataSet is missing.
        /// </summary>
        private DataTable GetCondForJob()
        {
            DataTable targetList = null;
            try
            {
                if (dataval_object != null && dataval_object.DSObject != null)
                {
                    targetList = new DataTable();
                    
                    DataColumn dCol = new DataColumn();
                    dCol.ColumnName = "NAVN";                    
                    targetList.Columns.Add(dCol);

                    dCol = new DataColumn();
                    dCol.ColumnName = "KODE";
                    targetList.Columns.Add(dCol);

                    foreach (DataRow r in dataval_object.DSObject.Tables["t161tilstander_verdi_t"].Rows)
                    {
                        DataRow d = null;
                        d = targetList.NewRow();
                        d["NAVN"] = cCondition.GetCondName(formactiveconn, cFunctions.ObjectIdToString(r["tilst_objectid"]));
                        d["KODE"] = "T" + cFunctions.ObjectIdToString(r["tilst_objectid"]);
                        targetList.Rows.Add(d);
                    }
                    targetList.AcceptChanges();
                }
            }
            catch (cDBException e) { cUserMessage.ShowMessage(e.JTMessage); }
            catch (System.Exception e) { cUserMessage.ShowMessage(e.Message); }

            return targetList;
        }
        /// <summary>
        /// Same as GetCondForJob but reads the job specification table t246js_tilstander_t.
        /// </summary>
        private DataTable GetCondForJS()
        {
            DataTable targetList = null;
            try
            {
                if (dataval_object != null && dataval_object.DSObject != null)
                {
                    targetList = new DataTable();
                    
                    DataColumn dCol = new DataColumn();
                    dCol.ColumnName = "NAVN";                    
                    targetList.Columns.Add(dCol);

                    dCol = new DataColumn();
                    dCol.ColumnName = "KODE";
                    targetList.Columns.Add(dCol);

                    foreach (DataRow r in dataval_object.DSObject.Tables["t246js_tilstander_t"].Rows)
                    {
                        DataRow d = null;
                        d = targetList.NewRow();
                        d["NAVN"] = cCondition.GetCondName(formactiveconn, cFunctions.ObjectIdToString(r["tilst_objectid"]));
                        d["KODE"] = "T" + cFunctions.ObjectIdToString(r["tilst_objectid"]);
                        targetList.Rows.Add(d);
                    }
                    targetList.AcceptChanges();
                }
            }
            catch (cDBException e) { cUserMessage.ShowMessage(e.JTMessage); }
            catch (System.Exception e) { cUserMessage.ShowMessage(e.Message); }

            return targetList;
        }

        /// <summary>
        /// Destination list of concepts already linked to the job, with names from
        /// cCondition.GetCondParamName. KODE is "T" plus paramnr, which is why SaveCondValues
        /// matches concept tables on paramnr.
        /// </summary>
        private DataTable GetConseptForJob()
        {
            DataTable targetList = null;
            try
            {
                if (dataval_object != null && dataval_object.DSObject != null)
                {
                    targetList = new DataTable();

                    DataColumn dCol = new DataColumn();
                    dCol.ColumnName = "NAVN";
                    targetList.Columns.Add(dCol);

                    dCol = new DataColumn();
                    dCol.ColumnName = "KODE";
                    targetList.Columns.Add(dCol);

                    foreach (DataRow r in dataval_object.DSObject.Tables["t260vedlkonsepter"].Rows)
                    {
                        DataRow d = null;
                        d = targetList.NewRow();
                        d["NAVN"] = cCondition.GetCondParamName(formactiveconn, cFunctions.ObjectIdToString(r["paramnr"]));
                        d["KODE"] = "T" + cFunctions.ObjectIdToString(r["paramnr"]);
                        targetList.Rows.Add(d);
                    }
                    targetList.AcceptChanges();
                }
            }
            catch (cDBException e) { cUserMessage.ShowMessage(e.JTMessage); }
            catch (System.Exception e) { cUserMessage.ShowMessage(e.Message); }

            return targetList;
        }
        /// <summary>
        /// Same as GetConseptForJob, reading t260vedlkonsepter from the job specification's
        /// DataSet.
        /// </summary>
        private DataTable GetConseptForJS()
        {
            DataTable targetList = null;
            try
            {
                if (dataval_object != null && dataval_object.DSObject != null)
                {
                    targetList = new DataTable();

                    DataColumn dCol = new DataColumn();
                    dCol.ColumnName = "NAVN";
                    targetList.Columns.Add(dCol);

                    dCol = new DataColumn();
                    dCol.ColumnName = "KODE";
                    targetList.Columns.Add(dCol);

                    foreach (DataRow r in dataval_object.DSObject.Tables["t260vedlkonsepter"].Rows)
                    {
                        DataRow d = null;
                        d = targetList.NewRow();
                        d["NAVN"] = cCondition.GetCondParamName(formactiveconn, cFunctions.ObjectIdToString(r["paramnr"]));
                        d["KODE"] = "T" + cFunctions.ObjectIdToString(r["paramnr"]);
                        targetList.Rows.Add(d);
                    }
                    targetList.AcceptChanges();
                }
            }
            catch (cDBException e) { cUserMessage.ShowMessage(e.JTMessage); }
            catch (System.Exception e) { cUserMessage.ShowMessage(e.Message); }

            return targetList;
        }
        
        /// <summary>
        /// Reports b_showwind; every branch that assigns it leaves it true.
        /// </summary>
        public bool ShowWindow { get { return b_showwind; } }

        /// <summary>
        /// Shows what the constructor prepared and returns the dialog result. A picklist saves in
        /// its jtpicklistok handler while open, and LOV nodes are saved here after OK. A
        /// cObjectWindow was already shown and handled by the constructor, so only its result is
        /// returned. With nothing prepared the result is Cancel.
        /// </summary>
        public DialogResult ShowPickList()
        {
            if (cond_choose != null)
            {
                // The handler is attached just before ShowDialog, so the picklist's OK event
                // reaches SaveCondValues with the picklist's ChosenData.
                cond_choose.jtpicklistok += new System.EventHandler(cond_choose_jtpicklistok);
                if (cond_choose.ShowDialog() == DialogResult.OK)
                {
                    return DialogResult.OK;
                }
                // Any other outcome passes back the picklist's own DialogResult.
                return cond_choose.DialogResult;
            }
            else if (lov != null)
            {
                // The LOV is set TopMost before being shown modally.
                lov.TopMost = true;
                if (lov.ShowDialog() == DialogResult.OK)
                {
                    // Converts the chosen tree nodes into the NAVN/KODE/objid table that
                    // SaveCondValues expects. The extra objid column lets new conditions take each
                    // node's parent as their equipment.
                    DataTable targetList = new DataTable();
                    
                    DataColumn dCol = new DataColumn();
                    dCol.ColumnName = "NAVN";                    
                    targetList.Columns.Add(dCol);

                    dCol = new DataColumn();
                    dCol.ColumnName = "KODE";
                    targetList.Columns.Add(dCol);

                    dCol = new DataColumn();
                    dCol.ColumnName = "objid";
                    targetList.Columns.Add(dCol);

                    for (int i = 0; i < lov.ChosenNodes.Count; i++)
                    {
                        cNodeType currNode = (cNodeType)lov.ChosenNodes[i];
                        DataRow d = null;
                        d = targetList.NewRow();
                        // TILSTAND nodes are existing conditions and become "T" codes. Every other
                        // node type is treated as a parameter and becomes a "P" code, for which
                        // SaveCondValues creates a new condition. For example, a parameter node
                        // with code 12 under parent 7 yields KODE "P12" and objid "7".
                        if (currNode.NodeType == "TILSTAND")
                        {
                            d["NAVN"] = cCondition.GetCondName(formactiveconn, currNode.NodeCode);
                            d["KODE"] = "T" + currNode.NodeCode;
                            d["objid"] = currNode.ParentNodeCode;
                        }
                        else
                        {
                            d["NAVN"] = cCondition.GetCondParamName(formactiveconn, currNode.NodeCode);
                            d["KODE"] = "P" + currNode.NodeCode;
                            d["objid"] = currNode.ParentNodeCode;
                        }
                        targetList.Rows.Add(d);
                    }
                    targetList.AcceptChanges();
                    // Called with b_usepicklist false: additions only, no deletions, and a
                    // duplicate stops the save with a message.
                    this.SaveCondValues(targetList, false);
                    // The LOV is closed and disposed only after OK. On other results it is left as
                    // is and its DialogResult returned.
                    lov.Close();
                    lov.Dispose();

                    return DialogResult.OK;
                }
                return lov.DialogResult;
            }
            else if (obj_form != null)
            {
                return obj_form.DialogResult;
            }
            else
            {
                return DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Raised by the picklist on OK. ChosenData is the whole destination list, hence
        /// b_usepicklist true.
        /// </summary>
        private void cond_choose_jtpicklistok(object sender, EventArgs e)
        {
            this.SaveCondValues(cond_choose.ChosenData, true);
        }

        /// <summary>
        /// Stores the connection and object, reads the equipment id from the category's parent row,
        /// and prepares the UI for s_param. Picklist and LOV events only build the chooser. Every
        /// cObjectWindow event shows its form modally here and, on OK, creates and saves the new
        /// condition before the constructor returns. Any error is caught and shown, which can leave
        /// the object only partly set up.
        /// </summary>
        public cJTNewConditionForJob(cDBConn conn, cObject dbval_obj, string s_param)
        {
            string s_return = "OK";
            try
            {
                formactiveconn = conn;
                dataval_object = dbval_obj;

                // Each category needs at least one row in its parent table, since Rows[0] on an
                // empty table throws and the catch shows the message. For other categories
                // s_utsobj keeps its "0" default.
                if (dataval_object.ObjectCategory == "J")
                {
                    parentrow = dataval_object.DSObject.Tables["t24jobb_historikk"].Rows[0];
                    s_utsobj = cFunctions.ObjectIdToString(dataval_object.DSObject.Tables["t24jobb_historikk"].Rows[0]["objid"]);
                }
                else if (dataval_object.ObjectCategory == "JS")
                {
                    parentrow = dataval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0];
                    s_utsobj = cFunctions.ObjectIdToString(dataval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["objid"]);
                }
                else if (dataval_object.ObjectCategory == "U")
                {
                    parentrow = dataval_object.DSObject.Tables["utstyr"].Rows[0];
                    s_utsobj = cFunctions.ObjectIdToString(dataval_object.DSObject.Tables["utstyr"].Rows[0]["objid"]);
                }

                s_event = s_param;

                // Condition picklist for a job. The source holds all parameters and existing
                // conditions of the equipment; the destination holds the job's current conditions.
                if (s_param == "CondToJ") 
                {
                    cond_choose = new cJTPickList();
                    DataTable dtSource = this.GetCondForEquip();
                    DataTable dtTarget = this.GetCondForJob();

                    cond_choose.SetSourceData(dtSource, "Navn", "Kode");
                    cond_choose.SetDestinationData(dtTarget, "Navn", "Kode");

                    b_showwind = true;
                }
                else if (s_param == "ConseptToJ")
                {
                    // Concept picklist for a job. Both lists use "Navn" and "Kode" as display and
                    // value members.
                    cond_choose = new cJTPickList();
                    DataTable dtSource = this.GetConseptForEquip("Source");
                    DataTable dtTarget = this.GetConseptForJob();

                    cond_choose.SetSourceData(dtSource, "Navn", "Kode");
                    cond_choose.SetDestinationData(dtTarget, "Navn", "Kode");

                    b_showwind = true;
                }
                else if (s_param == "CondToJS")
                {
                    // Same as CondToJ, but the destination lists the job specification's
                    // conditions.
                    cond_choose = new cJTPickList();
                    DataTable dtSource = this.GetCondForEquip();
                    DataTable dtTarget = this.GetCondForJS();

                    cond_choose.SetSourceData(dtSource, "Navn", "Kode");
                    cond_choose.SetDestinationData(dtTarget, "Navn", "Kode");

                    b_showwind = true;
                }
                else if (s_param == "ConseptToJS")
                {
                    cond_choose = new cJTPickList();
                    DataTable dtSource = this.GetConseptForEquip("Source");
                    DataTable dtTarget = this.GetConseptForJS();

                    cond_choose.SetSourceData(dtSource, "Navn", "Kode");
                    cond_choose.SetDestinationData(dtTarget, "Navn", "Kode");

                    b_showwind = true;
                }
                else if (s_param == "CondOtherEquip")
                {
                    // Collects the condition ids already on the job, or on the job specification
                    // when the job table is absent, and hands them to the LOV together with the
                    // equipment id. Only the first of the two tables found is read.
                    List<int> list = new List<int>();
                    if (dbval_obj.DSObject.Tables.Contains("t161tilstander_verdi_t"))
                    {
                        foreach (DataRow r in dbval_obj.DSObject.Tables["t161tilstander_verdi_t"].Rows)
                        {
                            list.Add(cFunctions.ObjectIdToInt(r["tilst_objectid"]));
                        }
                    }
                    else if (dbval_obj.DSObject.Tables.Contains("t246js_tilstander_t"))
                    {
                        foreach (DataRow r in dbval_obj.DSObject.Tables["t246js_tilstander_t"].Rows)
                        {
                            list.Add(cFunctions.ObjectIdToInt(r["tilst_objectid"]));
                        }
                    }
                    lov = new cLOV(formactiveconn, "", "FOLDER_U_COND", null, null, true, list, s_utsobj);
                    b_showwind = true;
                }
                else if (s_param == "CheckListOtherEquip")
                {
                    // The checklist, counter and meter choosers differ from CondOtherEquip only in
                    // the folder key passed to cLOV and in passing no id list.
                    lov = new cLOV(formactiveconn, "", "FOLDER_U_SPKT", null, null, true, null, s_utsobj);
                    b_showwind = true;
                }
                else if (s_param == "CounterJS")
                {
                    lov = new cLOV(formactiveconn, "", "FOLDER_U_COUN", null, null, true, null, s_utsobj);
                    b_showwind = true;
                }
                else if (s_param == "MeterJS")
                {
                    lov = new cLOV(formactiveconn, "", "FOLDER_U_METE", null, null, true, null, s_utsobj);
                    b_showwind = true;
                }
                else if (s_param == "CondToU")
                {
                    // For equipment, the source holds only parameters without a condition and the
                    // destination only existing conditions. Both are loaded into pl_dataset under
                    // separate table names.
                    cond_choose = new cJTPickList();
                    DataTable dtSource = this.GetCondForEquip(true, false, "Source");
                    DataTable dtTarget = this.GetCondForEquip(false, true, "Destination");

                    cond_choose.SetSourceData(dtSource, "Navn", "Kode");
                    cond_choose.SetDestinationData(dtTarget, "Navn", "Kode");

                    b_showwind = true;
                }
                else if (s_param == "CheckToU" || s_param == "CheckListItemJS" || s_param == "CheckListItemJ")
                {
                    // CheckToU uses the NYCHECK form. The two checklist item events use
                    // NYCHECKJOB, which adds the new, existing and other-equipment controls.
                    string s_formname = "NYCHECKJOB";
                    if (s_param == "CheckToU")
                    {
                        s_formname = "NYCHECK";
                    }

                    // The form is opened by name with id "0" in "New" mode, and its controls are
                    // then fetched by name with GetControl.
                    obj_form = new cObjectWindow(formactiveconn, "0", "STATIC", s_formname, "New");
                    if (obj_form != null)
                    {                        
                        cJTButton okbtn = (cJTButton)obj_form.ObjectForm.GetControl("OKBTN");
                        cJTButton cancelbtn = (cJTButton)obj_form.ObjectForm.GetControl("CANCELBTN"); 
                        newcheck = (cJTTextEdit)obj_form.ObjectForm.GetControl("NYCHECK");
                        if (s_formname == "NYCHECKJOB")
                        {
                            // Every control fetched for NYCHECKJOB is cast and used without a null
                            // check, so that form must contain each of these named controls.
                            chb_new = (cJTCheckEdit)obj_form.ObjectForm.GetControl("NEWTASK");
                            chb_new.CheckedChanged += new System.EventHandler(chb_new_CheckedChanged);
                            chb_useexist = (cJTCheckEdit)obj_form.ObjectForm.GetControl("EXISTTASK");
                            chb_useexist.CheckedChanged += new System.EventHandler(chb_useexist_CheckedChanged);
                            chb_otherequip = (cJTCheckEdit)obj_form.ObjectForm.GetControl("OTHEREQUIP");
                            chb_otherequip.CheckedChanged += new System.EventHandler(chb_otherequip_CheckedChanged);
                            equip = (cJTCodeTextEdit)obj_form.ObjectForm.GetControl("EQUIP_COND");
                            equip.EditValueChanged += new System.EventHandler(equip_EditValueChanged);
                            
                            newcheckexists = (cJTLookUpEdit)obj_form.ObjectForm.GetControl("NYCHECKEXISTS");
                            newcheckexists.Visible = false;
                            newcheckexistslabel = (cJTLabel)obj_form.ObjectForm.GetControl("LABEL_NYCHECKEXISTS");
                            newchecklabel = (cJTLabel)obj_form.ObjectForm.GetControl("LABEL_NYCHECK");
                            equiplabel = (cJTLabel)obj_form.ObjectForm.GetControl("LABEL_EQUIP_COND");

                            // Runs after all controls are fetched, since it hides them and moves
                            // newcheck.
                            HideFieldsForPark();

                            if (chb_new != null)
                            {
                                // If this changes chb_new, it runs chb_new_CheckedChanged. Unless
                                // module TEKOK is active, that unchecks chb_useexist and reapplies
                                // ToggleNewCheckPointFields, so the free-text field is shown and
                                // the lookup hidden.
                                chb_new.Checked = true;
                            }
                            if (dataval_object != null)
                            {
                                if (newcheckexists != null)
                                {
                                    // The existing-conditions lookup starts out filtered by the
                                    // object's ParentID.
                                    newcheckexists.UpdateData(dataval_object.ParentID.ToString(), "", true);
                                }
                            }
                        }

                        // Both buttons set obj_form.DialogResult; OK is set only after btn_Click's
                        // validation passes.
                        if (okbtn != null)
                        { 
                            okbtn.Click += new System.EventHandler(this.btn_Click);
                        }
                        if (cancelbtn != null)
                        {
                            cancelbtn.Click += new System.EventHandler(this.btn2_Click);
                        }
                        // Blocks until the form closes; everything below runs only on OK.
                        if (obj_form.ShowDialog() == DialogResult.OK)
                        {
                            string s_cond_utsobj = "";
                            string proLandCode = "";

                            // Sets the equipment for the new condition. NYCHECK reads it from the
                            // equipment row. NYCHECKJOB reads it, with proland_code, from the job
                            // row when that table has rows, otherwise from the job specification
                            // row.
                            if (s_formname == "NYCHECK")
                            {
                                s_cond_utsobj = cFunctions.ObjectIdToString(dataval_object.DSObject.Tables["utstyr"].Rows[0]["objid"]);
                            }
                            else if (s_formname == "NYCHECKJOB")
                            {
                                if (dataval_object.DSObject.Tables.Contains("t24jobb_historikk") && dataval_object.DSObject.Tables["t24jobb_historikk"].Rows.Count > 0)
                                {
                                    SetEquipmentIdAndProLandCode(ref s_cond_utsobj, ref proLandCode, "t24jobb_historikk");
                                }
                                else if (dataval_object.DSObject.Tables.Contains("t29jobb_spesifikasjon") && dataval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows.Count > 0)
                                {
                                    SetEquipmentIdAndProLandCode(ref s_cond_utsobj, ref proLandCode, "t29jobb_spesifikasjon");
                                }
                            }
                            else if (equip != null && equip.EditValue != null)
                            {
                                if (equip.EditValue.GetType() != typeof(cNodeType))
                                {
                                    s_cond_utsobj = equip.EditValue.ToString();
                                }
                            }

                            cCondition cond = new cCondition(formactiveconn);
                            cond.DetailsUsed = false;

                            // An existing condition is used only when chb_useexist is checked and
                            // the lookup holds a non-empty value; it is loaded with GetData and
                            // not saved again. Otherwise NewObject("-3") makes a new condition,
                            // which gets the equipment and the typed text as beskrivelse and is
                            // saved.
                            if (chb_useexist != null && chb_useexist.Checked && newcheckexists != null && newcheckexists.EditValue != null && newcheckexists.EditValue.ToString().Length > 0)
                            {
                                cond.GetData(newcheckexists.EditValue.ToString());
                            }
                            else
                            {
                                cond.NewObject("-3", "", null);
                                // uts_objectid is written when either the equipment id or the
                                // proland code is non-empty. An empty objid with a proland code
                                // still writes the empty id.
                                if (s_cond_utsobj.Length > 0 || proLandCode.Length > 0)
                                {
                                    cond.DSObject.Tables["t160tilstander"].Rows[0]["uts_objectid"] = s_cond_utsobj;
                                }
                                if (newcheck.EditValue != null)
                                {
                                    cond.DSObject.Tables["t160tilstander"].Rows[0]["beskrivelse"] = newcheck.EditValue.ToString();
                                }

                                s_return = cond.Save();
                                if (s_return != "OK")
                                {
                                    throw new cDBException(s_return);
                                }
                            }

                            // Equipment attaches the condition through GetNewCondParam. For jobs
                            // and job specifications, SetCheckListValues adds a checklist row to
                            // the object's DataSet without saving it.
                            if (s_formname == "NYCHECK")
                            {
                                string s_cond_objectid = cFunctions.ObjectIdToString(cond.DSObject.Tables["t160tilstander"].Rows[0]["objectid"]);
                                //Opprett standardtilstandspunkt for det utstyret
                                ((cEquipment)dataval_object).GetNewCondParam(s_cond_objectid);
                            }
                            else if (cond.DSObject.Tables["t160tilstander"].Rows.Count > 0 && this.dataval_object != null &&
                                this.dataval_object.DSObject != null)
                            {
                                SetCheckListValues(s_param, cond);
                            }
                        }
                    }
                }
                else if (s_param == "CounterToU")
                {
                    // NYTELLER form: on OK, NewObject("-1") creates a condition linked to the
                    // equipment row's objid, with kode and beskrivelse from the two text fields.
                    // It is saved, then attached to the equipment through GetNewCondParam.
                    obj_form = new cObjectWindow(formactiveconn, "0", "STATIC", "NYTELLER", "New");
                    if (obj_form != null)
                    {
                        cJTButton okbtn = (cJTButton)obj_form.ObjectForm.GetControl("OKBTN");
                        cJTButton cancelbtn = (cJTButton)obj_form.ObjectForm.GetControl("CANCELBTN");

                        cJTTextEdit nyteller = (cJTTextEdit)obj_form.ObjectForm.GetControl("NYTELLER");
                        cJTTextEdit nyteller2 = (cJTTextEdit)obj_form.ObjectForm.GetControl("NYTELLER2");

                        if (okbtn != null)
                        {
                            okbtn.Click += new System.EventHandler(this.btn_Click);
                        }
                        if (cancelbtn != null)
                        {
                            cancelbtn.Click += new System.EventHandler(this.btn2_Click);
                        }
                        if (obj_form.ShowDialog() == DialogResult.OK)
                        {
                            // Nothing is created when the form lacks its NYTELLER control.
                            if (nyteller != null)
                            {
                                // This local s_utsobj hides the field of the same name and is read
                                // from the utstyr table. This branch and the later cast to
                                // cEquipment therefore need an equipment object with a loaded
                                // utstyr row.
                                string s_utsobj = cFunctions.ObjectIdToString(dataval_object.DSObject.Tables["utstyr"].Rows[0]["objid"]);

                                cCondition cond = new cCondition(formactiveconn);
                                cond.DetailsUsed = false;
                                cond.NewObject("-1", "", null);
                                cond.DSObject.Tables["t160tilstander"].Rows[0]["uts_objectid"] = s_utsobj;

                                if (nyteller.EditValue != null)
                                {
                                    cond.DSObject.Tables["t160tilstander"].Rows[0]["kode"] = nyteller.EditValue.ToString();
                                }
                                if (nyteller2 != null && nyteller2.EditValue != null)
                                {
                                    cond.DSObject.Tables["t160tilstander"].Rows[0]["beskrivelse"] = nyteller2.EditValue.ToString();
                                }
                                s_return = cond.Save();
                                if (s_return != "OK")
                                {
                                    throw new cDBException(s_return);
                                }

                                string s_cond_objectid = cFunctions.ObjectIdToString(cond.DSObject.Tables["t160tilstander"].Rows[0]["objectid"]);
                                //Opprett standardtilstandspunkt for det utstyret
                                ((cEquipment)dataval_object).GetNewCondParam(s_cond_objectid);
                            }
                        }
                    }
                }
                else if (s_param == "MeterToU")
                {
                    // NYMALER form: the same steps as the counter branch with NewObject("-2").
                    // Optional lower and upper limits and a unit are written as text to
                    // nedre_verdi, ovre_verdi and hvamal.
                    obj_form = new cObjectWindow(formactiveconn, "0", "STATIC", "NYMALER", "New");
                    if (obj_form != null)
                    {
                        cJTButton okbtn = (cJTButton)obj_form.ObjectForm.GetControl("OKBTN");
                        cJTButton cancelbtn = (cJTButton)obj_form.ObjectForm.GetControl("CANCELBTN");
                        cJTTextEdit nymaler = (cJTTextEdit)obj_form.ObjectForm.GetControl("NYMALER");
                        cJTTextEdit nymaler2 = (cJTTextEdit)obj_form.ObjectForm.GetControl("NYMALER2");
                        cJTTextEdit nedre_verdi = (cJTTextEdit)obj_form.ObjectForm.GetControl("NEDRE");
                        cJTTextEdit ovre_verdi = (cJTTextEdit)obj_form.ObjectForm.GetControl("OVRE");
                        cJTTextEdit maleenhet = (cJTTextEdit)obj_form.ObjectForm.GetControl("ENHET");

                        if (okbtn != null)
                        {
                            okbtn.Click += new System.EventHandler(this.btn_Click);
                        }
                        if (cancelbtn != null)
                        {
                            cancelbtn.Click += new System.EventHandler(this.btn2_Click);
                        }
                        if (obj_form.ShowDialog() == DialogResult.OK)
                        {
                            if (nymaler != null)
                            {
                                string s_utsobj = cFunctions.ObjectIdToString(dataval_object.DSObject.Tables["utstyr"].Rows[0]["objid"]);
                                cCondition cond = new cCondition(formactiveconn);
                                cond.DetailsUsed = false;
                                cond.NewObject("-2", "", null);
                                cond.DSObject.Tables["t160tilstander"].Rows[0]["uts_objectid"] = s_utsobj;

                                if (nymaler.EditValue != null)
                                {
                                    cond.DSObject.Tables["t160tilstander"].Rows[0]["kode"] = nymaler.EditValue.ToString();
                                }
                                if (nymaler2 != null && nymaler2.EditValue != null)
                                {
                                    cond.DSObject.Tables["t160tilstander"].Rows[0]["beskrivelse"] = nymaler2.EditValue.ToString();
                                }
                                // Each optional field is written only if its control exists and
                                // holds a value; otherwise the condition keeps what NewObject gave
                                // it.
                                if (nedre_verdi != null && nedre_verdi.EditValue != null)
                                {
                                    cond.DSObject.Tables["t160tilstander"].Rows[0]["nedre_verdi"] = nedre_verdi.EditValue.ToString();
                                }
                                if (ovre_verdi != null && ovre_verdi.EditValue != null)
                                {
                                    cond.DSObject.Tables["t160tilstander"].Rows[0]["ovre_verdi"] = ovre_verdi.EditValue.ToString();
                                }
                                if (maleenhet != null && maleenhet.EditValue != null)
                                {
                                    cond.DSObject.Tables["t160tilstander"].Rows[0]["hvamal"] = maleenhet.EditValue.ToString();
                                }
                                s_return = cond.Save();
                                if (s_return != "OK")
                                {
                                    throw new cDBException(s_return);
                                }

                                string s_cond_objectid = cFunctions.ObjectIdToString(cond.DSObject.Tables["t160tilstander"].Rows[0]["objectid"]);
                                //Opprett standardtilstandspunkt for det utstyret
                                ((cEquipment)dataval_object).GetNewCondParam(s_cond_objectid);
                            }
                        }
                    }
                }
                else if (s_param == "LekkasjeToDP")
                {
                    // NYLEKKASJE form: NewObject("-4"), with the single text field as beskrivelse
                    // and the same optional limits and unit. This branch and the point-type
                    // branches after it set ObjectTableName to t160tilstander before Save.
                    obj_form = new cObjectWindow(formactiveconn, "0", "STATIC", "NYLEKKASJE", "New");
                    if (obj_form != null)
                    {
                        cJTButton okbtn = (cJTButton)obj_form.ObjectForm.GetControl("OKBTN");
                        cJTButton cancelbtn = (cJTButton)obj_form.ObjectForm.GetControl("CANCELBTN");
                        cJTTextEdit nylekkasje = (cJTTextEdit)obj_form.ObjectForm.GetControl("NYLEKKASJE");
                        cJTTextEdit nedre_verdi = (cJTTextEdit)obj_form.ObjectForm.GetControl("NEDRE");
                        cJTTextEdit ovre_verdi = (cJTTextEdit)obj_form.ObjectForm.GetControl("OVRE");
                        cJTTextEdit maleenhet = (cJTTextEdit)obj_form.ObjectForm.GetControl("ENHET");

                        if (okbtn != null)
                        {
                            okbtn.Click += new System.EventHandler(this.btn_Click);
                        }
                        if (cancelbtn != null)
                        {
                            cancelbtn.Click += new System.EventHandler(this.btn2_Click);
                        }
                        if (obj_form.ShowDialog() == DialogResult.OK)
                        {
                            if (nylekkasje != null)
                            {
                                string s_utsobj = cFunctions.ObjectIdToString(dataval_object.DSObject.Tables["utstyr"].Rows[0]["objid"]);
                                cCondition cond = new cCondition(formactiveconn);
                                cond.DetailsUsed = false;
                                cond.NewObject("-4", "", null);
                                cond.DSObject.Tables["t160tilstander"].Rows[0]["uts_objectid"] = s_utsobj;

                                if (nylekkasje.EditValue != null)
                                {
                                    cond.DSObject.Tables["t160tilstander"].Rows[0]["beskrivelse"] = nylekkasje.EditValue.ToString();
                                }
                                if (nedre_verdi != null && nedre_verdi.EditValue != null)
                                {
                                    cond.DSObject.Tables["t160tilstander"].Rows[0]["nedre_verdi"] = nedre_verdi.EditValue.ToString();
                                }
                                if (ovre_verdi != null && ovre_verdi.EditValue != null)
                                {
                                    cond.DSObject.Tables["t160tilstander"].Rows[0]["ovre_verdi"] = ovre_verdi.EditValue.ToString();
                                }
                                if (maleenhet != null && maleenhet.EditValue != null)
                                {
                                    cond.DSObject.Tables["t160tilstander"].Rows[0]["hvamal"] = maleenhet.EditValue.ToString();
                                }
                                cond.ObjectTableName = "t160tilstander";
                                s_return = cond.Save();
                                if (s_return != "OK")
                                {
                                    throw new cDBException(s_return);
                                }

                                string s_cond_objectid = cFunctions.ObjectIdToString(cond.DSObject.Tables["t160tilstander"].Rows[0]["objectid"]);
                                //Opprett standardtilstandspunkt for det utstyret
                                ((cEquipment)dataval_object).GetNewCondParam(s_cond_objectid);
                            }
                        }
                    }
                }
                else if (s_param == "VannstandToDP")
                {
                    // NYVANNST form: the same steps as the NYLEKKASJE branch, with
                    // NewObject("-6").
                    obj_form = new cObjectWindow(formactiveconn, "0", "STATIC", "NYVANNST", "New");
                    if (obj_form != null)
                    {
                        cJTButton okbtn = (cJTButton)obj_form.ObjectForm.GetControl("OKBTN");
                        cJTButton cancelbtn = (cJTButton)obj_form.ObjectForm.GetControl("CANCELBTN");
                        cJTTextEdit nyvannst = (cJTTextEdit)obj_form.ObjectForm.GetControl("NYVANNST");
                        cJTTextEdit nedre_verdi = (cJTTextEdit)obj_form.ObjectForm.GetControl("NEDRE");
                        cJTTextEdit ovre_verdi = (cJTTextEdit)obj_form.ObjectForm.GetControl("OVRE");
                        cJTTextEdit maleenhet = (cJTTextEdit)obj_form.ObjectForm.GetControl("ENHET");

                        if (okbtn != null)
                        {
                            okbtn.Click += new System.EventHandler(this.btn_Click);
                        }
                        if (cancelbtn != null)
                        {
                            cancelbtn.Click += new System.EventHandler(this.btn2_Click);
                        }
                        if (obj_form.ShowDialog() == DialogResult.OK)
                        {
                            if (nyvannst != null)
                            {
                                string s_utsobj = cFunctions.ObjectIdToString(dataval_object.DSObject.Tables["utstyr"].Rows[0]["objid"]);
                                cCondition cond = new cCondition(formactiveconn);
                                cond.DetailsUsed = false;
                                cond.NewObject("-6", "", null);
                                cond.DSObject.Tables["t160tilstander"].Rows[0]["uts_objectid"] = s_utsobj;

                                if (nyvannst.EditValue != null)
                                {
                                    cond.DSObject.Tables["t160tilstander"].Rows[0]["beskrivelse"] = nyvannst.EditValue.ToString();
                                }
                                if (nedre_verdi != null && nedre_verdi.EditValue != null)
                                {
                                    cond.DSObject.Tables["t160tilstander"].Rows[0]["nedre_verdi"] = nedre_verdi.EditValue.ToString();
                                }
                                if (ovre_verdi != null && ovre_verdi.EditValue != null)
                                {
                                    cond.DSObject.Tables["t160tilstander"].Rows[0]["ovre_verdi"] = ovre_verdi.EditValue.ToString();
                                }
                                if (maleenhet != null && maleenhet.EditValue != null)
                                {
                                    cond.DSObject.Tables["t160tilstander"].Rows[0]["hvamal"] = maleenhet.EditValue.ToString();
                                }
                                cond.ObjectTableName = "t160tilstander";
                                s_return = cond.Save();
                                if (s_return != "OK")
                                {
                                    throw new cDBException(s_return);
                                }

                                string s_cond_objectid = cFunctions.ObjectIdToString(cond.DSObject.Tables["t160tilstander"].Rows[0]["objectid"]);
                                //Opprett standardtilstandspunkt for det utstyret
                                ((cEquipment)dataval_object).GetNewCondParam(s_cond_objectid);
                            }
                        }
                    }
                }
                else if (s_param == "PoreToDP")
                {
                    // NYPORETR form: the same steps as the NYLEKKASJE branch, with
                    // NewObject("-8").
                    obj_form = new cObjectWindow(formactiveconn, "0", "STATIC", "NYPORETR", "New");
                    if (obj_form != null)
                    {
                        cJTButton okbtn = (cJTButton)obj_form.ObjectForm.GetControl("OKBTN");
                        cJTButton cancelbtn = (cJTButton)obj_form.ObjectForm.GetControl("CANCELBTN");
                        cJTTextEdit nyporetr = (cJTTextEdit)obj_form.ObjectForm.GetControl("NYPORETR");
                        cJTTextEdit nedre_verdi = (cJTTextEdit)obj_form.ObjectForm.GetControl("NEDRE");
                        cJTTextEdit ovre_verdi = (cJTTextEdit)obj_form.ObjectForm.GetControl("OVRE");
                        cJTTextEdit maleenhet = (cJTTextEdit)obj_form.ObjectForm.GetControl("ENHET");

                        if (okbtn != null)
                        {
                            okbtn.Click += new System.EventHandler(this.btn_Click);
                        }
                        if (cancelbtn != null)
                        {
                            cancelbtn.Click += new System.EventHandler(this.btn2_Click);
                        }
                        if (obj_form.ShowDialog() == DialogResult.OK)
                        {
                            if (nyporetr != null)
                            {
                                string s_utsobj = cFunctions.ObjectIdToString(dataval_object.DSObject.Tables["utstyr"].Rows[0]["objid"]);
                                cCondition cond = new cCondition(formactiveconn);
                                cond.DetailsUsed = false;
                                cond.NewObject("-8", "", null);
                                cond.DSObject.Tables["t160tilstander"].Rows[0]["uts_objectid"] = s_utsobj;

                                if (nyporetr.EditValue != null)
                                {
                                    cond.DSObject.Tables["t160tilstander"].Rows[0]["beskrivelse"] = nyporetr.EditValue.ToString();
                                }
                                if (nedre_verdi != null && nedre_verdi.EditValue != null)
                                {
                                    cond.DSObject.Tables["t160tilstander"].Rows[0]["nedre_verdi"] = nedre_verdi.EditValue.ToString();
                                }
                                if (ovre_verdi != null && ovre_verdi.EditValue != null)
                                {
                                    cond.DSObject.Tables["t160tilstander"].Rows[0]["ovre_verdi"] = ovre_verdi.EditValue.ToString();
                                }
                                if (maleenhet != null && maleenhet.EditValue != null)
                                {
                                    cond.DSObject.Tables["t160tilstander"].Rows[0]["hvamal"] = maleenhet.EditValue.ToString();
                                }
                                cond.ObjectTableName = "t160tilstander";
                                s_return = cond.Save();
                                if (s_return != "OK")
                                {
                                    throw new cDBException(s_return);
                                }

                                string s_cond_objectid = cFunctions.ObjectIdToString(cond.DSObject.Tables["t160tilstander"].Rows[0]["objectid"]);
                                //Opprett standardtilstandspunkt for det utstyret
                                ((cEquipment)dataval_object).GetNewCondParam(s_cond_objectid);
                            }
                        }
                    }
                }
                else if (s_param == "NedborToDP")
                {
                    // NYRAINFALL form: the same steps as the NYLEKKASJE branch, with
                    // NewObject("-7").
                    obj_form = new cObjectWindow(formactiveconn, "0", "STATIC", "NYRAINFALL", "New");
                    if (obj_form != null)
                    {
                        cJTButton okbtn = (cJTButton)obj_form.ObjectForm.GetControl("OKBTN");
                        cJTButton cancelbtn = (cJTButton)obj_form.ObjectForm.GetControl("CANCELBTN");
                        cJTTextEdit nyrainfall = (cJTTextEdit)obj_form.ObjectForm.GetControl("NYRAINFALL");
                        cJTTextEdit nedre_verdi = (cJTTextEdit)obj_form.ObjectForm.GetControl("NEDRE");
                        cJTTextEdit ovre_verdi = (cJTTextEdit)obj_form.ObjectForm.GetControl("OVRE");
                        cJTTextEdit maleenhet = (cJTTextEdit)obj_form.ObjectForm.GetControl("ENHET");

                        if (okbtn != null)
                        {
                            okbtn.Click += new System.EventHandler(this.btn_Click);
                        }
                        if (cancelbtn != null)
                        {
                            cancelbtn.Click += new System.EventHandler(this.btn2_Click);
                        }
                        if (obj_form.ShowDialog() == DialogResult.OK)
                        {
                            if (nyrainfall != null)
                            {
                                string s_utsobj = cFunctions.ObjectIdToString(dataval_object.DSObject.Tables["utstyr"].Rows[0]["objid"]);
                                cCondition cond = new cCondition(formactiveconn);
                                cond.DetailsUsed = false;
                                cond.NewObject("-7", "", null);
                                cond.DSObject.Tables["t160tilstander"].Rows[0]["uts_objectid"] = s_utsobj;

                                if (nyrainfall.EditValue != null)
                                {
                                    cond.DSObject.Tables["t160tilstander"].Rows[0]["beskrivelse"] = nyrainfall.EditValue.ToString();
                                }
                                if (nedre_verdi != null && nedre_verdi.EditValue != null)
                                {
                                    cond.DSObject.Tables["t160tilstander"].Rows[0]["nedre_verdi"] = nedre_verdi.EditValue.ToString();
                                }
                                if (ovre_verdi != null && ovre_verdi.EditValue != null)
                                {
                                    cond.DSObject.Tables["t160tilstander"].Rows[0]["ovre_verdi"] = ovre_verdi.EditValue.ToString();
                                }
                                if (maleenhet != null && maleenhet.EditValue != null)
                                {
                                    cond.DSObject.Tables["t160tilstander"].Rows[0]["hvamal"] = maleenhet.EditValue.ToString();
                                }
                                cond.ObjectTableName = "t160tilstander";
                                s_return = cond.Save();
                                if (s_return != "OK")
                                {
                                    throw new cDBException(s_return);
                                }

                                string s_cond_objectid = cFunctions.ObjectIdToString(cond.DSObject.Tables["t160tilstander"].Rows[0]["objectid"]);
                                //Opprett standardtilstandspunkt for det utstyret
                                ((cEquipment)dataval_object).GetNewCondParam(s_cond_objectid);
                            }
                        }
                    }
                }
                else if (s_param == "BoltToDP")
                {
                    // NYBOLT form: NewObject("-5"), with beskrivelse from the text field, bolttype
                    // from the NYBOLTTYPE lookup and hvamal from the unit field.
                    obj_form = new cObjectWindow(formactiveconn, "0", "STATIC", "NYBOLT", "New");
                    if (obj_form != null)
                    {
                        cJTButton okbtn = (cJTButton)obj_form.ObjectForm.GetControl("OKBTN");
                        cJTButton cancelbtn = (cJTButton)obj_form.ObjectForm.GetControl("CANCELBTN");
                        cJTTextEdit nybolt = (cJTTextEdit)obj_form.ObjectForm.GetControl("NYBOLT");
                        // btn_Click requires NYBOLTTYPE to hold a value before OK is accepted.
                        cJTLookUpEdit bolttype = (cJTLookUpEdit)obj_form.ObjectForm.GetControl("NYBOLTTYPE");
                        cJTTextEdit nedre_verdi = (cJTTextEdit)obj_form.ObjectForm.GetControl("NEDRE");
                        cJTTextEdit ovre_verdi = (cJTTextEdit)obj_form.ObjectForm.GetControl("OVRE");
                        cJTTextEdit maleenhet = (cJTTextEdit)obj_form.ObjectForm.GetControl("ENHET");

                        if (okbtn != null)
                        {
                            okbtn.Click += new System.EventHandler(this.btn_Click);
                        }
                        if (cancelbtn != null)
                        {
                            cancelbtn.Click += new System.EventHandler(this.btn2_Click);
                        }
                        if (obj_form.ShowDialog() == DialogResult.OK)
                        {
                            if (nybolt != null)
                            {
                                string s_utsobj = cFunctions.ObjectIdToString(dataval_object.DSObject.Tables["utstyr"].Rows[0]["objid"]);
                                cCondition cond = new cCondition(formactiveconn);
                                cond.DetailsUsed = false;
                                cond.NewObject("-5", "", null);
                                cond.DSObject.Tables["t160tilstander"].Rows[0]["uts_objectid"] = s_utsobj;

                                if (nybolt.EditValue != null)
                                {
                                    cond.DSObject.Tables["t160tilstander"].Rows[0]["beskrivelse"] = nybolt.EditValue.ToString();
                                }
                                if (bolttype != null && bolttype.EditValue != null)
                                {
                                    cond.DSObject.Tables["t160tilstander"].Rows[0]["bolttype"] = bolttype.EditValue.ToString();
                                }
                                if (maleenhet != null && maleenhet.EditValue != null)
                                {
                                    cond.DSObject.Tables["t160tilstander"].Rows[0]["hvamal"] = maleenhet.EditValue.ToString();
                                }
                                cond.ObjectTableName = "t160tilstander";

                                s_return = cond.Save();
                                if (s_return != "OK")
                                {
                                    throw new cDBException(s_return);
                                }

                                string s_cond_objectid = cFunctions.ObjectIdToString(cond.DSObject.Tables["t160tilstander"].Rows[0]["objectid"]);
                                //Opprett standardtilstandspunkt for det utstyret
                                ((cEquipment)dataval_object).GetNewCondParam(s_cond_objectid);
                            }
                        }
                    }
                }
            }
            catch (cDBException e) { cUserMessage.ShowMessage(e.JTMessage); }
            catch (System.Exception e) { cUserMessage.ShowMessage(e.Message); }
        }

        /// <summary>
        /// Appends one checklist row that links the just-saved or just-loaded condition to the job
        /// (CheckListItemJ) or job specification (CheckListItemJS). Any other type returns with no
        /// change, as does a DataSet without the target table. The row is only added to the
        /// DataSet; this method does not call Save.
        /// </summary>
        private void SetCheckListValues(string checkListType, cCondition condition)
        {
            string tableName = "";
            string id = "";
            bool bItem = false;

            if (checkListType == "CheckListItemJ")
            {
                tableName = "t161tilstander_verdi_s";
                id = "job_objectid";
                bItem = true;
            }
            else if (checkListType == "CheckListItemJS")
            {
                tableName = "t246js_tilstander_s";
                id = "js_objectid";
            }
            else
            {
                return;
            }

            // The DataTableCollection string indexer returns null for an absent table, which this
            // test relies on.
            if (dataval_object.DSObject.Tables[tableName] == null)
            {
                return;
            }

            DataTable diagTable = this.dataval_object.DSObject.Tables[tableName];

            DataRow r_val = diagTable.NewRow();
            // The owner key column differs per table (job_objectid or js_objectid) and is filled
            // with the object's ObjectID.
            r_val[id] = this.dataval_object.ObjectID;
            // paramnr is always -3 here, the same value passed to NewObject for new checkpoints in
            // the constructor.
            r_val["paramnr"] = -3;

            // Uses the field s_utsobj from the constructor, not the equipment chosen on the form.
            if (s_utsobj.Length > 0)
            {
                r_val["uts_objectid"] = s_utsobj;
            }

            // The row is added before tilst_objectid and beskrivelse are set, so those values go
            // into a row already in the table, and EndEdit closes the edit.
            diagTable.Rows.Add(r_val);

            r_val["tilst_objectid"] = condition.DSObject.Tables["t160tilstander"].Rows[0]["objectid"];
            // Only the job table gets tilst_objectid_tekst, which holds the same objectid.
            if (bItem)
            {
                r_val["tilst_objectid_tekst"] = r_val["tilst_objectid"];
            }

            if (newcheck.EditValue != null)
            {
                r_val["beskrivelse"] = newcheck.EditValue.ToString();
            }

            r_val.EndEdit();
        }

        /// <summary>
        /// Reads objid, through ObjectIdToString, and proland_code from the given parent table's
        /// first row into the caller's variables. The parameter s_utsobj hides the field of that
        /// name, so the field is not changed.
        /// </summary>
        private void SetEquipmentIdAndProLandCode(ref string s_utsobj, ref string proLandCode, string tableName)
        {
            s_utsobj = cFunctions.ObjectIdToString(dataval_object.DSObject.Tables[tableName].Rows[0]["objid"]);
            proLandCode = dataval_object.DSObject.Tables[tableName].Rows[0]["proland_code"].ToString();
        }

        /// <summary>
        /// Hides the new, existing and other-equipment check boxes, the lookup, the equipment
        /// chooser and all their labels. It then moves newcheck to half its parent's height and
        /// lines its label up with it. Every control it touches is dereferenced without a null
        /// check.
        /// </summary>
        private void HideFieldsForPark()
        {
            chb_new.Visible = false;
            chb_useexist.Visible = false;
            chb_otherequip.Visible = false;
            newcheckexists.Visible = false;
            newcheckexistslabel.Visible = false;
            equip.Visible = false;
            equiplabel.Visible = false;

            ((cJTLabel)obj_form.ObjectForm.GetControl("LABEL_NEWTASK")).Visible = false;
            ((cJTLabel)obj_form.ObjectForm.GetControl("LABEL_EXISTTASK")).Visible = false;
            ((cJTLabel)obj_form.ObjectForm.GetControl("LABEL_OTHEREQUIP")).Visible = false;

            // For example, a parent 200 pixels high puts newcheck's top at y = 100, keeping its x.
            newcheck.Location = new Point(newcheck.Location.X, (newcheck.Parent.Height / 2));
            newchecklabel.Location = new Point(newchecklabel.Location.X, newcheck.Location.Y);
        }
        /// <summary>
        /// Refreshes the existing-conditions lookup for the right equipment. With other equipment
        /// checked it uses the chooser's value, giving "0" when that is null or empty; otherwise it
        /// uses the object's ParentID.
        /// </summary>
        private void chb_otherequip_CheckedChanged(object sender, EventArgs e)
        {
            ToggleNewCheckPointFields();
            if (newcheckexists != null)
            {
                string s_spesobjid = "0";
                if (chb_otherequip.Checked)
                {
                    if (equip.EditValue != null)
                    {
                        s_spesobjid = equip.EditValue.ToString();
                    }

                    if (s_spesobjid.Length == 0)
                    {
                        s_spesobjid = "0";
                    }
                }
                else
                {
                    if (dataval_object != null)
                    {
                        s_spesobjid = dataval_object.ParentID.ToString();
                    }
                }
                newcheckexists.UpdateData(s_spesobjid, "", true);
            }
        }
        /// <summary>
        /// Shows either the free-text field or the existing lookup, with their labels, according to
        /// chb_useexist, and shows the equipment chooser according to chb_otherequip. Each control
        /// is null-checked, so forms missing some of them still work.
        /// </summary>
        private void ToggleNewCheckPointFields()
        {
            if (chb_useexist != null)
            {
                if (chb_useexist.Checked)
                {
                    if (newcheck != null)
                    {
                        newcheck.Visible = false;
                        if (newchecklabel != null)
                        {
                            newchecklabel.Visible = false;
                        }
                    }
                    if (newcheckexists != null)
                    {
                        newcheckexists.Visible = true;
                        if (newcheckexistslabel != null)
                        {
                            newcheckexistslabel.Visible = true;
                        }
                    }
                }
                else
                {
                    if (newcheck != null)
                    {
                        newcheck.Visible = true;
                        if (newchecklabel != null)
                        {
                            newchecklabel.Visible = true;
                        }
                    }
                    if (newcheckexists != null)
                    {
                        newcheckexists.Visible = false;
                        if (newcheckexistslabel != null)
                        {
                            newcheckexistslabel.Visible = false;
                        }
                    }
                }
            }

            if (chb_otherequip != null)
            {
                if (chb_otherequip.Checked)
                {
                    if (equip != null)
                    {
                        equip.Visible = true;
                        if (equiplabel != null)
                        {
                            equiplabel.Visible = true;
                        }
                    }
                }
                else
                {
                    if (equip != null)
                    {
                        equip.Visible = false;
                        if (equiplabel != null)
                        {
                            equiplabel.Visible = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Keeps chb_new the opposite of chb_useexist. Setting chb_new can fire
        /// chb_new_CheckedChanged, which sets chb_useexist to the value it already has, so the pair
        /// settles after one round.
        /// </summary>
        private void chb_useexist_CheckedChanged(object sender, EventArgs e)
        {
            chb_new.Checked = !chb_useexist.Checked;
            ToggleNewCheckPointFields();
        }
        /// <summary>
        /// When module TEKOK is active the mirror to chb_useexist is skipped, so changing chb_new
        /// alone changes nothing visible. Otherwise the pair is kept opposite and the fields are
        /// toggled again.
        /// </summary>
        private void chb_new_CheckedChanged(object sender, EventArgs e)
        {
            if (!cStartData.CheckModule("TEKOK"))
            {
                chb_useexist.Checked = !chb_new.Checked;
                ToggleNewCheckPointFields();
            }
        }
        /// <summary>
        /// A cNodeType value with a NodeRow reloads the lookup from that row, and any other
        /// non-empty value is passed as an equipment id string. A null value, or a cNodeType
        /// without a NodeRow, leaves the lookup as it is.
        /// </summary>
        private void equip_EditValueChanged(object sender, EventArgs e)
        {
            object o_val = ((BaseEdit)sender).EditValue;
            if (o_val != null)
            {
                if (o_val.GetType() == typeof(cNodeType))
                {
                    if (((cNodeType)o_val).NodeRow != null)
                    {
                        if (newcheckexists != null)
                        {
                            newcheckexists.UpdateData(((cNodeType)o_val).NodeRow);
                        }
                    }
                }
                else
                {
                    if (((BaseEdit)sender).EditValue.ToString().Length > 0)
                    {
                        if (newcheckexists != null)
                        {
                            newcheckexists.UpdateData(((BaseEdit)sender).EditValue.ToString(), "", true);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Shared OK handler for every cObjectWindow form. It looks up each required field by name,
        /// and only fields present on the current form are checked. A null EditValue gets the
        /// localized MISSINGVALUE error text, while an empty string is not null and passes. Only
        /// when all present fields pass is DialogResult set to OK, which ends the constructor's
        /// ShowDialog call.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            bool b_valid = true;
            cJTTextEdit nylekkasje = (cJTTextEdit)this.obj_form.ObjectForm.GetControl("NYLEKKASJE");
            if (nylekkasje != null)
            {
                if (nylekkasje.EditValue == null)
                {
                    nylekkasje.ErrorText = cJTApplicationText.GetUserMessage("MISSINGVALUE");
                    b_valid = false;
                }
            }

            cJTTextEdit nyvannst = (cJTTextEdit)this.obj_form.ObjectForm.GetControl("NYVANNST");
            if (nyvannst != null)
            {
                if (nyvannst.EditValue == null)
                {
                    nyvannst.ErrorText = cJTApplicationText.GetUserMessage("MISSINGVALUE");
                    b_valid = false;
                }
            }

            cJTTextEdit nyporetr = (cJTTextEdit)this.obj_form.ObjectForm.GetControl("NYPORETR");
            if (nyporetr != null)
            {
                if (nyporetr.EditValue == null)
                {
                    nyporetr.ErrorText = cJTApplicationText.GetUserMessage("MISSINGVALUE");
                    b_valid = false;
                }
            } 
            
            cJTTextEdit nyrainfall = (cJTTextEdit)this.obj_form.ObjectForm.GetControl("NYRAINFALL");
            if (nyrainfall != null)
            {
                if (nyrainfall.EditValue == null)
                {
                    nyrainfall.ErrorText = cJTApplicationText.GetUserMessage("MISSINGVALUE");
                    b_valid = false;
                }
            }
            cJTTextEdit nybolt = (cJTTextEdit)this.obj_form.ObjectForm.GetControl("NYBOLT");
            if (nybolt != null)
            {
                if (nybolt.EditValue == null)
                {
                    nybolt.ErrorText = cJTApplicationText.GetUserMessage("MISSINGVALUE");
                    b_valid = false;
                }
            }
            // The bolt type lookup is validated the same way as the text fields: it is skipped if
            // absent and must be non-null if present.
            cJTLookUpEdit nybolttype = (cJTLookUpEdit)this.obj_form.ObjectForm.GetControl("NYBOLTTYPE");
            if (nybolttype != null)
            {
                if (nybolttype.EditValue == null)
                {
                    nybolttype.ErrorText = cJTApplicationText.GetUserMessage("MISSINGVALUE");
                    b_valid = false;
                }
            }
            if (b_valid)
            {                
                obj_form.DialogResult = DialogResult.OK;
            }
        }
        /// <summary>
        /// Cancel button: sets Cancel without validation, so the constructor creates nothing.
        /// </summary>
        private void btn2_Click(object sender, EventArgs e)
        {            
            obj_form.DialogResult = DialogResult.Cancel;            
        }
    }
}
