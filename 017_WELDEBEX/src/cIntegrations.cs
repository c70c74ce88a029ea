using System;
using System.Data;
using System.IO;
using System.Text;
using JTDBConn;
using NordeNia;

namespace WELDEBEX
{
    /// <summary>
    /// Utveksling med økonomisystemet: en utført arbeidsordre skrives som en linje i en
    /// semikolonseparert fil i mappen parameteren VismaExportPath peker på (én fil per dag).
    /// </summary>
    public class cIntegrationVisma
    {
        /// <summary>
        /// Linjen for arbeidsordren: objectid, jobbordre, navn, prosjekt, konto, kostnadssted og
        /// utført dato (yyyy-MM-dd). Semikolon i tekstene byttes med komma.
        /// </summary>
        public static string WorkOrderLine(DataRow dr)
        {
            string[] cols = { "objectid", "jobbordre", "navn", "prosjekt_k", "konto", "kostnadssted" };
            StringBuilder sb = new StringBuilder();
            foreach (string s_col in cols)
                sb.Append(dr.Table.Columns.Contains(s_col) ? dr[s_col].ToString().Replace(';', ',') : "").Append(';');
            object o_date = dr.Table.Columns.Contains("pabegynt_dato") ? dr["pabegynt_dato"] : DBNull.Value;
            sb.Append(o_date == DBNull.Value ? "" : Convert.ToDateTime(o_date).ToString("yyyy-MM-dd"));
            return sb.ToString();
        }

        /// <summary>Legger arbeidsordren i jobbdatasettet til i dagens eksportfil. Gir "OK" eller feilmeldingen.</summary>
        public static string sendWOdata(DataSet ds_job)
        {
            try
            {
                string s_dir = cStartData.GetJTParameter("VismaExportPath");
                if (string.IsNullOrEmpty(s_dir))
                    return cJTApplicationText.GetUserMessage("NOEXPORTPATH");
                Directory.CreateDirectory(s_dir);
                string s_file = Path.Combine(s_dir, "WO_" + DateTime.Today.ToString("yyyyMMdd") + ".csv");
                foreach (DataRow dr in ds_job.Tables["t24jobb_historikk"].Rows)
                {
                    if (dr.RowState != DataRowState.Deleted)
                        File.AppendAllText(s_file, WorkOrderLine(dr) + Environment.NewLine, Encoding.UTF8);
                }
                return "OK";
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }
    }

    /// <summary>
    /// Objekter fra ISY-oppsettet: en tre-SQL som begynner med "ISYE" gir nodene under noden;
    /// teksten etter "ISYE" er select-setningen, med p_objectid_p for nodens kode.
    /// </summary>
    public class cISYEObject
    {
        public static string GetISYENodes(ref DataSet ds, string s_treesql, string s_nodecode)
        {
            string s_sql = s_treesql.Substring(4).TrimStart(':', ' ');
            if (s_sql.Length == 0)
                return "OK";
            long l_code;
            string s_code = long.TryParse(s_nodecode, out l_code) ? l_code.ToString() : "'" + (s_nodecode ?? "").Replace("'", "''") + "'";
            return cActiveConn.ActiveConn.GetDataSet(ref ds, "isyenodes", s_sql.Replace("p_objectid_p", s_code));
        }
    }

    /// <summary>
    /// Jobbene databasen kjører selv etter en oppdatering: jobbplanen lages på nytt for alle
    /// jobbspesifikasjonene når parameteren AutoGenJobPlan er J.
    /// </summary>
    public class cDBJobs
    {
        private readonly cDBConn conn;

        public cDBJobs(cDBConn updateconn)
        {
            conn = updateconn;
        }

        public string StartAutoJobs()
        {
            if (cStartData.GetJTParameter("AutoGenJobPlan") != "J")
                return "OK";
            DataTable dt = cDBQuery.Select(conn, "select objectid from t29jobb_spesifikasjon");
            foreach (DataRow dr in dt.Rows)
            {
                string s_ret = JobPlanGeneration.Controller.JobPlanGenerationController.GenerateJobPlanJS(conn, dr["objectid"].ToString());
                if (s_ret != "OK")
                    return s_ret;
            }
            return "OK";
        }
    }
}
