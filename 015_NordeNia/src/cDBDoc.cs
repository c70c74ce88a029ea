/*
 * Static helpers that move documents and XML between memory streams, disk files and database
 * tables, handing the storage work to cLobEvents. Most methods return a status string, where "OK"
 * means success and any other text is an error message. TransferOneBLOB ties the read and write
 * helpers together: it reads a source column into a memory stream, then writes that stream to a
 * target column. Several methods take their storage flags from cStartData, so their behaviour
 * depends on those settings.
 */
using System;
using System.IO;
using System.Data;

using JTDBConn;
using JTDBLob;

namespace NordeNia
{
    public class cDBDoc
    {
        /// <summary>
        /// Serializes the DataSet as XML into a memory stream and stores it in BRUKER_XML with the
        /// name "UserQuery" and format "XML"; i_objectid is passed by ref so the save call can set
        /// it.
        /// </summary>
        public static string InsertUserQuery(cDBConn conn, ref int i_objectid, DataSet ds)
        {
            MemoryStream ms = new MemoryStream();
            ds.WriteXml(ms);

            return cLobEvents.saveLob(conn, true, true, false, ref i_objectid,
                "BRUKER_XML", ms, "UserQuery", "XML"
                );
        }
        /// <summary>
        /// i_docid is not used; the answer is always "RTF".
        /// </summary>
        public static string GetFormat(int i_docid)
        {
            return "RTF";
        }
        public static string TransferOneBLOB(cDBConn conn, string s_fromobjid, string s_fromtable, string s_fromfield,
            string s_toobjid, string s_totable, string s_tofield, string s_toformat)
        {
            // Wraps each single id in a one-element array so the array overload does all the work.
            string[] from_params = { s_fromobjid };
            string[] to_params = { s_toobjid };
            return TransferOneBLOB(conn, from_params, s_fromtable, s_fromfield, to_params, s_totable, s_tofield,s_toformat);
        }
        public static string TransferOneBLOB(cDBConn conn, string[] s_fromparams, string s_fromtable, string s_fromfield,
            string[] s_toparams, string s_totable, string s_tofield,string s_toformat)
        {
            // "OK" is the starting status; every path ends by returning this string rather than
            // throwing.
            string s_Error = "OK";
            try
            {
                // get from table
                MemoryStream ms = null;
                ms = new MemoryStream();
                // Both table names are upper-cased before use, so callers may pass any case.
                s_Error = GetTextFromDB(conn, ref ms, s_fromparams, s_fromtable.ToUpper(), s_fromfield);
                // "NotFound" is not treated as an error: it skips the write below and is turned
                // into "OK" at the end, so a missing source row counts as success with nothing
                // copied.
                if (s_Error != "OK" && s_Error != "NotFound")
                    throw new cDBException(s_Error);

                // if ok, put into to table
                if (ms != null && s_Error!="NotFound")
                {
                    s_Error = UpdateBlobText(conn, ref ms, s_toparams, s_totable.ToUpper(), s_tofield, s_toformat);
                    if (s_Error != "OK")
                        throw new cDBException(s_Error);
                }
                if (s_Error == "NotFound")
                    s_Error = "OK";
            }
            catch (cDBException ex)
            {
                // Both catch blocks turn the exception into the returned text, so callers must
                // check the string rather than catch exceptions.
                s_Error = ex.JTMessage;
            }
            catch (Exception e)
            {
                s_Error = e.Message;
            }
            return s_Error;
        }
        /// <summary>
        /// Reads the whole file into one byte array; any exception is swallowed and null is
        /// returned, so callers must test for null.
        /// </summary>
        public static byte[] GetDocFromFile(string filePath)
        {
            byte[]     doc=null;
            try
            {
                FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                BinaryReader br = new BinaryReader(fs);
                doc = br.ReadBytes((Int32)fs.Length);
                br.Close();
                fs.Close();
            }
            catch (Exception)
            {
            }
            return  doc;
        }
        public static void WriteDocToFile(byte[] doc, string filepath)
        {
            // FileMode.Create replaces an existing file or creates a new one.
            BinaryWriter bw = new BinaryWriter(new FileStream(filepath, FileMode.Create, FileAccess.Write));
            bw.Write(doc);
            bw.Flush();
            bw.Close();
        }

        //
        // save a blob from a streeam to db
        //
        public static string UpdateBlobText(cDBConn conn, ref MemoryStream ms, int i_id, string s_table, string s_fieldname, string s_ext)
        {
            // The numeric id becomes a one-element key array, the same form the array overload
            // takes.
            string[] s_params = { i_id.ToString() };
            return JTDBLob.cLobEvents.UpdateBlob(conn, ref ms, s_params, s_table, s_fieldname, s_ext);
        }
        //
        // save a blob from a streeam to db
        //
        public static string UpdateBlobText(cDBConn conn, ref MemoryStream ms, string[] s_params, string s_table, string s_fieldname, string s_ext)
        {
            return JTDBLob.cLobEvents.UpdateBlob(conn, ref ms, s_params, s_table, s_fieldname, s_ext);
        }

        // get blob from db
        public static string GetTextFromDB(cDBConn conn, ref System.IO.MemoryStream ms, string[] s_params, string s_table, string s_fieldname)
        {
            return JTDBLob.cLobEvents.GetBlobAsMS(conn, true, false, ref ms, s_params, s_table, s_fieldname);
        }
        public static string GetTextFromDB(CommonLibraries.DatabaseManager.DatabaseHandler conn, ref System.IO.MemoryStream ms, string[] s_params, string s_table, string s_fieldname)
        {
            // Same read as the cDBConn overload, but through a DatabaseHandler connection.
            return JTDBLob.cLobEvents.GetBlobAsMS(conn, true, false, ref ms, s_params, s_table, s_fieldname);
        }
        public static string GetTextFromDB(cDBConn conn, ref System.IO.MemoryStream ms, int i_id, string s_table)
        {
            string[] s_params = { i_id.ToString() };
            // This overload always reads the column named "data".
            return JTDBLob.cLobEvents.GetBlobAsMS(conn, true, false, ref ms, s_params, s_table, "data");
        }
        //
        // Insert new blob into doc table
        //
        public static string InsertDBText(cDBConn conn, ref int i_docid, MemoryStream ms, string s_format, string s_filename)
        {
            // Writes into DOCUMENTS with the first two flags fixed to true; only the third flag
            // comes from cStartData.DocumentFilePathInDB.
            return JTDBLob.cLobEvents.saveLob(conn, true, true, cStartData.DocumentFilePathInDB, ref i_docid, "DOCUMENTS", ms, s_filename, s_format);
        }
        public static string InsertUserXML(cDBConn conn, ref int i_docid, MemoryStream ms, string s_format, string s_filename)
        {
            // Same save pattern as InsertUserQuery, but the caller supplies the stream, name and
            // format.
            return JTDBLob.cLobEvents.saveLob(conn, true, true, false, ref i_docid, "BRUKER_XML", ms, s_filename, s_format);
        }
        //
        // insert a blob into db given full path to file
        //
        public static string InsertDBText(cDBConn conn, ref int i_docid, string s_filename)
        {
            // Unlike the stream overload, all three storage flags here come from cStartData
            // settings, and the content is taken from the named file.
            return JTDBLob.cLobEvents.saveLob(conn, cStartData.DocumentInDB, cStartData.THBInDB, cStartData.DocumentFilePathInDB, ref i_docid, "DOCUMENTS", s_filename);
        }

        public static string SaveFileToDisk(cDBConn conn, int i_id, ref string s_path, string s_type)
        {
            return JTDBLob.cLobEvents.SaveFileToDisk(conn, cStartData.DocumentInDB, cStartData.DocumentFilePathInDB, i_id, ref s_path, s_type);
        }

        public static string CopyDBText(cDBConn conn, string s_oldid, ref int i_ID, string s_file)
        {
            // Copies the stored item identified by s_oldid into DOCUMENTS; i_ID is passed by ref
            // so the copy call can set it.
            return JTDBLob.cLobEvents.copyLob(conn, cStartData.DocumentInDB, cStartData.DocumentFilePathInDB, s_oldid, ref i_ID, "DOCUMENTS", s_file);
        }
    }
}
