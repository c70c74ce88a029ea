/*
 * Decides whether a related-jobs dialog may open and which object it centers on. The constructor
 * runs the database checks, picks the superior and submitted object ids, and builds the form only
 * when the event stays valid. ShowJobs then shows that form modally, and Dispose releases it.
 */
using System;
using DevExpress.XtraEditors;
using NordeNia;

namespace SeldaNex.RelatedJobs.Controller
{
    public class RelatedJobsController : IDisposable
    {
        /// <summary>
        /// Null when the constructor cleared ValidEvent or after Dispose; NewSuperiorObjectId then
        /// returns an empty string.
        /// </summary>
        View.RelatedJobsForm RJForm;
        public bool ValidEvent { get; set; }
        public string NewSuperiorObjectId
        {
            get
            {
                if (RJForm != null)
                {
                    return RJForm.NewSuperiorObjectId;
                }
                return "";
            }
        }

        public RelatedJobsController(string objectid, string jsObjectId, DateTime planDate, string jobEvent, string orgEvent)
        {
            ValidEvent = true;
            // Converted once so that both queries below embed a plain integer; a non-numeric id
            // becomes -1.
            string sqlObjectId = SqlNumber(objectid);
            // For a Plan origin, any history row for this job whose systemstatus is not 'L' blocks
            // the event and shows a message instead of the form.
            if (orgEvent == "Plan")
            {
                if (HelpClasses.GetDBInt("select count(*) from t24jobb_historikk where js_objectid = " + sqlObjectId + " and systemstatus <> 'L'") > 0)
                {
                    ValidEvent = false;
                    XtraMessageBox.Show(cJTApplicationText.GetUserMessage("GetRELJOBS"));
                }
            }

            string superiorOject = objectid;
            string submittedObject = jsObjectId;
            // A parent id found here replaces both the superior and the submitted object; if none
            // is found, the passed ids stay. Equal ids are looked up in t73rel_jobbspes, and
            // different ids in t231jobb_rel.
            if (jobEvent == "ShowRelatedJobs")
            {
                if (objectid == jsObjectId)
                {
                    string xObjectId = HelpClasses.GetDBText("select objectid_a from t73rel_jobbspes where objectid_b = " + sqlObjectId).ToString();
                    if (xObjectId.Length > 0)
                    {
                        superiorOject = xObjectId;
                        submittedObject = superiorOject;
                    }
                }
                else
                {
                    string xObjectId = HelpClasses.GetDBText("select a_objectid from t231jobb_rel where b_objectid = " + sqlObjectId).ToString();
                    if (xObjectId.Length > 0)
                    {
                        superiorOject = xObjectId;
                        submittedObject = superiorOject;
                    }
                }
            }

            if (ValidEvent)
            {
                RJForm = new View.RelatedJobsForm(superiorOject, submittedObject, planDate, jobEvent, orgEvent);
            }
        }

        /// <summary>
        /// For example, "0042" gives "42", while "12a" or an empty string gives "-1".
        /// </summary>
        private static string SqlNumber(string value)
        {
            long number;
            if (long.TryParse(value, out number))
            {
                return number.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            return "-1";
        }

        public bool ShowJobs()
        {
            if (ValidEvent)
            {
                // Returns true only when the dialog closes with OK.
                if (RJForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    return true;
                }
            }
            return false;
        }

        public void Dispose()
        {
            if (RJForm != null)
            {
                RJForm.Dispose();
            }
            // Setting the field to null lets a second Dispose call skip the form.
            RJForm = null;
        }
    }
}
