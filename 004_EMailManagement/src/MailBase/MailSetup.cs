/*
 * Loads the notification rule for a mail. A rule holds the recipients by person, department and
 * work group for TO and CC, the subject and body in the user's language, and the attachment flags.
 * The constructor runs the lookup at once. SetupFound tells callers whether any rule matched, and
 * the other properties are filled only when it is true.
 */
using System;
using System.Linq;
using System.Data;
using CommonLibraries.DatabaseManager;
using EMailManagement.HelperFunctions;

namespace EMailManagement.MailBase
{
    public class MailSetup
    {
        //****************************************************************
        //Properties
        //****************************************************************

        public string ToPerson { get; set; }
        public string ToDepartment { get; set; }
        public string ToWorkGroup { get; set; }
        public string CopyPerson { get; set; }
        public string CopyDepartment { get; set; }
        public string CopyWorkGroup { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public bool Attachment { get; set; }
        public bool OtherAttachments { get; set; }
        /// <summary>
        /// False when no rule matched; the recipient, text and attachment properties are then left
        /// unset.
        /// </summary>
        public bool SetupFound { get; set; }
        public string Status { get; set; }
        public string SystemStatus { get; set; }


        //****************************************************************
        //Constructor and methods
        //****************************************************************

        public MailSetup(string category, string s_sendtype, string objStatus, string objSystemStatus)
        {
            Status = objStatus;
            SystemStatus = objSystemStatus;
            string s_return = "OK";
            string s_sql = "";
            // Only the exact string "MANUAL" selects rules whose auto column is empty or not "J";
            // any other send type selects rules with auto = "J".
            if (s_sendtype == "MANUAL")
            {
                // The approval filter is added only when the system status is non-empty; category,
                // status and approval are escaped into the literals.
                s_sql = "select to_person, to_department, to_arbeidsgruppe, cc_person, cc_department, cc_arbeidsgruppe, attachment, wo_attachment, subject_" + UserMessages.LangSuffix + ", body_" + UserMessages.LangSuffix + " from emailnotifications where (auto is null or auto <> 'J') and category = '" + DatabaseCommands.EscapeText(category) + "' and status = '" + DatabaseCommands.EscapeText(objStatus) + "'" + (String.IsNullOrEmpty(objSystemStatus) ? "" : " and approval = '" + DatabaseCommands.EscapeText(objSystemStatus) + "'");
            }
            else
            {
                s_sql = "select to_person, to_department, to_arbeidsgruppe, cc_person, cc_department, cc_arbeidsgruppe, attachment, wo_attachment, subject_" + UserMessages.LangSuffix + ", body_" + UserMessages.LangSuffix + " from emailnotifications where (auto = 'J') and category = '" + DatabaseCommands.EscapeText(category) + "' and status = '" + DatabaseCommands.EscapeText(objStatus) + "'" + (String.IsNullOrEmpty(objSystemStatus) ? "" : " and approval = '" + DatabaseCommands.EscapeText(objSystemStatus) + "'");
            }
            DataTable dt_data = new DataTable();
            // A status other than "OK" is raised as a DatabaseException, so the constructor throws
            // instead of returning an empty setup.
            s_return = ActiveDatabase.DatabaseHandler.GetDataTable(ref dt_data, s_sql);
            if (s_return != "OK")
            {
                throw new DatabaseException(s_return);
            }
            // If several rules match, only the first returned row is used, and the query requests
            // no ordering.
            if (dt_data.Rows.Count > 0)
            {
                ToPerson = dt_data.Rows[0]["to_person"].ToString();
                ToDepartment = dt_data.Rows[0]["to_department"].ToString();
                ToWorkGroup = dt_data.Rows[0]["to_arbeidsgruppe"].ToString();
                CopyPerson = dt_data.Rows[0]["cc_person"].ToString();
                CopyDepartment = dt_data.Rows[0]["cc_department"].ToString();
                CopyWorkGroup = dt_data.Rows[0]["cc_arbeidsgruppe"].ToString();
                Subject = dt_data.Rows[0]["subject_" + UserMessages.LangSuffix].ToString();
                Body = dt_data.Rows[0]["body_" + UserMessages.LangSuffix].ToString();
                // A flag is true only for the exact text "J"; an empty or any other value gives
                // false.
                Attachment = dt_data.Rows[0]["attachment"].ToString() == "J";
                OtherAttachments = dt_data.Rows[0]["wo_attachment"].ToString() == "J";
                SetupFound = true;
            }
            else
                SetupFound = false;
        }    
    }
}
