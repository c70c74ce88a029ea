/*
 * Builds one root tree node per row of the mvndcontype table, sorted by description, each set up
 * to list its matching mvndcon rows through SQL stored on the node itself.
 */
using System.Collections;
using JTDBConn;
using NordeNia;

namespace WELDEBEX.Objektklasser
{
    /// <summary>
    /// Klasse for håndtering av avtaler.
    /// </summary>
    public class Avtale
    {
        /// <summary>
        /// Returns a new non-generic ArrayList of cNodeType objects, built fresh on each call.
        /// </summary>
        public static ArrayList RootNodes()
        {
            ArrayList nodeList = new ArrayList();
            System.Data.DataTable dt = new System.Data.DataTable();
            // "order by 2" sorts by the second selected column, description; an empty result gives
            // an empty list.
            cActiveConn.ActiveConn.GetDataTable(ref dt, "select mvndcon_type, description from mvndcontype order by 2");
            if (dt.Rows.Count > 0)
            {
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    cNodeType node = new cNodeType();
                    node.NodeName = dr["description"].ToString();
                    node.ObjectCategory = "MVNDCONTYPE";
                    node.ObjectCatType = "Node";
                    node.NodeType = "MVNDCONTYPE";
                    node.NodeLevel = 1;
                    node.NodeCode = dr["mvndcon_type"].ToString();
                    node.ShowList = true;
                    node.DspName = dr["description"].ToString();
                    node.NodeIconName = "isye22";
                    node.UseSQLInTree = true;
                    // The token p_objectid_p is kept as literal text; nothing in this method
                    // replaces it with the node code.
                    node.SQLText = "select * from mvndcon where mvndcon_type = 'p_objectid_p' order by description";
                    node.ObjTable = "mvndcontype";
                    node.IsRoot = true;
                    node.CanExpand = false;
                    nodeList.Add(node);
                }
            }
            return nodeList;
        }
    }
}
