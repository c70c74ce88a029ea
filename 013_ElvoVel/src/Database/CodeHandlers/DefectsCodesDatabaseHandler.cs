/*
 * Resolves defect-cause and defect-priority codes to display text, each table loaded once into a
 * static list on first use and searched in memory afterwards. Unknown codes give an empty string.
 * Descriptions use the language column chosen by cStartData.LangSuffix at load time.
 */
using ElvoVel.Model.CommonClasses;
using NordeNia;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ElvoVel.Database.CodeHandlers
{
    public class DefectsCodesDatabaseHandler
    {
        private static List<Code> defectcauses;
        private static List<Code> priorities;

        public static string GetDefectCause(string code)
        {
            if (defectcauses == null)
            {
                defectcauses = new List<Code>();
                DataTable dt = HelpClasses.GetDataTable("select * from t117feilaarsak order by kode");
                foreach (DataRow dr in dt.Rows)
                {
                    Code c = new Code();
                    c.CodeValue = dr["kode"].ToString();
                    c.Description = dr["beskrivelse_" + cStartData.LangSuffix].ToString();
                    defectcauses.Add(c);
                }
            }
            if (defectcauses.Count > 0)
            {
                List<Code> list = defectcauses.Where(p => p.CodeValue == code).ToList();
                if (list != null && list.Count > 0)
                    return list[0].Description;
            }

            return "";
        }

        public static string GetPriority(string code)
        {
            if (priorities == null)
            {
                priorities = new List<Code>();
                // Only priorities in category 'F' are loaded; work-order priorities in category
                // 'J' live in a separate cache.
                DataTable dt = HelpClasses.GetDataTable("select * from jtprioritet where kategori = 'F' order by kode");
                foreach (DataRow dr in dt.Rows)
                {
                    Code c = new Code();
                    c.CodeValue = dr["kode"].ToString();
                    // Priorities take their text from ledetekst_ columns, not beskrivelse_.
                    c.Description = dr["ledetekst_" + cStartData.LangSuffix].ToString();
                    priorities.Add(c);
                }
            }
            if (priorities.Count > 0)
            {
                List<Code> list = priorities.Where(p => p.CodeValue == code).ToList();
                if (list != null && list.Count > 0)
                    return list[0].CodeValue + " - " + list[0].Description;
            }

            return "";
        }

    }
}
