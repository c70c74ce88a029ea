/*
 * Loads, saves, deletes and lists saved user queries in the brukersporringer table, and splits or
 * rebuilds the select list of their SQL text through a "fields" table. An instance uses one
 * connection. GetData rebuilds ds_object, puts the row read by index in its brukersporringer table
 * and sets b_objectfound, which the property getters and setters check. The static methods work on
 * a caller's DataSet. UserQueries fills brukersporringer. MakeDetailTableForSQLField splits each
 * sql_tekst into "fields" rows. UpdateSQLFieldFromDetailTable writes edited rows back into
 * sql_tekst and keeps everything from " from " onward unchanged.
 */
using System;
using System.Collections;
using System.Data;
using JTDBConn;
using NordeNia;

namespace WELDEBEX
{
    /// <summary>
    /// En lagret brukerspørring (tabellen brukersporringer: indeks, brukerid, sql_tekst, navn,
    /// kategori, objtabell ...) og søkekriteriene som hører til et søk (QryList).
    /// Detaljtabellen "fields" holder feltene i select-listen til spørringene, én rad per felt.
    /// </summary>
    public class cUserQuery : cObject
    {
        /// <summary>
        /// The criteria that SaveQuery turns into sql_tekst; the caller fills it through QryList.
        /// </summary>
        private ArrayList al_qrylist = new ArrayList();
        /// <summary>
        /// Kept as text; every method that writes to the database first parses it as an integer and
        /// does nothing when that fails.
        /// </summary>
        private string s_indeks = "";

        /// <summary>
        /// Does not set s_objecttablename and the other names that the connection constructor sets.
        /// </summary>
        public cUserQuery()
        {
        }

        public cUserQuery(cDBConn conn) : base(conn)
        {
            // Index and code are the same column, so an object's code is its numeric index.
            s_objecttablename = "brukersporringer";
            s_objectfieldname = "indeks";
            s_namefieldname = "navn";
            s_codefieldname = "indeks";
        }

        /// <summary>
        /// Chains to the connection constructor first, so the table and field names are set before
        /// GetData reads the row.
        /// </summary>
        public cUserQuery(cDBConn conn, string s_queryid) : this(conn)
        {
            GetData(s_queryid);
        }

        protected override void CreateDataSet()
        {
            ds_object = new DataSet();
            CreateUsrQryDataSet(ref ds_object);
        }

        /// <summary>Leser spørringen med indeksen s_queryid.</summary>
        public override void GetData(string s_queryid)
        {
            // A null id becomes "", which fails the integer parse below and leaves the object not
            // found.
            s_indeks = s_queryid ?? "";
            sobjectid = s_indeks;
            // Starts from a fresh, empty brukersporringer table, so nothing from an earlier call
            // remains.
            CreateDataSet();
            int i_indeks;
            b_objectfound = false;
            // A non-numeric id leaves the empty schema table in place and b_objectfound false.
            if (!int.TryParse(s_indeks, out i_indeks))
                return;
            DataTable dt = cDBQuery.Select(activeconn, "select * from brukersporringer where indeks = ?", i_indeks);
            dt.TableName = "brukersporringer";
            // Replaces the schema table with the query result, so the columns are the ones the
            // database returns; that is why Field checks Columns.Contains.
            ds_object.Tables.Remove("brukersporringer");
            ds_object.Tables.Add(dt);
            b_objectfound = dt.Rows.Count > 0;
            if (b_objectfound)
                sobjcategory = dt.Rows[0]["kategori"].ToString();
        }

        public ArrayList QryList
        {
            get { return al_qrylist; }
            set { al_qrylist = value; }
        }

        public bool QueryFound
        {
            get { return b_objectfound; }
        }

        private string Field(string s_col)
        {
            // Gives "" when nothing was loaded or the database result lacks the column, for
            // example objtabell.
            if (!b_objectfound || !ds_object.Tables["brukersporringer"].Columns.Contains(s_col))
                return "";
            return ds_object.Tables["brukersporringer"].Rows[0][s_col].ToString();
        }

        public string QueryName
        {
            get { return Field("navn"); }
            set
            {
                // Only changes the row in ds_object and is ignored when nothing was loaded; no
                // method in this class writes the name back.
                if (b_objectfound)
                    ds_object.Tables["brukersporringer"].Rows[0]["navn"] = value;
            }
        }

        public string SQLText
        {
            get { return Field("sql_tekst"); }
            set
            {
                if (b_objectfound)
                    ds_object.Tables["brukersporringer"].Rows[0]["sql_tekst"] = value;
            }
        }

        public string QueryTable
        {
            get { return Field("objtabell"); }
        }

        /// <summary>"Exists" når brukeren allerede har en spørring med navnet, ellers "OK".</summary>
        public string CheckName(string s_name)
        {
            // The user id is compared without regard to case, but the name must match as stored.
            string s_count = cDBQuery.Text(activeconn, "select count(*) from brukersporringer where navn = ? and upper(brukerid) = ?",
                s_name, cStartData.JTUser.ToUpper());
            // An empty or "0" count text gives "OK"; any other count gives "Exists".
            return s_count != "0" && s_count.Length > 0 ? "Exists" : "OK";
        }

        /// <summary>Lagrer søkekriteriene som en ny spørring for brukeren; i_indeks får den nye indeksen.</summary>
        public string SaveQuery(ref int i_indeks, string s_name)
        {
            // New user queries are numbered above 2000000: with a highest index of 2000005 the new
            // one is 2000006, and when the text is empty the first one gets 2000001.
            string s_max = cDBQuery.Text(activeconn, "select max(indeks) from brukersporringer where indeks > 2000000");
            i_indeks = s_max.Length > 0 ? Convert.ToInt32(s_max) + 1 : 2000001;
            string s_sql = "";
            // Criteria are joined as table.field=value pairs separated by ';', for example
            // "t.a=1;t.b=2". This text does not start with select, so SelectFields later gives no
            // fields for it.
            foreach (PanQuery pq in al_qrylist)
                s_sql += (s_sql.Length > 0 ? ";" : "") + pq.tablename + "." + pq.fieldname + "=" + pq.fieldvalue;
            // The category is the one from the last GetData that found a row.
            return cDBQuery.Execute(activeconn, "insert into brukersporringer (indeks, brukerid, sql_tekst, navn, kategori) values (?, ?, ?, ?, ?)",
                i_indeks, cStartData.JTUser, s_sql, s_name, sobjcategory);
        }

        /// <summary>Viser spørringen som snarvei i verktøylinjen til programtypen s_apptype (kolonnen apptype).</summary>
        public string ViewInToolbar(string s_apptype)
        {
            return SetAppType(s_apptype);
        }

        /// <summary>Tar spørringen bort fra verktøylinjen.</summary>
        public string RemoveFromToolbar()
        {
            // A null app type clears the apptype column.
            return SetAppType(null);
        }

        private string SetAppType(string s_apptype)
        {
            int i_indeks;
            // Without a numeric index there is nothing to update, and the method still reports
            // "OK".
            if (!int.TryParse(s_indeks, out i_indeks))
                return "OK";
            string s_ret = cDBQuery.Execute(activeconn, "update brukersporringer set apptype = ? where indeks = ?", s_apptype, i_indeks);
            if (s_ret == "OK" && b_objectfound)
            {
                // Keeps the loaded row in step with the database; a null app type is stored as
                // DBNull.
                ds_object.Tables["brukersporringer"].Rows[0]["apptype"] = (object)s_apptype ?? DBNull.Value;
                // Marks the row unchanged so the update does not show as a pending change in
                // ds_object.
                ds_object.Tables["brukersporringer"].AcceptChanges();
            }
            return s_ret;
        }

        /// <summary>Sletter spørringen.</summary>
        public string DeleteFromDatabase()
        {
            int i_indeks;
            if (!int.TryParse(s_indeks, out i_indeks))
                return "OK";
            return cDBQuery.Execute(activeconn, "delete from brukersporringer where indeks = ?", i_indeks);
        }

        #region Statiske metoder

        /// <summary>Tom tabell brukersporringer i datasettet.</summary>
        public static void CreateUsrQryDataSet(ref DataSet ds)
        {
            if (ds == null)
                ds = new DataSet();
            // An existing table is left exactly as it is, even if its columns differ from the ones
            // below.
            if (ds.Tables.Contains("brukersporringer"))
                return;
            DataTable dt = new DataTable("brukersporringer");
            dt.Columns.Add("indeks", typeof(int));
            dt.Columns.Add("brukerid", typeof(string));
            dt.Columns.Add("kategori", typeof(string));
            dt.Columns.Add("sql_tekst", typeof(string));
            dt.Columns.Add("navn", typeof(string));
            dt.Columns.Add("navn_no", typeof(string));
            dt.Columns.Add("navn_en", typeof(string));
            dt.Columns.Add("navn_se", typeof(string));
            dt.Columns.Add("objtabell", typeof(string));
            dt.Columns.Add("objvariant", typeof(string));
            dt.Columns.Add("apptype", typeof(string));
            ds.Tables.Add(dt);
        }

        /// <summary>Tom detaljtabell "fields": ett felt i select-listen per rad, i rekkefølgen sortering.</summary>
        public static void AddFieldsTable(ref DataSet ds)
        {
            if (ds == null)
                ds = new DataSet();
            // An existing "fields" table is kept as it is, rows included.
            if (ds.Tables.Contains("fields"))
                return;
            DataTable dt = new DataTable("fields");
            dt.Columns.Add("indeks", typeof(int));
            dt.Columns.Add("brukerid", typeof(string));
            dt.Columns.Add("kategori", typeof(string));
            dt.Columns.Add("sortering", typeof(int));
            dt.Columns.Add("feltnavn", typeof(string));
            ds.Tables.Add(dt);
        }

        /// <summary>
        /// Feltene i select-listen til en SQL-setning: "select a, b as c from t" gir "a" og "b as c".
        /// Komma inne i parenteser skiller ikke felt. Uten select ... from gis en tom liste.
        /// </summary>
        public static ArrayList SelectFields(string s_sql)
        {
            ArrayList al = new ArrayList();
            // Null becomes "", and leading whitespace is removed so that "  select ..." is still
            // recognized.
            string s = s_sql == null ? "" : s_sql.TrimStart();
            int i_from = FromPosition(s);
            // Requires the text to start with "select" in any case and to have a top-level " from
            // " at position 6 or later.
            if (!s.ToLower().StartsWith("select") || i_from < 6)
                return al;
            // Takes the text between "select" and " from ": "select a, f(b, c) as d from t" gives
            // " a, f(b, c) as d".
            string s_list = s.Substring(6, i_from - 6);
            int i_depth = 0, i_start = 0;
            for (int i = 0; i < s_list.Length; i++)
            {
                // Depth counts open parentheses, so the comma in "f(b, c)" does not split; the
                // example gives "a" and "f(b, c) as d".
                if (s_list[i] == '(') i_depth++;
                else if (s_list[i] == ')') i_depth--;
                else if (s_list[i] == ',' && i_depth == 0)
                {
                    al.Add(s_list.Substring(i_start, i - i_start).Trim());
                    i_start = i + 1;
                }
            }
            // Adds the last field, which has no comma after it; a blank list adds nothing.
            if (s_list.Trim().Length > 0)
                al.Add(s_list.Substring(i_start).Trim());
            return al;
        }

        /// <summary>Posisjonen til " from " på øverste nivå (ikke inne i parenteser), eller -1.</summary>
        private static int FromPosition(string s_sql)
        {
            if (s_sql == null)
                return -1;
            string s_low = s_sql.ToLower();
            int i_depth = 0;
            for (int i = 0; i < s_low.Length; i++)
            {
                // A " from " inside parentheses is skipped, so in "select (select max(x) from t)
                // from u" the outer " from " before u is found.
                if (s_low[i] == '(') i_depth++;
                else if (s_low[i] == ')') i_depth--;
                else if (i_depth == 0 && string.CompareOrdinal(s_low, i, " from ", 0, 6) == 0)
                    return i;
            }
            return -1;
        }

        /// <summary>Fyller "fields" med feltene i select-listen til hver spørring i brukersporringer.</summary>
        public static void MakeDetailTableForSQLField(cDBConn conn, ref DataSet ds)
        {
            AddFieldsTable(ref ds);
            DataTable dt_fields = ds.Tables["fields"];
            // Removes all existing rows, so every call rebuilds the details from the current
            // sql_tekst values.
            dt_fields.Clear();
            foreach (DataRow dr in ds.Tables["brukersporringer"].Rows)
            {
                ArrayList al = SelectFields(dr["sql_tekst"].ToString());
                for (int i = 0; i < al.Count; i++)
                    dt_fields.Rows.Add(dr["indeks"], dr["brukerid"], dr["kategori"], i + 1, al[i]);
            }
            // The generated rows count as unchanged, so they do not show as pending inserts.
            dt_fields.AcceptChanges();
        }

        /// <summary>
        /// Bygger select-listen i sql_tekst på nytt fra radene i "fields" (i rekkefølgen sortering)
        /// for hver spørring som har felt der; resten av setningen (fra " from ") står som før.
        /// </summary>
        public static void UpdateSQLFieldFromDetailTable(cDBConn conn, ref DataSet ds)
        {
            if (ds == null || !ds.Tables.Contains("fields") || !ds.Tables.Contains("brukersporringer"))
                return;
            foreach (DataRow dr in ds.Tables["brukersporringer"].Rows)
            {
                // Deleted rows are skipped because reading their values would throw.
                if (dr.RowState == DataRowState.Deleted)
                    continue;
                // Picks the field rows of this query by index, user and category, ordered by
                // sortering.
                DataRow[] fields = ds.Tables["fields"].Select("indeks = " + Convert.ToInt32(dr["indeks"]).ToString()
                    + " and brukerid = '" + SqlText(dr["brukerid"].ToString()) + "' and kategori = '" + SqlText(dr["kategori"].ToString()) + "'", "sortering");
                string s_sql = dr["sql_tekst"].ToString();
                int i_from = FromPosition(s_sql);
                // Queries without field rows or without a top-level " from " keep their text.
                if (fields.Length == 0 || i_from < 0)
                    continue;
                string s_list = "";
                foreach (DataRow f in fields)
                    s_list += (s_list.Length > 0 ? ", " : "") + f["feltnavn"].ToString();
                // The kept part starts with " from ": fields "a" and "b" turn "select x from t
                // where y" into "select a, b from t where y".
                string s_new = "select " + s_list + s_sql.Substring(i_from);
                // Assigns only when the text changed, so untouched rows keep their row state.
                if (s_new != s_sql)
                    dr["sql_tekst"] = s_new;
            }
        }

        /// <summary>
        /// Spørringene som hører til objektkategorien til noden (kategori = nodens kategori),
        /// felles og brukerens egne, lagt i tabellen brukersporringer i datasettet.
        /// </summary>
        public static void UserQueries(cDBConn conn, ref DataSet ds, cNodeType node)
        {
            // Returns shared queries, where brukerid is null or '%', and the current user's own
            // queries, with the user compared without regard to case.
            DataTable dt = cDBQuery.Select(conn, "select * from brukersporringer where kategori = ? and (brukerid is null or brukerid = '%' or upper(brukerid) = ?) order by navn",
                node.ObjectCategory, cStartData.JTUser.ToUpper());
            dt.TableName = "brukersporringer";
            if (ds == null)
                ds = new DataSet();
            // Any brukersporringer table already in the dataset is replaced, not merged.
            if (ds.Tables.Contains("brukersporringer"))
                ds.Tables.Remove("brukersporringer");
            ds.Tables.Add(dt);
        }

        #endregion
    }
}
