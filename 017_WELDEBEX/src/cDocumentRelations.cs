using System.Collections;
using System.Data;
using JTDBConn;
using NordeNia;

namespace WELDEBEX
{
    /// <summary>
    /// Dokumentenes koblinger til objekter (objekt_rel: objectid1 er objektet, objectid2
    /// dokumentet), og sletting av dokumenter og bildeserier med bildene i dem.
    /// </summary>
    public partial class cDocument
    {
        private ArrayList al_newrelations = new ArrayList();

        /// <summary>Navnet på ikonet for filtypen til filen.</summary>
        public static string GetFileIcon(string s_filename)
        {
            return cFunctions.GetDocumentFileIcon(s_filename);
        }

        /// <summary>Dokumentet registreres som en bildeserie.</summary>
        public bool ImageSerie { get; set; }

        /// <summary>Flere filer lagres som hvert sitt dokument i samme lagring.</summary>
        public bool MultiSave { get; set; }

        /// <summary>Det opprinnelige filnavnet til bildet (image_org).</summary>
        public string GetOrgFileName(string s_imageid)
        {
            return cDBQuery.Text(activeconn, "select filename from image_org where image = ?", long.Parse(s_imageid));
        }

        /// <summary>
        /// True når brukeren har rettigheten s_priv ("skriv": oppdatere) på dokumentene; lesing er
        /// alltid tillatt.
        /// </summary>
        public static bool CheckDocPriv(cDBConn conn, string s_objectid, string s_priv)
        {
            return s_priv != "skriv" || cStartData.CheckUpdatePriv("dokument");
        }

        /// <summary>Kobler dokumentet til objektet s_objid; Save lagrer koblingen.</summary>
        public void NewObjectRelation(string s_objid, string s_category, string s_reltype)
        {
            al_newrelations.Add(new string[] { s_objid, s_reltype });
        }

        public override string Save()
        {
            string s_ret = base.Save();
            while (s_ret == "OK" && al_newrelations.Count > 0)
            {
                string[] rel = (string[])al_newrelations[0];
                s_ret = InsertNewObjectRelation(activeconn, rel[0], sobjectid, rel[1]);
                if (s_ret == "OK")
                    al_newrelations.RemoveAt(0);
            }
            return s_ret;
        }

        /// <summary>
        /// s_hasrelation blir "Yes" når et av bildene i bildeserien også er koblet til noe annet enn
        /// serien, ellers "No".
        /// </summary>
        public static string CheckForRelation(cDBConn conn, string s_seriesid, ref string s_hasrelation)
        {
            try
            {
                long l_id = long.Parse(s_seriesid);
                string s = cDBQuery.Text(conn, "select count(*) from objekt_rel o where o.objectid1 <> ? and o.objectid2 in " +
                    "(select r.objectid2 from objekt_rel r where r.objectid1 = ?)", l_id, l_id);
                s_hasrelation = s != "0" ? "Yes" : "No";
                return "OK";
            }
            catch (cDBException e)
            {
                return e.JTMessage;
            }
        }

        /// <summary>s_hasrelation blir "Yes" når dokumentet er koblet til andre objekter enn s_parent.</summary>
        public static string DocumentRelation(cDBConn conn, string s_parent, string s_docid, ref string s_hasrelation)
        {
            try
            {
                long l_parent;
                long.TryParse(s_parent, out l_parent);
                string s = cDBQuery.Text(conn, "select count(*) from objekt_rel where objectid2 = ? and objectid1 <> ?", long.Parse(s_docid), l_parent);
                s_hasrelation = s != "0" ? "Yes" : "No";
                return "OK";
            }
            catch (cDBException e)
            {
                return e.JTMessage;
            }
        }

        /// <summary>
        /// Sletter dokumentet og koblingene til det. For en bildeserie slettes med s_delrelated "Yes"
        /// også bildene i serien: de som bare hører til serien, og med s_delindependent "Yes" også
        /// de som er koblet til andre objekter.
        /// </summary>
        public static string DeleteDocument(cDBConn conn, string s_docid, string s_delrelated, string s_delindependent)
        {
            try
            {
                long l_id = long.Parse(s_docid);
                string s_ret = "OK";
                if (s_delrelated == "Yes")
                {
                    DataTable dt = cDBQuery.Select(conn, "select objectid2 from objekt_rel where objectid1 = ?", l_id);
                    foreach (DataRow dr in dt.Rows)
                    {
                        long l_pic = long.Parse(dr[0].ToString());
                        bool b_independent = cDBQuery.Text(conn, "select count(*) from objekt_rel where objectid2 = ? and objectid1 <> ?", l_pic, l_id) != "0";
                        if (!b_independent || s_delindependent == "Yes")
                            s_ret = DeleteDocument(conn, l_pic.ToString(), "No", "No");
                        if (s_ret != "OK")
                            return s_ret;
                    }
                }
                s_ret = cDBQuery.Execute(conn, "delete from objekt_rel where objectid1 = ? or objectid2 = ?", l_id, l_id);
                if (s_ret != "OK")
                    return s_ret;
                return cDBQuery.Execute(conn, "delete from t110dok_dokument where objectid = ?", l_id);
            }
            catch (cDBException e)
            {
                return e.JTMessage;
            }
        }
    }
}
