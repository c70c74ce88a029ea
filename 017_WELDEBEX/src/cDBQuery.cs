/*
 * Runs parameterized SQL through either of the two connection kinds the program uses: a
 * DatabaseHandler, or anything else, which is cast to cDBConn. Select, Text and Execute each build
 * one command and bind the values in order as parameters p0, p1, and so on. ParType and ParSize
 * derive each parameter's type name and size from the value. SaveTable writes a DataTable's
 * pending row changes back through Execute, one statement per changed row. It calls AcceptChanges
 * only after every statement has returned "OK".
 */
using System;
using System.Data;
using CommonLibraries.DatabaseManager;
using JTDBConn;

namespace WELDEBEX
{
    /// <summary>
    /// Spørringer med parametere mot begge forbindelsestypene programmet bruker (cDBConn og
    /// DatabaseHandler). Hvert ? i SQL-teksten får neste verdi som parameter.
    /// </summary>
    public static class cDBQuery
    {
        /// <summary>
        /// Maps the CLR type of a value to the parameter type name. Anything not listed, including
        /// strings and null, becomes "varchar2". For example, 42L gives "int" and 3.5m gives
        /// "number".
        /// </summary>
        private static string ParType(object value)
        {
            if (value is DateTime)
                return "date";
            if (value is int || value is long || value is short)
                return "int";
            if (value is decimal || value is double || value is float)
                return "number";
            return "varchar2";
        }

        private static int ParSize(object value)
        {
            // The size is the length of the value's text form and never less than 1. So null gives
            // 1, 12345 gives 5, and "abc" gives 3.
            string s = value == null ? "" : value.ToString();
            return Math.Max(s.Length, 1);
        }

        /// <summary>Radene SQL-setningen gir; en databasefeil kastes som cDBException.</summary>
        public static DataTable Select(object conn, string sql, params object[] values)
        {
            DataSet ds = new DataSet();
            string s_ret;
            // Both branches run the same steps. Any conn that is not a DatabaseHandler is cast to
            // cDBConn, so other types throw InvalidCastException.
            if (conn is DatabaseHandler)
            {
                DatabaseHandler dh = (DatabaseHandler)conn;
                dh.NewSelectCommand(sql);
                // Values bind by position, so the number of values must match the number of ?
                // marks in the SQL. A null value is sent as DBNull.Value.
                for (int i = 0; i < values.Length; i++)
                    dh.NewParameterValue("Select", "p" + i.ToString(), ParType(values[i]), ParSize(values[i]), values[i] ?? DBNull.Value);
                s_ret = dh.GetDataSetForSelectCommand(ref ds, "result");
            }
            else
            {
                cDBConn dc = (cDBConn)conn;
                dc.NewSelectCommand(sql);
                for (int i = 0; i < values.Length; i++)
                    dc.NewParameterValue("Select", "p" + i.ToString(), ParType(values[i]), ParSize(values[i]), values[i] ?? DBNull.Value);
                s_ret = dc.GetDataSetForSelectCommand(ref ds, "result");
            }
            // Any text other than "OK" is the database error and becomes the exception message.
            if (s_ret != "OK")
                throw new cDBException(s_ret);
            // Callers add the table to their own DataSet, so it is handed back without one.
            DataTable dt = ds.Tables["result"] ?? new DataTable("result");
            // A DataTable can belong to only one DataSet, so it is detached here.
            if (dt.DataSet != null)
                dt.DataSet.Tables.Remove(dt);
            return dt;
        }

        /// <summary>Første kolonne i første rad som tekst, eller "" når spørringen ikke gir rader.</summary>
        public static string Text(object conn, string sql, params object[] values)
        {
            DataTable dt = Select(conn, sql, values);
            // A DBNull first cell is treated the same as no rows.
            if (dt.Rows.Count == 0 || dt.Rows[0][0] == DBNull.Value)
                return "";
            return dt.Rows[0][0].ToString();
        }

        /// <summary>Kjører en insert-, update- eller delete-setning med parametere; gir "OK" eller feilmeldingen.</summary>
        public static string Execute(object conn, string sql, params object[] values)
        {
            // The statement kind is taken from its first six characters. A statement shorter than
            // six characters after trimming makes Substring throw.
            string s_kind = sql.TrimStart().Substring(0, 6).ToLower();
            // Anything that does not start with insert or delete runs as an update. For example, "
            // DELETE from x" gives "Delete" and "merge ..." gives "Update".
            string s_type = s_kind == "insert" ? "Insert" : s_kind == "delete" ? "Delete" : "Update";
            int i_rows = 0;
            if (conn is DatabaseHandler)
            {
                DatabaseHandler dh = (DatabaseHandler)conn;
                if (s_type == "Insert") dh.NewInsertCommand(sql);
                else if (s_type == "Delete") dh.NewDeleteCommand(sql);
                else dh.NewUpdateCommand(sql);
                for (int i = 0; i < values.Length; i++)
                    dh.NewParameterValue(s_type, "p" + i.ToString(), ParType(values[i]), ParSize(values[i]), values[i] ?? DBNull.Value);
                // The affected-row count in i_rows is not passed on; only the status text is
                // returned.
                if (s_type == "Insert") return dh.ExecuteInsertSQL(ref i_rows);
                if (s_type == "Delete") return dh.ExecuteDeleteSQL(ref i_rows);
                return dh.ExecuteUpdateSQL(ref i_rows);
            }
            cDBConn dc = (cDBConn)conn;
            if (s_type == "Insert") dc.NewInsertCommand(sql);
            else if (s_type == "Delete") dc.NewDeleteCommand(sql);
            else dc.NewUpdateCommand(sql);
            for (int i = 0; i < values.Length; i++)
                dc.NewParameterValue(s_type, "p" + i.ToString(), ParType(values[i]), ParSize(values[i]), values[i] ?? DBNull.Value);
            if (s_type == "Insert") return dc.ExecuteInsertSQL(ref i_rows);
            if (s_type == "Delete") return dc.ExecuteDeleteSQL(ref i_rows);
            return dc.ExecuteUpdateSQL(ref i_rows);
        }

        /// <summary>Neste objekt-id fra forbindelsen; en databasefeil kastes som cDBException.</summary>
        public static int NextObjectId(object conn)
        {
            int i_id = 0;
            // Uses the same dispatch as Select: a DatabaseHandler, or else a cast to cDBConn.
            string s_ret = conn is DatabaseHandler ? ((DatabaseHandler)conn).NextObjectId(ref i_id) : ((cDBConn)conn).NextObjectId(ref i_id);
            if (s_ret != "OK")
                throw new cDBException(s_ret);
            return i_id;
        }

        /// <summary>
        /// Lagrer endringene i tabellen til databasetabellen s_dbtable: nye rader settes inn,
        /// endrede rader oppdateres og slettede rader slettes, funnet med nøkkelkolonnen s_key (flere
        /// skilt med komma, som "probld_code,probldfloor_code"). Bare kolonnene databasetabellen har
        /// tas med. Gir "OK" eller feilmeldingen.
        /// </summary>
        public static string SaveTable(cDBConn conn, DataTable dt, string s_dbtable, string s_key)
        {
            DataSet ds_schema = new DataSet();
            // The condition "1 = 0" returns no rows but still fills the column list, which is used
            // only to filter the table's columns.
            string s_ret = conn.GetDataSet(ref ds_schema, s_dbtable, "select * from " + s_dbtable + " where 1 = 0");
            if (s_ret != "OK")
                return s_ret;
            DataColumnCollection dbcols = ds_schema.Tables[s_dbtable].Columns;
            // Key names are compared exactly and are not trimmed, so s_key must not contain spaces
            // around its commas.
            string[] keys = s_key.Split(',');
            System.Collections.ArrayList al_cols = new System.Collections.ArrayList();
            foreach (DataColumn dc in dt.Columns)
            {
                if (dbcols.Contains(dc.ColumnName))
                    al_cols.Add(dc.ColumnName);
            }
            // One statement is built per changed row. al_values collects its parameters in the
            // same order as the ? marks.
            foreach (DataRow dr in dt.Rows)
            {
                System.Collections.ArrayList al_values = new System.Collections.ArrayList();
                string s_sql;
                if (dr.RowState == DataRowState.Added)
                {
                    string s_c = "", s_v = "";
                    foreach (string s_col in al_cols)
                    {
                        s_c += (s_c.Length > 0 ? ", " : "") + s_col;
                        s_v += (s_v.Length > 0 ? ", " : "") + "?";
                        al_values.Add(dr[s_col]);
                    }
                    // Inserts write every shared column, key columns included.
                    s_sql = "insert into " + s_dbtable + " (" + s_c + ") values (" + s_v + ")";
                }
                else if (dr.RowState == DataRowState.Modified)
                {
                    string s_set = "";
                    foreach (string s_col in al_cols)
                    {
                        // Key columns are left out of the SET list and are used only in the WHERE
                        // clause.
                        if (Array.IndexOf(keys, s_col) > -1)
                            continue;
                        s_set += (s_set.Length > 0 ? ", " : "") + s_col + " = ?";
                        al_values.Add(dr[s_col]);
                    }
                    // The original key values are used, so a row whose key was edited is still
                    // found. For keys "a,b" the clause is "where a = ? and b = ?".
                    foreach (string s_k in keys)
                        al_values.Add(dr[s_k, DataRowVersion.Original]);
                    s_sql = "update " + s_dbtable + " set " + s_set + " where " + string.Join(" = ? and ", keys) + " = ?";
                }
                else if (dr.RowState == DataRowState.Deleted)
                {
                    // A deleted row's values can only be read through DataRowVersion.Original.
                    foreach (string s_k in keys)
                        al_values.Add(dr[s_k, DataRowVersion.Original]);
                    s_sql = "delete from " + s_dbtable + " where " + string.Join(" = ? and ", keys) + " = ?";
                }
                else
                    continue;
                // Stops at the first failing statement. Statements already run for earlier rows
                // are not undone here.
                s_ret = Execute(conn, s_sql, al_values.ToArray());
                if (s_ret != "OK")
                    return s_ret;
            }
            // Runs only after every row succeeded. On failure, every row still shows its pending
            // state.
            dt.AcceptChanges();
            return "OK";
        }
    }
}
