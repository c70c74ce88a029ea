/*
 * Holds the select statements for the setup tables, builds the insert, update and delete commands
 * that store brukersporringer, and saves every changed table in a data set. The command builders
 * register parameters on a cDBConn in the same order as the ? placeholders in their SQL, so the
 * two must be kept in step. SaveSetupData picks a key column for each table through KeyFor and the
 * keys map. It logs the result for each table in the status and error tables the caller supplies.
 */
using System;
using System.Data;
using JTDBConn;

namespace WELDEBEX
{
    /// <summary>
    /// Oppsettstabellene (objektkonfig, objektledetekster, objekter, brukersporringer ...):
    /// select-setningene de leses med og lagring av oppsettsdata.
    /// </summary>
    public class cObjectConfig
    {
        /// <summary>Nøkkelkolonnen oppsettstabellene lagres med; andre tabeller bruker første kolonne.</summary>
        private static readonly string[,] keys = {
            { "objekter", "objectid" }, { "brukersporringer", "indeks" }, { "jt_kunde", "nokkel" },
            { "objektkonfig", "kategori" }, { "jtparameters", "navn" } };

        /// <summary>
        /// These are instance fields that read whole tables with select *, so the column order
        /// follows the database.
        /// </summary>
        public string sel_jt_kunde = "select * from jt_kunde";
        public string sel_jt_codevalidation = "select * from jt_codevalidation";
        public string sel_listledetekster = "select * from listledetekster";
        public string sel_objektklassedefinisjon = "select * from objektklassedefinisjon";
        public string sel_objektkonfig = "select * from objektkonfig";
        public string sel_objektledetekster = "select * from objektledetekster";
        public string sel_jt_objsamlemapper = "select * from jt_objsamlemapper";
        public string sel_jtmoduler = "select * from jtmoduler";
        public string sel_jtmodulgrupper = "select * from jtmodulgrupper";
        public string sel_isylov = "select * from isylov";
        public string sel_gardeto_roller = "select * from gardeto_roller";
        public string sel_gardeto_roller_tabeller = "select * from gardeto_roller_tabeller";
        public string sel_reslabels = "select * from reslabels";
        public string sel_resstatuses = "select * from resstatuses";
        public string sel_jtrotnoder = "select * from jtrotnoder";
        public string sel_jtsokemoduler = "select * from jtsokemoduler";
        public string sel_objekter = "select * from objekter";
        public string sel_brukersporringer = "select * from brukersporringer";
        public string sel_jtmenyelementer = "select * from jtmenyelementer";
        public string sel_jtparameters = "select * from jtparameters";
        public string sel_programtekster = "select * from programtekster";
        public string sel_dbupdatelog = "select * from dbupdatelog";
        public string sel_t200obj_hier = "select * from t200obj_hier";

        public static string Select_brukersporringer
        {
            // The columns are listed in the same order as brukersporringer_cols, so a table read
            // with this lines up with the insert columns.
            get { return "select indeks, brukerid, sql_tekst, navn, navn_no, navn_en, navn_se, kategori, objtabell, objvariant, apptype from brukersporringer"; }
        }

        /// <summary>
        /// This order drives the insert column list, the set clause and the parameter order; index
        /// 0 must stay indeks because the update loops start at 1 to keep it out of the set clause.
        /// </summary>
        private static readonly string[] brukersporringer_cols = { "indeks", "brukerid", "sql_tekst", "navn", "navn_no", "navn_en", "navn_se", "kategori", "objtabell", "objvariant", "apptype" };

        public static void Set_brukersporringer_InsertCommand(cDBConn conn)
        {
            // Eleven placeholders, one per column; adding a column to the array also requires
            // adding a ? here.
            conn.NewInsertCommand("insert into brukersporringer (" + string.Join(", ", brukersporringer_cols) + ") values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)");
            foreach (string s_col in brukersporringer_cols)
                conn.NewParameter("Insert", s_col, s_col == "indeks" ? "int" : "varchar2", s_col == "sql_tekst" ? 4000 : 255);
        }

        /// <summary>Update-kommandoen: raden finnes med indeks, brukerid og kategori.</summary>
        public static void Set_brukersporringer_UpdateCommand(cDBConn conn)
        {
            string s_set = "";
            // The set clause becomes "brukerid = ?, sql_tekst = ?, ..." with 10 placeholders, and
            // the where clause adds 3 more, giving 13 in total.
            for (int i = 1; i < brukersporringer_cols.Length; i++)
                s_set += (s_set.Length > 0 ? ", " : "") + brukersporringer_cols[i] + " = ?";
            conn.NewUpdateCommand("update brukersporringer set " + s_set + " where indeks = ? and brukerid = ? and kategori = ?");
            for (int i = 1; i < brukersporringer_cols.Length; i++)
                conn.NewParameter("Update", brukersporringer_cols[i], "varchar2", brukersporringer_cols[i] == "sql_tekst" ? 4000 : 255);
            // The where-clause parameters are added after all the set parameters because
            // placeholders are matched by position.
            conn.NewParameterOld("Update", "indeks", "int", 0);
            conn.NewParameterOld("Update", "brukerid", "varchar2", 255);
            conn.NewParameterOld("Update", "kategori", "varchar2", 255);
        }

        public static void Set_brukersporringer_DeleteCommand(cDBConn conn)
        {
            // Rows are found by the same three key columns as in the update's where clause.
            conn.NewDeleteCommand("delete from brukersporringer where indeks = ? and brukerid = ? and kategori = ?");
            conn.NewParameterOld("Delete", "indeks", "int", 0);
            conn.NewParameterOld("Delete", "brukerid", "varchar2", 255);
            conn.NewParameterOld("Delete", "kategori", "varchar2", 255);
        }

        /// <summary>
        /// Compares the lowercased table name, so "Objekter" still matches; the mapped key is used
        /// only if that column exists. Example: "jtparameters" with a navn column gives navn, and
        /// "programtekster" gives its first column.
        /// </summary>
        private static string KeyFor(DataTable dt)
        {
            for (int i = 0; i < keys.GetLength(0); i++)
            {
                if (keys[i, 0] == dt.TableName.ToLower() && dt.Columns.Contains(keys[i, 1]))
                    return keys[i, 1];
            }
            return dt.Columns[0].ColumnName;
        }

        /// <summary>
        /// Lagrer endringene i alle tabellene i datasettet til tabellene med samme navn. Hver
        /// tabell som ble lagret får en rad i dt_status; en tabell som feilet får en rad i
        /// dt_errors, og lagringen fortsetter med de andre. Gir "OK", eller den første feilen.
        /// </summary>
        public string SaveSetupData(cDBConn conn, ref DataSet ds, ref DataTable dt_status, ref DataTable dt_errors)
        {
            string s_first = "OK";
            foreach (DataTable dt in ds.Tables)
            {
                // GetChanges returns null when a table has no added, modified or deleted rows;
                // such tables are skipped and get no status row.
                DataTable dt_changes = dt.GetChanges();
                if (dt_changes == null)
                    continue;
                // The whole table is passed to SaveTable; dt_changes is only used for the row
                // count in the log.
                string s_ret = cDBQuery.SaveTable(conn, dt, dt.TableName, KeyFor(dt));
                // dt_status and dt_errors must both have ScriptName, ScriptCommand and ErrorText
                // columns; ErrorText holds "OK" on success.
                DataRow dr = s_ret == "OK" ? dt_status.NewRow() : dt_errors.NewRow();
                dr["ScriptName"] = dt.TableName;
                dr["ScriptCommand"] = "Save " + dt_changes.Rows.Count.ToString() + " rows";
                dr["ErrorText"] = s_ret;
                if (s_ret == "OK")
                    dt_status.Rows.Add(dr);
                else
                {
                    dt_errors.Rows.Add(dr);
                    // Example: if three tables have changes and the second fails, this gives two
                    // status rows, one error row, and the second table's message as the return
                    // value.
                    if (s_first == "OK")
                        s_first = s_ret;
                }
            }
            return s_first;
        }
    }
}
