/*
 * Resolves work-order status, cause, condition and priority codes to display text. Each code table
 * is read from the database on its first lookup into its own static list and searched in memory
 * after that, with the first match in SQL order winning. An unknown code gives an empty string,
 * and an empty table leaves an empty list that is not reloaded. Text comes from the language
 * column picked by cStartData.LangSuffix when the list loads.
 */
using ElvoVel.Model.CommonClasses;
using NordeNia;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ElvoVel.Database.CodeHandlers
{
    public class WorkOrderCodesDatabasHandler
    {
        /// <summary>
        /// Each cache stays null until its getter first runs, and nothing here clears it
        /// afterwards.
        /// </summary>
        private static List<Code> causes;
        private static List<Code> conditions;
        private static List<Code> priorities;
        private static List<Code> statusTexts;

        /// <summary>
        /// Reads the same table as CodeDatabaseHandler.GetStatuses, but the two classes keep
        /// separate caches, each loaded once.
        /// </summary>
        public static string GetStatusText(string code)
        {
            if (statusTexts == null)
            {
                statusTexts = new List<Code>();
                DataTable dt = HelpClasses.GetDataTable("select * from jtjobbstatusnavn order by kode");
                foreach (DataRow dr in dt.Rows)
                {
                    Code c = new Code();
                    c.CodeValue = dr["kode"].ToString();
                    c.Description = dr["beskrivelse_" + cStartData.LangSuffix].ToString();
                    statusTexts.Add(c);
                }
            }
            if (statusTexts.Count > 0)
            {
                List<Code> list = statusTexts.Where(p => p.CodeValue == code).ToList();
                if (list != null && list.Count > 0)
                    return list[0].Description;
            }

            return "";
        }

        public static string GetCause(string code)
        {
            if (causes == null)
            {
                causes = new List<Code>();
                // Cause codes are keyed by arsak_k.
                DataTable dt = HelpClasses.GetDataTable("select * from t124arsak order by arsak_k");
                foreach (DataRow dr in dt.Rows)
                {
                    Code c = new Code();
                    c.CodeValue = dr["arsak_k"].ToString();
                    c.Description = dr["beskrivelse_" + cStartData.LangSuffix].ToString();
                    causes.Add(c);
                }
            }
            if (causes.Count > 0)
            {
                List<Code> list = causes.Where(p => p.CodeValue == code).ToList();
                if (list != null && list.Count > 0)
                    return list[0].Description;
            }

            return "";
        }

        public static string GetCondition(string code)
        {
            if (conditions == null)
            {
                conditions = new List<Code>();
                // Condition codes are keyed by omstendig_k.
                DataTable dt = HelpClasses.GetDataTable("select * from t123omstendighet order by omstendig_k");
                foreach (DataRow dr in dt.Rows)
                {
                    Code c = new Code();
                    c.CodeValue = dr["omstendig_k"].ToString();
                    c.Description = dr["beskrivelse_" + cStartData.LangSuffix].ToString();
                    conditions.Add(c);
                }
            }
            if (conditions.Count > 0)
            {
                List<Code> list = conditions.Where(p => p.CodeValue == code).ToList();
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
                // Only category 'J' priorities are loaded, unlike the 'F' set used for defects.
                DataTable dt = HelpClasses.GetDataTable("select * from jtprioritet where kategori = 'J' order by kode");
                foreach (DataRow dr in dt.Rows)
                {
                    Code c = new Code();
                    c.CodeValue = dr["kode"].ToString();
                    c.Description = dr["ledetekst_" + cStartData.LangSuffix].ToString();
                    priorities.Add(c);
                }
            }
            if (priorities.Count > 0)
            {
                List<Code> list = priorities.Where(p => p.CodeValue == code).ToList();
                // Returns code and label joined, so code 1 with label Normal gives "1 - Normal";
                // other lookups here return the description alone.
                if (list != null && list.Count > 0)
                    return list[0].CodeValue + " - " + list[0].Description;
            }

            return "";
        }

    }
}
