using System;
using System.Collections;
using System.Data;
using System.Globalization;
using JTDBConn;
using NordeNia;

namespace WELDEBEX
{
    /// <summary>
    /// Statiske tjenester på cObject: søkebetingelser fra søkekriterier, oppslag av objekter og
    /// objekttabeller, og vedlikehold av objekttreet (tabellen objekter).
    /// </summary>
    public partial class cObject
    {
        /// <summary>
        /// Tabellene et objekt kan stå i, med kolonnen som holder objekt-id-en. Uteobjektene står i
        /// utstyr (uteobj er bare tabellnavnet i datasettet, se objektklassedefinisjon).
        /// </summary>
        private static readonly string[,] objecttables = {
            { "utstyr", "objid" }, { "t24jobb_historikk", "objectid" }, { "t29jobb_spesifikasjon", "objectid" },
            { "t110dok_dokument", "objectid" }, { "t119feil", "objectid" }, { "objekter", "objectid" } };

        #region Søk

        /// <summary>
        /// Splitter et søkeuttrykk i operator og verdi: "&gt;=5" gir "&gt;=" og "5"; "*" og "%" gir like;
        /// uten operator brukes "=".
        /// </summary>
        public static string SearchOperator(ref string s_value)
        {
            foreach (string s_op in new string[] { ">=", "<=", "<>", "!=", ">", "<", "=" })
            {
                if (s_value.StartsWith(s_op))
                {
                    s_value = s_value.Substring(s_op.Length).Trim();
                    return s_op == "!=" ? "<>" : s_op;
                }
            }
            if (s_value.IndexOf('*') > -1 || s_value.IndexOf('%') > -1)
            {
                s_value = s_value.Replace('*', '%');
                return "like";
            }
            return "=";
        }

        /// <summary>
        /// Én betingelse for feltet: tekst sammenlignes i store bokstaver, tall som tall, datoer
        /// med to_date. En verdi som begynner med ":" er en ferdig betingelse og brukes som den står.
        /// </summary>
        private static string OneCondition(string s_field, string s_type, string s_value)
        {
            if (s_value.StartsWith(":"))
                return s_value.Substring(1);
            string s_val = s_value.Trim();
            string s_op = SearchOperator(ref s_val);
            string s_t = (s_type ?? "").ToUpper();
            if (s_t.IndexOf("DATO") > -1 || s_t.IndexOf("DATE") > -1)
            {
                DateTime dt;
                if (!DateTime.TryParse(s_val, out dt))
                    return "";
                return s_field + " " + (s_op == "like" ? "=" : s_op) + " to_date('" + dt.ToString("dd.MM.yyyy") + "','dd.mm.yyyy')";
            }
            if (s_t.StartsWith("NUM") || s_t == "INT" || s_t == "NUMBER")
            {
                decimal d;
                if (!decimal.TryParse(s_val, NumberStyles.Number, CultureInfo.InvariantCulture, out d))
                    return "";
                return s_field + " " + (s_op == "like" ? "=" : s_op) + " " + d.ToString(CultureInfo.InvariantCulture);
            }
            return "upper(" + s_field + ") " + s_op + " '" + SqlText(s_val.ToUpper()) + "'";
        }

        public static string BuildAdvancedSearchWhere(ArrayList qry_list, string s_category, string s_searchcat)
        {
            return BuildAdvancedSearchWhere(qry_list, s_category, s_searchcat, (Hashtable)null);
        }

        public static string BuildAdvancedSearchWhere(ArrayList qry_list, string s_category, string s_searchcat, string s_tableprefix)
        {
            return BuildWhere(qry_list, s_tableprefix, null);
        }

        /// <summary>
        /// Betingelsene fra søkekriteriene, bundet med "and". Med ht_cols (kolonnenavn i små
        /// bokstaver til datatype) tas bare kolonnene tabellen har med, og typen derfra brukes.
        /// Kriterier uten verdi hoppes over.
        /// </summary>
        public static string BuildAdvancedSearchWhere(ArrayList qry_list, string s_category, string s_searchcat, Hashtable ht_cols)
        {
            return BuildWhere(qry_list, null, ht_cols);
        }

        private static string BuildWhere(ArrayList qry_list, string s_prefix, Hashtable ht_cols)
        {
            string s_where = "";
            if (qry_list == null)
                return s_where;
            foreach (object o in qry_list)
            {
                PanQuery pq = (PanQuery)o;
                if (string.IsNullOrEmpty(pq.fieldname) || string.IsNullOrEmpty(pq.fieldvalue))
                    continue;
                string s_type = pq.fieldtype;
                if (ht_cols != null)
                {
                    if (!ht_cols.ContainsKey(pq.fieldname.ToLower()))
                        continue;
                    s_type = ht_cols[pq.fieldname.ToLower()].ToString();
                }
                string s_field = (string.IsNullOrEmpty(s_prefix) ? "" : s_prefix + ".") + pq.fieldname;
                string s_cond = OneCondition(s_field, s_type, pq.fieldvalue);
                if (s_cond.Length > 0)
                    s_where += (s_where.Length > 0 ? " and " : "") + s_cond;
            }
            return s_where;
        }

        public static string BuildSimpleSearchWhere(string s_value, cUserQuery usr_qry, string s_searchcat)
        {
            return BuildSimpleSearchWhere(s_value, usr_qry, s_searchcat, "");
        }

        /// <summary>
        /// Hurtigsøk: verdien søkes i alle feltene i spørringens QryList, bundet med "or". Tekst
        /// søkes med like '%VERDI%', tallfelt bare når verdien er et tall, datofelt bare når den er
        /// en dato. s_tableprefix settes foran feltnavnene. Felt fra en annen tabell enn spørringens
        /// egen (objtabell), som individtabellen i utstyrssøket, står ikke i søkets tabell og tas ikke med.
        /// </summary>
        public static string BuildSimpleSearchWhere(string s_value, cUserQuery usr_qry, string s_searchcat, string s_tableprefix)
        {
            if (s_value == null || s_value.Trim().Length == 0 || usr_qry == null || usr_qry.QryList == null)
                return "";
            string s_val = s_value.Trim();
            string s_where = "";
            foreach (object o in usr_qry.QryList)
            {
                PanQuery pq = (PanQuery)o;
                if (string.IsNullOrEmpty(pq.fieldname))
                    continue;
                if (usr_qry.QueryTable.Length > 0 && !string.IsNullOrEmpty(pq.tablename) &&
                    !string.Equals(pq.tablename, usr_qry.QueryTable, StringComparison.OrdinalIgnoreCase))
                    continue;
                string s_field = (string.IsNullOrEmpty(s_tableprefix) ? "" : s_tableprefix + ".") + pq.fieldname;
                string s_type = (pq.fieldtype ?? "").ToUpper();
                string s_cond;
                if (s_type.IndexOf("DATO") > -1 || s_type.StartsWith("NUM"))
                    s_cond = OneCondition(s_field, s_type, s_val);
                else
                    s_cond = "upper(" + s_field + ") like '%" + SqlText(s_val.ToUpper().Replace('*', '%')) + "%'";
                if (s_cond.Length > 0)
                    s_where += (s_where.Length > 0 ? " or " : "") + s_cond;
            }
            return s_where.Length > 0 ? "(" + s_where + ")" : "";
        }

        /// <summary>Hurtigsøk (b_simple) i feltene i qry_list, ellers avansert søk med kriteriene.</summary>
        public static string BuildSearchWhere(bool b_simple, string s_value, ArrayList qry_list, string s_category, string s_searchcat)
        {
            if (!b_simple)
                return BuildAdvancedSearchWhere(qry_list, s_category, s_searchcat);
            cUserQuery qry = new cUserQuery();
            qry.QryList = qry_list;
            return BuildSimpleSearchWhere(s_value, qry, s_searchcat);
        }

        /// <summary>Kommaseparerte verdier lagt i listen, uten mellomrom rundt og uten tomme.</summary>
        public static void DecodeCommaSeparatedValues(ref ArrayList al_values, string s_values)
        {
            if (al_values == null)
                al_values = new ArrayList();
            if (s_values == null)
                return;
            foreach (string s in s_values.Split(','))
            {
                if (s.Trim().Length > 0)
                    al_values.Add(s.Trim());
            }
        }

        #endregion

        #region Objektoppslag

        /// <summary>Tabellen objektet med id s_objid står i, eller "" når det ikke finnes.</summary>
        public static string GetObjectTable(cDBConn conn, string s_objid)
        {
            long l_id;
            if (s_objid == null || !long.TryParse(s_objid, out l_id))
                return "";
            for (int i = 0; i < objecttables.GetLength(0); i++)
            {
                if (cDBQuery.Text(conn, "select count(*) from " + objecttables[i, 0] + " where " + objecttables[i, 1] + " = ?", l_id) != "0")
                    return objecttables[i, 0];
            }
            return "";
        }

        public static string GetObjectData(cDBConn conn, string s_objid, ref DataRow dr, bool b_getrow, string s_table)
        {
            return GetObjectData(conn, s_objid, ref dr, b_getrow, s_table, null);
        }

        /// <summary>
        /// Finner tabellen objektet står i (s_table, ellers objekttabellen for kategorien, ellers
        /// den første objekttabellen som har id-en) og henter raden når b_getrow er satt.
        /// Returnerer tabellnavnet, eller "" når objektet ikke finnes.
        /// </summary>
        public static string GetObjectData(cDBConn conn, string s_objid, ref DataRow dr, bool b_getrow, string s_table, string s_category)
        {
            string s_tab = s_table;
            if (string.IsNullOrEmpty(s_tab) && !string.IsNullOrEmpty(s_category))
                s_tab = cDBQuery.Text(conn, "select objekttabell from objektkonfig where kategori = ?", s_category);
            if (string.IsNullOrEmpty(s_tab))
                s_tab = GetObjectTable(conn, s_objid);
            if (s_tab.Length == 0 || !b_getrow)
                return s_tab;
            string s_col = "objectid";
            for (int i = 0; i < objecttables.GetLength(0); i++)
            {
                if (objecttables[i, 0] == s_tab.ToLower())
                    s_col = objecttables[i, 1];
            }
            long l_id;
            if (!long.TryParse(s_objid, out l_id))
                return s_tab;
            DataTable dt = cDBQuery.Select(conn, "select * from " + s_tab + " where " + s_col + " = ?", l_id);
            dt.TableName = s_tab;
            if (dt.Rows.Count > 0)
                dr = dt.Rows[0];
            return s_tab;
        }

        /// <summary>Som over, for objektet noden peker på (nodens kode og kategori).</summary>
        public static string GetObjectData(cDBConn conn, cNodeType node, ref DataRow dr, bool b_getrow, string s_table, string s_category)
        {
            return GetObjectData(conn, node.NodeCode, ref dr, b_getrow, string.IsNullOrEmpty(s_table) ? node.ObjTable : s_table,
                s_category ?? node.ObjectCategory);
        }

        /// <summary>Adressen (kolonnen url) til objektet noden peker på, eller "".</summary>
        public static string GetUrl(cDBConn conn, cNodeType node)
        {
            DataRow dr = node.NodeRow;
            if (dr == null || !dr.Table.Columns.Contains("url"))
                GetObjectData(conn, node, ref dr, true, null, null);
            if (dr != null && dr.Table.Columns.Contains("url"))
                return dr["url"].ToString();
            return "";
        }

        /// <summary>
        /// Funksjon, funksjonsfeil, feilmode og feilårsak for RCM-noden: nodens egne verdier og
        /// verdiene til nodene over (ParentNames holder ikke kodene, så de leses fra nodens rad),
        /// og objektet analysen gjelder.
        /// </summary>
        public static void GetRCMParentCodes(cDBConn conn, cNodeType node, ref string s_func, ref string s_funkfeil,
            ref string s_feilmode, ref string s_feilarsak, ref string s_objectid)
        {
            DataRow dr = node.NodeRow;
            if (dr == null)
                return;
            s_func = RowText(dr, "funksjon");
            s_funkfeil = RowText(dr, "funkfeil");
            s_feilmode = RowText(dr, "feilmode");
            s_feilarsak = RowText(dr, "feilaarsak");
            s_objectid = RowText(dr, "parent_objectid");
        }

        private static string RowText(DataRow dr, string s_col)
        {
            return dr.Table.Columns.Contains(s_col) ? dr[s_col].ToString() : "";
        }

        #endregion

        #region Objekttreet

        /// <summary>
        /// SQL for barna til objektet s_parent i objekter, med kategorien når den er gitt og bare
        /// objekter uten eier eller eid av s_owner når den er gitt.
        /// </summary>
        public static string ChildObjectsCategory(string s_parent, string s_category, string s_owner)
        {
            string s_sql = "select * from objekter where parent_objectid = " + long.Parse(s_parent).ToString();
            if (!string.IsNullOrEmpty(s_category))
                s_sql += " and kategori = '" + SqlText(s_category) + "'";
            if (!string.IsNullOrEmpty(s_owner))
                s_sql += " and (brukerid is null or upper(brukerid) = '" + SqlText(s_owner.ToUpper()) + "')";
            return s_sql + " order by navn";
        }

        /// <summary>Nytt objekt i objekter under s_parent; i_objectid får id-en. s_filter lagres som merk.</summary>
        public static string InsertNewObject(cDBConn conn, string s_category, string s_code, string s_name, string s_parent,
            ref int i_objectid, string s_filter)
        {
            string s_ret = conn.NextObjectId(ref i_objectid);
            if (s_ret != "OK")
                return s_ret;
            return cDBQuery.Execute(conn, "insert into objekter (objectid, kategori, parent_objectid, kode, merk, navn, navn_" + cStartData.LangSuffix + ") values (?, ?, ?, ?, ?, ?, ?)",
                i_objectid, s_category, long.Parse(s_parent), s_code, s_filter, s_name, s_name);
        }

        /// <summary>Relasjon s_reltype fra objektet s_objectid1 til s_objectid2 (objekt_rel).</summary>
        public static string InsertNewObjectRelation(cDBConn conn, string s_objectid1, string s_objectid2, string s_reltype)
        {
            return cDBQuery.Execute(conn, "insert into objekt_rel (objectid1, objectid2, reltype) values (?, ?, ?)",
                long.Parse(s_objectid1), long.Parse(s_objectid2), s_reltype);
        }

        /// <summary>Sletter objektet i objekter og relasjonene det står i.</summary>
        public static string DeleteObject(cDBConn conn, string s_objectid)
        {
            long l_id = long.Parse(s_objectid);
            string s_ret = cDBQuery.Execute(conn, "delete from objekt_rel where objectid1 = ? or objectid2 = ?", l_id, l_id);
            if (s_ret != "OK")
                return s_ret;
            return cDBQuery.Execute(conn, "delete from objekter where objectid = ?", l_id);
        }

        /// <summary>
        /// Dataobjektet for kategori og nivå, og navnene på tabellen og kode-, navn-, objekt- og
        /// foreldrefeltet. Med b_create lages objektet (klassen etter kategorien); ellers fylles
        /// bare navnene for objektet som er gitt. Navnene beholder verdiene de har når
        /// objektkonfig ikke har dem.
        /// </summary>
        public static void GetDBValObject(cDBConn conn, bool b_create, ref cObject dbval_object, ref string s_table, string s_category,
            int i_level, ref string s_codefield, ref string s_namefield, ref string s_objfield, ref string s_parentfield,
            cNodeType node, string s_event)
        {
            if (b_create || dbval_object == null)
                dbval_object = CreateObject(conn, s_category, i_level, node);
            dbval_object.activeconn = conn;
            dbval_object.callingnode = node;
            dbval_object.GetObjectConfig(s_category, i_level);
            if (dbval_object.s_objecttablename.Length > 0) s_table = dbval_object.s_objecttablename;
            if (dbval_object.s_codefieldname.Length > 0) s_codefield = dbval_object.s_codefieldname;
            if (dbval_object.s_namefieldname.Length > 0) s_namefield = dbval_object.s_namefieldname;
            if (dbval_object.s_objectfieldname.Length > 0) s_objfield = dbval_object.s_objectfieldname;
            if (dbval_object.s_parentfieldname.Length > 0) s_parentfield = dbval_object.s_parentfieldname;
            dbval_object.s_objecttablename = s_table;
            dbval_object.s_codefieldname = s_codefield;
            dbval_object.s_namefieldname = s_namefield;
            dbval_object.s_objectfieldname = s_objfield;
            dbval_object.s_parentfieldname = s_parentfield;
            dbval_object.sobjcategory = s_category;
            dbval_object.i_objectlevel = i_level;
        }

        private static cObject CreateObject(cDBConn conn, string s_category, int i_level, cNodeType node)
        {
            switch ((s_category ?? "").ToUpper())
            {
                case "U":
                case "R":
                case "ADM":
                    return new cEquipment(conn, s_category, i_level);
                case "J":
                    return new cJob(conn);
                case "F":
                case "A":
                    return new cDefect(conn);
                case "JS":
                    return new cJobSpes(conn, s_category, i_level);
                case "JP":
                    return new cJobPlanRow(conn);
                case "B":
                case "P":
                    return new cUser(conn);
                case "Q":
                case "U_Q":
                    return new cUserQuery(conn);
                default:
                    return new cGARDETOObject(conn, s_category, node);
            }
        }

        #endregion
    }
}
