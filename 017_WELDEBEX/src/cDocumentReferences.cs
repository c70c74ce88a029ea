using System;
using System.Data;
using JTDBConn;
using JTUserMessage;
using NordeNia;

namespace WELDEBEX
{
    /// <summary>
    /// Dokumentreferanser (dok_ref), oppslag på dokumenter som finnes fra før, og bildevarianter
    /// (doc_variant: egne bilder av et dokument, med navnet i meta1).
    /// </summary>
    public partial class cDocument
    {
        /// <summary>
        /// Neste referanse i dokumentserien: DOK_PREFIX + løpenummer med DOK_SIFFER sifre +
        /// DOK_SUFFIX (YEAR byttes med året), ett over det høyeste i serien. Uten nummerering
        /// (DOK_SIFFER tom eller 0) gir b_generate en generert referanse, ellers blir s_ref tom.
        /// </summary>
        public static string HentNyRef(cDBConn conn, ref string s_ref, bool b_generate)
        {
            try
            {
                string s_prefix = cStartData.GetJTParameter("DOK_PREFIX") ?? "";
                string s_suffix = (cStartData.GetJTParameter("DOK_SUFFIX") ?? "").Replace("YEAR", DateTime.Now.Year.ToString());
                int i_digits;
                if (!int.TryParse(cStartData.GetJTParameter("DOK_SIFFER"), out i_digits) || i_digits == 0)
                {
                    s_ref = "";
                    return b_generate ? genererNyRef(conn, ref s_ref) : "OK";
                }
                int i_highest = 0;
                foreach (DataRow dr in cDBQuery.Select(conn, "select dok_ref from t110dok_dokument where dok_ref like ?", s_prefix + "%" + s_suffix).Rows)
                {
                    string s = dr[0].ToString();
                    int i_no;
                    if (s.Length == s_prefix.Length + i_digits + s_suffix.Length && int.TryParse(s.Substring(s_prefix.Length, i_digits), out i_no) && i_no > i_highest)
                        i_highest = i_no;
                }
                s_ref = s_prefix + (i_highest + 1).ToString().PadLeft(i_digits, '0') + s_suffix;
                return "OK";
            }
            catch (cDBException e)
            {
                return e.JTMessage;
            }
        }

        /// <summary>Generert referanse (bilder og bildeserier): neste objekt-id som tekst.</summary>
        public static string genererNyRef(cDBConn conn, ref string s_ref)
        {
            int i_id = 0;
            string s_ret = conn.NextObjectId(ref i_id);
            s_ref = s_ret == "OK" ? i_id.ToString() : "";
            return s_ret;
        }

        /// <summary>dok_ref til dokumentet s_objectid; "NOREFFOUND" når dokumentet ikke har noen.</summary>
        public static string GetDocumentRef(cDBConn conn, string s_objectid, ref string s_ref)
        {
            try
            {
                s_ref = cDBQuery.Text(conn, "select dok_ref from t110dok_dokument where objectid = ?", Convert.ToInt64(s_objectid));
                return s_ref.Length > 0 ? "OK" : "NOREFFOUND";
            }
            catch (cDBException e)
            {
                return e.JTMessage;
            }
        }

        public static bool CheckExistingDocObject(cDBConn conn, string s_path, ref DataRow dr_ret, string s_doctype)
        {
            return CheckExistingDocObject(conn, s_path, ref dr_ret, s_doctype, true);
        }

        /// <summary>
        /// Finnes filen s_path fra før? Dokumenter (DOCUMENT, DOKMAL) finnes blant revisjonene
        /// (t250dok_revisjon, id i dok_objectid og objectid), alt annet i t110dok_dokument (id i objectid);
        /// dr_ret får den nyeste raden. Med b_showmessage får brukeren vite at den gamle brukes.
        /// </summary>
        public static bool CheckExistingDocObject(cDBConn conn, string s_path, ref DataRow dr_ret, string s_doctype, bool b_showmessage)
        {
            dr_ret = null;
            DataTable dt = s_doctype == "DOCUMENT" || s_doctype == "DOKMAL"
                ? cDBQuery.Select(conn, "select dok_objectid, dok_objectid as objectid, rev from t250dok_revisjon where dok_filnavn = ? order by rev desc", s_path)
                : cDBQuery.Select(conn, "select objectid, rev from t110dok_dokument where dok_filnavn = ? order by objectid desc", s_path);
            if (dt.Rows.Count == 0)
                return false;
            dr_ret = dt.Rows[0];
            if (b_showmessage)
                cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("DOCEXISTSOLDWILLBEUSED"), cStartData.JTFormTitle);
            return true;
        }

        /// <summary>Lagrer bildet i_imageid som en variant av dokumentet, med navnet s_name.</summary>
        public string SaveImageVariant(string s_name, int i_imageid)
        {
            try
            {
                return cDBQuery.Execute(activeconn, "insert into doc_variant (objectid, dok_objectid, image_id, metatype, meta1) values (?, ?, ?, 'NULL', ?)",
                    cDBQuery.NextObjectId(activeconn), Convert.ToInt64(sobjectid), i_imageid, s_name);
            }
            catch (cDBException e)
            {
                return e.JTMessage;
            }
        }

        /// <summary>
        /// Sletter varianten s_variantid (s_cattype er nodens variant-type, brukes ikke her); med
        /// b_deleteimage slettes også bildet den viser (image_org og image_thb).
        /// </summary>
        public static string DeleteDocumentVariant(cDBConn conn, string s_variantid, string s_cattype, bool b_deleteimage)
        {
            try
            {
                long l_id = Convert.ToInt64(s_variantid);
                string s_image = cDBQuery.Text(conn, "select image_id from doc_variant where objectid = ?", l_id);
                string s_ret = cDBQuery.Execute(conn, "delete from doc_variant where objectid = ?", l_id);
                long l_image;
                if (s_ret == "OK" && b_deleteimage && long.TryParse(s_image, out l_image) && l_image != 0)
                {
                    s_ret = cDBQuery.Execute(conn, "delete from image_org where image = ?", l_image);
                    if (s_ret == "OK")
                        s_ret = cDBQuery.Execute(conn, "delete from image_thb where image = ?", l_image);
                }
                return s_ret;
            }
            catch (cDBException e)
            {
                return e.JTMessage;
            }
        }
    }
}
