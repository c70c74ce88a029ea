/*
 * Looks up display texts: an equipment label built from its code columns and name, and a
 * circumstance description in the user's language.
 */
using System.Linq;
using System.Data;
using CommonLibraries.DatabaseManager;

namespace EMailManagement.HelperFunctions
{
    public class DatabaseInfo
    {
        public static string GetEquipmentName(string objId)
        {
            DataTable dt_eq = DatabaseCommands.GetDataTable("select * from utstyr where objid = '" + DatabaseCommands.EscapeText(objId) + "'");
            if (dt_eq != null && dt_eq.Rows.Count == 1)
            {
                DataRow dr_eq = dt_eq.Rows[0];
                string s_name = "";
                // Joins the non-empty values of k1 to k10 with dots and skips any value that is a
                // single dot; e.g. k1 "10", k2 "", k3 "A" gives "10.A".
                for (int i = 1; i <= 10; i++)
                {
                    if (dr_eq["k" + i.ToString()].ToString() != "" && dr_eq["k" + i.ToString()].ToString() != ".")
                    {
                        s_name += "." + dr_eq["k" + i.ToString()].ToString();
                    }
                }
                // Drops the leading dot; with no code parts the result starts with " - ".
                if (s_name.Length > 0)
                    s_name = s_name.Substring(1);
                return s_name + " - " + dr_eq["navn"].ToString();
            }
            else
                return "";
        }

        public static string GetCircumstance(string s_omstendig_k)
        {
            // The column is chosen by the language suffix, e.g. beskrivelse_en; no match yields
            // "".
            return DatabaseCommands.GetDBText("select beskrivelse_" + UserMessages.LangSuffix + " from t123omstendighet where omstendig_k = '" + DatabaseCommands.EscapeText(s_omstendig_k) + "'").ToString();
        }
    }
}
