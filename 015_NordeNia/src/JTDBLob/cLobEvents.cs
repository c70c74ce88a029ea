using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

using CommonLibraries.DatabaseManager;
using JTDBConn;
using JTDBLobs;

namespace JTDBLob
{
    /// <summary>
    /// Large objects (documents, texts, XML) in the database. Every call reports "OK", "NotFound"
    /// (no row or no data) or the error text; none throws. A row is found by the values of the
    /// table's key columns, in the order given by cLobTables.KeyColumns. Document tables (DOCUMENTS,
    /// BRUKER_XML) hold document, data, format and filename; with the document path setting the
    /// file itself lies in DocumentDBPath as id + extension.
    /// </summary>
    public class cLobEvents
    {
        /// <summary>
        /// The folders of the document and image files (set through cStartData); empty when the
        /// files are kept in the database.
        /// </summary>
        public static string DocumentDBPath { get; set; }
        public static string ImageDBPath { get; set; }

        static string KeyWhere(string s_table, string[] s_params)
        {
            string[] s_cols = cLobTables.KeyColumns(s_table);
            if (s_params == null || s_params.Length != s_cols.Length)
                throw new ArgumentException("Key of " + s_table + " has " + s_cols.Length + " columns");
            string s_where = "";
            foreach (string s_col in s_cols)
                s_where += (s_where.Length > 0 ? " and " : " where ") + s_col + " = ?";
            return s_where;
        }

        static void AddKeyParams(cDBConn conn, string s_command, string s_table, string[] s_params)
        {
            string[] s_cols = cLobTables.KeyColumns(s_table);
            for (int i = 0; i < s_cols.Length; i++)
                conn.NewParameterValue(s_command, s_cols[i], "varchar2", 255, s_params[i]);
        }

        static string GetRow(cDBConn conn, string s_select, string s_table, string[] s_params, ref DataRow dr)
        {
            return GetRow(delegate(string s_sql, string[] s_cols, ref DataSet ds)
            {
                conn.NewSelectCommand(s_sql);
                for (int i = 0; i < s_cols.Length; i++)
                    conn.NewParameterValue("Select", s_cols[i], "varchar2", 255, s_params[i]);
                return conn.GetDataSetForSelectCommand(ref ds, "lob");
            }, s_select, s_table, s_params, ref dr);
        }

        static string GetRow(DatabaseHandler conn, string s_select, string s_table, string[] s_params, ref DataRow dr)
        {
            return GetRow(delegate(string s_sql, string[] s_cols, ref DataSet ds)
            {
                conn.NewSelectCommand(s_sql);
                for (int i = 0; i < s_cols.Length; i++)
                    conn.NewParameterValue("Select", s_cols[i], "varchar2", 255, s_params[i]);
                return conn.GetDataSetForSelectCommand(ref ds, "lob");
            }, s_select, s_table, s_params, ref dr);
        }

        delegate string Select(string s_sql, string[] s_cols, ref DataSet ds);

        static string GetRow(Select select, string s_select, string s_table, string[] s_params, ref DataRow dr)
        {
            DataSet ds = new DataSet();
            string s_ret = select("select " + s_select + " from " + s_table + KeyWhere(s_table, s_params), cLobTables.KeyColumns(s_table), ref ds);
            if (s_ret != "OK")
                return s_ret;
            if (ds.Tables["lob"].Rows.Count == 0)
                return "NotFound";
            dr = ds.Tables["lob"].Rows[0];
            return "OK";
        }

        static byte[] ToBytes(object o_val)
        {
            if (o_val is byte[])
                return (byte[])o_val;
            if (o_val == null || o_val == DBNull.Value)
                return null;
            return System.Text.Encoding.Default.GetBytes(o_val.ToString());
        }

        public static string GetBlobAsMS(cDBConn conn, bool b_indb, bool b_pathindb, ref MemoryStream ms, string s_param, string s_table, string s_fieldname)
        {
            return GetBlobAsMS(conn, b_indb, b_pathindb, ref ms, new string[] { s_param }, s_table, s_fieldname);
        }

        /// <summary>
        /// Writes the field's data into ms (a new stream when ms is null). Without b_indb the data
        /// is read from the document path (b_pathindb) or from the file the row names.
        /// </summary>
        public static string GetBlobAsMS(cDBConn conn, bool b_indb, bool b_pathindb, ref MemoryStream ms, string[] s_params, string s_table, string s_fieldname)
        {
            DataRow dr = null;
            string s_ret;
            try
            {
                s_ret = GetRow(conn, b_indb ? s_fieldname : "filename", s_table, s_params, ref dr);
            }
            catch (cDBException e)
            {
                s_ret = e.JTMessage;
            }
            catch (Exception e)
            {
                s_ret = e.Message;
            }
            return ReadBlob(s_ret, dr, b_indb, b_pathindb, ref ms, s_params);
        }

        /// <summary>
        /// The same through the connection of the database manager.
        /// </summary>
        public static string GetBlobAsMS(DatabaseHandler conn, bool b_indb, bool b_pathindb, ref MemoryStream ms, string[] s_params, string s_table, string s_fieldname)
        {
            DataRow dr = null;
            string s_ret;
            try
            {
                s_ret = GetRow(conn, b_indb ? s_fieldname : "filename", s_table, s_params, ref dr);
            }
            catch (cDBException e)
            {
                s_ret = e.JTMessage;
            }
            catch (Exception e)
            {
                s_ret = e.Message;
            }
            return ReadBlob(s_ret, dr, b_indb, b_pathindb, ref ms, s_params);
        }

        static string ReadBlob(string s_ret, DataRow dr, bool b_indb, bool b_pathindb, ref MemoryStream ms, string[] s_params)
        {
            try
            {
                if (s_ret != "OK")
                    return s_ret;
                byte[] data;
                if (b_indb)
                {
                    data = ToBytes(dr[0]);
                }
                else
                {
                    string s_file = dr[0].ToString();
                    if (b_pathindb)
                        s_file = DocumentDBPath + s_params[0] + Path.GetExtension(s_file);
                    data = File.Exists(s_file) ? File.ReadAllBytes(s_file) : null;
                }
                if (data == null)
                    return "NotFound";
                if (ms == null)
                    ms = new MemoryStream();
                ms.Write(data, 0, data.Length);
                ms.Position = 0;
                return "OK";
            }
            catch (cDBException e)
            {
                return e.JTMessage;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// Replaces the field's data by the stream; s_ext, where given, becomes the format of a
        /// document row.
        /// </summary>
        public static string UpdateBlob(cDBConn conn, ref MemoryStream ms, string[] s_params, string s_table, string s_fieldname, string s_ext)
        {
            try
            {
                bool b_format = !String.IsNullOrEmpty(s_ext) && IsDocumentTable(s_table);
                conn.NewUpdateCommand("update " + s_table + " set " + s_fieldname + " = ?" + (b_format ? ", format = ?" : "") + KeyWhere(s_table, s_params));
                byte[] data = ms == null ? new byte[0] : ms.ToArray();
                conn.NewParameterValue("Update", s_fieldname, "blob", data.Length, data);
                if (b_format)
                    conn.NewParameterValue("Update", "format", "varchar2", 255, s_ext.ToUpper());
                AddKeyParams(conn, "Update", s_table, s_params);
                int i_rows = 0;
                string s_ret = conn.ExecuteUpdateSQL(ref i_rows);
                if (s_ret == "OK" && i_rows == 0)
                    s_ret = "NotFound";
                return s_ret;
            }
            catch (cDBException e)
            {
                return e.JTMessage;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        static bool IsDocumentTable(string s_table)
        {
            string[] s_cols = cLobTables.KeyColumns(s_table);
            return s_cols.Length == 1 && s_cols[0] == "document";
        }

        /// <summary>
        /// Inserts a new document row with the next document id (returned in i_docid). The data
        /// goes into the row (b_docindb) and/or as a file into the document path (b_pathindb).
        /// Thumbnails (b_thbindb) are kept by the image tables, not here.
        /// </summary>
        public static string saveLob(cDBConn conn, bool b_docindb, bool b_thbindb, bool b_pathindb, ref int i_docid, string s_table, MemoryStream ms, string s_filename, string s_format)
        {
            try
            {
                string s_ret = conn.NextSequenceId(ref i_docid, "DOCUMENT");
                if (s_ret != "OK")
                    return s_ret;
                byte[] data = ms == null ? new byte[0] : ms.ToArray();
                if (b_pathindb)
                    File.WriteAllBytes(DocumentDBPath + i_docid + Path.GetExtension(s_filename ?? ""), data);
                conn.NewInsertCommand("insert into " + s_table + " (document, data, format, filename) values (?, ?, ?, ?)");
                conn.NewParameterValue("Insert", "document", "int", 0, i_docid);
                conn.NewParameterValue("Insert", "data", "blob", data.Length, b_docindb ? (object)data : DBNull.Value);
                conn.NewParameterValue("Insert", "format", "varchar2", 255, (object)s_format ?? DBNull.Value);
                conn.NewParameterValue("Insert", "filename", "varchar2", 255, (object)s_filename ?? DBNull.Value);
                int i_rows = 0;
                return conn.ExecuteInsertSQL(ref i_rows);
            }
            catch (cDBException e)
            {
                return e.JTMessage;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// Saves the file at the full path s_filename; the format is its extension.
        /// </summary>
        public static string saveLob(cDBConn conn, bool b_docindb, bool b_thbindb, bool b_pathindb, ref int i_docid, string s_table, string s_filename)
        {
            try
            {
                MemoryStream ms = new MemoryStream(File.ReadAllBytes(s_filename));
                return saveLob(conn, b_docindb, b_thbindb, b_pathindb, ref i_docid, s_table, ms, s_filename, Path.GetExtension(s_filename).TrimStart('.').ToUpper());
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// Writes document i_id to the file s_path.
        /// </summary>
        public static string SaveFileToDisk(cDBConn conn, bool b_docindb, bool b_pathindb, int i_id, ref string s_path, string s_table)
        {
            MemoryStream ms = null;
            string s_ret = GetBlobAsMS(conn, b_docindb, b_pathindb, ref ms, i_id.ToString(), s_table, "data");
            if (s_ret != "OK")
                return s_ret;
            try
            {
                File.WriteAllBytes(s_path, ms.ToArray());
                return "OK";
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// Copies document s_oldid to a new document (id returned in i_ID) named s_file.
        /// </summary>
        public static string copyLob(cDBConn conn, bool b_docindb, bool b_pathindb, string s_oldid, ref int i_ID, string s_table, string s_file)
        {
            MemoryStream ms = null;
            string s_ret = GetBlobAsMS(conn, b_docindb, b_pathindb, ref ms, s_oldid, s_table, "data");
            if (s_ret != "OK")
                return s_ret;
            DataRow dr = null;
            string s_format = null;
            if (GetRow(conn, "format", s_table, new string[] { s_oldid }, ref dr) == "OK")
                s_format = dr[0].ToString();
            return saveLob(conn, b_docindb, false, b_pathindb, ref i_ID, s_table, ms, s_file, s_format);
        }
    }
}
