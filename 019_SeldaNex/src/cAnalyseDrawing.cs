/*
 * Shows a CAD drawing for a tree node in a ribbon window, with a toolbar at the top, the viewer
 * filling the middle and a details form for the drawing docked at the bottom. The constructor gets
 * the drawing's file id for the node, opens it in the viewer, loads the form for a CADPLAN node
 * carrying that id, and wires up the form's buttons and lookups by control name. Scan reads
 * entities from the viewer and writes a cadscan row for each entity and each owner object of the
 * drawing. Import and Analyser save the form, then call a stored procedure once for each owner
 * object. The other handlers open rule records or result lists by passing a node to cJTEvent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using DevExpress.XtraBars;


using NordeNia;
using JTDBConn;
using JTUserMessage;
using WELDEBEX;
using JTImageRes;
using JTCharts;
using eDOCSQuickViewer;
using JTWin32;
using GaldeVik;

namespace SeldaNex
{
    public class cAnalyseDrawing : cJTRibbonFormWindow, IDisposable
    {
        #region declarations
        /// <summary>
        /// Connection passed to the constructor; the file-id lookup and the scan's delete go
        /// through cActiveConn.ActiveConn and HelpClasses instead.
        /// </summary>
        JTDBConn.cDBConn activeconn;
        GaldeVik.CadViewer cad_viewer;
        /// <summary>
        /// The drawing id from GetFileID: it is the node code for the details form, is concatenated
        /// into every owner query and the scan delete, and is passed as v_fsdraw_id.
        /// </summary>
        string s_currentcadfile;
        /// <summary>
        /// The details form docked at the bottom; the handlers read the drawing's first cadplan row
        /// from its dataset, and Save writes back what they change.
        /// </summary>
        cForm frm;
        /// <summary>
        /// The node the window was opened for; its ObjectCategory and ParentCategory decide which
        /// table the handlers search for the drawing's owners.
        /// </summary>
        cNodeType parentnode;
        cNodeType cadnode;
        /// <summary>
        /// dt_drawing supplies the name and unit copied into scan rows; rows added to dt_scan are
        /// written when the form is saved.
        /// </summary>
        DataTable dt_drawing;
        DataTable dt_scan;
        string probld;
        string probldfloor;
        #endregion declarations
        #region construct and destruct
        /// <summary>
        /// Order matters here: the form's tables and controls must exist before the buttons are
        /// wired, and all controls are added before AddRibbon.
        /// </summary>
        public cAnalyseDrawing(cDBConn conn, cNodeType jtnode)
        {
            #region general variables
            activeconn = conn;
            InitializeRibbonForm("LOVSTD");
            #endregion general variables
            #region details toolstrip
            // Toolbar clicks go to det_tstr_ItemClicked, which reads the action from the clicked
            // item's Tag.
            cJTDevExToolStrip jtstrip = new cJTDevExToolStrip(activeconn, "FORM", "", jtnode);
            jtstrip.ItemClicked += new EventHandler(det_tstr_ItemClicked);
            jtstrip.Dock = DockStyle.Top;
            #endregion details toolstrip
            #region set some objectroles
           
            if (jtnode != null)
            {
                // Only floor nodes, or CADPLAN nodes whose parent is a floor, are split into
                // building and floor codes.
                if (jtnode.ObjectCategory == "PROBLDFLOOR" || (jtnode.ObjectCategory.StartsWith("CADPLAN") && jtnode.ParentCategory == "PROBLDFLOOR"))
                {
                    // A code such as "B1->02" gives probld "B1" and probldfloor "02"; a code
                    // without the separator leaves both null.
                    if (jtnode.NodeCode.Contains("->"))
                    {
                        probld = jtnode.NodeCode.Substring(0, jtnode.NodeCode.IndexOf("->"));
                        probldfloor = jtnode.NodeCode.Substring(jtnode.NodeCode.IndexOf("->") + 2);
                    }
                }
            }
            #endregion set some objectroles
            
            cad_viewer = new GaldeVik.CadViewer(activeconn);
            
            // When the id is empty, no drawing is opened, but the form is still loaded with an
            // empty node code.
            s_currentcadfile = WELDEBEX.cCadObject.GetFileID(cActiveConn.ActiveConn, jtnode);
            if (s_currentcadfile.Length > 0)
            {
                cad_viewer.OpenDrawing(s_currentcadfile, jtnode);
            }
            
            cad_viewer.Dock = DockStyle.Fill;
            #region init variables and add it to form
            parentnode = jtnode;
            // The form gets a node from CopyNode, with the drawing id as its code and CADPLAN as
            // its category, while parentnode keeps jtnode for the owner lookups.
            WELDEBEX.cNodeType cadnode = WELDEBEX.cNodeType.CopyNode(jtnode);
            cadnode.NodeCode = s_currentcadfile;
            cadnode.ObjectCategory = "CADPLAN";
            frm = cDetails.DetailType(conn, cadnode, "Get");
            
            frm.Height = 400;
            frm.Dock = DockStyle.Bottom;
            // The handlers take both tables by name and read row 0 of cadplan, so the loaded form
            // must contain these tables and a cadplan row.
            dt_drawing = frm.FormDataSet.Tables["cadplan"];
            dt_scan = frm.FormDataSet.Tables["cadscan"];
            // With WinForms docking, the last control added is docked first, so the bottom form
            // and the top toolbar claim their edges and the viewer, added first, fills what is
            // left.
            this.Controls.Add(cad_viewer);
            this.Controls.Add(jtstrip);
            this.Controls.Add(frm);
            #endregion init variables and add it to form
            #region buttons
            // Each control is looked up by name: a name the form lacks gives null and is skipped,
            // so the form's layout decides which actions are available. A control with that name
            // but another type would make the cast throw.
            cJTButton tmp_btn = (cJTButton)(frm.GetControl("BTN_SCAN"));
            if (tmp_btn != null)
            {
                tmp_btn.Click += new EventHandler(btn_Click_Scan);
            }
            tmp_btn = null;
            tmp_btn = (cJTButton)(frm.GetControl("BTN_ANALYSER"));
            if (tmp_btn != null)
            {
                tmp_btn.Click += new EventHandler(btn_Click_Analyser);
            }
            tmp_btn = null;
            tmp_btn = (cJTButton)(frm.GetControl("BTN_SHOWARESULT"));
            if (tmp_btn != null)
            {
                tmp_btn.Click += new EventHandler(btn_Click_ShowAResult);
            }
            tmp_btn = null;
            tmp_btn = (cJTButton)(frm.GetControl("BTN_IMPORT"));
            if (tmp_btn != null)
            {
                tmp_btn.Click += new EventHandler(btn_Click_Import);
            }
            tmp_btn = null;
            tmp_btn = (cJTButton)(frm.GetControl("BTN_SHOWIRESULT"));
            if (tmp_btn != null)
            {
                tmp_btn.Click += new EventHandler(btn_Click_ShowIResult);
            }
            tmp_btn = null;
            tmp_btn = (cJTButton)(frm.GetControl("BTN_SHOWRULE_A"));
            if (tmp_btn != null)
            {
                tmp_btn.Click += new EventHandler(btn_Click_ShowARule);
            }
            tmp_btn = null;
            tmp_btn = (cJTButton)(frm.GetControl("BTN_NEWRULE_A"));
            if (tmp_btn != null)
            {
                tmp_btn.Click += new EventHandler(btn_Click_NewARule);
            }
            tmp_btn = null;
            tmp_btn = (cJTButton)(frm.GetControl("BTN_SHOWRULE_I"));
            if (tmp_btn != null)
            {
                tmp_btn.Click += new EventHandler(btn_Click_ShowIRule);
            }
            cJTLookUpEdit tmp_comb = (cJTLookUpEdit)(frm.GetControl("CADRULE_ID"));
            if (tmp_comb != null)
            {
                tmp_comb.jtcombochanged += new EventHandler(comb_jtcombochanged);
            }
            tmp_comb = null;
            tmp_comb = (cJTLookUpEdit)(frm.GetControl("CADIMPRULE_ID"));
            if (tmp_comb != null)
            {
                tmp_comb.jtcombochanged += new EventHandler(comb_jtcombochanged);
            }
            #endregion buttons
            AddRibbon();
        }
        /// <summary>
        /// Releases the CAD viewer if the constructor created it.
        /// </summary>
        public void Dispose()
        {
            if (cad_viewer != null)
            {
                cad_viewer.Dispose();
            }
        }
        #endregion construct and destruct
        #region menues and toolstrips
        /// <summary>
        /// The event args are cast to ItemClickEventArgs. Only the item tagged Save does anything,
        /// and it saves the details form.
        /// </summary>
        private void det_tstr_ItemClicked(object sender, EventArgs e)
        {
            string toolbarclick = ((ItemClickEventArgs)e).Item.Tag.ToString();
            if (toolbarclick == "Save")
            {
                frm.Save();
            
            }
        }
       #endregion menues and toolstrips




        /// <summary>
        /// Opens the analysis rule set on the drawing's first cadplan row; an empty or DBNull
        /// cadrule_id converts to "", so nothing is opened.
        /// </summary>
        private void btn_Click_ShowARule(object sender, EventArgs e)
        {
            cNodeType nt = new cNodeType();
            nt.NodeCode = frm.FormDataSet.Tables["cadplan"].Rows[0]["cadrule_id"].ToString();
            if (nt.NodeCode.Length > 0)
            {
                nt.NodeEvent = "Get";
                nt.ObjectCategory = "CADRULE";
                cJTEvent jtevent = new cJTEvent(activeconn);
                ArrayList prm = new ArrayList();
                prm.Add(nt);
                jtevent.PerformEvent(nt.NodeEvent, prm);
            }
        }
        
        /// <summary>
        /// A new analysis rule gets the drawing's fsdraw_id as its ParentNodeCode, taken from the
        /// first cadplan row.
        /// </summary>
        private void btn_Click_NewARule(object sender, EventArgs e)
        {
            cNodeType nt = new cNodeType();
            #region set the correct localid and parentnodecode
            nt.ParentNodeCode = frm.FormDataSet.Tables["cadplan"].Rows[0]["fsdraw_id"].ToString();
            #endregion set the correct localid and parentnodecode
            nt.NodeEvent = "New";
            nt.ObjectCategory = "CADRULE";
            cJTEvent jtevent = new cJTEvent(activeconn);
            ArrayList prm = new ArrayList();
            prm.Add(nt);
            jtevent.PerformEvent(nt.NodeEvent, prm);
            
        
        }
        /// <summary>
        /// Unlike the analysis rule, the import rule is opened even when cadimprule_id is empty.
        /// </summary>
        private void btn_Click_ShowIRule(object sender, EventArgs e)
        {
            cNodeType nt = new cNodeType( );
            nt.NodeEvent = "Get";
            nt.NodeCode = frm.FormDataSet.Tables["cadplan"].Rows[0]["cadimprule_id"].ToString();
            nt.ObjectCategory = "CADIMPRULE";
            cJTEvent jtevent = new cJTEvent(activeconn);
            ArrayList prm = new ArrayList();
            prm.Add(nt);
            jtevent.PerformEvent("Get", prm);
            
            
        }
        private void comb_jtcombochanged(object sender, EventArgs e)
        {

        }
        private void btn_Click_ShowIResult(object sender, EventArgs e)
        {
            MessageBox.Show("Import" );

        }
        /// <summary>
        /// Asks for the analysis result list for this drawing, shown in ctl_list with the drawing
        /// id as the node code.
        /// </summary>
        private void btn_Click_ShowAResult(object sender, EventArgs e)
        {
            cNodeType nt = new cNodeType( );
            nt.ShownIn = "ctl_list";
            nt.NodeEvent = "ShowList_ARESULT";
            nt.NodeCode = s_currentcadfile;
            nt.ObjectCategory = "ARESULT";
            cJTEvent jtevent = new cJTEvent(activeconn);
            ArrayList prm = new ArrayList();
            prm.Add(nt);
            jtevent.PerformEvent("ShowList_ARESULT", prm);
        
        }
        /// <summary>
        /// Saves the form first, then finds the drawing's owner rows and runs cad_util.cadimport
        /// once for each of them. A failure stops at the first failing owner and is shown by one of
        /// the catch blocks.
        /// </summary>
        private void btn_Click_Import(object sender, EventArgs e)
        {
            string message = "OK";

            
            try
            {
                #region save the object
                frm.Save();
                #endregion save the object
                #region find the objects att
                string answer = "Yes";
                DataSet tmp_ds = new DataSet();
                // For a node whose category does not start with CADPLAN, the form is saved and
                // nothing else runs.
                if (parentnode.ObjectCategory.StartsWith("CADPLAN"))
                {
                    string s_probld = "";
                    string s_probldfloor = "";
                    string s_proland = "";
                    // CADPLAN_PRK drawings are owned by proland rows through prk_fsdraw_id; every
                    // other CADPLAN category is looked up among floors through fm_fsdraw_id.
                    if (parentnode.ObjectCategory == "CADPLAN_PRK")
                    {
                        message = activeconn.GetDataSet(ref tmp_ds, "parenttable", "select * from proland where prk_fsdraw_id = " + s_currentcadfile);
                        if (message != "OK")
                        {
                            throw new cDBException(message);
                        }
                        // With more than one owner the user must confirm, and any answer but Yes
                        // skips them all; one owner runs without asking, and zero owners run
                        // nothing.
                        if (tmp_ds.Tables["parenttable"].Rows.Count > 1)
                        {
                            answer = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("MORETHANONEOBJFORDRAWING"), cStartData.JTAppMainName);
                        }
                    }
                    else
                    {
                        message = activeconn.GetDataSet(ref tmp_ds, "parenttable", "select * from probldfloor where fm_fsdraw_id = " + s_currentcadfile);
                        if (message != "OK")
                        {
                            throw new cDBException(message);
                        }
                        if (tmp_ds.Tables["parenttable"].Rows.Count > 1)
                        {
                            answer = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("MORETHANONEOBJFORDRAWING"), cStartData.JTAppMainName);
                        }
                    }
                    if (answer == "Yes")
                    {
                        int i;
                        foreach (DataRow tr in tmp_ds.Tables["parenttable"].Rows)
                        {
                            // All rows come from the same table, so a column it lacks leaves that
                            // code empty for every call.
                            if (tr.Table.Columns.Contains("probld_code"))
                            {
                                s_probld = tr["probld_code"].ToString();
                            }
                            if (tr.Table.Columns.Contains("probldfloor_code"))
                            {
                                s_probldfloor = tr["probldfloor_code"].ToString();
                            }
                            if (tr.Table.Columns.Contains("proland_code"))
                            {
                                s_proland = tr["proland_code"].ToString();
                            }
                            i = 0;
                            // Each pass builds a new procedure call with four input parameters:
                            // the drawing id as a number, then the building, floor and proland
                            // codes as varchar2 of sizes 16, 8 and 16.
                            activeconn.NewStoredProcedureCommand("cad_util.cadimport");
                            activeconn.NewParameterValueStoredProc("StoredProc", "v_fsdraw_id", "number", 0, s_currentcadfile, "In");
                            activeconn.NewParameterValueStoredProc("StoredProc", "v_probld_code", "varchar2", 16, s_probld, "In");
                            activeconn.NewParameterValueStoredProc("StoredProc", "v_probldfloor_code", "varchar2", 8, s_probldfloor, "In");
                            activeconn.NewParameterValueStoredProc("StoredProc", "v_proland_code", "varchar2", 16, s_proland, "In");
        
                            message = activeconn.ExecuteStoredProcedureSQL(ref i);
                        
            
                            // A result other than OK throws out of the loop, so any owners after
                            // the failing one are not processed.
                            if (message != "OK")
                            {
                                throw new cDBException(message);
                            }
                            
                        }
        
                    }
                  
                }
                
                #endregion find the objects att
            }
            catch (cDBException de)
            {
                cUserMessage.ShowMessage(de.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }
            MessageBox.Show("Import");

        }
        /// <summary>
        /// Same flow as Import, but it calls cad_util.analyze and also handles CADPLAN_PRO_TEMP,
        /// whose owners are pro rows found through fm_fsdraw_id; no closing message box is shown.
        /// </summary>
        private void btn_Click_Analyser(object sender, EventArgs e)
        {
            string message = "OK";
           
            try
            {
                #region save the object
                frm.Save();
                #endregion save the object
                #region find the objects att
                string answer = "Yes";
                DataSet tmp_ds = new DataSet();
                if (parentnode.ObjectCategory.StartsWith("CADPLAN"))
                {
                    string s_probld = "";
                    string s_probldfloor = "";
                    string s_proland = "";
                    if (parentnode.ObjectCategory == "CADPLAN_PRK")
                    {
                        message = activeconn.GetDataSet(ref tmp_ds, "parenttable", "select * from proland where prk_fsdraw_id = " + s_currentcadfile);
                        if (message != "OK")
                        {
                            throw new cDBException(message);
                        }
                        if (tmp_ds.Tables["parenttable"].Rows.Count > 1)
                        {
                            answer = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("MORETHANONEOBJFORDRAWING"), cStartData.JTAppMainName);
                        }
                    }
                    else if (parentnode.ObjectCategory == "CADPLAN_PRO_TEMP")
                    {
                        message = activeconn.GetDataSet(ref tmp_ds, "parenttable", "select * from pro where fm_fsdraw_id = " + s_currentcadfile);
                        if (message != "OK")
                        {
                            throw new cDBException(message);
                        }
                        if (tmp_ds.Tables["parenttable"].Rows.Count > 1)
                        {
                            answer = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("MORETHANONEOBJFORDRAWING"), cStartData.JTAppMainName);
                        }
                    }
                    else
                    {
                        message = activeconn.GetDataSet(ref tmp_ds, "parenttable", "select * from probldfloor where fm_fsdraw_id = " + s_currentcadfile);
                        if (message != "OK")
                        {
                            throw new cDBException(message);
                        }
                        if (tmp_ds.Tables["parenttable"].Rows.Count > 1)
                        {
                            answer = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("MORETHANONEOBJFORDRAWING"), cStartData.JTAppMainName);
                        }
                    }
                    if (answer == "Yes")
                    {
                        int i;
                        foreach (DataRow tr in tmp_ds.Tables["parenttable"].Rows)
                        {
                            if (tr.Table.Columns.Contains("probld_code"))
                            {
                                s_probld = tr["probld_code"].ToString();
                            }
                            if (tr.Table.Columns.Contains("probldfloor_code"))
                            {
                                s_probldfloor = tr["probldfloor_code"].ToString();
                            }
                            if (tr.Table.Columns.Contains("proland_code"))
                            {
                                s_proland = tr["proland_code"].ToString();
                            }
                            i = 0;
                            activeconn.NewStoredProcedureCommand("cad_util.analyze");
                            activeconn.NewParameterValueStoredProc("StoredProc", "v_fsdraw_id", "number", 0, s_currentcadfile, "In");
                            activeconn.NewParameterValueStoredProc("StoredProc", "v_probld_code", "varchar2", 16, s_probld, "In");
                            activeconn.NewParameterValueStoredProc("StoredProc", "v_probldfloor_code", "varchar2", 8, s_probldfloor, "In");
                            activeconn.NewParameterValueStoredProc("StoredProc", "v_proland_code", "varchar2", 16, s_proland, "In");
        
                            message = activeconn.ExecuteStoredProcedureSQL(ref i);
                        
            
                            // As in Import, the first failing call ends the loop and the remaining
                            // owners are not analysed.
                            if (message != "OK")
                            {
                                throw new cDBException(message);
                            }
                            
                        }
        
                    }
                  
                }
                
                #endregion find the objects att
            }
            catch (cDBException de)
            {
                cUserMessage.ShowMessage(de.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }

        }
        /// <summary>
        /// Replaces the drawing's scan. After the user confirms any existing scan, it clears the
        /// form table and the database rows, reads entities from the viewer, and adds one row for
        /// each owner and entity before a single save.
        /// </summary>
        private void btn_Click_Scan(object sender, EventArgs e)
        {
            string message = "OK";
            bool b_showwait = false;
            // The wait form is created at once but shown only after the user agrees; b_showwait
            // makes the finally block close it only in that case.
            GaldeVik.JTWaitForm wf = new JTWaitForm("Scanning drawing");
            
            try
            {
                #region update analysergrid
                
                
                
                    #region see if there is allready files that is scanned
                    string answer = "Yes";
                    // A non-empty dt_scan means scan rows were loaded for this drawing, so the
                    // user is asked before they are thrown away.
                    if (dt_scan.Rows.Count > 0)
                    {
                        answer = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ALREADYSCANNED"), cStartData.JTAppMainName);
                    }
                    #endregion see if there is allready files that is scanned
                    if (answer == "Yes")
                    {
                        b_showwait = true;
                        wf.Show();
                        wf.Refresh();
                        #region clear fom and db
                        // Old rows are removed from both the form table and the database before
                        // the analysis runs, so an error from here on leaves the drawing with no
                        // stored scan rows.
                        dt_scan.Clear();
                        string deletestr = "delete from cadscan where fsdraw_id = " + s_currentcadfile;
                        HelpClasses.RunDeleteCommand(deletestr);
                        #endregion clear fom and db
                        // When the viewer returns no entities, nothing is added or saved.
                        IList<GaldeVik.CadEntityInfo> cad_ent = cad_viewer.Analyze();
                        
                        if (cad_ent.Count > 0)
                        {
                         
                            #region find the objects att
                            DataSet tmp_ds = new DataSet();
                            if (parentnode.ObjectCategory.StartsWith("CADPLAN"))
                            {
                                // Owners are chosen by the node's parent category. For any other
                                // parent category, tmp_ds has no parenttable, the indexer below
                                // returns null, and reading Rows throws into the general catch.
                                if (parentnode.ParentCategory == "PROBLDFLOOR")
                                {
                                    message = activeconn.GetDataSet(ref tmp_ds, "parenttable", "select * from probldfloor where fm_fsdraw_id = " + s_currentcadfile);
                                    if (message != "OK")
                                    {
                                        throw new cDBException(message);
                                    }
                                }
                                else if (parentnode.ParentCategory == "PRO")
                                {
                                    message = activeconn.GetDataSet(ref tmp_ds, "parenttable", "select * from pro where fm_fsdraw_id = " + s_currentcadfile);
                                    if (message != "OK")
                                    {
                                        throw new cDBException(message);
                                    }
                                }
                                else if (parentnode.ParentCategory == "UTEANL")
                                {
                                    message = activeconn.GetDataSet(ref tmp_ds, "parenttable", "select * from proland where prk_fsdraw_id = " + s_currentcadfile);
                                    if (message != "OK")
                                    {
                                        throw new cDBException(message);
                                    }
                                }
                                // answer is still Yes from the earlier prompt, so a single owner
                                // needs no second question.
                                if (tmp_ds.Tables["parenttable"].Rows.Count > 1)
                                {
                                    answer = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("MORETHANONEOBJFORDRAWING"), cStartData.JTAppMainName);
                                }
                                if (answer == "Yes")
                                {
                                    // Rows multiply: 3 owners and 50 entities give 150 new rows,
                                    // each with its own cadscan_id from CADSCAN_SEQ.
                                    foreach (DataRow dpl in tmp_ds.Tables["parenttable"].Rows)
                                    {
                                        foreach (GaldeVik.CadEntityInfo cad in cad_ent)
                                        {
                                            #region add cad objects to cadscan
                                            DataRow tmp_dr = dt_scan.NewRow();
                                            int i = 0;
                                            activeconn.NextSequenceId(ref i, "CADSCAN_SEQ");
                                            tmp_dr["cadscan_id"] = i;
                                            tmp_dr["fsdraw_id"] = s_currentcadfile;
                                            // Only the owner columns present in parenttable are
                                            // copied; the others stay unset in the new row.
                                            if (dpl.Table.Columns.Contains("pro_code"))
                                            {
                                                tmp_dr["pro_code"] = dpl["pro_code"];
                                            }
                                            if (dpl.Table.Columns.Contains("probld_code"))
                                            {
                                                tmp_dr["probld_code"] = dpl["probld_code"];
                                            }
                                            if (dpl.Table.Columns.Contains("probldfloor_code"))
                                            {
                                                tmp_dr["probldfloor_code"] = dpl["probldfloor_code"];
                                            }
                                            if (dpl.Table.Columns.Contains("proland_code"))
                                            {
                                                tmp_dr["proland_code"] = dpl["proland_code"];
                                            }
                                            tmp_dr["fsnav_node"] = "CAD01010101_CAD";
                                            tmp_dr["fsuser_code"] = cStartData.JTUser;
                                            tmp_dr["date_run"] = DateTime.Now;
                                            // The drawing name and unit come from the form's first
                                            // cadplan row. Empty texts, and entity strings or
                                            // numbers without a value, are stored as DBNull rather
                                            // than as empty strings.
                                            tmp_dr["cad_drawing_name"] = dt_drawing.Rows[0]["drawing_name"].ToString().Length > 0 ? dt_drawing.Rows[0]["drawing_name"] : (object)System.DBNull.Value;
                                            tmp_dr["cad_drawing_unit"] = dt_drawing.Rows[0]["cad_drawing_unit"].ToString().Length > 0 ? dt_drawing.Rows[0]["cad_drawing_unit"] : (object)System.DBNull.Value; 
                                            tmp_dr["cad_object_handle"] = string.IsNullOrEmpty(cad.CadHandle) ? (object)System.DBNull.Value : cad.CadHandle;
                                            tmp_dr["cad_entity_layer"] = string.IsNullOrEmpty(cad.Layer) ? (object)System.DBNull.Value : cad.Layer;
                                            tmp_dr["cad_entity_type"] = string.IsNullOrEmpty(cad.CadObjectType) ? (object)System.DBNull.Value : cad.CadObjectType;
                                            tmp_dr["cad_entity_text"] = string.IsNullOrEmpty(cad.Text) ? (object)System.DBNull.Value : cad.Text;
                                            tmp_dr["cad_entity_xpos"] = cad.X.HasValue ? (object)cad.X : (object)System.DBNull.Value;
                                            tmp_dr["cad_entity_ypos"] = cad.Y.HasValue ? (object)cad.Y : (object)System.DBNull.Value;
                                            tmp_dr["cad_entity_area"] = cad.Area.HasValue ? (object)cad.Area : (object)System.DBNull.Value;
                                            tmp_dr["cad_entity_length"] = cad.Length.HasValue ? (object)cad.Length : (object)System.DBNull.Value;
                                            tmp_dr["cad_entity_sequence"] = cad.SequenceNo.HasValue? (object)cad.SequenceNo : (object)System.DBNull.Value;
                                            tmp_dr["cad_entity_attrib"] = string.IsNullOrEmpty(cad.Attribute) ? (object)System.DBNull.Value : cad.Attribute;


                                            dt_scan.Rows.Add(tmp_dr);
                                            #endregion add cad objects to cadscan
                                        }
                                       }
                                        // Saves once, after every owner and entity row has been
                                        // added, so an exception inside the loops leaves the new
                                        // rows unsaved in dt_scan even though the old ones are
                                        // already deleted.
                                        frm.Save(true, false);
                                    }
                                    
                                

                            }
                            #endregion find the objects att
                        }
                        
                    }
                
                #endregion update analysergrid
            }
            catch (cDBException de)
            {
                cUserMessage.ShowMessage(de.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }
            finally
            {
                // Runs on success and on error, so a wait form that was shown is always closed.
                if (b_showwait)
                {
                    wf.Close();
                  
                }
            
            }
        }
     
      
    }
}
