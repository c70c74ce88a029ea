using System.Data;
using System.IO;
using JTDBConn;
using NordeNia;

namespace SeldaNex
{
    /// <summary>
    /// Reading the RTF texts of the program's tables (blob fields) for the text editors.
    /// </summary>
    public static class RTFFunctions
    {
        /// <summary>
        /// Reads the text in field s_field of the table's row into ms. The row is found by its key:
        /// s_id for tables keyed by one column, the key columns of dr for the others. s_textid gets
        /// the key values, for saving the text again. Gives "OK", "NotFound" or the error.
        /// </summary>
        public static string GetRTFFromDataBase(cDBConn conn, ref MemoryStream ms, ref string[] s_textid, DataRow dr,
            string s_table, string s_field, string s_id)
        {
            string[] s_keys = JTDBLobs.cLobTables.KeyColumns(s_table.ToUpper());
            if (s_keys.Length > 1 && dr != null)
            {
                s_textid = new string[s_keys.Length];
                for (int i = 0; i < s_keys.Length; i++)
                {
                    s_textid[i] = dr.Table.Columns.Contains(s_keys[i]) ? dr[s_keys[i]].ToString() : "";
                }
            }
            else
            {
                s_textid = new string[] { s_id };
            }
            if (ms == null)
            {
                ms = new MemoryStream();
            }
            string s_ret = cDBDoc.GetTextFromDB(conn, ref ms, s_textid, s_table, s_field);
            if (s_ret == "OK")
            {
                ms.Position = 0;
            }
            return s_ret;
        }
    }
}
