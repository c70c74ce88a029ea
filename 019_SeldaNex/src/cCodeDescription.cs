using System;
using JTDBConn;
using WELDEBEX;

namespace SeldaNex
{
    /// <summary>
    /// Names of objects by their object id, whatever kind of object it is.
    /// </summary>
    public class cCodeDescription
    {
        private cDBConn activeconn;

        public cCodeDescription(cDBConn conn)
        {
            activeconn = conn;
        }

        /// <summary>
        /// The name of the object: from objekter, else the equipment (utstyr) with the id, else the
        /// work order; "" when none has it.
        /// </summary>
        public string GetObjectNameAllObjects(string s_objectid)
        {
            long l_id;
            if (!long.TryParse(s_objectid, out l_id))
            {
                return "";
            }
            string s_name = cDBQuery.Text(activeconn, "select navn from objekter where objectid = ?", l_id);
            if (s_name.Length == 0 && cDBQuery.Text(activeconn, "select count(*) from utstyr where objid = ?", l_id) != "0")
            {
                s_name = cCommonSQL.EquipmentName(activeconn, s_objectid, false);
            }
            if (s_name.Length == 0)
            {
                s_name = cCommonSQL.JobName(activeconn, s_objectid);
            }
            return s_name;
        }
    }
}
