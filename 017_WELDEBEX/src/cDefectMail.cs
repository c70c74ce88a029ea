using System.Data;
using JTDBConn;

namespace WELDEBEX
{
    public partial class cDefect
    {
        private string s_jobid = "";

        /// <summary>Arbeidsordren AddJob sist laget eller koblet til feilmeldingen.</summary>
        public string JobID
        {
            get { return s_jobid; }
        }

        /// <summary>
        /// Kobler en arbeidsordre til feilmeldingen: med "RelateJobToDefect" er jtnode en
        /// arbeidsordre som finnes fra før; ellers er jtnode jobbspesifikasjonen en ny arbeidsordre
        /// lages etter, på utstyret feilmeldingen står på. Gir "OK" eller feilmeldingen.
        /// </summary>
        public string AddJob(string s_param, cNodeType jtnode)
        {
            if (jtnode == null)
                return "OK";
            string s_ret = "OK";
            if (s_param == "RelateJobToDefect")
            {
                s_jobid = jtnode.NodeCode;
            }
            else
            {
                cJob job = new cJob(activeconn);
                cNodeType equipnode = new cNodeType();
                DataRow dr = ds_object.Tables["t119feil"].Rows[0];
                equipnode.NodeCode = dr.Table.Columns.Contains("objid") ? dr["objid"].ToString() : s_parentid;
                equipnode.ObjectCategory = "U";
                DataSet ds_job = null;
                s_ret = job.CreateJob(jtnode, equipnode, ref ds_job, true, "New_WorkOrderFromTemplate");
                if (s_ret != "OK")
                    return s_ret;
                s_jobid = job.ObjectID;
            }
            return AddJobRel(ObjectID, s_jobid);
        }

        /// <summary>
        /// Sletter feilmeldingen (eller avviket) noden peker på, med koblingene til arbeidsordrer
        /// (t121feiljob) og objekter (objekt_rel); arbeidsordrene selv står igjen.
        /// </summary>
        public static string DeleteDefect(cDBConn conn, cNodeType jtnode)
        {
            long l_id;
            if (jtnode == null || !long.TryParse(jtnode.NodeCode, out l_id))
                return "NOTVALID";
            string s_ret = cDBQuery.Execute(conn, "delete from t121feiljob where f_objectid = ?", l_id);
            if (s_ret == "OK")
                s_ret = cDBQuery.Execute(conn, "delete from objekt_rel where objectid1 = ? or objectid2 = ?", l_id, l_id);
            if (s_ret == "OK")
                s_ret = DeleteRow(conn, "t119feil", "objectid", jtnode.NodeCode);
            return s_ret;
        }

        /// <summary>Kobler arbeidsordren s_jobid til feilmeldingen s_defectid (t121feiljob).</summary>
        public string AddJobRel(string s_defectid, string s_jobid)
        {
            long l_defect, l_job;
            if (!long.TryParse(s_defectid, out l_defect) || !long.TryParse(s_jobid, out l_job))
                return "NOTVALID";
            if (cDBQuery.Text(activeconn, "select count(*) from t121feiljob where f_objectid = ? and j_objectid = ?", l_defect, l_job) != "0")
                return "OK";
            return cDBQuery.Execute(activeconn, "insert into t121feiljob (f_objectid, j_objectid) values (?, ?)", l_defect, l_job);
        }

        /// <summary>
        /// True når det finnes en manuell (ikke automatisk) e-postregel for avvik (NC) eller
        /// feilmeldinger (DE) med statusen. s_type "A" (avvik) eller "F" (feilmelding) begrenser
        /// til den ene kategorien. En databasefeil gir false.
        /// </summary>
        public static bool ManualEmailIsDefined(string s_status, string s_type)
        {
            try
            {
                string s_sql = "select count(*) from emailnotifications where (auto is null or auto <> 'J') and status = ?";
                if (s_type == "A" || s_type == "F")
                    return cDBQuery.Text(cActiveConn.ActiveConn, s_sql + " and category = ?", s_status, s_type == "A" ? "NC" : "DE") != "0";
                return cDBQuery.Text(cActiveConn.ActiveConn, s_sql + " and category in ('DE', 'NC')", s_status) != "0";
            }
            catch (cDBException)
            {
                return false;
            }
        }
    }
}
