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

        /// <summary>
        /// Avskrivningsgrunnlaget for året til økonomisystemet: én linje per arbeidsordre som ble
        /// avsluttet (systemstatus L, ferdig_dato i året) med objid, jobbordre, konto,
        /// kostnadssted, prosjekt og kostnaden av ressursene (mengde ganger pris), i filen
        /// DEP_&lt;år&gt;.csv i VismaExportPath (skrives på nytt). Gir "OK" eller feilmeldingen.
        /// </summary>
        public static string sendDepreciationdata(cDBConn conn, long l_year)
        {
            try
            {
                string s_dir = cStartData.GetJTParameter("VismaExportPath");
                if (string.IsNullOrEmpty(s_dir))
                    return cJTApplicationText.GetUserMessage("NOEXPORTPATH");
                DataTable dt = cDBQuery.Select(conn, "select j.objid, j.objectid, j.konto, j.kostnadssted, j.prosjekt_k, " +
                    "sum((case when r.restype = 'P' then " + gardetoDBC.gardetoNvl("r.timer", "0") + " else " + gardetoDBC.gardetoNvl("r.antall", "0") + " end) * " + gardetoDBC.gardetoNvl("r.pris", "0") + ") belop " +
                    "from t24jobb_historikk j inner join t135ressurser r on r.objectid = j.objectid " +
                    "where j.systemstatus = 'L' and extract(year from j.ferdig_dato) = ? " +
                    "group by j.objid, j.objectid, j.konto, j.kostnadssted, j.prosjekt_k order by j.objid, j.objectid", l_year);
                StringBuilder sb = new StringBuilder();
                foreach (DataRow dr in dt.Rows)
                {
                    for (int i = 0; i < dt.Columns.Count - 1; i++)
                        sb.Append(dr[i].ToString().Replace(';', ',')).Append(';');
                    sb.Append(Convert.ToDouble(dr["belop"] == DBNull.Value ? 0 : dr["belop"]).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
                    sb.Append(Environment.NewLine);
                }
                Directory.CreateDirectory(s_dir);
                File.WriteAllText(Path.Combine(s_dir, "DEP_" + l_year + ".csv"), sb.ToString(), Encoding.UTF8);
                return "OK";
            }
            catch (cDBException dbe)
            {
                return dbe.JTMessage;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// Prosjektene fra økonomisystemet: filen NISOko_Projects.csv i VismaImportPath (ellers
        /// VismaExportPath), én linje per prosjekt: prosj_ref;prosj_navn;status;konto. Nye
        /// prosjekter settes inn i t112dok_prosjekt, kjente oppdateres.
        /// </summary>
        public static string GetNISOkoProjects(cDBConn conn)
        {
            return ImportFile(conn, "NISOko_Projects.csv", "t112dok_prosjekt", "prosj_ref", new string[] { "prosj_navn", "status", "konto" });
        }

        /// <summary>
        /// Reservedelene fra økonomisystemet: filen NISOko_SpareParts.csv, én linje per del:
        /// resdel_k;navn;enhet;pris (desimalpunktum). Nye settes inn i t45reserve_del, kjente oppdateres.
        /// </summary>
        public static string GetNISOkoSpareParts(cDBConn conn)
        {
            return ImportFile(conn, "NISOko_SpareParts.csv", "t45reserve_del", "resdel_k", new string[] { "navn", "enhet", "pris" });
        }

        private static string ImportFile(cDBConn conn, string s_filename, string s_table, string s_key, string[] a_cols)
        {
            try
            {
                string s_dir = cStartData.GetJTParameter("VismaImportPath");
                if (string.IsNullOrEmpty(s_dir))
                    s_dir = cStartData.GetJTParameter("VismaExportPath");
                if (string.IsNullOrEmpty(s_dir))
                    return cJTApplicationText.GetUserMessage("NOEXPORTPATH");
                string s_file = Path.Combine(s_dir, s_filename);
                string s_update = "update " + s_table + " set " + string.Join(" = ?, ", a_cols) + " = ? where " + s_key + " = ?";
                string s_insert = "insert into " + s_table + " (" + string.Join(", ", a_cols) + ", " + s_key + ") values (?" + new StringBuilder().Insert(0, ", ?", a_cols.Length) + ")";
                foreach (string s_line in File.ReadAllLines(s_file, Encoding.UTF8))
                {
                    string[] a_val = s_line.Split(';');
                    if (a_val[0].Trim().Length == 0)
                        continue;
                    object[] values = new object[a_cols.Length + 1];
                    for (int i = 0; i < a_cols.Length; i++)
                    {
                        string s_val = i + 1 < a_val.Length ? a_val[i + 1].Trim() : "";
                        double d_val;
                        if (a_cols[i] == "pris")
                            values[i] = double.TryParse(s_val, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out d_val) ? (object)d_val : DBNull.Value;
                        else
                            values[i] = s_val;
                    }
                    values[a_cols.Length] = a_val[0].Trim();
                    bool b_known = cDBQuery.Text(conn, "select count(*) from " + s_table + " where " + s_key + " = ?", a_val[0].Trim()) != "0";
                    string s_ret = cDBQuery.Execute(conn, b_known ? s_update : s_insert, values);
                    if (s_ret != "OK")
                        return s_ret;
                }
                return "OK";
            }
            catch (cDBException dbe)
            {
                return dbe.JTMessage;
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

        /// <summary>
        /// Barna til en ISYE-node: for hver klassedefinisjon konverteringen la inn for nodens
        /// kategori (isytype ISYEKONV, node J) kjøres select_kommando med nodens verdier, i en
        /// tabell med navnet ds_tabellnavn.
        /// </summary>
        public static DataSet GetISYETreeDataset(cNodeType treenode)
        {
            DataSet ds = new DataSet();
            DataTable dt_class = cDBQuery.Select(cActiveConn.ActiveConn, "select ds_tabellnavn, select_kommando, navn_felter from objektklassedefinisjon " +
                "where isytype = 'ISYEKONV' and kategori = ? and node = 'J' and select_kommando is not null", treenode.ObjectCategory ?? "");
            foreach (DataRow dr in dt_class.Rows)
            {
                string s_sql = cJTGetDataLists.ParseSelectStmt(treenode, dr["select_kommando"].ToString(), dr["navn_felter"].ToString());
                string s_ret = cActiveConn.ActiveConn.GetDataSet(ref ds, dr["ds_tabellnavn"].ToString(), s_sql);
                if (s_ret != "OK")
                    throw new cDBException(s_ret);
            }
            return ds;
        }

        /// <summary>
        /// Tegningen (fsdraw.drawing_name) som hører til noden: tegningen raden selv peker på
        /// (fm_fsdraw_id), ellers tegningen til etasjen (probldfloor) raden ligger i. "" når
        /// noden ikke har noen tegning.
        /// </summary>
        public static string FindRelatedCadFile(cDBConn conn, cNodeType jtnode)
        {
            DataRow dr = jtnode == null ? null : jtnode.NodeRow;
            if (dr == null)
                return "";
            string s_drawid = "";
            if (dr.Table.Columns.Contains("fm_fsdraw_id"))
                s_drawid = dr["fm_fsdraw_id"].ToString();
            else if (dr.Table.Columns.Contains("probld_code") && dr.Table.Columns.Contains("probldfloor_code"))
                s_drawid = cDBQuery.Text(conn, "select fm_fsdraw_id from probldfloor where probld_code = ? and probldfloor_code = ?",
                    dr["probld_code"].ToString(), dr["probldfloor_code"].ToString());
            long l_id;
            if (!long.TryParse(s_drawid, out l_id))
                return "";
            return cDBQuery.Text(conn, "select drawing_name from fsdraw where fsdraw_id = ?", l_id);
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
