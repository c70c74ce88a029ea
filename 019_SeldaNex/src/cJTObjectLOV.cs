/*
 * Extends cLOV with two row sources and an action on choice. For EXECUTEWO it lists the work
 * orders whose status is not an executed one, and on OK it executes each chosen order until one
 * fails. Otherwise it runs a saved user query and shows the rows. cLOV calls ValuesChosen after
 * OK, and jtdialogok is raised only when that returns true.
 */
using System;
using System.Collections;
using System.Data;
using JTDBConn;
using JTUserMessage;
using NordeNia;
using WELDEBEX;

namespace SeldaNex
{
    /// <summary>
    /// List-of-values dialog over the rows of a saved user query (brukersporringer, by its
    /// index). A parameter other than "ALL" is put in for {objectid} in the query. The LOV type
    /// "EXECUTEWO" lists the work orders that are not executed, and executes the chosen ones on OK.
    /// SelectedNodes holds the chosen objects; jtdialogok is raised when the user has chosen.
    /// </summary>
    public class cJTObjectLOV : cLOV
    {
        protected cDBConn ag;
        private string s_lovtype;
        private EventHandler gd;

        /// <summary>
        /// Handlers are combined into the private delegate gd by hand, so ValuesChosen can test and
        /// raise it directly.
        /// </summary>
        public event System.EventHandler jtdialogok
        {
            add { gd = (EventHandler)System.Delegate.Combine(gd, value); }
            remove { gd = (EventHandler)System.Delegate.Remove(gd, value); }
        }

        public ArrayList SelectedNodes
        {
            get { return ChosenNodes; }
        }

        /// <summary>
        /// Without type or parameter the saved query runs with any {objectid} placeholder left as
        /// written.
        /// </summary>
        public cJTObjectLOV(cDBConn conn, string s_queryid) : this(conn, s_queryid, "", "")
        {
        }

        public cJTObjectLOV(cDBConn conn, string s_queryid, string s_type, string s_param) : base(conn, true)
        {
            ag = conn;
            s_lovtype = s_type ?? "";
            try
            {
                if (s_lovtype == "EXECUTEWO")
                {
                    DataTable dt = cDBQuery.Select(conn, "select objectid, t.* from t24jobb_historikk t");
                    // Rows are removed from the end backwards, so removing one does not shift the
                    // rows still to be checked.
                    for (int i = dt.Rows.Count - 1; i >= 0; i--)
                    {
                        if (cJob.IsExecutedStatus(dt.Rows[i]["status_k"].ToString()))
                        {
                            dt.Rows.RemoveAt(i);
                        }
                    }
                    // ShowValues passes this name on, so cLOV builds the chosen nodes as
                    // t24jobb_historikk objects.
                    dt.TableName = "t24jobb_historikk";
                    ShowValues(dt, dt.TableName);
                }
                else
                {
                    cUserQuery qry = new cUserQuery(conn, s_queryid);
                    if (qry.QueryFound)
                    {
                        string s_sql = qry.SQLText;
                        long l_id;
                        // Only a whole number replaces the placeholder, so "42" makes {objectid}
                        // read 42. With "ALL", null or text such as "12a" the SQL is unchanged.
                        if (s_param != null && s_param != "ALL" && long.TryParse(s_param, out l_id))
                        {
                            s_sql = s_sql.Replace("{objectid}", l_id.ToString());
                        }
                        // A query without a table name has its rows read into a table named "lov".
                        string s_table = string.IsNullOrEmpty(qry.QueryTable) ? "lov" : qry.QueryTable;
                        DataSet ds = new DataSet();
                        string s_ret = conn.GetDataSet(ref ds, s_table, s_sql);
                        if (s_ret != "OK")
                        {
                            throw new cDBException(s_ret);
                        }
                        // The title stays cStartData.JTFormTitle, which cLOV sets, unless the
                        // query has a name.
                        if (qry.QueryName.Length > 0)
                        {
                            this.Text = qry.QueryName;
                        }
                        ShowValues(ds.Tables[s_table], s_table);
                    }
                }
            }
            catch (cDBException dbe)
            {
                // A failing query shows its message, and the dialog is still built with an empty
                // list.
                cUserMessage.ShowMessage(dbe.JTMessage);
            }
        }

        protected override bool ValuesChosen()
        {
            if (s_lovtype == "EXECUTEWO")
            {
                // The first failure shows its message and returns false, so the dialog stays open
                // and jtdialogok is not raised; orders executed before it stay executed.
                foreach (cNodeType node in ChosenNodes)
                {
                    string s_ret = cJob.ExecuteJobSimple(ag, node);
                    if (s_ret != "OK")
                    {
                        cUserMessage.ShowMessage(s_ret);
                        return false;
                    }
                }
            }
            if (gd != null)
            {
                gd(this, EventArgs.Empty);
            }
            return true;
        }
    }
}
