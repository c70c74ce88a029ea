/*
 * Runs list searches over the t274tiltak table. A where clause is built from either the mask value
 * or the query list and appended to SelectSQL, and the result fills the caller's dataset through
 * the given connection. A GetDataSet failure is raised as cDBException, shown to the user in the
 * catch and returned as the message string. Empty input returns "OK" without running any query.
 */
using System.Collections;
using System.Data;


namespace WELDEBEX.Objektklasser
{
    public class Tiltak : cGARDETOObject
    {
        #region Create new or open by id

        public Tiltak(JTDBConn.cDBConn conn, string s_cat_in, cNodeType jtnode)
            : base(conn, s_cat_in, jtnode)
        {
        }

        /// <summary>
        /// Only the base constructor runs, using the active connection and the node's own category.
        /// </summary>
        public Tiltak(cNodeType jtnode, string sevent)
            : base(JTDBConn.cActiveConn.ActiveConn, jtnode.ObjectCategory, jtnode)
        {
          
        }
        #endregion

        #region Search methodes.

        /// <summary>
        /// Bruker masken for å søke.
        /// </summary>
        public static string SimpleSearch(JTDBConn.cDBConn connection, ref System.Data.DataSet resultSet, string value)
        {
            string msg = "OK";
            try
            {
                // An empty value returns "OK" and leaves resultSet untouched.
                if (value.Length > 0)
                {
                    cUserQuery usr_qry = new cUserQuery(JTDBConn.cActiveConn.ActiveConn);
                    usr_qry.QryList = new System.Collections.ArrayList();
                    Hashtable htVirtualColumn = new Hashtable();
                    cDBSearch.AddOneTable(JTDBConn.cActiveConn.ActiveConn, ref usr_qry, "t274tiltak", ref htVirtualColumn);

                    string s_where = "";
                    s_where = Objektklasser.Tiltak.BuildSimpleSearchWhere(value, usr_qry, "TILTAK");

                    if (s_where.Length > 0)
                    {
                        string s_select = SelectSQL();
                        string s_sql = s_select + " where " + s_where;

                        msg = connection.GetDataSet(ref resultSet, "t274tiltak", s_sql);
                        // A reply other than "OK" is raised so it reaches the user through the
                        // catch; msg keeps the reply for the caller.
                        if (msg != "OK")
                            throw new JTDBConn.cDBException(msg);
                    }
                }
            }
            catch (JTDBConn.cDBException e)
            {
                JTUserMessage.cUserMessage.ShowMessage(e.JTMessage);
            }
            return msg;
        }


        /// <summary>
        /// Bruker masken for å søke.
        /// </summary>
        public static string AdvancedSearch(JTDBConn.cDBConn connection, ref System.Data.DataSet resultSet, ArrayList qry_List, string category)
        {
            string msg = "OK";
            try
            {
                // An empty list, or an empty where clause, skips the query and returns "OK".
                if (qry_List.Count > 0)
                {
                    string s_where = cObject.BuildAdvancedSearchWhere(qry_List, category, category);
                    if (s_where.Length > 0)
                    {
                        string s_select = string.Format("{0} where {1}", SelectSQL(), s_where);
                        
                        msg = connection.GetDataSet(ref resultSet, "t274tiltak", s_select);
                        if (msg != "OK")
                            throw new JTDBConn.cDBException(msg);
                    }
                }
            }
            catch (JTDBConn.cDBException e)
            {
                JTUserMessage.cUserMessage.ShowMessage(e.JTMessage);
            }
            return msg;
        }

        private static string SelectSQL()
        {
            // Each row gets pro_name and probld_name by lookup. kostnad and kostnad_brukt are sums
            // over costs_job rows whose job history row points at this tiltak through tiltak_id.
            // For example, jobs costing 100 and 250 give kostnad 350, and a tiltak with no jobs
            // gets null from sum.
            return "SELECT t.*, (select name from pro where pro_code = t.pro_code) pro_name, (select name from probld where probld_code = t.probld_code) probld_name, (select sum(kostnad) from costs_job c inner join t24jobb_historikk j on c.objectid = j.objectid where j.tiltak_id = t.objectid) kostnad, (select sum(kostnad_brukt) from costs_job c inner join t24jobb_historikk j on c.objectid = j.objectid where j.tiltak_id = t.objectid) kostnad_brukt FROM t274tiltak t ";
        }


        /// <summary>
        /// Bygger where sql-setningen for Masken.
        /// </summary>
        public static string BuildSimpleSearchWhere(string s_value, cUserQuery usr_qry, string s_searchcat)
        {
            // Returns the base clause unchanged; the outer FROM holds only t274tiltak as t, so
            // unqualified columns in it resolve against that table.
            return cObject.BuildSimpleSearchWhere(s_value, usr_qry, s_searchcat);
        }
        #endregion
    }
}
