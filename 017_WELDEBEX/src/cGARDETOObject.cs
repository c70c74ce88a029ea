using System;
using System.Collections;
using System.Data;
using JTDBConn;
using NordeNia;

namespace WELDEBEX
{
    /// <summary>
    /// Et dataobjekt som er beskrevet i objektklassedefinisjon: én rad per tabell i objektets
    /// datasett (ds_tabellnavn) med databasetabellen (db_tabellnavn); hovedtabell = 'J' er
    /// objekttabellen, de andre er barnetabeller som leses med objektets id.
    /// </summary>
    public class cGARDETOObject : cObject
    {
        /// <summary>Én tabell i objektets datasett.</summary>
        public struct GARDETOTableDef
        {
            /// <summary>Navnet i datasettet.</summary>
            public string s_dstable;
            /// <summary>Tabellen i databasen.</summary>
            public string s_dbtable;
            /// <summary>Kolonnen raden(e) finnes med: objektets id for hovedtabellen, foreldre-id for barna.</summary>
            public string s_keyfield;
            /// <summary>Select-setningen; begynner den med "override" brukes resten som den står.</summary>
            public string s_sql;
            public bool b_main;
        }

        protected Hashtable ht_tables = new Hashtable();
        private static string s_lastsearchwhere = "";

        /// <summary>Where-delen det siste søket brukte.</summary>
        public static string LastSearchWhere
        {
            get { return s_lastsearchwhere; }
        }

        public cGARDETOObject()
        {
        }

        public cGARDETOObject(cDBConn conn, string s_cat_in) : this(conn, s_cat_in, null)
        {
        }

        public cGARDETOObject(cDBConn conn, string s_cat_in, cNodeType jtnode) : base(conn)
        {
            sobjcategory = s_cat_in ?? "";
            callingnode = jtnode;
            GetObjectConfig(sobjcategory, jtnode != null ? jtnode.NodeLevel : 0);
            ReadTableDefinitions();
            CreateDataSet();
        }

        private void ReadTableDefinitions()
        {
            // Sidekategoriene (detail 'S'/'B') er mappene treet viser under objektet, med egne lister
            // (cJTGetDataLists); de er ingen tabeller i objektets datasett.
            DataTable dt = cDBQuery.Select(activeconn, "select * from objektklassedefinisjon where upper(kategori) = ? and (detail is null or detail not in ('S', 'B'))", sobjcategory.ToUpper());
            foreach (DataRow dr in dt.Rows)
            {
                // En rad som kategoriens egen kode fyller ("FromCode...") har ingen tabell å lese her.
                if (dr["select_kommando"].ToString().Length > 0 && cJTGetDataLists.GetSelectCommand(dr["select_kommando"].ToString()).Length == 0)
                    continue;
                GARDETOTableDef def = new GARDETOTableDef();
                def.s_dbtable = dr["db_tabellnavn"].ToString().ToLower();
                def.s_dstable = dr.Table.Columns.Contains("ds_tabellnavn") && dr["ds_tabellnavn"].ToString().Length > 0
                    ? dr["ds_tabellnavn"].ToString().ToLower() : def.s_dbtable;
                def.b_main = dr.Table.Columns.Contains("hovedtabell") && dr["hovedtabell"].ToString() == "J";
                def.s_keyfield = dr.Table.Columns.Contains("nokkelfelt") ? dr["nokkelfelt"].ToString() : "";
                if (def.s_keyfield.Length == 0)
                    def.s_keyfield = def.b_main && s_objectfieldname.Length > 0 ? s_objectfieldname : "";
                // Hovedtabellen med nøkkel på flere felt (pk_felt) leses med alle: koden er "B1->F2".
                if (def.b_main && dr.Table.Columns.Contains("pk_felt") && dr["pk_felt"].ToString().Contains(","))
                    def.s_keyfield = dr["pk_felt"].ToString();
                def.s_sql = "select * from " + def.s_dbtable;
                if (def.b_main && s_objecttablename.Length == 0)
                    s_objecttablename = def.s_dstable;
                ht_tables[def.s_dstable] = def;
            }
        }

        /// <summary>Tomme tabeller (med databasens kolonner) for alle tabellene i definisjonen.</summary>
        protected override void CreateDataSet()
        {
            ds_object = new DataSet();
            foreach (GARDETOTableDef def in ht_tables.Values)
            {
                DataSet ds = new DataSet();
                string s_ret = activeconn.GetDataSet(ref ds, def.s_dstable, "select * from " + def.s_dbtable + " where 1 = 0");
                if (s_ret != "OK")
                    throw new cDBException(s_ret);
                ds_object.Tables.Add(ds.Tables[def.s_dstable].Clone());
            }
        }

        private static string KeyOf(GARDETOTableDef def, DataTable dt)
        {
            if (def.s_keyfield.Length > 0)
                return def.s_keyfield;
            return dt.Columns.Count > 0 ? dt.Columns[0].ColumnName : "";
        }

        public override void GetData(string s_nodecode)
        {
            sobjectid = s_nodecode ?? "";
            b_objectfound = false;
            foreach (string s_table in new ArrayList(ht_tables.Keys))
                GetData(sobjectid, s_table);
            if (s_objecttablename.Length > 0 && ds_object.Tables.Contains(s_objecttablename))
                b_objectfound = ds_object.Tables[s_objecttablename].Rows.Count > 0;
        }

        /// <summary>Leser én av tabellene i definisjonen for objektet s_id.</summary>
        public void GetData(string s_id, string s_dstable)
        {
            if (!ht_tables.ContainsKey(s_dstable))
                return;
            GARDETOTableDef def = (GARDETOTableDef)ht_tables[s_dstable];
            DataTable dt_old = ds_object.Tables[s_dstable];
            DataTable dt;
            if (def.s_sql.StartsWith("override"))
                dt = cDBQuery.Select(activeconn, def.s_sql.Substring("override".Length));
            else
            {
                string s_key = KeyOf(def, dt_old);
                string[] keys = s_key.Split(',');
                string[] parts = s_id.Split(new string[] { "->" }, StringSplitOptions.None);
                if (parts.Length != keys.Length)
                {
                    keys = new string[] { s_key };
                    parts = new string[] { s_id };
                }
                dt = cDBQuery.Select(activeconn, def.s_sql + " where " + string.Join(" = ? and ", keys) + " = ?", parts);
            }
            if (dt_old != null)
            {
                dt_old.Clear();
                dt_old.Merge(dt, false, MissingSchemaAction.Add);
                dt_old.AcceptChanges();
            }
        }

        /// <summary>Lagrer alle tabellene: hovedtabellen først, så barna.</summary>
        public override string Save()
        {
            string s_ret = "OK";
            ArrayList al = new ArrayList(ht_tables.Values);
            al.Sort(new MainFirst());
            foreach (GARDETOTableDef def in al)
            {
                if (!ds_object.Tables.Contains(def.s_dstable) || def.s_sql.StartsWith("override") && !def.b_main)
                    continue;
                DataTable dt = ds_object.Tables[def.s_dstable];
                if (dt.GetChanges() == null)
                    continue;
                s_ret = cDBQuery.SaveTable(activeconn, dt, def.s_dbtable, KeyOf(def, dt));
                if (s_ret != "OK")
                    break;
            }
            return s_ret;
        }

        private class MainFirst : IComparer
        {
            public int Compare(object x, object y)
            {
                return ((GARDETOTableDef)y).b_main.CompareTo(((GARDETOTableDef)x).b_main);
            }
        }

        /// <summary>Merker alle radene i barnetabellen som slettet; true når det gikk.</summary>
        public bool DeleteChildRows(string s_dstable)
        {
            if (!ds_object.Tables.Contains(s_dstable))
                return false;
            foreach (DataRow dr in ds_object.Tables[s_dstable].Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                    dr.Delete();
            }
            return true;
        }

        /// <summary>Sletter objektet noden peker på, med barnetabellene først.</summary>
        /// <summary>
        /// Et utstyr med en eiendomskategori (PRO, PROBLD, ...) står for eiendomsobjektet: noden
        /// til objektet, med koden fra utstyrets kolonne &lt;kategori&gt;_code. Uten slik kode gis
        /// utstyrsnoden tilbake.
        /// </summary>
        public static cNodeType FindProNode(cNodeType jtnode)
        {
            long l_objid;
            if (jtnode == null || !long.TryParse(jtnode.NodeCode, out l_objid))
                return jtnode;
            string s_cat = jtnode.ObjectCatType;
            DataTable dt = cDBQuery.Select(cActiveConn.ActiveConn, "select * from utstyr where objid = ?", l_objid);
            string s_column = s_cat.ToLower() + "_code";
            if (dt.Rows.Count == 0 || !dt.Columns.Contains(s_column) || dt.Rows[0][s_column].ToString().Length == 0)
                return jtnode;
            cNodeType pronode = new cNodeType();
            pronode.NodeCode = dt.Rows[0][s_column].ToString();
            pronode.NodeName = jtnode.NodeName;
            pronode.NodeType = s_cat;
            pronode.ObjectCategory = s_cat;
            pronode.ObjectCatType = s_cat;
            pronode.NodeEvent = jtnode.NodeEvent;
            return pronode;
        }

        public static string DeleteObject(cDBConn conn, cNodeType jtnode)
        {
            cGARDETOObject obj = new cGARDETOObject(conn, jtnode.ObjectCategory, jtnode);
            obj.GetData(jtnode.NodeCode);
            foreach (DataTable dt in obj.ds_object.Tables)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr.RowState != DataRowState.Deleted)
                        dr.Delete();
                }
            }
            return obj.Save();
        }

        #region Søk

        private static GARDETOTableDef MainTable(cDBConn conn, string s_category)
        {
            cGARDETOObject obj = new cGARDETOObject();
            obj.activeconn = conn;
            obj.sobjcategory = s_category ?? "";
            obj.ReadTableDefinitions();
            foreach (GARDETOTableDef def in obj.ht_tables.Values)
            {
                if (def.b_main)
                    return def;
            }
            return new GARDETOTableDef();
        }

        /// <summary>Hurtigsøk i hovedtabellen for kategorien til spørringen; radene legges i tabellen med samme navn.</summary>
        public static string SimpleSearch(cDBConn conn, ref DataSet ds, string s_value, cUserQuery usr_qry)
        {
            GARDETOTableDef def = MainTable(conn, usr_qry.ObjectCategory);
            if (string.IsNullOrEmpty(def.s_dbtable))
                return "OK";
            string s_where = BuildSimpleSearchWhere(s_value, usr_qry, usr_qry.ObjectCategory);
            return Search(conn, ref ds, def, s_where);
        }

        /// <summary>Søk med kriteriene i hovedtabellen for kategorien; s_foundcat får kategorien som ble søkt i.</summary>
        public static string AdvancedSearch(cDBConn conn, ref DataSet ds, ArrayList qry_list, string s_category, out string s_foundcat)
        {
            s_foundcat = cDBSearch.GetSearchCategory(conn, s_category);
            GARDETOTableDef def = MainTable(conn, s_foundcat);
            if (string.IsNullOrEmpty(def.s_dbtable))
                return "OK";
            return Search(conn, ref ds, def, BuildAdvancedSearchWhere(qry_list, s_category, s_foundcat));
        }

        private static string Search(cDBConn conn, ref DataSet ds, GARDETOTableDef def, string s_where)
        {
            if (s_where.Length == 0)
                return "OK";
            s_lastsearchwhere = s_where;
            return conn.GetDataSet(ref ds, def.s_dstable, "select * from " + def.s_dbtable + " where " + s_where);
        }

        #endregion
    }
}
