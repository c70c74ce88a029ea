/*
 * Turns defect-cause and priority codes into report text using two lookup tables. Each table is
 * loaded once into a static list on first use and then kept. The description column is chosen by
 * cStartData.LangSuffix at that first load.
 */
using System.Linq;
using System.Collections.Generic;
using System.Data;

using CommonLibraries.DatabaseManager;
using ElvoVel.BaseReport.Model;
using NordeNia;

namespace ElvoVel.DefectReport.Database
{
    public class DefectsCodesDatabaseHandler
    {
        private static List<Code> defectcauses;
        private static List<Code> priorities;

        public static string GetDefectCause(string code)
        {
            // An empty table leaves an empty list rather than null, so the query is not repeated.
            // A code that is not found, including null, gives "".
            if (defectcauses == null)
            {
                defectcauses = new List<Code>();
                DataTable dataTable = NordeNia.HelpClasses.GetDataTable("select * from t117feilaarsak order by kode");
                foreach (DataRow row in dataTable.Rows)
                {
                    Code code2 = new Code();
                    code2.CodeValue = row["kode"].ToString();
                    code2.Description = row["beskrivelse_" + cStartData.LangSuffix].ToString();
                    defectcauses.Add(code2);
                }
            }
            if (defectcauses.Count > 0)
            {
                List<Code> list = defectcauses.Where((Code p) => p.CodeValue == code).ToList<Code>();
                if (list != null && list.Count > 0)
                {
                    return list[0].Description;
                }
            }
            return "";
        }

        public static string GetPriority(string code)
        {
            if (priorities == null)
            {
                priorities = new List<Code>();
                DataTable dataTable = NordeNia.HelpClasses.GetDataTable("select * from jtprioritet where kategori = 'F' order by kode");
                foreach (DataRow row in dataTable.Rows)
                {
                    Code code2 = new Code();
                    code2.CodeValue = row["kode"].ToString();
                    code2.Description = row["ledetekst_" + cStartData.LangSuffix].ToString();
                    priorities.Add(code2);
                }
            }
            if (priorities.Count > 0)
            {
                List<Code> list = priorities.Where((Code p) => p.CodeValue == code).ToList<Code>();
                if (list != null && list.Count > 0)
                {
                    // Example: code "2" with description "High" returns "2 - High", whereas
                    // GetDefectCause returns the description alone. With duplicate codes, the
                    // first one in kode order wins.
                    return list[0].CodeValue + " - " + list[0].Description;
                }
            }
            return "";
        }
    }
}
