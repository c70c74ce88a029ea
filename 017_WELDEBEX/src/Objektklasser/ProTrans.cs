/*
 * Loads, edits, saves, searches and deletes property transactions, which are rows in the protrans
 * table, and is built on cGARDETOObject. The constructors replace the protrans table query with
 * s_mainsql, which adds summed ground and building areas and a price per area for one transaction;
 * the node-based constructor then either adds a new row with defaults or loads the row for the
 * node code. Save writes a protranslog row when the status column changed, then hands over to
 * base.Save. Static members build the two root tree nodes, split by kjop_salg 'S' or 'K', run
 * advanced and simple searches over protrans, and delete a transaction together with its dependent
 * rows.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using JTDBConn;
using NordeNia;
using JTUserMessage;

namespace WELDEBEX.Objektklasser
{
    public class ProTrans : WELDEBEX.cGARDETOObject
    {
        //Primary key accessors
        public string ProTransID { get { return ds_object.Tables["protrans"].Rows[0]["protrans_id"].ToString(); } }

        /// <summary>
        /// The LINQ query is deferred: the rows are filtered by RowState only when the caller
        /// enumerates the result, so it reflects the table state at that moment.
        /// </summary>
        private EnumerableRowCollection<DataRow> GetDataRows(string tableName, DataRowState rowState)
        {
            var matching = from row in ds_object.Tables[tableName].AsEnumerable()
                           where row.RowState == rowState
                           select row;
            return matching;
        }
        public override string Save()
        {
            string s_ret = "";
            string txtMsg = "";

            // The status lookup table depends on the first row's kjop_salg: "S" selects
            // protransstatuss, and any other value, including "K" or empty, selects
            // protransstatusk.
            string s_table = ds_object.Tables["protrans"].Rows[0]["kjop_salg"].ToString() == "S" ? "protransstatuss" : "protransstatusk";
            //Sjekk om statuskolonnen er oppdatert og muligens logg statusendringen
            var Updrows = GetDataRows("protrans", DataRowState.Modified);
            foreach (DataRow row in Updrows)
            {
                // Only Modified rows reach this loop, so the Original version exists; the two
                // values are compared as strings.
                if (row["status"].ToString() != row["status", DataRowVersion.Original].ToString())
                {
                    // Both descriptions come from the language-suffixed beskrivelse column, looked
                    // up by code with single quotes doubled. For example, a change from code A to
                    // B runs two selects on s_table with kode = 'A' and kode = 'B'. If several
                    // rows changed, the message from the last one is kept.
                    txtMsg = "Status endret fra " + HelpClasses.GetDBText("select beskrivelse_" + NordeNia.cStartData.LangSuffix + " from " + s_table + " where  kode = '" + row["status", DataRowVersion.Original].ToString().Replace("'", "''") + "'").ToString() + " til " +
                                        HelpClasses.GetDBText("select beskrivelse_" + NordeNia.cStartData.LangSuffix + " from " + s_table + " where  kode = '" + row["status"].ToString().Replace("'", "''") + "'").ToString();
                }
            }
            if (txtMsg.Length > 0)
            {
                // Only reg_date, reg_by and note are set here, and the row is added to the dataset
                // before base.Save runs, so it is among the pending changes that base.Save
                // receives.
                DataRow newrow = ds_object.Tables["protranslog"].NewRow();
                newrow["reg_date"] = DateTime.Now;
                newrow["reg_by"] = NordeNia.cStartData.JTUser;
                newrow["note"] = txtMsg;
                ds_object.Tables["protranslog"].Rows.Add(newrow);
            }

            // s_ret is set to "OK" unconditionally, so base.Save always runs and its result string
            // is what the caller gets.
            s_ret = "OK";

            if (s_ret == "OK")
            {
                s_ret = base.Save();
            }
            return s_ret;

        }
        public override void GetData(string s_nodecode)
        {
            base.GetData(s_nodecode);
        }
        /// <summary>
        /// Returns two level-1 root nodes, one for kjop_salg 'S' and one for 'K'. Each node's
        /// SQLText lists only the ecoorg rows that have at least one protrans row of that kind, and
        /// each uses its own ObjTable, ecoorgtranss or ecoorgtransk.
        /// </summary>
        public static System.Collections.ArrayList RootNodes()
        {
            ArrayList list_return = new ArrayList();

            DataTable dt = new DataTable();
            WELDEBEX.cNodeType node;

            node = new WELDEBEX.cNodeType();
            node.NodeName = "Salg av eiendommer";
            node.ObjectCategory = "PROTRANSSROOT";
            node.ObjectCatType = "Node";
            node.NodeType = "PROTRANSSROOT";
            node.NodeLevel = 1;
            node.NodeCode = "Salg av eiendommer";
            node.ShowList = true;
            node.DspName = "Salg av eiendommer";
            node.NodeIconName = "CoinSmall";
            node.UseSQLInTree = true;
            node.SQLText = "select ecoorg_code, name from ecoorg where exists (select ecoorg_code from protrans where kjop_salg = 'S' and ecoorg.ecoorg_code = protrans.ecoorg_code) order by 1";
            node.ObjTable = "ecoorgtranss";
            node.IsRoot = true;
            node.CanExpand = true;
            list_return.Add(node);
            node = null;

            node = new WELDEBEX.cNodeType();
            node.NodeName = "Kjøp av eiendommer";
            node.ObjectCategory = "PROTRANSKROOT";
            node.ObjectCatType = "Node";
            node.NodeType = "PROTRANSKROOT";
            node.NodeLevel = 1;
            node.NodeCode = "Kjøp av eiendommer";
            node.ShowList = true;
            node.DspName = "Kjøp av eiendommer";
            node.NodeIconName = "CoinSmall";
            node.UseSQLInTree = true;
            node.SQLText = "select ecoorg_code, name from ecoorg where exists (select ecoorg_code from protrans where kjop_salg = 'K' and ecoorg.ecoorg_code = protrans.ecoorg_code) order by 1";
            node.ObjTable = "ecoorgtransk";
            node.IsRoot = true;
            node.CanExpand = true;
            list_return.Add(node);

            return list_return;
        }

        /// <summary>
        /// The inner select, protrans_t, adds four columns to protrans. sum_areal_reg sums
        /// eiendomflate_m2 over the grounds linked through protransrel. sum_areal_ikkereg is the
        /// constant 0. sum_bygg_reg sums bya of probld rows on those grounds. sum_bygg_ikkereg sums
        /// b_areal_brutto of matrikkel_bygg rows matched on kommune, gnr and bnr that have no
        /// probld with the same building number on that ground. The outer select divides
        /// salgssum_brutto by the area totals and yields 0 when a total is 0; for example, 1000000
        /// over 500 + 0 gives pris_areal 2000. The {protrans_id} placeholder must be replaced
        /// before the SQL can run.
        /// </summary>
        private static string s_mainsql = @"select protrans_t.*, 
case when (" + NordeNia.gardetoDBC.gardetoNvl("protrans_t.sum_areal_reg", "0") + " + " + NordeNia.gardetoDBC.gardetoNvl("protrans_t.sum_areal_ikkereg", "0") + @") = 0 then 0 else " + NordeNia.gardetoDBC.gardetoNvl("salgssum_brutto", "0") + " / (" + NordeNia.gardetoDBC.gardetoNvl("protrans_t.sum_areal_reg", "0") + " + " + NordeNia.gardetoDBC.gardetoNvl("protrans_t.sum_areal_ikkereg", "0") + @") end pris_areal,
case when (" + NordeNia.gardetoDBC.gardetoNvl("protrans_t.sum_bygg_reg", "0") + " + " + NordeNia.gardetoDBC.gardetoNvl("protrans_t.sum_bygg_ikkereg", "0") + @") = 0 then 0 else " + NordeNia.gardetoDBC.gardetoNvl("salgssum_brutto", "0") + " / (" + NordeNia.gardetoDBC.gardetoNvl("protrans_t.sum_bygg_reg", "0") + " + " + NordeNia.gardetoDBC.gardetoNvl("protrans_t.sum_bygg_ikkereg", "0") + @") end pris_areal_bygg, 
(" + NordeNia.gardetoDBC.gardetoNvl("protrans_t.sum_areal_reg", "0") + " + " + NordeNia.gardetoDBC.gardetoNvl("protrans_t.sum_areal_ikkereg", "0") + @") sum_areal,
(" + NordeNia.gardetoDBC.gardetoNvl("protrans_t.sum_bygg_reg", "0") + " + " + NordeNia.gardetoDBC.gardetoNvl("protrans_t.sum_bygg_ikkereg", "0") + @") sum_bygg           
from (select protrans.*,
       (select sum(" + NordeNia.gardetoDBC.gardetoNvl("eiendomflate_m2", "0") + @") from proground inner join protransrel on proground.proground_code = protransrel.proground_code where protransrel.protrans_id = {protrans_id}) sum_areal_reg,
       0 sum_areal_ikkereg,
       (select sum(" + NordeNia.gardetoDBC.gardetoNvl("bya", "0") + @") from probld inner join protransrel on probld.proground_code = protransrel.proground_code where protransrel.protrans_id = {protrans_id}) sum_bygg_reg,
       (select sum(" + NordeNia.gardetoDBC.gardetoNvl("b_areal_brutto", "0") + @") from matrikkel_bygg inner join proground on matrikkel_bygg.kommunenr = proground.komm and matrikkel_bygg.gardsnr = proground.gnr and matrikkel_bygg.bruksnr = proground.bnr inner join protransrel on proground.proground_code = protransrel.proground_code where protransrel.protrans_id = {protrans_id} and not exists (select null from probld where probld.probld_code = matrikkel_bygg.bygningsnr and probld.proground_code = proground.proground_code)) sum_bygg_ikkereg
       from protrans where protrans.protrans_id = {protrans_id}) protrans_t";

        /// <summary>
        /// Keeps s_mainsql with the {protrans_id} placeholder unreplaced and loads no data.
        /// </summary>
        public ProTrans(JTDBConn.cDBConn conn, String s_cat_in, WELDEBEX.cNodeType jtnode)
            : base(conn, s_cat_in, jtnode)
        {
            cGARDETOObject.GARDETOTableDef tabledef;

            // The changed definition is stored back into ht_tables, so the hashtable holds it even
            // if GARDETOTableDef is a value type.
            tabledef = (WELDEBEX.cGARDETOObject.GARDETOTableDef)ht_tables["protrans"];
            tabledef.s_sql = "override" + s_mainsql;
            ht_tables["protrans"] = tabledef;
        }

        /// <summary>
        /// jtnode must be non-null, because its ObjectCategory and NodeCode are read before the
        /// null checks further down.
        /// </summary>
        public ProTrans(WELDEBEX.cNodeType jtnode, string sevent)
            : base(JTDBConn.cActiveConn.ActiveConn, jtnode.ObjectCategory, jtnode)
        {
            DataRow row;
            cGARDETOObject.GARDETOTableDef tabledef;

            tabledef = (WELDEBEX.cGARDETOObject.GARDETOTableDef)ht_tables["protrans"];
            long l_protrans_id;
            // The node code goes through long, so only a parsed number reaches the SQL; for
            // example, NodeCode "42" gives protrans_id = 42. A non-numeric code leaves the
            // placeholder in place.
            if (long.TryParse(jtnode.NodeCode, out l_protrans_id))
            {
                tabledef.s_sql = "override" + s_mainsql.Replace("{protrans_id}", l_protrans_id.ToString());
            }
            else
            {
                tabledef.s_sql = "override" + s_mainsql;
            }
            ht_tables["protrans"] = tabledef;

            //Dersom objektet skal være nytt
            if (sevent.StartsWith("New"))
            {
                row = ds_object.Tables["protrans"].NewRow();

                //Sett default verdier
                if (sevent == "New_PROTRANSS")
                {
                    row["kjop_salg"] = "S";
                }
                else if (sevent == "New_PROTRANSK")
                {
                    row["kjop_salg"] = "K";
                }

                //Legg org som default til org det jobbes på
                if ((jtnode != null) && (jtnode.ParentCategory != null) && (jtnode.ParentCategory.StartsWith("ECOORG")) && (jtnode.ParentNodeCode != null))
                {
                    row["ecoorg_code"] = jtnode.ParentNodeCode;
                }

                //Legg til rad i tabell
                ds_object.Tables["protrans"].Rows.Add(row);
            }
            else
            {
                // For an existing object, the row is loaded through GetData using the node code.
                if (jtnode != null)
                {
                    GetData(jtnode.NodeCode);
                }
            }
        }

        /// <summary>
        /// Always returns "OK"; a cDBException is shown to the user instead of being returned.
        /// s_foundcat is always the incoming s_cat. When the search runs, its rows land in ds under
        /// the table name "protrans".
        /// </summary>
        public static String AdvancedSearch(JTDBConn.cDBConn conn, ref DataSet ds, ArrayList qry_list, string s_cat, out string s_foundcat)
        {
            String s_return = "OK";
            String s_retur2 = "OK";
            string s_sql;
            string s_table = "";
            string s_thisswhere = "";
            string s_extrawhere = "";
            string s_operator, s_searchtext;
            string s_tempsearchtext;
            s_foundcat = s_cat;

            try
            {
                s_table = "protrans";

                string s_strfrom = "protrans";
                // Only s_cat exactly "PROTRANSS" filters on 'S'; any other category filters on
                // 'K'.
                string s_strwhere = "where kjop_salg = '" + (s_cat == "PROTRANSS" ? "S'" : "K'");

                //Hent alle kolonner for basetabell
                DataSet ds_t = new DataSet();
                // Column metadata comes from isyfdvtabcolumns for the upper-cased table name and
                // is loaded into ds_t under the name "protrans", ordered by column_id.
                s_retur2 = conn.GetDataSet(ref ds_t, s_table, "select * from isyfdvtabcolumns where table_name = '" + s_table.ToUpper() + "' order by column_id");
                if (s_retur2 != "OK")
                {
                    throw new cDBException(s_retur2);
                }
                // ------- Kolonner -------
                string t_cols = "";
                Hashtable HandleCols = new Hashtable();
                if (ds_t.Tables[s_table] != null)
                {
                    foreach (DataRow row_t in ds_t.Tables[s_table].Rows)
                    {
                        // Binary columns are left out of the select list: VARBINARY types on SQL
                        // Server, and types ending in LOB on other providers.
                        if (cStartData.DBProvider == "SQLServer")
                        {
                            if (!row_t["data_type"].ToString().EndsWith("VARBINARY"))
                            {
                                t_cols += ", " + row_t["column_name"].ToString().ToLower();
                                // HandleCols maps each lower-cased column name to its data type
                                // for BuildAdvancedSearchWhere; Hashtable.Add throws
                                // ArgumentException on a duplicate name, and that exception is not
                                // caught here.
                                HandleCols.Add(row_t["column_name"].ToString().ToLower(), row_t["data_type"].ToString());
                            }
                        }
                        else
                        {
                            if (!row_t["data_type"].ToString().EndsWith("LOB"))
                            {
                                t_cols += ", " + row_t["column_name"].ToString().ToLower();
                                HandleCols.Add(row_t["column_name"].ToString().ToLower(), row_t["data_type"].ToString());
                            }
                        }
                    }

                    // ---- Builder SQL based on search rows.
                    if (t_cols.Length > 0)
                    {
                        String st_fromwhere = "";
                        ArrayList second_qry_list = new ArrayList();
                        int qidx;
                        // Each query in qry_list is copied, in order, into second_qry_list, which
                        // is what builds the where clause.
                        for (qidx = 0; qidx < qry_list.Count; qidx++)
                        {
                            cObject.PanQuery this_query = (cObject.PanQuery)qry_list[qidx];
                            string s_head = "%P_SEARCHPARAM_P%";
                            s_operator = "like";
                            s_searchtext = s_head;
                            s_head = this_query.fieldvalue.ToUpper();
                            s_tempsearchtext = s_head;
                            if (!this_query.fieldvalue.StartsWith(":"))
                            {
                                //Get Operator
                                s_operator = cFunctions.GetWhereOperator(ref s_head);
                                s_searchtext = s_operator + " '" + s_tempsearchtext.ToUpper() + "'";
                            }
                            second_qry_list.Add(this_query);
                        }
                        s_thisswhere = cObject.BuildAdvancedSearchWhere(second_qry_list, s_cat.ToUpper(), s_cat.ToUpper(), HandleCols);
                        if (s_extrawhere.Length > 0)
                        {
                            s_thisswhere = s_thisswhere.Length == 0 ? s_extrawhere : "(" + s_thisswhere + " and " + s_extrawhere + ")";
                        }

                        // Strip innledningsmellomrommet fra kolonnerad
                        t_cols = t_cols.Substring(2);

                        // When no search condition results, no query runs and ds is left
                        // unchanged.
                        if (s_thisswhere.Length > 0)
                        {
                            st_fromwhere = "select " + t_cols + " from " + s_table;
                            if (s_strwhere.StartsWith("where"))
                            {
                                st_fromwhere = st_fromwhere + " " + s_strwhere;
                            }

                            // The Replace inserts three literal columns before "from protrans".
                            // For example, "select a from protrans where kjop_salg = 'S'" becomes
                            // "select a, 'PROTRANS' as searchtype, null as searchdato, 'PROTRANS'
                            // as searchkategori from protrans where kjop_salg = 'S'", and
                            // AddWhereAnd then joins the built condition onto it.
                            s_sql = cFunctions.AddWhereAnd(st_fromwhere.Replace("from " + s_table, ", 'PROTRANS' as searchtype, null as searchdato, 'PROTRANS' as searchkategori from " + s_table), s_thisswhere);
                            s_retur2 = conn.GetDataSet(ref ds, s_strfrom, s_sql);
                            if (s_retur2 != "OK")
                            {
                                throw new cDBException(s_retur2);
                            }
                        }
                    }
                }
            }
            catch (cDBException ex)
            {
                cUserMessage.ShowMessage(ex.JTMessage);
            }

            return s_return;
        }

        /// <summary>
        /// An empty s_value runs nothing and returns "OK"; s_value must not be null, since its
        /// Length is read first. On a database error the message is shown, and the failing status
        /// string is still returned, because s_return is assigned before the throw.
        /// </summary>
        public static String SimpleSearch(JTDBConn.cDBConn conn, ref DataSet ds, string s_value, cUserQuery usr_qry, String s_cat)
        {
            String s_return = "OK";
            string s_sql;
            string s_table = "";

            try
            {
                if (s_value.Length > 0)
                {
                    s_table = "protrans";

                    //+ Use this for freestanding searches
                    String s_strfrom = "protrans";
                    string s_strwhere = "where kjop_salg = '" + (s_cat == "PROTRANSS" ? "S'" : "K'");
                    string s_thisswhere = "";

                    //Hent alle kolonner for basetabell
                    DataSet ds_t = new DataSet();
                    s_return = conn.GetDataSet(ref ds_t, s_table, "select * from isyfdvtabcolumns where table_name = '" + s_table.ToUpper() + "' order by column_id");
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                    string t_cols = "";
                    if (ds_t.Tables[s_table] != null)
                    {
                        foreach (DataRow row_t in ds_t.Tables[s_table].Rows)
                        {
                            if (cStartData.DBProvider == "SQLServer")
                            {
                                if (!row_t["data_type"].ToString().EndsWith("VARBINARY"))
                                {
                                    t_cols += ", " + row_t["column_name"].ToString().ToLower();
                                }
                            }
                            else
                            {
                                if (!row_t["data_type"].ToString().EndsWith("LOB"))
                                {
                                    t_cols += ", " + row_t["column_name"].ToString().ToLower();
                                }
                            }
                        }

                        // ---- Builder SQL based on search rows.
                        if (t_cols.Length > 0)
                        {
                            t_cols = t_cols.Substring(2);

                            // Unlike the advanced search, the condition comes from the user query
                            // and its ObjectCategory, and no column type map is passed.
                            s_thisswhere = cObject.BuildSimpleSearchWhere(s_value, usr_qry, usr_qry.ObjectCategory);
                            if (s_thisswhere.Length > 0)
                            {
                                String st_fromwhere = "select " + t_cols + " from " + s_table;
                                if (s_strwhere.StartsWith("where"))
                                {
                                    st_fromwhere = st_fromwhere + " " + s_strwhere;
                                }

                                // searchtype and searchkategori carry usr_qry.ObjectCategory
                                // rather than the fixed 'PROTRANS' used by AdvancedSearch.
                                s_sql = cFunctions.AddWhereAnd(st_fromwhere.Replace("from " + s_table, ", '" + usr_qry.ObjectCategory + "' as searchtype, null as searchdato, '" + usr_qry.ObjectCategory + "' as searchkategori from " + s_table), s_thisswhere);
                                s_return = conn.GetDataSet(ref ds, s_strfrom, s_sql);
                                if (s_return != "OK")
                                {
                                    throw new cDBException(s_return);
                                }
                            }
                        }
                    }
                }
            }
            catch (cDBException ex)
            {
                cUserMessage.ShowMessage(ex.JTMessage);
            }
            return s_return;
        }

        /// <summary>
        /// Returns "OK" on success, otherwise a user-facing message. Each delete is a separate
        /// call; the first failure returns at once and skips the remaining deletes.
        /// </summary>
        public static string DeleteProTrans(string protrans_id)
        {
            // Requires the "KJOPSALG" delete privilege before anything is touched.
            if (cStartData.CheckDeletePriv("KJOPSALG") == false)
            {
                return "Du mangler rettigheter til å slette denne transaksjonen";
            }

            long l_id;
            // Non-numeric ids are rejected. Parsing and reformatting also normalises the id, so
            // "007" is used as 7 in every delete.
            if (!long.TryParse(protrans_id, out l_id))
            {
                return "Kunne ikke slette transaksjonen";
            }
            protrans_id = l_id.ToString();

            // Only image and document relations, where this id is objectid1, are removed from
            // objekt_rel.
            if (HelpClasses.RunDeleteCommand("delete from objekt_rel where objectid1 = " + protrans_id + " and (reltype = 'PROTRANS_IMAGE' or reltype = 'PROTRANS_DOC')") != "OK")
            {
                return "Kunne ikke slette transaksjonen";
            }
            if (HelpClasses.RunDeleteCommand("delete from protranslog where protrans_id = " + protrans_id) != "OK")
            {
                return "Kunne ikke slette transaksjonen";
            }
            if (HelpClasses.RunDeleteCommand("delete from protransrep where protrans_id = " + protrans_id) != "OK")
            {
                return "Kunne ikke slette transaksjonen";
            }
            if (HelpClasses.RunDeleteCommand("delete from protransrel where protrans_id = " + protrans_id) != "OK")
            {
                return "Kunne ikke slette transaksjonen";
            }

            // The protrans row itself goes last, after the log, rep and rel rows that refer to its
            // id.
            if (HelpClasses.RunDeleteCommand("delete from protrans where protrans_id = " + protrans_id) != "OK")
            {
                return "Kunne ikke slette transaksjonen";
            }

            return "OK";
        }
    }
}
