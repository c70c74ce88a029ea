using System;
using System.Data;
using JTDBConn;

namespace SeldaNex
{
    /// <summary>
    /// Queries with parameters for the shell and panel classes: each ? in the SQL text takes the
    /// next value as a parameter.
    /// </summary>
    internal static class cJTShellQuery
    {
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

        /// <summary>The rows the SQL gives; a database error is thrown as cDBException.</summary>
        public static DataTable Select(cDBConn conn, string sql, params object[] values)
        {
            DataSet ds = new DataSet();
            conn.NewSelectCommand(sql);
            for (int i = 0; i < values.Length; i++)
            {
                string s = values[i] == null ? "" : values[i].ToString();
                conn.NewParameterValue("Select", "p" + i.ToString(), ParType(values[i]), Math.Max(s.Length, 1), values[i] ?? DBNull.Value);
            }
            string s_ret = conn.GetDataSetForSelectCommand(ref ds, "result");
            if (s_ret != "OK")
                throw new cDBException(s_ret);
            return ds.Tables["result"] ?? new DataTable("result");
        }
    }
}
