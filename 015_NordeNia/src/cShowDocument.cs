using System;
using System.Data;
using System.Diagnostics;
using System.IO;

using JTDBConn;

namespace NordeNia
{
    /// <summary>
    /// Opens documents and images in the program the system has for their file type. A
    /// document (t110dok_dokument) keeps its files as revisions (t250dok_revisjon: rev,
    /// dok_filnavn, doc_id in DOCUMENTS); an image document has an image_id, an image series has
    /// reg_som 'BILDESERIE'. Files are written to cStartData.JTTempPath before they are opened.
    /// </summary>
    public class cShowDocument
    {
        static string TempFile(string s_filename)
        {
            string s_dir = String.IsNullOrEmpty(cStartData.JTTempPath) ? Path.GetTempPath() : cStartData.JTTempPath;
            return Path.Combine(s_dir, Path.GetFileName(s_filename));
        }

        static void Open(string s_file, bool b_wait)
        {
            Process p = Process.Start(new ProcessStartInfo(s_file) { UseShellExecute = true });
            if (b_wait && p != null)
                p.WaitForExit();
        }

        /// <summary>
        /// Opens a web address or a file.
        /// </summary>
        public static void ShowDocument(string s_document)
        {
            Open(s_document, false);
        }

        public static void ShowImage(cDBConn conn, int i_imageid)
        {
            if (i_imageid == 0)
                return;
            string s_file = HelpClasses.GetDBText(conn, "select filename from image_org where image = " + i_imageid).ToString();
            if (s_file.Length == 0)
                s_file = i_imageid + ".jpg";
            s_file = TempFile(s_file);
            string s_ret = cImages.SaveImageToFile(conn, i_imageid.ToString(), ref s_file);
            if (s_ret != "OK")
                throw new cDBException(s_ret);
            Open(s_file, false);
        }

        /// <summary>
        /// Opens the image of an image document. s_category gets the document's kind (reg_som);
        /// an image series is not opened here, its caller shows the series.
        /// </summary>
        public static void ShowImage(cDBConn conn, string s_objectid, ref string s_category)
        {
            DataTable dt = HelpClasses.GetDataTable(conn, "select image_id, reg_som from t110dok_dokument where objectid = " + Convert.ToInt32(s_objectid));
            if (dt.Rows.Count == 0)
                throw new cDBException(cJTApplicationText.GetUserMessage("NOOBJECT"));
            s_category = dt.Rows[0]["reg_som"].ToString();
            if (s_category != "BILDESERIE")
                ShowImage(conn, cFunctions.ObjectIdToInt(dt.Rows[0]["image_id"]));
        }

        /// <summary>
        /// Opens a document object: its image when it is an image document, else its file.
        /// </summary>
        public static void ShowDocObject(cDBConn conn, string s_objectid)
        {
            int i_imageid = HelpClasses.GetDBInt(conn, "select " + gardetoDBC.gardetoNvl("image_id", "0") + " from t110dok_dokument where objectid = " + Convert.ToInt32(s_objectid));
            if (i_imageid > 0)
                ShowImage(conn, i_imageid);
            else
                ShowDocRevision(conn, s_objectid);
        }

        /// <summary>
        /// Opens a text kept as an external file (DOCUMENTS, doc_id s_docid) with the program
        /// the system has for its format s_format (the file's extension).
        /// </summary>
        public static void ShowLobObject(cDBConn conn, string s_docid, string s_format)
        {
            string s_ext = String.IsNullOrEmpty(s_format) ? "" : (s_format.StartsWith(".") ? s_format : "." + s_format);
            string s_file = TempFile(Convert.ToInt32(s_docid) + s_ext);
            if (File.Exists(s_file))
                File.SetAttributes(s_file, FileAttributes.Normal);
            string s_ret = cDBDoc.SaveFileToDisk(conn, Convert.ToInt32(s_docid), ref s_file, "DOCUMENTS");
            if (s_ret != "OK")
                throw new cDBException(s_ret);
            Open(s_file, false);
        }

        /// <summary>
        /// Opens the file of the document's latest revision.
        /// </summary>
        public static void ShowDocRevision(cDBConn conn, string s_objectid)
        {
            SaveAndShowDocObject(conn, s_objectid, true, true, true, "", "", false, 0);
        }

        /// <summary>
        /// Prints the file s_docid (a doc_id of DOCUMENTS) with the program the system has for
        /// its type (used by 013_ElvoVel for the documents printed after a report). i_number, the
        /// file's place in the print run, leads the temporary file's name.
        /// </summary>
        public static void PrintDocObject(cDBConn conn, string s_docid, int i_number)
        {
            int i_docid = Convert.ToInt32(s_docid);
            conn.NewSelectCommand("select dok_filnavn from t250dok_revisjon where doc_id = ?");
            conn.NewParameterValue("Select", "p0", "number", 0, i_docid);
            DataSet ds = new DataSet();
            string s_ret = conn.GetDataSetForSelectCommand(ref ds, "revisjon");
            if (s_ret != "OK")
                throw new cDBException(s_ret);
            if (ds.Tables["revisjon"].Rows.Count == 0)
                throw new cDBException(cJTApplicationText.GetUserMessage("DOCNOTFOUNDINDB"));
            string s_file = TempFile(i_number + "_" + Path.GetFileName(ds.Tables["revisjon"].Rows[0]["dok_filnavn"].ToString()));
            if (File.Exists(s_file))
                File.SetAttributes(s_file, FileAttributes.Normal);
            s_ret = cDBDoc.SaveFileToDisk(conn, i_docid, ref s_file, "DOCUMENTS");
            if (s_ret != "OK")
                throw new cDBException(s_ret);
            Process.Start(new ProcessStartInfo(s_file) { UseShellExecute = true, Verb = "print" });
        }

        static DataRow GetRevision(cDBConn conn, string s_objectid, int i_rev)
        {
            int i_id = Convert.ToInt32(s_objectid);
            DataTable dt = HelpClasses.GetDataTable(conn, "select rev, dok_filnavn, doc_id from t250dok_revisjon where dok_objectid = " + i_id +
                (i_rev > 0 ? " and rev = " + i_rev : " and rev in (select max(rev) from t250dok_revisjon where dok_objectid = " + i_id + ")"));
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        /// <summary>
        /// Writes the file of revision i_rev (0: the latest) of the document into s_path (the
        /// temporary folder when empty) and opens it. A document with no file yet takes the file
        /// of the template document s_fromtemplate. Returns the full name of the file written.
        /// </summary>
        public static string SaveAndShowDocObject(cDBConn conn, string s_objectid, bool b_save, bool b_show, bool b_readonly,
            string s_path, string s_fromtemplate, bool b_wait, int i_rev)
        {
            DataRow dr = GetRevision(conn, s_objectid, i_rev);
            if ((dr == null || dr["doc_id"] == DBNull.Value) && !String.IsNullOrEmpty(s_fromtemplate))
                dr = GetRevision(conn, s_fromtemplate, 0);
            if (dr == null || dr["doc_id"] == DBNull.Value)
                throw new cDBException(cJTApplicationText.GetUserMessage("DOCNOTFOUNDINDB"));
            string s_file = String.IsNullOrEmpty(s_path) ? TempFile(dr["dok_filnavn"].ToString()) : Path.Combine(s_path, Path.GetFileName(dr["dok_filnavn"].ToString()));
            if (b_save)
            {
                if (File.Exists(s_file))
                    File.SetAttributes(s_file, FileAttributes.Normal);
                string s_ret = cDBDoc.SaveFileToDisk(conn, cFunctions.ObjectIdToInt(dr["doc_id"]), ref s_file, "DOCUMENTS");
                if (s_ret != "OK")
                    throw new cDBException(s_ret);
                if (b_readonly)
                    File.SetAttributes(s_file, FileAttributes.ReadOnly);
            }
            if (b_show)
                Open(s_file, b_wait);
            return s_file;
        }
    }
}
