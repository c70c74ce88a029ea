/*
 * Routes user actions from trees, lists and forms to the code that carries them out. DecodeJTEvent
 * splits an event string such as "NewRel_DefectJob" at its first underscore into a method and a
 * parameter, runs the matching handler and returns a result string. PerformOneEvent acts on that
 * result: a "CallForm" result opens or reuses an object window, and other results are raised
 * through jteventfinished. The PerformEvent overloads feed it a single node, a batch of nodes, or
 * a node built from the bound data object. The last object window, the map browser and the
 * list-window switch are static and shared by every instance. Non-list reports are built on a
 * BackgroundWorker behind a wait form.
 */
using System;
using System.Collections;
using System.IO;
using System.Net.Mail;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;

using JTDBConn;
using WELDEBEX;
using NordeNia;
using JTReports;
using JTUserMessage;
using JTWin32;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using JTImageRes;
using DevExpress.XtraBars;
using GaldeVik;

namespace SeldaNex
{
    public partial class cJTEvent : IDisposable
    {
        /// <summary>
        /// Connection that most handlers read and write through, set once by the constructors. Some
        /// paths use cActiveConn.ActiveConn instead, so they run on the application-wide connection
        /// even when this instance was built with another one. The transactions begun in JobEvent,
        /// SetReceivedStatus and the defect-job case are committed or rolled back on this field.
        /// </summary>
        cDBConn activeconn;
        /// <summary>
        /// When true, PerformOneEvent opens a fresh cObjectWindow modally instead of reusing or
        /// showing the last window. Any event whose name contains "ShowDialog" switches it on. In
        /// the shown code only the ShowDialog property clears it again, so it stays on for later
        /// events of the same instance.
        /// </summary>
        bool b_showdialog = false;
        /// <summary>
        /// Wait form of the current StartReport call; each call replaces it with a new one. Its
        /// cancel event runs frm_wait_jtcancel. StartReport's finally block closes it unless the
        /// background-worker branch has taken over the report.
        /// </summary>
        JTWaitForm frm_wait;
        /// <summary>
        /// Static, so every cJTEvent shares it: the last non-modal object window PerformOneEvent
        /// opened. When cStartData.UseSameWindow and usesameform are both set, the next event not
        /// starting with New loads its node into this window through ChangeForm instead of opening
        /// another. last_frmwindow_jtwindowupdated clears it when that window reports Close.
        /// </summary>
        static cJTRibbonFormWindow last_frmwindow;

        /// <summary>
        /// Worker for template and detail reports, created anew in the last branch of StartReport.
        /// frm_wait_jtcancel cancels, disposes and clears it, and Dispose disposes it.
        /// </summary>
        BackgroundWorker bgw_genreport;

        /// <summary>
        /// Object passed as sender to jteventfinished and stored as cClipBoard.PasteItem when
        /// pasting. The two-argument constructor sets it to the caller's object, or to this
        /// instance when none is given.
        /// </summary>
        object eventobject;
        /// <summary>
        /// Nodes of the current batch. ShowObject uses them to reach the other selected nodes: it
        /// builds one picture series from all of them, and it picks the image of i_activenode for
        /// the Windows viewer.
        /// </summary>
        ArrayList al_nodes;

        /// <summary>
        /// Checked after each node of a batch. When it is true, the loop in PerformEvent jumps past
        /// the end, so the remaining nodes are not handled.
        /// </summary>
        bool b_stoploop;
        /// <summary>
        /// Number of nodes in the current event: the batch size, or 1 for the parameterless
        /// PerformEvent. Delete handlers use it to choose plural prompts, such as
        /// ASKDELETEPICTURES, when more than one node is selected.
        /// </summary>
        int i_noofobjects = 0;
        /// <summary>
        /// Zero-based index of the batch node now being handled; PerformEvent increments it after
        /// each node. ShowObject starts a picture series at this index.
        /// </summary>
        int i_activenode;
        /// <summary>
        /// PerformEvent resets askuser and eventcounter (to empty and to zero) at the start of each
        /// batch.
        /// </summary>
        string askuser = "";
        int eventcounter;

        /// <summary>
        /// DataSet of the owning form, and the switch for how AddRelation works. When it is set,
        /// new rows are added to this DataSet. When it is null, the relation is created on a tree
        /// object loaded from the node and saved at once.
        /// </summary>
        DataSet ds_eventobject;
        /// <summary>
        /// Business object behind the owning form, or null for tree and DataSet callers.
        /// AddRelation casts it to cDefect or cJob for the matching events. The parameterless
        /// PerformEvent builds its node from the first row of this object's main table.
        /// </summary>
        cObject dataval_object;

        /// <summary>
        /// Cached yes/no answer shared by the nodes of one batch. "Null" means the user has not
        /// been asked yet. The first delete prompt stores "Yes" or "No" here, so later nodes reuse
        /// the answer without asking again. PerformEvent resets it for each batch, and
        /// CopyToClipBoard uses it to warn only once.
        /// </summary>
        string s_dialogResult = "Null";

        /// <summary>
        /// Table, id, category, variant and list names given by the owning form. AddRelation passes
        /// them unchanged to cJTGridControl.CreateNewRow in its default case. s_eventlist becomes
        /// FromListType of the node built by the parameterless PerformEvent.
        /// </summary>
        string s_eventtable;
        string s_eventid;
        string s_eventcat;
        string s_eventvar;
        string s_eventlist;

        /// <summary>
        /// Report parameters for the ShowReportFromWizard event. DecodeJTEvent unboxes the value as
        /// StructRepParams. A value of any other type makes that cast throw an
        /// InvalidCastException, which DecodeJTEvent does not catch.
        /// </summary>
        object o_repparams;
        /// <summary>
        /// Caller's tag, copied onto every cJTEventArgs forwarded from a window update. The
        /// ShowEditListForSQL event casts it to cDecisionElement to read its SQL text.
        /// </summary>
        object o_eventtag;

        /// <summary>
        /// Together with cStartData.UseSameWindow, lets PerformOneEvent reuse last_frmwindow. It
        /// also decides, when a window reports Close, whether the static reference is cleared.
        /// </summary>
        bool usesameform = false;
        /// <summary>
        /// Set by the caller; when true, PerformOneEvent shows object and search windows modally
        /// even when cStartData.ShowAllWindowsAsDialog is not "J".
        /// </summary>
        bool fromdialog = false;

        /// <summary>
        /// True until the first node of a batch has been handled; PerformOneEvent sets it to false
        /// at its end, also for nested calls. Copy clears the clipboard list only for the first
        /// node, and CopyToClipBoard copies only the first node. ShowObject builds the picture
        /// series only once.
        /// </summary>
        bool b_firstnode = true;

        /// <summary>
        /// Static switch, true by default. When it is true, the ShowList event opens its own list
        /// window. Otherwise ShowList returns "ShowListInExplorer_&lt;list&gt;" and leaves the
        /// display to the host.
        /// </summary>
        private static bool b_show_listinwindow = true;

        /// <summary>
        /// Raised by PerformOneEvent for every result other than "Finished" and "CallForm".
        /// Notifications from the map browser and from object windows are forwarded through it too.
        /// Subscribers receive cJTEventArgs carrying the result type, its parameter and the node.
        /// </summary>
        public event EventHandler jteventfinished;

        /// <summary>
        /// Static access to last_frmwindow. The PersonResource case of AddRelation uses this
        /// window's BindingContext to push pending edits into the DataSet before saving.
        /// </summary>
        public static cJTRibbonFormWindow FormWindow
        {
            get { return cJTEvent.last_frmwindow; }
            set { cJTEvent.last_frmwindow = value; }
        }

        public object EventTag
        {
            get { return o_eventtag; }
            set { o_eventtag = value; }
        }

        public bool ShowDialog
        {
            get { return b_showdialog; }
            set { b_showdialog = value; }
        }

        public static bool ShowListInWindow
        {
            get { return cJTEvent.b_show_listinwindow; }
            set { cJTEvent.b_show_listinwindow = value; }
        }

        public object EventReportParams
        {
            get { return o_repparams; }
            set { o_repparams = value; }
        }

        public bool UseSameForm
        {
            get { return usesameform; }
            set { usesameform = value; }
        }

        public bool FromDialog
        {
            get { return fromdialog; }
            set { fromdialog = value; }
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal: a'b becomes
        /// a''b. Null becomes an empty string, so an absent value is written as ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the trimmed text when it parses as a 64-bit integer, and the literal NULL
        /// otherwise. " 42 " gives 42 and "-5" gives -5, while "12a" and null give NULL. Because "=
        /// NULL" is never true in SQL, a non-numeric id makes the surrounding where clause match no
        /// rows instead of breaking the statement.
        /// </summary>
        private static string SqlNumber(string value)
        {
            long number;
            if (value != null && long.TryParse(value.Trim(), out number))
            {
                return value.Trim();
            }
            return "NULL";
        }

        /// <summary>
        /// Handles the three map actions named by sparam: linking a node to a map object, showing
        /// it, and removing the link. The result is always "Finished". Errors are shown to the user
        /// rather than returned, and a cDBException whose JTMessage is "CANCEL" is dropped
        /// silently. The map browser is static, so a browser opened by one instance is reused by
        /// the next.
        /// </summary>
        private string PerformMapEvent(cNodeType jtnode, string sparam)
        {
            string s_return = "OK";
            string s_result = "Finished";
            string s_connmap = "";
            string s_table = "";
            string s_field = "";
            string s_value = "";

            try
            {
                // A PARK node that already has a map address asks the user first. Any answer other
                // than "Yes" throws a cDBException with the CANCEL text. A null node skips this
                // check because the first condition short-circuits.
                if (sparam == "ConnectToMapObject")
                {
                    //only for equipment
                    //choose map object and save Id
                    if (jtnode != null && jtnode.ObjectCategory.StartsWith("PARK")
                        && cParkObject.GetParkObjectUrl(activeconn, jtnode).Length > 0
                        && cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("CONNECTTOMAP3"), cStartData.JTAppMainName) != "Yes")
                    {
                        throw new cDBException(cJTApplicationText.GetUserMessage("CANCEL"));
                    }

                    if (string.IsNullOrEmpty(cStartData.ConnectToMapURL))
                    {
                        throw new Exception(cJTApplicationText.GetUserMessage("URLERROR"));
                    }

                    // The browser is created and subscribed only once, and the subscription
                    // belongs to the instance that created it. jtmapevent therefore reaches that
                    // instance's jteventfinished even when a later instance reuses the browser. A
                    // reused browser whose MapNavigated is false is sent to the configured address
                    // again.
                    if (map_browser == null)
                    {
                        map_browser = new cJTMapBrowser(jtnode, sparam);
                        map_browser.jtmapevent += frm_map_jtmapevent;
                        map_browser.NavigateToMap(cStartData.ConnectToMapURL);
                    }
                    else if (!map_browser.MapNavigated)
                    {
                        map_browser.NavigateToMap(cStartData.ConnectToMapURL);
                    }

                    // MapNode is set on every call before the modal dialog, so a reused browser
                    // links the current node rather than the node it was created with.
                    map_browser.MapNode = jtnode;
                    map_browser.ShowConnectPanel(true);
                    map_browser.ShowDialog();
                }
                else if (sparam == "ShowMapObject")
                {
                    //only for equipment and park
                    //show and mark map object
                    if (map_browser == null)
                    {
                        // The configured map address is only required when the browser is new. For
                        // PARK nodes the address stored for the park is used instead, and an empty
                        // one is reported as RETTNOTCONN.
                        if (string.IsNullOrEmpty(cStartData.ConnectToMapURL))
                        {
                            throw new Exception(cJTApplicationText.GetUserMessage("URLERROR"));
                        }

                        map_browser = new cJTMapBrowser(jtnode, sparam);
                        map_browser.jtmapevent += frm_map_jtmapevent;

                        if (jtnode != null && jtnode.ObjectCategory.StartsWith("PARK"))
                        {
                            string urlStr = cParkObject.GetParkObjectUrl(activeconn, jtnode);
                            if (urlStr.Length > 0)
                            {
                                map_browser.NavigateToMap(urlStr);
                            }
                            else
                                throw new Exception(cJTApplicationText.GetUserMessage("RETTNOTCONN"));
                        }
                        else
                        {
                            s_return = cEquipment.GetMapObjects(cActiveConn.ActiveConn, Convert.ToDouble(jtnode.NodeCode), ref s_connmap, ref s_table, ref s_field, ref s_value);
                            if (s_return != "OK")
                            {
                                throw new cDBException(s_return);
                            }

                            if (s_connmap == "" || s_table == "" || s_field == "" || s_value == "")
                            {
                                throw new Exception(cJTApplicationText.GetUserMessage("RETTNOTCONN"));
                            }

                            map_browser.NavigateToMap(cStartData.ConnectToMapURL + "&CQCon=" + s_connmap + "&CQTbl=" + s_table
                                                  + "&CQFltr=" + s_field + " in(" + s_value + " )");
                        }

                        map_browser.ShowConnectPanel(false);
                        // When ShowAllWindowsAsDialog is "J", the browser opens modally; otherwise
                        // it opens modeless.
                        if (cStartData.ShowAllWindowsAsDialog == "J")
                        {
                            map_browser.ShowDialog();
                        }
                        else
                        {
                            map_browser.Show();
                        }
                    }
                    else
                    {
                        // A browser that already exists is not rebuilt. PARK nodes navigate it to
                        // the park's address, and equipment nodes keep the map that is already
                        // loaded.
                        if (jtnode != null && jtnode.ObjectCategory.StartsWith("PARK"))
                        {
                            map_browser.MapNode = jtnode;
                            string urlStr = cParkObject.GetParkObjectUrl(activeconn, jtnode);
                            map_browser.NavigateToMap(urlStr);
                            map_browser.ShowConnectPanel(false);
                            if (cStartData.ShowAllWindowsAsDialog == "J")
                            {
                                map_browser.ShowDialog();
                            }
                            else
                            {
                                map_browser.Show();
                            }
                        }
                        else
                        {
                            s_return = cEquipment.GetMapObjects(cActiveConn.ActiveConn, Convert.ToDouble(jtnode.NodeCode), ref s_connmap, ref s_table, ref s_field, ref s_value);
                            if (s_return != "OK")
                            {
                                throw new cDBException(s_return);
                            }

                            if (s_connmap == "" || s_table == "" || s_field == "" || s_value == "")
                            {
                                throw new Exception(cJTApplicationText.GetUserMessage("RETTNOTCONN"));
                            }

                            // The browser is shown before GoToMapObject, so the object is located
                            // on the map that is already open instead of loading a new address.
                            map_browser.MapNode = jtnode;
                            map_browser.ShowConnectPanel(false);
                            if (cStartData.ShowAllWindowsAsDialog == "J")
                            {
                                map_browser.ShowDialog();
                            }
                            else
                            {
                                map_browser.Show();
                            }

                            map_browser.GoToMapObject(s_connmap, s_table, s_field, s_value);
                        }
                    }

                    // Brings an already open modeless browser in front of other windows after it
                    // has been reused.
                    map_browser.BringToFront();
                }
                else if (sparam == "DeleteLinkToMapObject")
                {
                    //only for equipment and park
                    if (cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("REMOVEMAPLINK"), cStartData.JTFormTitle) == "Yes")
                    {
                        s_return = cEquipment.DeleteMapLink(cActiveConn.ActiveConn, Convert.ToDouble(jtnode.NodeCode));
                        if (s_return != "OK")
                        {
                            throw new cDBException(s_return);
                        }
                    }
                }
            }
            catch (cDBException de)
            {
                // No exception leaves this method. A cDBException is shown by its Message unless
                // its JTMessage is "CANCEL", and any other exception is shown by its Message.
                if (de.JTMessage != "CANCEL")
                {
                    cUserMessage.ShowMessage(de.Message, cStartData.JTFormTitle);
                }
            }
            catch (Exception e)
            {
                cUserMessage.ShowMessage(e.Message, cStartData.JTFormTitle);
            }

            return s_result;
        }

        /// <summary>
        /// Forwards map browser notifications to this instance's subscribers, with the browser as
        /// sender and its event arguments unchanged.
        /// </summary>
        private void frm_map_jtmapevent(object sender, EventArgs e)
        {
            if (jteventfinished != null)
            {
                jteventfinished(sender, e);
            }
        }

        /// <summary>
        /// Creates a related row or object for sparam, the text after "NewRel_". With
        /// ds_eventobject set, it works on the owning form's data; without it, it loads the tree
        /// object of jtnode, adds the relation and commits. The result tells the caller what
        /// changed: "NewRowAdded", "NodeAdded", a CreateNewRow result, or "Finished". Errors are
        /// shown here and never returned.
        /// </summary>
        private string AddRelation(cNodeType jtnode, string sparam)
        {
            string s_return = "OK";
            string s_result = "Finished";
            try
            {
                if (ds_eventobject != null)
                {
                    // Defect and non-conformance events that create a work order or corrective
                    // action from the current defect. Nothing happens when there is no bound data
                    // object.
                    if (sparam == "DefectJobOrder" || sparam == "DefectJob" || sparam == "DefectCAOrder" || sparam == "DefectCA" || sparam == "NCJob" || sparam == "NCCA")
                    {
                        if (dataval_object != null)
                        {
                            // With ShowFormForDefectJob set, pending work is committed and a new
                            // transaction begun. The job that AddJob creates next then sits alone
                            // in a transaction, which is rolled back if the user leaves the job
                            // form unsaved.
                            if (cStartData.GetJTParameter("ShowFormForDefectJob") == "J")
                            {
                                activeconn.Commit();
                                activeconn.BeginTransaction();
                            }
                            // The user first picks a job specification for the defect's ObjectID.
                            // AddJob returns "OK" or an error text, and an error text is thrown.
                            s_return = ((cDefect)dataval_object).AddJob(sparam, cDefectForm.ChooseJobSpec(activeconn, dataval_object.ObjectID));
                            if (s_return != "OK")
                            {
                                throw new cDBException(s_return);
                            }

                            if (cStartData.GetJTParameter("ShowFormForDefectJob") == "J")
                            {
                                string s_jobid = ((cDefect)dataval_object).JobID;
                                string s_defectid = dataval_object.ObjectID;
                                // The new job opens modally in "GetUnSaved" mode. If the form
                                // reports it unsaved, the job is rolled back. If the job still
                                // exists, it is related to the defect, the defect is saved and
                                // committed, and automatic e-mail is checked. If the job no longer
                                // exists, the result is "Finished".
                                cObjectWindow frmjob = new cObjectWindow(activeconn, s_jobid, "WORKORDER", "J", "GetUnSaved");
                                frmjob.ShowDialog();
                                if (frmjob.UnsavedDate)
                                {
                                    activeconn.Rollback();
                                }
                                else if (new cJob(activeconn, s_jobid).ObjectFound)
                                {
                                    ((cDefect)dataval_object).AddJobRel(s_defectid, s_jobid);
                                    dataval_object.Save();
                                    activeconn.Commit();
                                    cObjectForm.CheckAutoSendEMail(dataval_object);
                                    s_result = "NewRowAdded";
                                }
                                else
                                {
                                    s_result = "Finished";
                                }
                            }
                            else
                            {
                                // Without the job form, the job created by AddJob is reported as a
                                // new row at once.
                                s_result = "NewRowAdded";
                            }
                        }
                    }
                    else if (sparam == "RelateJobToDefect")
                    {
                        // Relates an existing work order. Only the first node picked in the list
                        // of values is used, and its NodeEvent is set to this event before AddJob
                        // receives it. Cancelling or picking nothing leaves the result "Finished".
                        if (dataval_object != null)
                        {
                            cNodeType chosen_node = null;

                            cJTObjectLOV frmlov = new cJTObjectLOV(activeconn, "136", "SELECTWO", "WORKORDERS");
                            frmlov.ShowDialog();

                            if (frmlov.DialogResult == DialogResult.OK)
                            {
                                if (frmlov.SelectedNodes != null && frmlov.SelectedNodes.Count > 0)
                                {
                                    chosen_node = (cNodeType)frmlov.SelectedNodes[0];
                                }
                            }

                            frmlov.Dispose();
                            frmlov = null;
                            if (chosen_node != null)
                            {
                                chosen_node.NodeEvent = "RelateJobToDefect";
                                s_return = ((cDefect)dataval_object).AddJob(sparam, chosen_node);
                                if (s_return != "OK")
                                {
                                    throw new cDBException(s_return);
                                }
                                s_result = "NewRowAdded";
                            }
                        }
                    }
                    else if (sparam == "PersonResource")
                    {
                        // Opens the resource scheduler for the bound object; dataval_object must
                        // not be null here, since its tables are read without a check. Ending the
                        // current edit on every table's binding pushes values still held in the
                        // editors into the DataSet. Save then stores them before the scheduler
                        // reads the object.
                        DateTime da_startdate;
                        if (FormWindow != null)
                        {
                            for (int i = 0; i < dataval_object.DSObject.Tables.Count; i++)
                            {
                                FormWindow.BindingContext[dataval_object.DSObject, dataval_object.DSObject.Tables[i].TableName.ToString()].EndCurrentEdit();
                            }
                        }
                        s_return = dataval_object.Save();
                        if (s_return != "OK")
                        {
                            throw new cDBException(s_return);
                        }

                        da_startdate = DateTime.Now;
                        // The scheduler starts today unless the object has a job history table. In
                        // that case plan_dato in the first row must be a date. An empty table
                        // throws on Rows[0], and a DBNull or text value throws in
                        // Convert.ToDateTime; both are caught and reported as PLANNEDDATENOTSET.
                        if (dataval_object.DSObject.Tables["t24jobb_historikk"] != null)
                        {
                            bool b_trans = true;
                            try
                            {
                                Convert.ToDateTime(dataval_object.DSObject.Tables["t24jobb_historikk"].Rows[0]["plan_dato"]);
                            }
                            catch (Exception)
                            {
                                b_trans = false;
                            }

                            if (!b_trans)
                            {
                                throw new Exception(cJTApplicationText.GetUserMessage("PLANNEDDATENOTSET"));
                            }

                            da_startdate = ((cJob)dataval_object).JobDate(0, "P");
                        }
                        //Vis avtalekalender med valgt dato
                        using (cJTSchedulerForm frmscheduler = new cJTSchedulerForm(activeconn, "FindResources", "ALLPERS", true, da_startdate, dataval_object.ObjectID))
                        {
                            frmscheduler.ShowDialog();
                        }
                        //refresh resource use
                        if (dataval_object.GetType() == typeof(cJob))
                        {
                            ((cJob)dataval_object).GetResources(dataval_object.ObjectID, "U", "S");
                            dataval_object.DSObject.AcceptChanges();
                        }
                        else
                        {
                            // Other objects have their t219person_timer rows cleared and reread by
                            // ObjectID; fratype 'HOUR', teller 0 and objid 0 are selected as
                            // constants. A non-numeric ObjectID becomes NULL in the where clause
                            // and leaves the table empty.
                            if (dataval_object.DSObject.Tables["t219person_timer"] != null)
                            {
                                dataval_object.DSObject.Tables["t219person_timer"].Rows.Clear();
                                DataSet ds = dataval_object.DSObject;
                                s_return = activeconn.GetDataSet(ref ds, "t219person_timer", "select 'HOUR' as fratype, resid, firma_k, person_k, "
                                + "startdate, enddate, remdate, allday, status, cost_type, "
                                + "objectid, 0 as teller, 0 as objid, subject, description, private, reg_av, reg_dato, timer_est, timer, type, "
                                + "statusid, labelid, resourceid, resourceids, recurrenceinfo, reminderinfo, outlookentryid "
                                + "from t219person_timer where objectid = " + SqlNumber(dataval_object.ObjectID));
                                if (s_return != "OK")
                                {
                                    throw new cDBException(s_return);
                                }
                            }
                        }
                    }
                    else if (sparam == "CounterJS" || sparam == "MeterJS" || sparam == "ConseptToJ" || sparam == "CondToJ"
                        || sparam == "CheckListItemJ" || sparam == "CondToJS"
                        || sparam == "CondToU" || sparam == "CounterToU" || sparam == "MeterToU" || sparam == "CheckToU"
                        || sparam == "CheckListItemJS" || sparam == "MeterJS" || sparam == "CounterJS"
                        || sparam == "CondOtherEquip" || sparam == "CheckListOtherEquip"
                        || sparam == "LekkasjeToDP" || sparam == "VannstandToDP" || sparam == "PoreToDP" || sparam == "NedborToDP" || sparam == "BoltToDP")
                    {
                        if (dataval_object != null)
                        {
                            cJTNewConditionForJob tg = new cJTNewConditionForJob(activeconn, dataval_object, sparam);
                            if (tg.ShowWindow)
                            {
                                if (tg.ShowPickList() == DialogResult.OK)
                                {
                                    s_result = "NewRowAdded";
                                }
                                else
                                {
                                    s_result = "Finished";
                                }
                            }
                            else
                            {
                                s_result = "Finished";
                            }
                        }
                    }
                    else if (sparam == "BudRev")
                    {
                        // Budget revision asks for a year and then a period, each up to four
                        // characters. Cancelling either box stops before anything is inserted.
                        string s_year = "";
                        string s_period = "";
                        bool b_cancel = false;


                        using (cJTInputBox frminp_year = new cJTInputBox(cJTApplicationText.GetUserMessage("INPBUDGYEAR"), 4))
                        {
                            frminp_year.ShowDialog();
                            s_year = frminp_year.InputValue;
                            if (frminp_year.Result == DialogResult.Cancel)
                            {
                                b_cancel = true;
                            }
                        }

                        if (!b_cancel)
                        {
                            using (cJTInputBox frminp_period = new cJTInputBox(cJTApplicationText.GetUserMessage("INPBUDGPERIOD"), 4))
                            {
                                frminp_period.ShowDialog();
                                s_period = frminp_period.InputValue;
                                if (frminp_period.Result == DialogResult.Cancel)
                                {
                                    b_cancel = true;
                                }
                            }

                            if (!b_cancel)
                            {
                                // The row is inserted into the owning form's DataSet through the
                                // ref parameter. codes is disposed on both the error path and the
                                // success path.
                                cCodes codes = new cCodes(activeconn);
                                s_return = 	codes.InsertNewRow_t245budsjettrevisjon(ref ds_eventobject, s_year, s_period);
                                if (s_return != "OK")
                                {
                                    codes.Dispose();
                                    throw new cDBException(s_return);
                                }
                                codes.Dispose();
                                s_result = "NewRowAdded";
                            }
                        }
                    }
                    else if (sparam == "FromSharePoint")
                    {
                        cJTObjectLOV frmlov = new cJTObjectLOV(activeconn, "130");
                        frmlov.ShowDialog();

                        string s_fileid = "";
                        if (frmlov.DialogResult == DialogResult.OK)
                        {
                            if (frmlov.SelectedNodes != null && frmlov.SelectedNodes.Count > 0)
                            {
                                cNodeType jtn = (cNodeType)frmlov.SelectedNodes[0];
                                s_fileid = jtn.NodeCode;
                            }
                        }

                        frmlov.Dispose();
                        frmlov = null;
                    }
                    else
                    {
                        // Any other parameter creates a generic row through cJTGridControl with
                        // the constructor's names and -1 as the last argument. "NewRowAdded" and
                        // "NotAdded" are normal outcomes and become the result. Every other text
                        // is an error.
                        s_return = cJTGridControl.CreateNewRow(activeconn, ref ds_eventobject, s_eventid, s_eventtable, s_eventcat, s_eventvar, s_eventlist, sparam, -1);
                        if (s_return != "NotAdded" && s_return != "NewRowAdded")
                        {
                            throw new cDBException(s_return);
                        }

                        s_result = s_return;
                    }
                }
                else
                {
                    // Tree mode. The defaults name the generic object table and fields, and
                    // GetDBValObject replaces them by ref according to the node's category and
                    // level. It returns the matching business object, which is then loaded by
                    // NodeCode. jtnode must not be null here.
                    string s_objtable = "objekter";
                    string s_eventidfieldname = "objectid";
                    string s_eventchildparentfieldname = "parent_objectid";
                    string s_parentnamefieldname = "navn";
                    string s_namefieldname = "navn";
                    cObject rel_object = null;

                    cObject.GetDBValObject(activeconn, true, ref rel_object, ref s_objtable, jtnode.ObjectCategory, jtnode.NodeLevel,
                           ref s_namefieldname, ref s_parentnamefieldname, ref s_eventidfieldname, ref s_eventchildparentfieldname, jtnode, "Get");
                    //Hent objektet
                    rel_object.GetData(jtnode.NodeCode);

                    //New Objects
                    string s_table = null;
                    string s_idfieldname = null;
                    string s_categoryfieldname = null;
                    string s_typefieldname = null;
                    string s_namefieldnameobj = null;
                    string s_parentnamefieldnameobj = null;
                    DataSet dataval_newobj = null;




                    if (s_typefieldname == "EXTOBJ")
                    {
                        s_table = jtnode.NodeCode;
                    }

                    // FindRelationInfo fills the DataSet and field names for the relation named by
                    // sparam. When it yields no id field, nothing is created and the result stays
                    // "Finished".
                    s_return = rel_object.FindRelationInfo(sparam, ref dataval_newobj, out s_table, out s_idfieldname,
                        out s_typefieldname, out s_namefieldnameobj, out s_categoryfieldname, out s_parentnamefieldnameobj);


                    if (s_idfieldname != null)
                    {
                        // The new row is created, rel_object is saved and the transaction is
                        // committed, and the caller receives "NodeAdded". Only the same two
                        // CreateNewRow outcomes as in dataset mode count as success.
                        s_return = cJTGridControl.CreateNewRow(activeconn, ref dataval_newobj, s_table, s_idfieldname,
                            s_typefieldname, s_namefieldnameobj,
                            s_categoryfieldname, sparam, -1);
                        if (s_return != "NotAdded" && s_return != "NewRowAdded")
                        {
                            throw new cDBException(s_return);
                        }
                        s_return = rel_object.Save();
                        if (s_return != "OK")
                        {
                            throw new cDBException(s_return);
                        }
                        activeconn.Commit();
                        s_result = "NodeAdded";
                    }
                }
            }
            catch (cDBException e)
            {
                if (e.JTMessage != "CANCEL")
                {
                    if (e.JTMessage == "NoPrivilegies")
                    {
                        cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOTPRIV"));
                    }
                    else
                    {
                        string userMessage = cJTApplicationText.GetUserMessage(e.JTMessage);
                        if (userMessage != null && userMessage.Length > 0)
                        {
                            cUserMessage.ShowMessage(userMessage);
                        }
                        else
                        {
                            cUserMessage.ShowMessage(e.JTMessage);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (e.Message == "NoPrivilegies")
                {
                    cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOTPRIV"));
                }
                else
                {
                    cUserMessage.ShowMessage(e.Message);
                }
            }
            return s_result;
        }

        /// <summary>
        /// Opens the wizard named by s_event after a privilege check and reports what it created:
        /// "WorkOrderCreated", "OrderCreated", "HistoryCreated", "ObjectCreated" or "NoWizard".
        /// Cancelling, missing privileges and errors all give an empty string. Errors raised while
        /// a wizard runs are shown inside its using block.
        /// </summary>
        private string ShowWizard(cNodeType thisnode, string s_event)
        {
            string s_return = "";
            if (s_event == "WorkOrder")
            {
                // Work orders need update rights on jobordre or the UserCreateJob setting. Orders
                // need bestilling, and history needs jobordre.
                if (cStartData.CheckUpdatePriv("jobordre") || cStartData.UserCreateJob)
                {
                    using (cWorkOrderWizard frmwow = new cWorkOrderWizard(cActiveConn.ActiveConn, thisnode))
                    {
                        try
                        {
                            frmwow.ShowDialog();
                            if (frmwow.DialogResult == DialogResult.OK)
                            {
                                s_return = "WorkOrderCreated";
                            }
                        }
                        catch (cDBException e)
                        {
                            cUserMessage.ShowMessage(e.JTMessage);
                        }
                        catch (Exception e)
                        {
                            cUserMessage.ShowMessage(e.Message);
                        }
                    }
                }
                else
                {
                    cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOTPRIV"));
                }
            }
            else if (s_event == "Order")
            {
                if (cStartData.CheckUpdatePriv("bestilling"))
                {
                    using (cOrderWizard frmwo = new cOrderWizard(cActiveConn.ActiveConn))
                    {
                        try
                        {
                            frmwo.ShowDialog();
                            if (frmwo.DialogResult == DialogResult.OK)
                            {
                                s_return = "OrderCreated";
                            }
                        }
                        catch (cDBException e)
                        {
                            cUserMessage.ShowMessage(e.JTMessage);
                        }
                        catch (Exception e)
                        {
                            cUserMessage.ShowMessage(e.Message);
                        }
                    }
                }
                else
                {
                    cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOTPRIV"));
                }
            }
            else if (s_event == "History")
            {
                if (cStartData.CheckUpdatePriv("jobordre"))
                {
                    using (cHistoryWizard frmwhi = new cHistoryWizard(cActiveConn.ActiveConn))
                    {
                        try
                        {
                            frmwhi.ShowDialog();
                            if (frmwhi.DialogResult == DialogResult.OK)
                            {
                                s_return = "HistoryCreated";
                            }
                        }
                        catch (cDBException e)
                        {
                            cUserMessage.ShowMessage(e.JTMessage);
                        }
                        catch (Exception e)
                        {
                            cUserMessage.ShowMessage(e.Message);
                        }
                    }
                }
                else
                {
                    cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOTPRIV"));
                }
            }
            else if (s_event == "ExecuteWorkOrder")
            {
                // Executes work orders from a list of values filtered by the node's type; with no
                // node the filter is empty. An OK reports "HistoryCreated", the same result as the
                // history wizard. No privilege is checked here.
                String no = "";
                if (thisnode != null)
                {
                    no = thisnode.NodeType;
                }
                cJTObjectLOV frmlov = new cJTObjectLOV(activeconn, "0", "EXECUTEWO", no);
                frmlov.ShowDialog();
                if (frmlov.DialogResult == DialogResult.OK)
                {
                    s_return = "HistoryCreated";
                }
                frmlov.Dispose();
            }
            else
            {
                //don't show report wizard without privilegies
                bool du_privilegies = false;
                if (s_event == "Defect")
                {
                    if (!cStartData.CheckUpdatePriv("feilrapp"))
                    {
                        du_privilegies = true;
                    }
                }
                else if (s_event == "NonConf")
                {
                    if (!cStartData.CheckUpdatePriv("avvik"))
                    {
                        du_privilegies = true;
                    }
                }
                else if (s_event == "impminside" || s_event == "importone" || s_event == "chartdpmin")
                {
                    if (!cStartData.CheckUpdatePriv("maledata"))
                    {
                        du_privilegies = true;
                    }
                }

                if (!du_privilegies)
                {
                    using (cJTDevExWizard o_wiz = new cJTDevExWizard(cActiveConn.ActiveConn, s_event.ToUpper(), thisnode))
                    {
                        try
                        {
                            // A wizard that is already disposed after construction is not shown.
                            // It returns "NoWizard", which JobEvent treats like a finished wizard
                            // and commits.
                            if ((o_wiz != null) && !o_wiz.IsDisposed)
                            {
                                o_wiz.ShowDialog();
                                if (o_wiz.DialogResult == DialogResult.OK)
                                {
                                    s_return = "ObjectCreated";
                                }
                            }
                            else
                            {
                                s_return = "NoWizard";
                            }

                        }
                        catch (cDBException e)
                        {
                            cUserMessage.ShowMessage(e.JTMessage);
                        }
                        catch (Exception e)
                        {
                            cUserMessage.ShowMessage(e.Message);
                        }
                    }
                }
                else
                {
                    cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOTPRIV"));
                }
            }
            return s_return;
        }

        /// <summary>
        /// Creates a tree object under jtnode, of category s_newcat or of the node's own category
        /// when s_newcat is empty. With an empty category, jtnode is read before the null check
        /// below, so it must not be null then. CreateNewObject asks for code and name; if it
        /// returns false, the result stays "Finished". Otherwise the result is "AddNewTreeObject_"
        /// plus the new id as text.
        /// </summary>
        private string AddNewObject(string s_newcat, cNodeType jtnode)
        {
            string s_return = "OK";
            int i_object_id = 0;
            string s_filter = "";
            string s_category = s_newcat;
            if (s_category == null || s_category.Length == 0)
            {
                s_category = jtnode.ObjectCategory;
            }
            string s_result = "Finished";

            try
            {
                if (jtnode != null)
                {
                    CreateNewObject cno = new CreateNewObject(activeconn, s_category);
                    if (cno.GetNewObjectData())
                    {
                        s_return = cObject.InsertNewObject(activeconn, s_category, cno.NewCode, cno.NewName, jtnode.NodeCode, ref i_object_id, s_filter);
                        if (s_return != "OK")
                        {
                            throw new cDBException(s_return);
                        }
                        s_result = "AddNewTreeObject_" + cFunctions.ObjectIdToString(i_object_id);
                    }
                }
            }
            catch (cDBException e)
            {
                cUserMessage.ShowMessage(e.JTMessage);
            }
            return s_result;
        }

        /// <summary>
        /// Creates a folder-like child under jtnode for the NewFolder event in s_event. The caller
        /// gets "AddNewTreeNode_" plus the new id or code, "RefreshTree", or "Finished" when
        /// nothing was made. Refusals show a message and set only s_return, which is not part of
        /// the result.
        /// </summary>
        private string AddNewFolder(string s_event, cNodeType jtnode)
        {
            string s_return = "OK";
            int i_object_id = 0;
            string s_filter = "";
            string s_result = "Finished";
            try
            {
                if (jtnode != null)
                {
                    // Image and document folders under department folders get "Dep" appended, so
                    // "NewFolder_Doc" becomes "NewFolder_DocDep". That name matches none of the
                    // branches below, so no folder is created and the result stays "Finished".
                    if (s_event == "NewFolder_Image" || s_event == "NewFolder_Doc")
                    {
                        if (jtnode.ObjectCategory == "AVDM" || jtnode.ObjectCategory == "AVDMD")
                        {
                            s_event += "Dep";
                        }
                    }

                    // Image, document and template folders may only be made inside M, MD, MDM or
                    // M_JMAL folders, and never under search or user query nodes.
                    if (s_event == "NewFolder_Image" || s_event == "NewFolder_Doc" || s_event == "NewFolder_DocTemplate")
                    {
                        if ((jtnode.ObjectCategory != "M" && jtnode.ObjectCategory != "MD"
                                && jtnode.ObjectCategory != "MDM" && jtnode.ObjectCategory != "M_JMAL") || jtnode.NodeType == "LASTSEARCH" || jtnode.NodeType == "USERQUERY")
                        {
                            cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOTVALIDTARGETFOLDER"));
                            s_return = "NOTVALIDTARGETFOLDER";
                        }
                        else if ((s_event == "NewFolder_Image" && cStartData.CheckUpdatePriv("media")
                            || s_event == "NewFolder_Doc" && cStartData.CheckUpdatePriv("dokument")
                            || s_event == "NewFolder_DocTemplate" && cStartData.CheckUpdatePriv("dokument")
                            || jtnode.ObjectCategory == "M_JMAL" && cStartData.CheckUpdatePriv("jobspes")))
                        {
                            s_return = cObject.InsertNewObject(activeconn, jtnode.ObjectCategory, "", cJTApplicationText.GetUserMessage("NEWFOLDER"), jtnode.NodeCode, ref i_object_id, s_filter);
                            if (s_return != "OK")
                            {
                                throw new cDBException(s_return);
                            }
                            s_result = "AddNewTreeNode_" + cFunctions.ObjectIdToString(i_object_id);
                        }
                        else
                        {
                            cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOTPRIV"));
                            s_return = "NOPRIV";
                        }
                    }
                    else if (s_event == "NewFolder_DepI")
                    {
                        // Department folders need media update rights, and the current user must
                        // be the database owner, compared without case. The value picked from the
                        // department combo box becomes the filter given to InsertNewObject.
                        // Cancelling the box creates nothing.
                        if (cStartData.CheckUpdatePriv("media") && cStartData.JTUser.ToUpper() == cStartData.DBOwner.ToUpper())
                        {
                            string s_combo = cCommonSQL.GetDepFoldersComboBoxValues(activeconn);
                            cJTInputBox frminp = new cJTInputBox(cJTApplicationText.GetUserMessage("LabelNewDepFolder"), null, s_combo);
                            if (frminp.ShowDialog() == DialogResult.OK)
                            {
                                s_filter = frminp.InputValue;
                                s_return = cObject.InsertNewObject(activeconn, jtnode.ObjectCategory, "", cJTApplicationText.GetUserMessage("NEWFOLDER"), jtnode.NodeCode, ref i_object_id, s_filter);
                                if (s_return != "OK")
                                {
                                    throw new cDBException(s_return);
                                }
                                s_result = "AddNewTreeNode_" + cFunctions.ObjectIdToString(i_object_id);
                            }
                            frminp.Dispose();
                            frminp = null;

                        }
                        else
                        {
                            cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOTPRIV"));
                            s_return = "NOPRIV";
                        }
                    }
                    else if (s_event == "NewFolder_DepD")
                    {
                        if (cStartData.CheckUpdatePriv("media") && cStartData.JTUser.ToUpper() == cStartData.DBOwner.ToUpper())
                        {
                            string s_combo = cCommonSQL.GetDepFoldersComboBoxValues(activeconn);
                            cJTInputBox frminp = new cJTInputBox(cJTApplicationText.GetUserMessage("LabelNewDepFolder"), null, s_combo);
                            if (frminp.ShowDialog() == DialogResult.OK)
                            {
                                s_filter = frminp.InputValue;
                                s_return = cObject.InsertNewObject(activeconn, jtnode.ObjectCategory, "", cJTApplicationText.GetUserMessage("NEWFOLDER"), jtnode.NodeCode, ref i_object_id, s_filter);
                                if (s_return != "OK")
                                {
                                    throw new cDBException(s_return);
                                }
                                s_result = "AddNewTreeNode_" + cFunctions.ObjectIdToString(i_object_id);
                            }
                            frminp.Dispose();
                            frminp = null;
                        }
                        else
                        {
                            cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOTPRIV"));
                            s_return = "NOPRIV";
                        }
                    }
                    else if (s_event == "NewFolder_Warrant")
                    {
                        // Warrant folders are only created on category R nodes whose NodeLevel is
                        // below 3; on other nodes nothing happens and no message is shown.
                        // Contract folders below follow the same rule for category K.
                        if (jtnode.ObjectCategory == "R" && jtnode.NodeLevel < 3)
                        {
                            s_result = "Finished";
                            if (cStartData.CheckUpdatePriv("utstyr"))
                            {
                                s_return = cEquipment.InsertNewEquip(activeconn, jtnode.ObjectCategory, "", cJTApplicationText.GetUserMessage("NEWFOLDER"), jtnode.NodeCode, 1, ref i_object_id);
                                if (s_return != "OK")
                                {
                                    throw new cDBException(s_return);
                                }
                                s_result = "AddNewTreeNode_" + cFunctions.ObjectIdToString(i_object_id);
                            }
                            else
                            {
                                cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOTPRIV"));
                                s_return = "NOPRIV";
                            }
                        }
                    }
                    else if (s_event == "NewFolder_Contract")
                    {
                        if (jtnode.ObjectCategory == "K" && jtnode.NodeLevel < 3)
                        {
                            s_result = "Finished";
                            if (cStartData.CheckUpdatePriv("utstyr"))
                            {
                                s_return = cEquipment.InsertNewEquip(activeconn, jtnode.ObjectCategory, "", cJTApplicationText.GetUserMessage("NEWFOLDER"), jtnode.NodeCode, 1, ref i_object_id);
                                if (s_return != "OK")
                                {
                                    throw new cDBException(s_return);
                                }
                                s_result = "AddNewTreeNode_" + cFunctions.ObjectIdToString(i_object_id);
                            }
                            else
                            {
                                cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOTPRIV"));
                                s_return = "NOPRIV";
                            }
                        }
                    }
                    else if (s_event == "NewFolder_TaskProc")
                    {
                        // Task-type folders get a code derived from the parent: parent "A1" gives
                        // "NewA1.1", and a parent code of 25 characters or more gives "NewFolder".
                        // The new row sits one level below the parent. The result carries this
                        // code rather than a numeric id.
                        string s_new_code = "";
                        if (jtnode.NodeCode.Length < 25)
                        {
                            s_new_code = "New" + jtnode.NodeCode + ".1";
                        }
                        else
                        {
                            s_new_code = "NewFolder";
                        }
                        string s_insert = "insert into std_tasktype (tasktype_code, description_no, description_en, parent_code, codelevel)"
                             + " values ('" + SqlText(s_new_code) + "', 'Ny mappe', 'New folder', '" + SqlText(jtnode.NodeCode) + "', " + (jtnode.NodeLevel + 1).ToString() + ")";

                        int i_rows = 0;
                        activeconn.NewNonQueryCommand(s_insert);
                        s_return = activeconn.ExecuteNonQuerySQL(ref i_rows);
                        if (s_return != "OK")
                        {
                            throw new cDBException(s_return);
                        }
                        s_result = "AddNewTreeNode_" + s_new_code;
                    }
                    else if (s_event == "NewFolder_Masterbygg")
                    {
                        string s_new_code = "";
                        if (jtnode.NodeCode.Length < 25)
                        {
                            s_new_code = "New" + jtnode.NodeCode + ".1";
                        }

                        DataSet ds = new DataSet();
                        // Every k1 in the list is checked for the highest number, because the
                        // order is a string order, so "MB9" sorts after "MB10".
                        s_return = activeconn.GetDataSet(ref ds, "utstyr", "select k1 from utstyr where nivaa = 1 and parent_objid = 57 and kategori = 'MASTERB' and k1 like 'MB%' order by k1");
                        if (s_return != "OK")
                        {
                            throw new cDBException(s_return);
                        }

                        // No existing master building gives MB1. The highest one plus one follows
                        // otherwise: "MB7" gives MB8. A suffix that does not parse falls back to
                        // MB99.
                        int i_k1 = 1;
                        if (ds.Tables.Count > 0 && ds.Tables["utstyr"].Rows.Count > 0)
                        {
                            foreach (DataRow dr_k1 in ds.Tables["utstyr"].Rows)
                            {
                                string s_k1 = dr_k1["k1"].ToString();
                                s_k1 = s_k1.Replace("MB", "");
                                try
                                {
                                    i_k1 = Math.Max(i_k1, Convert.ToInt32(s_k1) + 1);
                                }
                                catch
                                {
                                    i_k1 = Math.Max(i_k1, 99);
                                }
                            }
                        }


                        // The object id comes from NextObjectId before the insert, and k1 uses the
                        // number found above: i_k1 4 gives "MB4". "RefreshTree" is returned
                        // instead of a single new node.
                        int i_objid = 0;
                        s_return = activeconn.NextObjectId(ref i_objid);
                        if (s_return != "OK")
                        {
                            throw new cDBException(s_return);
                        }

                        string s_insert = "insert into utstyr (objid, parent_objid, nivaa, kategori, k1, navn) values (" + i_objid.ToString() +
                                        ", 57, 1, 'MASTERB', 'MB" + i_k1.ToString() + "', 'New masterbuilding')";

                        int i_rows = 0;
                        activeconn.NewNonQueryCommand(s_insert);
                        s_return = activeconn.ExecuteNonQuerySQL(ref i_rows);
                        if (s_return != "OK")
                        {
                            throw new cDBException(s_return);
                        }
                        s_result = "RefreshTree";
                    }
                }
            }
            catch (cDBException e)
            {
                cUserMessage.ShowMessage(e.JTMessage);
            }

            return s_result;
        }

        /// <summary>
        /// Puts the image of the first selected node on the Windows clipboard. Only DOC or
        /// DOC_VARIANT nodes of type BILDE or BILDESERIE, with an image id other than "0", are
        /// copied. For later nodes of a batch, a COPYONLYONE warning is shown once, because
        /// s_dialogResult moves from "Null" to "No" after the first warning.
        /// </summary>
        public void CopyToClipBoard(cNodeType jtnode)
        {
            if (b_firstnode)
            {
                if (jtnode.NodeType == "DOC" || jtnode.NodeType == "DOC_VARIANT")
                {
                    if (jtnode.ObjectCatType2 == "BILDE" || jtnode.ObjectCatType2 == "BILDESERIE")
                    {
                        string s_imageid = jtnode.NodeImage.ToString();
                        if (s_imageid != null && s_imageid != "0")
                        {
                            System.Windows.Forms.Clipboard.SetDataObject(cImages.GetImageFromDB(activeconn, s_imageid));
                        }
                    }
                }
            }
            else
            {
                if (this.s_dialogResult == "Null")
                {
                    cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("COPYONLYONE"));
                }
                this.s_dialogResult = "No";
            }
        }

        /// <summary>
        /// Empties the shared static clipboard list, or creates it on first use.
        /// </summary>
        private void ClipBoardInit()
        {
            if (cClipBoard.ClipBoardNodes != null)
            {
                cClipBoard.ClipBoardNodes.Clear();
            }
            else
            {
                cClipBoard.ClipBoardNodes = new ArrayList();
            }
        }

        /// <summary>
        /// Adds the node to the shared clipboard list. The first node of a batch empties the list
        /// first, so a multi-selection replaces earlier clipboard content as a whole. Copy also
        /// resets Cut to false, which is why Cut sets the flag after calling Copy.
        /// </summary>
        private void Copy(cNodeType jtnode)
        {
            if (b_firstnode)
            {
                ClipBoardInit();
            }
            cClipBoard.ClipBoardNodes.Add(jtnode);
            cClipBoard.Cut = false;
        }

        private void Cut(cNodeType jtnode)
        {
            Copy(jtnode);
            cClipBoard.Cut = true;
        }

        /// <summary>
        /// Pastes the clipboard nodes onto a target derived from jtnode. OBJEKTER and UTSTYR nodes
        /// are targets themselves. An image series DOC node is also a target, but no new tree node
        /// is reported for it. Any other node pastes into its parent, represented by a "ListView"
        /// node named after the parent object; without a parent, the target is null. The result is
        /// "AddPastedNode" only when Paste returns "OK" and a node should be added.
        /// </summary>
        public string Paste(cNodeType jtnode)
        {
            bool b_addnewnode = true;
            string s_result = "Finished";

            if (jtnode != null)
            {
                cNodeType thisnode;
                if (jtnode.NodeType == "OBJEKTER")
                {
                    thisnode = jtnode;
                }
                else if (jtnode.NodeType == "DOC" && jtnode.ObjectCatType2 == "BILDESERIE")
                {
                    thisnode = jtnode;
                    b_addnewnode = false;
                }
                else if (jtnode.NodeType == "UTSTYR")
                {
                    thisnode = jtnode;
                }
                else
                {
                    string parentNodeCode = jtnode.ParentNodeCode;
                    if (parentNodeCode != null)
                    {

                        thisnode = new cNodeType();

                        cCodeDescription ccd = new cCodeDescription(activeconn);
                        thisnode.NodeName = ccd.GetObjectNameAllObjects(parentNodeCode);

                        thisnode.NodeType = "ListView";
                        thisnode.NodeCode = parentNodeCode;
                    }
                    else
                    {
                        thisnode = null;
                    }
                }
                cClipBoard.PasteItem = eventobject;
                if (cClipBoard.Paste(activeconn, thisnode) == "OK")
                {
                    if (b_addnewnode)
                    {
                        s_result = "AddPastedNode";
                    }
                }
            }
            return s_result;
        }

        /// <summary>
        /// Opens the resource scheduler. Only the "ShowJobs" parameter changes the view type, and
        /// the parameter itself is passed on either way. A modal scheduler is disposed here, while
        /// a modeless one is left to close on its own. The result is always "Finished".
        /// </summary>
        public string ShowResources(string sparam)
        {
            string s_result = "Finished";

            string sviewtype = "ShowResources";
            if (sparam == "ShowJobs")
            {
                sviewtype = sparam; //Manuell planlegging: tegner bare jobber
            }

            cJTSchedulerForm resscheduler = new cJTSchedulerForm(activeconn, sviewtype, sparam);
            if (resscheduler != null && !resscheduler.IsDisposed)
            {
                if (cStartData.ShowAllWindowsAsDialog == "J")
                {
                    resscheduler.ShowDialog();
                    resscheduler.Dispose();
                    resscheduler = null;
                    return s_result;
                }
                resscheduler.Show();
                resscheduler = null;
            }
            return s_result;
        }

        /// <summary>
        /// Shows the chosen node. Images (category I) open in a picture viewer and documents (D or
        /// DOKMAL) through cShowDocument. Anything else returns "CallForm_Get", which makes
        /// PerformOneEvent open an object window, and user query nodes always take that path.
        /// Errors are shown and the result is "Finished".
        /// </summary>
        public string ShowObject(cNodeType chosennode)
        {
            string s_result = "Finished";
            try
            {
                if (chosennode.ObjectCategory == "I" && chosennode.NodeType != "USERQUERY")
                {
                    //picture
                    if (cStartData.ShowWindowsPictureViewer && chosennode.ObjectCatType2 != "BILDESERIE")
                    {
                        if (al_nodes != null && i_noofobjects > 0)
                        {
                            cShowDocument.ShowImage(cActiveConn.ActiveConn, ((cNodeType)al_nodes[i_activenode]).NodeImage);
                        }
                        else
                        {
                            cShowDocument.ShowImage(cActiveConn.ActiveConn, chosennode.NodeImage);
                        }
                    }
                    else
                    {
                        cShowPicture p;
                        if (chosennode.ObjectCatType2 == "BILDESERIE")
                        {
                            p = new cShowPicture(cActiveConn.ActiveConn, chosennode);
                        }
                        else
                        {
                            // For a multi-node selection, the first node builds one viewer holding
                            // every selected image, starting at the active index (0 for the first
                            // node). Later nodes get no viewer, so one window shows the whole
                            // selection.
                            if (al_nodes != null && al_nodes.Count > 1)
                            {
                                if (this.b_firstnode == true)
                                {
                                    ArrayList a_ids = new ArrayList();
                                    for (int i = 0; i < al_nodes.Count; i++)
                                    {
                                        a_ids.Add(((cNodeType)al_nodes[i]).NodeImage);
                                    }
                                    p = new cShowPicture(cActiveConn.ActiveConn, a_ids, i_activenode);
                                }
                                else
                                {
                                    p = null;
                                }
                            }
                            else
                            {
                                p = new cShowPicture(cActiveConn.ActiveConn, chosennode);
                            }
                        }

                        if (p != null)
                        {
                            if (cStartData.ShowAllWindowsAsDialog == "J")
                            {
                                p.ShowDialog();
                                p.Dispose();
                                p = null;
                            }
                            else
                            {
                                p.Show();
                                p = null;
                            }
                        }
                    }
                }
                else
                {
                    if ((chosennode.ObjectCategory == "D" || chosennode.ObjectCategory == "DOKMAL") && chosennode.NodeType != "USERQUERY")
                    {
                        //document
                        cShowDocument.ShowDocObject(cActiveConn.ActiveConn, chosennode.NodeCode);
                    }
                    else
                    {
                        s_result = "CallForm_Get";
                    }
                }
            }
            catch (Exception e)
            {
                cUserMessage.ShowMessage(e.Message);
            }
            return s_result;
        }

        /// <summary>
        /// Shows the revision of a document node (category D, not a user query). Any other node
        /// returns "CallForm_Get", so an object window opens instead.
        /// </summary>
        public string ShowRevision(cNodeType chosennode)
        {
            string s_result = "Finished";
            try
            {
                if (chosennode.ObjectCategory == "D" && chosennode.NodeType != "USERQUERY")
                {
                    //document
                    cShowDocument.ShowDocRevision(cActiveConn.ActiveConn, chosennode.NodeCode);
                }
                else
                {
                    s_result = "CallForm_Get";
                }
            }
            catch (Exception e)
            {
                cUserMessage.ShowMessage(e.Message);
            }
            return s_result;
        }

        /// <summary>
        /// Saves the node's content to a file: documents (type "Dokument") and images of a DOC
        /// node, or the image of a DOC_VARIANT node. Other types are ignored, and the type names
        /// are compared with exact case.
        /// </summary>
        public void SaveToFile(cNodeType jtnode)
        {
            if (jtnode.NodeType == "DOC")
            {
                if (jtnode.ObjectCatType2 == "Dokument")
                {
                    cWinFunctions.SaveDocument(activeconn, jtnode.NodeCode);
                }
                if (jtnode.ObjectCatType2 == "BILDE")
                {
                    cWinFunctions.SaveImage(activeconn, jtnode.NodeCode);
                }
            }

            if (jtnode.NodeType == "DOC_VARIANT")
            {
                if (jtnode.ObjectCatType2 == "BILDE")
                {
                    cWinFunctions.SaveImageVar(activeconn, jtnode.NodeCode);
                }
            }
        }

        /// <summary>
        /// Saves an image node (category I) to a file the user picks; cancelling the dialog does
        /// nothing. SaveImageToFile receives the chosen path by ref.
        /// </summary>
        public void SaveAs(cNodeType jtnode)
        {
            try
            {
                if (jtnode.ObjectCategory == "I")
                {
                    string s_i_id = jtnode.NodeCode;
                    string s_path = "";
                    SaveFileDialog dialogsavefile = new SaveFileDialog();
                    dialogsavefile.FileName = s_path;
                    if (dialogsavefile.ShowDialog() == DialogResult.OK)
                    {
                        cImages.GetImageFromDB(activeconn, s_i_id);
                        s_path = dialogsavefile.FileName;
                        cImages.SaveImageToFile(activeconn, s_i_id, ref s_path);
                    }
                    dialogsavefile.Dispose();
                    dialogsavefile = null;
                }
            }
            catch (cDBException de)
            {
                cUserMessage.ShowMessage(de.JTMessage);
            }
            catch (Exception e)
            {
                cUserMessage.ShowMessage(e.Message);
            }
        }

        /// <summary>
        /// Writes a calendar file for the node. Errors are shown to the user, not thrown.
        /// </summary>
        public void SaveCalendar(cNodeType jtnode)
        {
            try
            {
                cCalendarItem cal = new cCalendarItem();
                cal.CreateCalendarFile(jtnode);
            }
            catch (cDBException de)
            {
                cUserMessage.ShowMessage(de.JTMessage);
            }
            catch (Exception e)
            {
                cUserMessage.ShowMessage(e.Message);
            }
        }

        /// <summary>
        /// Runs a data export named by sparam, compared without case. Only "depreciation" is known;
        /// other names do nothing. The result is always "Finished".
        /// </summary>
        private string ExportData(string sparam)
        {
            string s_return = "OK";
            try
            {
                string s_sparam = sparam.ToLower();

                if (s_sparam == "depreciation")
                {
                    using (cJTInputBox frminput = new cJTInputBox(cJTApplicationText.GetUserMessage("EXPDEPINPUT"), 10))
                    {
                        Int64 i_exportyear = 0;
                        frminput.ShowDialog();

                        // The input is read as Int64, so text such as "20x4" throws and is
                        // reported as EXPDEPINVALIDNR. A non-OK reply from the export is thrown as
                        // a plain Exception and shown by the general catch.
                        if (frminput.Result == DialogResult.OK)
                        {
                            string s_inp = frminput.InputValue;
                            try
                            {
                                i_exportyear = Convert.ToInt64(s_inp);
                            }
                            catch
                            {
                                throw new Exception(cJTApplicationText.GetUserMessage("EXPDEPINVALIDNR"));
                            }

                            s_return = cIntegrationVisma.sendDepreciationdata(activeconn, i_exportyear);
                            if (s_return != "OK")
                            {
                                throw new Exception(s_return);
                            }
                            cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("EXPDEPCOMPLETE"));
                        }
                    }
                }
            }
            catch (cDBException de)
            {
                cUserMessage.ShowMessage(de.JTMessage);
            }
            catch (Exception e)
            {
                cUserMessage.ShowMessage(e.Message);
            }
            return "Finished";
        }

        /// <summary>
        /// Removes equipment object relations for users with utstyr delete rights; others see
        /// NOTPRIV. "NodeDeleted" is returned when the row delete reports "OK".
        /// </summary>
        public string DeleteObjrelasjoner(cNodeType jtnode)
        {
            string s_return = "OK";
            string s_result = "Finished";

            try
            {
                if (cStartData.CheckDeletePriv("utstyr"))
                {
                    s_return = new cRelTables(activeconn).DeleteOneRow_Objrelasjoner("", "");
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                    s_result = "NodeDeleted";
                }
                else
                {
                    cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOTPRIV"));
                    s_return = "NOPRIV";
                }
            }
            catch (cDBException de)
            {
                cUserMessage.ShowMessage(de.JTMessage);
            }
            return s_result;
        }

        /// <summary>
        /// Removes the link between the node and the object named by its parent, choosing the
        /// relation table from the list type s_listtype; the node itself is kept. The user needs
        /// media delete rights, or the rights for own objects when the node's owner is the current
        /// user. In that test &amp;&amp; binds before ||.
        /// </summary>
        public string DeleteLink(cNodeType jtnode, string s_listtype)
        {
            string s_return = "OK";
            string s_result = "Finished";

            try
            {
                if (cStartData.CheckDeletePriv("media") ||
                    cStartData.CheckDeleteUserObjectPriv("media") && jtnode.ObjectOwner == cStartData.JTUser)
                {
                    if (jtnode.NodeType == "DOC")
                    {

                        // Series and folder lists detach the document from its parent through
                        // UpdateRelation "Delete". A list type longer than 9 characters with
                        // "SERIE" at index 5, such as "BILDESERIE", also counts. s_listtype must
                        // not be null here, since its Length is read.
                        if (s_listtype == "M" || s_listtype == "MD" || s_listtype == "DOKMAL" || s_listtype == "AVDM" || s_listtype == "AVDMD" || (s_listtype.Length > 9 && s_listtype.Substring(5, 5) == "SERIE"))
                        {
                            //bilde eller dokument tilhører serien
                            s_return = cRelTables.UpdateRelation(activeconn, jtnode.NodeCode, "0", jtnode.ParentNodeCode, "Delete", "");
                            if (s_return != "OK")
                            {
                                throw new cDBException(s_return);
                            }
                            s_result = "NodeDeleted";
                        }
                        else if (s_listtype.IndexOf("IMGREL_U") > -1 || s_listtype.IndexOf("DOCREL_U") > -1 || s_listtype == "IMGDOC")
                        {
                            //Slett relasjon til utstyr
                            s_return = new cRelTables(activeconn).DeleteOneRow_t114(jtnode.NodeCode, jtnode.ParentNodeCode);
                            if (s_return != "OK")
                            {
                                throw new cDBException(s_return);
                            }
                            s_result = "NodeDeleted";
                        }
                        else if (s_listtype.IndexOf("IMG_J") > -1 || s_listtype.IndexOf("DOC_J") > -1 || s_listtype.IndexOf("IMGREL_J") > -1 || s_listtype.IndexOf("DOCREL_J") > -1)
                        {
                            //Slett relasjon til jobb
                            s_return = new cRelTables(activeconn).DeleteOneRow_t132(jtnode.NodeCode, jtnode.ParentNodeCode);
                            if (s_return != "OK")
                            {
                                throw new cDBException(s_return);
                            }
                            s_result = "NodeDeleted";
                        }
                        else if (s_listtype.IndexOf("DOCREL_L") > -1 || s_listtype.IndexOf("DOCREL_P") > -1 || s_listtype.IndexOf("IMGREL_P") > -1) //prosjekt
                        {
                            //Slett relasjon til objekter 
                            s_return = new cRelTables(activeconn).DeleteOneRow_ObjRel(jtnode.ParentNodeCode, jtnode.NodeCode);
                            if (s_return != "OK")
                            {
                                throw new cDBException(s_return);
                            }
                            s_result = "NodeDeleted";
                        }
                    }

                    else if (jtnode.NodeType == "DOC_VARIANT" && s_listtype == "IMG_VAR")
                    {
                        //slett bildevariant
                        if (s_dialogResult == "Null")
                        {
                            s_dialogResult = "No";
                            string s_mesg;
                            if (jtnode.NodeType == "DOC_VARIANT")
                            {
                                if (i_noofobjects > 1)
                                {
                                    s_mesg = "ASKDELETEVARIANTS";
                                }
                                else
                                {
                                    s_mesg = "ASKDELETEVARIANT";
                                }
                            }
                            else
                            {
                                s_mesg = "ASKDELETEOBJECT";
                            }
                            s_dialogResult = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage(s_mesg), cStartData.JTAppMainName);

                        }


                        if (s_dialogResult == "Yes")
                        {
                            cDocument.DeleteDocumentVariant(activeconn, jtnode.NodeCode, jtnode.ObjectCatType, false);
                            s_result = "NodeDeleted";
                        }
                        else
                        {
                            s_return = "NO";
                        }
                    }
                }
                else
                {
                    // Without media rights, utstyr delete rights still allow removing an equipment
                    // relation, but only for the exact list types IMGREL_U and DOCREL_U.
                    if (cStartData.CheckDeletePriv("utstyr") && (s_listtype == "IMGREL_U" || s_listtype == "DOCREL_U"))
                    {
                        //Slett relasjon til utstyr
                        s_return = new cRelTables(activeconn).DeleteOneRow_t114(jtnode.NodeCode, jtnode.ParentNodeCode);
                        if (s_return != "OK")
                        {
                            throw new cDBException(s_return);
                        }
                        s_result = "NodeDeleted";
                    }
                    else
                    {
                        cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOTPRIV"));
                        s_return = "NOPRIV";
                    }
                }
            }
            catch (cDBException de)
            {
                cUserMessage.ShowMessage(de.JTMessage);
            }
            return s_result;

        }

        /// <summary>
        /// Deletes a picture, document, picture variant or media folder node. The node is classed
        /// as picture or document and the matching delete right is checked. One confirmation per
        /// batch is asked and cached in s_dialogResult. Series and single documents then ask about
        /// related and independent pictures before cDocument deletes them. The result is
        /// "DocumentDeleted", "NodeDeleted" or "Finished".
        /// </summary>
        public string DeleteDocObject(cNodeType thisnode)
        {
            string s_return = "OK";
            string s_result = "Finished";

            bool b_picture = false;
            bool b_doc = false;
            bool b_delete = false;

            try
            {
                if (thisnode.NodeType == "DOC")
                {
                    if (thisnode.ObjectCategory == "I")
                    {
                        b_picture = true;
                    }
                    else if (thisnode.ObjectCategory == "D")
                    {
                        b_doc = true;
                    }
                }
                else if (thisnode.NodeType == "DOC_VARIANT")
                {
                    b_picture = true;
                }
                else if (thisnode.NodeType == "OBJEKTER")
                {
                    if (thisnode.ObjectCategory == "M" || thisnode.ObjectCategory == "AVDM")
                    {
                        b_picture = true;
                    }
                    else if (thisnode.ObjectCategory == "MD" || thisnode.ObjectCategory == "MDM" || thisnode.ObjectCategory == "AVDMD")
                    {
                        b_doc = true;
                    }
                }

                if (b_picture)
                {
                    if (cStartData.CheckDeletePriv("media") ||
                        cStartData.CheckDeleteUserObjectPriv("media") && thisnode.ObjectOwner == cStartData.JTUser)
                    {
                        b_delete = true;
                    }
                    else
                    {
                        cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOTPRIV"));
                        s_return = "NOPRIV";
                        b_delete = false;
                    }
                }

                if (b_doc)
                {
                    if (cStartData.CheckDeletePriv("dokument"))
                    {
                        b_delete = true;
                    }
                    else
                    {
                        cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOTPRIV"));
                        s_return = "NOPRIV";
                        b_delete = false;
                    }
                }

                if (b_delete)
                {
                    // A positive node code is refused with DELPREDEFNODE, and the cached answer is
                    // set to "No". The code must be an integer: other text makes Convert.ToInt32
                    // throw a FormatException, which this method does not catch and DeleteObject
                    // shows.
                    if (Convert.ToInt32(thisnode.NodeCode) > 0)
                    {
                        cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("DELPREDEFNODE"));
                        s_return = "DELPREDEFNODE";
                        s_dialogResult = "No";
                    }

                    // Only the first node of a batch asks, and the prompt names the node's display
                    // name. The text is plural when more than one node is selected, so three
                    // pictures give ASKDELETEPICTURES.
                    if (s_dialogResult == "Null")
                    {
                        string s_mesg = null;
                        if (thisnode.NodeType == "DOC")
                        {
                            if (thisnode.ObjectCategory == "I")
                            {
                                if (i_noofobjects > 1)
                                {
                                    s_mesg = "ASKDELETEPICTURES";
                                }
                                else
                                {
                                    s_mesg = "ASKDELETEPICTURE";
                                }
                            }
                            else
                            {
                                if (i_noofobjects > 1)
                                {
                                    s_mesg = "ASKDELETEDOCUMENTS";
                                }
                                else
                                {
                                    s_mesg = "ASKDELETEDOCUMENT";
                                }
                            }
                        }
                        else if (thisnode.NodeType == "DOC_VARIANT")
                        {
                            s_mesg = "ASKDELETEVARIANT";
                        }
                        else if (thisnode.NodeType == "OBJEKTER")
                        {
                            s_mesg = "ASKDELETEFOLDER";
                        }

                        if (s_mesg != null)
                        {
                            s_dialogResult = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage(s_mesg) + " : " + (thisnode.DspName ?? ""), cStartData.JTAppMainName);
                        }
                        else
                        {
                            s_dialogResult = "Yes";
                        }
                    }

                    if (s_dialogResult == "Yes")
                    {
                        if (thisnode.NodeType == "DOC")
                        {
                            string s_delrelatedpics = "No";
                            string s_delindependentrelatedpics = "No";
                            // An image series asks whether its related pictures go too. Only a yes
                            // leads to the check for pictures that are also related elsewhere, and
                            // then to a second question about those. Both answers go to
                            // DeleteDocument.
                            if (thisnode.ObjectCatType2 == "BILDESERIE")
                            {
                                s_dialogResult = "No";

                                s_dialogResult = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKDELETERELATEDPICS"), cStartData.JTAppMainName);
                                s_delrelatedpics = s_dialogResult;
                                if (s_delrelatedpics == "Yes")
                                {
                                    // Ask about independent pictures
                                    s_dialogResult = "No";
                                    string s_hasRelation = "No";
                                    // Check for independent pictures
                                    s_return = cDocument.CheckForRelation(activeconn, thisnode.NodeCode, ref s_hasRelation);
                                    if (s_return != "OK")
                                    {
                                        throw new cDBException(s_return);
                                    }
                                    if (s_hasRelation == "Yes")
                                    {
                                        s_dialogResult = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKDELETEINDEPENDENTRELATEDPICS"), cStartData.JTAppMainName);
                                        s_delindependentrelatedpics = s_dialogResult;
                                    }
                                }

                                s_return = cDocument.DeleteDocument(activeconn, thisnode.NodeCode, s_delrelatedpics, s_delindependentrelatedpics);
                                if (s_return != "OK")
                                {
                                    throw new cDBException(s_return);
                                }
                                s_result = "DocumentDeleted";
                            }

                            else if (thisnode.ObjectCatType2 == "BILDE")
                            {
                                s_dialogResult = "No";
                                s_delindependentrelatedpics = "No";
                                s_delrelatedpics = "No";
                                string s_hasRelation = "No";
                                // Check for relations 
                                s_return = cDocument.DocumentRelation(activeconn, thisnode.ParentNodeCode, thisnode.NodeCode, ref s_hasRelation);
                                if (s_return != "OK")
                                {
                                    throw new cDBException(s_return);
                                }
                                if (s_hasRelation.ToUpper() == "YES")
                                {
                                    s_dialogResult = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKDELETEINDPIC"), cStartData.JTAppMainName);
                                    s_delindependentrelatedpics = s_dialogResult;
                                    s_return = s_dialogResult;
                                }
                                if (s_hasRelation.ToUpper() == "NO" || s_delindependentrelatedpics.ToUpper() == "YES")
                                {
                                    s_return = cDocument.DeleteDocument(activeconn, thisnode.NodeCode, s_delrelatedpics, s_delindependentrelatedpics);
                                    if (s_return != "OK")
                                    {
                                        throw new cDBException(s_return);
                                    }
                                    s_result = "DocumentDeleted";
                                }
                            }

                            else if (thisnode.ObjectCatType2 == "Dokument")
                            {
                                s_dialogResult = "No";
                                s_delindependentrelatedpics = "No";
                                string s_hasRelation = "No";
                                // Check for relations 
                                s_return = cDocument.DocumentRelation(activeconn, thisnode.ParentNodeCode, thisnode.NodeCode, ref s_hasRelation);
                                if (s_return != "OK")
                                {
                                    throw new cDBException(s_return);
                                }
                                if (s_hasRelation.ToUpper() == "YES")
                                {
                                    s_dialogResult = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKDELETEINDDOC"), cStartData.JTAppMainName);
                                    s_delindependentrelatedpics = s_dialogResult;
                                    s_return = s_dialogResult;
                                }
                                if (s_hasRelation.ToUpper() == "NO" || s_delindependentrelatedpics.ToUpper() == "YES")
                                {
                                    s_return = cDocument.DeleteDocument(activeconn, thisnode.NodeCode, s_delrelatedpics, s_delindependentrelatedpics);
                                    if (s_return != "OK")
                                    {
                                        throw new cDBException(s_return);
                                    }
                                    s_result = "DocumentDeleted";
                                }
                            }
                        }
                        else if (thisnode.NodeType == "DOC_VARIANT")
                        {
                            // Variants are deleted directly after the batch confirmation. The last
                            // argument is true here, while DeleteLink passes false.
                            s_return = cDocument.DeleteDocumentVariant(activeconn, thisnode.NodeCode, thisnode.ObjectCatType, true);
                            if (s_return != "OK")
                            {
                                throw new cDBException(s_return);
                            }
                            s_result = "NodeDeleted";
                        }
                        else if (thisnode.NodeType == "OBJEKTER")
                        {
                            // Media folders M, MD and MDM are deleted as objects. Department
                            // folders AVDM and AVDMD also require the current user to be the
                            // database owner.
                            if (thisnode.ObjectCategory == "M" || thisnode.ObjectCategory == "MD" || thisnode.ObjectCategory == "MDM")
                            {
                                s_return = cObject.DeleteObject(activeconn, thisnode.NodeCode);
                                if (s_return != "OK")
                                {
                                    throw new cDBException(s_return);
                                }
                                s_result = "NodeDeleted";
                            }
                            else if (thisnode.ObjectCategory == "AVDM" || thisnode.ObjectCategory == "AVDMD")
                            {
                                if (cStartData.JTUser.ToUpper() == cStartData.DBOwner.ToUpper())
                                {
                                    s_return = cObject.DeleteObject(activeconn, thisnode.NodeCode);
                                    if (s_return != "OK")
                                    {
                                        throw new cDBException(s_return);
                                    }
                                    s_result = "NodeDeleted";
                                }
                                else
                                {
                                    cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOTPRIV"));
                                    s_return = "NOPRIV";
                                }
                            }
                        }
                    }
                    else
                    {
                        s_return = "NO";
                    }
                }
            }
            catch (cDBException de)
            {
                cUserMessage.ShowMessage(de.JTMessage);
            }
            return s_result;
        }

        /// <summary>
        /// Deletes the node's object, choosing the code by its ObjectCategory. Most categories
        /// confirm with a yes/no prompt naming the node, then call their own class's delete and
        /// return "NodeDeleted". A delete that returns "Abort" or "CANCEL" ends quietly with
        /// "Finished", and other errors are shown. A null node returns "Finished".
        /// </summary>
        public string DeleteObject(cNodeType thisnode)
        {
            string s_return = "OK";
            string s_result = "Finished";

            try
            {
                if (thisnode != null)
                {
                    // Media categories go to DeleteDocObject, which checks privileges and handles
                    // the batch confirmation itself.
                    if (thisnode.ObjectCategory == "D" || thisnode.ObjectCategory == "I" || thisnode.ObjectCategory == "M"
                        || thisnode.ObjectCategory == "MD" || thisnode.ObjectCategory == "MDM" || thisnode.ObjectCategory == "AVDM"
                        || thisnode.ObjectCategory == "AVDMD")
                    {
                        s_result = DeleteDocObject(thisnode);
                    }
                    else if (thisnode.ObjectCategory == "U" || thisnode.ObjectCategory == "DP" || thisnode.ObjectCategory == "BRUKSRETT"
                        || thisnode.ObjectCategory == "R" || thisnode.ObjectCategory == "EIENDOM" || thisnode.ObjectCategory == "K"
                        || thisnode.ObjectCategory == "BOK" || thisnode.ObjectCategory == "ADM" || thisnode.ObjectCategory == "MASTERB")
                    {
                        string s_dialogresult = "";
                        // Rights of use, warrants and contracts at NodeLevel 1 or 2 get the
                        // ASKDELFOLDER text. Deeper levels get the category's own text, e.g.
                        // ASKDELETER for a category R item. Other equipment categories confirm in
                        // a warning dialog, where OK means yes.
                        if (thisnode.ObjectCategory == "BRUKSRETT" || thisnode.ObjectCategory == "R" || thisnode.ObjectCategory == "K")
                        {
                            if (thisnode.NodeLevel > 2)
                            {
                                s_dialogresult = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKDELETE" + thisnode.ObjectCategory)
                                    + " (" + thisnode.DspName + ")", cStartData.JTAppMainName);
                            }
                            else
                            {
                                s_dialogresult = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKDELFOLDER")
                                    + " (" + thisnode.DspName + ")", cStartData.JTAppMainName);
                            }
                        }
                        else
                        {
                            cJTWarning frw = new cJTWarning(cJTApplicationText.GetUserMessage("ASKDELETE" + thisnode.ObjectCategory)
                            + " (" + thisnode.DspName + ")", cJTApplicationText.GetUserMessage("YES"), cJTApplicationText.GetUserMessage("NO"), cJTImageRes.GetJTImage("DeleteLarge"));
                            if (frw.ShowDialog() == DialogResult.OK)
                            {
                                s_dialogresult = "Yes";
                            }
                            else
                            {
                                s_dialogresult = "No";
                            }
                        }
                        if (s_dialogresult.ToLower() == "yes")
                        {
                            string s_compName = "";
                            // When the equipment has individuals below it and the user answers no
                            // to COMPDELETE, the code of the first folder picked from the
                            // FOLDER_LAG list goes to DeleteEquipment. A yes, or no pick, passes
                            // an empty code.
                            if (cEquipment.HasChildIndividuals(activeconn, thisnode.NodeCode))
                            {
                                if (cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("COMPDELETE"), cStartData.JTFormTitle) == "No")
                                {
                                    ArrayList p = new ArrayList();
                                    p = cWinFunctions.ShowLOV(activeconn, "", "FOLDER_LAG");
                                    if (p != null && p.Count > 0)
                                    {
                                        s_compName = ((cNodeType)p[0]).NodeCode;
                                    }
                                }
                            }
                            s_return = cEquipment.DeleteEquipment(activeconn, thisnode.NodeCode, true, s_compName);
                            if (s_return != "Abort")
                            {
                                if (s_return != "OK")
                                {
                                    throw new cDBException(s_return);
                                }
                                s_result = "NodeDeleted";
                            }
                        }
                    }
                    else if (thisnode.ObjectCategory == "C") //individ
                    {
                        if (cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("DELIND"), cStartData.JTAppMainName).ToLower() == "yes")
                        {
                            s_return = cIndividual.DeleteIndividual(activeconn, thisnode.NodeCode);
                            if (s_return != "Abort")
                            {
                                if (s_return != "OK")
                                {
                                    throw new cDBException(s_return);
                                }
                                s_result = "NodeDeleted";
                            }
                        }
                    }
                    else if (thisnode.ObjectCategory == "J") //jobb
                    {
                        // Jobs are only deleted when the cStartData integration flag tested here
                        // is off; otherwise the event does nothing. There is no prompt here, and a
                        // "CANCEL" reply from DeleteJob ends quietly.
                        if (!cStartData.NORLALIXAgresso)
                        {
                            s_return = cJob.DeleteJob(activeconn, ref thisnode);
                            if (s_return != "OK" && s_return != "CANCEL")
                            {
                                throw new cDBException(s_return);
                            }
                            if (s_return != "CANCEL")
                            {

                                int i_parentid, i_jobid;
                                Int32.TryParse(thisnode.ParentNodeCode, out i_parentid);
                                Int32.TryParse(thisnode.NodeCode, out i_jobid);

                                s_result = "NodeDeleted";
                            }
                        }
                    }
                    else if (thisnode.ObjectCategory == "F" || thisnode.ObjectCategory == "A") //F = Feilrapport Defect
                    {
                        if (cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKDELETE" + thisnode.ObjectCategory) + " (" + thisnode.DspName + ")", cStartData.JTAppMainName).ToLower() == "yes")
                        {
                            s_return = cDefect.DeleteDefect(activeconn, thisnode);
                            if (s_return != "OK" && s_return != "CANCEL")
                            {
                                throw new cDBException(s_return);
                            }
                            if (s_return != "CANCEL")
                            {
                                s_result = "NodeDeleted";
                            }
                        }
                    }
                    else if (thisnode.ObjectCategory == "JS" || thisnode.ObjectCategory == "M_A")
                    //jobbspes aktivitetsoppskrift
                    {
                        int i_nojobs = 0;
                        // With the same integration flag on, a job specification or activity
                        // recipe that has planned jobs cannot be deleted: any count above zero
                        // raises AOSHASWO. With the flag off, the count stays 0 and only the
                        // prompt decides.
                        if (cStartData.NORLALIXAgresso)
                        {
                            //Check for active work orders
                            s_return = cJobSpes.AnyPlannedJobsForJobspes(activeconn, ref thisnode, ref i_nojobs);
                            if (s_return != "OK")
                            {
                                throw new Exception(s_return);
                            }
                        }

                        if (i_nojobs == 0)
                        {
                            if (cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKDELETE" + thisnode.ObjectCategory) + " (" + thisnode.DspName + ")", cStartData.JTAppMainName).ToLower() == "yes")
                            {
                                s_return = cJobSpes.DeleteJobSpes(activeconn, ref thisnode);
                                if (s_return != "OK")
                                {
                                    throw new cDBException(s_return);
                                }
                                s_result = "NodeDeleted";
                            }
                        }
                        else
                        {
                            throw new Exception(cJTApplicationText.GetUserMessage("AOSHASWO"));
                        }
                    }
                    else if (thisnode.ObjectCategory == "M_JMAL") //maltekst
                    {
                        s_return = cObject.DeleteObject(activeconn, thisnode.NodeCode);
                        if (s_return != "OK")
                        {
                            throw new cDBException(s_return);
                        }
                        s_result = "NodeDeleted";
                    }
                    else if (thisnode.ObjectCategory == "LEV") //leverandør
                    {
                        if (cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKDELETE" + thisnode.ObjectCategory) + " (" + thisnode.NodeName + ")", cStartData.JTAppMainName).ToLower() == "yes")
                        {
                            s_return = cSupplier.DeleteSupplier(activeconn, thisnode.NodeCode);
                            if (s_return != "OK")
                            {
                                throw new cDBException(s_return);
                            }
                            s_result = "NodeDeleted";
                        }
                    }
                    else if (thisnode.ObjectCategory == "PROSJ") //prosjekt
                    {
                        if (cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKDELETE" + thisnode.ObjectCategory) + " (" + thisnode.NodeName + ")", cStartData.JTAppMainName).ToLower() == "yes")
                        {
                            s_return = cProject.DeleteProject(activeconn, thisnode.NodeCode);
                            if (s_return != "OK")
                            {
                                throw new cDBException(s_return);
                            }
                            s_result = "NodeDeleted";
                        }
                    }
                    else if (thisnode.ObjectCategory == "LAGER") //store
                    {
                        // Stores, resource articles and tools need lager delete rights. Without
                        // them, NOTPRIV is thrown as a plain Exception and shown by the general
                        // catch.
                        if (cStartData.CheckDeletePriv("lager"))
                        {
                            if (cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKDELETE" + thisnode.ObjectCategory) + " (" + thisnode.NodeName + ")", cStartData.JTAppMainName).ToLower() == "yes")
                            {
                                s_return = cStore.DeleteStore(activeconn, thisnode.NodeCode);
                                if (s_return != "OK")
                                {
                                    throw new cDBException(s_return);
                                }
                                s_result = "NodeDeleted";
                            }
                        }
                        else
                        {
                            throw new Exception(cJTApplicationText.GetUserMessage("NOTPRIV"));
                        }
                    }
                    else if (thisnode.ObjectCategory == "RESDEL") //resursearticle
                    {
                        if (cStartData.CheckDeletePriv("lager"))
                        {
                            if (cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKDELETE" + thisnode.ObjectCategory) + " (" + thisnode.NodeName + ")", cStartData.JTAppMainName).ToLower() == "yes")
                            {
                                s_return = cArticle.DeleteArticle(activeconn, thisnode.NodeCode);
                                if (s_return != "OK")
                                {
                                    throw new cDBException(s_return);
                                }
                                s_result = "NodeDeleted";
                            }
                        }
                        else
                        {
                            throw new Exception(cJTApplicationText.GetUserMessage("NOTPRIV"));
                        }
                    }
                    else if (thisnode.ObjectCategory == "TOOL") //tool
                    {
                        if (cStartData.CheckDeletePriv("lager"))
                        {
                            if (cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKDELETE" + thisnode.ObjectCategory) + " (" + thisnode.NodeName + ")", cStartData.JTAppMainName).ToLower() == "yes")
                            {
                                s_return = cTool.DeleteTool(activeconn, thisnode.NodeCode);
                                if (s_return != "OK")
                                {
                                    throw new cDBException(s_return);
                                }
                                s_result = "NodeDeleted";
                            }
                        }
                        else
                        {
                            throw new Exception(cJTApplicationText.GetUserMessage("NOTPRIV"));
                        }
                    }
                    else if (thisnode.ObjectCategory == "B" || thisnode.ObjectCategory == "P") //bruker P = profil
                    {
                        if (cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKDELETE" + thisnode.ObjectCategory) + " (" + thisnode.NodeName + ")", cStartData.JTAppMainName).ToLower() == "yes")
                        {
                            // A profile that still has users attached is refused with USERSEXIST.
                            // ObjectOwner carries the name used for this lookup and for DeleteUser
                            // below.
                            if (thisnode.ObjectCategory == "P")
                            {
                                //Sjekk om det finnes tilknyttede brukere 
                                DataTable dtu = new DataTable();
                                s_return = cUser.GetAssociatedUsers(activeconn, ref dtu, thisnode.ObjectOwner);
                                if (s_return != "OK")
                                {
                                    throw new cDBException(s_return);
                                }
                                if (dtu.Rows.Count > 0)
                                {
                                    throw new cDBException(cJTApplicationText.GetUserMessage("USERSEXIST"));
                                }
                            }

                            // The user record is removed first: DeleteData marks it and Save
                            // writes the change. The account itself is deleted after that, and
                            // OSAuthent "J" selects the overload that passes the operating-system
                            // flag.
                            cUser changedObj = new cUser(activeconn);
                            changedObj.GetData(thisnode.NodeCode);
                            string s_osauthent = changedObj.OSAuthent;

                            changedObj.DeleteData();
                            s_return = changedObj.Save();
                            if (s_return != "OK")
                            {
                                throw new cDBException(s_return);
                            }
                            if (s_osauthent == "J")
                            {
                                Boolean b_osuser = true;
                                s_return = cUser.DeleteUser(activeconn, thisnode.ObjectOwner, b_osuser);
                            }
                            else
                            {
                                s_return = cUser.DeleteUser(activeconn, thisnode.ObjectOwner);
                            }

                            if (s_return != "OK")
                            {
                                throw new cDBException(s_return);
                            }
                            s_result = "NodeDeleted";
                        }
                    }
                    else if (thisnode.ObjectCategory == "ANMODN" || thisnode.ObjectCategory == "BESTORDER") //bestilling
                    {
                        if (cStartData.CheckDeletePriv("bestilling"))
                        {
                            if (cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKDELETE" + thisnode.ObjectCategory) + " (" + thisnode.NodeName + ")", cStartData.JTAppMainName).ToLower() == "yes")
                            {
                                s_return = cOrder.DeleteOrder(activeconn, thisnode.NodeCode);
                                if (s_return != "OK")
                                {
                                    throw new cDBException(s_return);
                                }
                                s_result = "NodeDeleted";
                            }
                        }
                        else
                        {
                            throw new Exception(cJTApplicationText.GetUserMessage("NOTPRIV"));
                        }
                    }
                    else if (thisnode.ObjectCategory == "STD_TASKTYPE") //skjøtselsoppgavetype
                    {
                        if (cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKDELETE" + thisnode.ObjectCategory) + " (" + thisnode.NodeName + ")", cStartData.JTAppMainName).ToLower() == "yes")
                        {
                            // Children of the deleted task type move up to its parent in both
                            // std_tasktype and std_taskproc before the row is deleted. Deleting B
                            // in A > B > C leaves A > C, so no row keeps a parent code that no
                            // longer exists.
                            int i_rows = -1;

                            //Update children
                            string s_update = "update std_tasktype set parent_code = '" + SqlText(thisnode.ParentNodeCode) + "' where parent_code = '" + SqlText(thisnode.NodeCode) + "'";
                            activeconn.NewUpdateCommand(s_update);
                            s_return = activeconn.ExecuteUpdateSQL(ref i_rows);
                            if (s_return != "OK")
                            {
                                throw new cDBException(s_return);
                            }

                            //Update spes tasktype parent to new parent
                            s_update = "update std_taskproc set parent_code = '" + SqlText(thisnode.ParentNodeCode) + "' where parent_code = '" + SqlText(thisnode.NodeCode) + "'";
                            activeconn.NewUpdateCommand(s_update);
                            s_return = activeconn.ExecuteUpdateSQL(ref i_rows);
                            if (s_return != "OK")
                            {
                                throw new cDBException(s_return);
                            }

                            //Delete node
                            s_update = "delete from std_tasktype where tasktype_code = '" + SqlText(thisnode.NodeCode) + "'";
                            activeconn.NewDeleteCommand(s_update);
                            s_return = activeconn.ExecuteDeleteSQL(ref i_rows);
                            if (s_return != "OK")
                            {
                                throw new cDBException(s_return);
                            }

                            s_result = "NodeDeleted";
                        }
                    }
                    else if (thisnode.ObjectCategory == "PRO")
                    {
                        // Properties, and buildings of any category starting with PROBLD, return
                        // "NodeDeleted" only when DeleteEBAObject reports true. Ground properties
                        // are deleted without a result check, and the caller receives "Finished".
                        if (WELDEBEX.Objektklasser.Eiendom.DeleteEBAObject(thisnode))
                        {
                            s_result = "NodeDeleted";
                        }
                    }
                    else if (thisnode.ObjectCategory == "PROGROUND") //grunneiendom
                    {
                        WELDEBEX.Objektklasser.GrunnEiendom.DeleteObject(thisnode.NodeCode);
                    }
                    else if (thisnode.ObjectCategory.StartsWith("PROBLD")) //bygning
                    {
                        if (WELDEBEX.Objektklasser.Eiendom.DeleteEBAObject(thisnode))
                        {
                            s_result = "NodeDeleted";
                        }
                    }
                    else if (thisnode.ObjectCategory == "FTADAMLIST")
                    {
                        // Condition lists and measures use the helpers below. Each helper confirms
                        // with the user, runs its own transaction, and returns "CANCEL" when the
                        // user declines.
                        s_return = this.DeleteTilstand(activeconn, thisnode);
                        if (s_return != "OK" && s_return != "CANCEL")
                        {
                            throw new cDBException(s_return);
                        }
                        if (s_return == "OK")
                        {
                            s_result = "NodeDeleted";
                        }
                    }
                    else if (thisnode.ObjectCategory == "TILTAK")
                    {
                        s_return = this.DeleteTiltak(activeconn, thisnode);
                        if (s_return != "OK" && s_return != "CANCEL")
                        {
                            throw new cDBException(s_return);
                        }
                        if (s_return == "OK")
                        {
                            s_result = "NodeDeleted";
                        }
                    }
                    else if (thisnode.ObjectCategory == "UTEANL") //uteanlegg
                    {
                        if (cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKDELOBJANDREL"), cStartData.JTAppMainName).ToUpper() == "YES")
                        {
                            s_return = WELDEBEX.Objektklasser.UteAnlegg.DeleteObject(activeconn, thisnode);
                            if (s_return == "OK")
                            {
                                s_result = "NodeDeleted";
                            }
                            else
                            {
                                throw new JTDBConn.cDBException(s_return);
                            }
                        }
                    }
                    else if (thisnode.ObjectCategory == "RAPPORTER" && thisnode.ObjectCatType != null && thisnode.ObjectCatType.EndsWith("ISYTABLENAME")) //report
                    {
                        if (cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKDELETE" + thisnode.ObjectCategory) + " (" + thisnode.NodeName + ")", cStartData.JTAppMainName).ToLower() == "yes")
                        {
                            // A report node whose ObjectCatType has that ending deletes the
                            // objekter row whose kode equals the whole ObjectCatType.
                            HelpClasses.RunDeleteCommand("delete from objekter where kategori = 'RAPPORTER' and kode = '" + SqlText(thisnode.ObjectCatType) + "'");
                            s_result = "NodeDeleted";
                        }
                    }
                    else if (thisnode.NodeType == "OBJEKTER") //Tilfordningstype
                    {
                        // Other OBJEKTER nodes are only deleted when their object id is negative.
                        // A zero or positive id leaves the node in place, and the result is
                        // "Finished".
                        if (cFunctions.ObjectIdToInt(thisnode.NodeCode) < 0)
                        {
                            s_return = cObject.DeleteObject(activeconn, thisnode.NodeCode);
                            if (s_return != "OK")
                            {
                                throw new cDBException(s_return);
                            }
                            s_result = "NodeDeleted";
                        }
                        else
                        {
                            s_return = "NO";
                        }
                    }
                    else
                    {
                        //andre typer ikke implementerte - slett for CDO
                        s_return = cGARDETOObject.DeleteObject(activeconn, thisnode);
                        if (s_return != "OK")
                        {
                            throw new cDBException(s_return);
                        }
                        s_result = "NodeDeleted";
                    }
                }
                else
                {
                    s_return = "NO";
                }
            }
            catch (cDBException de)
            {
                cUserMessage.ShowMessage(de.JTMessage);
            }
            catch (Exception e)
            {
                cUserMessage.ShowMessage(e.Message);
            }
            return s_result;
        }

        /// <summary>
        /// Deletes a condition list (FTADAMLIST) together with its measures. The warning depends on
        /// whether any job history linked through its measures has status U, D or I:
        /// ASKDELETEFTADAMLIST1 when none does, ASKDELETEFTADAMLIST2 otherwise. Any answer other
        /// than "no", compared without case, goes ahead. The deletion runs in one transaction,
        /// rolled back on failure, and the result is "OK", "CANCEL" or the error text.
        /// </summary>
        private string DeleteTilstand(cDBConn conn, cNodeType jtnode)
        {
            string s_return = "OK";
            try
            {
                int num = 0;
                s_return = conn.GetInteger("select count(*) from ftadamlist, tilst_tiltak, t274tiltak, t24jobb_historikk where ftadamlist.ftadamlist_id = "
                    + SqlNumber(jtnode.NodeCode) + " and ftadamlist.ftadamlist_id = tilst_tiltak.ftadamlist_id and tilst_tiltak.objectid = t274tiltak.objectid "
                    + "and t274tiltak.objectid = t24jobb_historikk.tiltak_id and t24jobb_historikk.status_k in ('U', 'D', 'I')", ref num);
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }
                string s_dialogresult = "";
                if (num == 0)
                {
                    s_dialogresult = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKDELETEFTADAMLIST1"), cStartData.JTAppMainName);
                }
                else
                {
                    s_dialogresult = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKDELETEFTADAMLIST2"), cStartData.JTAppMainName);
                }
                if (s_dialogresult.ToLower() == "no")
                {
                    s_return = "CANCEL";
                    return s_return;
                }

                conn.BeginTransaction();
                // DeleteTilstandForced returns its error instead of throwing it. The error is
                // thrown here so that it reaches the rollback in the catch.
                s_return = DeleteTilstandForced(conn, jtnode.NodeCode);
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                conn.Commit();
            }
            catch (cDBException e)
            {
                conn.Rollback();
                s_return = e.JTMessage;
            }
            return s_return;
        }

        /// <summary>
        /// Deletes a condition list and every measure in its fta_tilt table, inside the caller's
        /// transaction. A list that does not exist counts as done and returns "OK". Each measure
        /// goes through DeleteTiltakForced first; the first failure stops the loop and rolls back.
        /// </summary>
        private string DeleteTilstandForced(cDBConn conn, string ftadamlistId)
        {
            string s_return = "OK";
            try
            {
                cGARDETOObject changedObj = new cGARDETOObject(conn, "FTADAMLIST");
                changedObj.GetData(ftadamlistId);
                if (!changedObj.ObjectFound)
                {
                    return s_return;
                }

                if (changedObj.DSObject.Tables["fta_tilt"].Rows.Count > 0)
                {
                    foreach (DataRow tilt in changedObj.DSObject.Tables["fta_tilt"].Rows)
                    {
                        s_return = DeleteTiltakForced(conn, tilt["objectid"].ToString());
                        if (s_return != "OK")
                        {
                            throw new cDBException(s_return);
                        }
                    }
                }
                // The measures, already deleted one by one above, are taken out of the loaded
                // object before it is marked deleted and saved.
                changedObj.DSObject.Tables["fta_tilt"].Clear();

                s_return = changedObj.DeleteData();
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                s_return = changedObj.Save();
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }
            }
            catch (cDBException e)
            {
                conn.Rollback();
                s_return = e.JTMessage;
            }
            return s_return;
        }

        private string DeleteTiltak(cDBConn conn, cNodeType jtnode)
        {
            string s_return = "OK";
            try
            {
                int num = 0;
                s_return = conn.GetInteger("select count(*) from t24jobb_historikk where tiltak_id = " + SqlNumber(jtnode.NodeCode) + " and status_k in ('U', 'D', 'I')", ref num);
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }
                string s_dialogresult = "";
                if (num == 0)
                {
                    s_dialogresult = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKDELETETILTAK1"), cStartData.JTAppMainName);
                }
                else
                {
                    s_dialogresult = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKDELETETILTAK2"), cStartData.JTAppMainName);
                }
                if (s_dialogresult.ToLower() == "no")
                {
                    s_return = "CANCEL";
                    return s_return;
                }

                // A failure here commits nothing and the transaction is rolled back.
                conn.BeginTransaction();
                s_return = DeleteTiltakForced(conn, jtnode.NodeCode);
                if (s_return != "OK")
                {
                    conn.Rollback();
                    throw new cDBException(s_return);
                }
                conn.Commit();
            }
            catch (cDBException e)
            {
                s_return = e.JTMessage;
            }
            return s_return;
        }

        /// <summary>
        /// Deletes a measure and what depends on it, inside the caller's transaction. Order: job
        /// specifications with its tiltak_id; job histories whose status is not U, D or I; the link
        /// from the kept jobs; the tilst_tiltak row; then the measure itself. A measure that does
        /// not exist returns "OK".
        /// </summary>
        private string DeleteTiltakForced(cDBConn conn, string tiltakObjectId)
        {
            string s_return = "OK";
            try
            {
                cGARDETOObject changedObj = new cGARDETOObject(conn, "TILTAK");
                changedObj.GetData(tiltakObjectId);
                if (!changedObj.ObjectFound)
                {
                    return s_return;
                }

                DataTable dt_jobb_spes = new DataTable("t29jobb_spesifikasjon_to_be_deleted");
                conn.GetDataTable(ref dt_jobb_spes, "select objectid from t29jobb_spesifikasjon where tiltak_id = " + SqlNumber(tiltakObjectId));
                if (dt_jobb_spes.Rows.Count > 0)
                {
                    foreach (DataRow jobbSpesRow in dt_jobb_spes.Rows)
                    {
                        string jobbSpesId = jobbSpesRow["objectid"].ToString();
                        cJobSpes jobSpes = new cJobSpes(conn, jobbSpesId);
                        if (jobSpes.ObjectFound)
                        {
                            s_return = jobSpes.DeleteData();
                            if (s_return != "OK")
                            {
                                throw new cDBException(s_return);
                            }
                            s_return = jobSpes.Save();
                            if (s_return != "OK")
                            {
                                throw new cDBException(s_return);
                            }
                        }
                    }
                }

                DataTable dt_jobb = new DataTable("t24jobb_historikk_to_be_deleted");
                conn.GetDataTable(ref dt_jobb, "select objectid from t24jobb_historikk where tiltak_id = " + SqlNumber(tiltakObjectId)
                    + " and status_k not in ('U', 'D', 'I')");
                if (dt_jobb.Rows.Count > 0)
                {
                    foreach (DataRow jobRow in dt_jobb.Rows)
                    {
                        string jobId = jobRow["objectid"].ToString();
                        cJob job = new cJob(conn, jobId);
                        if (job.ObjectFound)
                        {
                            s_return = job.DeleteData();
                            if (s_return != "OK")
                            {
                                throw new cDBException(s_return);
                            }
                            s_return = job.Save();
                            if (s_return != "OK")
                            {
                                throw new cDBException(s_return);
                            }
                        }
                    }
                }

                //Sever relation to the remaining jobs (these can not be deleted)
                string s_update = "update t24jobb_historikk set tiltak_id = null where tiltak_id = " + SqlNumber(tiltakObjectId);
                conn.NewUpdateCommand(s_update);
                int i_rows_updated = 0;
                conn.ExecuteUpdateSQL(ref i_rows_updated);

                //Sever relation to ftadamlist
                string s_delete = "delete from tilst_tiltak where objectid = " + SqlNumber(tiltakObjectId);
                conn.NewDeleteCommand(s_delete);
                int i_rows_deleted = 0;
                conn.ExecuteDeleteSQL(ref i_rows_deleted);

                // The tilt_ao child rows are emptied from the loaded measure first, so the measure
                // is marked deleted and saved without them.
                changedObj.DSObject.Tables["tilt_ao"].Clear();

                s_return = changedObj.DeleteData();
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                s_return = changedObj.Save();
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }
            }
            catch (cDBException e)
            {
                s_return = e.JTMessage;
            }
            return s_return;
        }

        /// <summary>
        /// Runs a saved favourite report. The where and sort panel lists are rebuilt from the node;
        /// its ObjectCatType is the report name and its NodeName the header. The report previews in
        /// portrait without export, and errors are shown.
        /// </summary>
        private void ReportFavourites(cNodeType jtnode)
        {
            string s_return = "OK";
            try
            {
                ArrayList pan_wq = new ArrayList();
                ArrayList pan_sq = new ArrayList();

                cJTReports.GetParamDetailsFromNode(jtnode, ref pan_wq, ref pan_sq);


                s_return = StartReport(jtnode.ObjectCatType, jtnode.NodeName, "Preview", false, "", "", pan_wq, pan_sq);
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }
            }
            catch (cDBException de)
            {
                cUserMessage.ShowMessage(de.JTMessage);
            }
            catch (Exception e)
            {
                cUserMessage.ShowMessage(e.Message);
            }
        }

        /// <summary>
        /// Lets the user design and run a special report. The first root node of the reports
        /// module, by indeks, is built from jtrotnoder, with the name column picked by the language
        /// suffix: suffix "en" reads rotnodenavn_en. A module with no rows throws on Rows[0], and
        /// the general catch shows that. The wizard's values are copied before it is disposed, and
        /// only an OK starts the report.
        /// </summary>
        internal void ReportWizard(string s_event)
        {
            try
            {
                string s_return;
                DataSet dsrot = new DataSet();
                s_return = activeconn.GetDataSet(ref dsrot, "jtrotnoder", "select modul, rotnodekategori, rotnodenivaa, rotnodetype, rotnodevariant, rotnodenavn_no, rotnodenavn_en,"
                                                + " rotnodenavn_se, rotnodenavn_de, rotnodenavn_es, rotnodenavn_fr, rotnodekode, canexpand, userqueryid, icon1, icon2"
                                                + " from jtrotnoder where modul = 'Rapporter' order by indeks");
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }
                DataRow r = dsrot.Tables[0].Rows[0];
                cNodeType node = new cNodeType();
                node.NodeName = r["rotnodenavn_" + cStartData.LangSuffix].ToString();
                node.ObjectCategory = r["rotnodekategori"].ToString();
                node.NodeType = r["rotnodetype"].ToString();
                node.ObjectCatType = r["rotnodevariant"].ToString();
                node.NodeLevel = Convert.ToInt32(r["rotnodenivaa"].ToString());
                node.NodeCode = r["rotnodekode"].ToString();
                node.ShowList = true;
                node.DspName = r["rotnodenavn_" + cStartData.LangSuffix].ToString();
                node.NodeIconName = r["icon1"].ToString();

                if (r["canexpand"].ToString() == "J")
                {
                    node.CanExpand = true;
                }
                else
                {
                    node.CanExpand = false;
                }
                cJTTreeView treeview = new cJTTreeView();
                treeview.Name = "cTree";
                treeview.ShowLines = false;
                treeview.Dock = DockStyle.Fill;
                treeview.BorderStyle = BorderStyle.None;
                treeview.PathSeparator = ".";
                treeview.JTImageList = new cJTImageList();
                treeview.AddNodeToJTTreeView(node);

                string s_repname = "";
                string s_repheader = "";
                string s_output = "";
                string s_exportpath = "";
                string s_exportformat = "";
                bool b_landscape = false;
                ArrayList a_wherepanquery = new ArrayList();
                ArrayList a_sortincludepanquery = new ArrayList();

                DialogResult di_return;

                using (cJTSpecialReportWizard wizard = new cJTSpecialReportWizard())
                {
                    wizard.ShowDialog();
                    a_sortincludepanquery = wizard.SortIncludeQuery;
                    a_wherepanquery = wizard.WhereQuery;
                    s_repname = wizard.ReportName;
                    s_repheader = wizard.ReportHeader;
                    s_output = wizard.Output;
                    s_exportformat = wizard.ExportFormat;
                    s_exportpath = wizard.ExportPath;
                    if (wizard.RepOrientation == "Landscape")
                    {
                        b_landscape = true;
                    }
                    di_return = wizard.DialogResult;
                }

                if (di_return == DialogResult.OK)
                {
                    s_return = StartReport(s_repname, s_repheader, s_output, b_landscape,
                        s_exportformat, s_exportpath, a_wherepanquery, a_sortincludepanquery);

                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                }
            }
            catch (cDBException de)
            {
                cUserMessage.ShowMessage(de.JTMessage);
            }
            catch (Exception e)
            {
                cUserMessage.ShowMessage(e.Message);
            }
        }

        /// <summary>
        /// Starts a report chosen by markers in its name, tested with IndexOf in this order, so a
        /// marker may appear anywhere: LR_ list reports, FILE_ stored files, CRAP resource forms,
        /// LRAP list reports and PRAP pivot reports. Every other name gets a template or detail
        /// report built on a background worker. The result is "OK" or the error text; ReportWizard
        /// and ReportFavourites throw a non-OK text as a cDBException.
        /// </summary>
        private string StartReport(string s_repname, string s_repheader, string s_output, bool b_landscape, string s_exportformat, string s_exportpath,
                                    ArrayList a_wherepanquery, ArrayList a_sortincludepanquery)
        {
            bool b_no_wait_form = false;
            if (b_no_wait_form)
            {
                frm_wait = new JTWaitForm(cJTApplicationText.GetUserMessage("LOADINGREPORT"));
            }
            else
            {
                frm_wait = new JTWaitForm(cJTApplicationText.GetUserMessage("LOADINGREPORT"));
            }

            frm_wait.jtcancelevent += frm_wait_jtcancel;
            string s_return = "OK";
            try
            {
                // Refresh paints the wait form at once, before the report work that follows blocks
                // the UI thread.
                frm_wait.Show();
                frm_wait.Refresh();

                if (s_repname.IndexOf("LR_") > -1)
                {
                    //Dette er en liste-rapport. Den kjøres ved å kalle Listen for denne kategorien
                    string s_objid = "0";
                    // List reports are stored as user queries of category USRREP whose objvariant
                    // equals the report name. The indeks found, or "0" when there is none, loads
                    // the query that the list window runs with the panel filters.
                    s_return = activeconn.GetText("select indeks from brukersporringer where kategori = 'USRREP' and objvariant = '" + SqlText(s_repname) + "'", ref s_objid);
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }

                    cUserQuery theQuery = new cUserQuery(activeconn, s_objid);
                    if (theQuery.QueryFound)
                    {
                        DataRow dr = theQuery.DSObject.Tables["brukersporringer"].Rows[0];
                        cNodeType jtnode = new cNodeType(activeconn, dr, dr.Table.TableName);
                        cJTRibbonFormWindow frmchildWindow = new cJTRibbonFormWindow();
                        frmchildWindow.InitializeRibbonForm("LISTREP");
                        frmchildWindow.AddListReport(activeconn, a_wherepanquery, a_sortincludepanquery, jtnode);
                        frmchildWindow.AddRibbon();
                        if (cStartData.ShowAllWindowsAsDialog == "J")
                        {
                            frmchildWindow.ShowDialog();
                            frmchildWindow.Dispose();
                            frmchildWindow = null;
                        }
                        else
                        {
                            frmchildWindow.Show();
                            frmchildWindow = null;
                        }
                    }
                }
                else if (s_repname.IndexOf("FILE_") > -1)
                {
                    //Fil som har vært importert eller som skal eksporteres    
                    string s_id = "0";
                    // For FILE_ reports, the query's SQLText holds a file path. An existing file
                    // is started through cFunctions.StartExportedReport; otherwise CANNONTFINDFILE
                    // is shown with the path.
                    s_return = activeconn.GetText("select indeks from brukersporringer where kategori = 'USRREP' and objvariant = '" + SqlText(s_repname) + "'", ref s_id);
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }

                    cUserQuery changedObj = new cUserQuery(activeconn, s_id);
                    if (changedObj.QueryFound)
                    {
                        string s_path = changedObj.SQLText;
                        if (File.Exists(s_path))
                        {
                            cFunctions.StartExportedReport(s_path);
                        }
                        else
                        {
                            cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("CANNONTFINDFILE") + " " + s_path);
                        }

                    }
                }
                else if (s_repname.IndexOf("CRAP") > -1)
                {
                    // Only CRAP_RES and CRAP_PLA are known; other CRAP names open nothing.
                    if (s_repname == "CRAP_RES")
                    {
                        cPersKatUseForm frmcatresuse;
                        frmcatresuse = new cPersKatUseForm(activeconn, a_wherepanquery, a_sortincludepanquery);
                        if (frmcatresuse != null && !frmcatresuse.IsDisposed)
                        {
                            if (cStartData.ShowAllWindowsAsDialog == "J")
                            {
                                frmcatresuse.ShowDialog();
                                frmcatresuse.Dispose();
                                frmcatresuse = null;
                            }
                            else
                            {
                                frmcatresuse.Show();
                                frmcatresuse = null;
                            }
                        }
                    }
                    else if (s_repname == "CRAP_PLA")
                    {
                        //Resource plan
                        cJTResPlanWindow resplanw = new cJTResPlanWindow(activeconn, a_wherepanquery, a_sortincludepanquery);
                        if (resplanw != null && !resplanw.IsDisposed)
                        {
                            if (cStartData.ShowAllWindowsAsDialog == "J")
                            {
                                resplanw.ShowDialog();
                                resplanw.Dispose();
                                resplanw = null;
                            }
                            else
                            {
                                resplanw.Show();
                                resplanw = null;
                            }
                        }
                    }
                }
                else if (s_repname.IndexOf("LRAP") > -1)
                {
                    //List-report
                    object[] obj_param = new object[] { s_repname, s_repheader, s_output, s_exportformat, s_exportpath, a_wherepanquery, a_sortincludepanquery };

                    // List reports close the wait form before cJTListReports is constructed, and
                    // that constructor does the report work.
                    if (!b_no_wait_form)
                    {
                        frm_wait.Close();
                    }
                    cJTListReports gendlbrep = new cJTListReports(activeconn, obj_param);
                }
                else if (s_repname.IndexOf("PRAP") > -1)
                {
                    //Pivottable-report
                    object[] obj_param = new object[] { s_repname, s_repheader, s_output, s_exportformat, s_exportpath, a_wherepanquery, a_sortincludepanquery };
                    cJTPivotGridReports gendlbrep = new cJTPivotGridReports(activeconn, obj_param);
                }
                else
                {
                    // b_no_wait_form becomes true here, so the finally block leaves the wait form
                    // open while the worker builds the report. Its cancel button still reaches
                    // frm_wait_jtcancel.
                    b_no_wait_form = true;
                    bgw_genreport = new BackgroundWorker();
                    bgw_genreport.WorkerReportsProgress = true;
                    bgw_genreport.DoWork += new DoWorkEventHandler(bgw_genreport_DoWork);
                    bgw_genreport.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgw_genreport_RunWorkerCompleted);
                    bgw_genreport.ProgressChanged += new ProgressChangedEventHandler(bgw_genreport_ProgressChanged);

                    // The array order is a contract with bgw_genreport_DoWork, which unpacks it by
                    // index: name, header, output, landscape flag, export format, export path,
                    // where list, sort list. Changing the order breaks its casts.
                    object[] obj_param = new object[] { s_repname, s_repheader, s_output, b_landscape,
                            s_exportformat, s_exportpath, a_wherepanquery, a_sortincludepanquery };

                    bgw_genreport.RunWorkerAsync(obj_param);
                }
            }
            catch (cDBException de)
            {
                s_return = de.JTMessage;
            }
            catch (Exception e)
            {
                s_return = e.Message;
            }
            finally
            {
                if (!b_no_wait_form)
                {
                    frm_wait.Close();
                }
            }
            return s_return;
        }

        /// <summary>
        /// Cancel from the wait form: closes the form. When a report worker exists, it also
        /// requests cancellation, disposes and clears the worker, and cancels the running command
        /// on activeconn.
        /// </summary>
        private void frm_wait_jtcancel(object sender, EventArgs e)
        {
            if (frm_wait != null)
            {
                frm_wait.Close();
            }
            if (bgw_genreport != null)
            {
                bgw_genreport.CancelAsync();
                bgw_genreport.Dispose();
                bgw_genreport = null;
                activeconn.Cancel();
            }
        }

        private void bgw_genreport_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Result of bgw_genreport_DoWork. reptype is "Detail", "Templet" or "Other", or empty when
        /// no report was built, and rep holds the report or null.
        /// </summary>
        struct RepResult
        {
            public string reptype;
            public object rep;
        }

        /// <summary>
        /// Boxed report settings expected in EventReportParams for ShowReportFromWizard. The fields
        /// match StartReport's parameters one to one.
        /// </summary>
        public struct StructRepParams
        {
            public string s_repname;
            public string s_repheader;
            public string s_output;
            public bool b_landscape;
            public string s_exportformat;
            public string s_exportpath;
            public ArrayList a_wherepanquery;
            public ArrayList a_sortincludepanquery;
        }

        private void SendRepEmail(MemoryStream msRepPDF, string s_toaddress, string s_repname)
        {
            try
            {
                if (s_toaddress != null && s_toaddress.Length > 0 && s_toaddress.IndexOf("@") > 0)
                {
                    EMailManagement.MailBase.GARDETOMailMessage jemail = new EMailManagement.MailBase.GARDETOMailMessage(s_toaddress, s_toaddress);
                    jemail.AddAttachment(msRepPDF, s_repname + ".pdf");
                    jemail.SetSubject(s_repname);
                    jemail.AddNewLineToBody(cJTApplicationText.GetUserMessage("DRAVORIAREPORTINCLUDED"));
                    jemail.AddNewLineToBody("");
                    jemail.AddNewLineToBody("");
                    jemail.AddNewLineToBody(cJTApplicationText.GetUserMessage("AUTOMATICEMAILFROMDRAVORIA"));

                    new EMailManagement.MailBase.GARDETOSmtpClient().SendEMail(jemail.JTMail);
                    cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("EMAILSENT"));
                }
                else
                {
                    cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("RECIPIANTADDRESSINVALID"));
                }
            }
            catch (cDBException de)
            {
                cUserMessage.ShowMessage(de.JTMessage);
            }
            catch (Exception e)
            {
                cUserMessage.ShowMessage(e.Message);
            }
        }

        /// <summary>
        /// Starts the exported file and waits until the started process is idle for input. Any
        /// exception from Start or WaitForInputIdle, e.g. for a process without a window, is
        /// ignored.
        /// </summary>
        private void StartExportedReport(string path)
        {
            Process reportprocess = new Process();
            try
            {
                reportprocess.StartInfo.FileName = path;
                reportprocess.Start();
                reportprocess.WaitForInputIdle();
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Runs on the worker thread and turns the packed parameters back into typed values. Names
        /// starting with DET_ build a detail report through cJTDetailReportForm in "ReturnReport"
        /// mode; other names go to GenerateReport. RAP_RCM_DET builds an analysis report when
        /// GenerateReport returns null. e.Result ends as a RepResult in every case, replacing the
        /// earlier assignment of the detail report.
        /// </summary>
        private void bgw_genreport_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] obj_param = (object[])e.Argument;

            string s_repname = obj_param[0].ToString();
            string s_repheader = obj_param[1].ToString();
            string s_output = obj_param[2].ToString();
            bool b_landscape = (bool)obj_param[3];
            string s_exportformat = obj_param[4].ToString();
            string s_exportpath = obj_param[5].ToString();
            ArrayList a_wherepanquery = (ArrayList)obj_param[6];
            ArrayList a_sortincludepanquery = (ArrayList)obj_param[7];
            Hashtable ht = new Hashtable();
            RepResult resrep;
            resrep.reptype = "";

            if (s_repname.StartsWith("DET_"))
            {
                cJTDetailReportForm frmdetform = new cJTDetailReportForm(activeconn, (ArrayList)null, "ReturnReport", b_landscape, s_repname, s_repheader,
                        a_wherepanquery, a_sortincludepanquery, ht);

                if (frmdetform.DetReport != null)
                {
                    cJTReportTemplet drep = frmdetform.DetReport;
                    drep.ExportFormat = s_exportformat;
                    drep.ExportPath = s_exportpath;
                    drep.Output = s_output;
                    drep.ReportTextHeader = s_repheader;
                    e.Result = drep;
                    resrep.rep = drep;
                    resrep.reptype = "Detail";
                }
                else
                {
                    resrep.rep = null;
                }
            }
            else
            {
                cJTReportTemplet rep = cJTReports.GenerateReport(s_repname, s_repheader, a_wherepanquery, a_sortincludepanquery);
                if (rep != null)
                {
                    rep.ExportFormat = s_exportformat;
                    rep.ExportPath = s_exportpath;
                    rep.Output = s_output;
                    rep.ReportTextHeader = s_repheader;
                    resrep.rep = rep;
                    resrep.reptype = "Templet";
                }
                else
                {
                    if (s_repname == "RAP_RCM_DET") //Analyse av hendelser
                    {
                        resrep.rep = new AnalysisReport(s_repheader, a_wherepanquery, a_sortincludepanquery);
                        resrep.reptype = "Other";
                    }
                    else
                    {
                        resrep.rep = null;
                    }
                }
            }
            e.Result = resrep;
        }

        /// <summary>
        /// Carries out one event for one node. s_event is split at its first underscore:
        /// "NewRel_DefectJob" gives method "NewRel" and parameter "DefectJob", while "Get" or "_X"
        /// keep the whole text as method with an empty parameter. A few branches compare the whole
        /// s_event instead, so their event must match exactly. The result names what the caller
        /// does next, e.g. "Finished", "NodeDeleted" or "CallForm_&lt;form&gt;". Only cDBException
        /// is caught here.
        /// </summary>
        public string DecodeJTEvent(string s_event, cNodeType jtnode, out cNodeType ret_node)
        {
            string s_return = "OK";
            string s_result = "Finished";
            ret_node = null;

            try
            {
                string s_method = s_event;
                string s_jobid = null;
                int i_pos = s_event.IndexOf("_");
                if (i_pos > 0)
                {
                    s_method = s_event.Substring(0, i_pos);
                    s_jobid = s_event.Substring(i_pos + 1);
                }
                else
                {
                    s_jobid = "";
                }

                // Get and ShowDialog keep the whole event after "CallForm_". "ShowDialog_X"
                // becomes "CallForm_ShowDialog_X", and PerformOneEvent later replaces ShowDialog
                // with Get, so the form opens modally for "Get_X".
                if (s_method == "Get")
                {
                    s_result = "CallForm_" + s_event;
                }
                else if (s_method == "ShowDialog")
                {
                    s_result = "CallForm_" + s_event;
                }
                else if (s_method == "GetPropView")
                {
                    // Changes ObjectCatType on the caller's node itself, so the node stays marked
                    // PROPERTYVIEW after the event.
                    jtnode.ObjectCatType = "PROPERTYVIEW";
                    s_result = "CallForm_Get";
                }
                else if (s_method == "ShowObject")
                {
                    if (jtnode != null)
                    {
                        s_result = this.ShowObject(jtnode);
                    }
                }
                else if (s_method == "ShowResources")
                {
                    s_result = this.ShowResources(s_jobid);
                }
                else if (s_method == "ShowInMap") //Base map
                {
                }
                else if (s_method == "VisTimeliste")
                {
                    // The same pattern recurs below: a modal form is disposed as soon as it
                    // closes, and a modeless one is shown and left to close on its own.
                    string s_ans = "Finished";
                    cTimeListeForm frm_timeliste;
                    frm_timeliste = new cTimeListeForm(activeconn, "");
                    if (frm_timeliste != null && !frm_timeliste.IsDisposed)
                    {
                        if (cStartData.ShowAllWindowsAsDialog == "J")
                        {
                            frm_timeliste.ShowDialog();
                            frm_timeliste.Dispose();
                            frm_timeliste = null;
                        }
                        else
                        {
                            frm_timeliste.Show();
                            frm_timeliste = null;
                        }
                    }
                    s_result = s_ans;
                }
                else if (s_method == "ShowLastPerformedQuery")
                {
                    // Opens the SQL window on the last search query, with the list and table last
                    // shown in a list grid.
                    cJTRunSQL frmrunsql = new cJTRunSQL(cDBSearch.LastQuery)
                    {
                        ListName = cJTListGrid.LastShownListType,
                        TableName = cJTListGrid.LastShownTableName,
                    };
                    frmrunsql.ShowDialog();
                    frmrunsql.Dispose();
                }
                else if (s_method == "EditUserDefReport")
                {
                    cJTRunSQL frmrunsql = new cJTRunSQL(jtnode);
                    frmrunsql.ShowDialog();
                    frmrunsql.Dispose();
                }
                else if (s_method == "CopyDataList")
                {
                    // Only nodes from a KODE_DL list are copied. The node code is taken as a user
                    // query id and opened in the SQL window.
                    if (jtnode.FromListType == "KODE_DL")
                    {
                        string queryId = jtnode.NodeCode;
                        cNodeType userQuery = new cNodeType() { NodeCode = queryId, ObjectCategory = "USERQUERY", NodeType = "USERQUERY" };
                        cJTRunSQL frmrunsql = new cJTRunSQL(userQuery);
                        frmrunsql.ShowDialog();
                        frmrunsql.Dispose();
                    }
                }
                else if (s_method == "VisPersKatBruk")
                {
                    string s_ans = "Finished";
                    cPersKatUseForm frmvpkb;
                    ArrayList pan_wq = new ArrayList();
                    ArrayList pan_sq = new ArrayList();

                    frmvpkb = new cPersKatUseForm(activeconn, pan_wq, pan_sq);
                    if (frmvpkb != null && !frmvpkb.IsDisposed)
                    {
                        if (cStartData.ShowAllWindowsAsDialog == "J")
                        {
                            frmvpkb.ShowDialog();
                            frmvpkb.Dispose();
                            frmvpkb = null;
                        }
                        else
                        {
                            frmvpkb.Show();
                            frmvpkb = null;
                        }
                    }
                    s_result = s_ans;
                }
                else if (s_method == "RegKvittSkjema")
                {
                    // An empty KVSKJ node opens an object window in "New" mode.
                    cNodeType n = new cNodeType();
                    n.NodeCode = "";
                    n.ObjectCatType = "";
                    n.NodeProperty1 = "";
                    n.NodeProperty2 = "";
                    n.NodeProperty3 = "";
                    n.ObjectCategory = "KVSKJ";

                    cObjectWindow framnew;
                    framnew = new cObjectWindow(cActiveConn.ActiveConn, n, "New");
                    if (framnew != null && !framnew.IsDisposed)
                    {
                        if (cStartData.ShowAllWindowsAsDialog == "J")
                        {
                            framnew.ShowDialog();
                            framnew.Dispose();
                            framnew = null;
                        }
                        else
                        {
                            framnew.Show();
                            framnew = null;
                        }
                    }
                }
                else if (s_method == "RegMyResUse")
                {
                    // The result is "CalendarItemAdded" when RegistrateMyResources returns "OK",
                    // and "Finished" otherwise.
                    cJTNewResource jte = new cJTNewResource(activeconn);
                    if (jte.RegistrateMyResources() == "OK")
                    {
                        s_result = "CalendarItemAdded";
                    }
                    else
                    {
                        s_result = "Finished";
                    }
                }
                else if (s_method == "RegAOSFeedback")
                {
                    cJTRegAOSFeedBack jte = new cJTRegAOSFeedBack(activeconn);
                    if (jte.RegAOSFeedBack(jtnode.JSCode) == "OK")
                    {
                        s_result = "Finished";
                    }
                }
                else if (s_method == "ShowRev")
                {
                    s_result = ShowRevision(jtnode);
                }
                else if (s_method == "LagerTelling")
                {
                    using (SeldaNex.Dialogbilder.LagerTelling fj = new SeldaNex.Dialogbilder.LagerTelling(jtnode))
                    {
                        fj.ShowDialog();
                    }
                }
                else if (s_method == "ShowJobSpes")
                {
                    // Opens the node's job specification (JSCode) through a nested PerformOneEvent
                    // "Get". That call takes the CallForm path and, as a side effect, sets
                    // b_firstnode to false.
                    cNodeType jobSpes = new cNodeType();
                    jobSpes.NodeCode = jtnode.JSCode;
                    jobSpes.NodeType = "JOBBSPES";
                    jobSpes.ObjectCategory = "JS";
                    jobSpes.ObjectCatType = "JS";
                    jobSpes.ObjectCatType2 = "JS";

                    PerformOneEvent("Get", jobSpes);
                    s_result = "Finished";
                }
                else if (s_method == "GenJobPlanJS")
                {
                    JobPlanGeneration.Controller.JobPlanGenerationController.GenerateJobPlanJS(activeconn, jtnode.JSCode);
                    s_result = "Finished";
                }
                else if (s_event == "Fetch_Projects")
                {
                    JTWaitForm frmWait = new JTWaitForm(cJTApplicationText.GetUserMessage("FETCHINGPROJECTS"), true);
                    try
                    {
                        frmWait.Show();
                        frmWait.Refresh();
                        if (!cStartData.CheckUpdatePriv("prosjekt"))
                        {
                            throw new Exception(cJTApplicationText.GetUserMessage("NOTPRIV"));
                        }
                    }
                    finally
                    {
                        frmWait.Close();
                    }
                }
                else if (s_event == "Fetch_ProjectsNISOko")
                {
                    JTWaitForm frmWait = new JTWaitForm(cJTApplicationText.GetUserMessage("FETCHINGPROJECTS"), true);
                    try
                    {
                        frmWait.Show();
                        frmWait.Refresh();
                        if (cStartData.CheckUpdatePriv("prosjekt"))
                        {
                            s_return = cIntegrationVisma.GetNISOkoProjects(activeconn);
                            if (s_return != "OK")
                            {
                                throw new Exception(s_return);
                            }
                        }
                        else
                        {
                            throw new Exception(cJTApplicationText.GetUserMessage("NOTPRIV"));
                        }
                    }
                    finally
                    {
                        frmWait.Close();
                    }
                }
                else if (s_event == "Fetch_SparePartsNISOko")
                {
                    JTWaitForm frmWait = new JTWaitForm(cJTApplicationText.GetUserMessage("FETCHINGSPAREPARTS"), true);
                    try
                    {
                        frmWait.Show();
                        frmWait.Refresh();
                        if (cStartData.CheckUpdatePriv("lager"))
                        {
                            s_return = cIntegrationVisma.GetNISOkoSpareParts(activeconn);
                            if (s_return != "OK")
                            {
                                throw new Exception(s_return);
                            }
                        }
                        else
                        {
                            throw new Exception(cJTApplicationText.GetUserMessage("NOTPRIV"));
                        }
                    }
                    finally
                    {
                        frmWait.Close();
                    }
                }
                else if (s_method == "ShowStatisticsJS")
                {
                    cNodeType jobSpes = new cNodeType();
                    jobSpes.NodeCode = jtnode.JSCode;
                    jobSpes.NodeType = "JOBBSPES";
                    jobSpes.ObjectCategory = "JS";
                    jobSpes.ObjectCatType = "STAT";
                    jobSpes.ObjectCatType2 = "STAT";

                    PerformOneEvent("Get", jobSpes);
                    s_result = "Finished";
                }
                else if (s_method == "CreateJSRevision")
                {
                    cJobSpes.CreateJobSpesRevision(activeconn, jtnode.JSCode);
                    s_result = "Finished";
                }
                else if (s_method == "JobPlan")
                {
                }
                else if (s_method == "SetCheckOutPath")
                {
                    cDocForm.SetCheckOutPath(this.activeconn);
                }
                else if (s_method == "ShowEquip")
                {
                    cNodeType equip = new cNodeType();
                    equip.NodeCode = jtnode.ParentNodeCode;
                    equip.NodeType = "UTSTYR";
                    equip.ObjectCategory = "U";
                    equip.ObjectCatType = "";
                    equip.ObjectCatType2 = "";

                    PerformOneEvent("Get", equip);
                    s_result = "Finished";
                }
                else if (s_method == "New")
                {
                    // Some new objects are created directly by Egenskapsbilder.NewObject, which
                    // gives "NodeUpdated". Otherwise "CallForm_" plus the whole event, such as
                    // "New_REPForm", opens an object window in that mode.
                    if (SeldaNex.Egenskapsbilder.Egenskapsbilder.NewObject(s_event, jtnode))
                    {
                        s_result = "NodeUpdated";
                    }
                    else
                    {
                        s_result = "CallForm_" + s_event;

                    }
                }
                else if (s_method == "NewDBDoc")
                {
                }
                else if (s_method == "NewRel")
                {
                    s_result = AddRelation(jtnode, s_jobid);
                }
                else if (s_method == "AnleggKortSkrivUt")
                {
                    // The three print events here build a one-node list with NodeProperty1
                    // "SHOWREPORT". The cJTDetailReportForm constructor then previews the report,
                    // and the form object is not kept.
                    ArrayList tvAr = new ArrayList();

                    cNodeType enode = new cNodeType();
                    enode.ObjectCategory = "UTEANL";
                    enode.NodeCode = jtnode.NodeCode;
                    enode.ObjectCatType = "ANLKORT";
                    enode.NodeProperty1 = "SHOWREPORT";
                    tvAr.Add(enode);

                    new cJTDetailReportForm(activeconn, tvAr, "Preview", false, null, jtnode.NodeName);
                }
                else if (s_method == "EBYBest")
                {
                    ArrayList tvAr = new ArrayList();

                    cNodeType enode = new cNodeType();
                    enode.NodeType = "EBYBEST";
                    enode.ObjectCategory = "J";
                    enode.NodeCode = jtnode.NodeCode;
                    enode.ObjectCatType = "EBYBEST";
                    enode.NodeProperty1 = "SHOWREPORT";
                    tvAr.Add(enode);

                    new cJTDetailReportForm(activeconn, tvAr, "Preview", false, null, jtnode.NodeName);
                }
                else if (s_method == "EBYTiltak")
                {
                    ArrayList tvAr = new ArrayList();

                    cNodeType enode = new cNodeType();
                    enode.NodeType = "T274TILTAK";
                    enode.ObjectCategory = "TILTAK";
                    enode.NodeCode = jtnode.NodeCode;
                    enode.ObjectCatType = "REPORT";
                    enode.NodeProperty1 = "SHOWREPORT";
                    tvAr.Add(enode);

                    new cJTDetailReportForm(activeconn, tvAr, "Preview", false, null, jtnode.NodeName);
                }
                else if (s_method == "AddArticleSpecial")
                {
                    using (SeldaNex.Dialogbilder.AddSpecialArticle fan = new SeldaNex.Dialogbilder.AddSpecialArticle(jtnode.NodeCode))
                    {
                        fan.ShowDialog();
                    }
                }
                else if (s_method == "RegPlannedCost")
                {
                    using (SeldaNex.Dialogbilder.AddInvoiceForm facach = new SeldaNex.Dialogbilder.AddInvoiceForm(jtnode, s_method))
                    {
                        if (facach.ShowDialog() == DialogResult.OK)
                        {
                            s_result = "NodeAdded";
                        }
                    }
                }
                else if (s_method == "RegInvoice")
                {
                    using (SeldaNex.Dialogbilder.AddInvoiceForm facach = new SeldaNex.Dialogbilder.AddInvoiceForm(jtnode, s_method))
                    {
                        if (facach.ShowDialog() == DialogResult.OK)
                        {
                            s_result = "NodeAdded";
                        }
                    }
                }
                else if (s_method == "CreateNewTre")
                {
                    using (SeldaNex.Dialogbilder.AddNewTree nyt = new SeldaNex.Dialogbilder.AddNewTree(jtnode.NodeCode))
                    {
                        if (nyt.ShowDialog() == DialogResult.OK)
                        {
                            s_result = "NodeAdded";
                        }
                    }
                }
                else if (s_method == "AddBruksrett")
                {
                    // AddBruksrett opens the same AddSpecialArticle dialog as AddArticleSpecial,
                    // with the node code as argument.
                    using (SeldaNex.Dialogbilder.AddSpecialArticle fabr = new SeldaNex.Dialogbilder.AddSpecialArticle(jtnode.NodeCode))
                    {
                        fabr.ShowDialog();
                    }
                }
                else if (s_method == "AddProGroundFromMatrikkel")
                {
                    // A ground property is created from the node and saved. It is then opened
                    // through a new cJTEvent on the default connection, which leaves this
                    // instance's batch state untouched.
                    WELDEBEX.Objektklasser.GrunnEiendom newProGround = new WELDEBEX.Objektklasser.GrunnEiendom(jtnode, "NewFromMatrikkel");
                    newProGround.Save();
                    cNodeType gpNode = new cNodeType();
                    gpNode.ObjectCategory = "PROGROUND";
                    gpNode.NodeCode = newProGround.ProGroundCode;

                    newProGround = null;

                    ArrayList tvAr = new ArrayList();
                    tvAr.Add(gpNode);
                    cJTEvent jte = new cJTEvent();

                    jte.PerformEvent("Get", tvAr);
                }
                else if (s_method == "AddProGroundRel")
                {
                    // On OK, each chosen ground code becomes a new proproground row paired with
                    // the node's code, in the DataSet that holds the node's row. Nothing is saved
                    // here. Without that table in the node's DataSet, the choice is dropped.
                    using (SeldaNex.Dialogbilder.AddNewProGround fnp = new SeldaNex.Dialogbilder.AddNewProGround(this.dataval_object))
                    {
                        if (fnp.ShowDialog() == DialogResult.OK)
                        {
                            if (jtnode.NodeRow != null && jtnode.NodeRow.Table.DataSet != null && jtnode.NodeRow.Table.DataSet.Tables.Contains("proproground"))
                            {
                                DataTable dt = jtnode.NodeRow.Table.DataSet.Tables["proproground"];
                                ArrayList al_proground = fnp.ChosenProGrounds;
                                if (al_proground.Count > 0)
                                {
                                    for (int i = 0; i < al_proground.Count; i++)
                                    {
                                        DataRow cdr = dt.NewRow();
                                        cdr["proground_code"] = al_proground[i].ToString();
                                        cdr["pro_code"] = jtnode.NodeCode;
                                        dt.Rows.Add(cdr);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (s_method == "AddPersons")
                {
                    // Opens the scheduler to find people for the node, starting at the node's
                    // date.
                    cJTSchedulerForm frmscheduler = new cJTSchedulerForm(activeconn, "FindResources", "ALLPERS", true, jtnode.NodeDate, jtnode.NodeCode);
                    frmscheduler.ShowDialog();
                    frmscheduler.Dispose();
                }
                else if (s_method == "ResetStartPage")
                {
                    // Hides the user's start page by renaming the user's rows with indeks 111 to
                    // 119 (both bounds exclusive) to the upper-case name plus "_OLD". A user ABC
                    // becomes ABC_OLD.
                    s_return = HelpClasses.RunUpdateCommand("update brukersporringer set brukerid = '" + SqlText(cStartData.JTUser.ToUpper()) + "_OLD' where brukerid = '" + SqlText(cStartData.JTUser.ToUpper()) + "' and indeks > 110 and indeks < 120");
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                }
                else if (s_method == "FetchPrevUserStartPage")
                {
                    // Restores the renamed start page only when the user has no rows in that range
                    // now, so a start page built since the reset is not overwritten.
                    int i_num = HelpClasses.GetDBInt("select count(*) from brukersporringer where brukerid = '" + SqlText(cStartData.JTUser) + "' and indeks > 110 and indeks < 120");
                    if (i_num == 0)
                    {
                        s_return = HelpClasses.RunUpdateCommand("update brukersporringer set brukerid = '" + SqlText(cStartData.JTUser.ToUpper()) + "' where brukerid = '" + SqlText(cStartData.JTUser.ToUpper()) + "_OLD' and indeks > 110 and indeks < 120");
                        if (s_return != "OK")
                        {
                            throw new cDBException(s_return);
                        }
                    }
                }
                else if (s_method == "GARDETOShowSetup")
                {
                    using (GARDETONodeSetup isysetup = new GARDETONodeSetup(jtnode))
                    {
                        isysetup.ShowDialog();
                    }
                }
                else if (s_event == "PrintTaskProc")
                {
                    string repheader = "";
                    ArrayList nodes = new ArrayList();
                    nodes.Add(jtnode);

                    // Previews the STDSKJBESKR report for this node alone, with an empty header
                    // and no export.
                    cJTReportTemplet rep = cJTReports.GenerateReport("STDSKJBESKR", repheader, nodes, null);
                    rep.ExportFormat = "";
                    rep.ExportPath = "";
                    rep.Output = "Preview";
                    rep.ReportTextHeader = repheader;

                    rep.JTShowPreview();
                }
                else if (s_method == "NewWizard")
                {
                    s_result = ShowWizard(jtnode, s_jobid);
                }
                else if (s_method == "NewFolder")
                {
                    // NewFolder gets the whole event, since AddNewFolder tells folder kinds apart
                    // by the full name. NewObject gets only the parameter, which is the category.
                    s_result = AddNewFolder(s_event, jtnode);
                }
                else if (s_method == "NewObject")
                {
                    s_result = AddNewObject(s_jobid, jtnode);
                }
                else if (s_method == "JobEvent")
                {
                    // thisnode is the same object as jtnode. A JS node is changed in place to
                    // category J with ObjectCatType2 "B", and the caller's node keeps that change.
                    cNodeType thisnode = jtnode;
                    if (jtnode != null && jtnode.ObjectCategory == "JS")
                    {
                        thisnode.ObjectCatType2 = "B";
                        thisnode.ObjectCategory = "J";
                    }
                    if (thisnode != null && thisnode.ObjectCategory == "J")
                    {
                        // The job event runs in a transaction handled here. "Cancel" rolls back,
                        // and a result containing "NodeUpdated" commits. When
                        // cStartData.WizardForFastOp is "J", it commits only if the wizard created
                        // its object or there is no wizard. Any other result becomes
                        // "CallForm_<result>", and this method neither commits nor rolls back.
                        activeconn.BeginTransaction();
                        s_return = cJob.DecodeJobEvent(activeconn, ref thisnode, s_jobid, false, false, null);
                        if (s_return == "Cancel")
                        {
                            activeconn.Rollback();
                            s_result = "Finished";
                        }
                        else if (s_return.IndexOf("NodeUpdated") > -1)
                        {
                            string s_package_answer = "";
                            // These two answers open the job package dialog after the commit or
                            // rollback, with the answer and the parameter passed to it.
                            if (s_return == "NodeUpdated_JobRelNotAdded" || s_return == "NodeUpdated_JobRelExists")
                            {
                                s_package_answer = s_return;
                            }

                            if (cStartData.WizardForFastOp != null && cStartData.WizardForFastOp == "J")
                            {
                                s_return = ShowWizard(thisnode, "JobEvent_" + s_jobid);
                                if (s_return == "ObjectCreated")
                                {
                                    activeconn.Commit();
                                    s_result = "NodeUpdated";
                                }
                                else if (s_return == "NoWizard")
                                {
                                    activeconn.Commit();
                                    s_result = "NodeUpdated";
                                }
                                else
                                {
                                    activeconn.Rollback();
                                    s_result = "Finished";
                                }
                            }
                            else
                            {
                                activeconn.Commit();
                                s_result = "NodeUpdated";
                            }

                            if (s_package_answer.Length > 0)
                            {
                                using (cJobPackage frmpackage = new cJobPackage(activeconn, thisnode.NodeCode, thisnode.JSCode, thisnode.NodeDate, s_package_answer, s_jobid))
                                {
                                    frmpackage.ShowDialog();
                                }
                            }

                            // Automatic e-mail is checked after the commit, on a freshly loaded
                            // job on the application-wide connection.
                            if (s_result == "NodeUpdated")
                            {
                                int parentId;
                                Int32.TryParse(jtnode.ParentNodeCode, out parentId);
                                cObjectForm.CheckAutoSendEMail(new cJob(cActiveConn.ActiveConn, thisnode.NodeCode));
                            }
                        }
                        else
                        {
                            s_result = "CallForm_" + s_return;
                        }
                    }
                }
                else if (s_method.StartsWith("ISYETOOL"))
                {
                    s_result = "Finished";
                }
                else if (s_method == "ShowList")
                {
                    if (jtnode != null)
                    {
                        jtnode.NodeEvent = s_event;
                    }

                    //s_jobid indicates a listtype, check if window or explorer mode
                    if (ShowListInWindow || s_jobid == "JOBPLANFORJOB" || (jtnode != null && jtnode.ShownIn == "ctl_list"))
                    {
                        string listtype = "List";
                        cNodeType externalNode = new cNodeType();
                        // EXTERNALDATA lists read the user query id after a 13-character prefix:
                        // "EXTERNALDATA_42" gives 42. The query's SQL and object type are copied
                        // onto a new EXTERNAL node.
                        if ((s_jobid != null) && s_jobid.IndexOf("EXTERNALDATA") > -1)
                        {
                            listtype = "List";
                            externalNode.NodeType = "USERQUERY";
                            if (s_jobid.Length > 13)
                            {
                                externalNode.NodeCode = s_jobid.Substring(13);
                            }
                            if (externalNode.NodeCode.Length > 0)
                            {
                                cUserQuery userquery = new cUserQuery(activeconn, externalNode.NodeCode);
                                externalNode.SQLText = userquery.SQLText;
                                externalNode.ObjTable = userquery.ObjectTypeName;
                            }
                            // The event is the one set on jtnode above, also when there is no
                            // node.
                            externalNode.NodeEvent = s_event;
                            externalNode.ShownIn = "ctl_list";
                            externalNode.ObjectCategory = "EXTERNAL";
                            externalNode.ObjectCatType = "EXTERNAL";
                        }
                        else
                        {
                            externalNode = jtnode;
                        }

                        // A node whose CalledFromObject is "IsMainForm" opens the list window in
                        // that mode, and always modally.
                        bool b_isMDIChildExplorer = false;
                        if (jtnode != null && jtnode.CalledFromObject != null && jtnode.CalledFromObject == "IsMainForm")
                        {
                            b_isMDIChildExplorer = true;
                        }

                        GARDETOMain listform = new GARDETOMain(listtype, false, b_isMDIChildExplorer);
                        listform.UpdateList(externalNode);

                        if ((cStartData.ShowAllWindowsAsDialog == "J" || b_isMDIChildExplorer))
                        {
                            listform.ShowDialog();
                            listform.Dispose();
                            listform = null;
                        }
                        else
                        {
                            listform.Show();
                            listform.Focus();
                            listform = null;
                        }
                        if (jtnode != null)
                        {
                            // After the window is shown, the list event is removed from the node
                            // again, so the node does not carry it into later events.
                            jtnode.NodeEvent = "";
                        }
                        s_result = "Finished";
                    }
                    else
                    {
                        s_result = "ShowListInExplorer_" + s_jobid;
                    }
                }
                else if (s_method == "AddAsShortcut")
                {
                    if (jtnode != null)
                    {
                        // Shortcuts are keyed by object id, category and current user. A
                        // non-numeric code becomes NULL, so the insert stores no id and the delete
                        // matches nothing.
                        activeconn.NewNonQueryCommand("insert into user_shortcuts (objectid, kategori, userid) values (" + SqlNumber(jtnode.NodeCode) + ", '"
                            + SqlText(jtnode.ObjectCategory) + "', '" + SqlText(cStartData.JTUser) + "')");
                        int i_rows = 0;
                        activeconn.ExecuteNonQuerySQL(ref i_rows);
                    }

                    s_result = "Finished";
                }
                else if (s_method == "RemoveAsShortcut")
                {
                    if (jtnode != null)
                    {
                        activeconn.NewNonQueryCommand("delete from user_shortcuts where objectid = " + SqlNumber(jtnode.NodeCode) + " and kategori = '"
                            + SqlText(jtnode.ObjectCategory) + "' and userid = '" + SqlText(cStartData.JTUser) + "'");
                        int i_rows = 0;
                        activeconn.ExecuteNonQuerySQL(ref i_rows);
                    }

                    s_result = "Finished";
                }
                else if (s_method == "ShowEditList" || s_method == "ShowEditListForSQL")
                {
                    if (jtnode != null)
                    {
                        jtnode.NodeEvent = s_event;
                    }
                    else
                    {
                        // With no node, only the MOTTAK list gets a node of its own; other lists
                        // open with a null node.
                        if (s_jobid == "MOTTAK")
                        {
                            jtnode = new cNodeType();
                            jtnode.NodeEvent = "ShowEditList_" + s_jobid;
                            jtnode.ObjectCategory = "MOTTAK";
                        }
                    }

                    bool b_isMDIChildExplorer = false;
                    if (jtnode != null && jtnode.CalledFromObject != null && jtnode.CalledFromObject == "IsMainForm")
                    {
                        b_isMDIChildExplorer = true;
                    }

                    GARDETOMain listform = new GARDETOMain("ListEdit", false, b_isMDIChildExplorer);

                    if (s_method == "ShowEditListForSQL")
                    {
                        // ShowEditListForSQL needs a cDecisionElement in EventTag, and its SQL
                        // fills a DataSet table named by the parameter. Exceptions from the query
                        // are swallowed, and the list then opens with whatever the DataSet holds.
                        cDecisionElement de = (cDecisionElement)this.EventTag;
                        if (de.SQLTekst != null && de.SQLTekst.Length > 0)
                        {

                            DataSet ds = new DataSet();
                            try
                            {
                                activeconn.GetDataSet(ref ds, s_jobid, de.SQLTekst);
                            }
                            catch
                            {
                            }

                            listform.UpdateList(ds, s_jobid);
                        }
                    }
                    else
                    {
                        listform.UpdateList(jtnode);
                    }

                    // The edit list is modal when all windows are dialogs, or when the application
                    // type starts with this event's method name.
                    if (cStartData.ShowAllWindowsAsDialog == "J" || cStartData.JTAppType.StartsWith(s_method))
                    {
                        listform.ShowDialog();
                        listform.Dispose();
                        listform = null;
                    }
                    else
                    {
                        listform.Show();
                        listform.Focus();
                        listform = null;
                    }
                    s_result = "Finished";
                }
                else if (s_method == "AddToJTDiary")
                {
                    // The node's category is overwritten with MOTTAK on the caller's object before
                    // the list reads it.
                    if (jtnode != null)
                    {
                        jtnode.NodeEvent = s_event;
                        jtnode.ObjectCategory = "MOTTAK";
                    }

                    GARDETOMain listform = new GARDETOMain("ListEdit");
                    listform.UpdateList(jtnode);
                    if ((cStartData.ShowAllWindowsAsDialog == "J"))
                    {
                        listform.Dispose();
                        listform = null;
                    }
                    else
                    {
                        listform.Show();
                        listform.Focus();
                        listform = null;
                    }
                    s_result = "Finished";
                }
                else if (s_method == "AddNewSystem")
                {
                    cNodeType chosennode = null;
                    // For a property, the first equipment row with its pro_code at
                    // cStartData.AreaLevel becomes the starting node; any error is swallowed, and
                    // then no form opens. Equipment nodes are used as they are, and other
                    // categories do nothing.
                    if (jtnode.ObjectCategory == "PRO")
                    {
                        try
                        {
                            DataTable dt = new DataTable("utstyr");
                            s_return = activeconn.GetDataTable(ref dt, "select * from " + dt.TableName + " where pro_code = '" + SqlText(jtnode.NodeCode)
                                + "' and nivaa = " + cStartData.AreaLevel.ToString());
                            if (s_return != "OK")
                            {
                                throw new cDBException(s_return);
                            }

                            if (dt.Rows.Count > 0)
                            {
                                chosennode = new cNodeType(activeconn, dt.Rows[0], dt.TableName);
                            }
                        }
                        catch
                        {
                            s_return = "OK";
                        }
                    }
                    else if (jtnode.ObjectCategory == "U")
                    {
                        chosennode = jtnode;
                    }

                    if (chosennode != null)
                    {
                        cAddNewArea anbform = new cAddNewArea(activeconn, chosennode);
                        anbform.ShowDialog();
                    }
                }
                else if (s_method == "ShowListInModule")
                {
                    // "NotHandled" makes PerformOneEvent raise jteventfinished with the original
                    // event, leaving the work to the host.
                    s_result = "NotHandled";
                }
                else if (s_method == "Search")
                {
                    s_result = "CallForm_" + s_event;
                }
                else if (s_method == "ShowTreeObject" || s_method == "Explorer" || s_method == "View")
                {
                }
                else if (s_method == "ExportData")
                {
                    s_result = ExportData(s_jobid);
                }
                else if (s_method == "StartOneReport")
                {
                    //from taskpane
                    StructRepParams structRepParams;
                    structRepParams = new StructRepParams();

                    // Only a U node takes the report name from the parameter. For other nodes
                    // every field keeps its default: null texts and false.
                    if (jtnode != null && jtnode.ObjectCategory == "U")
                    {
                        cObject.PanQuery pq = new cObject.PanQuery();
                        pq.tablename = "utstyr";
                        pq.fieldname = "objid";

                        structRepParams.s_repname = s_jobid;
                        ArrayList wq = new ArrayList();
                        wq.Add(pq);
                        structRepParams.a_wherepanquery = null;
                    }

                    StartReport(structRepParams.s_repname, structRepParams.s_repheader, structRepParams.s_output, structRepParams.b_landscape, structRepParams.s_exportformat,
                        structRepParams.s_exportpath, structRepParams.a_wherepanquery, structRepParams.a_sortincludepanquery);
                }
                else if (s_method == "ShowReportFromWizard")
                {
                    if (o_repparams != null)
                    {
                        // o_repparams must hold a boxed StructRepParams; a null value skips the
                        // report.
                        StructRepParams structRepParams = (StructRepParams)o_repparams;

                        StartReport(structRepParams.s_repname, structRepParams.s_repheader, structRepParams.s_output, structRepParams.b_landscape, structRepParams.s_exportformat,
                            structRepParams.s_exportpath, structRepParams.a_wherepanquery, structRepParams.a_sortincludepanquery);
                    }
                }
                else if (s_method == "JTReports")
                {
                    // "One" does nothing, "Favourite" runs the node's saved report, and any other
                    // parameter opens the report wizard.
                    if (s_jobid != "One")
                    {
                        if (s_jobid == "Favourite")
                        {
                            ReportFavourites(jtnode);
                        }
                        else
                        {
                            ReportWizard(s_jobid);
                        }
                    }
                }
                else if (s_method == "Print")
                {
                    // Net effect: the parameter is passed on, or "Selected" when it is empty.
                    // "Print" gives "GetPrintSetup_Selected" and "Print_All" gives
                    // "GetPrintSetup_All".
                    if (s_jobid != null && (s_jobid.IndexOf("Selected") == 0 || s_jobid == "All" || s_jobid == "Excel"))
                    {
                        s_result = "GetPrintSetup_" + s_jobid;
                    }
                    else
                    {
                        if (s_jobid != null && s_jobid.Length > 0)
                        {
                            s_result = "GetPrintSetup_" + s_jobid;
                        }
                        else
                        {
                            s_result = "GetPrintSetup_Selected";
                        }
                    }
                }
                else if (s_method == "SendWorkOrderEMail")
                {
                    cObjectForm.SendAsWorkOrderEMail(activeconn, jtnode);
                }
                else if (s_method == "SendDefectEMail" || s_method == "SendNonConfEMail")
                {
                    cObjectForm.SendAsDefectEMail(activeconn, jtnode);
                }
                else if (s_method == "ShowTasksForThisCode")
                {
                    // Shows every job specification with this task code in a JSSOK list, inside a
                    // modal form of 1200 by 1000.
                    DevExpress.XtraEditors.XtraForm fmf = new DevExpress.XtraEditors.XtraForm();
                    fmf.Icon = JTImageRes.cJTImageRes.GetJTIcon(cStartData.JTFormIcon);
                    fmf.Text = "Skjøtselsoppgaver med kode " + jtnode.NodeCode;

                    DataSet ds = new DataSet();
                    DataTable jssok = HelpClasses.GetDataTable("select * from t29jobb_spesifikasjon where js_taskproc_code = '" + SqlText(jtnode.NodeCode) + "'");
                    jssok.TableName = "jssok";
                    ds.Tables.Add(jssok);

                    cJTListGrid ctl = new cJTListGrid(activeconn);
                    ctl.PopulateList("JSSOK", ds);

                    ctl.Dock = DockStyle.Fill;
                    fmf.Controls.Add(ctl);
                    fmf.StartPosition = FormStartPosition.CenterParent;
                    fmf.Size = new System.Drawing.Size(1200, 1000);
                    fmf.ShowDialog();
                }
                else if (s_method.StartsWith("GARDETOWinMap"))
                {
                    int i_objectid;
                    Int32.TryParse(jtnode.NodeCode, out i_objectid);
                }
                else if (s_method.IndexOf("SetReceivedStatus") > -1)
                {
                    // Sets the order's received status named by the parameter and saves it in one
                    // transaction, then reports "NodeUpdated". The method test uses IndexOf, so
                    // any method containing SetReceivedStatus lands here.
                    cOrder obor = new cOrder(activeconn, jtnode.NodeCode);
                    activeconn.BeginTransaction();
                    obor.SetReceivedStatus(s_jobid);
                    s_return = obor.Save();
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                    activeconn.Commit();
                    s_result = "NodeUpdated";
                }
                else if (s_method == "UpdateDBPriv")
                {
                    // Applies to user nodes only. A profile (P) updates the privileges of every
                    // user attached to it; a single user has its own privileges updated.
                    if (jtnode != null && jtnode.NodeType == "BRUKERE")
                    {
                        cUser changedObj = new cUser(activeconn);
                        changedObj.GetData(jtnode.NodeCode);
                        if (jtnode.ObjectCategory == "P")
                        {
                            s_return = cUser.UpdateAssociatedUsersFromObjectid(activeconn, jtnode.NodeCode);
                            if (s_return != "OK")
                            {
                                throw new cDBException(s_return);
                            }
                        }
                        else
                        {
                            changedObj.UpdatePrivileges(false);
                        }
                    }
                }
                else if (s_method == "SendCalendarRequest")
                {
                }
                else if (s_event == "OpportunitySearch")
                {
                    cJTOpportunitySearch frmjtoppsearch;
                    frmjtoppsearch = new cJTOpportunitySearch(activeconn, "137", "OPPSEARCH", jtnode.NodeType);
                    frmjtoppsearch.ShowDialog();
                    frmjtoppsearch.Dispose();
                }
                else if (s_event == "PrintToDay")
                {
                    new cJTDetailReportForm(activeconn, WELDEBEX.cCommonSQL.MyWorkOrdersToDay(activeconn), "PreviewDialog", false);
                }
                else if (s_method == "MoveIndivid")
                {
                    if (cEquipForm.MoveIndivid(activeconn, jtnode, s_jobid))
                    {
                        s_result = s_method + "_" + s_jobid;
                    }
                }
                else if (s_method == "CostStatusChanged")
                {
                    // The whole event is returned, so PerformOneEvent splits it again and forwards
                    // CostStatusChanged with its parameter.
                    s_result = s_event;
                }
                else if (s_method == "GenQAForRoom")
                {
                    if (jtnode != null && jtnode.ObjectCategory == "PROBLD")
                    {
                        // For a building, each ccastprofile row with a QA profile code sets that
                        // code on the building's rooms of the same class and class type. A failed
                        // update is shown, and the loop goes on with the next row.
                        DataTable dt_ccastprofile;
                        dt_ccastprofile = HelpClasses.GetDataTable("select * from ccastprofile");
                        foreach (DataRow row in dt_ccastprofile.Rows)
                        {
                            if (row["ccqaprofile_code"].ToString().Length > 0)
                            {
                                string s_update_sql = HelpClasses.RunUpdateCommand("update probldrom r set r.ccqaprofile_code = '" + 
                                    SqlText(row["ccqaprofile_code"].ToString()) + "' where r.probld_code = '" + SqlText(jtnode.NodeCode) +
                                    "' and r.astcls_code = '" + SqlText(row["astcls_code"].ToString()) + "' and r.astclstype_code = '"+ 
                                    SqlText(row["astclstype_code"].ToString()) + "'");
                                if (s_update_sql != "OK")
                                {
                                    cUserMessage.ShowMessage(s_update_sql);
                                }
                            }
                        }
                    }
                }
                else if (s_method == "GenQRCode")
                {
                    if (jtnode != null)
                    {
                        JTReports.QRCodeReport report = new JTReports.QRCodeReport(jtnode);
                        report.ShowPreview();
                    }
                }
                else if (s_method == "DistEMail")
                {
                    cJTEMailDistrib frm = new cJTEMailDistrib(activeconn);
                    frm.ShowDialog();
                }
                else if (s_method == "AddTask")
                {
                    if (jtnode != null)
                    {
                        using (SeldaNex.Dialogbilder.NyStandardParkOppgave ny = new SeldaNex.Dialogbilder.NyStandardParkOppgave(jtnode))
                        {
                            ny.ShowDialog();
                        }
                    }
                }
                else if (s_method == "NyttKvittSkjema")
                {
                    cNodeType node = new cNodeType();
                    node.NodeProperty1 = "";
                    node.NodeProperty2 = "";
                    node.NodeProperty3 = "";
                    node.ObjectCategory = "KVSKJ";

                    // A new cJTEvent on the same connection runs New_REPForm for a blank KVSKJ
                    // node, so this instance's batch state is not touched.
                    cJTEvent jte = new cJTEvent(this.activeconn);
                    ArrayList tvAr = new ArrayList();
                    tvAr.Add(node);
                    jte.PerformEvent("New_REPForm", tvAr);
                }
                else if (s_method == "LagDBScript")
                {
                    using (SeldaNex.GARDETO_Eiendom.Konvertering.LagDBScript syd = new GARDETO_Eiendom.Konvertering.LagDBScript())
                    {
                        syd.ShowDialog();
                    }
                }
                else if (s_method == "LagDBScriptISYE")
                {
                    GARDETO_Eiendom.Konvertering.LagDBSkript lagdb = new GARDETO_Eiendom.Konvertering.LagDBSkript();
                    lagdb.ShowDialog();
                }
                else if (s_method == "LagDBScriptPark")
                {
                    cKonvStdSkjotselsbeskrivelser cvskjotsel;
                    cvskjotsel = new cKonvStdSkjotselsbeskrivelser();
                    cvskjotsel.ShowDialog();
                }
                else if (s_method == "VisTest")
                {
                    TestOgDebug.KopierListe frmtest = new TestOgDebug.KopierListe();
                    frmtest.Show();
                    s_result = "Finished";
                }
                else if (s_method == "LagerUttak")
                {
                    // LagerUttak and LagerMottak share one dialog, which receives "U" and "M"
                    // respectively.
                    using (SeldaNex.Dialogbilder.LagerTransaksjon flu = new SeldaNex.Dialogbilder.LagerTransaksjon("U"))
                    {
                        flu.ShowDialog();
                    }
                }
                else if (s_method == "LagerMottak")
                {
                    using (SeldaNex.Dialogbilder.LagerTransaksjon flm = new SeldaNex.Dialogbilder.LagerTransaksjon("M"))
                    {
                        flm.ShowDialog();
                    }
                }
                else if (s_method == "SaveAs")
                {
                    SaveAs(jtnode);
                }
                else if (s_method == "ShowMap")
                {
                    cShowDocument.ShowDocument("http://maps.example/site/?east=91485&north=228383&scale=1000");
                }
                else if (s_method == "Map")
                {
                    s_result = PerformMapEvent(jtnode, s_jobid);
                }
                else if (s_method == "AddPersonalImage")
                {
                    // Image, CAD and legend events are left to the host: "NotHandled" is forwarded
                    // with the original event.
                    s_result = "NotHandled";
                }
                else if (s_method == "AddNewImageVar")
                {
                    s_result = "NotHandled";
                }
                else if (s_method == "AddNewImage")
                {
                    s_result = "NotHandled";
                }
                else if (s_method == "ShowAndMarkInCad")
                {
                    s_result = "NotHandled";
                }
                else if (s_method == "ShowLegend")
                {
                    s_result = "NotHandled";
                }
                else if (s_method.StartsWith("ShowCadContent"))
                {
                    s_result = "NotHandled";
                }
                else if (s_method == "SaveToFile")
                {
                    SaveToFile(jtnode);
                }
                else if (s_method == "CreateDocFromTemplate")
                {
                    cDocForm.CreateDocumentFromTemplate(jtnode);
                }
                else if (s_method == "CopyToClipBoard")
                {
                    CopyToClipBoard(jtnode);
                }
                else if (s_method == "Copy")
                {
                    Copy(jtnode);
                }
                else if (s_method == "Cut")
                {
                    Cut(jtnode);
                }
                else if (s_method == "Paste")
                {
                    s_result = Paste(jtnode);
                }
                else if (s_method == "Delete")
                {
                    s_result = this.DeleteObject(jtnode);
                }
                else if (s_method == "DeleteLink")
                {
                    // For DeleteLink, the parameter is the list type the node was shown in.
                    s_result = this.DeleteLink(jtnode, s_jobid);
                }
                else if (s_method == "Rename")
                {
                    // Rename returns "Rename", which PerformOneEvent forwards as the event type
                    // with an empty parameter.
                    s_result = s_method;
                }
            }
            catch (cDBException de)
            {
                // Only cDBException is caught here. Other exceptions from the handlers propagate
                // to the caller of PerformOneEvent.
                cUserMessage.ShowMessage(de.JTMessage);
            }
            return s_result;
        }

        private void impwiz_galdevikevent(object sender, EventArgs e)
        {
        }

        private void showevent_jteventfinished(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs one event and acts on its result, which is split at its first underscore into a
        /// type and a parameter. "CallForm_Get" opens an object window for "Get".
        /// "AddNewTreeNode_123" raises jteventfinished with type AddNewTreeNode and parameter 123.
        /// "NotHandled" raises it with the original event, and "Finished" raises nothing.
        /// </summary>
        private string PerformOneEvent(string s_event, cNodeType sel_node_in)
        {
            cNodeType sel_node = sel_node_in;
            cNodeType ret_node;
            string s_return = DecodeJTEvent(s_event, sel_node, out ret_node);
            if (ret_node != null)
            {
                sel_node = ret_node;
            }

            string s_result = s_return;
            string s_jobid = null;
            
            int i_pos = s_return.IndexOf("_");
            if (i_pos > 0)
            {
                s_result = s_return.Substring(0, i_pos);
                s_jobid = s_return.Substring(i_pos + 1);
            }
            else
            {
                s_jobid = "";
            }


            if (s_result == "CallForm")
            {
                cNodeType sel_node_final = sel_node;
                // A ShowDialog event makes this event, and every later event of the instance, open
                // modally in a fresh window.
                if (s_event.IndexOf("ShowDialog") > -1)
                {
                    b_showdialog = true;
                }

                // Omskriving av event slik at ikke installasjon og konfigurasjon av GARDETO blir berørt av GARDETO event
                if (s_event == "New_BestOrder")
                {
                }
                else
                {
                    // New_Innkjop opens the BestOrder form without a node, and New_Anmodn keeps
                    // its node only when the node is a job.
                    if (s_event == "New_Innkjop")
                    {
                        sel_node_final = null;
                        s_jobid = "New_BestOrder";
                    }
                    else
                    {
                        if ((s_event == "New_Anmodn") && (sel_node_final != null) && (sel_node_final.ObjectCategory != "J"))
                        {
                            sel_node_final = null;
                        }
                    }
                }
                // Slutt - Omskriving av event 

                string s_objcat = "";
                if (sel_node_final != null)
                {
                    s_objcat = sel_node_final.ObjectCategory;
                }

                string s_objcattype = "";
                if (sel_node_final != null)
                {
                    // s_objcattype is the key for the window title. Equipment joins type, category
                    // and variant, so UTSTYR, U and PROBLD give UTSTYRUPROBLD. Documents use DOC
                    // plus ObjectCatType2, with PHYSICAL appended for physical documents, and job
                    // history views map to HISTORY or DEFECT.
                    if (sel_node_final.NodeType == "UTSTYR")
                    {
                        s_objcattype = sel_node_final.NodeType + sel_node_final.ObjectCategory + sel_node_final.ObjectCatType;
                        //Hvis objektet er virtuelt og kategori satt til virtuell
                        //henter vi aktuell kategori for å lage riktig søk og dialog
                        string s_datacat = this.GetCategoryOfEquipment(sel_node_final.NodeCode);
                        // When the equipment row's utstyr_k contains PRO, it replaces the node's
                        // ObjectCatType on the node itself. Get and ShowObject events then open
                        // the node that FindProNode returns instead.
                        if (s_datacat.Contains("PRO"))
                        {
                            sel_node_final.ObjectCatType = s_datacat;
                        }

                        s_objcattype = sel_node_final.NodeType + sel_node_final.ObjectCategory + sel_node_final.ObjectCatType;

                        if (sel_node_final.ObjectCatType.StartsWith("PRO") && (s_event.StartsWith("Get") || s_event.StartsWith("ShowObject")))
                        {
                            sel_node_final = cGARDETOObject.FindProNode(sel_node_final);
                        }
                    }
                    else 
                    {
                        if (sel_node_final.NodeType == "DOC")
                        {
                            s_objcattype = sel_node_final.NodeType + sel_node_final.ObjectCatType2;
                            if (sel_node_final.ObjectCatType == "PHYSICAL")
                            {
                                s_objcattype += sel_node_final.ObjectCatType;
                            }
                        }
                        else
                        {
                            if (sel_node_final.NodeType == "JOBBSPES")
                            {
                                s_objcattype = sel_node_final.NodeType + sel_node_final.ObjectCatType;
                            }
                            else if (sel_node_final.NodeType == "VIEW_HISTU")
                            {
                                if (sel_node_final.ObjectCategory == "J")
                                {
                                    s_objcattype = "HISTORY";
                                }
                                else if (sel_node_final.ObjectCategory == "F")
                                {
                                    s_objcattype = "DEFECT";
                                }
                            }
                            else
                            {
                                s_objcattype = sel_node_final.NodeType;
                            }
                        }
                    }
                }

                DevExpress.XtraEditors.XtraUserControl frmobj = null;
                cNodeType no = null;
                if (sel_node != null)
                {
                    no = new cNodeType();
                    no.NodeCode = sel_node.NodeCode;
                }
                else
                {
                    no = new cNodeType();
                    no.NodeEvent = s_event;
                    no.ObjectCategory = "";
                }
                // CPRO categories lose their leading C on the node itself, so CPROBLD becomes
                // PROBLD, and then take the normal object window path. ECOREP nodes, and
                // New_ECOREP with or without a node, open KundeRepUI in a ribbon window whose
                // closing the control can veto.
                if (sel_node != null && sel_node.ObjectCategory != null && sel_node.ObjectCategory.StartsWith("CPRO"))
                {
                    sel_node.ObjectCategory = sel_node.ObjectCategory.Substring(1);
                }
                else if ((sel_node != null && sel_node.ObjectCategory == "ECOREP" && !s_event.StartsWith ("New_")) || s_event == "New_ECOREP")
                {
                    frmobj = new KundeRepUI(sel_node == null ? no : sel_node, s_event == "New_ECOREP" ? s_event : "Get", false);
                }

                if (frmobj != null)
                {
                    if (!frmobj.IsDisposed)
                    {
                        cJTRibbonFormWindow framnew = new cJTRibbonFormWindow();
                        framnew.InitializeRibbonForm("LOVSTD");
                        frmobj.Dock = DockStyle.Fill;
                        framnew.Size = new System.Drawing.Size(frmobj.Width + 20, frmobj.Height + 50);
                        framnew.ClientSize = new System.Drawing.Size(frmobj.Width + 20, frmobj.Height + 50);
                        // The window takes the node's name as title, except for New_DEVCASE.
                        if (sel_node != null && s_event != "New_DEVCASE")
                        {
                            framnew.Text = sel_node.NodeName;
                        }                        
                        framnew.Controls.Add(frmobj);
                        framnew.AddRibbon();
                        framnew.FormClosing += frm_FormClosing;
                        framnew.ShowDialog();
                    }
                }
                else if (sel_node != null && sel_node.ObjectCatType != null && sel_node.ObjectCatType.ToUpper() == "LEAOUTDET" && (s_event == "ShowObject" || s_event == "Get"))
                {
                }
                else
                {
                    // The detail form type is only used when an existing window is reused through
                    // ChangeForm.
                    string s_detailform = cDetails.GetDetailFormType(activeconn, s_objcat, sel_node_final, s_jobid);

                    cObjectWindow framnew = null;
                    if (b_showdialog)
                    {
                        // The modal path always opens a fresh window, with "ShowDialog" in the
                        // parameter replaced by "Get". Since b_showdialog is true here, the window
                        // is always shown modally.
                        framnew = new cObjectWindow(activeconn, sel_node_final, s_jobid.Replace("ShowDialog", "Get"));
                        framnew.jtwindowupdated += last_frmwindow_jtwindowupdated;
                        
                        if (framnew.Text.Length == 0)
                        {
                            framnew.Text = cFunctions.GetFormText(s_event.Replace("ShowDialog", "Get"), s_objcattype);
                        }
                        if (!framnew.IsDisposed)
                        {
                            if (cStartData.ShowAllWindowsAsDialog == "J" || b_showdialog || this.fromdialog)
                            {
                                framnew.ShowDialog();
                            }
                            else
                            {
                                framnew.Show();
                            }
                        }
                        framnew = null;
                    }
                    else
                    {
                        // Reuse requires the same-window setting, usesameform, a visible last
                        // window that is not disposed, and an event not starting with New. The
                        // cast requires the stored window to be a cObjectWindow.
                        if (cStartData.UseSameWindow && usesameform && last_frmwindow != null && !last_frmwindow.IsDisposed && last_frmwindow.Visible && !s_event.StartsWith ("New"))
                        {
                            framnew = (cObjectWindow)last_frmwindow;
                            framnew.ChangeForm(sel_node_final, s_jobid, s_detailform, false);
                        }
                        else
                        {
                            framnew = new cObjectWindow(activeconn, sel_node_final, s_jobid);
                            framnew.jtwindowupdated += last_frmwindow_jtwindowupdated;
                        }

                        // A window that cancelled its own showing, or is already disposed, is not
                        // remembered, and the static reference is cleared.
                        if (framnew != null && !framnew.IsDisposed && !framnew.CancelShow)
                        {
                            last_frmwindow = null;
                            last_frmwindow = framnew;
                        }
                        else
                        {
                            last_frmwindow = null;
                        }

                        if (last_frmwindow != null)
                        {
                            if (last_frmwindow.Text == null || last_frmwindow.Text.Length == 0)
                            {
                                last_frmwindow.Text = cFunctions.GetFormText(s_event, s_objcattype);
                            }
                            // A length above 5 guarantees the six characters that Substring reads.
                            // Search windows are modal only under the dialog setting or
                            // fromdialog.
                            if (s_event.Length > 5 && s_event.Substring(0, 6) == "Search")
                            {
                                if (cStartData.ShowAllWindowsAsDialog == "J" || this.fromdialog)
                                {
                                    last_frmwindow.ShowDialog();
                                }
                                else
                                {
                                    last_frmwindow.Show();
                                }
                            }
                            else
                            {
                                // Events naming Dialog, Execute or Plan always get a modal window.
                                // A reused window may already be visible, and WinForms refuses
                                // ShowDialog on a visible form, so it is hidden first.
                                if (s_event.IndexOf("Dialog") > -1 || s_event.IndexOf("Execute") > -1 || s_event.IndexOf("Plan") > -1) //Dialog events are started from other form
                                {
                                    if (last_frmwindow.Visible)
                                    {
                                        last_frmwindow.Visible = false;
                                    }

                                    last_frmwindow.ShowDialog();
                                }
                                else
                                {
                                    if (cStartData.ShowAllWindowsAsDialog == "J" || this.fromdialog)
                                    {
                                        last_frmwindow.ShowDialog();
                                    }
                                    else
                                    {
                                        last_frmwindow.Show();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Results other than CallForm reach the caller's subscribers as the split type and
                // parameter together with the node. The exceptions are "NotHandled", which carries
                // the original event, and "Finished", which raises nothing.
                if ((s_return != "NotHandled") && (s_return != "Finished"))
                {
                    if (jteventfinished != null)
                    {
                        jteventfinished(this.eventobject, new cJTEventArgs(s_result, s_jobid, sel_node));
                    }
                }
                else
                {
                    if (s_return == "NotHandled")
                    {
                        if (jteventfinished != null)
                        {
                            jteventfinished(this.eventobject, new cJTEventArgs(s_event, sel_node));
                        }
                    }
                }
            }
            // Cleared after every event, including nested ones such as ShowJobSpes, so later nodes
            // of a batch skip first-node work.
            b_firstnode = false;
            return s_return;
        }

        DataRow GetEquipmentDataRow(string objId)
        {
            DataRow dataRow = cEquipment.GetEquipmentDataRow (activeconn, objId);
            return dataRow;
        }

        /// <summary>
        /// Returns the equipment category utstyr_k from the row for objId, or an empty string when
        /// there is no such row.
        /// </summary>
        string GetCategoryOfEquipment(string objId)
        {
            DataRow dataRow = GetEquipmentDataRow(objId);
            if (dataRow != null)
            {
                //Dette kan være relasjonsdata også og da skal det ikke endre kategori
                return dataRow["utstyr_k"].ToString();
            }
            return "";
        }

        /// <summary>
        /// Lets the control hosted in the ribbon window refuse closing: when its Close returns
        /// false, the form's closing is cancelled. The window's first control must implement the
        /// interface it is cast to.
        /// </summary>
        void frm_FormClosing(object sender, FormClosingEventArgs e)
        {
            cJTRibbonFormWindow fw = (cJTRibbonFormWindow)sender;
            if (fw.Controls.Count > 0 && !((IISYPropertyForm)fw.Controls[0]).Close())
            {
                e.Cancel = true;
            }
        }

        public string PerformEvent(string s_event, cNodeType jtnode)
        {
            return this.PerformOneEvent(s_event, jtnode);
        }

        /// <summary>
        /// Runs the event for each node of a batch. A null or empty list runs the parameterless
        /// overload, which takes its node from the bound data object. Batch state is reset first,
        /// so the batch asks and copies once. Several nodes with a JobEvent_Execute or
        /// JobEvent_NotExecuted event are handled together by ExecuteSeveral, which reports
        /// "NodeUpdated" without per-node events. Otherwise the result of the last node handled is
        /// returned.
        /// </summary>
        public string PerformEvent(string s_event, ArrayList a_n)
        {
            string s_return = null;

            if (a_n == null || a_n.Count == 0)
            {
                this.PerformEvent(s_event);
            }
            else
            {
                this.al_nodes = a_n;
                this.i_noofobjects = this.al_nodes.Count;
                this.eventcounter = 0;
                this.askuser = "";
                this.i_activenode = 0;
                this.s_dialogResult = "Null";
                this.b_firstnode = true;
                if (this.al_nodes.Count > 1)
                {
                    if (s_event.StartsWith("JobEvent_Execute") || s_event.StartsWith("JobEvent_NotExecuted"))
                    {
                        ExecuteSeveral aes = new ExecuteSeveral();
                        aes.ExecuteSeveralJobs(s_event, this.al_nodes);
                        s_return = "NodeUpdated";
                        return s_return;
                    }
                }

                for (int i = 0; i < this.al_nodes.Count; i++)
                {
                    cNodeType jtnode = (cNodeType)this.al_nodes[i];
                    s_return = this.PerformOneEvent(s_event, jtnode);

                    if (this.b_stoploop)
                    {
                        // Setting i past the end stops the loop. i_activenode still moves on for
                        // the node just handled.
                        i = this.al_nodes.Count + 1;
                    }
                    this.i_activenode++;
                }
            }

            return s_return;
        }

        /// <summary>
        /// Runs the event once, with a node built from the first row of the bound object's main
        /// table when such a row exists, and with no node otherwise. The node's FromListType is the
        /// list name given to the constructor.
        /// </summary>
        public string PerformEvent(string s_event)
        {
            this.i_noofobjects = 1;
            string s_return = null;
            this.s_dialogResult = "Null";
            this.b_firstnode = true;

            cNodeType jtnode = null;
            if (this.dataval_object != null && this.dataval_object.ObjectTableName != null && this.dataval_object.ObjectTableName.Length > 0)
            {
                if (this.dataval_object.DSObject.Tables[this.dataval_object.ObjectTableName] != null)
                {
                    if (this.dataval_object.DSObject.Tables[this.dataval_object.ObjectTableName].Rows.Count > 0)
                    {
                        jtnode = new cNodeType(activeconn, this.dataval_object.DSObject.Tables[this.dataval_object.ObjectTableName].Rows[0], this.dataval_object.ObjectTableName);
                        jtnode.FromListType = this.s_eventlist;
                    }
                }
            }
            s_return = this.PerformOneEvent(s_event, jtnode);
            return s_return;
        }

        /// <summary>
        /// Handles updates from object windows this class opened. On Close the window is
        /// unsubscribed and disposed; when it is the static last window, that reference is cleared
        /// too, so the next event opens a new window. Every update, not only Close, is then passed
        /// to jteventfinished with EventTag attached. e must be a cJTEventArgs.
        /// </summary>
        private void last_frmwindow_jtwindowupdated(object sender, EventArgs e)
        {
            if (((cJTEventArgs)e).EventType == "Close")
            {
                if (this.usesameform)
                {
                    if (last_frmwindow != null && last_frmwindow == sender)
                    {
                        last_frmwindow.jtwindowupdated -= last_frmwindow_jtwindowupdated;
                        last_frmwindow.Dispose();
                        last_frmwindow = null;
                    }
                    else
                    {
                        ((cJTRibbonFormWindow)sender).jtwindowupdated -= last_frmwindow_jtwindowupdated;
                        ((cJTRibbonFormWindow)sender).Dispose();
                    }
                }
                else
                {
                    ((cJTRibbonFormWindow)sender).jtwindowupdated -= last_frmwindow_jtwindowupdated;
                    ((cJTRibbonFormWindow)sender).Dispose();
                }
            }

            if (this.jteventfinished != null)
            {
                ((cJTEventArgs)e).EventTag = this.EventTag;
                this.jteventfinished(sender, e);
            }
        }

        /// <summary>
        /// The map browser is static; it is disposed and cleared here, so a later map event from
        /// another instance creates a new browser.
        /// </summary>
        public void Dispose()
        {
            if (frm_wait != null)
            {
                frm_wait.Dispose();
                frm_wait = null;
            }
            // The connection and data objects are only dropped here, not closed or disposed.
            activeconn = null;
            dataval_object = null;
            ds_eventobject = null;
            if (bgw_genreport != null)
            {
                bgw_genreport.Dispose();
            }
            if (map_browser != null)
            {
                map_browser.Dispose();
                map_browser = null;
            }
        }

        /// <summary>
        /// Created by PerformMapEvent on the first map event of any instance and reused until
        /// Dispose clears it.
        /// </summary>
        private static cJTMapBrowser map_browser = null;

        /// <summary>
        /// Uses the application-wide connection and makes this instance its own event sender.
        /// </summary>
        public cJTEvent() : this(cActiveConn.ActiveConn)
        {

        }

        public cJTEvent(cDBConn conn) : this(conn, null)
        {
        }

        /// <summary>
        /// Constructor for forms bound to a business object. Its DataSet becomes ds_eventobject, so
        /// AddRelation adds rows to the form's data. A null object leaves both fields null, which
        /// sends AddRelation to its tree path.
        /// </summary>
        public cJTEvent(cDBConn conn, object ev_obj, ref cObject dbval_object, string s_table, string s_id, string s_cat, string s_var, string s_list) : this(conn, ev_obj)
        {
            if (dbval_object != null)
            {
                this.ds_eventobject = dbval_object.DSObject;
            }
            else
            {
                this.ds_eventobject = null;
            }
            this.dataval_object = dbval_object;

            this.s_eventtable = s_table;
            this.s_eventid = s_id;
            this.s_eventcat = s_cat;
            this.s_eventvar = s_var;
            this.s_eventlist = s_list;
        }

        /// <summary>
        /// Constructor for forms bound only to a DataSet. AddRelation branches that test
        /// dataval_object do nothing for this instance, and the PersonResource branch needs a bound
        /// object.
        /// </summary>
        public cJTEvent(cDBConn conn, object ev_obj, ref DataSet ds, string s_table, string s_id, string s_cat, string s_var, string s_list) : this(conn, ev_obj)
        {
            this.ds_eventobject = ds;
            this.dataval_object = null;

            this.s_eventtable = s_table;
            this.s_eventid = s_id;
            this.s_eventcat = s_cat;
            this.s_eventvar = s_var;
            this.s_eventlist = s_list;
        }

        /// <summary>
        /// Base constructor the others chain to; eventobject falls back to this instance when
        /// ev_obj is null.
        /// </summary>
        public cJTEvent(cDBConn conn, object ev_obj)
        {
            if (ev_obj != null)
            {
                this.eventobject = ev_obj;
            }
            else
            {
                this.eventobject = this;
            }

            this.activeconn = conn;
        }
    }
}
