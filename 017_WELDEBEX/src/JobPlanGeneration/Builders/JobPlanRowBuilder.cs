using System;
using System.Data;

namespace JobPlanGeneration.Builders
{
    /// <summary>
    /// Bygger radene i jobbplanen (t100jobbplan) for en jobbspesifikasjon: én rad per forfall.
    /// </summary>
    public class JobPlanRowBuilder
    {
        private readonly DataRow jobspec;

        public JobPlanRowBuilder(DataRow jobspecrow)
        {
            jobspec = jobspecrow;
        }

        /// <summary>
        /// Spesifikasjonen gir planrader når den ikke er parkert, ikke er merket ikke_gen_jobber,
        /// og har forfallsdato, intervall og enhet.
        /// </summary>
        public bool Generates
        {
            get
            {
                return Text("parkert") != "J" && Text("ikke_gen_jobber") != "J" && jobspec["forfdato"] != DBNull.Value
                    && Text("tidant").Length > 0 && Convert.ToInt32(jobspec["tidant"]) > 0 && Text("tidant_enh").Length > 0;
            }
        }

        private string Text(string s_col)
        {
            return jobspec.Table.Columns.Contains(s_col) ? jobspec[s_col].ToString() : "";
        }

        /// <summary>Planradene fra neste forfall til og med d_until, lagt i dt (kolonnene dt har).</summary>
        public int AddRows(DataTable dt, DateTime d_until)
        {
            if (!Generates)
                return 0;
            int i_rows = 0;
            foreach (DateTime d in JobPlanDates.DueDates(Convert.ToDateTime(jobspec["forfdato"]), Convert.ToInt32(jobspec["tidant"]), Text("tidant_enh"), d_until))
            {
                DataRow dr = dt.NewRow();
                Set(dr, "js_objectid", jobspec["objectid"]);
                Set(dr, "objid", jobspec["objid"]);
                Set(dr, "jobbspes_k", jobspec["jobbspes_k"]);
                Set(dr, "jobbnavn", Text("ovskrift"));
                Set(dr, "jobbkat_k", Text("jobbkat_k"));
                Set(dr, "varighet", jobspec.Table.Columns.Contains("varighet") ? jobspec["varighet"] : null);
                Set(dr, "tidant_forf", Text("tidant_forf"));
                Set(dr, "hvatid_forf", Text("hvatid_forf"));
                Set(dr, "styringstype", Text("styringstype"));
                Set(dr, "forfdato", d);
                Set(dr, "kategori", "JS");
                dt.Rows.Add(dr);
                i_rows++;
            }
            return i_rows;
        }

        private static void Set(DataRow dr, string s_col, object value)
        {
            if (value != null && dr.Table.Columns.Contains(s_col))
                dr[s_col] = value is string && ((string)value).Length == 0 ? DBNull.Value : value;
        }
    }
}
