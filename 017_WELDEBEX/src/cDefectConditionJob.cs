using System;
using System.Data;
using JTDBConn;

namespace WELDEBEX
{
    public partial class cDefect
    {
        /// <summary>
        /// Arbeidsordre for å rette feilmeldingen etter en tilstandsavlesning (mobildata): med
        /// jtnode som AddJob(s_param, jtnode); uten node lages ordren etter jobbspesifikasjonen
        /// som kontrollerer tilstanden s_condobjectid (t246js_tilstander), med forfall i_days
        /// dager fra i dag. b_abnormal (avlesningen avviker) gir ordren feilmeldingens tekst når
        /// s_jobtext er tom; b_urgent gir prioritet 1. Koblingen til ordren står etterpå også i
        /// datasettets t121feiljob. Uten jobbspesifikasjon lages ingen ordre. Gir "OK" eller
        /// feilmeldingen.
        /// </summary>
        public string AddJob(string s_param, cNodeType jtnode, int i_days, string s_condobjectid,
            bool b_abnormal, bool b_urgent, string s_jobtext)
        {
            string s_ret;
            if (jtnode != null)
            {
                s_ret = AddJob(s_param, jtnode);
            }
            else
            {
                long l_cond;
                if (string.IsNullOrEmpty(s_condobjectid) || !long.TryParse(s_condobjectid, out l_cond))
                    return "OK";
                string s_js = cDBQuery.Text(activeconn, "select min(js_objectid) from t246js_tilstander where tilst_objectid = ?", l_cond);
                if (s_js.Length == 0)
                    return "OK";
                cNodeType specnode = new cNodeType();
                specnode.NodeCode = s_js;
                specnode.JSCode = s_js;
                specnode.ObjectCategory = "JS";
                specnode.NodeType = "JOBBSPES";
                specnode.NodeDate = DateTime.Today.AddDays(i_days);
                s_ret = AddJob(s_param, specnode);
            }
            if (s_ret != "OK" || s_jobid.Length == 0)
                return s_ret;

            long l_job = Convert.ToInt64(s_jobid);
            string s_text = !string.IsNullOrEmpty(s_jobtext) ? s_jobtext
                : (b_abnormal && ds_object.Tables["t119feil"].Rows.Count > 0 ? ds_object.Tables["t119feil"].Rows[0]["feiltekst"].ToString() : "");
            if (s_text.Length > 0)
                s_ret = cDBQuery.Execute(activeconn, "update t24jobb_historikk set jobspes_t = ? where objectid = ?", s_text, l_job);
            if (s_ret == "OK" && b_urgent)
                s_ret = cDBQuery.Execute(activeconn, "update t24jobb_historikk set prioritet = ? where objectid = ?", "1", l_job);
            if (s_ret != "OK")
                return s_ret;

            DataTable dt = ds_object.Tables["t121feiljob"];
            if (dt == null)
            {
                dt = ds_object.Tables.Add("t121feiljob");
                dt.Columns.Add("f_objectid", typeof(long));
                dt.Columns.Add("j_objectid", typeof(long));
            }
            DataRow dr = dt.NewRow();
            dr["f_objectid"] = Convert.ToInt64(ObjectID);
            dr["j_objectid"] = l_job;
            dt.Rows.Add(dr);
            dt.AcceptChanges();
            return "OK";
        }
    }
}
