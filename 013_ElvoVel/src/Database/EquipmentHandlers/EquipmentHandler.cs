/*
 * Builds a display label for one utstyr row: its non-empty k1 to k10 values joined by dots, then "
 * - " and navn.
 */
using System;
using System.Linq;
using System.Data;
using NordeNia;

namespace ElvoVel.Database.EquipmentHandlers
{
    public class EquipmentHandler
    {
        public static string GetEquipmentName(string objid)
        {
            string result = "";

            long id;
            // A non-numeric id becomes SQL null, which matches no row, so the method returns an
            // empty string.
            string objidValue = long.TryParse(objid, out id) ? id.ToString() : "null";

            DataTable dt = HelpClasses.GetDataTable("select * from utstyr where objid = " + objidValue);

            if (dt != null && dt.Rows.Count == 1)
            {
                DataRow row = dt.Rows[0];

                for (int i = 1; i <= 10; i++)
                {
                    if (row["k" + i.ToString()].ToString().Length > 0)
                        result = result + row["k" + i.ToString()].ToString() + ".";
                }

                // Example: k1 "A", k2 empty, k3 "12" gives "A.12.", which trims to "A.12". With no
                // k values the label is just " - " plus navn.
                if (result.Length > 0)
                    result = result.Substring(0, result.Length - 1).Trim('.');

                result = result + " - " + row["navn"].ToString();
            }

            return result;
        }


    }
}
