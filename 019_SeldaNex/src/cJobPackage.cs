/*
 * A dialog that lists jobs related to a planned job so the user can check which of them to plan,
 * execute, finish or ready. The constructor picks the data by s_event. NodeUpdated_JobRelNotAdded
 * loads job-spec relations and stamps each row with the given date. NodeUpdated_JobRelExists loads
 * the job's existing related jobs and takes the plan date from the job itself. The fields it sets
 * (s_orgevent, dt_jobplandate, b_jobsexist) then drive the copy button. That handler either runs
 * the original event on each checked node in its own transaction, or plans the checked specs and
 * saves them as relation rows of the planned job.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Drawing;
using JTDBConn;
using NordeNia;
using DevExpress.XtraEditors;
using WELDEBEX;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPivotGrid.Data;
using DevExpress.Data;
using System.Data.SqlTypes;
using JTUserMessage;
using JTReports;
using DevExpress.XtraReports.UI;
using JTWin32;
using JTCharts;
using DevExpress.XtraCharts;
using System.Collections;
using JTImageRes;

namespace SeldaNex
{
  public class cJobPackage : cJTRibbonFormWindow
  {
     private cJTTreeList ctl_tree;
     private cDBConn formactiveconn;
     private string s_plannedjobcode;
     /// <summary>
     /// The event that opened the dialog. Execute and ExecuteAndFinish select the JXPACKAGELIST
     /// layout, and the click handler rewrites ExecuteAndFinish to Execute on its first pass.
     /// </summary>
     private string s_orgevent = "";
     /// <summary>
     /// Date given to each selected node before its event runs. For existing relations it is
     /// replaced by the related job's own JobDate.
     /// </summary>
     private DateTime dt_jobplandate;
     /// <summary>
     /// True only for NodeUpdated_JobRelExists. It makes the click handler run events per node
     /// instead of building a package, and it changes the label and button texts.
     /// </summary>
     private bool b_jobsexist;
     private cJTButton btn_copy,btn_cancel;
     /// <summary>
     /// s_obj is the planned job id and s_jsobj the job spec id, which is read only for
     /// NodeUpdated_JobRelNotAdded. Any failure shows a message, sets DialogResult to Cancel and
     /// disposes the form.
     /// </summary>
     public cJobPackage(cDBConn conn,string s_obj,string s_jsobj,DateTime d_jobdate,string s_event,string s_org)
     {
       string s_status = "OK";
       try
       {
           dt_jobplandate = d_jobdate;
           s_orgevent = s_org;
           formactiveconn = conn;
           s_plannedjobcode = s_obj;
           DataSet ds_temp = new DataSet();
           string s_list = "JPACKAGELIST";
           if (s_orgevent == "Execute" || s_orgevent == "ExecuteAndFinish") s_list = "JXPACKAGELIST";
           if (s_event == "NodeUpdated_JobRelNotAdded")
           {
               s_list = "JOBPACKAGELIST";
               // Ids go through SqlId, so only a parsed integer reaches the SQL text. plandato is
               // selected as null and then filled with d_jobdate on every row below.
               s_status = formactiveconn.GetDataSet(ref ds_temp, "t73rel_jobbspes", "select objectid_a, objectid_b, objectid_b as js_objectid, null as plandato from t73rel_jobbspes where objectid_a = " + SqlId(s_jsobj));
               if (s_status != "OK")
               {
                   throw new cDBException(s_status);
               }
               foreach (DataRow dr in ds_temp.Tables["t73rel_jobbspes"].Rows)
               {
                   dr["plandato"] = d_jobdate;
               }


           }
           else if (s_event == "NodeUpdated_JobRelExists")
           {
               b_jobsexist = true;
               // Joins each relation row to t24jobb_historikk to show the related job's plan date
               // and start date.
               s_status = formactiveconn.GetDataSet(ref ds_temp, "t231jobb_rel", "select a_objectid, b_objectid, b_objectid as objectid, j.plan_dato as plandato, j.pabegynt_dato as utfdato from t231jobb_rel r, t24jobb_historikk j where a_objectid = " + SqlId(s_obj) + " and r.b_objectid = j.objectid");
               if (s_status != "OK")
               {
                   throw new cDBException(s_status);
               }
               // The dialog's plan date becomes the job's own date, and the cJob is disposed right
               // after reading it.
               cJob job_rel = new cJob(conn, s_obj);
               dt_jobplandate = job_rel.JobDate();
               job_rel.Dispose();
               
           }
           InitializeRibbonForm("LOVSTD");
           this.jtribbonclicked += new EventHandler(cCopyAnalysisWindow_jtribbonclicked);
           ctl_tree = new cJTTreeList();
           ctl_tree.Name = "ctl_tree";
           ctl_tree.Dock = DockStyle.Fill;
           ctl_tree.JTImageList = new cJTImageList();
           // For any other s_event no list is populated, so the tree stays empty.
           if (s_event == "NodeUpdated_JobRelNotAdded")
           {
               ctl_tree.PopuLateList(ds_temp, s_list, false, true);
               ctl_tree.ExpandAll(null);
           }
           else if (s_event == "NodeUpdated_JobRelExists")
           {

               ctl_tree.PopuLateList(ds_temp, s_list, false, true);
               ctl_tree.ExpandListData = true;
           }
           this.Controls.Add(ctl_tree);
           cJTPanelControl panel = new cJTPanelControl();
           panel.Height = 105;
           panel.Dock = DockStyle.Top;
           this.Controls.Add(panel);
           cJTLabel label = new cJTLabel();
           label.Location = new Point(10, 10);
           label.Size = new Size(500, 50);
           label.Text = cJTApplicationText.GetUserMessage("RELJOBEXISTS");
           panel.Controls.Add(label);
           btn_copy = new cJTButton();
           btn_copy.Location = new Point(10, 70);
           btn_copy.Size = new Size(500, 25);
           // When relations already exist the button text follows s_orgevent. An event other than
           // Execute, ExecuteAndFinish, Finish or ReadyForExec leaves btn_copy without text.
           if (b_jobsexist)
           {
               label.Text = cJTApplicationText.GetUserMessage("RELJOBEXISTSEXECUTE");
               if (s_orgevent == "Execute" || s_orgevent == "ExecuteAndFinish")
               {
                   btn_copy.Text = cJTApplicationText.GetUserMessage("EXECRELJOBS");

               }
               else if (s_orgevent == "Finish")
               {
                   btn_copy.Text = cJTApplicationText.GetUserMessage("CLOSERELJOBS");
               }
               else if (s_orgevent == "ReadyForExec")
               {
                   btn_copy.Text = cJTApplicationText.GetUserMessage("READYRELJOBS");
               }
           }
           else
           {
               btn_copy.Text = cJTApplicationText.GetUserMessage("PLANRELJOBS");
           }
           btn_copy.Click += new EventHandler(btn_copy_Click);
           panel.Controls.Add(btn_copy);
           btn_cancel = new cJTButton();
           btn_cancel.Location = new Point(550, 10);
           btn_cancel.Size = new Size(100, 25);
           btn_cancel.Text = cJTApplicationText.GetUserMessage("MCancel");
           btn_cancel.Click += new EventHandler(btn_cancel_Click);
           panel.Controls.Add(btn_cancel);
           this.Size = new System.Drawing.Size(700, 500);
           this.AddRibbon();
       }
       catch (cDBException ex)
       {
         cUserMessage.ShowMessage(ex.JTMessage);
         DialogResult = DialogResult.Cancel;
         Dispose();
       }
       catch (Exception ex)
       {
         cUserMessage.ShowMessage(ex.Message);
         DialogResult = DialogResult.Cancel;
         Dispose();
       }
     }
     /// <summary>
     /// Normalises an id for SQL text. For example, "  42 " gives "42", while null or "4a" throws a
     /// cDBException that the constructor's catch shows as a message.
     /// </summary>
     private static string SqlId(string s_id)
     {
         long l_id;
         if (s_id == null || !long.TryParse(s_id.Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out l_id))
         {
             throw new cDBException("Invalid object id: " + s_id);
         }
         return l_id.ToString(System.Globalization.CultureInfo.InvariantCulture);
     }
     private void btn_cancel_Click(object sender, EventArgs e)
     {
       DialogResult = DialogResult.Cancel;
       Close();
     }
     /// <summary>
     /// Collects the checked nodes and applies the event to them. The finally block always closes
     /// the dialog with DialogResult.OK, also after an error or rollback.
     /// </summary>
     private void btn_copy_Click(object sender,EventArgs e)
     {
         this.Cursor = Cursors.WaitCursor;
         string s_status = "OK";
         try
         {
             System.Collections.ArrayList arr_selectednodes = new System.Collections.ArrayList();
             foreach (TreeListNode node in ctl_tree.Nodes)
             {
                 bool b_checked = false;
                 // With a VELG column, the check state is read from column 0 as the text "True".
                 // Otherwise it comes from the node's own check box.
                 if (ctl_tree.Columns["VELG"] != null)
                 {
                     b_checked = node[0].ToString() == "True";
                 }
                 else
                 {
                     b_checked = node.Checked;
                 }
                 if (b_checked)
                 {
                     if (node.Tag != null)
                     {
                         if (s_orgevent == "Execute" || s_orgevent == "ExecuteAndFinish")
                         {
                             // For Execute events a top-level node takes NodeProperty4 from column
                             // 3, while a child takes it from column 2. The value is later passed
                             // to DecodeJobEvent as s_prop4.
                             if (ctl_tree.Columns.Count > 3 && node[3] != null)
                             {
                                 ((cNodeType)node.Tag).NodeProperty4 = node[3].ToString();
                             }
                         }
                         arr_selectednodes.Add(node.Tag);
                     }
                 }
                 else
                 {
                     // Only an unchecked parent is searched, so children of a checked parent are
                     // never examined. The break below stops at the first checked child that has a
                     // tag, so at most one child per parent is taken.
                     if (node.Nodes.Count > 0)
                     {
                         foreach (TreeListNode node1 in node.Nodes)
                         {
                             b_checked = false;
                             if (ctl_tree.Columns["VELG"] != null)
                             {
                                 b_checked = node1[0].ToString() == "True";
                             }
                             else
                             {
                                 b_checked = node1.Checked;
                             }
                             if (b_checked)
                             {
                                 if (node1.Tag != null)
                                 {
                                     cNodeType.CopyNode((cNodeType)node1.Tag);
                                     if (s_orgevent == "Execute" || s_orgevent == "ExecuteAndFinish")
                                     {
                                         if (ctl_tree.Columns.Count > 2)
                                         {
                                             ((cNodeType)node1.Tag).NodeProperty4 = node1[2].ToString();
                                         }
                                     }
                                     arr_selectednodes.Add(node1.Tag);
                                     break;
                                 }
                             }
                         }
                     }
                 }
             }
             // Every loop pass below opens its own transaction and commits or rolls it back.
             if (b_jobsexist)
             {
                 //No need for package
                 bool b_canceled = false;
                 // Captured before the loop because s_orgevent is rewritten to Execute on the
                 // first pass. The later passes still run Finish because this flag keeps the
                 // original event.
                 bool b_planfin = s_orgevent == "ExecuteAndFinish";
                 for (int x = 0; x < arr_selectednodes.Count; x++)
                 {
                     bool b_rollback = false;
                     formactiveconn.BeginTransaction();
                     cNodeType node_obj = (cNodeType)arr_selectednodes[x];
                     node_obj.NodeDate = dt_jobplandate;
                     if (s_orgevent == "ExecuteAndFinish")
                     {
                         s_orgevent = "Execute";
                     }

                     string s_prop4 = null;
                     if (s_orgevent == "Execute") s_prop4 = node_obj.NodeProperty4;
                     if (cJob.DecodeJobEvent(formactiveconn, ref node_obj, s_orgevent, true, true, s_prop4) == "Cancel")
                     {
                         b_canceled = true;
                         b_rollback = true;
                     }
                     // Finish runs in the same transaction as Execute, and only when the
                     // PARAM_JOBAPPROV module check passes. It runs even after Execute was
                     // cancelled, and a cancel in either step rolls back both.
                     if (b_planfin &&  cStartData.CheckModule("PARAM_JOBAPPROV"))
                     {
                         if (cJob.DecodeJobEvent(formactiveconn, ref node_obj, "Finish", true, true, s_prop4) == "Cancel")
                         {
                             b_canceled = true;
                             b_rollback = true;
                         }
                     }

                     // Example: with three nodes where the second cancels, the first and third
                     // commit, the second rolls back, and one RELJOBSPLANNEDERROR message shows
                     // after the loop.
                     if (!b_rollback)
                     {
                         formactiveconn.Commit();
                     }
                     else
                     {
                         formactiveconn.Rollback();
                     }
                 }
                 if (b_canceled)
                 {
                     cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("RELJOBSPLANNEDERROR"));
                 }
             }
             else
             {
                 //We have to do a package

                 ArrayList arr_cols = new ArrayList();
                 bool b_canceled = false;
                 for (int x = 0; x < arr_selectednodes.Count; x++)
                 {
                     bool b_rollback = false;
                     formactiveconn.BeginTransaction();
                     cNodeType node_obj = (cNodeType)arr_selectednodes[x];
                     // Only JOBBSPES and ESTIMATEDJOB nodes are planned first, and other types go
                     // straight into the package. A node whose Plan is cancelled is left out of
                     // arr_cols.
                     if (node_obj.NodeType == "JOBBSPES" || node_obj.NodeType == "ESTIMATEDJOB")
                     {
                         node_obj.NodeDate = dt_jobplandate;
                         // node_obj is passed by ref, so arr_cols receives whatever node
                         // DecodeJobEvent leaves there. That node's NodeCode becomes the
                         // relation's b_objectid.
                         if (cJob.DecodeJobEvent(formactiveconn, ref node_obj, "Plan", true, true, null) == "Cancel")
                         {
                             b_canceled = true;
                             b_rollback = true;
                         }
                         else
                         {
                             arr_cols.Add(node_obj);
                         }
                     }
                     else
                     {
                         arr_cols.Add(node_obj);
                     }
                     if (!b_rollback)
                     {
                         formactiveconn.Commit();
                     }
                     else
                     {
                         formactiveconn.Rollback();
                     }
                 }
                 // Relation rows are added in a separate transaction after every plan has been
                 // committed or rolled back. If Save fails it throws, and the catch rolls back
                 // only this last transaction while the earlier plan commits stay.
                 if (arr_cols.Count > 0)
                 {
                     formactiveconn.BeginTransaction();
                     cJob job_plan = new cJob(formactiveconn, s_plannedjobcode);
                     DataTable dt_rel = job_plan.DSObject.Tables["t231jobb_rel"];
                     // When the job's DataSet has no t231jobb_rel table, no rows are added but
                     // Save still runs.
                     if (dt_rel != null)
                     {
                         for (int x = 0; x < arr_cols.Count; x++)
                         {
                             DataRow dr_temp = dt_rel.NewRow();
                             // Each collected node becomes one relation row, with NodeCode as the
                             // related object and NodeProperty1 as the relation type.
                             dr_temp["b_objectid"] = ((cNodeType)arr_cols[x]).NodeCode;
                             dr_temp["reltype"] = ((cNodeType)arr_cols[x]).NodeProperty1;
                             dt_rel.Rows.Add(dr_temp);
                         }
                     }
                     s_status = job_plan.Save();
                     if (s_status != "OK")
                     {
                         throw new cDBException(s_status);
                     }
                     formactiveconn.Commit();
                     // The e-mail check runs only after the package transaction has committed.
                     cObjectForm.CheckAutoSendEMail(job_plan);
                 }
                 if (b_canceled)
                 {
                     cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("RELJOBSPLANNEDERROR"));
                 }
             }
         }
         catch (cDBException ex)
         {
             // Errors are shown as a message rather than rethrown, and the finally block still
             // closes the dialog.
             formactiveconn.Rollback();
             cUserMessage.ShowMessage(ex.JTMessage);
         }
         catch (Exception ex)
         {
             formactiveconn.Rollback();
             cUserMessage.ShowMessage(ex.Message);
         }
         finally
         {
             this.Cursor = Cursors.Default;
             DialogResult = DialogResult.OK;
             this.Close();
         }

     }
     private void cCopyAnalysisWindow_jtribbonclicked(object sender, EventArgs e)
     {
         if (((cJTEventArgs)e).EventType == "Copy")
         {

         }
     }
  }
}
