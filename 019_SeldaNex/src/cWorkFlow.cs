using System;
using System.Collections;
using System.Data;
using JTDBConn;
using JTUserMessage;
using NordeNia;
using WELDEBEX;

namespace SeldaNex
{
    /// <summary>
    /// The rules of a workflow (t271workflow_setup boxes, their state in t272workflow_data by
    /// workflow id and box number) that cAnalysisGraphicForm asks before a box is acted on or
    /// coloured.
    /// </summary>
    public static class cWorkFlow
    {
        /// <summary>
        /// A box's colour condition (fargebetingelse) holds when the state stored for the box
        /// meets it: "KOMMENTAR" when a comment is stored, otherwise one of the statuses listed
        /// in the condition (comma separated, e.g. "L").
        /// </summary>
        public static bool CheckBoxStatus(cDBConn conn, string s_wfid, string s_condition, string s_boxid, string s_relobject)
        {
            if (string.IsNullOrEmpty(s_condition))
                return false;
            DataTable dt = cDBQuery.Select(conn, "select status, kommentar from t272workflow_data where workflow_id = ? and nr = ?",
                Convert.ToInt64(s_wfid), Convert.ToInt64(s_boxid));
            if (dt.Rows.Count == 0)
                return false;
            if (s_condition.Trim().ToUpper() == "KOMMENTAR")
                return dt.Rows[0]["kommentar"].ToString().Trim().Length > 0;
            string s_status = dt.Rows[0]["status"].ToString().Trim();
            if (s_status.Length == 0)
                return false;
            foreach (string s in s_condition.Split(','))
            {
                if (s.Trim() == s_status)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// A box may be acted on when each box leading to it (by its yes or no line) that has a
        /// colour condition has that condition met. Otherwise the user is told (s_message, or the
        /// WFBOXNOTREADY text) when b_showmessage is set, and false is returned.
        /// </summary>
        public static bool CheckWorkFlowBox(bool b_showmessage, cDBConn conn, string s_wfid, string s_relobject,
            Hashtable elements, cDecisionElement current, string s_message)
        {
            if (current == null)
                return false;
            if (elements != null)
            {
                foreach (cDecisionElement de in elements.Values)
                {
                    if (de == null || de == current)
                        continue;
                    bool b_leadshere = de.YesID == current.ID || de.NoID == current.ID;
                    if (!b_leadshere || de.FargeBetingelse.Length == 0)
                        continue;
                    string s_box = de.KlikkHendelse.StartsWith("BOXID:") ? de.KlikkHendelse.Substring(6) : de.ID;
                    if (!CheckBoxStatus(conn, s_wfid, de.FargeBetingelse, s_box, s_relobject))
                    {
                        if (b_showmessage)
                            cUserMessage.ShowMessage(s_message ?? cJTApplicationText.GetUserMessage("WFBOXNOTREADY"));
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
